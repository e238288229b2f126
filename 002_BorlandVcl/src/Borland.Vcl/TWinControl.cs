/*
 * Implements a VCL windowed control, which owns a Win32 window and acts as parent to other
 * controls. Graphic children live in FControls and windowed children in FWinControls, with
 * FTabList holding the windowed ones again in tab order; get_Controls numbers the graphic children
 * first. The window is created on demand through HandleNeeded, CreateHandle, CreateWnd,
 * CreateParams and CreateWindowHandle, and DestroyHandle tears it down children first; the
 * control's text lives in FText only while no window exists. Window messages enter at MainWndProc,
 * pass through WndProc, reach the message methods by number, and end in DefaultHandler and
 * FDefWndProc. Alignment runs through AlignControl, AlignControls, DoAlign and ArrangeControl, and
 * waits while any DisableAlign call is still open; painting goes through PaintHandler and
 * PaintControls, optionally by way of a memory bitmap.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Borland.Vcl {

[Borland.Delphi.TUnitNameAttribute("Borland.Vcl.Controls")]
public partial class TWinControl : TControl, IWinControl {
/// <summary>
/// Nesting count of DisableAlign calls. While it is nonzero, AlignControl only marks
/// csAlignmentNeeded, and EnableAlign realigns once the count drops back to zero. Every
/// DisableAlign must therefore be matched by exactly one EnableAlign.
/// </summary>
internal int FAlignLevel;
/// <summary>
/// Created on the first WM_CHAR seen on a single-byte-character system and then kept. A decoder
/// holds a lead byte between calls until the byte that completes the character arrives.
/// </summary>
internal System.Text.Decoder FAnsiDecoder;
/// <summary>
/// Edges the bevel is drawn on. The constructor sets all four; WMNCCalcSize moves only these edges
/// inward, and WMNCPaint draws only these.
/// </summary>
internal TBevelEdges FBevelEdges;
/// <summary>
/// Index 0 of SetBevelCut. A value other than bvNone adds BevelWidth to the edge size and picks a
/// border style from BevelStyleTable.InnerStyles.
/// </summary>
internal TBevelCut FBevelInner;
internal TBevelKind FBevelKind;
/// <summary>
/// Index 1 of SetBevelCut, read the same way as the inner cut but through
/// BevelStyleTable.OuterStyles.
/// </summary>
internal TBevelCut FBevelOuter;
/// <summary>
/// Counted once for each of the two cuts that is not bvNone. For example, width 1 with both cuts
/// set gives an edge 2 pixels thick.
/// </summary>
internal TBevelWidth FBevelWidth;
/// <summary>
/// Pixels taken from the client area on every side by WMNCCalcSize, and filled with the brush by
/// WMNCPaint.
/// </summary>
internal TBorderWidth FBorderWidth;
/// <summary>
/// Fill used by WMEraseBkgnd and WMNCPaint, and the brush returned for reflected colour messages in
/// DefaultHandler. CMColorChanged keeps its colour equal to Color.
/// </summary>
internal TBrush FBrush;
/// <summary>
/// Graphic children in insertion order. The list is null until the first graphic child is added,
/// which is why GetControlCount and GetControl test for null. In get_Controls these children take
/// indexes 0 to Count-1.
/// </summary>
internal TList FControls;
/// <summary>
/// When set on a child that has csFramed, PaintControls draws a 3-D frame around it in the parent.
/// When clear, bevels get BevelStyleTable.Ctl3DStyles[0].
/// </summary>
internal bool FCtl3D;
/// <summary>
/// Window procedure that DefaultHandler passes unhandled messages to. CreateWnd takes it from
/// Params.WndProc, or from the window class when CreateSubClass has cleared that field.
/// </summary>
internal TFNWndProc FDefWndProc;
/// <summary>
/// Client size streamed as the DesignSize property. While reading, anchored children use it as the
/// parent size recorded for them, and ChangeScale scales it.
/// </summary>
internal TPoint FDesignSize;
/// <summary>
/// Docked clients. The list is created when the control becomes a dock site at run time and dropped
/// when it stops being one; GetDockClientCount treats null as empty.
/// </summary>
internal TList FDockClients;
/// <summary>
/// Dock layout helper. Aligning, painting, docking and undocking consult it only while
/// FUseDockManager is also set.
/// </summary>
internal IDockManager FDockManager;
internal bool FDockSite;
/// <summary>
/// When set and WMPaint gets no DC, painting goes into a memory bitmap first. In that case
/// WMEraseBkgnd fills the background only when WParam equals LParam.
/// </summary>
internal bool FDoubleBuffered;
/// <summary>
/// Holds the window handle (0 when there is no window). From the constructor on, it also holds the
/// object instance that routes window messages to MainWndProc; Dispose frees that instance.
/// </summary>
internal THwndWrapper FHandle;
/// <summary>
/// Applied to the window by SetIme and restored by ResetIme. imDisable also decides which keyboard
/// layout SetIme picks.
/// </summary>
internal TImeMode FImeMode;
internal string FImeName;
/// <summary>
/// True between the IME start-composition and end-composition messages. ResetImeComposition does
/// nothing outside that span.
/// </summary>
internal bool FInImeComposition;
/// <summary>
/// The control the mouse was last over, tracked by WndProc on each WM_MOUSEMOVE. A free
/// notification is registered on it, so Notification clears this field if that control goes away
/// first.
/// </summary>
internal TControl FMouseControl;
/// <summary>
/// Set when WndProc first sees a mouse move and requests mouse tracking. Cleared by message 675,
/// which also sends CM_MOUSELEAVE.
/// </summary>
internal bool FMouseInClient;
internal TAlignInsertBeforeEvent FOnAlignInsertBefore;
internal TAlignPositionEvent FOnAlignPosition;
internal TDockDropEvent FOnDockDrop;
internal TDockOverEvent FOnDockOver;
internal TNotifyEvent FOnEnter;
internal TNotifyEvent FOnExit;
internal TGetSiteInfoEvent FOnGetSiteInfo;
internal TKeyEvent FOnKeyDown;
internal TKeyPressEvent FOnKeyPress;
internal TKeyEvent FOnKeyUp;
internal TUnDockEvent FOnUnDock;
internal TPadding FPadding;
internal bool FParentCtl3D;
/// <summary>
/// Static hand-off from CreateParented to the constructor. CreateParented sets it just before
/// creating an instance, the constructor reads it and resets it to zero, and CreateParented then
/// restores the previous value.
/// </summary>
[HWND] internal static uint FPendingParentWindow;
/// <summary>
/// Host window for a control that has no VCL parent. CreateParams uses it as the window's parent,
/// and UpdateControlState accepts a nonzero value at the top of the chain just as it accepts a
/// form.
/// </summary>
internal uint FParentWindow;
/// <summary>
/// Whether the window is shown. Only UpdateShowing raises it, and WMNCDestroy clears it.
/// </summary>
internal bool FShowing;
/// <summary>
/// Windowed children in tab order. It holds the same controls as FWinControls, and a control's
/// TabOrder is its index in this list.
/// </summary>
internal TList FTabList;
/// <summary>
/// Tab order read from a stream; the constructor sets -1. SetTabOrder stores it only while
/// csReadingState is set, and FixupTabList later turns it into a position in the parent's FTabList.
/// </summary>
internal int FTabOrder;
internal bool FTabStop;
internal bool FUseDockManager;
/// <summary>
/// Windowed children in z-order. CreateHandle and SetZOrderPosition keep a later entry's window
/// above an earlier one's, and SetZOrder uses the last index for top-most.
/// </summary>
internal TList FWinControls;

/// <summary>
/// Turns the outer size limits passed in into limits that also respect the children. It subtracts
/// the overhead between the control's outer size and its padded client area, lets each visible
/// child raise the minimum or lower the maximum according to its Align and Anchors, then adds the
/// overhead back. Zero means no limit throughout. Example: outer width 200 and padded client width
/// 180 give an overhead of 20. Starting from MinWidth 0, a client-aligned child with minimum 160
/// plus a left-aligned child 40 wide give 200 inside, so MinWidth comes back as 220.
/// </summary>
internal void CalcConstraints(ref int MinWidth, ref int MinHeight, ref int MaxWidth, ref int MaxHeight) {

  int CMinWidth = 0, CMaxWidth = 0, CMinHeight = 0, CMaxHeight = 0;
  // With no window or no children there is nothing to measure, and the limits come back unchanged.
  if (this.HandleAllocated() && (this.ControlCount != 0)) {

    TRect R = this.GetClientRect();
    this.AdjustClientRect(ref R);
    // An empty padded client rectangle also leaves the limits unchanged.
    if (!Borland.Vcl.Units.Types.IsRectEmpty(R)) {

      int XOverhead = this.Margins.ControlWidth - (R.Right - R.Left), YOverhead = this.Margins.ControlHeight - (R.Bottom - R.Top), MaxXOverhead = this.Margins.ControlWidth - (R.Right - R.Left), MaxYOverhead = this.Margins.ControlHeight - (R.Bottom - R.Top);
      // Only positive limits are moved into client terms; a zero stays zero and keeps meaning no
      // limit.
      if (MinWidth > 0) {

        MinWidth = MinWidth - XOverhead;
      }
      if (MinHeight > 0) {

        MinHeight = MinHeight - YOverhead;
      }
      if (MaxWidth > 0) {

        MaxWidth = MaxWidth - MaxXOverhead;
      }
      if (MaxHeight > 0) {

        MaxHeight = MaxHeight - MaxYOverhead;
      }
      // The finally block converts positive limits back to outer terms even if a child's
      // constraint code throws partway through.
      try {

        // The aligned values track the largest limit set by children that follow the parent's size
        // in that direction. The sums add up the current outer sizes of children placed beside
        // those, such as left- or right-aligned children for the width.
        int MinAlignedWidth = 0, SumMinHeight = 0, MaxAlignedHeight = 0, SumMaxHeight = 0, MinAlignedHeight = 0, SumMaxWidth = 0, MaxAlignedWidth = 0, SumMinWidth = 0;
        for (int i = 0; i < this.ControlCount; i++) {

          TControl C = this.get_Controls(i);
          // The visibility rule used throughout: visible, or at design time unless the control has
          // csNoDesignVisible.
          if (C.Visible || ((TComponentHelper.get_ComponentState(C) & TComponentState.csDesigning) != 0 && (C.ControlStyle & TControlStyle.csNoDesignVisible) == 0)) {

            GetControlConstraints(C, ref CMinWidth, ref CMinHeight, ref CMaxWidth, ref CMaxHeight);
            ResizeMode C1_MinWidthType;
            // Width behaviour by Align. alTop and alBottom span the width (sReg) and alClient
            // stretches. alNone counts only when anchored both left and right. alLeft, alRight and
            // alCustom sit beside the others (sOther).
            switch (C.Align) {
              case TAlign.alNone:
                if ((C.Anchors & (TAnchors.akLeft | TAnchors.akRight)) == (TAnchors.akLeft | TAnchors.akRight)) {

                  C1_MinWidthType = ResizeMode.sReg;
                  if (CMinWidth > 0) {

                    CMinWidth = (R.Right - R.Left) - C.Margins.ControlWidth - CMinWidth;
                  }
                  if (CMaxWidth > 0) {

                    CMaxWidth = ((R.Right - R.Left) + CMaxWidth) - C.Margins.ControlWidth;
                  }
                }
                else
                  C1_MinWidthType = ResizeMode.sNone;
                break;
              case TAlign.alTop:
              case TAlign.alBottom:
                C1_MinWidthType = ResizeMode.sReg;
                break;
              case TAlign.alClient:
                C1_MinWidthType = ResizeMode.sStretch;
                break;
              default:
                C1_MinWidthType = ResizeMode.sOther;
                break;
            }
            ResizeMode C1_MinHeightType;
            // Height is classified the same way, with alLeft and alRight spanning the height and
            // top-plus-bottom anchoring standing for both-side anchoring.
            switch (C.Align) {
              case TAlign.alNone:
                if ((C.Anchors & (TAnchors.akTop | TAnchors.akBottom)) == (TAnchors.akTop | TAnchors.akBottom)) {

                  C1_MinHeightType = ResizeMode.sReg;
                  if (CMinHeight > 0) {

                    CMinHeight = (R.Bottom - R.Top) - C.Margins.ControlHeight - CMinHeight;
                  }
                  if (CMaxHeight > 0) {

                    CMaxHeight = ((R.Bottom - R.Top) + CMaxHeight) - C.Margins.ControlHeight;
                  }
                }
                else
                  C1_MinHeightType = ResizeMode.sNone;
                break;
              case TAlign.alLeft:
              case TAlign.alRight:
                C1_MinHeightType = ResizeMode.sReg;
                break;
              case TAlign.alClient:
                C1_MinHeightType = ResizeMode.sStretch;
                break;
              default:
                C1_MinHeightType = ResizeMode.sOther;
                break;
            }
            if ((C1_MinWidthType == ResizeMode.sReg) || (C1_MinWidthType == ResizeMode.sStretch)) {

              // A child's minimum can only raise MinWidth. A child's maximum lowers MaxWidth only
              // when MaxWidth already holds a larger positive limit, because no positive value is
              // below a MaxWidth of 0.
              if ((CMinWidth > 0) && (CMinWidth > MinWidth)) {

                MinWidth = CMinWidth;
                if (MinWidth > MinAlignedWidth) {

                  MinAlignedWidth = MinWidth;
                }
              }
              if ((CMaxWidth > 0) && (CMaxWidth < MaxWidth)) {

                MaxWidth = CMaxWidth;
                if (MaxWidth > MaxAlignedWidth) {

                  MaxAlignedWidth = MaxWidth;
                }
              }
            }
            else if (C1_MinWidthType == ResizeMode.sOther) {

              // A side-by-side child reserves its current outer width, margins included, in both
              // the minimum and the maximum sum.
              SumMinWidth = SumMinWidth + C.Margins.ControlWidth;
              SumMaxWidth = SumMaxWidth + C.Margins.ControlWidth;
            }
            if ((C1_MinHeightType == ResizeMode.sReg) || (C1_MinHeightType == ResizeMode.sStretch)) {

              if ((CMinHeight > 0) && (CMinHeight > MinHeight)) {

                MinHeight = CMinHeight;
                if (MinHeight > MinAlignedHeight) {

                  MinAlignedHeight = MinHeight;
                }
              }
              if ((CMaxHeight > 0) && (CMaxHeight < MaxHeight)) {

                MaxHeight = CMaxHeight;
                if (MaxHeight > MaxAlignedHeight) {

                  MaxAlignedHeight = MaxHeight;
                }
              }
            }
            else if (C1_MinHeightType == ResizeMode.sOther) {

              SumMinHeight = SumMinHeight + C.Margins.ControlHeight;
              SumMaxHeight = SumMaxHeight + C.Margins.ControlHeight;
            }
          }
        }
        // The aligned minimum plus the side sum replaces MinWidth when it is larger. Example: an
        // aligned minimum of 160 plus a side sum of 40 gives 200.
        if ((MinAlignedWidth > 0) && ((MinAlignedWidth + SumMinWidth) > MinWidth)) {

          MinWidth = MinAlignedWidth + SumMinWidth;
        }
        // A MaxWidth of 0 (no limit) is replaced outright by the aligned maximum plus the side
        // sum.
        if (MaxAlignedWidth > 0) {

          if ((MaxWidth == 0) || ((MaxAlignedWidth + SumMaxWidth) > MaxWidth)) {

            MaxWidth = MaxAlignedWidth + SumMaxWidth;
          }
        }
        // Heights are combined the same way as widths.
        if ((MinAlignedHeight > 0) && ((MinAlignedHeight + SumMinHeight) > MinHeight)) {

          MinHeight = MinAlignedHeight + SumMinHeight;
        }
        if (MaxAlignedHeight > 0) {

          if ((MaxHeight == 0) || ((MaxAlignedHeight + SumMaxHeight) > MaxHeight)) {

            MaxHeight = MaxAlignedHeight + SumMaxHeight;
          }
        }
      }
      finally {
        if (MinWidth > 0) {

          MinWidth = MinWidth + XOverhead;
        }
        if (MinHeight > 0) {

          MinHeight = MinHeight + YOverhead;
        }
        if (MaxWidth > 0) {

          MaxWidth = MaxWidth + MaxXOverhead;
        }
        if (MaxHeight > 0) {

          MaxHeight = MaxHeight + MaxYOverhead;
        }
      }
    }
  }
}

/// <summary>
/// The constructor attaches this to FPadding's OnChange, so any padding change realigns the
/// children inside the new client area.
/// </summary>
internal void DoPaddingChange(object Sender) {

  this.Realign();
}

internal bool GetAlignDisabled() {

  bool Result = this.FAlignLevel != 0;
  return Result;
}

/// <summary>
/// Indexes run over the graphic children first, then the windowed ones. Example: with 2 graphic and
/// 3 windowed children, index 3 yields FWinControls[1]. When FControls is null, every index goes to
/// FWinControls.
/// </summary>
internal TControl GetControl(int Index) {

  int I = 0;
  if (this.FControls != null) {

    I = this.FControls.Count;
  }
  TControl Result;
  if (Index < I) {

    Result = this.FControls.get_Items(Index) as TControl;
  }
  else {

    Result = this.FWinControls.get_Items(Index - I) as TControl;
  }
  return Result;
}

/// <summary>
/// Sum of both child lists, either of which may still be null.
/// </summary>
internal int GetControlCount() {

  int Result = 0;
  if (this.FControls != null) {

    Result = Result + this.FControls.Count;
  }
  if (this.FWinControls != null) {

    Result = Result + this.FWinControls.Count;
  }
  return Result;
}

internal int GetDockClientCount() {

  int Result;
  if (this.FDockClients != null) {

    Result = this.FDockClients.Count;
  }
  else
    Result = 0;
  return Result;
}

/// <summary>
/// Returns null when there is no client list, that is, when the control is not a dock site at run
/// time.
/// </summary>
internal TControl GetDockClients(int Index) {

  TControl Result;
  if (this.FDockClients != null) {

    Result = this.FDockClients.get_Items(Index) as TControl;
  }
  else
    Result = null;
  return Result;
}

/// <summary>
/// Unlike WindowHandle, this creates the window when it is missing; HandleNeeded makes the parents'
/// windows first.
/// </summary>
[return: HWND]
internal uint GetHandle() {

  this.HandleNeeded();
  uint Result = this.WindowHandle;
  return Result;
}

internal bool GetParentBackground() {

  bool Result = (this.ControlStyle & TControlStyle.csParentBackground) != 0;
  return Result;
}

/// <summary>
/// A control's tab order is its index in its parent's FTabList, so it is -1 when that list does not
/// hold the control. A parentless control reports TTabOrder.MinValue. UpdateTabOrder acts only when
/// this value is 0 or more.
/// </summary>
internal TTabOrder GetTabOrder() {

  TTabOrder Result;
  if (this.FParent != null) {

    Result = (TTabOrder)(short)this.FParent.FTabList.IndexOf(this);
  }
  else
    Result = TTabOrder.MinValue;
  return Result;
}

/// <summary>
/// Counts down from the total, dropping each docked client that is not Visible.
/// </summary>
internal int GetVisibleDockClientCount() {

  int I = this.GetDockClientCount();
  if (I > 0) {

    for (int i = I - 1; i >= 0; i--) {

      if (!(this.FDockClients.get_Items(i) as TControl).Visible) {

        I--;
      }
    }
  }
  return I;
}

/// <summary>
/// Reads the wrapper without creating a window; 0 means there is no window.
/// </summary>
[return: HWND]
internal uint GetWindowHandle() {

  uint Result;
  if (this.FHandle != null) {

    Result = this.FHandle.Handle;
  }
  else
    Result = 0;
  return Result;
}

/// <summary>
/// Windowed controls are appended to both FWinControls and FTabList, and graphic ones to FControls.
/// Only the lists and FParent change here; InsertControl sends the notifications and does the
/// aligning.
/// </summary>
internal void Insert(TControl AControl) {

  if (AControl != null) {

    if (AControl is TWinControl) {

      Borland.Vcl.Units.Controls.ListAdd(ref this.FWinControls, AControl);
      Borland.Vcl.Units.Controls.ListAdd(ref this.FTabList, AControl);
    }
    else
      Borland.Vcl.Units.Controls.ListAdd(ref this.FControls, AControl);
    AControl.FParent = this;
  }
}

/// <summary>
/// Invalidates the control's bounds, grown by one pixel, in the parent's window. That covers the
/// frame PaintControls draws from Left-1 to Left+Width+1. A parent must exist, and the callers
/// check for one.
/// </summary>
internal void InvalidateFrame() {

  TRect R = this.BoundsRect;
  Borland.Vcl.Units.Windows.InflateRect(ref R, 1, 1);
  Borland.Vcl.Units.Windows.InvalidateRect(this.Parent.WindowHandle, ref R, unchecked((Borland.Delphi.LongBool)(-1)));
}

/// <summary>
/// With htKeyword and a nonempty keyword, or htContext and a nonzero context, the request goes to
/// the application's help. Otherwise it passes to the parent, so the nearest ancestor with help set
/// answers.
/// </summary>
internal void InvokeHelp() {

  switch (this.HelpType) {
    case THelpType.htKeyword:
      if (Borland.Delphi.Units.System._StrCmp(this.HelpKeyword, "") != 0) {

        Borland.Vcl.Units.Forms.Application.HelpKeyword(this.HelpKeyword);
        return;
      }
      break;
    case THelpType.htContext:
      if (this.HelpContext != (THelpContext)0) {

        Borland.Vcl.Units.Forms.Application.HelpContext(this.HelpContext);
        return;
      }
      break;
  }
  if (this.Parent != null) {

    this.Parent.InvokeHelp();
  }
}

/// <summary>
/// Ctl3D is streamed only when it is not inherited from the parent.
/// </summary>
internal bool IsCtl3DStored() {

  bool Result = !this.ParentCtl3D;
  return Result;
}

/// <summary>
/// Returns the first allocated window among the siblings after Control in FWinControls, or 0 when
/// there is none. CreateHandle passes the result to SetWindowPos as the window to go behind, so a
/// new window sits just under its next sibling and the list order holds. A result of 0 puts the
/// window at the top.
/// </summary>
[return: HWND]
internal uint PrecedingWindow(TWinControl Control) {

  for (int i = this.FWinControls.IndexOf(Control) + 1; i < this.FWinControls.Count; i++) {

    uint Result = (this.FWinControls.get_Items(i) as TWinControl).WindowHandle;
    if (Result != 0) {

      return Result;
    }
  }
  return 0;
}

/// <summary>
/// Reads DesignSize as a two-integer list and sets sfDesignSize, the flag ChangeScale tests before
/// scaling FDesignSize.
/// </summary>
internal void ReadDesignSize(TReader Reader) {

  Reader.ReadListBegin();
  this.FDesignSize.X = Reader.ReadInteger();
  this.FDesignSize.Y = Reader.ReadInteger();
  this.FScalingFlags = this.FScalingFlags | TScalingFlags.sfDesignSize;
  Reader.ReadListEnd();
}

/// <summary>
/// The reverse of Insert: the control leaves its lists and loses its parent reference, and no
/// messages are sent.
/// </summary>
internal void Remove(TControl AControl) {

  if (AControl is TWinControl) {

    Borland.Vcl.Units.Controls.ListRemove(ref this.FTabList, AControl);
    Borland.Vcl.Units.Controls.ListRemove(ref this.FWinControls, AControl);
  }
  else
    Borland.Vcl.Units.Controls.ListRemove(ref this.FControls, AControl);
  AControl.FParent = null;
}

/// <summary>
/// Asks the parent form to move focus away from this control, passing whether the control is being
/// removed. Without a form nothing happens.
/// </summary>
internal void RemoveFocus(bool Removing) {

  TCustomForm Form = Borland.Vcl.Units.Forms.GetParentForm(this, true);
  if (Form != null) {

    Form.DefocusControl(this, Removing);
  }
}

/// <summary>
/// Index 0 sets BevelInner and index 1 sets BevelOuter, as those properties pass; any other index
/// changes nothing. A change sends 0xb03b, which is 45115, the number CMBorderChanged handles.
/// </summary>
internal void SetBevelCut(int Index, [In] TBevelCut Value) {

  switch (Index) {
    case 0:
      if (Value != this.FBevelInner) {

        this.FBevelInner = Value;
        this.Perform(0xb03bu, 0, 0);
      }
      break;
    case 1:
      if (Value != this.FBevelOuter) {

        this.FBevelOuter = Value;
        this.Perform(0xb03bu, 0, 0);
      }
      break;
  }
}

/// <summary>
/// Like every border and bevel setter here, this sends the CMBorderChanged message only when the
/// value really changes.
/// </summary>
internal void SetBevelEdges([In] TBevelEdges Value) {

  if (Value != this.FBevelEdges) {

    this.FBevelEdges = Value;
    this.Perform(0xb03bu, 0, 0);
  }
}

internal void SetBevelKind([In] TBevelKind Value) {

  if (Value != this.FBevelKind) {

    this.FBevelKind = Value;
    this.Perform(0xb03bu, 0, 0);
  }
}

internal void SetBevelWidth([In] TBevelWidth Value) {

  if (Value != this.FBevelWidth) {

    this.FBevelWidth = Value;
    this.Perform(0xb03bu, 0, 0);
  }
}

internal void SetBorderWidth(TBorderWidth Value) {

  if (this.FBorderWidth != Value) {

    this.FBorderWidth = Value;
    this.Perform(0xb03bu, 0, 0);
  }
}

/// <summary>
/// An explicit value stops inheritance from the parent. CMParentCtl3DChanged, which routes
/// inherited changes through here, sets FParentCtl3D back to true afterwards.
/// </summary>
internal void SetCtl3D(bool Value) {

  if (this.FCtl3D != Value) {

    this.FCtl3D = Value;
    this.FParentCtl3D = false;
    this.Perform(Borland.Vcl.Units.Controls.CM_CTL3DCHANGED, 0, 0);
  }
}

/// <summary>
/// At design time only the flag changes. At run time the control also registers or unregisters as a
/// dock site. Turning docking off drops the client list and the manager; turning it on creates the
/// list if needed and asks CreateDockManager, which keeps any existing manager.
/// </summary>
internal void SetDockSite(bool Value) {

  if (Value != this.FDockSite) {

    this.FDockSite = Value;
    if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) {

      Borland.Vcl.Units.Controls.RegisterDockSite(this, Value);
      if (!Value) {

        this.FDockClients.Free();
        this.FDockClients = null;
        this.FDockManager = null;
      }
      else {

        if (this.FDockClients == null) {

          this.FDockClients = new TList();
        }
        this.FDockManager = this.CreateDockManager();
      }
    }
  }
}

/// <summary>
/// Copies the values into the existing TPadding rather than replacing the object. The OnChange
/// handler attached in the constructor therefore stays in place, and the change still realigns.
/// </summary>
internal void SetPadding([In] TPadding Value) {

  this.FPadding.Assign(Value);
}

/// <summary>
/// Turning inheritance on, with a parent and outside reading, sends 0xb011. That is 45073, the
/// number CMParentCtl3DChanged handles, which copies the parent's Ctl3D.
/// </summary>
internal void SetParentCtl3D(bool Value) {

  if (this.FParentCtl3D != Value) {

    this.FParentCtl3D = Value;
    if ((this.FParent != null) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0)) {

      this.Perform(0xb011u, 0, 0);
    }
  }
}

/// <summary>
/// Only parentless controls use a host window. When a window exists and both the old and new host
/// windows are nonzero, the window is moved to the new host in place. Otherwise the window is
/// destroyed, and UpdateControlState creates a new one under the new host if the control should
/// show. The recreating flag is set around the rebuild and cleared even on failure.
/// </summary>
internal void SetParentWindow([HWND] uint Value) {

  if ((this.FParent == null) && (this.FParentWindow != Value)) {

    if ((this.WindowHandle != 0) && (this.FParentWindow != 0) && (Value != 0)) {

      this.FParentWindow = Value;
      Borland.Vcl.Units.Windows.SetParent(this.WindowHandle, Value);
      // When this version and platform test passes, message 0x127 also goes to the window;
      // UpdateUIState sends the same message to a form.
      if ((Borland.Vcl.Units.SysUtils.Win32MajorVersion >= 5) && (Borland.Vcl.Units.SysUtils.Win32Platform == 2)) {

        this.Perform(0x127u, 0x30003, 0);
      }
      this.UpdateControlState();
    }
    else {

      this.UpdateRecreatingFlag(true);
      try {

        this.DestroyHandle();
        this.FParentWindow = Value;
        this.UpdateControlState();
      }
      finally {
        this.UpdateRecreatingFlag(false);
      }
    }
  }
}

/// <summary>
/// While reading from a stream, the raw number is stored for FixupTabList to apply. Otherwise the
/// control moves within its parent's tab list at once.
/// </summary>
internal void SetTabOrder(TTabOrder Value) {

  if ((this.ControlState & TControlState.csReadingState) != 0) {

    this.FTabOrder = (short)Value;
  }
  else
    this.UpdateTabOrder(Value);
}

/// <summary>
/// With a window, the style bit that CreateParams adds for FTabStop is cleared, then set again only
/// for true, so the live window matches without being recreated. Message 0xb028 follows either way.
/// </summary>
internal void SetTabStop(bool Value) {

  if (this.FTabStop != Value) {

    this.FTabStop = Value;
    if (this.HandleAllocated()) {

      int W = Borland.Vcl.Units.Windows.GetWindowLong(this.WindowHandle, -16) & ~0x10000;
      if (Value) {

        W = W | 0x10000;
      }
      Borland.Vcl.Units.Windows.SetWindowLong(this.WindowHandle, -16, W);
    }
    this.Perform(0xb028u, 0, 0);
  }
}

/// <summary>
/// Turning it on at run time asks CreateDockManager for a manager. Turning it off leaves
/// FDockManager in place, since aligning, painting, docking and undocking all test FUseDockManager
/// as well.
/// </summary>
internal void SetUseDockManager(bool Value) {

  if (this.FUseDockManager != Value) {

    this.FUseDockManager = Value;
    if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) & Value) {

      this.FDockManager = this.CreateDockManager();
    }
  }
}

/// <summary>
/// A zero handle with no wrapper is ignored, so clearing a handle never allocates anything.
/// Otherwise the wrapper is created if needed and takes the value.
/// </summary>
internal void SetWindowHandle([HWND] uint Value) {

  if (this.FHandle == null) {

    if (Value == 0) {

      return;
    }
    this.FHandle = new THwndWrapper();
  }
  this.FHandle.Handle = Value;
}

/// <summary>
/// Position arrives in get_Controls numbering, graphic children first, so the graphic count is
/// subtracted and the result clamped to the windowed list. Example: with 2 graphic and 4 windowed
/// children, SetZOrder(true) passes 2 + 3 = 5. That becomes 3, the last slot, and the window goes
/// to the top.
/// </summary>
internal void SetZOrderPosition(int Position) {

  if (this.FParent != null) {

    if (this.FParent.FControls != null) {

      Position = Position - this.FParent.FControls.Count;
    }
    int Old = this.FParent.FWinControls.IndexOf(this);
    if (Old >= 0) {

      int I = this.FParent.FWinControls.Count;
      if (Position < 0) {

        Position = 0;
      }
      if (Position >= I) {

        Position = I - 1;
      }
      if (Position != Old) {

        this.FParent.FWinControls.Delete(Old);
        this.FParent.FWinControls.Insert(Position, this);
      }
    }
    // Without a window only the list order changes; CreateHandle later places the window according
    // to the list.
    if (this.WindowHandle != 0) {

      uint Prev;
      // The first slot sends the window to the bottom and the last slot to the top, using the same
      // values as ZOrderFlagTable. Moving up places the window just behind the sibling that now
      // follows it in the list.
      if (Position == 0) {

        Prev = 1;
      }
      else if (Position == (this.FParent.FWinControls.Count - 1)) {

        Prev = 0;
      }
      else if (Position > Old) {

        Prev = (this.FParent.FWinControls.get_Items(Position + 1) as TWinControl).Handle;
      }
      else {

        if (Position >= Old) {

          return;
        }
        Prev = (this.FParent.FWinControls.get_Items(Position) as TWinControl).Handle;
      }
      Borland.Vcl.Units.Windows.SetWindowPos(this.WindowHandle, Prev, 0, 0, 0, 0, 3u);
    }
  }
}

/// <summary>
/// Moves the control within its parent's FTabList, clamping to the list. Example: with 3 entries, a
/// requested 7 becomes 2 and -4 becomes 0. A control missing from the list (order -1) is left
/// alone.
/// </summary>
internal void UpdateTabOrder(TTabOrder Value) {

  int Old = (short)this.GetTabOrder();
  if (Old >= 0) {

    int I = this.FParent.FTabList.Count;
    if ((short)Value < 0) {

      Value = (TTabOrder)0;
    }
    if ((short)Value >= I) {

      Value = (TTabOrder)(short)(I - 1);
    }
    if ((short)Value != Old) {

      this.FParent.FTabList.Delete(Old);
      this.FParent.FTabList.Insert((int)(short)Value, this);
    }
  }
}

/// <summary>
/// Decides whether the window should show. It shows when visible and not hidden by the designer, or
/// at design time without csNoDesignVisible, and never while state is being read or the control is
/// being destroyed. Showing first creates the window if needed, then recurses into the windowed
/// children. Only after that, and only with a window, does FShowing change and the showing message
/// go out.
/// </summary>
internal void UpdateShowing() {

  bool Designing = (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0;
  bool DesignerHide = (this.ControlState & TControlState.csDesignerHide) != 0;
  bool Show = ((this.FVisible && !(Designing && DesignerHide)) || (Designing && !DesignerHide && (this.ControlStyle & TControlStyle.csNoDesignVisible) == 0))
    && ((this.ControlState & TControlState.csReadingState) == 0)
    && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0);
  if (Show) {

    if (this.WindowHandle == 0) {

      this.CreateHandle();
    }
    if (this.FWinControls != null) {

      for (int i = 0; i < this.FWinControls.Count; i++) {

        (this.FWinControls.get_Items(i) as TWinControl).UpdateShowing();
      }
    }
  }
  if ((this.WindowHandle != 0) && (this.FShowing != Show)) {

    this.FShowing = Show;
    try {

      // 0xb019 is 45081, handled by CMShowingChanged, which shows or hides the window according to
      // FShowing.
      this.Perform(0xb019u, 0, 0);
    }
    catch (System.Exception E) {

      // On failure FShowing is restored so it still matches the window. The exception is recorded
      // as LastException, unwrapped if it arrived as a non-Exception object, and rethrown.
      Borland.Delphi.Units.System.LastException = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
      this.FShowing = !Show;
      throw;
    }
  }
}

/// <summary>
/// Writes the client size as it is at save time, not the size loaded earlier, as the two-integer
/// DesignSize list.
/// </summary>
internal void WriteDesignSize(TWriter Writer) {

  this.FDesignSize = this.ClientRect.BottomRight;
  Writer.WriteListBegin();
  Writer.WriteInteger(this.FDesignSize.X);
  Writer.WriteInteger(this.FDesignSize.Y);
  Writer.WriteListEnd();
}

/// <summary>
/// Looks for a menu shortcut for the key. It tries popup menus up the parent chain (only those that
/// have a window), then the parent form, then an application-wide message. True means the key was
/// used as a shortcut. At design time only the application message is tried.
/// </summary>
internal bool IsMenuKey(ref TWMKey Message) {

  if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) {

    TWinControl T = this;
    while (T != null) {

      TPopupMenu PopupMenu = T.GetPopupMenu();
      if ((PopupMenu != null) && (PopupMenu.WindowHandle != 0) && PopupMenu.IsShortCut(ref Message)) {

        return true;
      }
      T = T.Parent;
    }
    TCustomForm Form = Borland.Vcl.Units.Forms.GetParentForm(this, true);
    if ((Form != null) && Form.IsShortCut(ref Message)) {

      return true;
    }
  }
  if (Borland.Vcl.Units.Controls.SendAppMessage(45078u, Message.CharCode, Message.KeyData) == 0) {

    return false;
  }
  return true;
}

/// <summary>
/// Windows sends this notification to the parent. DoControlMsg offers it to the VCL control that
/// owns the sending window, and the default handler runs only when no control handles it. The
/// message is boxed so DoControlMsg can replace it by reference. The other reflected messages below
/// follow the same pattern.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_COMMAND)]
public virtual void WMCommand(ref TWMCommand Message) {

  uint Ctl = Message.Ctl;
  object Msg = Message;
  bool Handled = Borland.Vcl.Units.Controls.DoControlMsg(Ctl, ref Msg);
  Message = Msg as TWMCommand;
  if (!Handled) {

    object DefMsg = Message;
    this.DefaultHandler(ref DefMsg);
    Message = DefMsg as TWMCommand;
  }
}

/// <summary>
/// Here the sending window is read from the notification header.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(78)]
public virtual void WMNotify(ref TWMNotify Message) {

  uint Ctl = Message.NMHdr.hwndFrom;
  object Msg = Message;
  bool Handled = Borland.Vcl.Units.Controls.DoControlMsg(Ctl, ref Msg);
  Message = Msg as TWMNotify;
  if (!Handled) {

    object DefMsg = Message;
    this.DefaultHandler(ref DefMsg);
    Message = DefMsg as TWMNotify;
  }
}

/// <summary>
/// The palette is updated first; then CM_SYSCOLORCHANGE goes out, which CMSysColorChange broadcasts
/// to the children.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(21)]
public virtual void WMSysColorChange(ref TWMNoParams Message) {

  Borland.Vcl.Units.Graphics.PaletteChanged();
  this.Perform(Borland.Vcl.Units.Messages.CM_SYSCOLORCHANGE, 0, 0);
}

/// <summary>
/// Scroll messages are reflected to the scroll bar control named in the message.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_HSCROLL)]
public virtual void WMHScroll(ref TWMScroll Message) {

  uint Ctl = Message.ScrollBar;
  object Msg = Message;
  bool Handled = Borland.Vcl.Units.Controls.DoControlMsg(Ctl, ref Msg);
  Message = Msg as TWMScroll;
  if (!Handled) {

    object DefMsg = Message;
    this.DefaultHandler(ref DefMsg);
    Message = DefMsg as TWMScroll;
  }
}

[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_VSCROLL)]
public virtual void WMVScroll(ref TWMScroll Message) {

  uint Ctl = Message.ScrollBar;
  object Msg = Message;
  bool Handled = Borland.Vcl.Units.Controls.DoControlMsg(Ctl, ref Msg);
  Message = Msg as TWMScroll;
  if (!Handled) {

    object DefMsg = Message;
    this.DefaultHandler(ref DefMsg);
    Message = DefMsg as TWMScroll;
  }
}

/// <summary>
/// Item messages go to the control whose window handle is stored in the item structure.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(57)]
public virtual void WMCompareItem(ref TWMCompareItem Message) {

  uint Ctl = Message.CompareItemStruct.hwndItem;
  object Msg = Message;
  bool Handled = Borland.Vcl.Units.Controls.DoControlMsg(Ctl, ref Msg);
  Message = Msg as TWMCompareItem;
  if (!Handled) {

    object DefMsg = Message;
    this.DefaultHandler(ref DefMsg);
    Message = DefMsg as TWMCompareItem;
  }
}

[Borland.Delphi.MessageMethodAttribute(45)]
public virtual void WMDeleteItem(ref TWMDeleteItem Message) {

  uint Ctl = Message.DeleteItemStruct.hwndItem;
  object Msg = Message;
  bool Handled = Borland.Vcl.Units.Controls.DoControlMsg(Ctl, ref Msg);
  Message = Msg as TWMDeleteItem;
  if (!Handled) {

    object DefMsg = Message;
    this.DefaultHandler(ref DefMsg);
    Message = DefMsg as TWMDeleteItem;
  }
}

[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_DRAWITEM)]
public virtual void WMDrawItem(ref TWMDrawItem Message) {

  uint Ctl = Message.DrawItemStruct.hwndItem;
  object Msg = Message;
  bool Handled = Borland.Vcl.Units.Controls.DoControlMsg(Ctl, ref Msg);
  Message = Msg as TWMDrawItem;
  if (!Handled) {

    object DefMsg = Message;
    this.DefaultHandler(ref DefMsg);
    Message = DefMsg as TWMDrawItem;
  }
}

/// <summary>
/// Here the target comes from the message's control identifier rather than from a window handle.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_MEASUREITEM)]
public virtual void WMMeasureItem(ref TWMMeasureItem Message) {

  uint Ctl = Message.IDCtl;
  object Msg = Message;
  bool Handled = Borland.Vcl.Units.Controls.DoControlMsg(Ctl, ref Msg);
  Message = Msg as TWMMeasureItem;
  if (!Handled) {

    object DefMsg = Message;
    this.DefaultHandler(ref DefMsg);
    Message = DefMsg as TWMMeasureItem;
  }
}

/// <summary>
/// A themed control with csParentBackground draws its parent's background, through
/// PerformEraseBackground when the parent is double-buffered. Otherwise the brush fills the client
/// area. A double-buffered control skips that fill unless WParam equals LParam, which is how
/// WMPaint marks the erase of its own memory DC. Result is always 1.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_ERASEBKGND)]
public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message) {

  TThemeServices ThemeServices = Borland.Vcl.Units.Themes.ThemeServices();
  if (ThemeServices.ThemesEnabled && (this.Parent != null) && ((this.FControlStyle & TControlStyle.csParentBackground) != 0)) {

    if (this.Parent.DoubleBuffered) {

      Borland.Vcl.Units.Controls.PerformEraseBackground(this, Message.DC);
    }
    else {

      ThemeServices.DrawParentBackground(this.Handle, Message.DC, System.IntPtr.Zero, false);
    }
  }
  else if (!this.FDoubleBuffered || (Message.OriginalMessage.WParam == Message.OriginalMessage.LParam)) {

    uint Canvas = Message.DC;
    TRect R = this.ClientRect;
    Borland.Vcl.Units.Windows.FillRect(Canvas, ref R, this.FBrush.Handle);
  }
  Message.Result = 1;
}

/// <summary>
/// Framed controls carry a 3-D frame outside their bounds. The frame is invalidated before
/// UpdateBounds, at the old place, and again after the base handler, at the new one, so both areas
/// repaint. Sized tests flag bit 1, the bit WMWindowPosChanging sets to refuse a size. Moved tests
/// bit 2. Both count only while the window is visible.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_WINDOWPOSCHANGED)]
public virtual void WMWindowPosChanged(ref TWMWindowPosMsg Message) {

  tagWINDOWPOS P = Message.WindowPos;
  bool Framed = this.FCtl3D && ((this.ControlStyle & TControlStyle.csFramed) != 0) && (this.Parent != null) && ((P.flags & 8u) == 0);
  bool Moved = ((P.flags & 2u) == 0) && (Borland.Vcl.Units.Windows.IsWindowVisible(this.WindowHandle) != (Borland.Delphi.LongBool)0);
  bool Sized = ((P.flags & 1u) == 0) && (Borland.Vcl.Units.Windows.IsWindowVisible(this.WindowHandle) != (Borland.Delphi.LongBool)0);
  if (Framed && (Moved | Sized)) {

    this.InvalidateFrame();
  }
  // While DestroyWindowHandle holds csDestroyingHandle, bounds are not read from the window that
  // is going away.
  if ((this.ControlState & TControlState.csDestroyingHandle) == 0) {

    this.UpdateBounds();
  }
  base.WMWindowPosChanged(ref Message);
  if (Framed) {

    if ((Moved | Sized) || ((P.flags & 0xC0u) != 0)) {

      this.InvalidateFrame();
    }
  }
}

/// <summary>
/// CheckNewSize may adjust the proposed width and height. If it refuses, flag bit 1 is set so the
/// size stays as it was. The changed record is written back before the default handler sees it.
/// This step is skipped while reading or destroying.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(70)]
public virtual void WMWindowPosChanging(ref TWMWindowPosMsg Message) {

  if ((TComponentHelper.get_ComponentState(this) & (TComponentState.csReading | TComponentState.csDestroying)) == 0) {

    tagWINDOWPOS P = Message.WindowPos;
    if (((P.flags & 1u) == 0) && !this.CheckNewSize(ref P.cx, ref P.cy)) {

      P.flags = P.flags | 1u;
    }
    Message.WindowPos = P;
  }
  object DefMsg = Message;
  this.DefaultHandler(ref DefMsg);
  Message = DefMsg as TWMWindowPosMsg;
}

/// <summary>
/// Bounds are updated first so that Realign and the Resize event see the new size. Resize is held
/// back while the component is loading.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_SIZE)]
public virtual void WMSize(ref TWMSize Message) {

  this.UpdateBounds();
  this.UpdateExplicitBounds();
  object DefMsg = Message;
  this.DefaultHandler(ref DefMsg);
  Message = DefMsg as TWMSize;
  this.Realign();
  if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0) {

    this.Resize();
  }
}

/// <summary>
/// Bounds are read back after the default handler has moved the window.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(3)]
public virtual void WMMove(ref TWMPosition Message) {

  object DefMsg = Message;
  this.DefaultHandler(ref DefMsg);
  Message = DefMsg as TWMPosition;
  this.UpdateBounds();
  this.UpdateExplicitBounds();
}

/// <summary>
/// For hit test 1 on this window: when Screen.Cursor is 0, the cursor comes from the graphic child
/// under the mouse, or from this control, with design-time controls using -2. A nonzero cursor is
/// set and the message ends there. For hit test -2 with mouse message 513, the application is
/// brought forward if its last active popup is not the foreground window. Everything else goes to
/// the default handler.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(32)]
public virtual void WMSetCursor(ref TWMSetCursor Message) {

  if (Message.CursorWnd == this.WindowHandle) {

    switch (Message.HitTest) {
      case 1: {

        TCursor Cursor = Borland.Vcl.Units.Forms.Screen.Cursor;
        if ((short)Cursor == 0) {

          TPoint P;
          Borland.Vcl.Units.Windows.GetCursorPos(out P);
          TControl C = this.ControlAtPos(this.ScreenToClient(P), false, false, false);
          if (C != null) {

            if ((TComponentHelper.get_ComponentState(C) & TComponentState.csDesigning) != 0) {

              Cursor = (TCursor)(-2);
            }
            else {

              Cursor = C.FCursor;
            }
          }
          if ((short)Cursor == 0) {

            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) {

              Cursor = (TCursor)(-2);
            }
            else {

              Cursor = this.FCursor;
            }
          }
        }
        if ((short)Cursor != 0) {

          Borland.Vcl.Units.Windows.SetCursor(Borland.Vcl.Units.Forms.Screen.get_Cursors((short)Cursor));
          Message.Result = 1;
          return;
        }
        break;
      }
      case -2:
        if ((Message.MouseMsg == 513) && (Borland.Vcl.Units.Forms.Application.Handle != 0) && (Borland.Vcl.Units.Windows.GetForegroundWindow() != Borland.Vcl.Units.Windows.GetLastActivePopup(Borland.Vcl.Units.Forms.Application.Handle))) {

          Borland.Vcl.Units.Forms.Application.BringToFront();
          return;
        }
        break;
    }
  }
  object DefMsg = Message;
  this.DefaultHandler(ref DefMsg);
  Message = DefMsg as TWMSetCursor;
}

/// <summary>
/// DoKeyDown runs the form preview and OnKeyDown, and only a key they did not consume reaches the
/// window. UpdateUIState then runs with whatever key code remains, so a consumed key (code 0)
/// changes nothing there.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(256)]
public virtual void WMKeyDown(ref TWMKey Message) {

  if (!this.DoKeyDown(ref Message)) {

    object DefMsg = Message;
    this.DefaultHandler(ref DefMsg);
    Message = DefMsg as TWMKey;
  }
  this.UpdateUIState(Message.CharCode);
}

/// <summary>
/// System keys take the same path as ordinary key-downs.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(260)]
public virtual void WMSysKeyDown(ref TWMKey Message) {

  if (!this.DoKeyDown(ref Message)) {

    object DefMsg = Message;
    this.DefaultHandler(ref DefMsg);
    Message = DefMsg as TWMKey;
  }
  this.UpdateUIState(Message.CharCode);
}

/// <summary>
/// Key-up follows the same pattern, without the UI-state update.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(257)]
public virtual void WMKeyUp(ref TWMKey Message) {

  if (!this.DoKeyUp(ref Message)) {

    object DefMsg = Message;
    this.DefaultHandler(ref DefMsg);
    Message = DefMsg as TWMKey;
  }
}

[Borland.Delphi.MessageMethodAttribute(261)]
public virtual void WMSysKeyUp(ref TWMKey Message) {

  if (!this.DoKeyUp(ref Message)) {

    object DefMsg = Message;
    this.DefaultHandler(ref DefMsg);
    Message = DefMsg as TWMKey;
  }
}

/// <summary>
/// On a single-byte-character system the byte goes through HandleAnsiChar. Otherwise KeyPress sees
/// the character directly, and a code it leaves nonzero goes on to the window.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(258)]
public virtual void WMChar(ref TWMKey Message) {

  if (System.Runtime.InteropServices.Marshal.SystemDefaultCharSize == 1) {

    HandleAnsiChar(this, ref Message);
  }
  else if (!this.DoKeyPress(ref Message)) {

    object DefMsg = Message;
    this.DefaultHandler(ref DefMsg);
    Message = DefMsg as TWMKey;
  }
}

/// <summary>
/// On a single-byte system, IME characters are split into bytes by HandleAnsiImeChar; elsewhere the
/// default handler takes them.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(646)]
public virtual void WMIMEChar(ref TWMKey Message) {

  if (System.Runtime.InteropServices.Marshal.SystemDefaultCharSize == 1) {

    HandleAnsiImeChar(this, ref Message);
  }
  else {

    object DefMsg = Message;
    this.DefaultHandler(ref DefMsg);
    Message = DefMsg as TWMKey;
  }
}

/// <summary>
/// Applies to the command equal to 0xf100 once its low four bits are masked, with a key other than
/// 32 or 45, on a window that is not iconic, with no mouse capture, when this is not the main form.
/// The parent form gets 45079 first and may consume the command. Otherwise it is offered to the
/// children through SysCommandToChildren. Other commands, and ones no child takes, go to the
/// default handler.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(274)]
public virtual void WMSysCommand(ref TWMSysCommand Message) {

  if (((Message.CmdType & 0xfff0) == 0xf100) && (Message.Key != 32) && (Message.Key != 45) && (Borland.Vcl.Units.Windows.IsIconic(this.WindowHandle) == (Borland.Delphi.LongBool)0) && (Borland.Vcl.Units.Windows.GetCapture() == 0) && !object.Equals(Borland.Vcl.Units.Forms.Application.MainForm, this)) {

    TCustomForm Form = Borland.Vcl.Units.Forms.GetParentForm(this, true);
    if ((Form != null) && (Form.Perform(45079u, Message.OriginalMessage.WParam, Message.OriginalMessage.LParam) != 0)) {

      return;
    }
  }
  if (((Message.CmdType & 0xfff0) != 0xf100) || !SysCommandToChildren(ref Message, this)) {

    object DefMsg = Message;
    this.DefaultHandler(ref DefMsg);
    Message = DefMsg as TWMSysCommand;
  }
}

/// <summary>
/// Reflected to the list box named in the message.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(47)]
public virtual void WMCharToItem(ref TWMCharToItem Message) {

  uint Ctl = Message.ListBox;
  object Msg = Message;
  bool Handled = Borland.Vcl.Units.Controls.DoControlMsg(Ctl, ref Msg);
  Message = Msg as TWMCharToItem;
  if (!Handled) {

    object DefMsg = Message;
    this.DefaultHandler(ref DefMsg);
    Message = DefMsg as TWMCharToItem;
  }
}

/// <summary>
/// Only events 1 and 2 are offered to the child window named in the message. All other events, and
/// unhandled ones, go to the default handler.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(528)]
public virtual void WMParentNotify(ref TWMParentNotify Message) {

  if ((Message.Event == 1) || (Message.Event == 2)) {

    uint Ctl = Message.ChildWnd;
    object Msg = Message;
    bool Handled = Borland.Vcl.Units.Controls.DoControlMsg(Ctl, ref Msg);
    Message = Msg as TWMParentNotify;
    if (Handled) {

      return;
    }
  }
  object DefMsg = Message;
  this.DefaultHandler(ref DefMsg);
  Message = DefMsg as TWMParentNotify;
}

[Borland.Delphi.MessageMethodAttribute(46)]
public virtual void WMVKeyToItem(ref TWMCharToItem Message) {

  uint Ctl = Message.ListBox;
  object Msg = Message;
  bool Handled = Borland.Vcl.Units.Controls.DoControlMsg(Ctl, ref Msg);
  Message = Msg as TWMCharToItem;
  if (!Handled) {

    object DefMsg = Message;
    this.DefaultHandler(ref DefMsg);
    Message = DefMsg as TWMCharToItem;
  }
}

/// <summary>
/// The window text is saved into FText before the window goes. GetText and GetTextLen then keep
/// working, and CreateParams can pass the text as the caption of the next window.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(2)]
public virtual void WMDestroy(ref TWMNoParams Message) {

  if (Borland.Delphi.Units.System._StrCmp(this.FText, null) == 0) {

    this.FText = this.GetText();
  }
  object DefMsg = Message;
  this.DefaultHandler(ref DefMsg);
  Message = DefMsg as TWMNoParams;
}

/// <summary>
/// Passing this control means IsControlActivateMsg always finds a control and sends
/// CM_MOUSEACTIVATE to it. The default handler runs only when that left Result at 0 and a window
/// still exists.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(33)]
public virtual void WMMouseActivate(ref TWMMouseActivate Message) {

  if (this.IsControlActivateMsg(ref Message, this) && (Message.Result == 0) && this.HandleAllocated()) {

    object DefMsg = Message;
    this.DefaultHandler(ref DefMsg);
    Message = DefMsg as TWMMouseActivate;
  }
}

/// <summary>
/// The last message a window receives. After default handling, the handle is unmapped from
/// ControlHash and cleared, and FShowing is reset, so the control knows it has no window.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(130)]
public virtual void WMNCDestroy(ref TWMNoParams Message) {

  object DefMsg = Message;
  this.DefaultHandler(ref DefMsg);
  Message = DefMsg as TWMNoParams;
  Borland.Vcl.Units.Controls.ControlHash[(object)this.WindowHandle] = null;
  this.WindowHandle = 0;
  this.FShowing = false;
}

/// <summary>
/// At design time a parented control answers 1 itself instead of asking Windows.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_NCHITTEST)]
public virtual void WMNCHitTest(ref TWMPosition Message) {

  if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) && (this.FParent != null)) {

    Message.Result = 1;
  }
  else {

    object DefMsg = Message;
    this.DefaultHandler(ref DefMsg);
    Message = DefMsg as TWMPosition;
  }
}

// The border and the bevels take their width from the client area. LParam points at the window
// rectangle first, whatever CalcValidRects says.
[Borland.Delphi.MessageMethodAttribute(131)]
public virtual void WMNCCalcSize(ref TWMNCCalcSize Message) {

  object DefMsg = Message;
  this.DefaultHandler(ref DefMsg);
  Message = DefMsg as TWMNCCalcSize;
  // Without a border or bevel, the default result stands unchanged.
  if ((this.BorderWidth == 0) && (this.BevelKind == TBevelKind.bkNone)) {

    return;
  }
  System.IntPtr P = (System.IntPtr)Message.LParam;
  TRect R = (TRect)Marshal.PtrToStructure(P, typeof(TRect));
  // Example: BorderWidth 2, and a bevel 1 wide with both cuts set on all edges, turn a 200x100
  // rectangle into 196x96 and then 192x92. WMNCPaint paints the same strip.
  Borland.Vcl.Units.Windows.InflateRect(ref R, -(int)this.BorderWidth, -(int)this.BorderWidth);
  if (this.BevelKind != TBevelKind.bkNone) {

    int EdgeSize = 0;
    if (this.BevelInner != TBevelCut.bvNone) {

      EdgeSize = EdgeSize + (int)this.BevelWidth;
    }
    if (this.BevelOuter != TBevelCut.bvNone) {

      EdgeSize = EdgeSize + (int)this.BevelWidth;
    }
    if ((this.BevelEdges & TBevelEdges.beLeft) != 0) {

      R.Left = R.Left + EdgeSize;
    }
    if ((this.BevelEdges & TBevelEdges.beTop) != 0) {

      R.Top = R.Top + EdgeSize;
    }
    if ((this.BevelEdges & TBevelEdges.beRight) != 0) {

      R.Right = R.Right - EdgeSize;
    }
    if ((this.BevelEdges & TBevelEdges.beBottom) != 0) {

      R.Bottom = R.Bottom - EdgeSize;
    }
  }
  // The shrunk rectangle is written back through the same pointer, and Windows uses it as the
  // client area.
  Marshal.StructureToPtr(R, P, false);
}

// A window with graphic children or custom painting paints through PaintHandler (PaintWindow, then
// the children); a double-buffered one paints into a memory bitmap first and copies it to the screen.
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_PAINT)]
public virtual void WMPaint(ref TWMPaint Message) {

  // A double-buffered control called with no DC takes the memory path below. When a DC is
  // supplied, as PaintControls and PaintTo do, it paints straight into that DC.
  if (!this.FDoubleBuffered || (Message.DC != 0)) {

    // With neither custom painting nor children, the window paints itself. Otherwise PaintHandler
    // paints the window and then the graphic children.
    if (((this.ControlState & TControlState.csCustomPaint) == 0) && (this.ControlCount == 0)) {

      object DefMsg = Message;
      this.DefaultHandler(ref DefMsg);
      Message = DefMsg as TWMPaint;
    }
    else
      this.PaintHandler(ref Message);
  }
  else {

    // The bitmap matches the client rectangle, which starts at 0,0, so R.Right and R.Bottom are
    // its width and height. It is made compatible with the screen DC and selected into a memory
    // DC.
    TRect R = this.ClientRect;
    uint DC = Borland.Vcl.Units.Windows.GetDC(0u);
    uint MemBitmap = Borland.Vcl.Units.Windows.CreateCompatibleBitmap(DC, R.Right, R.Bottom);
    Borland.Vcl.Units.Windows.ReleaseDC(0u, DC);
    uint MemDC = Borland.Vcl.Units.Windows.CreateCompatibleDC(0u);
    uint OldBitmap = Borland.Vcl.Units.Windows.SelectObject(MemDC, MemBitmap);
    try {

      tagPAINTSTRUCT PS = default(tagPAINTSTRUCT);
      PS.__Initialize__();
      DC = Borland.Vcl.Units.Windows.BeginPaint(this.Handle, out PS);
      // Setting both WParam and LParam to the memory DC lets WMEraseBkgnd fill it even though the
      // control is double-buffered.
      this.Perform(Borland.Vcl.Units.Messages.WM_ERASEBKGND, (int)MemDC, (int)MemDC);
      Message.DC = MemDC;
      // The most derived WM_PAINT handler paints the bitmap, as Delphi's dynamic WMPaint call does.
      object PaintMsg = Message;
      this.Dispatch(ref PaintMsg);
      Message = PaintMsg as TWMPaint;
      // The DC is reset before the copy, so Message no longer refers to the memory DC that the
      // finally block deletes.
      Message.DC = 0;
      // The finished bitmap is copied to the window DC in one step, before EndPaint.
      Borland.Vcl.Units.Windows.BitBlt(DC, 0, 0, R.Right, R.Bottom, MemDC, 0, 0, 0xcc0020u);
      Borland.Vcl.Units.Windows.EndPaint(this.Handle, ref PS);
    }
    finally {
      // The old bitmap is selected back before the memory DC and the bitmap are deleted.
      Borland.Vcl.Units.Windows.SelectObject(MemDC, OldBitmap);
      Borland.Vcl.Units.Windows.DeleteDC(MemDC);
      Borland.Vcl.Units.Windows.DeleteObject(MemBitmap);
    }
  }
}

/// <summary>
/// Draws the border and bevel in the non-client area before the default handling. The client
/// rectangle, placed in window coordinates, is excluded from clipping. Growing it by BorderWidth
/// gives the inner edge of the bevel, the bevel is drawn outward from there, and the brush fills
/// what remains. Example: a 200x100 window with BorderWidth 2 and no bevel has its client at
/// 2,2-198,98, and the 2-pixel ring around it is filled.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(133)]
public virtual void WMNCPaint(ref TWMNCPaint Message) {

  if ((this.BevelKind != TBevelKind.bkNone) || ((uint)this.BorderWidth > 0)) {

    uint DC = Borland.Vcl.Units.Windows.GetWindowDC(this.Handle);
    try {

      TRect R, WinR;
      Borland.Vcl.Units.Windows.GetClientRect(this.Handle, out R);
      Borland.Vcl.Units.Windows.GetWindowRect(this.Handle, out WinR);
      // Mapping the window rectangle from screen into client coordinates turns its top-left into
      // the negative offset of the client area. Offsetting R by the negation of that offset gives
      // the client rectangle in window coordinates.
      Borland.Vcl.Units.Windows.MapWindowPoints(0u, this.Handle, ref WinR, 2u);
      Borland.Vcl.Units.Types.OffsetRect(ref R, -WinR.Left, -WinR.Top);
      Borland.Vcl.Units.Windows.ExcludeClipRect(DC, R.Left, R.Top, R.Right, R.Bottom);
      TRect R2 = WinR;
      Borland.Vcl.Units.Windows.InflateRect(ref R, (int)this.BorderWidth, (int)this.BorderWidth);
      WinR = R;
      int Style = Borland.Vcl.Units.Windows.GetWindowLong(this.Handle, -16);
      // When either of these two style bits is set, the rectangle is widened or lengthened by
      // system metric 20 or 21 before the bevel is drawn around it.
      if ((Style & 0x200000) != 0) {

        WinR.Right = WinR.Right + Borland.Vcl.Units.MultiMon.GetSystemMetrics(20);
      }
      if ((Style & 0x100000) != 0) {

        WinR.Bottom = WinR.Bottom + Borland.Vcl.Units.MultiMon.GetSystemMetrics(21);
      }
      if (this.BevelKind != TBevelKind.bkNone) {

        int I = 0;
        if (this.BevelInner != TBevelCut.bvNone) {

          I = I + (int)this.BevelWidth;
        }
        if (this.BevelOuter != TBevelCut.bvNone) {

          I = I + (int)this.BevelWidth;
        }
        if ((this.BevelEdges & TBevelEdges.beLeft) != 0) {

          WinR.Left = WinR.Left - I;
        }
        if ((this.BevelEdges & TBevelEdges.beTop) != 0) {

          WinR.Top = WinR.Top - I;
        }
        if ((this.BevelEdges & TBevelEdges.beRight) != 0) {

          WinR.Right = WinR.Right + I;
        }
        if ((this.BevelEdges & TBevelEdges.beBottom) != 0) {

          WinR.Bottom = WinR.Bottom + I;
        }
        // The DrawEdge flags come from BevelStyleTable for each bevel setting, combined with the
        // edges in BevelEdges and 0x2000.
        Borland.Vcl.Units.Windows.DrawEdge(DC, ref WinR, (uint)(BevelStyleTable.InnerStyles[(int)this.BevelInner] | BevelStyleTable.OuterStyles[(int)this.BevelOuter]), (uint)((byte)this.BevelEdges | BevelStyleTable.EdgeStyles[(int)this.BevelKind] | BevelStyleTable.Ctl3DStyles[this.Ctl3D ? 1 : 0] | 0x2000));
      }
      Borland.Vcl.Units.Windows.IntersectClipRect(DC, WinR.Left, WinR.Top, WinR.Right, WinR.Bottom);
      WinR = R2;
      // With region 1, the whole window rectangle, moved to 0,0, is filled. For any other region,
      // the region's box is mapped to client coordinates, intersected with the window rectangle
      // and moved into window coordinates, so only the requested part is filled.
      if (Message.RGN == 1) {

        Borland.Vcl.Units.Types.OffsetRect(ref WinR, -WinR.Left, -WinR.Top);
      }
      else {

        Borland.Vcl.Units.Windows.GetRgnBox(Message.RGN, out R);
        Borland.Vcl.Units.Windows.MapWindowPoints(0u, this.Handle, ref R, 2u);
        Borland.Vcl.Units.Types.IntersectRect(out WinR, WinR, R);
        Borland.Vcl.Units.Types.OffsetRect(ref WinR, -R2.Left, -R2.Top);
      }
      Borland.Vcl.Units.Windows.FillRect(DC, ref WinR, this.Brush.Handle);
    }
    finally {
      Borland.Vcl.Units.Windows.ReleaseDC(this.Handle, DC);
    }
  }
  // The default handler then runs; controls with csNeedsBorderPaint also get a themed border when
  // themes are enabled.
  object DefMsg = Message;
  this.DefaultHandler(ref DefMsg);
  Message = DefMsg as TWMNCPaint;
  if (Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled && ((this.ControlStyle & TControlStyle.csNeedsBorderPaint) != 0)) {

    Borland.Vcl.Units.Themes.ThemeServices().PaintBorder(this, false);
  }
}

/// <summary>
/// csPalette is set before asking. Result is 1 if the control or any child realized a palette.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(783)]
public virtual void WMQueryNewPalette(ref TMessage Message) {

  this.FControlState = this.FControlState | TControlState.csPalette;
  Message.Result = this.PaletteChanged(true) ? 1 : 0;
}

[Borland.Delphi.MessageMethodAttribute(785)]
public virtual void WMPaletteChanged(ref TMessage Message) {

  Message.Result = this.PaletteChanged(false) ? 1 : 0;
}

/// <summary>
/// Passed on as 0xb025, which is 45093, the number CMWinIniChange handles; it broadcasts the
/// original parameters to the children.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(26)]
public virtual void WMWinIniChange(ref TMessage Message) {

  this.Perform(0xb025u, Message.WParam, Message.LParam);
}

/// <summary>
/// 0xb026 is 45094, the number CMFontChange handles; it broadcasts the message to the children.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(29)]
public virtual void WMFontChange(ref TMessage Message) {

  this.Perform(0xb026u, 0, 0);
}

/// <summary>
/// 0xb027 is 45095, the number CMTimeChange handles; it broadcasts the message to the children.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(30)]
public virtual void WMTimeChange(ref TMessage Message) {

  this.Perform(0xb027u, 0, 0);
}

/// <summary>
/// After the default focus handling, the control's IME settings are applied and the dock host is
/// notified through InvalidateDockHostSite.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_SETFOCUS)]
public virtual void WMSetFocus(ref TWMSetFocus Message) {

  object DefMsg = Message;
  this.DefaultHandler(ref DefMsg);
  Message = DefMsg as TWMSetFocus;
  this.SetIme();
  this.InvalidateDockHostSite(false);
}

/// <summary>
/// The reverse of WMSetFocus: the default IME comes back, and the dock host is told that focus was
/// lost.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_KILLFOCUS)]
public virtual void WMKillFocus(ref TWMKillFocus Message) {

  object DefMsg = Message;
  this.DefaultHandler(ref DefMsg);
  Message = DefMsg as TWMKillFocus;
  this.ResetIme();
  this.InvalidateDockHostSite(true);
}

/// <summary>
/// Marks composition as started for ResetImeComposition.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(269)]
public virtual void WMIMEStartComp(ref TMessage Message) {

  this.FInImeComposition = true;
  object DefMsg = Message;
  this.DefaultHandler(ref DefMsg);
  Message = DefMsg as TMessage;
}

[Borland.Delphi.MessageMethodAttribute(270)]
public virtual void WMIMEEndComp(ref TMessage Message) {

  this.FInImeComposition = false;
  object DefMsg = Message;
  this.DefaultHandler(ref DefMsg);
  Message = DefMsg as TMessage;
}

/// <summary>
/// Nothing happens if something has already set Result. A graphic child under the point gets the
/// menu first (AllowWinControls is false, so windowed children are not searched). Only when the
/// child returns 0 does the base handler run.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_CONTEXTMENU)]
public virtual void WMContextMenu(ref TWMContextMenu Message) {

  if (Message.Result == 0) {

    TSmallPoint Pos = Message.Pos;
    TPoint P;
    P.X = Pos.X;
    P.Y = Pos.Y;
    TControl C = this.ControlAtPos(this.ScreenToClient(P), false, false, false);
    if (C != null) {

      Message.Result = C.Perform(Borland.Vcl.Units.Messages.WM_CONTEXTMENU, 0, Message.OriginalMessage.LParam);
    }
    if (Message.Result == 0) {

      base.WMContextMenu(ref Message);
    }
  }
}

/// <summary>
/// Passes change notices upward: each windowed ancestor that keeps this handler forwards the notice
/// in turn, so it reaches the top of the chain.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Controls.CM_CHANGED)]
public virtual void CMChanged(ref TCMChanged Message) {

  if (this.FParent != null) {

    TMessage M = Borland.Vcl.Units.Messages.UnwrapMessage(Message);
    this.FParent.get_WindowProc().Invoke(ref M);
  }
}

/// <summary>
/// Lets every ancestor see a key first. The message climbs through the parents' window procedures,
/// and whatever Result comes back is kept. CNKeyDown and CNSysKeyDown send this as 45102 and stop
/// when the Result is nonzero.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(45102)]
public virtual void CMChildKey(ref TCMChildKey Message) {

  TMessage M = Borland.Vcl.Units.Messages.UnwrapMessage(Message);
  if (this.FParent != null) {

    this.FParent.get_WindowProc().Invoke(ref M);
  }
  Message.Result = M.Result;
}

/// <summary>
/// Offered to each child in turn; Broadcast stops at the first nonzero Result.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.CM_DIALOGKEY)]
public virtual void CMDialogKey(ref TWMKey Message) {

  object Msg = Message;
  this.Broadcast(ref Msg);
  Message = Msg as TWMKey;
}

[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.CM_DIALOGCHAR)]
public virtual void CMDialogChar(ref TWMKey Message) {

  object Msg = Message;
  this.Broadcast(ref Msg);
  Message = Msg as TWMKey;
}

/// <summary>
/// Hiding a parented control takes focus away from it. At design time the window is updated only
/// for csNoDesignVisible controls, because UpdateShowing shows the others there regardless.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Controls.CM_VISIBLECHANGED)]
public virtual void CMVisibleChanged(ref TMessage Message) {

  if (!this.FVisible && (this.Parent != null)) {

    this.RemoveFocus(false);
  }
  if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) || ((this.ControlStyle & TControlStyle.csNoDesignVisible) != 0)) {

    this.UpdateControlState();
  }
}

/// <summary>
/// Disabling a parented control removes its focus. At run time, the window's enabled state follows
/// Enabled.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.CM_ENABLEDCHANGED)]
public virtual void CMEnabledChanged(ref TMessage Message) {

  if (!this.Enabled && (this.Parent != null)) {

    this.RemoveFocus(false);
  }
  if (this.HandleAllocated() && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)) {

    Borland.Vcl.Units.Windows.EnableWindow(this.WindowHandle, (Borland.Delphi.LongBool)(this.Enabled ? -1 : 0));
  }
}

/// <summary>
/// The brush follows Color, and the children are told with message 45065.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Controls.CM_COLORCHANGED)]
public virtual void CMColorChanged(ref TMessage Message) {

  base.CMColorChanged(ref Message);
  this.FBrush.Color = this.FColor;
  this.NotifyControls(45065);
}

/// <summary>
/// A live window gets the new font handle, and the children are told with message 45320.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.CM_FONTCHANGED)]
public virtual void CMFontChanged(ref TMessage Message) {

  base.CMFontChanged(ref Message);
  if (this.HandleAllocated()) {

    this.Perform(Borland.Vcl.Units.Messages.WM_SETFONT, (int)this.FFont.Handle, 0);
  }
  this.NotifyControls(45320);
}

/// <summary>
/// The message every border and bevel setter sends. With a window, SetWindowPos is called on it and
/// a visible control is invalidated.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(45115)]
public virtual void CMBorderChanged(ref TMessage Message) {

  object DefMsg = Message;
  this.DefaultHandler(ref DefMsg);
  Message = DefMsg as TMessage;
  if (this.HandleAllocated()) {

    Borland.Vcl.Units.Windows.SetWindowPos(this.Handle, 0u, 0, 0, 0, 0, 0x37u);
    if (this.Visible) {

      this.Invalidate();
    }
  }
}

/// <summary>
/// When no window has captured the mouse and the control under the cursor is this one, it sends
/// itself message 32, the number WMSetCursor handles, with its window handle and 1. The new cursor
/// then shows without waiting for the mouse to move.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Controls.CM_CURSORCHANGED)]
public virtual void CMCursorChanged(ref TMessage Message) {

  if (Borland.Vcl.Units.Windows.GetCapture() == 0) {

    TPoint P;
    Borland.Vcl.Units.Windows.GetCursorPos(out P);
    if (object.Equals(Borland.Vcl.Units.Controls.FindDragTarget(P, false), this)) {

      this.Perform(32u, (int)this.Handle, 1);
    }
  }
}

/// <summary>
/// The frame around framed controls is repainted. Message 45073 to the children reaches
/// CMParentCtl3DChanged, so children that inherit Ctl3D follow.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Controls.CM_CTL3DCHANGED)]
public virtual void CMCtl3DChanged(ref TMessage Message) {

  if (((this.ControlStyle & TControlStyle.csFramed) != 0) && (this.Parent != null) && this.HandleAllocated() && (Borland.Vcl.Units.Windows.IsWindowVisible(this.WindowHandle) != (Borland.Delphi.LongBool)0)) {

    this.InvalidateFrame();
  }
  this.NotifyControls(45073);
}

/// <summary>
/// Applies only to controls that inherit. A nonzero WParam carries the new value in LParam;
/// otherwise the parent's value is copied. SetCtl3D clears FParentCtl3D, so it is set again here.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(45073)]
public virtual void CMParentCtl3DChanged(ref TMessage Message) {

  if (this.FParentCtl3D) {

    if (Message.WParam != 0) {

      this.SetCtl3D(Message.LParam != 0);
    }
    else {

      this.SetCtl3D(this.FParent.FCtl3D);
    }
    this.FParentCtl3D = true;
  }
}

/// <summary>
/// Uses index 1 of ShowFlagTable when FShowing is true and index 0 otherwise.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(45081)]
public virtual void CMShowingChanged(ref TMessage Message) {

  Borland.Vcl.Units.Windows.SetWindowPos(this.WindowHandle, 0u, 0, 0, 0, 0, ShowFlagTable.ShowFlags[this.FShowing ? 1 : 0]);
}

[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Controls.CM_SHOWHINTCHANGED)]
public virtual void CMShowHintChanged(ref TMessage Message) {

  object DefMsg = Message;
  this.DefaultHandler(ref DefMsg);
  Message = DefMsg as TMessage;
  this.NotifyControls(45091);
}

/// <summary>
/// In Middle East locales the keyboard layout switches to the application's BiDi or non-BiDi
/// layout, when one is set, according to the control's reading order. OnEnter fires afterwards.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Controls.CM_ENTER)]
public virtual void CMEnter(ref TWMNoParams Message) {

  if (Borland.Vcl.Units.SysUtils.SysLocale.MiddleEast) {

    if (this.UseRightToLeftReading()) {

      if (Borland.Delphi.Units.System._StrCmp(Borland.Vcl.Units.Forms.Application.BiDiKeyboard, "") != 0) {

        Borland.Vcl.Units.Windows.LoadKeyboardLayout(Borland.Vcl.Units.Forms.Application.BiDiKeyboard, 1u);
      }
    }
    else if (Borland.Delphi.Units.System._StrCmp(Borland.Vcl.Units.Forms.Application.NonBiDiKeyboard, "") != 0) {

      Borland.Vcl.Units.Windows.LoadKeyboardLayout(Borland.Vcl.Units.Forms.Application.NonBiDiKeyboard, 1u);
    }
  }
  this.DoEnter();
}

[Borland.Delphi.MessageMethodAttribute(45083)]
public virtual void CMExit(ref TWMNoParams Message) {

  this.DoExit();
}

/// <summary>
/// A graphic child under the point answers first; otherwise the base handling applies.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Controls.CM_DESIGNHITTEST)]
public virtual void CMDesignHitTest(ref TWMMouse Message) {

  if (!this.IsControlMouseMsg(ref Message)) {

    base.CMDesignHitTest(ref Message);
  }
}

[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.CM_SYSCOLORCHANGE)]
public virtual void CMSysColorChange(ref TMessage Message) {

  object Msg = Message;
  this.Broadcast(ref Msg);
  Message = Msg as TMessage;
}

/// <summary>
/// The base handling runs before the children are told.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Controls.CM_SYSFONTCHANGED)]
public virtual void CMSysFontChanged(ref TMessage Message) {

  base.CMSysFontChanged(ref Message);
  object Msg = Message;
  this.Broadcast(ref Msg);
  Message = Msg as TMessage;
}

[Borland.Delphi.MessageMethodAttribute(45093)]
public virtual void CMWinIniChange(ref TWMWinIniChange Message) {

  object Msg = Message;
  this.Broadcast(ref Msg);
  Message = Msg as TWMWinIniChange;
}

[Borland.Delphi.MessageMethodAttribute(45094)]
public virtual void CMFontChange(ref TMessage Message) {

  object Msg = Message;
  this.Broadcast(ref Msg);
  Message = Msg as TMessage;
}

[Borland.Delphi.MessageMethodAttribute(45095)]
public virtual void CMTimeChange(ref TMessage Message) {

  object Msg = Message;
  this.Broadcast(ref Msg);
  Message = Msg as TMessage;
}

/// <summary>
/// Enter, leave, move and drop messages go to the target stored in the drag record. Finding a
/// target picks the graphic child under the point, or this control, and writes it back into the
/// message.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(45359)]
public virtual void CMDrag(ref TCMDrag Message) {

  TDragRec R = Message.DragRec;
  switch (Message.DragMessage) {
    case TDragMessage.dmDragEnter:
    case TDragMessage.dmDragLeave:
    case TDragMessage.dmDragMove:
    case TDragMessage.dmDragDrop:
      if (R.Target != null) {

        (R.Target as TControl).DoDragMsg(ref Message);
      }
      break;
    case TDragMessage.dmFindTarget:
      TControl C = this.ControlAtPos(this.ScreenToClient(R.Pos), false, false, false);
      if (C == null) {

        C = this;
      }
      R.Target = C;
      Message.DragRec = R;
      break;
  }
}

/// <summary>
/// The reflected form of WMKeyDown: 48384 is 48128 + 256, and DefaultHandler uses the same 48128
/// offset. Result starts at 1, meaning handled. It drops to 0, letting the key go on to the window,
/// unless a menu shortcut, an ancestor through CMChildKey, or the form's dialog-key handling takes
/// the key.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(48384)]
public virtual void CNKeyDown(ref TWMKey Message) {

  Message.Result = 1;
  this.UpdateUIState(Message.CharCode);
  if (!this.IsMenuKey(ref Message)) {

    if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) {

      if (this.Perform(45102u, (int)Message.CharCode, (int)this.Handle) != 0) {

        return;
      }
      // Some keys get a dialog code bit: key 9 gets 2, keys 37 to 40 get 1, and keys 3, 13, 27 and
      // 43 get 4. If the control answers 45086 with 0 and its WM_GETDLGCODE reply lacks that bit,
      // the form's CM_DIALOGKEY may consume the key.
      int DlgCode = 0;
      switch (Message.CharCode) {
        case 9:
          DlgCode = 2;
          break;
        case 37:
        case 38:
        case 39:
        case 40:
          DlgCode = 1;
          break;
        case 3:
        case 13:
        case 27:
        case 43:
          DlgCode = 4;
          break;
      }
      if ((DlgCode != 0) && (this.Perform(45086u, (int)Message.CharCode, 0) == 0) && ((this.Perform(Borland.Vcl.Units.Messages.WM_GETDLGCODE, 0, 0) & DlgCode) == 0) && (Borland.Vcl.Units.Forms.GetParentForm(this, true).Perform(Borland.Vcl.Units.Messages.CM_DIALOGKEY, (int)Message.CharCode, Message.KeyData) != 0)) {

        return;
      }
    }
    Message.Result = 0;
  }
}

/// <summary>
/// For the same keys CNKeyDown classifies, the Result of 45086 becomes the answer. Other keys keep
/// the Result they arrived with.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(48385)]
public virtual void CNKeyUp(ref TWMKey Message) {

  if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) {

    switch (Message.CharCode) {
      case 3:
      case 9:
      case 13:
      case 27:
      case 37:
      case 38:
      case 39:
      case 40:
      case 43:
        Message.Result = this.Perform(45086u, (int)Message.CharCode, 0);
        break;
    }
  }
}

/// <summary>
/// A control whose WM_GETDLGCODE reply includes bit 128 keeps every character. Otherwise the form's
/// CM_DIALOGCHAR decides, and a character the form did not take goes on with Result 0.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(48386)]
public virtual void CNChar(ref TWMKey Message) {

  if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) {

    Message.Result = 1;
    if (((this.Perform(Borland.Vcl.Units.Messages.WM_GETDLGCODE, 0, 0) & 128) != 0) || (Borland.Vcl.Units.Forms.GetParentForm(this, true).Perform(Borland.Vcl.Units.Messages.CM_DIALOGCHAR, (int)Message.CharCode, Message.KeyData) == 0)) {

      Message.Result = 0;
    }
  }
}

/// <summary>
/// Result stays 1 only when a menu shortcut took the key, or, at run time, when an ancestor or the
/// form's CM_DIALOGKEY did.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(48388)]
public virtual void CNSysKeyDown(ref TWMKey Message) {

  Message.Result = 1;
  if (!this.IsMenuKey(ref Message)) {

    if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) || ((this.Perform(45102u, (int)Message.CharCode, (int)this.Handle) == 0) && (Borland.Vcl.Units.Forms.GetParentForm(this, true).Perform(Borland.Vcl.Units.Messages.CM_DIALOGKEY, (int)Message.CharCode, Message.KeyData) == 0))) {

      Message.Result = 0;
    }
  }
}

/// <summary>
/// Character 32 is left alone. Other characters go to the form as CM_DIALOGCHAR, and the form's
/// answer becomes the Result.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(48390)]
public virtual void CNSysChar(ref TWMKey Message) {

  if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) && (Message.CharCode != 32)) {

    Message.Result = Borland.Vcl.Units.Forms.GetParentForm(this, true).Perform(Borland.Vcl.Units.Messages.CM_DIALOGCHAR, (int)Message.CharCode, Message.KeyData);
  }
}

/// <summary>
/// Rebuilds the window: it is destroyed with the recreating flag set, UpdateControlState creates a
/// new one if the control shows, and focus is given back if the control had it.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.CM_RECREATEWND)]
public virtual void CMRecreateWnd(ref TMessage Message) {

  bool FocusHandle = this.Focused();
  this.UpdateRecreatingFlag(true);
  try {

    this.DestroyHandle();
    this.UpdateControlState();
  }
  finally {
    this.UpdateRecreatingFlag(false);
  }
  if (FocusHandle && (this.WindowHandle != 0)) {

    Borland.Vcl.Units.Windows.SetFocus(this.WindowHandle);
  }
}

/// <summary>
/// With WParam 0, this window is invalidated (erased unless csOpaque) and, with themes, so are the
/// children that draw the parent's background. Each parent is sent the same message with WParam 1,
/// which only passes the notice further up without invalidating that parent.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(45108)]
public virtual void CMInvalidate(ref TMessage Message) {

  if (this.HandleAllocated()) {

    if (this.Parent != null) {

      this.Parent.Perform(45108u, 1, 0);
    }
    if (Message.WParam == 0) {

      Borland.Vcl.Units.Windows.InvalidateRect(this.WindowHandle, System.IntPtr.Zero, (Borland.Delphi.LongBool)(((this.ControlStyle & TControlStyle.csOpaque) != 0) ? 0 : -1));
      if (Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled) {

        for (int I = 0; I < this.ControlCount; I++) {

          if ((this.get_Controls(I).ControlStyle & TControlStyle.csParentBackground) != 0) {

            this.get_Controls(I).Invalidate();
          }
        }
      }
    }
  }
}

/// <summary>
/// In Middle East locales a change with WParam 0 rebuilds the window. The children are told with
/// message 45117 either way.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.CM_BIDIMODECHANGED)]
public virtual void CMBiDiModeChanged(ref TMessage Message) {

  base.CMBiDiModeChanged(ref Message);
  if (Borland.Vcl.Units.SysUtils.SysLocale.MiddleEast && (Message.WParam == 0)) {

    this.RecreateWnd();
  }
  this.NotifyControls(45117);
}

/// <summary>
/// After the default handling, the dock host is notified as it is on focus changes.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.CM_TEXTCHANGED)]
public virtual void CMTextChanged(ref TMessage Message) {

  object DefMsg = Message;
  this.DefaultHandler(ref DefMsg);
  Message = DefMsg as TMessage;
  this.InvalidateDockHostSite(false);
}

/// <summary>
/// Paints into the given DC through PaintHandler, saving and restoring the DC state. It falls to
/// the default handler instead when Result is already 1, or when bit 1 of Flags is set and the
/// control is hidden.
/// </summary>
[Borland.Delphi.MessageMethodAttribute(792)]
public virtual void WMPrintClient(ref TWMPrint Message) {

  if ((Message.Result != 1) && (((Message.Flags & 1) == 0) || this.Visible)) {

    int SaveIndex = Borland.Vcl.Units.Windows.SaveDC(Message.DC);
    try {

      TWMPaint PaintMsg = new TWMPaint(Message.OriginalMessage);
      this.PaintHandler(ref PaintMsg);
    }
    finally {
      Borland.Vcl.Units.Windows.RestoreDC(Message.DC, SaveIndex);
    }
  }
  else {

    object DefMsg = Message;
    this.DefaultHandler(ref DefMsg);
    Message = DefMsg as TWMPrint;
  }
}

/// <summary>
/// With a window, the text is read from it with a buffer of Size + 1; without one, the base class
/// answers.
/// </summary>
[return: TCaption]
public override string GetTextPiece(int Size) {

  string Result;
  if (this.WindowHandle != 0) {

    string p = null;
    this.Perform(Borland.Vcl.Units.Messages.WM_GETTEXT, Size + 1, ref p, (uint)(Size + 1), true);
    Result = p;
  }
  else
    Result = base.GetTextPiece(Size);
  return Result;
}

/// <summary>
/// Returns the window's text length when there is a window, and FText's length otherwise, counting
/// null as 0.
/// </summary>
public override int GetTextLen() {

  int Result;
  if (this.WindowHandle != 0) {

    Result = this.Perform(Borland.Vcl.Units.Messages.WM_GETTEXTLENGTH, 0, 0);
  }
  else
    Result = (this.FText) == null ? 0 : this.FText.Length;
  return Result;
}

/// <summary>
/// Equal text does nothing. Otherwise the text goes to the window, or to FText when there is none,
/// and CM_TEXTCHANGED follows either way.
/// </summary>
public override void SetText([In] [TCaption] string Value) {

  if (Borland.Delphi.Units.System._StrCmp(this.GetText(), Value) != 0) {

    if (this.WindowHandle != 0) {

      this.Perform(Borland.Vcl.Units.Messages.WM_SETTEXT, 0, Value);
    }
    else
      this.FText = Value;
    this.Perform(Borland.Vcl.Units.Messages.CM_TEXTCHANGED, 0, 0);
  }
}

/// <summary>
/// Tells every windowed child, and through them every windowed descendant, about the new focus
/// control.
/// </summary>
protected internal virtual void FocusChanged(TWinControl NewFocusControl) {

  for (int i = 0; i < this.ControlCount; i++) {

    if (this.get_Controls(i) is TWinControl) {

      (this.get_Controls(i) as TWinControl).FocusChanged(NewFocusControl);
    }
  }
}

void IWinControl.FocusChanged(TWinControl NewFocusControl) {

  this.FocusChanged(NewFocusControl);
}

/// <summary>
/// A control whose class is the floating dock site class floats by undocking itself into the dock
/// rectangle, and comes to the front if it was visible. Other controls use the base behaviour.
/// </summary>
protected internal override void FloatControl(TDragDockObject DockSource) {

  if (object.Equals(FloatingDockSiteClass, this.ClassType())) {

    bool WasVisible = this.Visible;
    try {

      this.Dock(null, DockSource.FDockRect);
    }
    finally {
      if (WasVisible) {

        this.BringToFront();
      }
    }
  }
  else {

    base.FloatControl(DockSource);
  }
}

/// <summary>
/// Docks the dragged control here. The drop rectangle is mapped from screen to client coordinates,
/// and the control is docked with aligning held off so the layout is redone once. The dock manager
/// is told when in use, and the parent form comes to the front. It always returns 1, so DockDrop
/// fires OnDockDrop.
/// </summary>
protected internal virtual int DockClient(TDragDockObject DockSource, TPoint MousePos) {

  TRect R = DockSource.DockRect;
  Borland.Vcl.Units.Windows.MapWindowPoints(0u, this.Handle, ref R, 2u);
  this.DisableAlign();
  try {

    DockSource.Control.Dock(this, R);
    if (this.FUseDockManager && (this.FDockManager != null)) {

      this.FDockManager.InsertControl(DockSource.Control, DockSource.DropAlign, DockSource.DropOnControl);
    }
  }
  finally {
    this.EnableAlign();
  }
  TCustomForm TopLevel = Borland.Vcl.Units.Forms.GetParentForm(this, true);
  if (TopLevel != null) {

    TopLevel.BringToFront();
  }
  return 1;
}

/// <summary>
/// Always agrees; when a dock manager is in use, it drops the client.
/// </summary>
protected internal virtual bool UndockClient(TControl NewTarget, TControl Client) {

  bool Result = true;
  if (this.FUseDockManager && (this.FDockManager != null)) {

    this.FDockManager.RemoveControl(Client);
  }
  return Result;
}

/// <summary>
/// Empty hook, called after a child joins and before it leaves.
/// </summary>
protected internal virtual void ControlChange(bool Inserting, TControl Child) {
}

/// <summary>
/// Both list notices climb to the top parent, so an ancestor that overrides them sees changes
/// anywhere below it.
/// </summary>
protected internal virtual void ControlListChange(bool Inserting, TControl Child) {

  if (this.FParent != null) {

    this.FParent.ControlListChange(Inserting, Child);
  }
}

protected internal virtual void ControlListChanging(bool Inserting, TControl Child, TWinControl AParent) {

  if (this.FParent != null) {

    this.FParent.ControlListChanging(Inserting, Child, AParent);
  }
}

/// <summary>
/// The action's HelpContext is copied, unless CheckDefaults is set and this control already has a
/// context.
/// </summary>
protected internal override void ActionChange(object Sender, bool CheckDefaults) {

  base.ActionChange(Sender, CheckDefaults);
  if (Sender is TCustomAction) {

    TCustomAction Action = Sender as TCustomAction;
    if (!CheckDefaults || (this.HelpContext == (THelpContext)0)) {

      this.HelpContext = Action.HelpContext;
    }
  }
}

/// <summary>
/// Adds right-to-left extended style bits according to the reading order and scroll bar tests.
/// Under right-to-left alignment, left-justified content gets one more bit and right-justified
/// content adds none.
/// </summary>
protected internal void AddBiDiModeExStyle(ref uint ExStyle) {

  if (this.UseRightToLeftReading()) {

    ExStyle = ExStyle | 0x2000u;
  }
  if (this.UseRightToLeftScrollBar()) {

    ExStyle = ExStyle | 0x4000u;
  }
  if (this.UseRightToLeftAlignment()) {

    if (this.GetControlsAlignment() == TAlignment.taLeftJustify) {

      ExStyle = ExStyle | 0x1000u;
    }
    else if (this.GetControlsAlignment() == TAlignment.taRightJustify) {

      ExStyle = ExStyle | 0u;
    }
  }
}

protected internal override void AssignTo(System.MarshalByRefObject Dest) {

  base.AssignTo(Dest);
  if (Dest is TCustomAction) {

    (Dest as TCustomAction).HelpContext = this.HelpContext;
  }
}

/// <summary>
/// Shrinks the rectangle by the padding. Example: a client rectangle 0,0-200,100 with padding 5 all
/// round becomes 5,5-195,95. The method is virtual, and both CalcConstraints and AlignControls go
/// through it.
/// </summary>
protected internal virtual void AdjustClientRect(ref TRect Rect) {

  Rect.Left = Rect.Left + (int)(uint)this.Padding.Left;
  Rect.Top = Rect.Top + (int)(uint)this.Padding.Top;
  Rect.Right = Rect.Right - (int)(uint)this.Padding.Right;
  Rect.Bottom = Rect.Bottom - (int)(uint)this.Padding.Bottom;
}

/// <summary>
/// Resizes the live window to the stored Width and Height, then calls RequestAlign. It is skipped
/// while loading or when there is no window.
/// </summary>
protected internal override void AdjustSize() {

  if (((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0) && this.HandleAllocated()) {

    Borland.Vcl.Units.Windows.SetWindowPos(this.Handle, 0u, 0, 0, this.Width, this.Height, 0x16u);
    this.RequestAlign();
  }
}

// Aligns the controls now, or marks the alignment as needed while DisableAlign holds it.
internal void AlignControl(TControl AControl) {

  // Without a window, or while destroying, nothing is aligned or marked.
  if (!this.HandleAllocated() || ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) != 0)) {

    return;
  }
  // While DisableAlign calls are open, the need is only recorded; EnableAlign realigns once the
  // count returns to zero.
  if (this.FAlignLevel != 0) {

    this.FControlState = this.FControlState | TControlState.csAlignmentNeeded;
  }
  else {

    // The pass holds an align count itself, so realign requests made during it only set the mark.
    // That mark is cleared before EnableAlign, so no second pass follows.
    this.DisableAlign();
    try {

      TRect Rect = this.GetClientRect();
      this.AlignControls(AControl, ref Rect);
    }
    finally {
      this.FControlState = this.FControlState & ~TControlState.csAlignmentNeeded;
      this.EnableAlign();
    }
  }
}

/// <summary>
/// Lays out the children within Rect. The dock manager resets first. Then, if any child is aligned
/// or anchored, the padded rectangle goes through one DoAlign pass for each kind in turn: top,
/// bottom, left, right, client, custom, none. Each pass takes its space from what remains. Example:
/// a 300x200 client with a 30-high top child and a 50-wide left child places them at 0,0-300,30 and
/// 0,30-50,200, and a client child at 50,30-300,200.
/// </summary>
protected internal virtual void AlignControls(TControl AControl, ref TRect Rect) {

  AlignListState State = default(AlignListState);
  State.AControl = AControl;
  if (this.FDockSite && this.FUseDockManager && (this.FDockManager != null)) {

    this.FDockManager.ResetBounds(false);
  }
  if (AlignWork(this)) {

    this.AdjustClientRect(ref Rect);
    State.AlignList = new TList();
    try {

      DoAlign(ref Rect, this, ref State, TAlign.alTop);
      DoAlign(ref Rect, this, ref State, TAlign.alBottom);
      DoAlign(ref Rect, this, ref State, TAlign.alLeft);
      DoAlign(ref Rect, this, ref State, TAlign.alRight);
      DoAlign(ref Rect, this, ref State, TAlign.alClient);
      DoAlign(ref Rect, this, ref State, TAlign.alCustom);
      DoAlign(ref Rect, this, ref State, TAlign.alNone);
      this.ControlsAligned();
    }
    finally {
      State.AlignList.Free();
    }
  }
  // A showing control then applies its own size through AdjustSize, which calls RequestAlign.
  if (this.Showing) {

    this.AdjustSize();
  }
}

/// <summary>
/// Places one child. Controls with alNone, or whose Anchors differ from the default that
/// AnchorAlign gives their Align, are first positioned by anchors against the parent's size; alNone
/// stops there. The rest take their share of Rect according to Align and shrink it for the next
/// control.
/// </summary>
protected internal void ArrangeControl(TControl AControl, [In] TPoint ParentSize, TAlign AAlign, TAlignInfo AAlignInfo, ref TRect Rect, [DefaultParameterValue(false)] bool UpdateAnchorOrigin) {

  if ((AAlign == TAlign.alNone) || (AControl.Anchors != Borland.Vcl.Units.Controls.AnchorAlign[(int)AAlign])) {

    if ((AControl.FOriginalParentSize.X != 0) && (AControl.FOriginalParentSize.Y != 0)) {

      int Left = AControl.Margins.ControlLeft;
      int Top = AControl.Margins.ControlTop;
      int Width = AControl.Margins.ControlWidth;
      int Height = AControl.Margins.ControlHeight;
      // Anchored on both right and left, the width keeps the child's gap to the right edge;
      // anchored on the right only, the left position keeps it. Example: parent size 400 and rule
      // 350 give 450 once the parent grows to 500, still 50 from the edge.
      if ((AControl.Anchors & TAnchors.akRight) != 0) {

        if ((AControl.Anchors & TAnchors.akLeft) != 0) {

          Width = ParentSize.X - (AControl.FOriginalParentSize.X - AControl.FAnchorRules.X);
        }
        else {

          Left = ParentSize.X - (AControl.FOriginalParentSize.X - AControl.FAnchorRules.X);
        }
      }
      else if ((AControl.Anchors & TAnchors.akLeft) == 0) {

        // Anchored on neither side, the rule point scales with the parent and the control is
        // centred on it. Example: rule 200 with the parent going from 400 to 600 gives 300 - Width
        // / 2.
        Left = Borland.Vcl.Units.Windows.MulDiv(AControl.FAnchorRules.X, ParentSize.X, AControl.FOriginalParentSize.X) - Width / 2;
      }
      if ((AControl.Anchors & TAnchors.akBottom) != 0) {

        if ((AControl.Anchors & TAnchors.akTop) != 0) {

          Height = ParentSize.Y - (AControl.FOriginalParentSize.Y - AControl.FAnchorRules.Y);
        }
        else {

          Top = ParentSize.Y - (AControl.FOriginalParentSize.Y - AControl.FAnchorRules.Y);
        }
      }
      else if ((AControl.Anchors & TAnchors.akTop) == 0) {

        Top = Borland.Vcl.Units.Windows.MulDiv(AControl.FAnchorRules.Y, ParentSize.Y, AControl.FOriginalParentSize.Y) - Height / 2;
      }
      // With UpdateAnchorOrigin set, each anchored direction is recentred on the scaled anchor
      // origin.
      if (UpdateAnchorOrigin) {

        if ((AControl.Anchors & (TAnchors.akLeft | TAnchors.akRight)) != 0) {

          Left = Borland.Vcl.Units.Windows.MulDiv(AControl.FAnchorOrigin.X, ParentSize.X, AControl.FOriginalParentSize.X) - Width / 2;
        }
        if ((AControl.Anchors & (TAnchors.akTop | TAnchors.akBottom)) != 0) {

          Top = Borland.Vcl.Units.Windows.MulDiv(AControl.FAnchorOrigin.Y, ParentSize.Y, AControl.FOriginalParentSize.Y) - Height / 2;
        }
      }
      AControl.Margins.SetControlBounds(Left, Top, Width, Height, true);
    }
    if (AAlign == TAlign.alNone) {

      return;
    }
  }
  // alLeft, alRight and alCustom keep the control's own width; alTop, alBottom and alCustom keep
  // its own height. A negative remaining space also falls back to the control's own size.
  int NewWidth = Rect.Right - Rect.Left;
  if ((NewWidth < 0) || (AAlign == TAlign.alLeft) || (AAlign == TAlign.alRight) || (AAlign == TAlign.alCustom)) {

    NewWidth = AControl.Margins.ControlWidth;
  }
  int NewHeight = Rect.Bottom - Rect.Top;
  if ((NewHeight < 0) || (AAlign == TAlign.alTop) || (AAlign == TAlign.alBottom) || (AAlign == TAlign.alCustom)) {

    NewHeight = AControl.Margins.ControlHeight;
  }
  int NewLeft = Rect.Left;
  int NewTop = Rect.Top;
  switch (AAlign) {
    case TAlign.alTop:
      Rect.Top = Rect.Top + NewHeight;
      break;
    case TAlign.alBottom:
      Rect.Bottom = Rect.Bottom - NewHeight;
      NewTop = Rect.Bottom;
      break;
    case TAlign.alLeft:
      Rect.Left = Rect.Left + NewWidth;
      break;
    case TAlign.alRight:
      Rect.Right = Rect.Right - NewWidth;
      NewLeft = Rect.Right;
      break;
    case TAlign.alCustom:
      NewLeft = AControl.Left;
      NewTop = AControl.Top;
      this.CustomAlignPosition(AControl, ref NewLeft, ref NewTop, ref NewWidth, ref NewHeight, ref Rect, AAlignInfo);
      break;
  }
  // SetControlBounds may end with a different size than requested, so Rect is corrected by the
  // difference. Example: an alTop child given 30 that ends up 40 high moves Rect.Top down a
  // further 10.
  AControl.Margins.SetControlBounds(NewLeft, NewTop, NewWidth, NewHeight, true);
  if ((AControl.Margins.ControlWidth != NewWidth) || (AControl.Margins.ControlHeight != NewHeight)) {

    switch (AAlign) {
      case TAlign.alTop:
        Rect.Top = Rect.Top - (NewHeight - AControl.Margins.ControlHeight);
        break;
      case TAlign.alBottom:
        Rect.Bottom = Rect.Bottom + (NewHeight - AControl.Margins.ControlHeight);
        break;
      case TAlign.alLeft:
        Rect.Left = Rect.Left - (NewWidth - AControl.Margins.ControlWidth);
        break;
      case TAlign.alRight:
        Rect.Right = Rect.Right + (NewWidth - AControl.Margins.ControlWidth);
        break;
      // An alClient control that comes out larger or smaller moves the right and bottom edges of
      // the remaining space.
      case TAlign.alClient:
        Rect.Right = Rect.Right + (NewWidth - AControl.Margins.ControlWidth);
        Rect.Bottom = Rect.Bottom + (NewHeight - AControl.Margins.ControlHeight);
        break;
    }
  }
}

protected internal override bool CanResize(ref int NewWidth, ref int NewHeight) {

  bool Result = base.CanResize(ref NewWidth, ref NewHeight);
  return Result;
}

/// <summary>
/// Scales the children with aligning held off. While reading with sfDesignSize set, the stored
/// design size scales too. Example: M 120 and D 96 turn a design size of 400x300 into 500x375.
/// </summary>
protected internal override void ChangeScale(int M, int D) {

  this.DisableAlign();
  try {

    this.ScaleControls(M, D);
    if ((M != D) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) != 0) && ((this.ScalingFlags & TScalingFlags.sfDesignSize) != 0)) {

      this.FDesignSize.X = Borland.Vcl.Units.Windows.MulDiv(this.FDesignSize.X, M, D);
      this.FDesignSize.Y = Borland.Vcl.Units.Windows.MulDiv(this.FDesignSize.Y, M, D);
    }
    base.ChangeScale(M, D);
  }
  finally {
    this.EnableAlign();
  }
}

/// <summary>
/// The children's limits are folded in before the base class applies them.
/// </summary>
protected internal override void ConstrainedResize(ref int MinWidth, ref int MinHeight, ref int MaxWidth, ref int MaxHeight) {

  this.CalcConstraints(ref MinWidth, ref MinHeight, ref MaxWidth, ref MaxHeight);
  base.ConstrainedResize(ref MinWidth, ref MinHeight, ref MaxWidth, ref MaxHeight);
}

/// <summary>
/// Empty hook, called after all alignment passes have run.
/// </summary>
protected internal virtual void ControlsAligned() {
}

/// <summary>
/// Creates the default dock tree only when no manager exists and the control is a dock site using a
/// dock manager; otherwise it keeps FDockManager. A control that has a manager becomes
/// double-buffered.
/// </summary>
protected internal virtual IDockManager CreateDockManager() {

  IDockManager Result;
  if ((this.FDockManager == null) && this.DockSite && this.UseDockManager) {

    Result = Borland.Vcl.Units.Controls.DefaultDockTreeClass.CreateInstance(this) as TDockTree;
  }
  else
    Result = this.FDockManager;
  this.DoubleBuffered = this.DoubleBuffered || (Result != null);
  return Result;
}

/// <summary>
/// Creates the window, places it just below its next sibling's window in the parent, and refreshes
/// each child's anchor rules now that sizes are known. Does nothing if a window already exists.
/// </summary>
protected internal virtual void CreateHandle() {

  if (this.WindowHandle == 0) {

    this.CreateWnd();
    if (this.Parent != null) {

      Borland.Vcl.Units.Windows.SetWindowPos(this.WindowHandle, this.Parent.PrecedingWindow(this), 0, 0, 0, 0, 0x13u);
    }
    for (int I = 0; I < this.ControlCount; I++) {

      this.get_Controls(I).UpdateAnchorRules();
    }
  }
}

/// <summary>
/// Default window parameters. The caption comes from FText and the base style is 0x44000000. Extra
/// bits are added for containers, disabled run-time controls and tab stops. The bounds come from
/// the stored fields. The parent window is the VCL parent's handle (created on demand) or else
/// ParentWindow. The window procedure is the shared WindowProcDelegate, and the class name comes
/// from the control's class.
/// </summary>
protected internal virtual void CreateParams(ref TCreateParams Params) {

  Params.Caption = this.FText;
  Params.Style = 0x44000000u;
  this.AddBiDiModeExStyle(ref Params.ExStyle);
  if ((this.ControlStyle & TControlStyle.csAcceptsControls) != 0) {

    Params.Style = Params.Style | 0x02000000u;
    Params.ExStyle = Params.ExStyle | 0x10000u;
  }
  if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) && !this.Enabled) {

    Params.Style = Params.Style | 0x08000000u;
  }
  if (this.FTabStop) {

    Params.Style = Params.Style | 0x10000u;
  }
  Params.X = this.FLeft;
  Params.Y = this.FTop;
  Params.Width = this.FWidth;
  Params.Height = this.FHeight;
  if (this.Parent != null) {

    Params.WndParent = this.Parent.GetHandle();
  }
  else
    Params.WndParent = this.FParentWindow;
  Params.WindowClass.style = 11u;
  Params.WindowClass.hCursor = Borland.Vcl.Units.Windows.LoadCursor(0, 32512);
  Params.WindowClass.hIcon = 0;
  Params.WindowClass.hbrBackground = 0;
  Params.WindowClass.hInstance = Borland.Vcl.Units.WinUtils.HInstance();
  Params.WndProc = Borland.Vcl.Units.Controls.WindowProcDelegate;
  Params.WinClassName = TControl.ClassName(Borland.Delphi.Units.System.GetClassReference(this) as WinControlFactory);
}

void IWinControl.CreateParams(ref TCreateParams Params) {

  this.CreateParams(ref Params);
}

/// <summary>
/// For controls built on an existing window class, an empty name changes nothing. Otherwise the
/// class information is looked up in this module, then with instance 0, then once more with the
/// instance left by the failed lookup. The module instance is kept, and WndProc is cleared so
/// CreateWnd takes the class's own procedure as FDefWndProc. Some class style bits are cleared and
/// 3 is set.
/// </summary>
protected internal void CreateSubClass(ref TCreateParams Params, string ControlClassName) {

  if (Borland.Delphi.Units.System._StrCmp(ControlClassName, "") != 0) {

    int SaveInstance = Params.WindowClass.hInstance;
    if ((Borland.Vcl.Units.Windows.GetClassInfo(Borland.Vcl.Units.WinUtils.HInstance(), ControlClassName, out Params.WindowClass) == (Borland.Delphi.LongBool)0) && (Borland.Vcl.Units.Windows.GetClassInfo(0, ControlClassName, out Params.WindowClass) == (Borland.Delphi.LongBool)0)) {

      Borland.Vcl.Units.Windows.GetClassInfo(Params.WindowClass.hInstance, ControlClassName, out Params.WindowClass);
    }
    Params.WindowClass.hInstance = SaveInstance;
    Params.WndProc = null;
    Params.WindowClass.style = Params.WindowClass.style & ~0x40E0u | 3u;
  }
}

/// <summary>
/// The window is created with menu 0. The result may be 0, which CreateWnd checks.
/// </summary>
protected internal virtual void CreateWindowHandle([In] TCreateParams Params) {

  this.WindowHandle = Borland.Vcl.Units.Windows.CreateWindowEx(Params.ExStyle, Params.WinClassName, Params.Caption, Params.Style, Params.X, Params.Y, Params.Width, Params.Height, Params.WndParent, 0u, Params.WindowClass.hInstance, Params.Param);
}

/// <summary>
/// Turns CreateParams into a window. The class name is made unique to the AppDomain, a child-style
/// window must find a parent, and the default window procedure is chosen. The class is registered
/// once under that name with InitProcDelegate as its procedure, and the window is created while
/// CreationControl holds this control.
/// </summary>
protected internal virtual void CreateWnd() {

  TCreateParams Params = default(TCreateParams);
  this.CreateParams(ref Params);
  // Example: for a class name Foo and an AppDomain hash of 1234, the name becomes Foo.1234, so
  // each AppDomain registers its own class.
  Params.WinClassName = Borland.Vcl.Units.SysUtils.Format("%s.%d", new object[] { Params.WinClassName, ((object)System.AppDomain.CurrentDomain).GetHashCode() });
  // A window with the style bit that CreateParams sets needs a parent window. While the owner is
  // being read and is a windowed control, the owner's window is used; otherwise SParentRequired is
  // raised, naming the control.
  if ((Params.WndParent == 0) && ((Params.Style & 0x40000000u) != 0)) {

    System.ComponentModel.Component Owner = TComponentHelper.get_Owner(this);
    if ((Owner != null) && ((TComponentHelper.get_ComponentState(Owner) & TComponentState.csReading) != 0) && (Owner is TWinControl)) {

      Params.WndParent = (Owner as TWinControl).Handle;
    }
    else {

      throw EInvalidOperation.CreateFmt(EInvalidOperation.ExceptionClassReference.DefaultInstance, Borland.Delphi.Units.System._GetResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SParentRequired"), new object[] { this.Name });
    }
  }
  if (Params.WndProc != null) {

    this.FDefWndProc = Params.WndProc;
  }
  else
    this.FDefWndProc = Borland.Vcl.Units.Controls.IntPtrToWndProc(Params.WindowClass.lpfnWndProc);
  TWndClassInfo TempClass;
  // A class already registered under that name is reused.
  bool ClassRegistered = Borland.Vcl.Units.Windows.GetClassInfo(Params.WindowClass.hInstance, Params.WinClassName, out TempClass) != (Borland.Delphi.LongBool)0;
  if (!ClassRegistered) {

    tagWNDCLASS TempWndClass = Borland.Vcl.Units.Controls.WndClassFromWndClassInfo(Params.WindowClass);
    TempWndClass.lpfnWndProc = Borland.Vcl.Units.Controls.InitProcDelegate;
    TempWndClass.lpszClassName = Params.WinClassName;
    if (Borland.Vcl.Units.Windows.RegisterClass(ref TempWndClass) == 0) {

      Borland.Vcl.Units.SysUtils.RaiseLastOSError();
    }
  }
  // Static slot holding the control whose window is being created at that moment.
  Borland.Vcl.Units.Controls.CreationControl = this;
  this.CreateWindowHandle(Params);
  if (this.WindowHandle == 0) {

    Borland.Vcl.Units.SysUtils.RaiseLastOSError();
  }
  // For a window with that style bit, the window long at index -12 is set to the window handle if
  // it is still 0.
  if (((Borland.Vcl.Units.Windows.GetWindowLong(this.WindowHandle, -16) & 0x40000000) != 0) && (Borland.Vcl.Units.Windows.GetWindowLong(this.WindowHandle, -12) == 0)) {

    Borland.Vcl.Units.Windows.SetWindowLong(this.WindowHandle, -12, (int)this.WindowHandle);
  }
  // The window now holds the text, so FText is cleared until WMDestroy or DestroyWnd saves it
  // again.
  this.FText = null;
  this.UpdateBounds();
  // The new window gets the control's font; AutoSize controls then resize it.
  this.Perform(Borland.Vcl.Units.Messages.WM_SETFONT, (int)this.FFont.Handle, 1);
  if (this.AutoSize) {

    this.AdjustSize();
  }
}

/// <summary>
/// Without an OnAlignInsertBefore handler, alCustom controls keep their list order.
/// </summary>
protected internal virtual bool CustomAlignInsertBefore(TControl C1, TControl C2) {

  bool Result;
  if (this.FOnAlignInsertBefore != null) {

    Result = this.FOnAlignInsertBefore.Invoke(this, C1, C2);
  }
  else
    Result = false;
  return Result;
}

/// <summary>
/// Without a handler, ArrangeControl's values stand: the control's current Left, Top and size.
/// </summary>
protected internal virtual void CustomAlignPosition(TControl Control, ref int NewLeft, ref int NewTop, ref int NewWidth, ref int NewHeight, ref TRect AlignRect, TAlignInfo AlignInfo) {

  if (this.FOnAlignPosition != null) {

    this.FOnAlignPosition.Invoke(this, Control, ref NewLeft, ref NewTop, ref NewWidth, ref NewHeight, ref AlignRect, AlignInfo);
  }
}

/// <summary>
/// DesignSize is written only when DoWriteDesignSize finds it needed.
/// </summary>
protected internal override void DefineProperties(TFiler Filer) {

  ComponentFilerState State = default(ComponentFilerState);
  State.Filer = Filer;
  base.DefineProperties(State.Filer);
  State.Filer.DefineProperty("DesignSize", new TReaderProc(ReadDesignSize), new TWriterProc(WriteDesignSize), DoWriteDesignSize(this, ref State));
}

/// <summary>
/// Destroys windows bottom-up. Windowed children go first, then any remaining child windows of this
/// window that belong to VCL controls, through ButtonHost with the recreating flag passed on. This
/// window goes last.
/// </summary>
protected internal virtual void DestroyHandle() {

  if (this.WindowHandle != 0) {

    if (this.FWinControls != null) {

      for (int i = 0; i < this.FWinControls.Count; i++) {

        (this.FWinControls.get_Items(i) as TWinControl).DestroyHandle();
      }
    }
    ButtonHost Locals = new ButtonHost();
    Locals.FParent = this.WindowHandle;
    Borland.Vcl.Units.Windows.EnumChildWindows(this.WindowHandle, new TFNWndEnumProc(Locals.DestroyChildWindow), ((this.ControlState & TControlState.csRecreating) != 0) ? 1 : 0);
    this.DestroyWnd();
  }
}

/// <summary>
/// Saves the text while the window can still provide it, frees cached device contexts, then
/// destroys the window.
/// </summary>
protected internal virtual void DestroyWnd() {

  if (Borland.Delphi.Units.System._StrCmp(this.FText, null) == 0) {

    this.FText = this.GetText();
  }
  Borland.Vcl.Units.Controls.FreeDeviceContexts();
  this.DestroyWindowHandle();
}

/// <summary>
/// csDestroyingHandle is set during DestroyWindow so WMWindowPosChanged does not read bounds from
/// the dying window. If DestroyWindow fails, an OS error is raised after the flag is cleared, and
/// the final reset of WindowHandle is skipped.
/// </summary>
protected internal virtual void DestroyWindowHandle() {

  this.FControlState = this.FControlState | TControlState.csDestroyingHandle;
  try {

    if (Borland.Vcl.Units.Windows.DestroyWindow(this.WindowHandle) == (Borland.Delphi.LongBool)0) {

      Borland.Vcl.Units.SysUtils.RaiseLastOSError();
    }
  }
  finally {
    this.FControlState = this.FControlState & ~TControlState.csDestroyingHandle;
  }
  this.WindowHandle = 0;
}

/// <summary>
/// Docking makes this control the client's parent; the rectangle is not used here.
/// </summary>
protected internal virtual void DoAddDockClient(TControl Client, [In] TRect ARect) {

  Client.Parent = this;
}

/// <summary>
/// The dock rectangle is positioned before OnDockOver decides whether to accept.
/// </summary>
protected internal virtual void DockOver(TDragDockObject Source, int X, int Y, TDragState State, ref bool Accept) {

  this.PositionDockRect(Source);
  this.DoDockOver(Source, X, Y, State, ref Accept);
}

protected internal virtual bool DockReplaceDockClient(TControl Client, TWinControl NewDockSite, TControl DropControl, TAlign ControlSide, TControl ReplacementClient) {

  bool Result = false;
  return Result;
}

protected internal virtual void DoDockOver(TDragDockObject Source, int X, int Y, TDragState State, ref bool Accept) {

  if (this.FOnDockOver != null) {

    this.FOnDockOver.Invoke(this, Source, X, Y, State, ref Accept);
  }
}

protected internal virtual void DoEnter() {

  if (this.FOnEnter != null) {

    this.FOnEnter.Invoke(this);
  }
}

protected internal virtual void DoExit() {

  if (this.FOnExit != null) {

    this.FOnExit.Invoke(this);
  }
}

/// <summary>
/// Mirrors the children across the client width, but only those with the same owner as this
/// control. Example: with ClientWidth 300, a child at Left 20 that is 50 wide moves to 230. Once
/// all have moved, each moved child gets CM_ALLCHILDRENFLIPPED.
/// </summary>
protected internal virtual void DoFlipChildren() {

  TList List = new TList();
  try {

    int NewLeft = this.ClientWidth;
    for (int i = 0; i < this.ControlCount; i++) {

      TControl C = this.get_Controls(i);
      if (object.Equals(TComponentHelper.get_Owner(C), TComponentHelper.get_Owner(this))) {

        List.Add(this.get_Controls(i));
        C.Left = NewLeft - C.Width - C.Left;
      }
    }
    for (int i = 0; i < List.Count; i++) {

      (List.get_Items(i) as TControl).Perform(Borland.Vcl.Units.Messages.CM_ALLCHILDRENFLIPPED, 0, 0);
    }
  }
  finally {
    List.Free();
  }
}

/// <summary>
/// The nearest parent form, if it is not this control, sees the key first when KeyPreview is on. If
/// that form sits inside another form, the outer form may preview the key too. Then OnKeyDown may
/// clear the key. True means consumed, so the window does not see the key.
/// </summary>
protected internal bool DoKeyDown(ref TWMKey Message) {

  TCustomForm Form = Borland.Vcl.Units.Forms.GetParentForm(this, false);
  if ((Form != null) && !object.Equals(Form, this)) {

    if (Form.KeyPreview && Form.DoKeyDown(ref Message)) {

      return true;
    }
    if (Form.Parent != null) {

      TCustomForm ParentForm = Borland.Vcl.Units.Forms.GetParentForm(Form, true);
      if ((ParentForm != null) && !object.Equals(ParentForm, Form) && ParentForm.KeyPreview && ParentForm.DoKeyDown(ref Message)) {

        return true;
      }
    }
  }
  TShiftState Shift = Borland.Vcl.Units.Forms.KeyDataToShiftState(Message.KeyData);
  if ((this.ControlStyle & TControlStyle.csNoStdEvents) == 0) {

    ushort CharCode = Message.CharCode;
    this.KeyDown(ref CharCode, Shift);
    Message.CharCode = CharCode;
    if (CharCode == 0) {

      return true;
    }
  }
  return false;
}

/// <summary>
/// Works like DoKeyDown, except that only the top parent form previews, and OnKeyPress sees the key
/// as a character.
/// </summary>
protected internal bool DoKeyPress(ref TWMKey Message) {

  TCustomForm Form = Borland.Vcl.Units.Forms.GetParentForm(this, true);
  if ((Form == null) || object.Equals(Form, this) || !Form.KeyPreview || !Form.DoKeyPress(ref Message)) {

    if ((this.ControlStyle & TControlStyle.csNoStdEvents) == 0) {

      char CharCode = (char)Message.CharCode;
      this.KeyPress(ref CharCode);
      Message.CharCode = (ushort)CharCode;
      if (Message.CharCode == 0) {

        return true;
      }
    }
    return false;
  }
  return true;
}

protected internal bool DoKeyUp(ref TWMKey Message) {

  TCustomForm Form = Borland.Vcl.Units.Forms.GetParentForm(this, true);
  if ((Form == null) || object.Equals(Form, this) || !Form.KeyPreview || !Form.DoKeyUp(ref Message)) {

    TShiftState Shift = Borland.Vcl.Units.Forms.KeyDataToShiftState(Message.KeyData);
    if ((this.ControlStyle & TControlStyle.csNoStdEvents) == 0) {

      ushort CharCode = Message.CharCode;
      this.KeyUp(ref CharCode, Shift);
      Message.CharCode = CharCode;
      if (CharCode == 0) {

        return true;
      }
    }
    return false;
  }
  return true;
}

/// <summary>
/// The parent is told with WParam 2 and this control's index among its windowed children.
/// </summary>
protected internal override void DoMouseEnter() {

  this.FParent.Perform(Borland.Vcl.Units.Messages.CM_MOUSEENTER, 2, this.FParent.FWinControls.IndexOf(this));
}

protected internal override void DoMouseLeave() {

  this.FParent.Perform(Borland.Vcl.Units.Messages.CM_MOUSELEAVE, 2, this.FParent.FWinControls.IndexOf(this));
}

/// <summary>
/// Empty hook for removing a dock client.
/// </summary>
protected internal virtual void DoRemoveDockClient(TControl Client) {
}

/// <summary>
/// OnUnDock may veto by clearing the result; otherwise UndockClient decides.
/// </summary>
protected internal virtual bool DoUnDock(TWinControl NewTarget, TControl Client) {

  bool Result = true;
  if (this.FOnUnDock != null) {

    this.FOnUnDock.Invoke(this, Client, NewTarget, ref Result);
  }
  if (Result) {

    Result = this.UndockClient(NewTarget, Client);
  }
  return Result;
}

/// <summary>
/// Walks the flattened tab order of all windowed descendants starting from CurControl, wrapping
/// round, and returns the first control that can take focus and passes the tab-stop and parent
/// tests. A CurControl missing from the list starts the walk at the first control going forward, or
/// the last going backward. The start control is tried last, so a single focusable control finds
/// itself. Null means none qualified.
/// </summary>
protected internal TWinControl FindNextControl(TWinControl CurControl, bool GoForward, bool CheckTabStop, bool CheckParent) {

  TWinControl Result = null;
  TList TabList = new TList();
  try {

    this.GetTabOrderList(TabList);
    if (TabList.Count > 0) {

      int D = TabList.IndexOf(CurControl);
      if (D == -1) {

        if (GoForward) {

          D = TabList.Count - 1;
        }
        else {

          D = 0;
        }
      }
      int I = D;
      do {

        if (GoForward) {

          I = I + 1;
          if (I == TabList.Count) {

            I = 0;
          }
        }
        else {

          if (I == 0) {

            I = TabList.Count;
          }
          I = I - 1;
        }
        CurControl = TabList.get_Items(I) as TWinControl;
        if (CurControl.CanFocus()) {

          if (!CheckTabStop || CurControl.TabStop) {

            if (!CheckParent || object.Equals(CurControl.Parent, this)) {

              Result = CurControl;
            }
          }
        }
      } while ((Result == null) && (I != D));
    }
  }
  finally {
    TabList.Free();
  }
  return Result;
}

/// <summary>
/// After reading, puts each windowed child at the tab position it was read with. Positions outside
/// 0 to Count-1, including the default -1, are ignored. When two children share a number, the later
/// one in FWinControls takes the slot and the other keeps its place. Positions are applied from 0
/// upward.
/// </summary>
protected internal void FixupTabList() {

  if (this.FWinControls != null) {

    TList TabOrderList = new TList();
    try {

      int Count = this.FWinControls.Count;
      TabOrderList.Count = Count;
      for (int I = 0; I < Count; I++) {

        TWinControl C = this.FWinControls.get_Items(I) as TWinControl;
        int TabOrder = C.FTabOrder;
        if ((TabOrder >= 0) && (TabOrder < Count)) {

          TabOrderList.set_Items(TabOrder, C);
        }
      }
      for (int I = 0; I < Count; I++) {

        TWinControl ControlAtTabPos = TabOrderList.get_Items(I) as TWinControl;
        if (ControlAtTabPos != null) {

          ControlAtTabPos.UpdateTabOrder((TTabOrder)(short)I);
        }
      }
    }
    finally {
      TabOrderList.Free();
    }
  }
}

protected internal override TControlActionLink.ActionLinkClassRef GetActionLinkClass() {

  TControlActionLink.ActionLinkClassRef Result = TWinControlActionLink.WinControlActionLinkFactory.DefaultInstance;
  return Result;
}

/// <summary>
/// Returns the client area's top-left in screen coordinates; a window is created if needed.
/// </summary>
protected internal override TPoint GetClientOrigin() {

  TPoint Result;
  Result.X = 0;
  Result.Y = 0;
  Borland.Vcl.Units.Windows.ClientToScreen(this.Handle, ref Result);
  return Result;
}

/// <summary>
/// Read from the window, so the rectangle always starts at 0,0; a window is created if needed.
/// </summary>
protected internal override TRect GetClientRect() {

  TRect Result;
  Borland.Vcl.Units.Windows.GetClientRect(this.Handle, out Result);
  return Result;
}

/// <summary>
/// Bounding box of the visible children's outer rectangles. With no such child the result is
/// MaxValue, MaxValue, 0, 0.
/// </summary>
protected internal virtual TRect GetControlExtents() {

  TRect R = Borland.Vcl.Units.Types.Rect(int.MaxValue, int.MaxValue, 0, 0);
  for (int I = 0; I < this.ControlCount; I++) {

    TControl C = this.get_Controls(I);
    if (C.Visible || (((TComponentHelper.get_ComponentState(C) & TComponentState.csDesigning) != 0) && ((C.ControlStyle & TControlStyle.csNoDesignVisible) == 0))) {

      if (C.Margins.ControlLeft < R.Left) {

        R.Left = C.Margins.ControlLeft;
      }
      if (C.Margins.ControlTop < R.Top) {

        R.Top = C.Margins.ControlTop;
      }
      if ((C.Margins.ControlLeft + C.Margins.ControlWidth) > R.Right) {

        R.Right = C.Margins.ControlLeft + C.Margins.ControlWidth;
      }
      if ((C.Margins.ControlTop + C.Margins.ControlHeight) > R.Bottom) {

        R.Bottom = C.Margins.ControlTop + C.Margins.ControlHeight;
      }
    }
  }
  return R;
}

/// <summary>
/// The window handle comes back through the wrapper that the other overload fills.
/// </summary>
[return: HDC]
protected internal override uint GetDeviceContext([HWND] ref uint WindowHandle) {

  THwndWrapper Wrapper = default(THwndWrapper);
  uint Result = this.GetDeviceContext(ref Wrapper);
  WindowHandle = Wrapper.Handle;
  return Result;
}

/// <summary>
/// Design-time controls use GetDCEx with flags 18. A zero DC raises EOutOfResources. The wrapper
/// handed back is this control's own FHandle.
/// </summary>
[return: HDC]
protected internal override uint GetDeviceContext(ref THwndWrapper WindowHandle) {

  uint Result;
  if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) {

    Result = Borland.Vcl.Units.Windows.GetDCEx(this.Handle, 0u, 18u);
  }
  else
    Result = Borland.Vcl.Units.Windows.GetDC(this.Handle);
  if (Result == 0) {

    throw new EOutOfResources(Borland.Delphi.Units.System._GetResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SWindowDCError"));
  }
  WindowHandle = this.FHandle;
  return Result;
}

[return: HWND]
protected internal uint GetParentHandle() {

  uint Result;
  if (this.Parent != null) {

    Result = this.Parent.Handle;
  }
  else
    Result = this.ParentWindow;
  return Result;
}

/// <summary>
/// The influence area is the window rectangle grown by 10 on each side. Example: a 200x100 window
/// gives a 220x120 area. OnGetSiteInfo may change the area or refuse the dock.
/// </summary>
protected internal virtual void GetSiteInfo(TControl Client, ref TRect InfluenceRect, TPoint MousePos, ref bool CanDock) {

  Borland.Vcl.Units.Windows.GetWindowRect(this.Handle, out InfluenceRect);
  Borland.Vcl.Units.Windows.InflateRect(ref InfluenceRect, 10, 10);
  if (this.FOnGetSiteInfo != null) {

    this.FOnGetSiteInfo.Invoke(this, Client, ref InfluenceRect, MousePos, ref CanDock);
  }
}

/// <summary>
/// At the top of the parent chain, uses the host window if one is set and that control's own window
/// otherwise.
/// </summary>
[return: HWND]
protected internal uint GetTopParentHandle() {

  TWinControl Form = this;
  while (Form.Parent != null) {

    Form = Form.Parent;
  }
  uint Result = Form.ParentWindow;
  if (Result == 0) {

    Result = Form.Handle;
  }
  return Result;
}

/// <summary>
/// Finds the nearest control in the chain, starting with this one, that has a host dock site, or
/// else the top parent. It sends that control 45382 through SendDockNotification, with a GCHandle
/// to this control and the focus flag. The handle is valid only during the call and is freed right
/// after.
/// </summary>
protected internal void InvalidateDockHostSite(bool FocusLost) {

  TControl Control = this;
  TWinControl Parent = this.Parent;
  while ((Control.HostDockSite == null) && (Parent != null)) {

    Control = Parent;
    Parent = Parent.Parent;
  }
  if (Control != null) {

    System.Runtime.InteropServices.GCHandle SelfHandle = System.Runtime.InteropServices.GCHandle.Alloc(this);
    try {

      Control.SendDockNotification(45382u, (int)(System.IntPtr)SelfHandle, FocusLost ? 1 : 0);
    }
    finally {
      SelfHandle.Free();
    }
  }
}

/// <summary>
/// When this window holds the mouse capture, the captured graphic child gets the message, provided
/// it is a child of this control. Otherwise the graphic child at the point gets it. Coordinates are
/// made relative to that child. Example: a click at 120,40 on a child at 100,30 arrives as 20,10.
/// True means a child took the message.
/// </summary>
protected internal bool IsControlMouseMsg(ref TWMMouse Message) {

  TControl Control;
  if (Borland.Vcl.Units.Windows.GetCapture() == this.Handle) {

    if ((Borland.Vcl.Units.Controls.CaptureControl != null) && object.Equals(Borland.Vcl.Units.Controls.CaptureControl.Parent, this)) {

      Control = Borland.Vcl.Units.Controls.CaptureControl;
    }
    else
      Control = null;
  }
  else {

    TSmallPoint Pos = Message.Pos;
    TPoint Pt;
    Pt.X = Pos.X;
    Pt.Y = Pos.Y;
    Control = this.ControlAtPos(Pt, false, false, false);
  }
  bool Result = false;
  if (Control != null) {

    TPoint P;
    P.X = Message.XPos - Control.Left;
    P.Y = Message.YPos - Control.Top;
    Message.Result = Control.Perform((uint)Message.Msg, Message.Keys, Borland.Vcl.Units.WinUtils.PointToLParam(P));
    Result = true;
  }
  return Result;
}

/// <summary>
/// Builds a CM_MOUSEACTIVATE for the control under the last message's screen position, or for
/// Control when given. The record holds the point relative to that control (client coordinates when
/// it is this control), the hit test, the top-level window, the button by mouse message, and the
/// shift state from the keyboard. The control's answer becomes the Result. False means no control
/// was found.
/// </summary>
protected internal bool IsControlActivateMsg(ref TWMMouseActivate Message, [DefaultParameterValue(null)] TControl Control) {

  TMouseActivateRec MA = default(TMouseActivateRec);
  byte[] StateArray = new byte[256];
  TSmallPoint P = TSmallPoint.Create(Borland.Vcl.Units.Windows.GetMessagePos());
  TPoint ScreenPt;
  ScreenPt.X = P.X;
  ScreenPt.Y = P.Y;
  TPoint AskPt = this.ScreenToClient(ScreenPt);
  if (Control == null) {

    Control = this.ControlAtPos(AskPt, false, false, false);
  }
  bool Result;
  if (Control != null) {

    if (!object.Equals(Control, this)) {

      MA.MousePos.X = AskPt.X - Control.Left;
      MA.MousePos.Y = AskPt.Y - Control.Top;
    }
    else
      MA.MousePos = AskPt;
    MA.HitTest = Message.HitTestCode;
    MA.TopLevel = Message.TopLevel;
    switch (Message.MouseMsg) {
      case 164:
      case 165:
      case Borland.Vcl.Units.Messages.WM_RBUTTONDOWN:
      case Borland.Vcl.Units.Messages.WM_RBUTTONUP:
        MA.Button = TMouseButton.mbRight;
        break;
      case 167:
      case 168:
      case Borland.Vcl.Units.Messages.WM_MBUTTONDOWN:
      case Borland.Vcl.Units.Messages.WM_MBUTTONUP:
        MA.Button = TMouseButton.mbMiddle;
        break;
      default:
        MA.Button = TMouseButton.mbLeft;
        break;
    }
    Borland.Vcl.Units.Windows.GetKeyboardState(StateArray);
    MA.ShiftState = Borland.Vcl.Units.Forms.KeyboardStateToShiftState(StateArray);
    TCMMouseActivate Msg = new TCMMouseActivate();
    Msg.Msg = 45131u;
    Msg.MouseActivateRec = MA;
    Message.Result = Control.Perform(Borland.Vcl.Units.Controls.CM_MOUSEACTIVATE, (TCMObjectMsg)Msg);
    Result = true;
  }
  else
    Result = false;
  return Result;
}

/// <summary>
/// Fires OnKeyDown. A handler that clears Key consumes it, and DoKeyDown reports that.
/// </summary>
protected internal virtual void KeyDown(ref ushort Key, TShiftState Shift) {

  if (this.FOnKeyDown != null) {

    this.FOnKeyDown.Invoke(this, ref Key, Shift);
  }
}

protected internal virtual void KeyUp(ref ushort Key, TShiftState Shift) {

  if (this.FOnKeyUp != null) {

    this.FOnKeyUp.Invoke(this, ref Key, Shift);
  }
}

/// <summary>
/// Fires OnKeyPress. A handler that sets Key to #0 consumes it.
/// </summary>
protected internal virtual void KeyPress(ref char Key) {

  if (this.FOnKeyPress != null) {

    this.FOnKeyPress.Invoke(this, ref Key);
  }
}

/// <summary>
/// Entry point for every message to the window, reached through the object instance made in the
/// constructor. Cached DCs are freed after each message. Any exception goes to
/// Application.HandleException instead of back into Windows, with LastException set for the
/// duration of that call.
/// </summary>
protected internal void MainWndProc(ref TMessage Message) {

  try {

    try {

      this.get_WindowProc().Invoke(ref Message);
    }
    finally {
      Borland.Vcl.Units.Controls.FreeDeviceContexts();
      Borland.Vcl.Units.Graphics.FreeMemoryContexts();
    }
  }
  catch (System.Exception TheException) {

    Borland.Delphi.Units.System.LastException = TheException is RuntimeWrappedException ? ((RuntimeWrappedException)TheException).WrappedException : TheException;
    Borland.Vcl.Units.Forms.Application.HandleException(this);
    Borland.Delphi.Units.System.LastException = null;
  }
}

/// <summary>
/// Clears FMouseControl when that component is removed, pairing with the FreeNotification that
/// WndProc registers.
/// </summary>
protected internal override void Notification(System.ComponentModel.Component AComponent, TOperation Operation) {

  base.Notification(AComponent, Operation);
  if (object.Equals(AComponent, this.FMouseControl) && (Operation == TOperation.opRemove)) {

    this.FMouseControl = null;
  }
}

/// <summary>
/// Sends a parameterless message to each child in turn, stopping at the first nonzero Result.
/// </summary>
protected internal void NotifyControls(ushort Msg) {

  TMessage Message = new TMessage((uint)Msg, 0, 0);
  Message.Result = 0;
  object BoxedMessage = Message;
  this.Broadcast(ref BoxedMessage);
  Message = BoxedMessage as TMessage;
}

/// <summary>
/// Paints into the given DC, or begins painting when none is given. Opaque visible graphic children
/// are cut from the clip region so the window background is not drawn under them. PaintWindow then
/// paints unless an exclusion returned 1, and PaintControls paints the children. EndPaint runs only
/// when BeginPaint was used.
/// </summary>
protected internal void PaintHandler(ref TWMPaint Message) {

  tagPAINTSTRUCT PS = default(tagPAINTSTRUCT);
  PS.__Initialize__();
  uint DC = Message.DC;
  if (DC == 0) {

    DC = Borland.Vcl.Units.Windows.BeginPaint(this.Handle, out PS);
  }
  try {

    if (this.FControls == null) {

      this.PaintWindow(DC);
    }
    else {

      int SaveIndex = Borland.Vcl.Units.Windows.SaveDC(DC);
      try {

        int ClipState = 2;
        for (int i = 0; i < this.FControls.Count; i++) {

          TControl Control = this.FControls.get_Items(i) as TControl;
          bool Designing = (TComponentHelper.get_ComponentState(Control) & TComponentState.csDesigning) != 0;
          bool DesignerHide = (Control.ControlState & TControlState.csDesignerHide) != 0;
          if ((Control.Visible && (!Designing || !DesignerHide)) || (Designing && !DesignerHide && ((Control.ControlStyle & TControlStyle.csNoDesignVisible) == 0))) {

            if ((Control.ControlStyle & TControlStyle.csOpaque) != 0) {

              ClipState = Borland.Vcl.Units.Windows.ExcludeClipRect(DC, Control.Left, Control.Top, Control.Left + Control.Width, Control.Top + Control.Height);
              if (ClipState == 1) {

                break;
              }
            }
          }
        }
        if (ClipState != 1) {

          this.PaintWindow(DC);
        }
      }
      finally {
        Borland.Vcl.Units.Windows.RestoreDC(DC, SaveIndex);
      }
    }
    this.PaintControls(DC, null);
  }
  finally {
    if (Message.DC == 0) {

      Borland.Vcl.Units.Windows.EndPaint(this.Handle, ref PS);
    }
  }
}

// Paints the graphic controls from First on, each at its place and clipped to it, then the 3-D
// frames of the framed windowed controls.
protected internal void PaintControls([HDC] uint DC, TControl First) {

  // The dock manager paints the site before any child.
  if (this.FDockSite && this.FUseDockManager && (this.FDockManager != null)) {

    this.FDockManager.PaintSite(DC);
  }
  if (this.FControls != null) {

    // Passing First repaints only the controls from First onward in list order; a First not in the
    // list means all of them.
    int I = 0;
    if (First != null) {

      I = this.FControls.IndexOf(First);
      if (I < 0) {

        I = 0;
      }
    }
    int Count = this.FControls.Count;
    while (I < Count) {

      TControl Control = this.FControls.get_Items(I) as TControl;
      bool Designing = (TComponentHelper.get_ComponentState(Control) & TComponentState.csDesigning) != 0;
      bool DesignerHide = (Control.ControlState & TControlState.csDesignerHide) != 0;
      TRect R = Borland.Vcl.Units.Types.Rect(Control.Left, Control.Top, Control.Left + Control.Width, Control.Top + Control.Height);
      // A child is painted only if it counts as visible and its rectangle meets the DC's clip
      // region.
      if (((Control.Visible && (!Designing || !DesignerHide)) || (Designing && !DesignerHide && ((Control.ControlStyle & TControlStyle.csNoDesignVisible) == 0))) && (Borland.Vcl.Units.Windows.RectVisible(DC, ref R) != (Borland.Delphi.LongBool)0)) {

        // csPaintCopy passes down so the child paints as a copy too; it is removed from the child
        // again afterwards.
        if ((this.ControlState & TControlState.csPaintCopy) != 0) {

          Control.FControlState = Control.FControlState | TControlState.csPaintCopy;
        }
        // The DC origin moves to the child's top-left and clipping is limited to its size, so the
        // child paints at 0,0. The DC state is restored after each child.
        int SaveIndex = Borland.Vcl.Units.Windows.SaveDC(DC);
        Borland.Vcl.Units.Controls.MoveWindowOrg(DC, Control.Left, Control.Top);
        Borland.Vcl.Units.Windows.IntersectClipRect(DC, 0, 0, Control.Width, Control.Height);
        Control.Perform(Borland.Vcl.Units.Messages.WM_PAINT, (int)DC, 0);
        Borland.Vcl.Units.Windows.RestoreDC(DC, SaveIndex);
        Control.FControlState = Control.FControlState & ~TControlState.csPaintCopy;
      }
      I++;
    }
  }
  if (this.FWinControls != null) {

    for (int I = 0; I < this.FWinControls.Count; I++) {

      TWinControl Control = this.FWinControls.get_Items(I) as TWinControl;
      // Ctl3D framed windowed children get a two-colour frame: a shadow starting at Left-1,Top-1
      // and a highlight ending at Left+Width+1,Top+Height+1. Each brush is deleted after use.
      if (Control.FCtl3D && ((Control.ControlStyle & TControlStyle.csFramed) != 0) && (Control.Visible || (((TComponentHelper.get_ComponentState(Control) & TComponentState.csDesigning) != 0) && ((Control.ControlStyle & TControlStyle.csNoDesignVisible) == 0)))) {

        uint FrameBrush = Borland.Vcl.Units.Windows.CreateSolidBrush((uint)Borland.Vcl.Units.Graphics.ColorToRGB(TColor.clBtnShadow));
        TRect R = Borland.Vcl.Units.Types.Rect(Control.Left - 1, Control.Top - 1, Control.Left + Control.Width, Control.Top + Control.Height);
        Borland.Vcl.Units.Windows.FrameRect(DC, ref R, FrameBrush);
        Borland.Vcl.Units.Windows.DeleteObject(FrameBrush);
        FrameBrush = Borland.Vcl.Units.Windows.CreateSolidBrush((uint)Borland.Vcl.Units.Graphics.ColorToRGB(TColor.clBtnHighlight));
        R = Borland.Vcl.Units.Types.Rect(Control.Left, Control.Top, Control.Left + Control.Width + 1, Control.Top + Control.Height + 1);
        Borland.Vcl.Units.Windows.FrameRect(DC, ref R, FrameBrush);
        Borland.Vcl.Units.Windows.DeleteObject(FrameBrush);
      }
    }
  }
}

/// <summary>
/// Default painting: message 15, with the DC in WParam, goes to DefaultHandler.
/// </summary>
protected internal virtual void PaintWindow([HDC] uint DC) {

  TMessage Message = new TMessage(15u, (int)DC, 0);
  object DefMsg = Message;
  this.DefaultHandler(ref DefMsg);
  Message = DefMsg as TMessage;
}

/// <summary>
/// Children are asked from last to first. In the foreground case the loop stops as soon as any
/// control has realized a palette.
/// </summary>
protected internal override bool PaletteChanged(bool Foreground) {

  bool Result = base.PaletteChanged(Foreground);
  if (this.Visible) {

    for (int i = this.ControlCount - 1; i >= 0; i--) {

      if (Foreground & Result) {

        break;
      }
      Result = this.get_Controls(i).PaletteChanged(Foreground) | Result;
    }
  }
  return Result;
}

/// <summary>
/// Reading with aligning held off means one realign at the end. Then the tab order that was read is
/// applied, inherited Ctl3D is refreshed (0xb011 is 45073), and the window is shown if due.
/// </summary>
protected internal override void ReadState(TReader Reader) {

  this.DisableAlign();
  try {

    base.ReadState(Reader);
  }
  finally {
    this.EnableAlign();
  }
  this.FixupTabList();
  if (this.FParent != null) {

    this.Perform(0xb011u, 0, 0);
  }
  this.UpdateControlState();
}

/// <summary>
/// Acts only when a window exists; without one, the next creation uses the current settings anyway.
/// </summary>
protected internal void RecreateWnd() {

  if (this.WindowHandle != 0) {

    this.Perform(Borland.Vcl.Units.Messages.CM_RECREATEWND, 0, 0);
  }
}

/// <summary>
/// Looks up the docked control by name among the owner's components.
/// </summary>
protected internal virtual void ReloadDockedControl([In] string AControlName, ref TControl AControl) {

  AControl = (TControl)(object)TComponentHelper.FindComponent(TComponentHelper.get_Owner(this), AControlName);
}

/// <summary>
/// In Far East locales, a control with its own IME that differs from the screen's default switches
/// back to the default layout, and a control that disabled the IME enables it again.
/// </summary>
protected internal void ResetIme() {

  if (Borland.Vcl.Units.SysUtils.SysLocale.FarEast) {

    if (Borland.Delphi.Units.System._StrCmp(this.FImeName, "") != 0) {

      Borland.Delphi.AnsiString ImeName;
      ImeName.Data = Borland.Delphi.Units.System._StrToStringA(this.FImeName);
      Borland.Delphi.AnsiString DefaultIme;
      DefaultIme.Data = Borland.Delphi.Units.System._StrToStringA(Borland.Vcl.Units.Forms.Screen.DefaultIme);
      // The names are compared without regard to case; Len holds that comparison, nonzero when the
      // names differ.
      int Len = Borland.Vcl.Units.SysUtils.WideCompareText(Borland.Delphi.Units.System._StrFromStringA(ImeName.Data), Borland.Delphi.Units.System._StrFromStringA(DefaultIme.Data));
      if (Len != 0) {

        Borland.Vcl.Units.Windows.ActivateKeyboardLayout(Borland.Vcl.Units.Forms.Screen.DefaultKbLayout, 1u);
      }
    }
    if (this.FImeMode == TImeMode.imDisable) {

      Borland.Vcl.Units.Controls.Win32NLSEnableIME(this.Handle, true);
    }
  }
}

/// <summary>
/// Only during composition: the IME is notified with Action through the control's input context,
/// which is then released. Returns true when the notice was sent.
/// </summary>
protected internal bool ResetImeComposition(uint Action) {

  bool Result = false;
  if (this.FInImeComposition) {

    int Context = Borland.Vcl.Units.Controls.Imm32GetContext(this.Handle);
    if (Context != 0) {

      Result = Borland.Vcl.Units.Controls.Imm32NotifyIME(Context, 21u, Action, 0u);
      Borland.Vcl.Units.Controls.Imm32ReleaseContext(this.Handle, Context);
    }
  }
  return Result;
}

protected internal void ScaleControls(int M, int D) {

  for (int i = 0; i < this.ControlCount; i++) {

    this.get_Controls(i).ChangeScale(M, D);
  }
}

/// <summary>
/// Through the parent form, focuses the first control in tab order that can take focus, preferring
/// tab stops. Without a form nothing happens.
/// </summary>
protected internal void SelectFirst() {

  TCustomForm Form = Borland.Vcl.Units.Forms.GetParentForm(this, true);
  if (Form != null) {

    TWinControl Control = this.FindNextControl(null, true, true, false);
    if (Control == null) {

      Control = this.FindNextControl(null, true, false, false);
    }
    if (Control != null) {

      Form.ActiveControl = Control;
    }
  }
}

/// <summary>
/// Moves focus to the next qualifying control. When tab stops are not required, only direct
/// children count.
/// </summary>
protected internal void SelectNext(TWinControl CurControl, bool GoForward, bool CheckTabStop) {

  CurControl = this.FindNextControl(CurControl, GoForward, CheckTabStop, !CheckTabStop);
  if (CurControl != null) {

    CurControl.SetFocus();
  }
}

void IWinControl.SelectNext(TWinControl CurControl, bool GoForward, bool CheckTabStop) {

  this.SelectNext(CurControl, GoForward, CheckTabStop);
}

/// <summary>
/// The streaming order becomes the child's z-order position.
/// </summary>
protected internal override void SetChildOrder(System.ComponentModel.Component Child, int Order) {

  if (Child is TWinControl) {

    (Child as TWinControl).SetZOrderPosition(Order);
  }
  else if (Child is TControl) {

    (Child as TControl).SetZOrderPosition(Order);
  }
}

/// <summary>
/// In Far East locales, when the control's IME differs from the default and IMEs are installed, the
/// keyboard layout stored for that IME in Screen.Imes is activated. The default layout is used
/// instead when the IME is disabled or not listed. The IME mode is then applied to the window.
/// </summary>
protected internal void SetIme() {

  if (Borland.Vcl.Units.SysUtils.SysLocale.FarEast) {

    if (Borland.Delphi.Units.System._StrCmp(this.FImeName, "") != 0) {

      Borland.Delphi.AnsiString ImeName;
      ImeName.Data = Borland.Delphi.Units.System._StrToStringA(this.FImeName);
      Borland.Delphi.AnsiString DefaultIme;
      DefaultIme.Data = Borland.Delphi.Units.System._StrToStringA(Borland.Vcl.Units.Forms.Screen.DefaultIme);
      int Len = Borland.Vcl.Units.SysUtils.WideCompareText(Borland.Delphi.Units.System._StrFromStringA(ImeName.Data), Borland.Delphi.Units.System._StrFromStringA(DefaultIme.Data));
      if ((Len != 0) && (Borland.Vcl.Units.Forms.Screen.Imes.Count != 0)) {

        uint Layout = Borland.Vcl.Units.Forms.Screen.DefaultKbLayout;
        if (this.FImeMode != TImeMode.imDisable) {

          int Index = Borland.Vcl.Units.Forms.Screen.Imes.IndexOf(this.FImeName);
          if (Index >= 0) {

            Layout = (uint)(object)Borland.Vcl.Units.Forms.Screen.Imes.get_Objects(Index);
          }
        }
        Borland.Vcl.Units.Windows.ActivateKeyboardLayout(Layout, 1u);
      }
    }
    Borland.Vcl.Units.Controls.SetImeMode(this.Handle, this.FImeMode);
  }
}

/// <summary>
/// Places the IME composition window at XPos,YPos and, when a Font is given, uses that font.
/// Returns false when the window has no input context.
/// </summary>
protected internal bool SetImeCompositionWindow(TFont Font, int XPos, int YPos) {

  bool Result = false;
  int Context = Borland.Vcl.Units.Controls.Imm32GetContext(this.Handle);
  tagCOMPOSITIONFORM CompForm = default(tagCOMPOSITIONFORM);
  if (Context != 0) {

    CompForm.dwStyle = 2u;
    CompForm.ptCurrentPos.X = XPos;
    CompForm.ptCurrentPos.Y = YPos;
    Borland.Vcl.Units.Controls.Imm32SetCompositionWindow(Context, CompForm);
    if (Font != null) {

      tagLOGFONT LogFont;
      Borland.Vcl.Units.Windows.GetObject(Font.Handle, System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagLOGFONT)), out LogFont);
      Borland.Vcl.Units.Controls.Imm32SetCompositionFont(Context, ref LogFont);
    }
    Borland.Vcl.Units.Controls.Imm32ReleaseContext(this.Handle, Context);
    Result = true;
  }
  return Result;
}

/// <summary>
/// A control with a window is marked as recreating while its parent changes. If it is already
/// marked, the flag is left for the outer caller to clear.
/// </summary>
protected internal override void SetParent(TWinControl AParent) {

  bool RecreateControl = this.HandleAllocated() && ((this.ControlState & TControlState.csRecreating) == 0);
  if (RecreateControl) {

    this.UpdateRecreatingFlag(true);
  }
  try {

    base.SetParent(AParent);
  }
  finally {
    if (RecreateControl) {

      this.UpdateRecreatingFlag(false);
    }
  }
}

/// <summary>
/// Changes csParentBackground and repaints only when the value actually changes.
/// </summary>
protected internal virtual void SetParentBackground(bool Value) {

  if (this.ParentBackground != Value) {

    if (Value) {

      this.ControlStyle = this.ControlStyle | TControlStyle.csParentBackground;
    }
    else
      this.ControlStyle = this.ControlStyle & ~TControlStyle.csParentBackground;
    this.Invalidate();
  }
}

/// <summary>
/// With a parent, the control goes to the last or first windowed slot, offset by the graphic count
/// because SetZOrderPosition expects get_Controls numbering. Without a parent, its window goes to
/// the top or bottom as ZOrderFlagTable gives.
/// </summary>
protected internal override void SetZOrder(bool TopMost) {

  if (this.FParent != null) {

    int Position;
    if (TopMost) {

      Position = this.FParent.FWinControls.Count - 1;
    }
    else
      Position = 0;
    int Offset = 0;
    if (this.FParent.FControls != null) {

      Offset = this.FParent.FControls.Count;
    }
    this.SetZOrderPosition(Offset + Position);
  }
  else if (this.WindowHandle != 0) {

    Borland.Vcl.Units.Windows.SetWindowPos(this.WindowHandle, ZOrderFlagTable.WindowPos[TopMost ? 1 : 0], 0, 0, 0, 0, 3u);
  }
}

/// <summary>
/// Climbs the parent chain, asking each parent to show this control.
/// </summary>
protected internal virtual void ShowControl(TControl AControl) {

  if (this.Parent != null) {

    this.Parent.ShowControl(this);
  }
}

/// <summary>
/// Reads the bounds back from the window into FLeft, FTop, FWidth and FHeight. An iconic window
/// reports its restored rectangle. A window with the style bit that CreateParams sets is converted
/// into the client coordinates of the window found at index -8, when there is one. Anchor rules are
/// refreshed afterwards.
/// </summary>
protected internal void UpdateBounds() {

  TRect R;
  tagWINDOWPLACEMENT WindowPlacement = default(tagWINDOWPLACEMENT);
  if (Borland.Vcl.Units.Windows.IsIconic(this.WindowHandle) != (Borland.Delphi.LongBool)0) {

    WindowPlacement.length = (uint)System.Runtime.InteropServices.Marshal.SizeOf(((object)WindowPlacement).GetType());
    Borland.Vcl.Units.Windows.GetWindowPlacement(this.WindowHandle, out WindowPlacement);
    R = WindowPlacement.rcNormalPosition;
  }
  else
    Borland.Vcl.Units.Windows.GetWindowRect(this.WindowHandle, out R);
  if ((Borland.Vcl.Units.Windows.GetWindowLong(this.WindowHandle, -16) & 0x40000000) != 0) {

    uint P = (uint)Borland.Vcl.Units.Windows.GetWindowLong(this.WindowHandle, -8);
    if (P != 0) {

      TPoint L = R.TopLeft;
      Borland.Vcl.Units.Windows.ScreenToClient(P, ref L);
      R.TopLeft = L;
      L = R.BottomRight;
      Borland.Vcl.Units.Windows.ScreenToClient(P, ref L);
      R.BottomRight = L;
    }
  }
  this.FLeft = R.Left;
  this.FTop = R.Top;
  this.FWidth = R.Right - R.Left;
  this.FHeight = R.Bottom - R.Top;
  this.UpdateAnchorRules();
}

/// <summary>
/// Gives the parent size recorded for a child. While reading, that is the stored design size
/// (except for design-time children); otherwise the client size when a window exists, and Width and
/// Height when not. The padding is always subtracted. Example: a 300x200 client with padding 10 all
/// round gives 280x180.
/// </summary>
protected internal virtual void UpdateControlOriginalParentSize(TControl AControl, ref TPoint AOriginalParentSize) {

  if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) != 0) {

    if ((TComponentHelper.get_ComponentState(AControl) & TComponentState.csDesigning) == 0) {

      AOriginalParentSize = this.FDesignSize;
    }
  }
  else if (this.HandleAllocated()) {

    AOriginalParentSize = this.ClientRect.BottomRight;
  }
  else {

    AOriginalParentSize.X = this.Width;
    AOriginalParentSize.Y = this.Height;
  }
  AOriginalParentSize.X = AOriginalParentSize.X - ((int)(uint)this.Padding.Left + (int)(uint)this.Padding.Right);
  AOriginalParentSize.Y = AOriginalParentSize.Y - ((int)(uint)this.Padding.Top + (int)(uint)this.Padding.Bottom);
}

/// <summary>
/// After keys 9 and 37 to 40, the form gets 0x127 with 0x10002; after key 18, with 0x20002.
/// </summary>
protected internal void UpdateUIState(ushort CharCode) {

  TCustomForm Form = Borland.Vcl.Units.Forms.GetParentForm(this, true);
  if (Form != null) {

    switch (CharCode) {
      case 9:
      case 37:
      case 38:
      case 39:
      case 40:
        Form.Perform(0x127u, 0x10002, 0);
        break;
      case 18:
        Form.Perform(0x127u, 0x20002, 0);
        break;
    }
  }
}

// Marks this control and the windowed controls inside it as having their windows recreated.
internal void UpdateRecreatingFlag(bool Recreating) {

  if (Recreating) {

    this.FControlState = this.FControlState | TControlState.csRecreating;
  }
  else
    this.FControlState = this.FControlState & ~TControlState.csRecreating;
  // Graphic children are skipped; the flag reaches every windowed descendant.
  for (int I = 0; I < this.ControlCount; I++) {

    if (this.get_Controls(I) is TWinControl) {

      (this.get_Controls(I) as TWinControl).UpdateRecreatingFlag(Recreating);
    }
  }
}

/// <summary>
/// Filters messages before the message methods see them. Messages 256 to 264 are dropped while
/// dragging. Messages 512 to 522 update the control under the mouse and go to a graphic child when
/// one takes them. A few other numbers are handled or filtered here, and everything else goes to
/// the base class.
/// </summary>
protected internal override void WndProc(ref TMessage Message) {

  int Msg = Message.Msg;
  if ((Msg >= 256) && (Msg <= 264)) {

    if (this.Dragging()) {

      return;
    }
  }
  else if ((Msg >= 512) && (Msg <= 522)) {

    TWMMouse MouseMessage = new TWMMouse(Message);
    // When the control under the mouse changes, the old one gets CM_MOUSELEAVE and the new one
    // CM_MOUSEENTER. While a control holds the capture, only that control is told (or, for leave,
    // the control whose child holds it). The free notification follows FMouseControl.
    if (Message.Msg == Borland.Vcl.Units.Messages.WM_MOUSEMOVE) {

      TPoint P = this.ClientToScreen(Borland.Vcl.Units.Types.Point((int)MouseMessage.XPos, (int)MouseMessage.YPos));
      Borland.Vcl.Units.Controls.CaptureControl = Borland.Vcl.Units.Controls.GetCaptureControl();
      TControl MouseControl;
      if (Borland.Vcl.Units.Controls.CaptureControl == null) {

        MouseControl = Borland.Vcl.Units.Controls.FindDragTarget(P, true);
      }
      else
        MouseControl = Borland.Vcl.Units.Controls.CaptureControl;
      if (!object.Equals(this.FMouseControl, MouseControl)) {

        TControl Capture = Borland.Vcl.Units.Controls.CaptureControl;
        if (((this.FMouseControl != null) && (Capture == null)) || ((Capture != null) && object.Equals(this.FMouseControl, Capture)) || ((Capture != null) && object.Equals(Capture.Parent, this.FMouseControl))) {

          this.FMouseControl.Perform(Borland.Vcl.Units.Messages.CM_MOUSELEAVE, 0, 0);
        }
        if (this.FMouseControl != null) {

          this.FMouseControl.RemoveFreeNotification(this);
        }
        this.FMouseControl = MouseControl;
        if (this.FMouseControl != null) {

          this.FMouseControl.FreeNotification(this);
        }
        if (((this.FMouseControl != null) && (Capture == null)) || ((Capture != null) && object.Equals(this.FMouseControl, Capture))) {

          this.FMouseControl.Perform(Borland.Vcl.Units.Messages.CM_MOUSEENTER, 0, 0);
        }
      }
      // The first move after the mouse enters requests one tracking notice; message 675 clears
      // FMouseInClient again.
      if (!this.FMouseInClient) {

        this.FMouseInClient = true;
        tagTRACKMOUSEEVENT ME = default(tagTRACKMOUSEEVENT);
        ME.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(((object)ME).GetType());
        ME.dwFlags = 2u;
        ME.hwndTrack = this.Handle;
        ME.dwHoverTime = uint.MaxValue;
        Borland.Vcl.Units.Windows.TrackMouseEvent(ref ME);
      }
    }
    // A graphic child took the message. The default window procedure still runs when the child
    // left Result at 0.
    if (this.IsControlMouseMsg(ref MouseMessage)) {

      if ((Message.Result == 0) && this.HandleAllocated()) {

        Borland.Vcl.Units.Controls.DefWindowProc(this.Handle, (uint)Message.Msg, Message.WParam, Message.LParam);
      }
      return;
    }
  }
  else {

    switch (Msg) {
      case Borland.Vcl.Units.Messages.WM_SETFOCUS: {

        // The form may refuse the focus change, and in that case the window never sees the
        // message.
        TCustomForm Form = Borland.Vcl.Units.Forms.GetParentForm(this, true);
        if ((Form != null) && !Form.SetFocusedControl(this)) {

          return;
        }
        break;
      }
      case Borland.Vcl.Units.Messages.WM_KILLFOCUS:
        // Loss of focus is ignored while csFocusing is set.
        if ((this.ControlState & TControlState.csFocusing) != 0) {

          return;
        }
        break;
      case 31:
        // Message 31 is also passed to the graphic child that holds the capture.
        if ((Borland.Vcl.Units.Windows.GetCapture() == this.Handle) && (Borland.Vcl.Units.Controls.CaptureControl != null) && object.Equals(Borland.Vcl.Units.Controls.CaptureControl.Parent, this)) {

          Borland.Vcl.Units.Controls.CaptureControl.Perform(31u, 0, 0);
        }
        break;
      case 33: {

        // Graphic children get mouse activation first; the base class runs only if their Result is
        // 0.
        TWMMouseActivate MsgActivate = new TWMMouseActivate(Message);
        if (this.IsControlActivateMsg(ref MsgActivate, null)) {

          if ((Message.Result == 0) && this.HandleAllocated()) {

            base.WndProc(ref Message);
          }
          return;
        }
        break;
      }
      // After the base class answers, a -1 over a graphic child becomes 1, so the point counts as
      // part of this window.
      case Borland.Vcl.Units.Messages.WM_NCHITTEST: {

        base.WndProc(ref Message);
        if (Message.Result == -1) {

          TSmallPoint Pos = new TWMPosition(Message).Pos;
          TPoint P;
          P.X = Pos.X;
          P.Y = Pos.Y;
          if (this.ControlAtPos(this.ScreenToClient(P), false, false, false) != null) {

            Message.Result = 1;
          }
        }
        return;
      }
      // Forwarded to the parent form unless this control is that form.
      case 45127: {

        TCustomForm Form = Borland.Vcl.Units.Forms.GetParentForm(this, true);
        if ((Form != null) && !object.Equals(Form, this)) {

          Form.Perform(45127u, Message.WParam, Message.LParam);
        }
        break;
      }
      // The mouse has left: the control it was over, or else this control, gets CM_MOUSELEAVE, and
      // FMouseControl is cleared.
      case 675:
        this.FMouseInClient = false;
        if (this.FMouseControl != null) {

          this.FMouseControl.Perform(Borland.Vcl.Units.Messages.CM_MOUSELEAVE, 0, 0);
        }
        else {

          this.Perform(Borland.Vcl.Units.Messages.CM_MOUSELEAVE, 0, 0);
        }
        this.FMouseControl = null;
        break;
      // Destroys the window; a nonzero WParam marks it as a recreation.
      case 45130:
        if (Message.WParam != 0) {

          this.UpdateRecreatingFlag(true);
        }
        try {

          this.DestroyHandle();
        }
        finally {
          if (Message.WParam != 0) {

            this.UpdateRecreatingFlag(false);
          }
        }
        return;
    }
  }
  base.WndProc(ref Message);
}

protected internal TBevelEdges BevelEdges {

  get {

    TBevelEdges Result = this.FBevelEdges;
    return Result;
  }
  [param: In]
  set {

    this.SetBevelEdges(value);
  }
}

/// <summary>
/// Routed to SetBevelCut with index 0.
/// </summary>
protected internal TBevelCut BevelInner {

  get {

    TBevelCut Result = this.FBevelInner;
    return Result;
  }
  [param: In]
  set {

    this.SetBevelCut(0, value);
  }
}

/// <summary>
/// Routed to SetBevelCut with index 1.
/// </summary>
protected internal TBevelCut BevelOuter {

  get {

    TBevelCut Result = this.FBevelOuter;
    return Result;
  }
  [param: In]
  set {

    this.SetBevelCut(1, value);
  }
}

protected internal TBevelKind BevelKind {

  get {

    TBevelKind Result = this.FBevelKind;
    return Result;
  }
  [param: In]
  set {

    this.SetBevelKind(value);
  }
}

protected internal TBevelWidth BevelWidth {

  get {

    TBevelWidth Result = this.FBevelWidth;
    return Result;
  }
  [param: In]
  set {

    this.SetBevelWidth(value);
  }
}

protected internal TBorderWidth BorderWidth {

  get {

    TBorderWidth Result = this.FBorderWidth;
    return Result;
  }
  set {

    this.SetBorderWidth(value);
  }
}

protected internal bool Ctl3D {

  get {

    bool Result = this.FCtl3D;
    return Result;
  }
  set {

    this.SetCtl3D(value);
  }
}

/// <summary>
/// Streaming test for Ctl3D.
/// </summary>
protected internal bool stored_Ctl3D() {

  bool Result = this.IsCtl3DStored();
  return Result;
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal TFNWndProc get_DefWndProc() {

  TFNWndProc Result = this.FDefWndProc;
  return Result;
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal void set_DefWndProc(TFNWndProc Value) {

  this.FDefWndProc = Value;
}

/// <summary>
/// Single-slot event over FDefWndProc: adding replaces the procedure, and removing clears it only
/// when the same delegate is passed. Every event below follows the same rule with its own field.
/// </summary>
[Browsable(false)]
protected internal event TFNWndProc DefWndProc {

  [MethodImpl(MethodImplOptions.Synchronized)]
  add {

    this.set_DefWndProc(value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {

    if (this.get_DefWndProc() == value) {

      this.set_DefWndProc(null);
    }
  }
}

/// <summary>
/// Only stored here; takes effect at the next SetIme or ResetIme.
/// </summary>
protected internal TImeMode ImeMode {

  get {

    TImeMode Result = this.FImeMode;
    return Result;
  }
  set {

    this.FImeMode = value;
  }
}

[TImeName]
protected internal string ImeName {

  [return: TImeName]
  get {

    string Result = this.FImeName;
    return Result;
  }
  [param: TImeName]
  set {

    this.FImeName = value;
  }
}

/// <summary>
/// Reads and writes csParentBackground in ControlStyle.
/// </summary>
protected internal bool ParentBackground {

  get {

    bool Result = this.GetParentBackground();
    return Result;
  }
  set {

    this.SetParentBackground(value);
  }
}

protected internal bool ParentCtl3D {

  get {

    bool Result = this.FParentCtl3D;
    return Result;
  }
  set {

    this.SetParentCtl3D(value);
  }
}

/// <summary>
/// Reads the handle without creating a window; Handle, by contrast, creates one.
/// </summary>
[HWND]
protected internal uint WindowHandle {

  [return: HWND]
  get {

    uint Result = this.GetWindowHandle();
    return Result;
  }
  [param: HWND]
  set {

    this.SetWindowHandle(value);
  }
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal TAlignInsertBeforeEvent get_OnAlignInsertBefore() {

  TAlignInsertBeforeEvent Result = this.FOnAlignInsertBefore;
  return Result;
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal void set_OnAlignInsertBefore(TAlignInsertBeforeEvent Value) {

  this.FOnAlignInsertBefore = Value;
}

[Browsable(false)]
protected internal event TAlignInsertBeforeEvent OnAlignInsertBefore {

  [MethodImpl(MethodImplOptions.Synchronized)]
  add {

    this.set_OnAlignInsertBefore(value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {

    if (this.get_OnAlignInsertBefore() == value) {

      this.set_OnAlignInsertBefore(null);
    }
  }
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal TAlignPositionEvent get_OnAlignPosition() {

  TAlignPositionEvent Result = this.FOnAlignPosition;
  return Result;
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal void set_OnAlignPosition(TAlignPositionEvent Value) {

  this.FOnAlignPosition = Value;
}

[Browsable(false)]
protected internal event TAlignPositionEvent OnAlignPosition {

  [MethodImpl(MethodImplOptions.Synchronized)]
  add {

    this.set_OnAlignPosition(value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {

    if (this.get_OnAlignPosition() == value) {

      this.set_OnAlignPosition(null);
    }
  }
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal TDockDropEvent get_OnDockDrop() {

  TDockDropEvent Result = this.FOnDockDrop;
  return Result;
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal void set_OnDockDrop(TDockDropEvent Value) {

  this.FOnDockDrop = Value;
}

[Browsable(false)]
protected internal event TDockDropEvent OnDockDrop {

  [MethodImpl(MethodImplOptions.Synchronized)]
  add {

    this.set_OnDockDrop(value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {

    if (this.get_OnDockDrop() == value) {

      this.set_OnDockDrop(null);
    }
  }
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal TDockOverEvent get_OnDockOver() {

  TDockOverEvent Result = this.FOnDockOver;
  return Result;
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal void set_OnDockOver(TDockOverEvent Value) {

  this.FOnDockOver = Value;
}

[Browsable(false)]
protected internal event TDockOverEvent OnDockOver {

  [MethodImpl(MethodImplOptions.Synchronized)]
  add {

    this.set_OnDockOver(value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {

    if (this.get_OnDockOver() == value) {

      this.set_OnDockOver(null);
    }
  }
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal TNotifyEvent get_OnEnter() {

  TNotifyEvent Result = this.FOnEnter;
  return Result;
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal void set_OnEnter(TNotifyEvent Value) {

  this.FOnEnter = Value;
}

[Browsable(false)]
protected internal event TNotifyEvent OnEnter {

  [MethodImpl(MethodImplOptions.Synchronized)]
  add {

    this.set_OnEnter(value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {

    if (this.get_OnEnter() == value) {

      this.set_OnEnter(null);
    }
  }
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal TNotifyEvent get_OnExit() {

  TNotifyEvent Result = this.FOnExit;
  return Result;
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal void set_OnExit(TNotifyEvent Value) {

  this.FOnExit = Value;
}

[Browsable(false)]
protected internal event TNotifyEvent OnExit {

  [MethodImpl(MethodImplOptions.Synchronized)]
  add {

    this.set_OnExit(value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {

    if (this.get_OnExit() == value) {

      this.set_OnExit(null);
    }
  }
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal TGetSiteInfoEvent get_OnGetSiteInfo() {

  TGetSiteInfoEvent Result = this.FOnGetSiteInfo;
  return Result;
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal void set_OnGetSiteInfo(TGetSiteInfoEvent Value) {

  this.FOnGetSiteInfo = Value;
}

[Browsable(false)]
protected internal event TGetSiteInfoEvent OnGetSiteInfo {

  [MethodImpl(MethodImplOptions.Synchronized)]
  add {

    this.set_OnGetSiteInfo(value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {

    if (this.get_OnGetSiteInfo() == value) {

      this.set_OnGetSiteInfo(null);
    }
  }
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal TKeyEvent get_OnKeyDown() {

  TKeyEvent Result = this.FOnKeyDown;
  return Result;
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal void set_OnKeyDown(TKeyEvent Value) {

  this.FOnKeyDown = Value;
}

[Browsable(false)]
protected internal event TKeyEvent OnKeyDown {

  [MethodImpl(MethodImplOptions.Synchronized)]
  add {

    this.set_OnKeyDown(value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {

    if (this.get_OnKeyDown() == value) {

      this.set_OnKeyDown(null);
    }
  }
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal TKeyPressEvent get_OnKeyPress() {

  TKeyPressEvent Result = this.FOnKeyPress;
  return Result;
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal void set_OnKeyPress(TKeyPressEvent Value) {

  this.FOnKeyPress = Value;
}

[Browsable(false)]
protected internal event TKeyPressEvent OnKeyPress {

  [MethodImpl(MethodImplOptions.Synchronized)]
  add {

    this.set_OnKeyPress(value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {

    if (this.get_OnKeyPress() == value) {

      this.set_OnKeyPress(null);
    }
  }
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal TKeyEvent get_OnKeyUp() {

  TKeyEvent Result = this.FOnKeyUp;
  return Result;
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal void set_OnKeyUp(TKeyEvent Value) {

  this.FOnKeyUp = Value;
}

[Browsable(false)]
protected internal event TKeyEvent OnKeyUp {

  [MethodImpl(MethodImplOptions.Synchronized)]
  add {

    this.set_OnKeyUp(value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {

    if (this.get_OnKeyUp() == value) {

      this.set_OnKeyUp(null);
    }
  }
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal TUnDockEvent get_OnUnDock() {

  TUnDockEvent Result = this.FOnUnDock;
  return Result;
}

[MethodImpl(MethodImplOptions.Synchronized)]
protected internal void set_OnUnDock(TUnDockEvent Value) {

  this.FOnUnDock = Value;
}

[Browsable(false)]
protected internal event TUnDockEvent OnUnDock {

  [MethodImpl(MethodImplOptions.Synchronized)]
  add {

    this.set_OnUnDock(value);
  }
  [MethodImpl(MethodImplOptions.Synchronized)]
  remove {

    if (this.get_OnUnDock() == value) {

      this.set_OnUnDock(null);
    }
  }
}

/// <summary>
/// Takes the host window left by CreateParented and resets that slot, then wraps MainWndProc as the
/// window's entry point. Defaults: a brush in the control's colour, inherited Ctl3D, tab order -1
/// until placed, help by context, bevels on all edges (raised inside, lowered outside), and padding
/// whose changes realign. The IME name is empty when PriLangID is 0x11, and the screen's default
/// otherwise.
/// </summary>
public TWinControl(System.ComponentModel.Component AOwner) : base(AOwner) {

  if (TWinControl.FPendingParentWindow != 0) {

    this.FParentWindow = TWinControl.FPendingParentWindow;
    TWinControl.FPendingParentWindow = 0;
  }
  this.FHandle = new THwndWrapper();
  this.FHandle.FObjInstance = Borland.Vcl.Units.WinUtils.MakeObjectInstance(new TWndMethod(MainWndProc));
  this.FBrush = new TBrush();
  this.FBrush.Color = this.FColor;
  this.FParentCtl3D = true;
  this.FTabOrder = -1;
  this.FImeMode = TImeMode.imDontCare;
  if (Borland.Vcl.Units.SysUtils.SysLocale.PriLangID == 0x11) {

    this.FImeName = "";
  }
  else
    this.FImeName = Borland.Vcl.Units.Forms.Screen.DefaultIme;
  this.FUseDockManager = false;
  this.FBevelEdges = TBevelEdges.beLeft | TBevelEdges.beTop | TBevelEdges.beRight | TBevelEdges.beBottom;
  this.FBevelInner = TBevelCut.bvRaised;
  this.FBevelOuter = TBevelCut.bvLowered;
  this.FBevelWidth = TBevelWidth.MinValue;
  this.FHelpType = THelpType.htContext;
  this.FPadding = new TPadding(this);
  this.FPadding.set_OnChange(new TNotifyEvent(DoPaddingChange));
}

/// <summary>
/// Creates an instance through the class reference, with no owner and the given host window. The
/// pending slot is saved, set, and restored in finally, so a nested creation cannot leave it set.
/// </summary>
[Borland.Delphi.TMethodAttribute(4U)]
public static TWinControl CreateParented(WinControlFactory Self, [HWND] uint AParentWindow) {

  uint OldPendingParentWindow = TWinControl.FPendingParentWindow;
  try {

    TWinControl.FPendingParentWindow = AParentWindow;
    return Self.CreateInstance(null) as TWinControl;
  }
  finally {
    TWinControl.FPendingParentWindow = OldPendingParentWindow;
  }
}

[Borland.Delphi.TMethodAttribute(4U)]
public static TWinControl CreateParentedControl(WinControlFactory Self, [HWND] uint ParentWindow) {

  TWinControl Result = CreateParented(Self, ParentWindow);
  return Result;
}

/// <summary>
/// Tears down once. Docking goes first, then focus and the window. The children follow, last to
/// first, each removed and then disposed; the count is re-read each time because removal shrinks
/// the lists. Then the brush, the object instance and the padding go, and the base class comes
/// last.
/// </summary>
public override void Dispose() {

  if (!this.Disposed_) {

    this.Destroying();
    if (this.FDockSite) {

      this.FDockSite = false;
      Borland.Vcl.Units.Controls.RegisterDockSite(this, false);
    }
    this.FDockManager = null;
    this.FDockClients?.Free();
    if (this.Parent != null) {

      this.RemoveFocus(true);
    }
    if (this.WindowHandle != 0) {

      this.DestroyWindowHandle();
    }
    int I = this.ControlCount;
    while (I != 0) {

      TControl Instance = this.get_Controls(I - 1);
      this.Remove(Instance);
      Instance.Dispose();
      I = this.ControlCount;
    }
    this.FBrush.Free();
    if (this.FHandle.FObjInstance != null) {

      Borland.Vcl.Units.WinUtils.FreeObjectInstance(this.FHandle.FObjInstance);
      this.FHandle.FObjInstance = null;
    }
    this.FPadding.Free();
    base.Dispose();
    this.Disposed_ = true;
  }
}

/// <summary>
/// Children are asked in get_Controls order, graphic ones first; the first nonzero Result ends the
/// round.
/// </summary>
public void Broadcast(ref object Message) {

  TMessage Msg = Borland.Vcl.Units.Messages.UnwrapMessage(Message);
  for (int I = 0; I < this.ControlCount; I++) {

    this.get_Controls(I).get_WindowProc().Invoke(ref Msg);
    if (Msg.Result != 0) {

      break;
    }
  }
}

/// <summary>
/// True only when a parent form exists and every control from this one up to, but not including,
/// the form is visible and enabled.
/// </summary>
public virtual bool CanFocus() {

  TCustomForm Form = Borland.Vcl.Units.Forms.GetParentForm(this, true);
  if (Form == null) {

    return false;
  }
  for (TWinControl Control = this; !object.Equals(Control, Form); Control = Control.Parent) {

    if (!Control.FVisible || !Control.Enabled) {

      return false;
    }
  }
  return true;
}

/// <summary>
/// True for the control itself and for anything below it in the parent chain.
/// </summary>
public bool ContainsControl(TControl Control) {

  while ((Control != null) && !object.Equals(Control, this)) {

    Control = Control.Parent;
  }
  bool Result = Control != null;
  return Result;
}

/// <summary>
/// Windowed children are searched only when AllowWinControls is set, last first so the topmost one
/// wins; with AllLevels, each is first searched inside. Graphic children, also last first, are
/// searched only when no windowed child was found. Null means nothing is at that point.
/// </summary>
public TControl ControlAtPos([In] TPoint Pos, bool AllowDisabled, [DefaultParameterValue(false)] bool AllowWinControls, [DefaultParameterValue(false)] bool AllLevels) {

  HitTestArgs Args = default(HitTestArgs);
  Args.AllowDisabled = AllowDisabled;
  Args.Pos = Pos;
  Args.LControl = null;
  if (AllowWinControls && (this.FWinControls != null)) {

    for (int I = this.FWinControls.Count - 1; I >= 0; I--) {

      if (AllLevels) {

        Args.LControl = (this.FWinControls.get_Items(I) as TWinControl).ControlAtPos(Args.Pos, Args.AllowDisabled, true, true);
      }
      if ((Args.LControl == null) && GetControlAtPos(ref Args, this.FWinControls.get_Items(I) as TWinControl)) {

        break;
      }
    }
  }
  if ((this.FControls != null) && (Args.LControl == null)) {

    for (int I = this.FControls.Count - 1; I >= 0; I--) {

      if (GetControlAtPos(ref Args, this.FControls.get_Items(I) as TControl)) {

        break;
      }
    }
  }
  return Args.LControl;
}

/// <summary>
/// With a window, WM_CONTEXTMENU goes to the parent first and stops there if the parent answers.
/// Messages 306 to 312 are sent, with 48128 added, to the control whose window is in LParam. A
/// control receiving 48434 to 48440 sets the DC's text and background colours from its font and
/// brush and returns its brush. Everything else goes to FDefWndProc, and WM_SETTEXT also notifies
/// the dock host. Without a window the base class handles the message.
/// </summary>
public override void DefaultHandler(ref object Message) {

  if (this.WindowHandle != 0) {

    TMessage Msg = Borland.Vcl.Units.Messages.UnwrapMessage(Message);
    if ((Msg.Msg == Borland.Vcl.Units.Messages.WM_CONTEXTMENU) && (this.Parent != null)) {

      Msg.Result = this.Parent.Perform((uint)Msg.Msg, Msg.WParam, Msg.LParam);
      if (Msg.Result != 0) {

        return;
      }
    }
    int Id = Msg.Msg;
    if ((Id >= 306) && (Id <= 312)) {

      Msg.Result = Borland.Vcl.Units.Controls.SendMessage((uint)Msg.LParam, (uint)(48128 + Msg.Msg), Msg.WParam, Msg.LParam);
    }
    else if ((Id >= 48434) && (Id <= 48440)) {

      Borland.Vcl.Units.Windows.SetTextColor((uint)Msg.WParam, (uint)Borland.Vcl.Units.Graphics.ColorToRGB(this.FFont.Color));
      Borland.Vcl.Units.Windows.SetBkColor((uint)Msg.WParam, (uint)Borland.Vcl.Units.Graphics.ColorToRGB(this.FBrush.Color));
      Msg.Result = (int)this.FBrush.Handle;
    }
    else {

      Msg.Result = Borland.Vcl.Units.Controls.CallWindowProc(this.FDefWndProc, this.WindowHandle, (uint)Msg.Msg, Msg.WParam, Msg.LParam);
    }
    if (Msg.Msg == Borland.Vcl.Units.Messages.WM_SETTEXT) {

      this.SendDockNotification((uint)Msg.Msg, Msg.WParam, Msg.LParam);
    }
  }
  else {

    base.DefaultHandler(ref Message);
  }
}

/// <summary>
/// Nests; each call must be paired with one EnableAlign.
/// </summary>
public void DisableAlign() {

  this.FAlignLevel++;
}

[Browsable(false)]
public int DockClientCount {

  get {

    int Result = this.GetDockClientCount();
    return Result;
  }
}

[IndexerName("DockClients")]
[Browsable(false)]
public TControl this[int Index] {

  get {

    TControl Result = this.GetDockClients(Index);
    return Result;
  }
}

/// <summary>
/// OnDockDrop fires only after DockClient returns 0 or more.
/// </summary>
public virtual void DockDrop(TDragDockObject Source, int X, int Y) {

  if ((this.DockClient(Source, Borland.Vcl.Units.Types.Point(X, Y)) >= 0) && (this.FOnDockDrop != null)) {

    this.FOnDockDrop.Invoke(this, Source, X, Y);
  }
}

[Browsable(false)]
public bool DockSite {

  get {

    bool Result = this.FDockSite;
    return Result;
  }
  set {

    this.SetDockSite(value);
  }
}

/// <summary>
/// Set directly, bypassing the creation rules of CreateDockManager.
/// </summary>
[Browsable(false)]
public IDockManager DockManager {

  get {

    IDockManager Result = this.FDockManager;
    return Result;
  }
  set {

    this.FDockManager = value;
  }
}

[Browsable(false)]
public bool DoubleBuffered {

  get {

    bool Result = this.FDoubleBuffered;
    return Result;
  }
  set {

    this.FDoubleBuffered = value;
  }
}

/// <summary>
/// Realigns when the last open DisableAlign closes and a realign was requested in the meantime.
/// </summary>
public void EnableAlign() {

  this.FAlignLevel--;
  if ((this.FAlignLevel == 0) && ((this.ControlState & TControlState.csAlignmentNeeded) != 0)) {

    this.Realign();
  }
}

/// <summary>
/// Searches only the windowed children, by name without regard to case, and returns the first match
/// or null.
/// </summary>
public TControl FindChildControl([In] string ControlName) {

  TControl Result = null;
  if (this.FWinControls != null) {

    for (int I = 0; I < this.FWinControls.Count; I++) {

      if (Borland.Vcl.Units.SysUtils.CompareText((this.FWinControls.get_Items(I) as TWinControl).Name, ControlName) == 0) {

        Result = this.FWinControls.get_Items(I) as TControl;
        break;
      }
    }
  }
  return Result;
}

/// <summary>
/// Mirrors the children. Left- and right-aligned ones are collected first, positions are flipped,
/// and in finally each collected control swaps alLeft and alRight, last first. Aligning is held
/// off, so one realign follows. With AllLevels, every windowed child repeats the whole process.
/// </summary>
public virtual void FlipChildren(bool AllLevels) {

  if (this.ControlCount != 0) {

    TList AlignList = new TList();
    this.DisableAlign();
    try {

      for (int I = 0; I < this.ControlCount; I++) {

        TControl Control = this.get_Controls(I);
        if ((Control.Align == TAlign.alLeft) || (Control.Align == TAlign.alRight)) {

          AlignList.Add(this.get_Controls(I));
        }
      }
      this.DoFlipChildren();
    }
    finally {
      while (AlignList.Count > 0) {

        TControl Control = AlignList.get_Items(AlignList.Count - 1) as TControl;
        if (Control.Align == TAlign.alLeft) {

          Control.Align = TAlign.alRight;
        }
        else {

          Control.Align = TAlign.alLeft;
        }
        AlignList.Delete(AlignList.Count - 1);
      }
      AlignList.Free();
      this.EnableAlign();
    }
    if (AllLevels) {

      for (int I = 0; I < this.ControlCount; I++) {

        if (this.get_Controls(I) is TWinControl) {

          (this.get_Controls(I) as TWinControl).FlipChildren(true);
        }
      }
    }
  }
}

public virtual bool Focused() {

  bool Result = (this.WindowHandle != 0) && (Borland.Vcl.Units.Windows.GetFocus() == this.WindowHandle);
  return Result;
}

/// <summary>
/// Only children owned by Root are reported, graphic ones first.
/// </summary>
public override void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) {

  for (int I = 0; I < this.ControlCount; I++) {

    TControl Control = this.get_Controls(I);
    if (object.Equals(TComponentHelper.get_Owner(Control), Root)) {

      Proc.Invoke(Control);
    }
  }
}

/// <summary>
/// Depth-first: each windowed child in tab order, followed immediately by its own descendants.
/// </summary>
public virtual void GetTabOrderList(TList List) {

  if (this.FTabList != null) {

    for (int I = 0; I < this.FTabList.Count; I++) {

      TWinControl Control = this.FTabList.get_Items(I) as TWinControl;
      List.Add(Control);
      Control.GetTabOrderList(List);
    }
  }
}

public bool HandleAllocated() {

  bool Result = this.WindowHandle != 0;
  return Result;
}

/// <summary>
/// Parents get their windows first, top-down.
/// </summary>
public void HandleNeeded() {

  if (this.WindowHandle == 0) {

    if (this.Parent != null) {

      this.Parent.HandleNeeded();
    }
    this.CreateHandle();
  }
}

/// <summary>
/// Order matters: the control is validated and the change announced up the chain before it joins
/// the lists. Unless it is being read, it then gets the parent colour, font, hint and bidi notices.
/// A windowed control also gets 45073 and a showing update; a graphic one gets a repaint. Aligning
/// follows, and ControlChange comes last.
/// </summary>
public void InsertControl(TControl AControl) {

  AControl.ValidateContainer(this);
  this.ControlListChanging(true, AControl, this);
  this.ControlListChange(true, AControl);
  this.Insert(AControl);
  if ((TComponentHelper.get_ComponentState(AControl) & TComponentState.csReading) == 0) {

    AControl.Perform(Borland.Vcl.Units.Messages.CM_PARENTCOLORCHANGED, 0, 0);
    AControl.Perform(Borland.Vcl.Units.Controls.CM_PARENTFONTCHANGED, 0, 0);
    AControl.Perform(Borland.Vcl.Units.Controls.CM_PARENTSHOWHINTCHANGED, 0, 0);
    AControl.Perform(Borland.Vcl.Units.Controls.CM_PARENTBIDIMODECHANGED, 0, 0);
    if (AControl is TWinControl) {

      AControl.Perform(45073u, 0, 0);
      this.UpdateControlState();
    }
    else if (this.HandleAllocated()) {

      AControl.Invalidate();
    }
    this.AlignControl(AControl);
  }
  this.ControlChange(true, AControl);
}

/// <summary>
/// 0xb034 is 45108, handled by CMInvalidate with WParam 0.
/// </summary>
public override void Invalidate() {

  this.Perform(0xb034u, 0, 0);
}

/// <summary>
/// Paints the control and its visible windowed children into any DC at X,Y as a copy, with
/// csPaintCopy set and the origin and clip moved to the control. For the two style bits tested, an
/// edge is drawn first, and the origin and clip move to the rectangle DrawEdge hands back. The
/// erase and paint messages carry the DC, so WMPaint paints into it directly.
/// </summary>
public unsafe void PaintTo([HDC] uint DC, int X, int Y) {

  this.FControlState = this.FControlState | TControlState.csPaintCopy;
  int SaveIndex = Borland.Vcl.Units.Windows.SaveDC(DC);
  try {

    Borland.Vcl.Units.Controls.MoveWindowOrg(DC, X, Y);
    Borland.Vcl.Units.Windows.IntersectClipRect(DC, 0, 0, this.Width, this.Height);
    int EdgeFlags = 0;
    int BorderStyle = 0;
    if ((Borland.Vcl.Units.Windows.GetWindowLong(this.Handle, -20) & 0x200) != 0) {

      BorderStyle = 10;
      EdgeFlags = 0x200F;
    }
    else if ((Borland.Vcl.Units.Windows.GetWindowLong(this.Handle, -16) & 0x800000) != 0) {

      BorderStyle = 3;
      EdgeFlags = 0xA00F;
    }
    if (EdgeFlags != 0) {

      TRect R;
      Borland.Vcl.Units.Windows.SetRect(out R, 0, 0, this.Width, this.Height);
      Borland.Vcl.Units.Windows.DrawEdge(DC, ref R, (uint)BorderStyle, (uint)EdgeFlags);
      Borland.Vcl.Units.Controls.MoveWindowOrg(DC, R.Left, R.Top);
      Borland.Vcl.Units.Windows.IntersectClipRect(DC, 0, 0, R.Right - R.Left, R.Bottom - R.Top);
    }
    this.Perform(Borland.Vcl.Units.Messages.WM_ERASEBKGND, (int)DC, 0);
    this.Perform(Borland.Vcl.Units.Messages.WM_PAINT, (int)DC, 0);
    if (this.FWinControls != null) {

      for (int I = 0; I < this.FWinControls.Count; I++) {

        TWinControl Control = this.FWinControls.get_Items(I) as TWinControl;
        if (Control.Visible) {

          Control.PaintTo(DC, Control.Left, Control.Top);
        }
      }
    }
  }
  finally {
    Borland.Vcl.Units.Windows.RestoreDC(DC, SaveIndex);
  }
  this.FControlState = this.FControlState & ~TControlState.csPaintCopy;
}

/// <summary>
/// Locks the canvas for the duration of the call.
/// </summary>
public void PaintTo(TCanvas Canvas, int X, int Y) {

  Canvas.Lock();
  try {

    this.PaintTo(Canvas.Handle, X, Y);
  }
  finally {
    Canvas.Unlock();
  }
}

/// <summary>
/// No preprocessing here; returning false lets the message continue.
/// </summary>
public virtual bool PreProcessMessage(ref tagMSG Msg) {

  bool Result = false;
  return Result;
}

/// <summary>
/// The reverse of InsertControl. ControlChange comes first. A windowed control then loses focus and
/// its window, while a graphic one is invalidated. The control leaves the lists, the changes are
/// announced, and the remaining children realign.
/// </summary>
public void RemoveControl(TControl AControl) {

  this.ControlChange(false, AControl);
  if (AControl is TWinControl) {

    TWinControl Control = AControl as TWinControl;
    Control.RemoveFocus(true);
    Control.DestroyHandle();
  }
  else if (this.HandleAllocated()) {

    AControl.InvalidateControl(AControl.Visible, false);
  }
  this.Remove(AControl);
  this.ControlListChange(false, AControl);
  this.ControlListChanging(false, AControl, this);
  this.Realign();
}

/// <summary>
/// Aligns all children; a null AControl means no control gets first place in its pass.
/// </summary>
public void Realign() {

  this.AlignControl(null);
}

public override void Repaint() {

  this.Invalidate();
  this.Update();
}

/// <summary>
/// A visible window is hidden while scaling, using the same flag values as ShowFlagTable, and shown
/// again afterwards. Left and Top are kept, and the size comes from the scaled Width and Height.
/// </summary>
public void ScaleBy(int M, int D) {

  bool IsVisible = this.HandleAllocated() && (Borland.Vcl.Units.Windows.IsWindowVisible(this.Handle) != (Borland.Delphi.LongBool)0);
  if (IsVisible) {

    Borland.Vcl.Units.Windows.SetWindowPos(this.Handle, 0u, 0, 0, 0, 0, 0x97u);
  }
  TRect R = this.BoundsRect;
  this.ChangeScale(M, D);
  this.SetBounds(R.Left, R.Top, this.Width, this.Height);
  if (IsVisible) {

    Borland.Vcl.Units.Windows.SetWindowPos(this.Handle, 0u, 0, 0, 0, 0, 0x57u);
  }
}

/// <summary>
/// Scrolls the window's contents, then moves the children. Graphic children and windowed children
/// without a window move by their stored position. Windowed children with a window are moved by
/// SetWindowPos, but only when this window is not visible. A realign follows.
/// </summary>
public void ScrollBy(int DeltaX, int DeltaY) {

  bool IsVisible = (this.WindowHandle != 0) && (Borland.Vcl.Units.Windows.IsWindowVisible(this.WindowHandle) != (Borland.Delphi.LongBool)0);
  if (IsVisible) {

    Borland.Vcl.Units.Windows.ScrollWindow(this.WindowHandle, DeltaX, DeltaY, System.IntPtr.Zero, System.IntPtr.Zero);
  }
  for (int I = 0; I < this.ControlCount; I++) {

    TControl Control = this.get_Controls(I);
    if (!(Control is TWinControl) || ((Control as TWinControl).WindowHandle == 0)) {

      Control.FLeft += DeltaX;
      Control.FTop += DeltaY;
    }
    else if (!IsVisible) {

      TWinControl WinControl = Control as TWinControl;
      Borland.Vcl.Units.Windows.SetWindowPos(WinControl.WindowHandle, 0u, WinControl.FLeft + DeltaX, WinControl.FTop + DeltaY, WinControl.FWidth, WinControl.FHeight, 0x14u);
    }
  }
  this.Realign();
}

/// <summary>
/// Equal bounds do nothing. A live, non-iconic window is moved with SetWindowPos, and the fields
/// follow through WMWindowPosChanged and WMSize. Otherwise the fields are stored directly, and an
/// iconic window also gets them as its restored placement. Anchor rules, explicit bounds and parent
/// alignment are updated either way.
/// </summary>
public override unsafe void SetBounds(int ALeft, int ATop, int AWidth, int AHeight) {

  tagWINDOWPLACEMENT WindowPlacement = default(tagWINDOWPLACEMENT);
  if ((ALeft != this.FLeft) || (ATop != this.FTop) || (AWidth != this.FWidth) || (AHeight != this.FHeight)) {

    if (this.HandleAllocated() && (Borland.Vcl.Units.Windows.IsIconic(this.WindowHandle) == (Borland.Delphi.LongBool)0)) {

      Borland.Vcl.Units.Windows.SetWindowPos(this.WindowHandle, 0u, ALeft, ATop, AWidth, AHeight, 0x14u);
    }
    else {

      this.FLeft = ALeft;
      this.FTop = ATop;
      this.FWidth = AWidth;
      this.FHeight = AHeight;
      if (this.HandleAllocated()) {

        WindowPlacement.length = (uint)sizeof(tagWINDOWPLACEMENT);
        Borland.Vcl.Units.Windows.GetWindowPlacement(this.WindowHandle, out WindowPlacement);
        WindowPlacement.rcNormalPosition = this.BoundsRect;
        Borland.Vcl.Units.Windows.SetWindowPlacement(this.WindowHandle, ref WindowPlacement);
      }
    }
    this.UpdateAnchorRules();
    this.UpdateExplicitBounds();
    this.RequestAlign();
  }
}

/// <summary>
/// The parent form focuses the control. A form-less control with a host window focuses its own
/// window. Otherwise the control is handed to ValidParentForm.
/// </summary>
public virtual void SetFocus() {

  TCustomForm Parent = Borland.Vcl.Units.Forms.GetParentForm(this, true);
  if (Parent != null) {

    Parent.FocusControl(this);
  }
  else if (this.ParentWindow != 0) {

    Borland.Vcl.Units.Windows.SetFocus(this.Handle);
  }
  else {

    Borland.Vcl.Units.Forms.ValidParentForm(this, true);
  }
}

/// <summary>
/// Paints pending updates at once, but only when a window exists.
/// </summary>
public override void Update() {

  if (this.HandleAllocated()) {

    Borland.Vcl.Units.Windows.UpdateWindow(this.WindowHandle);
  }
}

/// <summary>
/// Acts only when every ancestor is showing, the top of the chain is a form or has a host window,
/// and the control is not being destroyed. UpdateShowing then creates, shows or hides the window as
/// needed.
/// </summary>
public void UpdateControlState() {

  TWinControl Control = this;
  while (Control.Parent != null) {

    Control = Control.Parent;
    if (!Control.Showing) {

      return;
    }
  }
  if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0) {

    if ((Control is TCustomForm) || (Control.FParentWindow != 0)) {

      this.UpdateShowing();
    }
  }
}

[Browsable(false)]
public bool AlignDisabled {

  get {

    bool Result = this.GetAlignDisabled();
    return Result;
  }
}

[Browsable(false)]
public bool MouseInClient {

  get {

    bool Result = this.FMouseInClient;
    return Result;
  }
}

[Browsable(false)]
public int VisibleDockClientCount {

  get {

    int Result = this.GetVisibleDockClientCount();
    return Result;
  }
}

[Browsable(false)]
public TBrush Brush {

  get {

    TBrush Result = this.FBrush;
    return Result;
  }
}

public TControl get_Controls(int Index) {

  TControl Result = this.GetControl(Index);
  return Result;
}

[Browsable(false)]
public int ControlCount {

  get {

    int Result = this.GetControlCount();
    return Result;
  }
}

[HWND]
[Browsable(false)]
public uint Handle {

  [return: HWND]
  get {

    uint Result = this.GetHandle();
    return Result;
  }
}

[Browsable(false)]
public TPadding Padding {

  get {

    TPadding Result = this.FPadding;
    return Result;
  }
  [param: In]
  set {

    this.SetPadding(value);
  }
}

[HWND]
[Browsable(false)]
public uint ParentWindow {

  [return: HWND]
  get {

    uint Result = this.FParentWindow;
    return Result;
  }
  [param: HWND]
  set {

    this.SetParentWindow(value);
  }
}

[Browsable(false)]
public bool Showing {

  get {

    bool Result = this.FShowing;
    return Result;
  }
}

[Browsable(false)]
public TTabOrder TabOrder {

  get {

    TTabOrder Result = this.GetTabOrder();
    return Result;
  }
  set {

    this.SetTabOrder(value);
  }
}

[Browsable(false)]
public bool TabStop {

  get {

    bool Result = this.FTabStop;
    return Result;
  }
  set {

    this.SetTabStop(value);
  }
}

[Browsable(false)]
public bool UseDockManager {

  get {

    bool Result = this.FUseDockManager;
    return Result;
  }
  set {

    this.SetUseDockManager(value);
  }
}

/// <summary>
/// Makes sure the Controls unit's static constructor has run before this class is used.
/// </summary>
static TWinControl() {

  RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
}

// WM_CHAR on an ANSI system: CharCode is a byte of the system code page. A lead byte waits for the
// byte that completes its character; KeyPress sees the Unicode character, and what it leaves goes on
// to the window as the bytes of the code page.
private static void HandleAnsiChar(TWinControl Self, ref TWMKey Message) {

  char[] Chars;
  // A code above 0xff is already a whole character and is used as it is.
  if (Message.CharCode > 0xff) {

    Chars = new char[] { (char)Message.CharCode };
  }
  else {

    if (Self.FAnsiDecoder == null) {

      Self.FAnsiDecoder = System.Text.Encoding.Default.GetDecoder();
    }
    Chars = new char[2];
    // A lead byte yields 0 characters, and nothing more happens until its trail byte arrives.
    int Count = Self.FAnsiDecoder.GetChars(new byte[] { (byte)Message.CharCode }, 0, 1, Chars, 0);
    if (Count == 0) {

      return;
    }
    System.Array.Resize(ref Chars, Count);
  }
  // Characters that KeyPress did not consume are collected, turned back into code-page bytes, and
  // each byte is sent to the window as its own message. Example: a double-byte character that
  // KeyPress leaves alone goes on as its two bytes.
  System.Text.StringBuilder Left = new System.Text.StringBuilder();
  for (int I = 0; I < Chars.Length; I++) {

    Message.CharCode = Chars[I];
    if (!Self.DoKeyPress(ref Message)) {

      Left.Append((char)Message.CharCode);
    }
  }
  byte[] Bytes = System.Text.Encoding.Default.GetBytes(Left.ToString());
  for (int I = 0; I < Bytes.Length; I++) {

    Message.CharCode = Bytes[I];
    object DefMsg = Message;
    Self.DefaultHandler(ref DefMsg);
    Message = DefMsg as TWMKey;
  }
}

// WM_IME_CHAR on an ANSI system: a double-byte character holds its lead byte in the high byte; each
// byte goes to the window as a WM_CHAR, as DefWindowProc would send them.
private static void HandleAnsiImeChar(TWinControl Self, ref TWMKey Message) {

  // Example: code 0x1234 goes out as 0x12 and then 0x34; a code with an empty high byte sends one
  // byte. Result is then set to 0.
  int Code = Message.CharCode;
  if ((Code & 0xff00) != 0) {

    Self.Perform(258u, (Code >> 8) & 0xff, Message.KeyData);
  }
  Self.Perform(258u, Code & 0xff, Message.KeyData);
  Message.Result = 0;
}

/// <summary>
/// Client size less the padding; Width and Height are used instead when no window exists.
/// </summary>
private static TPoint GetParentClientSize(TWinControl Control) {

  TPoint Result;
  if (Control.HandleAllocated()) {

    Result = Control.ClientRect.BottomRight;
  }
  else {

    Result = Borland.Vcl.Units.Types.Point(Control.Width, Control.Height);
  }
  Result.X = Result.X - ((int)(uint)Control.Padding.Left + (int)(uint)Control.Padding.Right);
  Result.Y = Result.Y - ((int)(uint)Control.Padding.Top + (int)(uint)Control.Padding.Bottom);
  return Result;
}

/// <summary>
/// Sort rule for DoAlign. Top-aligned children order by top edge and left-aligned ones by left
/// edge, both ascending. Bottom- and right-aligned children order by far edge, furthest first, so
/// the lowest or rightmost is placed against the edge first. alCustom asks OnAlignInsertBefore, and
/// other kinds keep list order.
/// </summary>
private static bool InsertBefore([In] TWinControl Self, TControl C1, TControl C2, TAlign AAlign) {

  bool Result = false;
  switch (AAlign) {
    case TAlign.alTop:
      Result = C1.Margins.ControlTop < C2.Margins.ControlTop;
      break;
    case TAlign.alBottom:
      Result = (C1.Margins.ControlTop + C1.Margins.ControlHeight) >= (C2.Margins.ControlTop + C2.Margins.ControlHeight);
      break;
    case TAlign.alLeft:
      Result = C1.Margins.ControlLeft < C2.Margins.ControlLeft;
      break;
    case TAlign.alRight:
      Result = (C1.Margins.ControlLeft + C1.Margins.ControlWidth) >= (C2.Margins.ControlLeft + C2.Margins.ControlWidth);
      break;
    case TAlign.alCustom:
      Result = Self.CustomAlignInsertBefore(C1, C2);
      break;
  }
  return Result;
}

/// <summary>
/// Supplies the parent's padded client size for the anchor calculations.
/// </summary>
private static void DoPosition([In] ref TRect Rect, [In] TWinControl Self, TControl Control, TAlign AAlign, TAlignInfo AlignInfo) {

  Self.ArrangeControl(Control, GetParentClientSize(Control.Parent), AAlign, AlignInfo, ref Rect, false);
}

/// <summary>
/// One alignment pass for one Align kind. The control that triggered alignment, if it qualifies,
/// goes first. The other qualifying children are inserted in the order InsertBefore gives, and each
/// is then placed in turn with its index in AlignInfo. At design time, forms are left out.
/// </summary>
private static void DoAlign([In] ref TRect Rect, [In] TWinControl Self, [In] ref AlignListState State, TAlign AAlign) {

  State.AlignList.Clear();
  if (State.AControl != null) {

    if ((AAlign == TAlign.alNone) || State.AControl.Visible || (((TComponentHelper.get_ComponentState(State.AControl) & TComponentState.csDesigning) != 0) && ((State.AControl.ControlStyle & TControlStyle.csNoDesignVisible) == 0))) {

      if (State.AControl.Align == AAlign) {

        State.AlignList.Add(State.AControl);
      }
    }
  }
  for (int I = 0; I < Self.ControlCount; I++) {

    TControl Control = Self.get_Controls(I);
    if (Control.Align == AAlign) {

      bool Designing = (TComponentHelper.get_ComponentState(Control) & TComponentState.csDesigning) != 0;
      // alNone includes hidden controls. For other kinds, a hidden control counts only with both
      // csAcceptsControls and csNoDesignVisible set, or at design time without csNoDesignVisible.
      if ((AAlign == TAlign.alNone) || Control.Visible || ((Control.ControlStyle & (TControlStyle.csAcceptsControls | TControlStyle.csNoDesignVisible)) == (TControlStyle.csAcceptsControls | TControlStyle.csNoDesignVisible)) || (Designing && ((Control.ControlStyle & TControlStyle.csNoDesignVisible) == 0))) {

        if (!(Control is TCustomForm) || !Designing) {

          if (!object.Equals(Control, State.AControl)) {

            int J = 0;
            while ((J < State.AlignList.Count) && !InsertBefore(Self, Control, State.AlignList.get_Items(J) as TControl, AAlign)) {

              J++;
            }
            State.AlignList.Insert(J, Control);
          }
        }
      }
    }
  }
  TAlignInfo AlignInfo = default(TAlignInfo);
  for (int I = 0; I < State.AlignList.Count; I++) {

    AlignInfo.AlignList = State.AlignList;
    AlignInfo.ControlIndex = I;
    AlignInfo.Align = AAlign;
    DoPosition(ref Rect, Self, State.AlignList.get_Items(I) as TControl, AAlign, AlignInfo);
  }
}

/// <summary>
/// Alignment is needed if any child is aligned, or anchored in any way other than left and top.
/// </summary>
private static bool AlignWork([In] TWinControl Self) {

  for (int I = Self.ControlCount - 1; I >= 0; I--) {

    if ((Self.get_Controls(I).Align != TAlign.alNone) || (Self.get_Controls(I).Anchors != (TAnchors.akLeft | TAnchors.akTop))) {

      return true;
    }
  }
  return false;
}

private static bool PointsEqual([In] TPoint P1, [In] TPoint P2) {

  bool Result = (P1.X == P2.X) && (P1.Y == P2.Y);
  return Result;
}

/// <summary>
/// DesignSize is worth writing when it differs from the ancestor's (or there is no ancestor) and
/// some unaligned child has anchors other than left and top.
/// </summary>
private static bool DoWriteDesignSize([In] TWinControl Self, [In] ref ComponentFilerState State) {

  if ((State.Filer.Ancestor == null) || !PointsEqual(Self.FDesignSize, (State.Filer.Ancestor as TWinControl).FDesignSize)) {

    if (Self.FControls != null) {

      for (int I = 0; I < Self.FControls.Count; I++) {

        TControl Control = Self.FControls.get_Items(I) as TControl;
        if ((Control.Align == TAlign.alNone) && (Control.Anchors != (TAnchors.akLeft | TAnchors.akTop))) {

          return true;
        }
      }
    }
    if (Self.FWinControls != null) {

      for (int I = 0; I < Self.FWinControls.Count; I++) {

        TControl Control = Self.FWinControls.get_Items(I) as TControl;
        if ((Control.Align == TAlign.alNone) && (Control.Anchors != (TAnchors.akLeft | TAnchors.akTop))) {

          return true;
        }
      }
    }
  }
  return false;
}

/// <summary>
/// A control is hit when the point falls in its client rectangle and it either is at design time
/// and shown to the designer, or is visible, enabled (or disabled controls are allowed), and
/// answers CM_HITTEST with nonzero. The point relative to the control stays in Args.P.
/// </summary>
private static bool GetControlAtPos([In] ref HitTestArgs Args, TControl AControl) {

  Args.P = Borland.Vcl.Units.Types.Point(Args.Pos.X - AControl.Left, Args.Pos.Y - AControl.Top);
  bool Designing = (TComponentHelper.get_ComponentState(AControl) & TComponentState.csDesigning) != 0;
  bool Result = Borland.Vcl.Units.Types.PtInRect(AControl.ClientRect, Args.P)
    && ((Designing && (AControl.Visible || ((AControl.ControlStyle & TControlStyle.csNoDesignVisible) == 0)))
      || (AControl.Visible && (AControl.Enabled || Args.AllowDisabled) && (AControl.Perform(Borland.Vcl.Units.Controls.CM_HITTEST, 0, Borland.Vcl.Units.WinUtils.PointToLParam(Args.P)) != 0)));
  if (Result) {

    Args.LControl = AControl;
  }
  return Result;
}

/// <summary>
/// Offers the command depth-first to the visible, enabled children of a showing container. Children
/// with csMenuEvents get it directly, and windowed children pass it down. The search stops at the
/// first taker.
/// </summary>
private static bool SysCommandToChildren([In] ref TWMSysCommand Message, TWinControl Container) {

  bool Result = false;
  if (Container.Showing) {

    for (int I = 0; I < Container.ControlCount; I++) {

      TControl Control = Container.get_Controls(I);
      if (Control.Visible && Control.Enabled) {

        if ((((Control.ControlStyle & TControlStyle.csMenuEvents) != 0) && (Control.Perform(274u, Message.OriginalMessage.WParam, Message.OriginalMessage.LParam) != 0)) || ((Control is TWinControl) && SysCommandToChildren(ref Message, Control as TWinControl))) {

          Result = true;
          break;
        }
      }
    }
  }
  return Result;
}

/// <summary>
/// Reads a control's constraints, with 0 meaning none. When the control aligns with margins, the
/// margins are added to a positive minimum. The control's ConstrainedResize may then adjust the
/// values. Example: MinWidth 100 with left and right margins of 3 becomes 106.
/// </summary>
private static void GetControlConstraints(TControl Control, ref int MinWidth, ref int MinHeight, ref int MaxWidth, ref int MaxHeight) {

  if ((uint)Control.Constraints.MinWidth > 0) {

    MinWidth = (int)(uint)Control.Constraints.MinWidth;
  }
  else {

    MinWidth = 0;
  }
  if ((uint)Control.Constraints.MinHeight > 0) {

    MinHeight = (int)(uint)Control.Constraints.MinHeight;
  }
  else {

    MinHeight = 0;
  }
  if ((uint)Control.Constraints.MaxWidth > 0) {

    MaxWidth = (int)(uint)Control.Constraints.MaxWidth;
  }
  else {

    MaxWidth = 0;
  }
  if ((uint)Control.Constraints.MaxHeight > 0) {

    MaxHeight = (int)(uint)Control.Constraints.MaxHeight;
  }
  else {

    MaxHeight = 0;
  }
  if ((Control.ControlStyle & TControlStyle.csAlignWithMargins) != 0) {

    int Margin = (int)(uint)Control.Margins.Left + (int)(uint)Control.Margins.Right;
    if (MinWidth > 0) {

      MinWidth = MinWidth + Margin;
    }
    if (MaxWidth >= Margin) {

      MaxWidth = MaxWidth - Margin;
    }
    Margin = (int)(uint)Control.Margins.Top + (int)(uint)Control.Margins.Bottom;
    if (MinHeight > 0) {

      MinHeight = MinHeight + Margin;
    }
    if (MaxHeight >= Margin) {

      MaxHeight = MaxHeight - Margin;
    }
  }
  Control.ConstrainedResize(ref MinWidth, ref MinHeight, ref MaxWidth, ref MaxHeight);
}

[ComVisible(false)]
[CLSCompliant(false)]
public partial class WinControlFactory : TControl.ControlClass {

  // The class reference of TWinControl.
  public static WinControlFactory DefaultInstance;

  /// <summary>
  /// Instances made through this reference are TWinControl, and its parent reference is TControl's.
  /// </summary>
  public WinControlFactory() {

    this.FInstanceTypeHandle = typeof(TWinControl).TypeHandle;
    this.FClassParent = TControl.ControlClass.Instance;
  }

  /// <summary>
  /// Creates the shared instance, then runs TWinControl's static constructor.
  /// </summary>
  static WinControlFactory() {

    DefaultInstance = new WinControlFactory();
    RuntimeHelpers.RunClassConstructor(typeof(TWinControl).TypeHandle);
  }

  /// <summary>
  /// CreateParented reaches this through Self.
  /// </summary>
  public override object CreateInstance(System.ComponentModel.Component AOwner) {

    object Result = new TWinControl(AOwner);
    return Result;
  }
}
}

// How a control's width or height follows its parent's in CalcConstraints: not at all, with the
// parent's size, stretched (alClient), or beside the aligned controls.
internal enum ResizeMode {
  sNone,
  /// <summary>
  /// Follows the parent's size: alTop or alBottom for the width, alLeft or alRight for the height,
  /// or alNone anchored on both sides.
  /// </summary>
  sReg,
  sStretch,
  /// <summary>
  /// Placed beside the aligned controls; its current size is added to the sums.
  /// </summary>
  sOther
}

// The control being aligned and the list of the controls aligned one way, shared by AlignControls and DoAlign.
internal struct AlignListState {
  /// <summary>
  /// The control that triggered alignment; it goes first in its own pass.
  /// </summary>
  public TControl AControl;
  /// <summary>
  /// Reused for every pass, cleared at the start of each, and freed by AlignControls.
  /// </summary>
  public TList AlignList;
}

// The filer that DefineProperties hands to DoWriteDesignSize.
internal struct ComponentFilerState {
  public TFiler Filer;
}

// ControlAtPos: the point asked, the point in the control tried, and the control found.
internal struct HitTestArgs {
  public TPoint Pos;
  public TPoint P;
  public bool AllowDisabled;
  public TControl LControl;
}

// The frame of DestroyHandle: the VCL controls whose windows are children of the window lose their windows first.
internal class ButtonHost {

  /// <summary>
  /// The window whose direct children are destroyed.
  /// </summary>
  [HWND] public uint FParent;

  /// <summary>
  /// Enumeration callback. Only direct children of FParent that belong to a VCL control are
  /// destroyed, with Data as the recreating flag. It returns nonzero so the enumeration continues.
  /// </summary>
  public Borland.Delphi.LongBool DestroyChildWindow([HWND] uint Window, int Data) {

    if (Borland.Vcl.Units.Windows.GetParent(Window) == this.FParent) {

      TWinControl Control = Borland.Vcl.Units.Controls.FindControl(Window);
      if (Control != null) {

        Control.UpdateRecreatingFlag(Data != 0);
        try {

          Control.DestroyHandle();
        }
        finally {
          Control.UpdateRecreatingFlag(false);
        }
      }
    }
    return (Borland.Delphi.LongBool)(-1);
  }
}

// The DrawEdge flags of the bevels: BDR_* of each TBevelCut (inner, outer), BF_SOFT/BF_FLAT of each
// TBevelKind, BF_MONO when not Ctl3D.
internal static class BevelStyleTable {
  /// <summary>
  /// Indexed by TBevelCut cast to int; indexes 0 and 3 add no border.
  /// </summary>
  public static readonly int[] InnerStyles = { 0, 8 /*BDR_SUNKENINNER*/, 4 /*BDR_RAISEDINNER*/, 0 };
  public static readonly int[] OuterStyles = { 0, 2 /*BDR_SUNKENOUTER*/, 1 /*BDR_RAISEDOUTER*/, 0 };
  /// <summary>
  /// Indexed by TBevelKind; the first two kinds add no flag.
  /// </summary>
  public static readonly int[] EdgeStyles = { 0, 0, 0x1000 /*BF_SOFT*/, 0x4000 /*BF_FLAT*/ };
  /// <summary>
  /// Indexed by Ctl3D: index 0 (not Ctl3D) adds BF_MONO, and index 1 adds nothing.
  /// </summary>
  public static readonly int[] Ctl3DStyles = { 0x8000 /*BF_MONO*/, 0 };
}

// The SetWindowPos flags that hide or show a window: SWP_NOSIZE|NOMOVE|NOZORDER|NOACTIVATE with SWP_HIDEWINDOW or SWP_SHOWWINDOW.
internal static class ShowFlagTable {
  /// <summary>
  /// Index 0 hides the window and is used when FShowing is false; index 1 shows it. ScaleBy uses
  /// the same two values.
  /// </summary>
  public static readonly uint[] ShowFlags = { 0x97, 0x57 };
}

// The window a window goes behind in SetZOrder: HWND_BOTTOM, or HWND_TOP when top-most.
internal static class ZOrderFlagTable {
  /// <summary>
  /// Index 1 is used when TopMost is set.
  /// </summary>
  public static readonly uint[] WindowPos = { 1, 0 };
}
}
