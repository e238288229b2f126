/*
 * Declares three combo box styles and an ordinal list of extended style options. It also declares
 * a flags set over those options, whose members take the value 1 << ordinal and fit in a byte.
 */
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TComboBoxExStyle enumeration.</summary>
  [TUnitName("Borland.Vcl.ComCtrls")]
  public enum TComboBoxExStyle : byte
  {
    csExDropDown = 0,
    csExSimple = 1,
    csExDropDownList = 2
  }

  /// <summary>Represents the Delphi TComboBoxExStyleEx enumeration.</summary>
  [TUnitName("Borland.Vcl.ComCtrls")]
  public enum TComboBoxExStyleEx : byte
  {
    /// <summary>
    /// These ordinals index bits in TComboBoxExStyles, so csExPathWordBreak at 4 becomes 1 &lt;&lt;
    /// 4 = 16 there.
    /// </summary>
    csExCaseSensitive = 0,
    csExNoEditImage = 1,
    csExNoEditImageIndent = 2,
    csExNoSizeLimit = 3,
    csExPathWordBreak = 4
  }

  /// <summary>Represents the Delphi TComboBoxExStyles enumeration set.</summary>
  [FlagsAttribute][Serializable][TSetElementType(typeof(TComboBoxExStyleEx))][TUnitName("Borland.Vcl.ComCtrls")]
  public enum TComboBoxExStyles : byte
  {
    csExCaseSensitive= 1,
    csExNoEditImage = 2,
    csExNoEditImageIndent = 4,
    csExNoSizeLimit = 8,
    csExPathWordBreak = 16
  }
}
