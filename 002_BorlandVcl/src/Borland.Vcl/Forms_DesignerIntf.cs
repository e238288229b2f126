/*
 * Declares the designer hook, which also inherits IDesignerNotify and System.IServiceProvider, so
 * implementers must supply GetService as well.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi IDesignerHook interface.</summary>
  [TUnitName("Borland.Vcl.Forms")]
  public interface IDesignerHook : IDesignerNotify, System.IServiceProvider
  {
    /// <summary>
    /// Browsable(false) keeps this property out of designer property grids.
    /// </summary>
    [Browsable(false)]
    bool IsControl { get; set; }
    void PaintGrid();
    void PaintMenu();
    void ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName);
    string UniqueName(string BaseName);
    System.ComponentModel.Component GetRoot();
  }
}
