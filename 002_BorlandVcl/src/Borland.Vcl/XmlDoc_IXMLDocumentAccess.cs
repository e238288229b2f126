/*
 * Exposes a document's persistence object as a read-only IDOMPersist, which gives access to its
 * load, save and async-load members.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi IXMLDocumentAccess interface.</summary>
  [Guid("933FDA52-B0D0-440C-B3E9-C37FFB4B906B"), TUnitName("Borland.Vcl.XmlDoc")]
  public interface IXMLDocumentAccess
  {
    [Browsable(false)]
    IDOMPersist DOMPersist { get; }
  }
}
