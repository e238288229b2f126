/*
 * Lists eight brush fill patterns as byte ordinals, from bsSolid at 0 to bsDiagCross at 7.
 */
using System.Drawing;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TBrushStyle enumeration.</summary>
  [TUnitName("Borland.Vcl.Graphics")]
  public enum TBrushStyle : byte
  {
    bsSolid = 0,
    bsClear = 1,
    bsHorizontal = 2,
    bsVertical = 3,
    bsFDiagonal = 4,
    bsBDiagonal = 5,
    bsCross = 6,
    bsDiagCross = 7
  }
}
