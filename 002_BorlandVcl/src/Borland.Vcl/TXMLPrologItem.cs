/*
 * Three prolog items: version 0, encoding 1, standalone 2.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitName("Borland.Vcl.XmlDoc")]
    public enum TXMLPrologItem : byte
    {
        xpVersion = 0,
        xpEncoding = 1,
        xpStandalone = 2
    }
}
