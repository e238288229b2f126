using System;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TCloseAction enumeration.</summary>
  [TUnitName("Borland.Vcl.Forms")]
  public enum TCloseAction : byte
  {
    /// <summary>
    /// caNone is 0, and TCloseEvent passes this value by ref so a handler can replace it.
    /// </summary>
    caNone = 0,
    caHide = 1,
    caFree = 2,
    caMinimize = 3
  }

  /// <summary>Represents the Borland.Vcl.Forms.TCloseEvent delegate.</summary>
  [TUnitName("Borland.Vcl.Forms")]
  public delegate void TCloseEvent(object Sender, ref TCloseAction Action);
}
