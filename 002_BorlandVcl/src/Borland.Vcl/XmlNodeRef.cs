/*
 * Interface carrying a fixed interop Guid; its single method returns a System.Xml.XmlNode.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;
using Xml = System.Xml;

namespace Borland.Vcl
{
    [TUnitName("Borland.Vcl.ClrXmlDom")]
    [Guid("5EF5DAA1-2729-11D4-83DA-00C04F60B2DD")]
    public interface XmlNodeRef
    {
        Xml.XmlNode GetXMLDOMNode();
    }
}
