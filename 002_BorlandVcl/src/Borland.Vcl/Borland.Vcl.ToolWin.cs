/*
 * Declares TSizingOrientation: none, horizontal or vertical, numbered 0 to 2.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitNameAttribute("Borland.Vcl.ToolWin")]
    public enum TSizingOrientation : byte
    {
        soNone,
        soHorizontal,
        soVertical
    }
}
