// The Windows unit's handle markers and callback types (the first commit's Windows.cs uses them and does not declare them).
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
	// Handles are 32-bit values; each attribute marks which kind of handle a uint or int holds.
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class HWNDAttribute : Attribute { }
	/// <summary>
	/// The markers carry no data; they only tag a value, and AllowMultiple lets a declaration take
	/// more than one.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class HDCAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class HBITMAPAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class HMENUAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class HPALETTEAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class HICONAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class HRESULTAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class HINSTAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class HENHMETAFILEAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class HGDIOBJAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class HBRUSHAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class HRGNAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class HPENAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class HKLAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class HFONTAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class HHOOKAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class HMODULEAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class HKEYAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class HMONITORAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class HACCELAttribute : Attribute { }

	/// <summary>
	/// Passed to native code, this delegate becomes a function pointer; keep the delegate
	/// referenced for as long as Windows may call it, since garbage collection can otherwise free
	/// it. The int result is the message's reply.
	/// </summary>
	public delegate int TFNWndProc([HWND] uint hWnd, uint Msg, int wParam, int lParam);
	/// <summary>
	/// Returning false stops the enumeration early; lParam passes back the value given to the
	/// enumerating call.
	/// </summary>
	public delegate LongBool TFNWndEnumProc([HWND] uint hWnd, int lParam);
	/// <summary>
	/// Called on the thread that owns the timer; TimerID is the identifier the timer was created
	/// with.
	/// </summary>
	public delegate void TFNTimerProc([HWND] uint hWnd, uint Msg, uint TimerID, uint SysTime);
	/// <summary>
	/// Data is the value passed to the font enumeration call; a zero return stops the enumeration.
	/// </summary>
	public delegate int TFNOldFontEnumProc(ref tagLOGFONT LogFont, ref tagTEXTMETRIC TextMetric, uint FontType, int Data);
	public delegate uint TFNThreadStartRoutine(IntPtr Parameter);
	/// <summary>
	/// A hook passes nCode, wParam and lParam on through CallNextHookEx unless it means to stop the
	/// message; their meaning depends on the hook type.
	/// </summary>
	public delegate int TFNHookProc(int nCode, int wParam, int lParam);
	public delegate int TFNMsgHookProc(int nCode, int wParam, ref tagMSG Msg);
	/// <summary>
	/// Returning false cancels the print job that set this procedure.
	/// </summary>
	public delegate LongBool TFNAbortProc([HDC] uint DC, int Error);
}
