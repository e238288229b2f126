/*
 * Extends IXMLNode with members for node hosting, child node class registration, collection
 * creation and wrapping of DOM nodes. Its AddChild and InternalAddChild overloads take a
 * TXMLNode.TXMLNodeClass, so the caller names the node class that represents the new child.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi IXMLNodeAccess interface.</summary>
  [Guid("6C819037-AB66-4AA8-B2A5-958EDA8627B7"), TUnitName("Borland.Vcl.XmlDoc")]
  public interface IXMLNodeAccess : IXMLNode
  {
    void CheckTextNode();
    void ClearDocumentRef();
    IXMLNode CreateAttributeNode(IDOMNode ADOMNode);
    IXMLNode CreateChildNode(IDOMNode ADOMNode);
    IDOMElement DOMElement();
    /// <summary>
    /// HostNode is a read-only property that sits alongside the GetHostNode method, and both are
    /// typed TXMLNode.
    /// </summary>
    [Browsable(false)]
    TXMLNode HostNode { get; }
    TXMLNode GetNodeObject();
    bool HasChildNode(string ChildTag);
    bool HasChildNode(string ChildTag, string NamespaceURI);
    int NestingLevel();
    void SetCollection(TXMLNodeCollection Value);
    void SetParentNode(TXMLNode Value);
    /// <summary>
    /// Index carries a DefaultParameterValue of -1 in metadata.
    /// </summary>
    IXMLNode AddChild(string TagName, string NamespaceURI, TXMLNode.TXMLNodeClass NodeClass, [System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index);
    /// <summary>
    /// CreateCollection takes a factory delegate type, the item interface Type and the item tag.
    /// ItemNS carries a default value in metadata.
    /// </summary>
    TXMLNodeCollection CreateCollection(TXMLNodeCollection.XmlNodeCollectionFactory CollectionClass, Type ItemInterface, string ItemTag, [System.Runtime.InteropServices.DefaultParameterValue("")] string ItemNS);
    IXMLNode FindHostedNode(TXMLNode.TXMLNodeClass NodeClass);
    TNodeClassInfo[] GetChildNodeClasses();
    TXMLNode GetHostNode();
    IXMLNode InternalAddChild(TXMLNode.TXMLNodeClass NodeClass, string NodeName, string NamespaceURI, int Index);
    void RegisterChildNode(string TagName, TXMLNode.TXMLNodeClass ChildNodeClass, [System.Runtime.InteropServices.DefaultParameterValue("")] string NamespaceURI);
    void RegisterChildNodes(string[] TagNames, TXMLNode.TXMLNodeClass[] NodeClasses);
  }
}
