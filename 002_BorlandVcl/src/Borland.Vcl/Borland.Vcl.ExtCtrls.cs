using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitNameAttribute("Borland.Vcl.ExtCtrls")]
    public enum TShapeType : byte
    {
        /// <summary>
        /// Byte values run from 0 for stRectangle to 5 for stCircle.
        /// </summary>
        stRectangle,
        stSquare,
        stRoundRect,
        stRoundSquare,
        stEllipse,
        stCircle
    }
}
