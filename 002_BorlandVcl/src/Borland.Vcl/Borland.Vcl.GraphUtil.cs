/*
 * Declares TScrollDirection, four directions numbered 0 to 3 in a byte.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitNameAttribute("Borland.Vcl.GraphUtil")]
    public enum TScrollDirection : byte
    {
        sdLeft,
        sdRight,
        sdUp,
        sdDown
    }
}
