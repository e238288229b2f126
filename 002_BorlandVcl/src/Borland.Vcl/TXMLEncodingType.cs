/*
 * Byte enum of XML encoding kinds: xetUnknown is 0, the exact forms take 1 to 7, and the "Like"
 * forms take 8 to 12.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitName("Borland.Vcl.XmlIntf")]
    public enum TXMLEncodingType : byte
    {
        xetUnknown = 0,
        xetUCS_4BE = 1,
        xetUCS_4LE = 2,
        xetUCS_4Order2134 = 3,
        xetUCS_4Order3412 = 4,
        xetUTF_16BE = 5,
        xetUTF_16LE = 6,
        xetUTF_8 = 7,
        xetUCS_4Like = 8,
        xetUTF_16BELike = 9,
        xetUTF_16LELike = 10,
        xetUTF_8Like = 11,
        xetEBCDICLike = 12
    }
}
