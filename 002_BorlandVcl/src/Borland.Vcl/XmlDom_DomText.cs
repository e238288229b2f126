/*
 * Declares a DOM text node that inherits IDOMCharacterData and IDOMNode and adds splitText at an
 * integer offset.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi IDOMText interface.</summary>
  [Guid("2BF4C0E7-096E-11D4-83DA-00C04F60B2DD"), TUnitName("Borland.Vcl.XmlDom")]
  public interface IDOMText : IDOMCharacterData, IDOMNode
  {
    IDOMText splitText(int offset);
  }
}
