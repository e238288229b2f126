using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TDockOrientation enumeration.</summary>
  [TUnitName("Borland.Vcl.Controls")]
  public enum TDockOrientation : byte
  {
    /// <summary>
    /// doNoOrient is 0, so it is the default value of an unset TDockOrientation.
    /// </summary>
    doNoOrient = 0,
    doHorizontal = 1,
    doVertical = 2
  }

  /// <summary>Represents the Borland.Vcl.Controls.TDragDropEvent delegate.</summary>
  [TUnitName("Borland.Vcl.Controls")]
  public delegate void TDragDropEvent(object Sender, object Source, int X, int Y);

  /// <summary>Represents the Delphi TDragKind enumeration.</summary>
  [TUnitName("Borland.Vcl.Controls")]
  public enum TDragKind : byte
  {
    /// <summary>
    /// There are only two ordinals, and dkDrag (0) is the default.
    /// </summary>
    dkDrag = 0,
    dkDock = 1
  }

  /// <summary>Represents the Delphi TDragMessage enumeration.</summary>
  [TUnitName("Borland.Vcl.Controls")]
  public enum TDragMessage : byte
  {
    /// <summary>
    /// These are sequential ordinals; each value names one drag message, never a combination.
    /// </summary>
    dmDragEnter = 0,
    dmDragLeave = 1,
    dmDragMove = 2,
    dmDragDrop = 3,
    dmDragCancel = 4,
    dmFindTarget = 5
  }

  /// <summary>Represents the Delphi TDragMode enumeration.</summary>
  [TUnitName("Borland.Vcl.Controls")]
  public enum TDragMode : byte
  {
    /// <summary>
    /// dmManual is 0, so an unset TDragMode reads as manual.
    /// </summary>
    dmManual = 0,
    dmAutomatic = 1
  }
}
