using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TContextPopupEvent delegate.</summary>
  [TUnitName("Borland.Vcl.Controls")]
  public delegate void TContextPopupEvent(object Sender, TPoint MousePos, ref bool Handled);
}
