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
public DomExceptionFactory() {
FInstanceTypeHandle = typeof(DOMException).TypeHandle;
}
}
}
