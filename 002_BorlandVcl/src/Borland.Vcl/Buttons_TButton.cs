using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TButtonLayout enumeration.</summary>
  [TUnitName("Borland.Vcl.Buttons")]
  public enum TButtonLayout : byte
  {
    /// <summary>
    /// These are sequential ordinals without FlagsAttribute, so OR-ing gives another member:
    /// blGlyphRight | blGlyphTop is 3, which is blGlyphBottom.
    /// </summary>
    blGlyphLeft = 0,
    blGlyphRight = 1,
    blGlyphTop = 2,
    blGlyphBottom = 3
  }

  /// <summary>Represents the Delphi TButtonState enumeration.</summary>
  [TUnitName("Borland.Vcl.Buttons")]
  public enum TButtonState : byte
  {
    /// <summary>
    /// These are plain ordinals 0 to 3 and hold one state at a time.
    /// </summary>
    bsUp = 0,
    bsDisabled = 1,
    bsDown = 2,
    bsExclusive = 3
  }
}
