/*
 * Declares window-control callbacks for creation parameters, focus changes and tab navigation.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi IWinControl interface.</summary>
  [TUnitName("Borland.Vcl.Controls")]
  public interface IWinControl
  {
    /// <summary>
    /// Params is passed by ref, so changes made by the implementation land in the caller's record.
    /// </summary>
    void CreateParams(ref TCreateParams Params);
    void FocusChanged(TWinControl NewFocusControl);
    void SelectNext(TWinControl CurControl, bool GoForward, bool CheckTabStop);
  }
}
