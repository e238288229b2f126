/*
 * Declares TResType, three resource kinds numbered 0 to 2 in a byte.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
    [TUnitNameAttribute("Borland.Vcl.ImgList")]
    public enum TResType : byte
    {
        rtBitmap,
        rtCursor,
        rtIcon

    }
}
