using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TActionListState enumeration.</summary>
  [TUnitName("Borland.Vcl.ActnList")]
  public enum TActionListState : byte
  {
    /// <summary>
    /// Explicit values fix the byte stored for each member, so reordering the members does not
    /// change them.
    /// </summary>
    asNormal = 0,
    asSuspended = 1,
    asSuspendedEnabled = 2
  }
}
