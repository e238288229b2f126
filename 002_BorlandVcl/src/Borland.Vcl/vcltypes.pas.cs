/*
 * Declares byte-backed enumerations of toolbar, grid, mask-edit, scroll, control, form and
 * custom-draw states and options, each numbered consecutively from zero, plus two internal handler
 * delegates.
 */
namespace Borland.Vcl {
public enum ToolBarStyleFlags : byte {
tbNoEdges = 0,
tbHiliteHotTrack = 1,
tbNoOffset = 2,
tbNoMark = 3,
tbNoEtchedEffect = 4,
}
public enum GridDrawOptions : byte {
gdoHotTrack = 0,
gdoGradient = 1,
}
public enum MaskEditState : byte {
msMasked = 0,
msReEnter = 1,
msDBSetText = 2,
}
public enum GridDrawState : byte {
gdSelected = 0,
gdFocused = 1,
gdFixed = 2,
}
public enum ToolButtonFlags : byte {
tbFocusRect = 0,
tbAllowTimer = 1,
}
public enum ScrollDirection : byte {
sdLeft = 0,
sdRight = 1,
sdUp = 2,
sdDown = 3,
}
/// <summary>
/// Fifteen members valued 0 through 14; a new member needs the next unused value so that the
/// existing numeric values keep their meaning.
/// </summary>
public enum ControlState2 : byte {
csLButtonDown = 0,
csClicked = 1,
csPalette = 2,
csReadingState = 3,
csAlignmentNeeded = 4,
csFocusing = 5,
csCreating = 6,
csPaintCopy = 7,
csCustomPaint = 8,
csDestroyingHandle = 9,
csDocking = 10,
csDesignerHide = 11,
csPanning = 12,
csRecreating = 13,
csAligning = 14,
}
/// <summary>
/// Twenty-one members valued 0 through 20, the largest of these enums; the byte backing caps any
/// value at 255.
/// </summary>
public enum ControlStyle2 : byte {
csAcceptsControls = 0,
csCaptureMouse = 1,
csDesignInteractive = 2,
csClickEvents = 3,
csFramed = 4,
csSetCaption = 5,
csOpaque = 6,
csDoubleClicks = 7,
csFixedWidth = 8,
csFixedHeight = 9,
csNoDesignVisible = 10,
csReplicatable = 11,
csNoStdEvents = 12,
csDisplayDragImage = 13,
csReflector = 14,
csActionClient = 15,
csMenuEvents = 16,
csNeedsBorderPaint = 17,
csParentBackground = 18,
csPannable = 19,
csAlignWithMargins = 20,
}
public enum FormState : byte {
fsCreating = 0,
fsVisible = 1,
fsShowing = 2,
fsModal = 3,
fsCreatedMDIChild = 4,
fsActivated = 5,
}
public enum FormStoredFields : byte {
sfLeft = 0,
sfTop = 1,
sfWidth = 2,
sfHeight = 3,
sfFont = 4,
sfDesignSize = 5,
}
public enum CustomDrawState : byte {
cdsSelected = 0,
cdsGrayed = 1,
cdsDisabled = 2,
cdsChecked = 3,
cdsFocused = 4,
cdsDefault = 5,
cdsHot = 6,
cdsMarked = 7,
cdsIndeterminate = 8,
}
/// <summary>
/// Both delegates return nothing and take one argument, either the sender or the exception, with no
/// separate event-arguments object; being internal, they are visible only inside this assembly.
/// </summary>
internal delegate void SenderEventHandler(object Sender);
internal delegate void ExceptionEventHandler(System.Exception E);
}
