/*
 * Declares two byte-backed enums: TScrollStyle (none, horizontal, vertical or both) and
 * TTextLayout's three vertical placements.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitNameAttribute("Borland.Vcl.StdCtrls")]
    public enum TScrollStyle : byte
    {
        ssNone,
        ssHorizontal,
        ssVertical,
        ssBoth
    }

    [TUnitNameAttribute("Borland.Vcl.StdCtrls")]
    public enum TTextLayout : byte
    {
        tlTop,
        tlCenter,
        tlBottom
    }
}
