using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TCheckBoxState enumeration.</summary>
  [TUnitName("Borland.Vcl.StdCtrls")]
  public enum TCheckBoxState : byte
  {
    /// <summary>
    /// Three ordinals instead of a bool make the third state, cbGrayed, representable.
    /// </summary>
    cbUnchecked = 0,
    cbChecked = 1,
    cbGrayed = 2
  }
}
