using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi IDockManager interface.</summary>
  [GuidAttribute("8619FD79-C281-11D1-AA60-00C04FA370E8"), TUnitName("Borland.Vcl.Controls")]
  public interface IDockManager
  {
    void BeginUpdate();
    void EndUpdate();
    void LoadFromStream(TStream Stream);
    void PaintSite(uint DC);
    void ResetBounds(bool Force);
    void SaveToStream(TStream Stream);
  }
}
