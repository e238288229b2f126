using System;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TBorderIcon enumeration.</summary>
  [TUnitName("Borland.Vcl.Forms")]
  public enum TBorderIcon : byte
  {
    biSystemMenu = 0,
    biMinimize = 1,
    biMaximize = 2,
    biHelp = 3
  }

  /// <summary>Represents the Delphi TBorderIcons enumeration set.</summary>
  [FlagsAttribute][Serializable][TSetElementType(typeof(TBorderIcon))][TUnitName("Borland.Vcl.Forms")]
  public enum TBorderIcons : byte
  {
    /// <summary>
    /// TBorderIcon ordinal N is bit 1 &lt;&lt; N here; system menu plus minimize is 3.
    /// </summary>
    biSystemMenu= 1,
    biMinimize = 2,
    biMaximize = 4,
    biHelp = 8
  }
}
