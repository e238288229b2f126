using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TCanResizeEvent delegate.</summary>
  [TUnitName("Borland.Vcl.Controls")]
  public delegate void TCanResizeEvent(object Sender, ref int NewWidth, ref int NewHeight, ref bool Resize);
}
