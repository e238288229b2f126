/*
 * Declares an ordered XML node list with lookup by index, name, namespace or node type, and with
 * insertion, deletion and replacement. It also has an UpdateCount property next to BeginUpdate and
 * EndUpdate.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi IXMLNodeList interface.</summary>
  [Guid("395950C1-7E5D-11D4-83DA-00C04F60B2DD"), TUnitName("Borland.Vcl.XmlIntf")]
  public interface IXMLNodeList
  {
    [Browsable(false)]
    int Count { get; }
    /// <summary>
    /// The indexer takes an object IndexOrName and is named Nodes in metadata through IndexerName.
    /// </summary>
    [Browsable(false)]
    [IndexerName("Nodes")]
    IXMLNode this[object IndexOrName] { get; }
    [Browsable(false)]
    int UpdateCount { get; }
    int Add(IXMLNode Node);
    void BeginUpdate();
    void Clear();
    /// <summary>
    /// All three Delete overloads return int, unlike Clear, which returns nothing.
    /// </summary>
    int Delete(int Index);
    int Delete(string Name);
    int Delete(string Name, string NamespaceURI);
    void EndUpdate();
    IXMLNode First();
    IXMLNode FindNode(string NodeName);
    IXMLNode FindNode(string NodeName, string NamespaceURI);
    IXMLNode FindNode(Type ChildNodeType);
    IXMLNode FindSibling(IXMLNode Node, int Delta);
    IXMLNode Get(int Index);
    int IndexOf(IXMLNode Node);
    int IndexOf(string Name);
    int IndexOf(string Name, string NamespaceURI);
    void Insert(int Index, IXMLNode Node);
    IXMLNode Last();
    int Remove(IXMLNode Node);
    IXMLNode ReplaceNode(IXMLNode OldNode, IXMLNode NewNode);
  }
}
