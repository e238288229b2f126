/*
 * Lists alignment choices as byte-backed ordinals, from alNone at 0 through alCustom at 6.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TAlign enumeration.</summary>
  [TUnitName("Borland.Vcl.Controls")]
  public enum TAlign : byte
  {
    alNone = 0,
    alTop = 1,
    alBottom = 2,
    alLeft = 3,
    alRight = 4,
    alClient = 5,
    alCustom = 6
  }
}
