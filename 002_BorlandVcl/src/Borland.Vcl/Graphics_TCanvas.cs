using System;
using System.Drawing;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TCanvasOrientation enumeration.</summary>
  [TUnitName("Borland.Vcl.Graphics")]
  public enum TCanvasOrientation : byte
  {
    coLeftToRight = 0,
    coRightToLeft = 1
  }

  /// <summary>Represents the Delphi TCanvasState enumeration set.</summary>
  [FlagsAttribute][Serializable][TSetElementType(typeof(TCanvasStates))][TUnitName("Borland.Vcl.Graphics")]
  public enum TCanvasState : byte
  {
    /// <summary>
    /// This is the set form: each TCanvasStates ordinal N is bit 1 &lt;&lt; N here, so all four
    /// valid gives 15.
    /// </summary>
    csHandleValid = 1,
    csFontValid = 2,
    csPenValid = 4,
    csBrushValid = 8
  }

  /// <summary>Represents the Delphi TCanvasStates enumeration.</summary>
  [TUnitName("Borland.Vcl.Graphics")]
  public enum TCanvasStates : byte
  {
    /// <summary>
    /// These ordinals 0 to 3 match the bit positions of TCanvasState above.
    /// </summary>
    csHandleValid= 0,
    csFontValid = 1,
    csPenValid = 2,
    csBrushValid = 3
  }
}
