/*
 * Declares the docking manager contract, tagged with a COM GUID. It covers update calls, control
 * insertion and removal, bounds queries, site painting and stream persistence.
 */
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
    /// <summary>
    /// CtlBounds is an out parameter, so every implementation must assign it before returning.
    /// </summary>
    void GetControlBounds(TControl Control, out TRect CtlBounds);
    void InsertControl(TControl Control, TAlign InsertAt, TControl DropCtl);
    void LoadFromStream(TStream Stream);
    void PaintSite(uint DC);
    /// <summary>
    /// DockRect is passed by ref, so the implementation can adjust the caller's rectangle in place.
    /// </summary>
    void PositionDockRect(TControl Client, TControl DropCtl, TAlign DropAlign, ref TRect DockRect);
    void RemoveControl(TControl Control);
    void ResetBounds(bool Force);
    void SaveToStream(TStream Stream);
    void SetReplacingControl(TControl Control);
  }
}
