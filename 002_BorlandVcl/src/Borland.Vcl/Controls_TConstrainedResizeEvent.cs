using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TConstrainedResizeEvent delegate.</summary>
  [TUnitName("Borland.Vcl.Controls")]
  public delegate void TConstrainedResizeEvent(object Sender, ref int MinWidth, ref int MinHeight, ref int MaxWidth, ref int MaxHeight);
}
