using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi IOleForm interface.</summary>
  [TUnitName("Borland.Vcl.Forms")]
  public interface IOleForm
  {
    /// <summary>
    /// These are ordinary interface methods, not .NET events, so nothing subscribes to them.
    /// </summary>
    void OnDestroy();
    void OnResize();
  }
}
