/*
 * Two-value byte enum: tbHorizontal is 0 and tbVertical is 1.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitName("Borland.Vcl.Forms")]
    public enum TTileMode : byte
    {
        tbHorizontal = 0,
        tbVertical = 1
    }
}
