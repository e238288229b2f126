/*
 * Declares custom-draw stages, item states and targets. The state type is a flags enum, while
 * stage and target are plain byte ordinals.
 */
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TCustomDrawStage enumeration.</summary>
  [TUnitName("Borland.Vcl.ComCtrls")]
  public enum TCustomDrawStage : byte
  {
    cdPrePaint = 0,
    cdPostPaint = 1,
    cdPreErase = 2,
    cdPostErase = 3
  }

  /// <summary>Represents the Delphi TCustomDrawState enumeration.</summary>
  [FlagsAttribute][Serializable][TSetElementType(typeof(CustomDrawState))][TUnitName("Borland.Vcl.ComCtrls")]
  public enum TCustomDrawState : ushort
  {
    /// <summary>
    /// Nine flags run from 1 to 256. The value 256 needs a ninth bit, so this set is backed by
    /// ushort rather than byte.
    /// </summary>
    cdsSelected = 1,
    cdsGrayed = 2,
    cdsDisabled = 4,
    cdsChecked = 8,
    cdsFocused = 16,
    cdsDefault = 32,
    cdsHot = 64,
    cdsMarked = 128,
    cdsIndeterminate = 256
  }

  /// <summary>Represents the Delphi TCustomDrawTarget enumeration.</summary>
  [TUnitName("Borland.Vcl.ComCtrls")]
  public enum TCustomDrawTarget : byte
  {
    dtControl = 0,
    dtItem = 1,
    dtSubItem = 2
  }
}
