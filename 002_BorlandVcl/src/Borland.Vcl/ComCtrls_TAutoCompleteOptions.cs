/*
 * Pairs an ordinal auto-complete option enumeration with a byte-backed flags set. Each set
 * member's value is 1 shifted left by the matching option's ordinal, so all seven options fit
 * together in one byte.
 */
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TAutoCompleteOption enumeration.</summary>
  [TUnitName("Borland.Vcl.ComCtrls")]
  public enum TAutoCompleteOption : byte
  {
    acoAutoSuggest = 0,
    acoAutoAppend = 1,
    acoSearch = 2,
    acoFilterPrefixes = 3,
    acoUseTab = 4,
    acoUpDownKeyDropsList = 5,
    acoRtlReading = 6
  }

  /// <summary>Represents the Delphi TAutoCompleteOptions enumeration set.</summary>
  [FlagsAttribute][Serializable][TSetElementType(typeof(TAutoCompleteOption))][TUnitName("Borland.Vcl.ComCtrls")]
  public enum TAutoCompleteOptions : byte
  {
    /// <summary>
    /// Example: acoSearch has ordinal 2 above, so its bit here is 1 &lt;&lt; 2 = 4.
    /// </summary>
    acoAutoSuggest= 1,
    acoAutoAppend = 2,
    acoSearch = 4,
    acoFilterPrefixes = 8,
    acoUseTab = 16,
    acoUpDownKeyDropsList = 32,
    acoRtlReading = 64
  }
}
