/*
 * Six toolbar button styles numbered 0 to 5; a default-initialized field holds tbsButton.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitName("Borland.Vcl.ComCtrls")]
    public enum TToolButtonStyle : byte
    {
        tbsButton = 0,
        tbsCheck = 1,
        tbsDropDown = 2,
        tbsSeparator = 3,
        tbsDivider = 4,
        tbsTextButton = 5
    }
}
