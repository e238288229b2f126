// The XmlDom unit's interfaces (members from their ClrXmlDom implementers and XmlDoc callers) and DOMException's class reference, which the first commit uses and does not declare.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl {
[Guid("2BF4C0E2-096E-11D4-83DA-00C04F60B2DD")]
[TUnitName("Borland.Vcl.XmlDom")]
public interface IDOMNodeList {
/// <summary>
/// IndexerName makes this indexer appear as a property named item, matching the DOM's item(index).
/// </summary>
[Browsable(false)]
[IndexerName("item")]
IDOMNode this[int index] {
get ;
}
[Browsable(false)]
int length {
get ;
}
}
[Guid("2BF4C0E5-096E-11D4-83DA-00C04F60B2DD")]
[TUnitName("Borland.Vcl.XmlDom")]
public interface IDOMAttr : IDOMNode {
}
[Guid("2BF4C0E8-096E-11D4-83DA-00C04F60B2DD")]
[TUnitName("Borland.Vcl.XmlDom")]
public interface IDOMComment : IDOMCharacterData {
}
[Guid("2BF4C0E9-096E-11D4-83DA-00C04F60B2DD")]
[TUnitName("Borland.Vcl.XmlDom")]
public interface IDOMCDATASection : IDOMText {
}
[Guid("2BF4C0EA-096E-11D4-83DA-00C04F60B2DD")]
[TUnitName("Borland.Vcl.XmlDom")]
public interface IDOMDocumentType : IDOMNode {
}
[Guid("2BF4C0ED-096E-11D4-83DA-00C04F60B2DD")]
[TUnitName("Borland.Vcl.XmlDom")]
public interface IDOMEntityReference : IDOMNode {
}
[Guid("2BF4C0EE-096E-11D4-83DA-00C04F60B2DD")]
[TUnitName("Borland.Vcl.XmlDom")]
public interface IDOMProcessingInstruction : IDOMNode {
}
[Guid("2BF4C0EF-096E-11D4-83DA-00C04F60B2DD")]
[TUnitName("Borland.Vcl.XmlDom")]
public interface IDOMDocumentFragment : IDOMNode {
}
// The parse options (async, preserveWhiteSpace, resolveExternals, validate) of a DOM document.
[TUnitName("Borland.Vcl.XmlDom")]
public interface IDOMParseOptions {
}
// The XML declaration (Encoding, Standalone, Version) of a DOM document.
[TUnitName("Borland.Vcl.XmlDom")]
public interface IDOMXMLProlog {
}
// The class reference of DOMException.
[ComVisible(false)]
[CLSCompliant(false)]
[TUnitName("Borland.Vcl.XmlDom")]
public class DomExceptionFactory : ClassReference {
/// <summary>
/// Points the class reference at DOMException's type, so instances it creates are DOMException.
/// </summary>
public DomExceptionFactory() {
FInstanceTypeHandle = typeof(DOMException).TypeHandle;
}
}
}
namespace Borland.Vcl.Units {
// The XmlDom unit: qualified-name helpers and the DOM vendor errors.
public sealed class XmlDom {
/// <summary>
/// Separates prefix from local name; the helpers below split only at its first occurrence.
/// </summary>
public const char NSDelim = ':';
public static string SNoDOMNodeEx = "Selected DOM Vendor does not support this property or method";
public static string SDOMNotSupported = "Property or Method \"%s\" is not supported by DOM Vendor \"%s\"";
/// <summary>
/// A null name counts as unprefixed rather than throwing.
/// </summary>
public static bool IsPrefixed(string AName) {
return AName != null && AName.IndexOf(NSDelim) >= 0;
}
/// <summary>
/// Everything after the first colon, so "a:b:c" gives "b:c"; an unprefixed or null name comes back
/// unchanged.
/// </summary>
public static string ExtractLocalName(string AName) {
int DelimPos = AName == null ? -1 : AName.IndexOf(NSDelim);
return DelimPos >= 0 ? AName.Substring(DelimPos + 1) : AName;
}
/// <summary>
/// Everything before the first colon, e.g. "xs:int" gives "xs"; an empty string, never null, when
/// there is no colon or AName is null.
/// </summary>
public static string ExtractPrefix(string AName) {
int DelimPos = AName == null ? -1 : AName.IndexOf(NSDelim);
return DelimPos >= 0 ? AName.Substring(0, DelimPos) : "";
}
/// <summary>
/// A null or empty Prefix yields LocalName alone: ("", "int") gives "int", ("xs", "int") gives
/// "xs:int".
/// </summary>
public static string MakeNodeName(string Prefix, string LocalName) {
return string.IsNullOrEmpty(Prefix) ? LocalName : Prefix + NSDelim + LocalName;
}
/// <summary>
/// Null and empty URIs count as the same namespace.
/// </summary>
public static bool SameNamespace(string URI1, string URI2) {
return (URI1 ?? "") == (URI2 ?? "");
}
public static bool SameNamespace(IDOMNode Node, string namespaceURI) {
return SameNamespace(Node.namespaceURI, namespaceURI);
}
// The node named TagName, or the node with local name TagName in NamespaceURI.
public static bool NodeMatches(IDOMNode Node, string TagName, string NamespaceURI) {
// The local-name branch uses SameNamespace, so a null NamespaceURI also matches nodes whose
// namespace is empty.
return Node.nodeName == TagName || (Node.localName == TagName && SameNamespace(Node, NamespaceURI));
}
/// <summary>
/// Throws DOMException with SNoDOMNodeEx instead of returning null when the node lacks IDOMNodeEx.
/// </summary>
public static IDOMNodeEx GetDOMNodeEx(IDOMNode Node) {
IDOMNodeEx Result = Node as IDOMNodeEx;
if (Result == null)
throw new DOMException(SNoDOMNodeEx);
return Result;
}
/// <summary>
/// Never returns normally; fills the property or method name, then the vendor name, into the two %s
/// slots.
/// </summary>
public static void DOMVendorNotSupported(string PropOrMethod, string VendorName) {
throw new DOMException(SysUtils.Format(SDOMNotSupported, new object[] { PropOrMethod, VendorName }));
}
}
}
