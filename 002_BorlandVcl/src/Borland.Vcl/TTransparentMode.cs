/*
 * Two-value byte enum: tmAuto is 0 and tmFixed is 1.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitName("Borland.Vcl.Graphics")]
    public enum TTransparentMode : byte
    {
        tmAuto = 0,
        tmFixed = 1
    }
}
