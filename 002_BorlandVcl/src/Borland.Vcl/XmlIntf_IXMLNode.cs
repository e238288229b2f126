/*
 * Declares the COM-identified XML node contract: attribute, child, namespace and value access,
 * plus sibling navigation, cloning, normalization and transformation. Most properties are mirrored
 * by explicit Get and Set methods, such as Text with GetText and SetText, so the same value can be
 * reached either way. All properties carry Browsable(false), which keeps them out of designer
 * property grids.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi IXMLNode interface.</summary>
  [Guid("395950C0-7E5D-11D4-83DA-00C04F60B2DD"), TUnitName("Borland.Vcl.XmlIntf")]
  public interface IXMLNode
  {
    /// <summary>
    /// IndexerName renames this indexer in metadata from the default Item to Attributes. By its
    /// signature it pairs with GetAttribute and SetAttribute, which are both keyed by attribute
    /// name.
    /// </summary>
    [Browsable(false)]
    [IndexerName("Attributes")]
    object this[string AttrName] { get; set; }
    [Browsable(false)]
    IXMLNodeList AttributeNodes { get; }
    [Browsable(false)]
    IXMLNodeList ChildNodes { get; }
    /// <summary>
    /// GetChildValue and SetChildValue take an object IndexOrName, so a single parameter carries
    /// either kind of key.
    /// </summary>
    object GetChildValue(object IndexOrName);
    [Browsable(false)]
    IXMLNodeCollection Collection { get; }
    [Browsable(false)]
    IDOMNode DOMNode { get; }
    [Browsable(false)]
    bool HasChildNodes { get; }
    [Browsable(false)]
    bool IsTextElement { get; }
    [Browsable(false)]
    string LocalName { get; }
    [Browsable(false)]
    string NamespaceURI { get; }
    [Browsable(false)]
    string NodeName { get; }
    [Browsable(false)]
    TNodeType NodeType { get; }
    [Browsable(false)]
    object NodeValue { get; set; }
    [Browsable(false)]
    IXMLDocument OwnerDocument { get; }
    [Browsable(false)]
    IXMLNode ParentNode { get; }
    [Browsable(false)]
    string Prefix { get; }
    [Browsable(false)]
    bool ReadOnly { get; set; }
    [Browsable(false)]
    string Text { get; set; }
    [Browsable(false)]
    string XML { get; }
    void SetChildValue(object IndexOrName, object Value);
    /// <summary>
    /// The two AddChild overloads carry DefaultParameterValue metadata: Index is -1 on both, and
    /// GenPrefix is false on the namespace form.
    /// </summary>
    IXMLNode AddChild(string TagName, [System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index);
    IXMLNode AddChild(string TagName, string NamespaceURI, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool GenPrefix, [System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index);
    IXMLNode CloneNode(bool Deep);
    void DeclareNamespace(string Prefix, string URI);
    string FindNamespaceURI(string TagOrPrefix);
    IXMLNode FindNamespaceDecl(string NamespaceURI);
    object GetAttributeNS(string AttrName, string NamespaceURI);
    bool HasAttribute(string Name);
    bool HasAttribute(string Name, string NamespaceURI);
    IXMLNode NextSibling();
    void Normalize();
    IXMLNode PreviousSibling();
    void Resync();
    void SetAttributeNS(string AttrName, string NamespaceURI, object Value);
    /// <summary>
    /// TransformNode takes both the stylesheet node and the document that receives the output.
    /// </summary>
    void TransformNode(IXMLNode stylesheet, IXMLDocument output);
    object GetAttribute(string AttrName);
    IXMLNodeList GetAttributeNodes();
    IXMLNodeList GetChildNodes();
    IXMLNodeCollection GetCollection();
    IDOMNode GetDOMNode();
    bool GetHasChildNodes();
    bool GetIsTextElement();
    string GetLocalName();
    string GetNamespaceURI();
    string GetNodeName();
    TNodeType GetNodeType();
    object GetNodeValue();
    IXMLDocument GetOwnerDocument();
    IXMLNode GetParentNode();
    string GetPrefix();
    bool GetReadOnly();
    string GetText();
    string GetXML();
    void SetAttribute(string AttrName, object Value);
    void SetNodeValue(object Value);
    void SetReadOnly(bool Value);
    void SetText(string Value);
  }
}
