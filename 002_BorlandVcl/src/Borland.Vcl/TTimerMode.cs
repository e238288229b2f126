/*
 * Two-value byte enum: tmShow is 0 and tmHide is 1.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitName("Borland.Vcl.Forms")]
    public enum TTimerMode : byte
    {
        tmShow = 0,
        tmHide = 1
    }
}
