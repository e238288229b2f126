/*
 * Restricts TFormBorderStyle to the subrange 0 to 1, stored in a byte.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TBorderStyle enumeration.</summary>
  [TSubrange][TUInt32Subrange(0, 1, typeof(TFormBorderStyle))][TUnitName("Borland.Vcl.Forms")]
  public enum TBorderStyle : byte
  {
    bsNone = 0,
    bsSingle = 1
  }
}
