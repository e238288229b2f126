/*
 * Declares the DOM persistence contract, with load and save paths for OLE variants, XML strings,
 * TStream and System.IO.Stream. It also declares the TAsyncEventHandler callback type, which
 * reports an integer load state.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi IDOMPersist interface.</summary>
  [Guid("2BF4C0F1-096E-11D4-83DA-00C04F60B2DD"), TUnitName("Borland.Vcl.XmlDom")]
  public interface IDOMPersist
  {
    int asyncLoadState();
    /// <summary>
    /// Load results come back as WordBool rather than bool.
    /// </summary>
    WordBool load([OleVariant] object source);
    WordBool loadFromStream(TStream stream);
    WordBool loadxml(string Value);
    void save([OleVariant] object destination);
    void saveToStream(TStream stream);
    void set_OnAsyncLoad(object Sender, TAsyncEventHandler EventHandler);
    WordBool loadFromStream(System.IO.Stream stream);
    void saveToStream(System.IO.Stream stream);
  }

  /// <summary>Represents the Borland.Vcl.XmlDom.TAsyncEventHandler delegate.</summary>
  [TUnitName("Borland.Vcl.XmlDom")]
  public delegate void TAsyncEventHandler(object Sender, int AsyncLoadState);
}
