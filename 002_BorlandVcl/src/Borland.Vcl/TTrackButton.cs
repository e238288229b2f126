/*
 * Two-value byte enum: tbRightButton is 0 and tbLeftButton is 1.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitName("Borland.Vcl.Menus")]
    public enum TTrackButton : byte
    {
        tbRightButton = 0,
        tbLeftButton = 1
    }
}
