/*
 * Lists four monitor choices as byte ordinals, from dmDesktop at 0 through dmActiveForm at 3.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TDefaultMonitor enumeration.</summary>
  [TUnitName("Borland.Vcl.Forms")]
  public enum TDefaultMonitor : byte
  {
    dmDesktop = 0,
    dmPrimary = 1,
    dmMainForm = 2,
    dmActiveForm = 3
  }
}
