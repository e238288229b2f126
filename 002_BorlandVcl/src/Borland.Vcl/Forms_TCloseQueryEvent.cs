using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Borland.Vcl.Forms.TCloseQueryEvent delegate.</summary>
  [TUnitName("Borland.Vcl.Forms")]
  public delegate void TCloseQueryEvent(object Sender, ref bool CanClose);
}
