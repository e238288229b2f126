using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TDisplayCode enumeration.</summary>
  [TUnitName("Borland.Vcl.ComCtrls")]
  public enum TDisplayCode : byte
  {
    /// <summary>
    /// These are ordinals 0 to 3 with one rectangle kind per value, and they do not combine.
    /// </summary>
    drBounds = 0,
    drIcon = 1,
    drLabel = 2,
    drSelectBounds = 3
  }
}
