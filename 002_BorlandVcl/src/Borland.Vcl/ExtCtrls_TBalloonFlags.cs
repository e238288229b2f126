using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TBalloonFlags enumeration.</summary>
  [TUnitName("Borland.Vcl.ExtCtrls")]
  public enum TBalloonFlags : byte
  {
    /// <summary>
    /// This enum has no FlagsAttribute, and its values are sequential ordinals 0 to 3 that do not
    /// combine.
    /// </summary>
    bfNone = 0,
    bfInfo = 1,
    bfWarning = 2,
    bfError = 3
  }
}
