/*
 * Int subrange from -2 to int.MaxValue; only the bounds are named, and values between them are
 * valid too.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitName("Borland.Vcl.ComCtrls")]
    [TInt32Subrange(-2, 2147483647, typeof(int))]
    [TSubrange]
    public enum TWidth
    {
        MinValue = -2,
        MaxValue = 2147483647
    }
}
