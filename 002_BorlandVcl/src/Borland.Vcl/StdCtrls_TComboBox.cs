/*
 * Lists five combo box styles as byte ordinals, from csDropDown at 0 through csOwnerDrawVariable
 * at 4.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TComboBoxStyle enumeration.</summary>
  [TUnitName("Borland.Vcl.StdCtrls")]
  public enum TComboBoxStyle : byte
  {
    csDropDown = 0,
    csSimple = 1,
    csDropDownList = 2,
    csOwnerDrawFixed = 3,
    csOwnerDrawVariable = 4
  }
}
