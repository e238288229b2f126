/*
 * Declares the XML document object model as COM-visible interfaces, each tagged with a fixed GUID
 * and a unit name. IDOMNode is the base, with navigation properties and child-editing methods that
 * return nodes, and IDOMElement, IDOMCharacterData, IDOMDocument and IDOMNodeEx extend it.
 * Documents create elements, text, attributes and the other node kinds, while IDOMImplementation
 * creates the documents themselves. Boolean results use WordBool rather than bool, and string
 * inputs carry [In] to mark one-way marshaling.
 */
namespace Borland.Vcl {
using System.ComponentModel;
using System.Runtime.InteropServices;
/// <summary>
/// Path-based lookup: for the same path string, selectNode yields one node and selectNodes yields a
/// node list.
/// </summary>
[GuidAttribute("2A3602E0-2B39-11D4-83DA-00C04F60B2DD")]
[Borland.Delphi.TUnitName(@"Borland.Vcl.XmlDom")]
public interface IDOMNodeSelect {
IDOMNode selectNode([In] string nodePath);
IDOMNodeList selectNodes([In] string nodePath);
}
/// <summary>
/// Adds transform and serialization members on top of IDOMNode; xml is read-only while text can be
/// both read and written.
/// </summary>
[GuidAttribute("B06BFFDD-337B-48DA-980B-6F7AA8ADE85C")]
[Borland.Delphi.TUnitName(@"Borland.Vcl.XmlDom")]
public interface IDOMNodeEx : IDOMNode {
/// <summary>
/// Two overloads of transformNode: one writes into a caller-supplied document, the other hands the
/// result back through a ref string.
/// </summary>
void transformNode([In] IDOMNode stylesheet,[In] IDOMDocument output);
void transformNode([In] IDOMNode stylesheet,ref string output);
string text {
get ;
set ;
}
[Browsable(false)]
string xml {
get ;
}
}
/// <summary>
/// The structural properties are read-only and marked Browsable(false) so property designers hide
/// them; nodeValue alone has a setter here.
/// </summary>
[GuidAttribute("2BF4C0E1-096E-11D4-83DA-00C04F60B2DD")]
[Borland.Delphi.TUnitName(@"Borland.Vcl.XmlDom")]
public interface IDOMNode {
IDOMNode insertBefore([In] IDOMNode newChild,[In] IDOMNode refChild);
IDOMNode replaceChild([In] IDOMNode newChild,[In] IDOMNode oldChild);
IDOMNode removeChild([In] IDOMNode childNode);
IDOMNode appendChild([In] IDOMNode newChild);
Borland.Delphi.WordBool hasChildNodes();
IDOMNode cloneNode(Borland.Delphi.WordBool deep);
void normalize();
Borland.Delphi.WordBool supports([In] string feature,[In] string version);
[Browsable(false)]
string nodeName {
get ;
}
string nodeValue {
get ;
set ;
}
/// <summary>
/// The node kind is exposed as an unsigned 16-bit code rather than an enum.
/// </summary>
[Browsable(false)]
ushort nodeType {
get ;
}
[Browsable(false)]
IDOMNode parentNode {
get ;
}
[Browsable(false)]
IDOMNodeList childNodes {
get ;
}
[Browsable(false)]
IDOMNode firstChild {
get ;
}
[Browsable(false)]
IDOMNode lastChild {
get ;
}
[Browsable(false)]
IDOMNode previousSibling {
get ;
}
[Browsable(false)]
IDOMNode nextSibling {
get ;
}
[Browsable(false)]
IDOMNamedNodeMap attributes {
get ;
}
[Browsable(false)]
IDOMDocument ownerDocument {
get ;
}
[Browsable(false)]
string namespaceURI {
get ;
}
[Browsable(false)]
string prefix {
get ;
}
[Browsable(false)]
string localName {
get ;
}
}
[GuidAttribute("2BF4C0E0-096E-11D4-83DA-00C04F60B2DD")]
[Borland.Delphi.TUnitName(@"Borland.Vcl.XmlDom")]
public interface IDOMImplementation {
Borland.Delphi.WordBool hasFeature([In] string feature,[In] string version);
IDOMDocumentType createDocumentType([In] string qualifiedName,[In] string publicId,[In] string systemId);
IDOMDocument createDocument([In] string namespaceURI,[In] string qualifiedName,IDOMDocumentType doctype);
}
/// <summary>
/// Entries are reachable by name, by namespace URI plus local name, or by position through the
/// indexer, with length giving the count.
/// </summary>
[GuidAttribute("2BF4C0E3-096E-11D4-83DA-00C04F60B2DD")]
[Borland.Delphi.TUnitName(@"Borland.Vcl.XmlDom")]
public interface IDOMNamedNodeMap {
IDOMNode getNamedItem([In] string name);
IDOMNode setNamedItem([In] IDOMNode arg);
IDOMNode removeNamedItem([In] string name);
IDOMNode getNamedItemNS([In] string namespaceURI,[In] string localName);
IDOMNode setNamedItemNS([In] IDOMNode arg);
IDOMNode removeNamedItemNS([In] string namespaceURI,[In] string localName);
[Browsable(false)]
[System.Runtime.CompilerServices.IndexerName("item")]
IDOMNode this[int index] {
get ;
}
[Browsable(false)]
int length {
get ;
}
}
[GuidAttribute("2BF4C0E6-096E-11D4-83DA-00C04F60B2DD")]
[Borland.Delphi.TUnitName(@"Borland.Vcl.XmlDom")]
public interface IDOMElement : IDOMNode {
string getAttribute([In] string name);
void setAttribute([In] string name,[In] string value);
void removeAttribute([In] string name);
IDOMAttr getAttributeNode([In] string name);
IDOMAttr setAttributeNode([In] IDOMAttr newAttr);
IDOMAttr removeAttributeNode([In] IDOMAttr oldAttr);
IDOMNodeList getElementsByTagName([In] string name);
string getAttributeNS([In] string namespaceURI,[In] string localName);
void setAttributeNS([In] string namespaceURI,[In] string qulifiedName,[In] string value);
void removeAttributeNS([In] string namespaceURI,[In] string localName);
IDOMAttr getAttributeNodeNS([In] string namespaceURI,[In] string localName);
IDOMAttr setAttributeNodeNS([In] IDOMAttr newAttr);
IDOMNodeList getElementsByTagNameNS([In] string namespaceURI,[In] string localName);
Borland.Delphi.WordBool hasAttribute([In] string name);
Borland.Delphi.WordBool hasAttributeNS([In] string namespaceURI,[In] string localName);
}
[GuidAttribute("2BF4C0E4-096E-11D4-83DA-00C04F60B2DD")]
[Borland.Delphi.TUnitName(@"Borland.Vcl.XmlDom")]
public interface IDOMCharacterData : IDOMNode {
string substringData(int offset,int count);
void appendData([In] string data);
void insertData(int offset,[In] string data);
void deleteData(int offset,int count);
void replaceData(int offset,int count,[In] string data);
}
[GuidAttribute("2BF4C0F0-096E-11D4-83DA-00C04F60B2DD")]
[Borland.Delphi.TUnitName(@"Borland.Vcl.XmlDom")]
public interface IDOMDocument : IDOMNode {
IDOMElement createElement([In] string tagName);
IDOMDocumentFragment createDocumentFragment();
IDOMText createTextNode([In] string data);
IDOMComment createComment([In] string data);
IDOMCDATASection createCDATASection([In] string data);
IDOMProcessingInstruction createProcessingInstruction([In] string target,[In] string data);
IDOMAttr createAttribute([In] string name);
IDOMEntityReference createEntityReference([In] string name);
IDOMNodeList getElementsByTagName([In] string tagName);
IDOMNode importNode(IDOMNode importedNode,Borland.Delphi.WordBool deep);
IDOMElement createElementNS([In] string namespaceURI,[In] string qualifiedName);
IDOMAttr createAttributeNS([In] string namespaceURI,[In] string qualifiedName);
IDOMNodeList getElementsByTagNameNS([In] string namespaceURI,[In] string localName);
IDOMElement getElementById([In] string elementId);
}
/// <summary>
/// Exposes only where the error occurred, as a line position and a file position, both hidden from
/// designers.
/// </summary>
[GuidAttribute("2BF4C0F2-096E-11D4-83DA-00C04F60B2DD")]
[Borland.Delphi.TUnitName(@"Borland.Vcl.XmlDom")]
public interface IDOMParseError {
[Browsable(false)]
int linePos {
get ;
}
[Browsable(false)]
int filePos {
get ;
}
}
}
