/*
 * Declares the COM-identified XML document contract: state and formatting properties, node
 * creation, and loading and saving through files, streams and strings. Asynchronous load progress
 * is exposed both as the integer AsyncLoadState property and through the TAsyncEventHandler passed
 * to SetOnAsyncLoad, whose second argument is also an int. Every property carries
 * Browsable(false), so none of them appear in designer property grids.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi IXMLDocument interface.</summary>
  [Guid("395950C3-7E5D-11D4-83DA-00C04F60B2DD"), TUnitName("Borland.Vcl.XmlIntf")]
  public interface IXMLDocument
  {
    [Browsable(false)]
    bool Active { get; set; }
    [Browsable(false)]
    int AsyncLoadState { get; }
    [Browsable(false)]
    IXMLNodeList ChildNodes { get; }
    [Browsable(false)]
    IXMLNode DocumentElement { get; set; }
    [Browsable(false)]
    IXMLNode Node { get; }
    [Browsable(false)]
    IDOMDocument DOMDocument { get; set; }
    [Browsable(false)]
    string Encoding { get; set; }
    [Browsable(false)]
    string FileName { get; set; }
    /// <summary>
    /// Modified has only a getter, so callers cannot reset it through this interface.
    /// </summary>
    [Browsable(false)]
    bool Modified { get; }
    [Browsable(false)]
    string NodeIndentStr { get; set; }
    [Browsable(false)]
    TXMLDocOptions Options { get; set; }
    [Browsable(false)]
    TParseOptions ParseOptions { get; set; }
    [Browsable(false)]
    string SchemaRef { get; }
    [Browsable(false)]
    string StandAlone { get; set; }
    [Browsable(false)]
    string Version { get; set; }
    [Browsable(false)]
    TStrings XML { get; set; }
    IXMLNode AddChild(string TagName);
    IXMLNode AddChild(string TagName, string NamespaceURI);
    IXMLNode CreateElement(string TagOrData, string NamespaceURI);
    IXMLNode CreateNode(string NameOrData, [System.Runtime.InteropServices.DefaultParameterValue(TNodeType.ntElement)] TNodeType NodeType, [System.Runtime.InteropServices.DefaultParameterValue("")] string AddlData);
    string GeneratePrefix(IXMLNode Node);
    bool IsEmptyDoc();
    void LoadFromFile(string AFileName);
    /// <summary>
    /// EncodingType carries a DefaultParameterValue of xetUnknown in metadata.
    /// </summary>
    void LoadFromStream(TStream Stream, [System.Runtime.InteropServices.DefaultParameterValue(TXMLEncodingType.xetUnknown)] TXMLEncodingType EncodingType);
    /// <summary>
    /// LoadFromXML and SaveToXML each come in AnsiString and string overloads. The SaveToXML forms
    /// take ref, so the implementation writes its result into the caller's variable.
    /// </summary>
    void LoadFromXML(Borland.Delphi.AnsiString XML);
    void LoadFromXML(string XML);
    void Refresh();
    void Resync();
    void SaveToFile(string AFileName);
    void SaveToStream(TStream Stream);
    void SaveToXML(ref Borland.Delphi.AnsiString XML);
    void SaveToXML(ref string XML);
    void SetOnAsyncLoad(TAsyncEventHandler Value);
  }
}
