/*
 * Pairs color dialog options, given as ordinals, with a byte-backed flags set in which each
 * option's bit is 1 << ordinal.
 */
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TColorDialogOption enumeration.</summary>
  [TUnitName("Borland.Vcl.Dialogs")]
  public enum TColorDialogOption : byte
  {
    cdFullOpen = 0,
    cdPreventFullOpen = 1,
    cdShowHelp = 2,
    cdSolidColor = 3,
    cdAnyColor = 4
  }

  /// <summary>Represents the Delphi TColorDialogOptions enumeration set.</summary>
  [FlagsAttribute][Serializable][TSetElementType(typeof(TColorDialogOption))][TUnitName("Borland.Vcl.Dialogs")]
  public enum TColorDialogOptions : byte
  {
    /// <summary>
    /// Example: cdAnyColor has ordinal 4 above, giving 1 &lt;&lt; 4 = 16 here.
    /// </summary>
    cdFullOpen= 1,
    cdPreventFullOpen = 2,
    cdShowHelp = 4,
    cdSolidColor = 8,
    cdAnyColor = 16
  }
}
