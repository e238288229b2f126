/*
 * Declares two flag sets, TControlState and TControlStyle. Each member is a distinct power of two,
 * so any combination can be stored in one value and tested with bitwise AND.
 */
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>Represents the Delphi TControlState enumeration.</summary>
  [FlagsAttribute][Serializable][TSetElementType(typeof(ControlState2))][TUnitName("Borland.Vcl.Controls")]
  public enum TControlState : ushort
  {
    /// <summary>
    /// Fifteen flags run from 1 up to 16384, which is bit 14, so ushort is wide enough for this
    /// set.
    /// </summary>
    csLButtonDown = 1,
    csClicked = 2,
    csPalette = 4,
    csReadingState = 8,
    csAlignmentNeeded = 16,
    csFocusing = 32,
    csCreating = 64,
    csPaintCopy = 128,
    csCustomPaint = 256,
    csDestroyingHandle = 512,
    csDocking = 1024,
    csDesignerHide = 2048,
    csPanning = 4096,
    csRecreating = 8192,
    csAligning = 16384
  }

  /// <summary>Represents the Delphi TControlStyle enumeration.</summary>
  [FlagsAttribute][Serializable][TSetElementType(typeof(ControlStyle2))][TUnitName("Borland.Vcl.Controls")]
  public enum TControlStyle : uint
  {
    /// <summary>
    /// Twenty-one flags reach 1048576, which is bit 20 and beyond ushort's range, so this set is
    /// backed by uint.
    /// </summary>
    csAcceptsControls = 1,
    csCaptureMouse = 2,
    csDesignInteractive = 4,
    csClickEvents = 8,
    csFramed = 16,
    csSetCaption = 32,
    csOpaque = 64,
    csDoubleClicks = 128,
    csFixedWidth = 256,
    csFixedHeight = 512,
    csNoDesignVisible = 1024,
    csReplicatable = 2048,
    csNoStdEvents = 4096,
    csDisplayDragImage = 8192,
    csReflector = 16384,
    csActionClient = 32768,
    csMenuEvents = 65536,
    csNeedsBorderPaint = 131072,
    csParentBackground = 262144,
    csPannable = 524288,
    csAlignWithMargins = 1048576
  }
}
