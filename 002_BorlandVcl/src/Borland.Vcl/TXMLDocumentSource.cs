/*
 * Five document sources numbered 0 to 4, with xdsNone as the zero default.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitName("Borland.Vcl.XmlDoc")]
    public enum TXMLDocumentSource : byte
    {
        xdsNone = 0,
        xdsXMLProperty = 1,
        xdsXMLData = 2,
        xdsFile = 3,
        xdsStream = 4
    }
}
