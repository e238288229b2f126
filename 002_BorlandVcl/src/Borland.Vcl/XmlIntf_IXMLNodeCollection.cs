/*
 * Extends IXMLNode with indexed access to a counted set of nodes, removal by index or by node, and
 * clearing.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi IXMLNodeCollection interface.</summary>
  [Guid("395950C2-7E5D-11D4-83DA-00C04F60B2DD"), TUnitName("Borland.Vcl.XmlIntf")]
  public interface IXMLNodeCollection : IXMLNode
  {
    [Browsable(false)]
    int Count { get; }
    /// <summary>
    /// IndexerName exposes this int indexer as Nodes in metadata.
    /// </summary>
    [Browsable(false)]
    [IndexerName("Nodes")]
    IXMLNode this[int Index] { get; }
    void Clear();
    void Delete(int Index);
    int Remove(IXMLNode Node);
  }
}
