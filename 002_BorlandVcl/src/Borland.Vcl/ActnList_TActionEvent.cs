using System;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TActionEvent delegate.</summary>
  [TUnitName("Borland.Vcl.ActnList")]
  public delegate void TActionEvent(TBasicAction Action, ref bool Handled);
}
