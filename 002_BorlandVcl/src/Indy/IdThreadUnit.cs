/*
 * Thread option values, a flags set built from them, the two stop modes and delegate shapes for
 * thread notifications and exceptions.
 */
using System;
using Borland.Vcl;

namespace IdThread
{
    public enum ThreadOption : byte
	{
		itoStopped, itoReqCleanup, itoDataOwner, itoTag
	};

    [Borland.Delphi.TSetElementTypeAttribute(typeof(ThreadOption))]
    [System.Serializable]
    [Borland.Delphi.TUnitNameAttribute("IdThread")] [System.FlagsAttribute] 
    public enum TIdThreadOptions : byte
    {
        /// <summary>
        /// Each bit is 1 shifted by the matching ThreadOption ordinal, so itoReqCleanup (ordinal 1)
        /// is 2 and the options combine with bitwise OR.
        /// </summary>
        itoStopped = 1, itoReqCleanup = 2, itoDataOwner = 4, itoTag = 8  
    }

    [Borland.Delphi.TUnitNameAttribute("IdThread")] 
    public enum TIdThreadStopMode : byte
    { 
        smTerminate, smSuspend  
    }

    [Borland.Delphi.TUnitNameAttribute("IdThread")] 
    public delegate void TIdExceptionThreadEvent(TIdThread AThread, Exception AException);
    [Borland.Delphi.TUnitNameAttribute("IdThread")] 
    public delegate void TIdNotifyThreadEvent(TIdThread AThread);
}
