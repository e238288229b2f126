/*
 * Declares queries for a form's style and a read-only count of its MDI children.
 */
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi IMDIForm interface.</summary>
  [TUnitName("Borland.Vcl.Forms")]
  public interface IMDIForm
  {
    TFormStyle GetFormStyle();
    [Browsable(false)]
    int MDIChildCount { get; }
  }
}
