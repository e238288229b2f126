using System;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TAnchorKind enumeration.</summary>
  [TUnitName("Borland.Vcl.Controls")]
  public enum TAnchorKind : byte
  {
    akLeft = 0,
    akTop = 1,
    akRight = 2,
    akBottom = 3
  }

  /// <summary>Represents the Delphi TAnchors enumeration set.</summary>
  [FlagsAttribute][Serializable][TSetElementType(typeof(TAnchorKind))][TUnitName("Borland.Vcl.Controls")]
  public enum TAnchors : byte
  {
    /// <summary>
    /// TAnchorKind ordinal N is bit 1 &lt;&lt; N here; left plus top is akLeft | akTop = 3.
    /// </summary>
    akLeft= 1,
    akTop = 2,
    akRight = 4,
    akBottom = 8
  }
}
