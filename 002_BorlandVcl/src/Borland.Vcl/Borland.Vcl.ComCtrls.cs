/*
 * Declares byte-backed enumerations and flag sets for the ComCtrls unit, each tagged with
 * TUnitNameAttribute naming that unit. Plain enums number their members from 0 in declaration
 * order, so TSearchDirection.sdAll is 4 and TSortType.stBoth is 3.
 */
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitNameAttribute("Borland.Vcl.ComCtrls")]
    public enum TSearchDirection : byte
    {
        sdLeft,
        sdRight,
        sdAbove,
        sdBelow,
        sdAll
    }

    [TUnitNameAttribute("Borland.Vcl.ComCtrls")]
    public enum TSortType : byte
    {
        stNone,
        stData,
        stText,
        stBoth
    }

    [TUnitNameAttribute("Borland.Vcl.ComCtrls")]
    public enum TStatusPanelBevel : byte
    {
        pbNone,
        pbLowered,
        pbRaised
    }

    [TUnitNameAttribute("Borland.Vcl.ComCtrls")]
    public enum TStatusPanelStyle : byte
    {
        psText,
        psOwnerDraw
    }

    [Serializable]
    [Flags]
    [TUnitNameAttribute("Borland.Vcl.ComCtrls")]
    [TSetElementTypeAttribute(typeof(ToolBarStyleFlags))]
    public enum TTBCustomDrawFlags : byte
    {
        /// <summary>
        /// Each value is a distinct power of two, so flags can be OR-ed together; tbNoEdges |
        /// tbNoMark gives 9.
        /// </summary>
        tbNoEdges = 1,
        tbHiliteHotTrack = 2,
        tbNoOffset = 4,
        tbNoMark = 8,
        tbNoEtchedEffect = 16
    }

    [TUnitNameAttribute("Borland.Vcl.ComCtrls")]
    public enum TTBDrawingStyle : byte
    {
        dsNormal,
        dsGradient
    }

    [Serializable]
    [Flags]
    [TUnitNameAttribute("Borland.Vcl.ComCtrls")]
    [TSetElementTypeAttribute(typeof(GridDrawOptions))]
    public enum TTBGradientDrawingOptions : byte
    {
        /// <summary>
        /// These are two single-bit options, and setting both gives 3.
        /// </summary>
        gdoHotTrack = 1,
        gdoGradient = 2
    }
}
