using System.Drawing;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TBitmapHandleType enumeration.</summary>
  [TUnitName("Borland.Vcl.Graphics")]
  public enum TBitmapHandleType : byte
  {
    /// <summary>
    /// bmDIB is 0, so an unset TBitmapHandleType reads as bmDIB.
    /// </summary>
    bmDIB = 0,
    bmDDB = 1
  }
}
