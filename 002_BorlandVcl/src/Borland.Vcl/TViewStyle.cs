/*
 * Four view styles numbered 0 to 3, stored in a byte.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitName("Borland.Vcl.ComCtrls")]
    public enum TViewStyle : byte
    {
        vsIcon = 0,
        vsSmallIcon = 1,
        vsList = 2,
        vsReport = 3
    }
}
