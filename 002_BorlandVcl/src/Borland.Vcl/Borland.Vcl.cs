/*
 * Declares the enumerations, set types, subranges and event delegate signatures shared by the VCL
 * units, each tagged with TUnitName to name the Delphi unit it belongs to. Sets come in pairs: a
 * [Flags] enum holds one power-of-two bit per member, and its TSetElementType attribute names a
 * plain enum whose ordinals give each member's bit position, so element ordinal n maps to flag
 * value 1 << n. Subranges are enums marked TSubrange and TUInt32SubrangeAttribute, and their
 * MinValue and MaxValue members repeat the attribute's bounds. Delegates hand results back to the
 * caller through ref parameters.
 */
using Borland.Delphi;

namespace Borland.Vcl {
    /// <summary>
    /// Byte-backed, like most enums here. The explicit values fix the ordinals at 0, 1, 2 in
    /// declaration order, so a stored byte maps back to the same member.
    /// </summary>
    [TUnitName("Borland.Vcl.Controls")]
    public enum TDragState : byte { dsDragEnter = 0, dsDragLeave = 1, dsDragMove = 2 }
    /// <summary>
    /// ACol and ARow identify the cell, Rect is its area and State is a TGridDrawState set. A
    /// handler can test (State &amp; TGridDrawState.gdFixed) != 0 to tell fixed cells from the
    /// rest.
    /// </summary>
    [TUnitName("Borland.Vcl.Grids")]
    public delegate void TDrawCellEvent(object Sender, int ACol, int ARow, TRect Rect, TGridDrawState State);
    [TUnitName("Borland.Vcl.Grids")]
    public delegate void TMovedEvent(object Sender, int FromIndex, int ToIndex);
    /// <summary>
    /// Backed by ushort because the set needs 15 bits. Its top flag, goThumbTracking = 16384 = 1
    /// &lt;&lt; 14, is far past byte's limit of 255.
    /// </summary>
    [TUnitName("Borland.Vcl.Grids")]
    [TSetElementType(typeof(TGridOption))]
    [System.Flags] [System.Serializable]
    public enum TGridOptions : ushort {
        /// <summary>
        /// Options combine with bitwise OR. For example, all four line flags give 1 + 2 + 4 + 8 =
        /// 15.
        /// </summary>
        goFixedVertLine = 1, goFixedHorzLine = 2, goVertLine = 4, goHorzLine = 8,
        goRangeSelect = 16, goDrawFocusSelected = 32, goRowSizing = 64,
        goColSizing = 128, goRowMoving = 256, goColMoving = 512, goEditing = 1024,
        goTabs = 2048, goRowSelect = 4096, goAlwaysShowEditor = 8192, goThumbTracking = 16384
    }
    /// <summary>
    /// Element enum for TGridOptions, with matching member names. Each ordinal is a bit position:
    /// goEditing is 10 here, and 1 &lt;&lt; 10 = 1024 is TGridOptions.goEditing.
    /// </summary>
    [TUnitName("Borland.Vcl.Grids")]
    public enum TGridOption : byte {
        goFixedVertLine = 0, goFixedHorzLine = 1, goVertLine = 2, goHorzLine = 3,
        goRangeSelect = 4, goDrawFocusSelected = 5, goRowSizing = 6,
        goColSizing = 7, goRowMoving = 8, goColMoving = 9, goEditing = 10,
        goTabs = 11, goRowSelect = 12, goAlwaysShowEditor = 13, goThumbTracking = 14
    }
    /// <summary>
    /// The element type is named GridDrawState, as given. Three bits fit in a byte, so gdSelected |
    /// gdFocused = 3 marks a selected, focused cell.
    /// </summary>
    [TUnitName("Borland.Vcl.Grids")]
    [TSetElementType(typeof(GridDrawState))]
    [System.Flags] [System.Serializable]
    public enum TGridDrawState : byte { gdSelected = 1, gdFocused = 2, gdFixed = 4 }
    /// <summary>
    /// Value is passed by ref, so a handler can replace the text the caller uses for cell ACol,
    /// ARow. If the handler does not assign it, the caller keeps its own value.
    /// </summary>
    [TUnitName("Borland.Vcl.Grids")]
    public delegate void TGetEditEvent(object Sender, int ACol, int ARow, ref string Value);
    /// <summary>
    /// Unlike the event delegates, this one returns its int result for Index directly rather than
    /// through a ref parameter.
    /// </summary>
    [TUnitName("Borland.Vcl.Grids")]
    public delegate int TGetExtentsFunc(int Index);
    [TUnitName("Borland.Vcl.ImgList")]
    public enum TDrawingStyle : byte { dsFocus = 0, dsSelected = 1, dsNormal = 2, dsTransparent = 3 }
    /// <summary>
    /// Four bits, so a border on every edge is 1 + 2 + 4 + 8 = 15. The value 0 means no edges.
    /// </summary>
    [TUnitName("Borland.Vcl.ToolWin")]
    [TSetElementType(typeof(TEdgeBorder))]
    [System.Flags] [System.Serializable]
    public enum TEdgeBorders : byte { ebLeft = 1, ebTop = 2, ebRight = 4, ebBottom = 8 }
    /// <summary>
    /// Element ordinals for TEdgeBorders: ebBottom at 3 maps to bit 1 &lt;&lt; 3 = 8.
    /// </summary>
    [TUnitName("Borland.Vcl.ToolWin")]
    public enum TEdgeBorder : byte { ebLeft = 0, ebTop = 1, ebRight = 2, ebBottom = 3 }
    [TUnitName("Borland.Vcl.ToolWin")]
    public enum TEdgeStyle : byte { esNone = 0, esRaised = 1, esLowered = 2 }
    [TUnitName("Borland.Vcl.StdCtrls")]
    public enum TEditCharCase : byte { ecNormal = 0, ecUpperCase = 1, ecLowerCase = 2 }
    [TUnitName("Borland.Vcl.Grids")]
    public enum TEditStyle : byte { esSimple = 0, esEllipsis = 1, esPickList = 2 }
    [TUnitName("Borland.Vcl.StdCtrls")]
    public enum TEllipsisPosition : byte { epNone = 0, epPathEllipsis = 1, epEndEllipsis = 2, epWordEllipsis = 3 }
    [TUnitName("Borland.Vcl.Controls")]
    public delegate void TEndDragEvent(object Sender, object Target, int X, int Y);
    [TUnitName("Borland.Vcl.Forms")]
    public delegate void TExceptionEvent(object Sender, System.Exception E);
    [TUnitName("Borland.Vcl.Dialogs")]
    public enum TFileEditStyle : byte { fsEdit = 0, fsComboBox = 1 }
    [TUnitName("Borland.Vcl.Graphics")]
    public enum TFillStyle : byte { fsSurface = 0, fsBorder = 1 }
    /// <summary>
    /// The handle is a uint marked with the HWND attribute and passed by value, so a handler can
    /// read it but not replace it. Compare TGetHandleEvent below, which takes it by ref.
    /// </summary>
    [TUnitName("Borland.Vcl.Controls")]
    public delegate void TFinalizeHWNDNotify([HWND] uint Handle);
    [TUnitName("Borland.Vcl.Menus")]
    public enum TFindItemKind : byte { fkCommand = 0, fkHandle = 1, fkShortCut = 2 }
    [TUnitName("Borland.Vcl.Graphics")]
    public enum TFontPitch : byte { fpDefault = 0, fpVariable = 1, fpFixed = 2 }
    [TUnitName("Borland.Vcl.Graphics")]
    [TSetElementType(typeof(TFontStyle))]
    [System.Flags] [System.Serializable]
    public enum TFontStyles : byte { fsBold = 1, fsItalic = 2, fsUnderline = 4, fsStrikeOut = 8 }
    [TUnitName("Borland.Vcl.Graphics")]
    public enum TFontStyle : byte { fsBold = 0, fsItalic = 1, fsUnderline = 2, fsStrikeOut = 3 }
    [TUnitName("Borland.Vcl.Controls")]
    public delegate void TForEachZoneProc(TDockZone Zone);
    /// <summary>
    /// Not a flags type, so a form holds exactly one of these six styles at a time.
    /// </summary>
    [TUnitName("Borland.Vcl.Forms")]
    public enum TFormBorderStyle : byte {
        bsNone = 0, bsSingle = 1, bsSizeable = 2, bsDialog = 3,
        bsToolWindow = 4, bsSizeToolWin = 5
    }
    /// <summary>
    /// The element type is named FormState, as given. Six bits reach 32, so a visible modal form
    /// has fsVisible | fsModal = 2 + 8 = 10.
    /// </summary>
    [TUnitName("Borland.Vcl.Forms")]
    [TSetElementType(typeof(FormState))]
    [System.Flags] [System.Serializable]
    public enum TFormState : byte {
        fsCreating = 1, fsVisible = 2, fsShowing = 4, fsModal = 8,
        fsCreatedMDIChild = 16, fsActivated = 32
    }
    [TUnitName("Borland.Vcl.Forms")]
    public enum TFormStyle : byte { fsNormal = 0, fsMDIChild = 1, fsMDIForm = 2, fsStayOnTop = 3 }
    /// <summary>
    /// Handle is by ref, so the handler can supply or change the handle that the caller then uses.
    /// </summary>
    [TUnitName("Borland.Vcl.Forms")]
    public delegate void TGetHandleEvent([HWND] ref uint Handle);
    [TUnitName("Borland.Vcl.GraphUtil")]
    public enum TGradientDirection : byte { gdHorizontal = 0, gdVertical = 1 }
    /// <summary>
    /// Being flags, directions can combine. For example, sdRight | sdDown = 2 + 8 = 10 describes a
    /// diagonal scroll.
    /// </summary>
    [TUnitName("Borland.Vcl.Grids")]
    [TSetElementType(typeof(ScrollDirection))]
    [System.Flags] [System.Serializable]
    public enum TGridScrollDirection : byte { sdLeft = 1, sdRight = 2, sdUp = 4, sdDown = 8 }
    [TUnitName("Borland.Vcl.Grids")]
    public enum TGridState : byte { gsNormal = 0, gsSelecting = 1, gsRowSizing = 2, gsColSizing = 3, gsRowMoving = 4, gsColMoving = 5 }
    /// <summary>
    /// Gives two results: the bool return value, and CallHelp, which the handler can set by ref.
    /// </summary>
    [TUnitName("Borland.Vcl.Forms")]
    public delegate bool THelpEvent(ushort Command, object Data, ref bool CallHelp);
    [TUnitName("Borland.Vcl.ActnList")]
    public delegate void THintEvent(ref string HintStr, ref bool CanShow);
    /// <summary>
    /// Done is by ref, so the handler reports back to the caller through it.
    /// </summary>
    [TUnitName("Borland.Vcl.Forms")]
    public delegate void TIdleEvent(object Sender, ref bool Done);
    [TUnitName("Borland.Vcl.ImgList")]
    public enum TImageType : byte { itImage = 0, itMask = 1 }
    /// <summary>
    /// Twelve sequential values from 0 to 11; not a set, so only one mode applies at a time.
    /// </summary>
    [TUnitName("Borland.Vcl.Controls")]
    public enum TImeMode : byte {
        imDisable = 0, imClose = 1, imOpen = 2, imDontCare = 3, imSAlpha = 4,
        imAlpha = 5, imHira = 6, imSKata = 7, imKata = 8, imChinese = 9,
        imSHanguel = 10, imHanguel = 11
    }
    /// <summary>
    /// Include is by ref, so the handler's assignment decides the outcome the caller sees for the
    /// item described by OFN.
    /// </summary>
    [TUnitName("Borland.Vcl.Dialogs")]
    public delegate void TIncludeItemEvent([TOFNotifyEx] _OFNOTIFYEX OFN, ref bool Include);
    /// <summary>
    /// Key is a ref ushort, so a handler can overwrite the key code the caller continues with, for
    /// example setting it to 0.
    /// </summary>
    [TUnitName("Borland.Vcl.Controls")]
    public delegate void TKeyEvent(object Sender, ref ushort Key, TShiftState Shift);
    [TUnitName("Borland.Vcl.Controls")]
    public delegate void TKeyPressEvent(object Sender, ref char Key);
    /// <summary>
    /// Six bits, from lrDefaultColor = 1 up to lrMonoChrome = 32. The element enum below gives the
    /// matching ordinals 0 to 5.
    /// </summary>
    [TUnitName("Borland.Vcl.ImgList")]
    [TSetElementType(typeof(TLoadResource))]
    [System.Flags] [System.Serializable]
    public enum TLoadResources : byte {
        lrDefaultColor = 1, lrDefaultSize = 2, lrFromFile = 4, lrMap3DColors = 8,
        lrTransparent = 16, lrMonoChrome = 32
    }
    [TUnitName("Borland.Vcl.ImgList")]
    public enum TLoadResource : byte {
        lrDefaultColor = 0, lrDefaultSize = 1, lrFromFile = 2, lrMap3DColors = 3,
        lrTransparent = 4, lrMonoChrome = 5
    }
    /// <summary>
    /// The bounds 0 to 2147483647 equal int.MaxValue. So although the backing type is uint, every
    /// allowed value also fits in a non-negative int.
    /// </summary>
    [TUInt32SubrangeAttribute(0U, 2147483647U, typeof(uint))]
    [TSubrange]
    [TUnitName("Borland.Vcl.Controls")]
    public enum TMarginSize : uint { MinValue = 0U, MaxValue = 2147483647U }
    /// <summary>
    /// The element type is named MaskEditState, as given. Three bits: msMasked | msDBSetText = 5.
    /// </summary>
    [TUnitName("Borland.Vcl.Mask")]
    [TSetElementType(typeof(MaskEditState))]
    [System.Flags] [System.Serializable]
    public enum TMaskedState : byte { msMasked = 1, msReEnter = 2, msDBSetText = 4 }
    /// <summary>
    /// This flags enum has the singular name and points to TMenuAnimations, the plural, as its
    /// element type. maNone is a real bit (16), so the empty set 0 differs from a set holding
    /// maNone.
    /// </summary>
    [TUnitName("Borland.Vcl.Menus")]
    [TSetElementType(typeof(TMenuAnimations))]
    [System.Flags] [System.Serializable]
    public enum TMenuAnimation : byte { maLeftToRight = 1, maRightToLeft = 2, maTopToBottom = 4, maBottomToTop = 8, maNone = 16 }
    /// <summary>
    /// Element ordinals for TMenuAnimation: maNone at 4 maps to bit 1 &lt;&lt; 4 = 16.
    /// </summary>
    [TUnitName("Borland.Vcl.Menus")]
    public enum TMenuAnimations : byte { maLeftToRight = 0, maRightToLeft = 1, maTopToBottom = 2, maBottomToTop = 3, maNone = 4 }
    /// <summary>
    /// The bounds 0 to 1 over TMenuItemAutoFlag cover maAutomatic and maManual only. maParent,
    /// value 2 in that enum, lies outside this subrange.
    /// </summary>
    [TUnitName("Borland.Vcl.Menus")]
    [TSubrange]
    [TUInt32SubrangeAttribute(0U, 1U, typeof(TMenuItemAutoFlag))]
    public enum TMenuAutoFlag : byte { maAutomatic = 0, maManual = 1 }
    [TUnitName("Borland.Vcl.Menus")]
    public enum TMenuBreak : byte { mbNone = 0, mbBreak = 1, mbBarBreak = 2 }
    [TUnitName("Borland.Vcl.Menus")]
    public enum TMenuItemAutoFlag : byte { maAutomatic = 0, maManual = 1, maParent = 2 }
    /// <summary>
    /// Both Msg and Handled are by ref, so a handler can alter the message and tell the caller it
    /// has dealt with it.
    /// </summary>
    [TUnitName("Borland.Vcl.Forms")]
    public delegate void TMessageEvent(ref tagMSG Msg, ref bool Handled);
    [TUnitName("Borland.Vcl.Forms")]
    public enum TMonitorDefaultTo : byte { mdNearest = 0, mdNull = 1, mdPrimary = 2 }
    [TUnitName("Borland.Vcl.Controls")]
    public enum TMouseActivate : byte { maDefault = 0, maActivate = 1, maActivateAndEat = 2, maNoActivate = 3, maNoActivateAndEat = 4 }
    /// <summary>
    /// MouseActivate is by ref, so the handler picks the activation behavior the caller applies.
    /// The other parameters describe the click that triggered it.
    /// </summary>
    [TUnitName("Borland.Vcl.Controls")]
    public delegate void TMouseActivateEvent(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y, int HitTest, ref TMouseActivate MouseActivate);
    [TUnitName("Borland.Vcl.Controls")]
    public enum TMouseButton : byte { mbLeft = 0, mbRight = 1, mbMiddle = 2 }
    [TUnitName("Borland.Vcl.Controls")]
    public delegate void TMouseEvent(object Sender, TMouseButton Button, TShiftState Shift, int X, int Y);
    [TUnitName("Borland.Vcl.Controls")]
    public delegate void TMouseMoveEvent(object Sender, TShiftState Shift, int X, int Y);
    /// <summary>
    /// WheelDelta carries the amount of wheel rotation. Handled is by ref, so a handler can report
    /// that it consumed the event.
    /// </summary>
    [TUnitName("Borland.Vcl.Controls")]
    public delegate void TMouseWheelEvent(object Sender, TShiftState Shift, int WheelDelta, TPoint MousePos, ref bool Handled);
    [TUnitName("Borland.Vcl.Controls")]
    public delegate void TMouseWheelUpDownEvent(object Sender, TShiftState Shift, TPoint MousePos, ref bool Handled);
    /// <summary>
    /// Eleven bits, with mbHelp = 1024 = 1 &lt;&lt; 10, so ushort is needed. For example, Yes, No
    /// and Cancel together are 1 + 2 + 8 = 11.
    /// </summary>
    [TUnitName("Borland.Vcl.Dialogs")]
    [TSetElementType(typeof(TMsgDlgBtn))]
    [System.Flags] [System.Serializable]
    public enum TMsgDlgButtons : ushort {
        mbYes = 1, mbNo = 2, mbOK = 4, mbCancel = 8, mbAbort = 16, mbRetry = 32, mbIgnore = 64,
        mbAll = 128, mbNoToAll = 256, mbYesToAll = 512, mbHelp = 1024
    }
    [TUnitName("Borland.Vcl.Dialogs")]
    public enum TMsgDlgBtn : byte {
        mbYes = 0, mbNo = 1, mbOK = 2, mbCancel = 3, mbAbort = 4, mbRetry = 5,
        mbIgnore = 6, mbAll = 7, mbNoToAll = 8, mbYesToAll = 9, mbHelp = 10
    }
    [TUnitName("Borland.Vcl.Dialogs")]
    public enum TMsgDlgType : byte { mtWarning = 0, mtError = 1, mtInformation = 2, mtConfirmation = 3, mtCustom = 4 }
    /// <summary>
    /// Backed by uint because the set needs 22 bits. From ofOldStyleDialog = 65536 onward, the
    /// values exceed ushort's maximum of 65535, and the top one is 1 &lt;&lt; 21 = 2097152.
    /// </summary>
    [TUnitName("Borland.Vcl.Dialogs")]
    [TSetElementType(typeof(TOpenOption))]
    [System.Flags] [System.Serializable]
    public enum TOpenOptions : uint {
        ofReadOnly = 1U, ofOverwritePrompt = 2U, ofHideReadOnly = 4U, ofNoChangeDir = 8U,
        ofShowHelp = 16U, ofNoValidate = 32U, ofAllowMultiSelect = 64U, ofExtensionDifferent = 128U,
        ofPathMustExist = 256U, ofFileMustExist = 512U, ofCreatePrompt = 1024U, ofShareAware = 2048U,
        ofNoReadOnlyReturn = 4096U, ofNoTestFileCreate = 8192U, ofNoNetworkButton = 16384U, ofNoLongNames = 32768U,
        ofOldStyleDialog = 65536U, ofNoDereferenceLinks = 131072U, ofEnableIncludeNotify = 262144U, ofEnableSizing = 524288U,
        ofDontAddToRecent = 1048576U, ofForceShowHidden = 2097152U
    }
    /// <summary>
    /// Element ordinals run from 0 to 21: ofForceShowHidden at 21 maps to 1 &lt;&lt; 21 in
    /// TOpenOptions.
    /// </summary>
    [TUnitName("Borland.Vcl.Dialogs")]
    public enum TOpenOption : byte {
        ofReadOnly = 0, ofOverwritePrompt = 1, ofHideReadOnly = 2, ofNoChangeDir = 3,
        ofShowHelp = 4, ofNoValidate = 5, ofAllowMultiSelect = 6, ofExtensionDifferent = 7,
        ofPathMustExist = 8, ofFileMustExist = 9, ofCreatePrompt = 10, ofShareAware = 11,
        ofNoReadOnlyReturn = 12, ofNoTestFileCreate = 13, ofNoNetworkButton = 14, ofNoLongNames = 15,
        ofOldStyleDialog = 16, ofNoDereferenceLinks = 17, ofEnableIncludeNotify = 18, ofEnableSizing = 19,
        ofDontAddToRecent = 20, ofForceShowHidden = 21
    }
    /// <summary>
    /// A single-member set, so the only values are 0 (empty) and 1 (ofExNoPlacesBar).
    /// </summary>
    [TUnitName("Borland.Vcl.Dialogs")]
    [TSetElementType(typeof(TOpenOptionEx))]
    [System.Flags] [System.Serializable]
    public enum TOpenOptionsEx : byte { ofExNoPlacesBar = 1 }
    [TUnitName("Borland.Vcl.Dialogs")]
    public enum TOpenOptionEx : byte { ofExNoPlacesBar = 0 }
    /// <summary>
    /// Subrange over byte limited to 0 to 3, which gives four allowed values.
    /// </summary>
    [TUnitName("Borland.Vcl.ImgList")]
    [TSubrange]
    [TUInt32SubrangeAttribute(0U, 3U, typeof(byte))]
    public enum TOverlay : byte { MinValue = 0, MaxValue = 3 }
    /// <summary>
    /// Sixteen sequential values from 0 to 15; a plain choice, not a set.
    /// </summary>
    [TUnitName("Borland.Vcl.Graphics")]
    public enum TPenMode : byte {
        pmBlack = 0, pmWhite = 1, pmNop = 2, pmNot = 3, pmCopy = 4, pmNotCopy = 5,
        pmMergePenNot = 6, pmMaskPenNot = 7, pmMergeNotPen = 8, pmMaskNotPen = 9,
        pmMerge = 10, pmNotMerge = 11, pmMask = 12, pmNotMask = 13, pmXor = 14, pmNotXor = 15
    }
    [TUnitName("Borland.Vcl.Graphics")]
    public enum TPenStyle : byte {
        psSolid = 0, psDash = 1, psDot = 2, psDashDot = 3, psDashDotDot = 4, psClear = 5,
        psInsideFrame = 6, psUserStyle = 7, psAlternate = 8
    }
    /// <summary>
    /// The values are ordinals, not bit depths: pf24bit is 6 and pf32bit is 7. A depth cannot be
    /// read from the numeric value.
    /// </summary>
    [TUnitName("Borland.Vcl.Graphics")]
    public enum TPixelFormat : byte {
        pfDevice = 0, pf1bit = 1, pf4bit = 2, pf8bit = 3, pf15bit = 4, pf16bit = 5,
        pf24bit = 6, pf32bit = 7, pfCustom = 8
    }
    [TUnitName("Borland.Vcl.Menus")]
    public enum TPopupAlignment : byte { paLeft = 0, paRight = 1, paCenter = 2 }
    [TUnitName("Borland.Vcl.Forms")]
    public enum TPopupMode : byte { pmNone = 0, pmAuto = 1, pmExplicit = 2 }
    [TUnitName("Borland.Vcl.Forms")]
    public enum TPosition : byte {
        poDesigned = 0, poDefault = 1, poDefaultPosOnly = 2, poDefaultSizeOnly = 3,
        poScreenCenter = 4, poDesktopCenter = 5, poMainFormCenter = 6, poOwnerFormCenter = 7
    }
    /// <summary>
    /// Six bits up to poDisablePrintToFile = 32. Element ordinals are in TPrintDialogOption below.
    /// </summary>
    [TUnitName("Borland.Vcl.Dialogs")]
    [TSetElementType(typeof(TPrintDialogOption))]
    [System.Flags] [System.Serializable]
    public enum TPrintDialogOptions : byte { poPrintToFile = 1, poPageNums = 2, poSelection = 4, poWarning = 8, poHelp = 16, poDisablePrintToFile = 32 }
    [TUnitName("Borland.Vcl.Dialogs")]
    public enum TPrintDialogOption : byte { poPrintToFile = 0, poPageNums = 1, poSelection = 2, poWarning = 3, poHelp = 4, poDisablePrintToFile = 5 }
    [TUnitName("Borland.Vcl.Dialogs")]
    public enum TPrintRange : byte { prAllPages = 0, prSelection = 1, prPageNums = 2 }
    [TUnitName("Borland.Vcl.Forms")]
    public enum TPrintScale : byte { poNone = 0, poProportional = 1, poPrintToFit = 2 }
    [TUnitName("Borland.Vcl.Printers")]
    [TSetElementType(typeof(TPrinterCapability))]
    [System.Flags] [System.Serializable]
    public enum TPrinterCapabilities : byte { pcCopies = 1, pcOrientation = 2, pcCollation = 4 }
    [TUnitName("Borland.Vcl.Printers")]
    public enum TPrinterCapability : byte { pcCopies = 0, pcOrientation = 1, pcCollation = 2 }
    /// <summary>
    /// Count is by ref, so the handler supplies the number of items to the caller.
    /// </summary>
    [TUnitName("Borland.Vcl.ListActns")]
    public delegate void TGetItemCountEvent(TCustomListAction Sender, ref int Count);
    [TUnitName("Borland.Vcl.ListActns")]
    public delegate void TGetItemEvent(TCustomListAction Sender, int Index, ref TListControlItem Item);
    /// <summary>
    /// Value, ImageIndex and Data are all by ref, so one call returns text, image and data for the
    /// item at Index.
    /// </summary>
    [TUnitName("Borland.Vcl.ListActns")]
    public delegate void TGetVirtualItemEvent(TCustomListAction Sender, int Index, ref string Value, ref int ImageIndex, ref object Data);
    [TUnitName("Borland.Vcl.ListActns")]
    public enum TListItemsSortType : byte { stNone = 0, stData = 1, stText = 2, stBoth = 3 }
    [TUnitName("Borland.Vcl.ComCtrls")]
    [TSetElementType(typeof(TListHotTrackStyle))]
    [System.Flags] [System.Serializable]
    public enum TListHotTrackStyles : byte { htHandPoint = 1, htUnderlineCold = 2, htUnderlineHot = 4 }
    [TUnitName("Borland.Vcl.ComCtrls")]
    public enum TListHotTrackStyle : byte { htHandPoint = 0, htUnderlineCold = 1, htUnderlineHot = 2 }
    [TUnitName("Borland.Vcl.ComCtrls")]
    public enum TListArrangement : byte { arAlignBottom = 0, arAlignLeft = 1, arAlignRight = 2, arAlignTop = 3, arDefault = 4, arSnapToGrid = 5 }
    /// <summary>
    /// isNone is bit 1 here, not 0. An empty set (0) is therefore distinct from a set containing
    /// isNone.
    /// </summary>
    [TUnitName("Borland.Vcl.ComCtrls")]
    [TSetElementType(typeof(TItemState))]
    [System.Flags] [System.Serializable]
    public enum TItemStates : byte { isNone = 1, isCut = 2, isDropHilited = 4, isFocused = 8, isSelected = 16, isActivating = 32 }
    [TUnitName("Borland.Vcl.ComCtrls")]
    public enum TItemState : byte { isNone = 0, isCut = 1, isDropHilited = 2, isFocused = 3, isSelected = 4, isActivating = 5 }
    /// <summary>
    /// This flags enum has the singular name and points to TItemRequests, the plural, as its
    /// element type. Requesting text and image is irText | irImage = 3.
    /// </summary>
    [TUnitName("Borland.Vcl.ComCtrls")]
    [TSetElementType(typeof(TItemRequests))]
    [System.Flags] [System.Serializable]
    public enum TItemRequest : byte { irText = 1, irImage = 2, irParam = 4, irState = 8, irIndent = 16 }
    [TUnitName("Borland.Vcl.ComCtrls")]
    public enum TItemRequests : byte { irText = 0, irImage = 1, irParam = 2, irState = 3, irIndent = 4 }
    [TUnitName("Borland.Vcl.ComCtrls")]
    public enum TItemFind : byte { ifData = 0, ifPartialString = 1, ifExactString = 2, ifNearest = 3 }
    [TUnitName("Borland.Vcl.ComCtrls")]
    public enum TItemChange : byte { ctText = 0, ctImage = 1, ctState = 2 }
    /// <summary>
    /// Twelve bits up to htToRight = 2048 = 1 &lt;&lt; 11, hence the ushort backing.
    /// </summary>
    [TUnitName("Borland.Vcl.ComCtrls")]
    [TSetElementType(typeof(THitTest))]
    [System.Flags] [System.Serializable]
    public enum THitTests : ushort {
        htAbove = 1, htBelow = 2, htNowhere = 4, htOnItem = 8, htOnButton = 16, htOnIcon = 32,
        htOnIndent = 64, htOnLabel = 128, htOnRight = 256, htOnStateIcon = 512, htToLeft = 1024, htToRight = 2048
    }
    [TUnitName("Borland.Vcl.ComCtrls")]
    public enum THitTest : byte {
        htAbove = 0, htBelow = 1, htNowhere = 2, htOnItem = 3, htOnButton = 4, htOnIcon = 5,
        htOnIndent = 6, htOnLabel = 7, htOnRight = 8, htOnStateIcon = 9, htToLeft = 10, htToRight = 11
    }
    [TUnitName("Borland.Vcl.ComCtrls")]
    public enum TIconArrangement : byte { iaTop = 0, iaLeft = 1 }
    [TUnitName("Borland.Vcl.ComCtrls")]
    public delegate void TLVColumnClickEvent(object Sender, TListColumn Column);
    [TUnitName("Borland.Vcl.ComCtrls")]
    public delegate void TLVColumnRClickEvent(object Sender, TListColumn Column, TPoint Point);
    /// <summary>
    /// Index is the only ref parameter, so it is how the handler returns the found position. The
    /// other parameters describe the search.
    /// </summary>
    [TUnitName("Borland.Vcl.ComCtrls")]
    public delegate void TLVOwnerDataFindEvent(object Sender, TItemFind Find, string FindString, TPoint FindPosition, object FindData, int StartIndex, TSearchDirection Direction, bool Wrap, ref int Index);
    [TUnitName("Borland.Vcl.ComCtrls")]
    public delegate void TLVOwnerDataHintEvent(object Sender, int StartIndex, int EndIndex);
    /// <summary>
    /// OldState and NewState are sets, so XOR gives the bits that changed. For example, 16
    /// (isSelected) to 24 (isSelected | isFocused) gives 8, which is isFocused.
    /// </summary>
    [TUnitName("Borland.Vcl.ComCtrls")]
    public delegate void TLVOwnerDataStateChangeEvent(object Sender, int StartIndex, int EndIndex, TItemStates OldState, TItemStates NewState);
    [TUnitName("Borland.Vcl.XmlDoc")]
    public delegate void TNodeChangeEvent(IXMLNode Node, TNodeChange ChangeType);
    /// <summary>
    /// Node is by ref, so the handler can substitute the node. BeforeOperation tells whether the
    /// call comes before or after Operation, and IndexOrName is an object marked OleVariant.
    /// </summary>
    [TUnitName("Borland.Vcl.XmlDoc")]
    public delegate void TNodeListNotification(TNodeListOperation Operation, ref IXMLNode Node, [OleVariant] object IndexOrName, bool BeforeOperation);
    /// <summary>
    /// Four bits, so all options together are 15. Element ordinals are in TParseOption.
    /// </summary>
    [TUnitName("Borland.Vcl.XmlIntf")]
    [TSetElementType(typeof(TParseOption))]
    [System.Flags] [System.Serializable]
    public enum TParseOptions : byte { poResolveExternals = 1, poValidateOnParse = 2, poPreserveWhiteSpace = 4, poAsyncLoad = 8 }
    [TUnitName("Borland.Vcl.XmlDoc")]
    public enum TNodeChange : byte { ncUpdateValue = 0, ncInsertChild = 1, ncRemoveChild = 2, ncAddAttribute = 3, ncRemoveAttribute = 4 }
    [TUnitName("Borland.Vcl.XmlDoc")]
    public enum TNodeListOperation : byte { nlInsert = 0, nlRemove = 1, nlCreateNode = 2 }
    /// <summary>
    /// ntReserved takes 0, and the node kinds follow from 1 to 12.
    /// </summary>
    [TUnitName("Borland.Vcl.XmlIntf")]
    public enum TNodeType : byte {
        ntReserved = 0, ntElement = 1, ntAttribute = 2, ntText = 3, ntCData = 4,
        ntEntityRef = 5, ntEntity = 6, ntProcessingInstr = 7, ntComment = 8,
        ntDocument = 9, ntDocType = 10, ntDocFragment = 11, ntNotation = 12
    }
    [TUnitName("Borland.Vcl.XmlIntf")]
    public enum TParseOption : byte { poResolveExternals = 0, poValidateOnParse = 1, poPreserveWhiteSpace = 2, poAsyncLoad = 3 }
    /// <summary>
    /// Bounds 1 to 4 over byte. default(TNumGlyphs) is 0 by C# rules, which lies below MinValue, so
    /// a field of this type needs an explicit value inside the range.
    /// </summary>
    [TUnitName("Borland.Vcl.Buttons")]
    [TSubrange]
    [TUInt32SubrangeAttribute(1U, 4U, typeof(byte))]
    public enum TNumGlyphs : byte { MinValue = 1, MaxValue = 4 }
}
