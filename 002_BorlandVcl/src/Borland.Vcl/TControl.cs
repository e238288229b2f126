/*
 * Gives every visual control its shared state and behaviour: bounds, alignment and anchoring,
 * inherited font, color, hint and BiDi mode, mouse and wheel input, drag and dock, action links
 * and the streaming of explicit bounds. Perform sends a message through the replaceable WindowProc
 * delegate, WndProc by default, which filters key, mouse and visibility messages before Dispatch
 * hands each one to its MessageMethod handler. Every move or resize runs through SetBounds, which
 * lets CheckNewSize apply OnCanResize, auto-size and Constraints before it stores the fields,
 * refreshes anchor rules and explicit bounds, repaints and asks the parent to realign. Setters
 * that concern the parent or the children send CM_ notification messages instead of making direct
 * calls, and they stay quiet while the component is reading or loading; ReadState and Loaded do
 * that work afterwards. The private static helpers and small structs at the end hold state for
 * InvalidateControl, DefineProperties and FloatControl.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	[TUnitName("Borland.Vcl.Controls")]
	[ToolboxItem(false)]
	[RootDesignerSerializer("", "", false)]
	public partial class TControl : Component, IControl, IDisposable, IComponentHooks, IPersistent
	{
		/// <summary>
		/// Set at the end of Dispose, so a second Dispose call does nothing.
		/// </summary>
		internal bool Disposed_;
		/// <summary>
		/// Link to the assigned action: created by SetAction, freed by SetAction(null) or Dispose,
		/// and checked by the Is...Stored methods so that values the action supplies are not
		/// streamed.
		/// </summary>
		internal TControlActionLink FActionLink;
		internal TAlign FAlign;
		/// <summary>
		/// Center of the margin rectangle, recorded by UpdateAnchorRules.
		/// </summary>
		internal TPoint FAnchorOrigin;
		internal TAnchors FAnchors;
		internal bool FAutoSize;
		internal TBiDiMode FBiDiMode;
		internal TColor FColor;
		internal TSizeConstraints FConstraints;
		/// <summary>
		/// Run-time flags such as csClicked, csLButtonDown, csDocking and csReadingState, which the
		/// mouse, dock and streaming code set and clear around their work.
		/// </summary>
		internal TControlState FControlState;
		/// <summary>
		/// Style bits that switch behaviour on and off; the constructor starts with mouse capture,
		/// click events, caption-follows-name and double clicks.
		/// </summary>
		internal TControlStyle FControlStyle;
		internal TCursor FCursor;
		internal bool FDesktopFont;
		internal TDockOrientation FDockOrientation;
		internal TCursor FDragCursor;
		internal TDragKind FDragKind;
		internal TDragMode FDragMode;
		internal bool FEnabled;
		/// <summary>
		/// The four Explicit fields hold the bounds as the user set them, apart from the ones
		/// alignment imposes; SetAlign and SetAnchors go back to them and DefineProperties streams
		/// them.
		/// </summary>
		internal int FExplicitHeight;
		internal int FExplicitLeft;
		internal int FExplicitTop;
		internal int FExplicitWidth;
		/// <summary>
		/// Factory for the window that hosts the control while it floats; GetFloating also uses it
		/// to tell whether the current host is such a window.
		/// </summary>
		internal TWinControl.WinControlFactory FFloatingDockSiteClass;
		internal TFont FFont;
		internal int FHeight;
		internal THelpContext FHelpContext;
		internal string FHelpKeyword;
		internal THelpType FHelpType;
		internal string FHint;
		internal TWinControl FHostDockSite;
		/// <summary>
		/// Streamed as the IsControl pseudo-property through DefineProperties.
		/// </summary>
		internal bool FIsControl;
		/// <summary>
		/// Zero means nothing is stored, and GetLRDockWidth then falls back to UndockWidth;
		/// FTBDockHeight works the same way with UndockHeight.
		/// </summary>
		internal int FLRDockWidth;
		internal int FLeft;
		internal TMargins FMargins;
		internal TCanResizeEvent FOnCanResize;
		internal TNotifyEvent FOnClick;
		internal TConstrainedResizeEvent FOnConstrainedResize;
		internal TContextPopupEvent FOnContextPopup;
		internal TNotifyEvent FOnDblClick;
		internal TDragDropEvent FOnDragDrop;
		internal TDragOverEvent FOnDragOver;
		internal TEndDragEvent FOnEndDock;
		internal TEndDragEvent FOnEndDrag;
		internal TMouseActivateEvent FOnMouseActivate;
		internal TMouseEvent FOnMouseDown;
		internal TNotifyEvent FOnMouseEnter;
		internal TNotifyEvent FOnMouseLeave;
		internal TMouseMoveEvent FOnMouseMove;
		internal TMouseEvent FOnMouseUp;
		internal TMouseWheelEvent FOnMouseWheel;
		internal TMouseWheelUpDownEvent FOnMouseWheelDown;
		internal TMouseWheelUpDownEvent FOnMouseWheelUp;
		internal TNotifyEvent FOnResize;
		internal TStartDockEvent FOnStartDock;
		internal TStartDragEvent FOnStartDrag;
		/// <summary>
		/// Parent client size that UpdateAnchorRules asks the parent to fill in; it is zeroed when
		/// the anchors are plain left and top, and ChangeScale scales it.
		/// </summary>
		internal TPoint FOriginalParentSize;
		internal TWinControl FParent;
		internal bool FParentBiDiMode;
		internal bool FParentColor;
		internal bool FParentFont;
		internal bool FParentShowHint;
		internal TPopupMenu FPopupMenu;
		/// <summary>
		/// Records which of Left, Top, Width, Height and the font were set during loading;
		/// ChangeScale scales only those while loading and then clears the flags.
		/// </summary>
		internal TScalingFlags FScalingFlags;
		internal bool FShowHint;
		internal int FTBDockHeight;
		internal string FText;
		internal int FTop;
		/// <summary>
		/// A zero undock size makes the getters return the current Width or Height instead.
		/// </summary>
		internal int FUndockHeight;
		internal int FUndockWidth;
		internal bool FVisible;
		/// <summary>
		/// Wheel delta that has not yet made up a whole up or down step; see DoMouseWheel.
		/// </summary>
		internal int FWheelAccumulator;
		internal int FWidth;
		/// <summary>
		/// Delegate that Perform calls. The constructor and RestoreWndProc point it at WndProc, and
		/// replacing it lets another method see every message first.
		/// </summary>
		internal TWndMethod FWindowProc;
		/// <summary>
		/// While true, UpdateAnchorRules leaves the rules unchanged.
		/// </summary>
		internal bool FAnchorMove;
		/// <summary>
		/// Rule for each axis, computed by UpdateAnchorRules: the size when both sides are
		/// anchored, the near edge when only the far side is anchored, otherwise the center.
		/// </summary>
		internal TPoint FAnchorRules;
		/// <summary>
		/// Last font height FontChanged saw, so that only a real change of height sets sfFont.
		/// </summary>
		internal int FFontHeight;

		/// <summary>
		/// Remembers the current size under the docking state it belongs to. A floating control
		/// stores it as its undock size. A docked control stores its height in TBDockHeight when
		/// the orientation is vertical or the host's Align lies in alTop..alBottom; otherwise it
		/// stores its width in LRDockWidth when the orientation is horizontal or the host lies in
		/// alLeft..alRight. With no host and not floating, nothing changes.
		/// </summary>
		internal void CalcDockSizes()
		{
			if (Floating)
			{
				UndockHeight = Height;
				UndockWidth = Width;
			}
			else if (HostDockSite != null)
			{
				if ((DockOrientation == TDockOrientation.doVertical) ||
					((HostDockSite.Align >= TAlign.alTop) && (HostDockSite.Align <= TAlign.alBottom)))
					TBDockHeight = Height;
				else if ((DockOrientation == TDockOrientation.doHorizontal) ||
					((HostDockSite.Align >= TAlign.alLeft) && (HostDockSite.Align <= TAlign.alRight)))
					LRDockWidth = Width;
			}
		}
		/// <summary>
		/// Decides whether SetBounds may apply a size, and adjusts the size in place. OnCanResize
		/// and the constraints run first; if they refuse, the inputs stay as they were and the
		/// result is false. With AutoSize on, when CanAutoSize refuses or changes the size, the
		/// adjusted size is accepted only if it passes DoCanResize again, which clamps it once
		/// more. Example: MaxWidth 200, AutoSize off, a request 300 wide comes back as 200.
		/// </summary>
		internal bool CheckNewSize(ref int NewWidth, ref int NewHeight)
		{
			bool Result = false;
			int TempWidth = NewWidth;
			int TempHeight = NewHeight;
			if (DoCanResize(ref TempWidth, ref TempHeight))
			{
				int AdjWidth = TempWidth;
				int AdjHeight = TempHeight;
				if (AutoSize && ((!DoCanAutoSize(ref AdjWidth, ref AdjHeight)) || (AdjWidth != TempWidth) || (AdjHeight != TempHeight)) && !DoCanResize(ref AdjWidth, ref AdjHeight))
					Result = false;
				else
					Result = true;
				if (Result)
				{
					NewWidth = AdjWidth;
					NewHeight = AdjHeight;
				}
			}
			return Result;
		}
		/// <summary>
		/// Builds a new floating host from FloatingDockSiteClass, owned by the application, with
		/// its top-left corner at the rectangle's corner and its client area the size of the
		/// rectangle. It returns null when no class is set or when the class equals this control's
		/// own class reference. Example: bounds (100,50)-(300,250) give a site at Left 100, Top 50
		/// with a 200 by 200 client area.
		/// </summary>
		internal TWinControl CreateFloatingDockSite(TRect Bounds)
		{
			TWinControl Result = null;
			if ((FloatingDockSiteClass != null) && ( !object.Equals(FloatingDockSiteClass, ClassType() as TWinControl.WinControlFactory) ))
			{
				Result = FloatingDockSiteClass.CreateInstance(Forms.Application) as TWinControl;
				Result.Top = Bounds.Top;
				Result.Left = Bounds.Left;
				Result.ClientWidth = Bounds.Right - Bounds.Left;
				Result.ClientHeight = Bounds.Bottom - Bounds.Top;
			}
			return Result;
		}
		/// <summary>
		/// OnChange target of the action link. Only changes from the current action are copied, and
		/// CheckDefaults false lets them overwrite the control's own values.
		/// </summary>
		internal void DoActionChange(object Sender)
		{
			if (object.Equals(Sender, Action))
				ActionChange(Sender, false);
		}
		/// <summary>
		/// Asks CanAutoSize for a size and copies back only the dimensions the alignment leaves
		/// free. The width is copied back for alNone, alLeft and alRight; the height for every
		/// value up to alBottom in enum order. Other alignments keep the proposed size, but the
		/// answer of CanAutoSize still counts. alClient skips the question and accepts.
		/// </summary>
		internal bool DoCanAutoSize(ref int NewWidth, ref int NewHeight)
		{
			bool Result;
			if (Align != TAlign.alClient)
			{
				int W = NewWidth;
				int H = NewHeight;
				Result = CanAutoSize(ref W, ref H);
				if ((Align == TAlign.alNone) || ((Align >= TAlign.alLeft) && (Align <= TAlign.alRight)))
					NewWidth = W;
				if (Align <= TAlign.alBottom)
					NewHeight = H;
			}
			else
				Result = true;
			return Result;
		}
		/// <summary>
		/// OnCanResize decides first. The constraints then clamp only a size that was accepted.
		/// </summary>
		internal bool DoCanResize(ref int NewWidth, ref int NewHeight)
		{
			bool Result = CanResize(ref NewWidth, ref NewHeight);
			if (Result)
				DoConstrainedResize(ref NewWidth, ref NewHeight);
			return Result;
		}
		/// <summary>
		/// OnChange target of Constraints: it reruns SetBounds with the current bounds, so new
		/// limits take effect at once.
		/// </summary>
		internal void DoConstraintsChange(object Sender)
		{
			AdjustSize();
		}
		/// <summary>
		/// Clamps the size to Constraints after OnConstrainedResize has had the chance to change
		/// the four limits. Zero means no limit. On each axis an exceeded maximum is applied before
		/// the minimum is checked. Example: with MinWidth 50 and MaxWidth 200, a width of 30
		/// becomes 50, 250 becomes 200, and 120 stays.
		/// </summary>
		internal void DoConstrainedResize(ref int NewWidth, ref int NewHeight)
		{
			int minWidth = (int)(uint)Constraints.MinWidth > 0 ? ((int)(uint)Constraints.MinWidth) : 0;
			int minHeight = (int)(uint)Constraints.MinHeight > 0 ? ((int)(uint)Constraints.MinHeight) : 0;
			int maxWidth = (int)(uint)Constraints.MaxWidth > 0 ? ((int)(uint)Constraints.MaxWidth) : 0;
			int maxHeight = (int)(uint)Constraints.MaxHeight > 0 ? ((int)(uint)Constraints.MaxHeight) : 0;
			ConstrainedResize(ref minWidth, ref minHeight, ref maxWidth, ref maxHeight);
			if ((maxWidth > 0) && (NewWidth > maxWidth))
				NewWidth = maxWidth;
			else
				if ((minWidth > 0) && (NewWidth < minWidth))
				NewWidth = minWidth;
			if ((maxHeight > 0) && (NewHeight > maxHeight))
				NewHeight = maxHeight;
			else
				if ((minHeight > 0) && (NewHeight < minHeight))
				NewHeight = minHeight;
		}
		/// <summary>
		/// Turns a CM_DRAG message into calls to the drag events or, for a dock drag, to the
		/// target's dock methods. The position is converted from screen coordinates to this
		/// control's client coordinates. When DragInternalObject is on and the drag is not a dock
		/// drag, the handlers receive the dragged control itself instead of the drag object.
		/// </summary>
		internal void DoDragMsg(ref TCMDrag DragMsg)
		{
			object DragControlObject;
			TDragRec DragRec = DragMsg.DragRec;
			DragControlObject = DragRec.Source;
			bool DockDrag = DragControlObject is TDragDockObject;
			if (Controls.DragInternalObject && (!DockDrag))
				DragControlObject = ((TDragControlObject)DragControlObject).Control;
			TPoint ControlPoint = ScreenToClient(DragRec.Pos);
			switch (DragMsg.DragMessage)
			{
				// Enter, leave and move share one path. The drag message is cast to TDragState,
				// and the accept answer becomes the message result: 1 for yes, 0 for no.
				case TDragMessage.dmDragEnter:
				case TDragMessage.dmDragLeave:
				case TDragMessage.dmDragMove:
					bool Accept;
					Accept = true;
					if (DockDrag)
						(DragRec.Target as TWinControl).DockOver(DragControlObject as TDragDockObject, ControlPoint.X, ControlPoint.Y, (TDragState)(DragMsg.DragMessage), ref Accept);
					else
						DragOver(DragControlObject, ControlPoint.X, ControlPoint.Y, (TDragState)(DragMsg.DragMessage), ref Accept);
					DragMsg.Result = (Accept ? 1 : 0);
					break;
				// A drop goes to DockDrop on the target for a dock drag, or to DragDrop on this
				// control otherwise.
				case TDragMessage.dmDragDrop:
					if (DockDrag)
						(DragRec.Target as TWinControl).DockDrop(DragControlObject as TDragDockObject, ControlPoint.X, ControlPoint.Y);
					else
						DragDrop(DragControlObject, ControlPoint.X, ControlPoint.Y);
					break;
			}
		}
		/// <summary>
		/// Stores the choice from MouseActivate as the message result; CMMouseActivate uses default
		/// handling when that result is zero.
		/// </summary>
		internal void DoMouseActivate(ref TCMMouseActivate Message)
		{
			Message.Result = (byte)(MouseActivate(Message.MouseActivateRec.Button, Message.MouseActivateRec.ShiftState, Message.MouseActivateRec.MousePos.X, Message.MouseActivateRec.MousePos.Y, Message.MouseActivateRec.HitTest));
		}
		/// <summary>
		/// Raises MouseDown with the key state from the message merged with the extra shift flags,
		/// such as ssDouble for double clicks, unless csNoStdEvents is set.
		/// </summary>
		internal void DoMouseDown(ref TWMMouse Message, TMouseButton Button, TShiftState Shift)
		{
			if ((ControlStyle & TControlStyle.csNoStdEvents) == 0)
			{
				// Mouse messages carry 16-bit coordinates, so for a control larger than 32768 in
				// either direction the position is read from the cursor instead.
				if ((Width > 32768) || (Height > 32768))
				{
					TPoint Pos = CalcCursorPos();
					MouseDown(Button, Forms.KeysToShiftState((ushort)Message.Keys) | Shift, Pos.X, Pos.Y);
				}
				else
					MouseDown(Button, Forms.KeysToShiftState((ushort)Message.Keys) | Shift, Message.XPos, Message.YPos);
			}
		}
		/// <summary>
		/// Raises MouseUp with the message's key state and position unless csNoStdEvents is set.
		/// </summary>
		internal void DoMouseUp(ref TWMMouse Message, TMouseButton Button)
		{
			if ((ControlStyle & TControlStyle.csNoStdEvents) == 0)
				MouseUp(Button, Forms.KeysToShiftState((ushort)Message.Keys), Message.XPos, Message.YPos);
		}
		/// <summary>
		/// OnChange target of Margins: asks the parent to realign this control.
		/// </summary>
		internal void DoMarginChange(object Sender)
		{
			RequestAlign();
		}
		internal bool GetAlignWithMargins()
		{
			return (FControlStyle & TControlStyle.csAlignWithMargins) != 0;
		}
		/// <summary>
		/// Bounds in the parent's client coordinates. Example: Left 10, Top 20 and a size of 100 by
		/// 50 give (10,20)-(110,70).
		/// </summary>
		internal TRect GetBoundsRect()
		{
			TRect Result;
			Result = new TRect(Left, Top, Left + Width, Top + Height);
			return Result;
		}
		/// <summary>
		/// The client rect starts at 0,0, so its bottom edge is the client height and its right
		/// edge the client width.
		/// </summary>
		internal int GetClientHeight()
		{
			return ClientRect.Bottom;
		}
		internal int GetClientWidth()
		{
			return ClientRect.Right;
		}
		/// <summary>
		/// A stored zero falls back to UndockWidth, which itself falls back to Width.
		/// </summary>
		internal int GetLRDockWidth()
		{
			if (FLRDockWidth > 0)
				return FLRDockWidth;
			else
				return UndockWidth;
		}
		/// <summary>
		/// True when this control is the one the framework's capture control points to.
		/// </summary>
		internal bool GetMouseCapture()
		{
			return object.Equals(Controls.GetCaptureControl(), this);
		}
		bool IControl.GetMouseCapture()
		{
			return this.GetMouseCapture();
		}
		internal TWinControl GetParent()
		{
			TWinControl Result = FParent;
			return Result;
		}
		/// <summary>
		/// A stored zero falls back to UndockHeight, which itself falls back to Height.
		/// </summary>
		internal int GetTBDockHeight()
		{
			if (FTBDockHeight > 0)
				return FTBDockHeight;
			else
				return UndockHeight;
		}
		internal int GetUndockWidth()
		{
			if (FUndockWidth > 0)
				return FUndockWidth;
			else
				return Width;
		}
		internal int GetUndockHeight()
		{
			if (FUndockHeight > 0)
				return FUndockHeight;
			else
				return Height;
		}
		internal TFont GetFont()
		{
			TFont Result = FFont;
			return Result;
		}
		TFont IControl.GetFont()
		{
			return this.GetFont();
		}
		/// <summary>
		/// Marks this control's bounds as dirty on the parent's window, which does the painting. It
		/// acts when IsVisible is true, or at design time when the designer has not hidden the
		/// control and csNoDesignVisible is off, and only once the parent has a window handle.
		/// </summary>
		internal void InvalidateControl(bool IsVisible, bool IsOpaque)
		{
			if ((IsVisible) || (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) &&
				((ControlState & TControlState.csDesignerHide) == 0) && ((ControlStyle & TControlStyle.csNoDesignVisible) == 0)))
			{
				if ((Parent != null) && (Parent.HandleAllocated()))
				{
					RectHolder R;
					R.Rect = BoundsRect;
					// The last argument is the erase flag: -1 (true) unless this control is
					// opaque, the parent is opaque, or a visible opaque sibling below this control
					// covers the whole area.
					Windows.InvalidateRect(Parent.Handle, ref R.Rect, (LongBool)(!(IsOpaque || ((Parent.ControlStyle & TControlStyle.csOpaque) != 0) || RedrawOnlyDirectParent(ref R, this)) ? -1 : 0));
				}
			}
		}
		/// <summary>
		/// Anchors are streamed only when they differ from the default that the AnchorAlign table
		/// gives for the current Align.
		/// </summary>
		internal bool IsAnchorsStored()
		{
			return !(Anchors == Controls.AnchorAlign[(int)Align]);
		}
		internal bool IsBiDiModeStored()
		{
			return !ParentBiDiMode;
		}
		internal bool IsCaptionStored()
		{
			// A caption that the linked action supplies is not streamed; Loaded gets it from the
			// action again through ActionChange. The other action-linked Is...Stored checks below
			// follow the same rule.
			return !((ActionLink != null) && (ActionLink.IsCaptionLinked()));
		}
		internal bool IsColorStored()
		{
			return !ParentColor;
		}
		internal bool IsEnabledStored()
		{
			return !((ActionLink != null) && (ActionLink.IsEnabledLinked()));
		}
		/// <summary>
		/// The font is not streamed while it comes from the parent or from the desktop.
		/// </summary>
		internal bool IsFontStored()
		{
			return !(ParentFont || DesktopFont);
		}
		internal bool IsHintStored()
		{
			return !((ActionLink != null) && (ActionLink.IsHintLinked()));
		}
		internal bool IsHelpContextStored()
		{
			return !((ActionLink != null) && (ActionLink.IsHelpContextLinked()));
		}
		internal bool IsOnClickStored()
		{
			return !((ActionLink != null) && (ActionLink.IsOnExecuteLinked()));
		}
		internal bool IsShowHintStored()
		{
			return !ParentShowHint;
		}
		internal bool IsVisibleStored()
		{
			return !((ActionLink != null) && (ActionLink.IsVisibleLinked()));
		}
		/// <summary>
		/// Reader callbacks registered by DefineProperties; each stores a streamed pseudo-property
		/// directly in its field.
		/// </summary>
		internal void ReadIsControl(TReader Reader)
		{
			FIsControl = Reader.ReadBoolean();
		}
		internal void ReadExplicitLeft(TReader Reader)
		{
			FExplicitLeft = Reader.ReadInteger();
		}
		internal void ReadExplicitTop(TReader Reader)
		{
			FExplicitTop = Reader.ReadInteger();
		}

		internal void ReadExplicitWidth(TReader Reader)
		{
			FExplicitWidth = Reader.ReadInteger();
		}

		internal void ReadExplicitHeight(TReader Reader)
		{
			FExplicitHeight = Reader.ReadInteger();
		}
		/// <summary>
		/// Outside loading, a change back to plain left-top anchors restores the explicit bounds
		/// when the current bounds differ from them; SetBounds then refreshes the anchor rules
		/// itself. Any other change only recomputes the rules. During loading only the field
		/// changes, and Loaded computes the rules later.
		/// </summary>
		internal void SetAnchors(TAnchors Value)
		{
			if (FAnchors != Value)
			{
				TAnchors Temp = FAnchors;
				FAnchors = Value;
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
				{
					if ((Temp != (TAnchors.akLeft | TAnchors.akTop)) && (FAnchors == (TAnchors.akLeft | TAnchors.akTop)) &&
						((FExplicitLeft != Left) || (FExplicitTop != Top) || (FExplicitWidth != Width) || (FExplicitHeight != Height)))
						SetBounds(FExplicitLeft, FExplicitTop, FExplicitWidth, FExplicitHeight);
					else
						UpdateAnchorRules();
				}
			}
		}
		/// <summary>
		/// Sets the alignment and resets Anchors to the AnchorAlign default for it. Outside
		/// loading, and at design time only when there is a parent, the size is then adjusted. The
		/// parent is asked to realign in every case, even when the value did not change.
		/// </summary>
		internal void SetAlign(TAlign Value)
		{
			if (FAlign != Value)
			{
				TAlign OldAlign = FAlign;
				FAlign = Value;
				Anchors = Controls.AnchorAlign[(int)Value];
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
				{
					if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) || (Parent != null))
					{
						 // When neither value is alCustom there are three cases. A switch between
						 // top/bottom and left/right swaps the sides. A move to alNone from an
						 // aligned state goes back to the explicit bounds the user set. Anything
						 // else reruns the size checks through AdjustSize.
						 if ((Value != TAlign.alCustom) && (OldAlign != TAlign.alCustom))
						{
							// Example: a 200 by 30 bar moved from alTop to alLeft becomes 30 wide
							// and 200 tall.
							if ((((OldAlign >= TAlign.alTop) && (OldAlign <= TAlign.alBottom))
								== ((Value >= TAlign.alLeft) && (Value <= TAlign.alRight))) &&
								(OldAlign != TAlign.alNone) && (OldAlign != TAlign.alClient) && (Value != TAlign.alNone)
								&& (Value != TAlign.alClient))
								SetBounds(Left, Top, Height, Width);
							else
								if ((OldAlign != TAlign.alNone) && (Value == TAlign.alNone))
								SetBounds(FExplicitLeft, FExplicitTop, FExplicitWidth, FExplicitHeight);
							else
								AdjustSize();
						}
					}
				}
			}
			RequestAlign();
		}
		/// <summary>
		/// Converts the rectangle to left, top, width and height for SetBounds.
		/// </summary>
		internal void SetBoundsRect([In]TRect Rect)
		{
			SetBounds(Rect.Left, Rect.Top, Rect.Right - Rect.Left, Rect.Bottom - Rect.Top);
		}
		internal void SetClientHeight(int Value)
		{
			SetClientSize(Types.Point(ClientWidth, Value));
		}
		/// <summary>
		/// Keeps the difference between the outer size and the client size, and adds the requested
		/// client size to it. Example: Width 120 with a client right edge of 100, and a requested
		/// client width of 200, give Width 220. Here GetClientRect returns the full bounds, so the
		/// difference is zero unless a descendant overrides it.
		/// </summary>
		internal void SetClientSize(TPoint Value)
		{
			TRect R = GetClientRect();
			SetBounds(FLeft, FTop, Width - R.Right + Value.X, Height - R.Bottom + Value.Y);
		}
		internal void SetClientWidth(int Value)
		{
			SetClientSize(Types.Point(Value, ClientHeight));
		}
		/// <summary>
		/// An explicit color ends inheritance from the parent, and CM_COLORCHANGED then leads to a
		/// repaint. CMParentColorChanged sets FParentColor back to true after it calls this.
		/// </summary>
		internal void SetColor(TColor Value)
		{
			if (FColor != Value)
			{
				FColor = Value;
				FParentColor = false;
				this.Perform(Controls.CM_COLORCHANGED, 0, 0);
			}
		}
		/// <summary>
		/// Sends CM_CURSORCHANGED only when the cursor actually changes.
		/// </summary>
		internal void SetCursor(TCursor Value)
		{
			if (FCursor != Value)
			{
				FCursor = Value;
				this.Perform(Controls.CM_CURSORCHANGED, 0, 0);
			}
		}
		/// <summary>
		/// CM_SYSFONTCHANGED makes CMSysFontChanged apply the screen's icon font when the flag is
		/// now on.
		/// </summary>
		internal void SetDesktopFont(bool Value)
		{
			if (FDesktopFont != Value)
			{
				FDesktopFont = Value;
				this.Perform(Controls.CM_SYSFONTCHANGED, 0, 0);
			}
		}
		/// <summary>
		/// Copies the values of the given font into the owned FFont instead of replacing the
		/// object, so the OnChange hook set in the constructor stays attached.
		/// </summary>
		internal void SetFont(TFont Value)
		{
			FFont.Assign(Value);
		}
		/// <summary>
		/// Besides resizing, marks the height as set for ChangeScale. During reading, the explicit
		/// height is recorded here because UpdateExplicitBounds skips that state. SetLeft, SetTop
		/// and SetWidth follow the same pattern.
		/// </summary>
		internal void SetHeight(int Value)
		{
			this.SetBounds(FLeft, FTop, FWidth, Value);
			FScalingFlags |= TScalingFlags.sfHeight;
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) != 0)
				FExplicitHeight = FHeight;
		}
		/// <summary>
		/// Outside loading, setting a context switches HelpType to context help; during loading the
		/// streamed HelpType is kept. SetHelpKeyword does the same for keywords.
		/// </summary>
		internal void SetHelpContext([In]THelpContext Value)
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
				FHelpType = THelpType.htContext;
			FHelpContext = Value;
		}
		internal void SetHelpKeyword([In]string Value)
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
				FHelpType = THelpType.htKeyword;
			FHelpKeyword = Value;
		}
		/// <summary>
		/// Setting a host docks the control there at its current bounds through Dock.
		/// </summary>
		internal void SetHostDockSite(TWinControl Value)
		{
			Dock(Value, BoundsRect);
		}
		internal void SetLeft(int Value)
		{
			SetBounds(Value, FTop, FWidth, FHeight);
			FScalingFlags |= TScalingFlags.sfLeft;
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) != 0)
				FExplicitLeft = FLeft;
		}
		/// <summary>
		/// Capture is taken or released through the framework's capture control, and only when the
		/// state actually changes.
		/// </summary>
		internal void SetMouseCapture(bool Value)
		{
			if (MouseCapture != Value)
			{
				if (Value)
					Controls.SetCaptureControl(this);
				else
					Controls.SetCaptureControl(null);
			}
		}
		void IControl.SetMouseCapture(bool Value)
		{
			this.SetMouseCapture(Value);
		}
		/// <summary>
		/// Turning inheritance back on makes CMParentColorChanged copy the parent's color, but only
		/// when there is a parent and the component is not reading; ReadState sends the message
		/// after reading instead.
		/// </summary>
		internal void SetParentColor(bool Value)
		{
			if (FParentColor != Value)
			{
				FParentColor = Value;
				if ((FParent != null) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0))
					this.Perform(Controls.CM_PARENTCOLORCHANGED, 0, 0);
			}
		}
		/// <summary>
		/// Same as SetParentColor, for the font.
		/// </summary>
		internal void SetParentFont(bool Value)
		{
			if (FParentFont != Value)
			{
				FParentFont = Value;
				if ((FParent != null) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0))
					this.Perform(Controls.CM_PARENTFONTCHANGED, 0, 0);
			}
		}
		/// <summary>
		/// An explicit ShowHint ends inheritance; CMParentShowHintChanged sets the flag back after
		/// it calls this.
		/// </summary>
		internal void SetShowHint(bool Value)
		{
			if (FShowHint != Value)
			{
				FShowHint = Value;
				FParentShowHint = false;
				this.Perform(Controls.CM_SHOWHINTCHANGED, 0, 0);
			}
		}
		/// <summary>
		/// Same as SetParentColor, for ShowHint.
		/// </summary>
		internal void SetParentShowHint(bool Value)
		{
			if (FParentShowHint != Value)
			{
				FParentShowHint = Value;
				if ((FParent != null) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0))
					this.Perform(Controls.CM_PARENTSHOWHINTCHANGED, 0, 0);
			}
		}
		/// <summary>
		/// The menu's BiDi mode follows this control, and FreeNotification makes Notification clear
		/// the reference when the menu is freed. Null clears the reference without either call.
		/// </summary>
		internal void SetPopupMenu(TPopupMenu Value)
		{
			FPopupMenu = Value;
			if (Value != null)
			{
				Value.ParentBiDiModeChanged(this);
				Value.FreeNotification(this);
			}
		}
		void IControl.SetPopupMenu(TPopupMenu Value)
		{
			this.SetPopupMenu(Value);
		}
		internal void SetTop(int Value)
		{
			SetBounds(FLeft, Value, FWidth, FHeight);
			FScalingFlags |= TScalingFlags.sfTop;
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) != 0)
				FExplicitTop = FTop;
		}
		/// <summary>
		/// VisibleChanging runs before the field changes. CM_VISIBLECHANGED carries the new state
		/// in WParam, 1 or 0, and then the parent realigns.
		/// </summary>
		internal void SetVisible(bool Value)
		{
			if (FVisible != Value)
			{
				VisibleChanging();
				FVisible = Value;
				this.Perform(Controls.CM_VISIBLECHANGED, Value ? 1 : 0, 0);
				RequestAlign();
			}
		}
		internal void SetWidth(int Value)
		{
			SetBounds(FLeft, FTop, Value, FHeight);
			FScalingFlags |= TScalingFlags.sfWidth;
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) != 0)
				FExplicitWidth = FWidth;
		}
		/// <summary>
		/// Moves this control within the parent's control list. The last index is the top-most, as
		/// SetZOrder uses it, and a position out of range is clamped to 0..Count-1. Example: with
		/// five siblings, Position 9 moves the control to index 4. The area is then redrawn, and
		/// outside loading the parent form realizes its palette again if it has the csPalette
		/// state.
		/// </summary>
		internal void SetZOrderPosition(int Position)
		{
			if (FParent != null)
			{
				int I = FParent.FControls.IndexOf(this);
				if (I >= 0)
				{
					int Count = FParent.FControls.Count;
					if (Position < 0)
						Position = 0;
					if (Position >= Count)
						Position = Count - 1;
					if (Position != I)
					{
						FParent.FControls.Delete(I);
						FParent.FControls.Insert(Position, this);
						InvalidateControl(Visible, true);
						if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
						{
							TCustomForm Form = Forms.ValidParentForm(this, true);
							if ((Form.ControlState & TControlState.csPalette) != 0)
								Form.PaletteChanged(true);
						}
					}
				}
			}
		}
		/// <summary>
		/// Records how the control follows parent resizes. The origin is the center of the margin
		/// rectangle. Plain left-top anchors need no rule and zero the original parent size.
		/// Otherwise each axis stores the size when both sides are anchored, the near edge when
		/// only the far side is anchored, or the center when the far side is not anchored. Example
		/// on X with ControlLeft 10 and ControlWidth 100: 100 for left and right, 10 for right
		/// only, 60 when akRight is absent.
		/// </summary>
		internal void UpdateAnchorRules()
		{
			if (( !FAnchorMove ) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0))
			{
				TAnchors TempAnchors = FAnchors;
				FAnchorOrigin = Types.Point(Margins.ControlLeft + Margins.ControlWidth / 2, Margins.ControlTop + Margins.ControlHeight / 2);
				if (TempAnchors == (TAnchors.akLeft | TAnchors.akTop))
				{
					FOriginalParentSize.X = 0;
					FOriginalParentSize.Y = 0;
					return;
				}
				else
				{
					if ((TempAnchors & TAnchors.akRight) != 0)
					{
						if ((TempAnchors & TAnchors.akLeft) != 0)
							FAnchorRules.X = Margins.ControlWidth;
						else
							FAnchorRules.X = Margins.ControlLeft;
					}
					else
						FAnchorRules.X = Margins.ControlLeft + Margins.ControlWidth / 2;
					if ((TempAnchors & TAnchors.akBottom) != 0)
					{
						if ((TempAnchors & TAnchors.akTop) != 0)
							FAnchorRules.Y = Margins.ControlHeight;
						else
							FAnchorRules.Y = Margins.ControlTop;
					}
					else
						FAnchorRules.Y = Margins.ControlTop + Margins.ControlHeight / 2;
					// The parent fills in the original parent size that these rules are measured
					// against.
					if (Parent != null)
						Parent.UpdateControlOriginalParentSize(this, ref FOriginalParentSize);
				}
			}
		}
		/// <summary>
		/// Writer callbacks that pair with the Read methods in DefineProperties.
		/// </summary>
		internal void WriteIsControl(TWriter Writer)
		{
			Writer.WriteBoolean(FIsControl);
		}
		internal void WriteExplicitLeft(TWriter Writer)
		{
			Writer.WriteInteger(FExplicitLeft);
		}
		internal void WriteExplicitTop(TWriter Writer)
		{
			Writer.WriteInteger(FExplicitTop);
		}
		internal void WriteExplicitWidth(TWriter Writer)
		{
			Writer.WriteInteger(FExplicitWidth);
		}
		internal void WriteExplicitHeight(TWriter Writer)
		{
			Writer.WriteInteger(FExplicitHeight);
		}
		/// <summary>
		/// Finds an event of this name on the runtime type and calls its add accessor, which may be
		/// non-public, with the handler; an unknown name is ignored. The add accessors in this
		/// class replace the single stored handler instead of adding to a list.
		/// </summary>
		internal void HookDelegate(string EventName, MulticastDelegate Handler)
		{
			System.Reflection.EventInfo evt = this.GetType().GetEvent(EventName);
			if (null != evt)
				evt.GetAddMethod(true).Invoke(this, new object[] {Handler});
		}
		void IControl.HookDelegate(string EventName, MulticastDelegate Handler)
		{
			this.HookDelegate(EventName, Handler);
		}
		/// <summary>
		/// Inverse of HookDelegate, through the remove accessor; in this class that accessor clears
		/// the handler only if it is the one stored.
		/// </summary>
		internal void UnhookDelegate(string EventName, MulticastDelegate Handler)
		{
			System.Reflection.EventInfo evt = this.GetType().GetEvent(EventName);
			if (null != evt)
				evt.GetRemoveMethod(true).Invoke(this, new object[] {Handler});
		}
		void IControl.UnhookDelegate(string EventName, MulticastDelegate Handler)
		{
			this.UnhookDelegate(EventName, Handler);
		}
		/// <summary>
		/// Points WindowProc back at WndProc and so undoes any replacement.
		/// </summary>
		internal void RestoreWndProc()
		{
			this.set_WindowProc(new TWndMethod(WndProc));
		}
		void IControl.RestoreWndProc()
		{
			this.RestoreWndProc();
		}
		/// <summary>
		/// SendCancelMode goes to every form up the parent chain before default handling of the
		/// non-click area press.
		/// </summary>
		[MessageMethod(Messages.WM_NCLBUTTONDOWN)]
		public virtual void WMNCLButtonDown(ref TWMNCHitMessage Message)
		{
			SendCancelMode(this);
			// The message is boxed so that DefaultHandler can take it as an object, and the result
			// is copied back; the other handlers repeat this step.
			object LocalMessage = Message;
			DefaultHandler(ref LocalMessage);
			Message = LocalMessage as TWMNCHitMessage;
		}
		/// <summary>
		/// Cancel mode goes to the forms above first, then default handling runs. csCaptureMouse
		/// takes the capture so that the release comes to this control, and csClickEvents sets
		/// csClicked so that WMLButtonUp can turn the release into a Click.
		/// </summary>
		[MessageMethod(Messages.WM_LBUTTONDOWN)]
		public virtual void WMLButtonDown(ref TWMMouse Message)
		{
			SendCancelMode(this);
			object LocalMessage = Message;
			DefaultHandler(ref LocalMessage);
			Message = LocalMessage as TWMMouse;
			if ((ControlStyle & TControlStyle.csCaptureMouse) != 0)
				MouseCapture = true;
			if ((ControlStyle & TControlStyle.csClickEvents) != 0)
				FControlState |= TControlState.csClicked;
			DoMouseDown(ref Message, TMouseButton.mbLeft, (TShiftState)0);
		}
		// A click is a left button pressed and released over the control.
		[MessageMethod(Messages.WM_LBUTTONUP)]
		public virtual void WMLButtonUp(ref TWMMouse Message)
		{
			object LocalMessage = Message;
			DefaultHandler(ref LocalMessage);
			Message = LocalMessage as TWMMouse;
			// The capture taken on the press is released first.
			if ((ControlStyle & TControlStyle.csCaptureMouse) != 0)
				MouseCapture = false;
			// csClicked is cleared wherever the release happens; Click runs only when the release
			// point lies inside ClientRect. Example: a release at (-5,10) ends the press without a
			// click.
			if ((ControlState & TControlState.csClicked) != 0)
			{
				FControlState &= ~TControlState.csClicked;
				if (Types.PtInRect(ClientRect, Types.Point(Message.XPos, Message.YPos)))
					Click();
			}
			DoMouseUp(ref Message, TMouseButton.mbLeft);
		}
		/// <summary>
		/// If this control holds the capture, it gives it up and, while the left button is still
		/// marked down, sends a release with LParam -1 so that the normal button-up path runs.
		/// Without capture, only the pressed flag is cleared.
		/// </summary>
		[MessageMethod(0x001F)]
		public virtual void WMCancelMode(ref TWMNoParams Message)
		{
			object LocalMessage = Message;
			DefaultHandler(ref LocalMessage);
			Message = LocalMessage as TWMNoParams;
			if (MouseCapture)
			{
				MouseCapture = false;
				if ((ControlState & TControlState.csLButtonDown) != 0)
					Perform(Messages.WM_LBUTTONUP, 0, -1);
			}
			else
				FControlState &= ~TControlState.csLButtonDown;
		}
		/// <summary>
		/// Right and middle presses and double clicks skip the capture and click steps and only
		/// raise MouseDown, with ssDouble for double clicks.
		/// </summary>
		[MessageMethod(Messages.WM_RBUTTONDOWN)]
		public virtual void WMRButtonDown(ref TWMMouse Message)
		{
			object LocalMessage = Message;
			DefaultHandler(ref LocalMessage);
			Message = LocalMessage as TWMMouse;
			DoMouseDown(ref Message, TMouseButton.mbRight, (TShiftState)0);
		}
		[MessageMethod(Messages.WM_MBUTTONDOWN)]
		public virtual void WMMButtonDown(ref TWMMouse Message)
		{
			object LocalMessage = Message;
			DefaultHandler(ref LocalMessage);
			Message = LocalMessage as TWMMouse;
			DoMouseDown(ref Message, TMouseButton.mbMiddle, (TShiftState)0);
		}
		/// <summary>
		/// With csClickEvents a double click raises DblClick before MouseDown, which carries
		/// ssDouble. It takes the capture like a normal press but does not set csClicked, so the
		/// release that follows does not Click.
		/// </summary>
		[MessageMethod(Messages.WM_LBUTTONDBLCLK)]
		public virtual void WMLButtonDblClk(ref TWMMouse Message)
		{
			SendCancelMode(this);
			object LocalMessage = Message;
			DefaultHandler(ref LocalMessage);
			Message = LocalMessage as TWMMouse;
			if ((ControlStyle & TControlStyle.csCaptureMouse) != 0)
				MouseCapture = true;
			if ((ControlStyle & TControlStyle.csClickEvents) != 0)
				DblClick();
			DoMouseDown(ref Message, TMouseButton.mbLeft, TShiftState.ssDouble);
		}
		[MessageMethod(Messages.WM_RBUTTONDBLCLK)]
		public virtual void WMRButtonDblClk(ref TWMMouse Message)
		{
			object LocalMessage = Message;
			DefaultHandler(ref LocalMessage);
			Message = LocalMessage as TWMMouse;
			DoMouseDown(ref Message, TMouseButton.mbRight, TShiftState.ssDouble);
		}
		[MessageMethod(Messages.WM_MBUTTONDBLCLK)]
		public virtual void WMMButtonDblClk(ref TWMMouse Message)
		{
			object LocalMessage = Message;
			DefaultHandler(ref LocalMessage);
			Message = LocalMessage as TWMMouse;
			DoMouseDown(ref Message, TMouseButton.mbMiddle, TShiftState.ssDouble);
		}
		/// <summary>
		/// Uses the same fallback to the cursor position as DoMouseDown for very large controls.
		/// </summary>
		[MessageMethod(Messages.WM_MOUSEMOVE)]
		public virtual void WMMouseMove(ref TWMMouse Message)
		{
			object LocalMessage = Message;
			DefaultHandler(ref LocalMessage);
			Message = LocalMessage as TWMMouse;
			if ((ControlStyle & TControlStyle.csNoStdEvents) == 0)
			{
				if ((Width > 32768) || (Height > 32768))
				{
					TPoint Pos = CalcCursorPos();
					MouseMove(Forms.KeysToShiftState((ushort)Message.Keys), Pos.X, Pos.Y);
				}
				else
					MouseMove(Forms.KeysToShiftState((ushort)Message.Keys), Message.XPos, Message.YPos);
			}
		}
		/// <summary>
		/// Right and middle releases only raise MouseUp; they neither release the capture nor
		/// click.
		/// </summary>
		[MessageMethod(Messages.WM_RBUTTONUP)]
		public virtual void WMRButtonUp(ref TWMMouse Message)
		{
			object LocalMessage = Message;
			DefaultHandler(ref LocalMessage);
			Message = LocalMessage as TWMMouse;
			DoMouseUp(ref Message, TMouseButton.mbRight);
		}
		[MessageMethod(Messages.WM_MBUTTONUP)]
		public virtual void WMMButtonUp(ref TWMMouse Message)
		{
			object LocalMessage = Message;
			DefaultHandler(ref LocalMessage);
			Message = LocalMessage as TWMMouse;
			DoMouseUp(ref Message, TMouseButton.mbMiddle);
		}
		/// <summary>
		/// The first wheel message shows that a wheel exists, so its mouse setting is refreshed
		/// once. The shift state from the message keys is attached, the wheel handler chain runs,
		/// and default handling follows only if no result was set.
		/// </summary>
		[MessageMethod(Messages.WM_MOUSEWHEEL)]
		public virtual void WMMouseWheel(ref TWMMouseWheel Message)
		{
			if (!Controls.Mouse.WheelPresent)
			{
				Controls.Mouse.FWheelPresent = true;
				Controls.Mouse.SettingChanged((uint)(Windows.SPI_GETWHEELSCROLLLINES));
			}
			new TCMMouseWheel(Message.OriginalMessage).ShiftState = Forms.KeysToShiftState((ushort)Message.Keys);
			TMessage LocalMessage = Message.OriginalMessage;
			MouseWheelHandler(ref LocalMessage);
			if (Message.Result == 0)
			{
				object BoxedMessage = Message;
				DefaultHandler(ref BoxedMessage);
				Message = BoxedMessage as TWMMouseWheel;
			}
		}
		/// <summary>
		/// After a move or resize outside reading and loading, any limit the current size breaks is
		/// widened to that size. Example: MaxWidth 200 with Width 250 becomes 250, and MinWidth 100
		/// with Width 80 becomes 80. The constraint fields are written directly, not through the
		/// constraint setters.
		/// </summary>
		[MessageMethod(Messages.WM_WINDOWPOSCHANGED)]
		public virtual void WMWindowPosChanged(ref TWMWindowPosMsg Message)
		{
			object LocalMessage = Message;
			DefaultHandler(ref LocalMessage);
			Message = LocalMessage as TWMWindowPosMsg;
			TSizeConstraints ResizeToConstraints;
			if ((TComponentHelper.get_ComponentState(this) & (TComponentState.csReading | TComponentState.csLoading)) == 0)
			{
				ResizeToConstraints = Constraints;
				if (((int)(uint)ResizeToConstraints.MaxWidth > 0) && (Width > (int)(uint)ResizeToConstraints.MaxWidth))
					ResizeToConstraints.FMaxWidth = (TConstraintSize)Width;
				else
					if (((int)(uint)ResizeToConstraints.MinWidth > 0) && (Width < (int)(uint)ResizeToConstraints.MinWidth))
						ResizeToConstraints.FMinWidth = (TConstraintSize)Width;
				if (((int)(uint)ResizeToConstraints.MaxHeight > 0) && (Height > (int)(uint)ResizeToConstraints.MaxHeight))
					ResizeToConstraints.FMaxHeight = (TConstraintSize)Height;
				else
					if (((int)(uint)ResizeToConstraints.MinHeight > 0) && (Height < (int)(uint)ResizeToConstraints.MinHeight))
						ResizeToConstraints.FMinHeight = (TConstraintSize)Height;
				// A real size change of a docked control refreshes the remembered dock sizes.
				// Changes made while Dock runs are excluded, because Dock sets csDocking;
				// SetBounds sends this message with LParam 0.
				if (( !Message.WindowPosIsNil ))
				{
					var SizePos = Message.WindowPos;
					if ((FHostDockSite != null) && ((ControlState & TControlState.csDocking) == 0) &&
						((SizePos.flags & Windows.SWP_NOSIZE) == 0) && (SizePos.cx != 0) && (SizePos.cy != 0))
					{
						CalcDockSizes();
					}
				}
			}
		}
		/// <summary>
		/// At run time, or at design time for controls with csNoDesignVisible, the parent area is
		/// redrawn. The opaque argument is true only when an opaque control is shown, so hiding a
		/// control erases its background.
		/// </summary>
		[MessageMethod((uint)(Controls.CM_VISIBLECHANGED))]
		public virtual void CMVisibleChanged(ref TMessage Message)
		{
			if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) || ((ControlStyle & TControlStyle.csNoDesignVisible) != 0))
				InvalidateControl(true, (FVisible && ((ControlStyle & TControlStyle.csOpaque) != 0)));
		}
		/// <summary>
		/// At this level, changes to enabled state, font and color only need a repaint.
		/// </summary>
		[MessageMethod((uint)(Controls.CM_ENABLEDCHANGED))]
		public virtual void CMEnabledChanged(ref TMessage Message)
		{
			Invalidate();
		}
		[MessageMethod((uint)(Controls.CM_FONTCHANGED))]
		public virtual void CMFontChanged(ref TMessage Message)
		{
			Invalidate();
		}
		[MessageMethod((uint)(Controls.CM_COLORCHANGED))]
		public virtual void CMColorChanged(ref TMessage Message)
		{
			Invalidate();
		}
		/// <summary>
		/// Default handling runs only when the activation result stays zero.
		/// </summary>
		[MessageMethod((uint)(Controls.CM_MOUSEACTIVATE))]
		public virtual void CMMouseActivate(ref TCMMouseActivate Message)
		{
			DoMouseActivate(ref Message);
			if (Message.Result == 0)
			{
				object LocalMessage = Message;
				DefaultHandler(ref LocalMessage);
				Message = LocalMessage as TCMMouseActivate;
			}
		}
		/// <summary>
		/// Acts only for a control that inherits its font. A nonzero WParam means the message
		/// carries the font; otherwise the parent's font is copied. FontChanged clears FParentFont
		/// when the font changes, so the flag is set again afterwards.
		/// </summary>
		[MessageMethod((uint)(Controls.CM_PARENTFONTCHANGED))]
		public virtual void CMParentFontChanged(ref TCMParentFontChanged Message)
		{
			if (FParentFont)
			{
				if (Message.WParam != 0)
					SetFont(Message.Font);
				else
					SetFont(FParent.FFont);
				FParentFont = true;
			}
		}
		/// <summary>
		/// Controls using the desktop font get the screen's icon font, and the flag that
		/// FontChanged clears is set again.
		/// </summary>
		[MessageMethod((uint)(Controls.CM_SYSFONTCHANGED))]
		public virtual void CMSysFontChanged(ref TMessage Message)
		{
			if (FDesktopFont)
			{
				SetFont(Forms.Screen.IconFont);
				FDesktopFont = true;
			}
		}
		/// <summary>
		/// An inheriting control takes the color from LParam when WParam is nonzero, otherwise from
		/// the parent; SetColor clears FParentColor, so the flag is set again.
		/// </summary>
		[MessageMethod((uint)(Controls.CM_PARENTCOLORCHANGED))]
		public virtual void CMParentColorChanged(ref TMessage Message)
		{
			if (FParentColor)
			{
				if (Message.WParam != 0)
					SetColor((TColor)Message.LParam);
				else
					SetColor(FParent.FColor);
				FParentColor = true;
			}
		}
		/// <summary>
		/// == binds more tightly than &amp;&amp;, so the parent's ShowHint is copied only when this
		/// control and its parent are both designing or both not. SetShowHint clears the flag, so
		/// it is set again.
		/// </summary>
		[MessageMethod((uint)(Controls.CM_PARENTSHOWHINTCHANGED))]
		public virtual void CMParentShowHintChanged(ref TMessage Message)
		{
			if (FParentShowHint && ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) ==
				((TComponentHelper.get_ComponentState(FParent) & TComponentState.csDesigning) != 0))
			{
				SetShowHint(FParent.FShowHint);
				FParentShowHint = true;
			}
		}
		/// <summary>
		/// With an action link, the link may rewrite the hint text. When the link returns false,
		/// the message result becomes 1. The edited HintInfo is written back into the message.
		/// </summary>
		[MessageMethod((uint)(Controls.CM_HINTSHOW))]
		public virtual void CMHintShow(ref TCMHintInfo Message)
		{
			if (ActionLink != null)
			{
				THintInfo HintInfo = Message.HintInfo;
				if ( !ActionLink.DoShowHint(ref HintInfo.HintStr) )
					Message.Result = 1;
				Message.HintInfo = HintInfo;
			}
		}
		/// <summary>
		/// Result 1 reports a hit for every point at this level.
		/// </summary>
		[MessageMethod((uint)(Controls.CM_HITTEST))]
		public virtual void CMHitTest(ref TWMPosition Message)
		{
			Message.Result = 1;
		}
		/// <summary>
		/// A control with a parent passes the entry up as CM_MOUSEENTER, with WParam 1 and its
		/// index in LParam. OnMouseEnter fires only for WParam 0, the message about this control
		/// itself, so notices passed up from children reach ancestors without firing their events.
		/// </summary>
		[MessageMethod((uint)(Controls.CM_MOUSEENTER))]
		public virtual void CMMouseEnter(ref TMessage Message)
		{
			if (FParent != null)
				DoMouseEnter();
			if ((Message.WParam == 0) && (FOnMouseEnter != null))
			{
				FOnMouseEnter(this);
			}
		}
		/// <summary>
		/// Mirror of CMMouseEnter for leaving the control.
		/// </summary>
		[MessageMethod((uint)(Controls.CM_MOUSELEAVE))]
		public virtual void CMMouseLeave(ref TMessage Message)
		{
			if (FParent != null)
				DoMouseLeave();
			if ((Message.WParam == 0) && (FOnMouseLeave != null))
			{
				FOnMouseLeave(this);
			}
		}
		/// <summary>
		/// The result is 0 for every design-time hit test at this level.
		/// </summary>
		[MessageMethod((uint)(Controls.CM_DESIGNHITTEST))]
		public virtual void CMDesignHitTest(ref TWMMouse Message)
		{
			Message.Result = 0;
		}
		/// <summary>
		/// Repaints only under a Middle East system locale, and only when WParam is 0.
		/// </summary>
		[MessageMethod((uint)(Controls.CM_BIDIMODECHANGED))]
		public virtual void CMBiDiModeChanged(ref TMessage Message)
		{
			if ((SysUtils.SysLocale.MiddleEast) && (Message.WParam == 0))
				Invalidate();
		}
		/// <summary>
		/// An inheriting control copies the parent's mode; the BiDiMode setter clears
		/// FParentBiDiMode, so the flag is set again.
		/// </summary>
		[MessageMethod((uint)(Controls.CM_PARENTBIDIMODECHANGED))]
		public virtual void CMParentBiDiModeChanged(ref TMessage Message)
		{
			if (FParentBiDiMode)
			{
				if (FParent != null)
					BiDiMode = FParent.BiDiMode;
				FParentBiDiMode = true;
			}
		}
		/// <summary>
		/// DoMouseWheel handles the wheel here. If it reports the wheel as unhandled, the same
		/// parameters go to the parent as CM_MOUSEWHEEL, so scrolling moves up the chain until some
		/// control handles it.
		/// </summary>
		[MessageMethod((uint)(Controls.CM_MOUSEWHEEL))]
		public virtual void CMMouseWheel(ref TCMMouseWheel Message)
		{
			Message.Result = 0;
			TSmallPoint SP = Message.Pos;
			TPoint P = new TPoint(SP.X, SP.Y);
			if (DoMouseWheel(Message.ShiftState, Message.WheelDelta, P))
			{
				Message.Result = 1;
			}
			else
				if (Parent != null)
			{
				TMessage M = Messages.UnwrapMessage(Message);
				M.Result = Parent.Perform(Controls.CM_MOUSEWHEEL, M.WParam, M.LParam);
			}
		}
		/// <summary>
		/// Does nothing when an earlier handler already set a result, and at design time it only
		/// runs default handling. Otherwise a point outside the client area gets default handling
		/// and returns. OnContextPopup may claim the message; if not, a popup menu with AutoPopup
		/// opens, at the client origin when the message had no valid position.
		/// </summary>
		[MessageMethod(Messages.WM_CONTEXTMENU)]
		public virtual void WMContextMenu(ref TWMContextMenu Message)
		{
			if (Message.Result == 0)
			{
				object LocalMessage;
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
				{
					LocalMessage = Message;
					DefaultHandler(ref LocalMessage);
					Message = LocalMessage as TWMContextMenu;
				}
				else
				{
					TPopupMenu PopupMenu;
					TSmallPoint SP = Message.Pos;
					TPoint ScreenPos = new TPoint(SP.X, SP.Y);
					TPoint ClientPos;
					// A position that InvalidPoint rejects reaches OnContextPopup unconverted.
					if (Types.InvalidPoint(ScreenPos))
					{
						ClientPos = ScreenPos;
					}
					else
					{
						ClientPos = ScreenToClient(ScreenPos);
						if ( !Types.PtInRect(ClientRect, ClientPos) )
						{
							LocalMessage = Message;
							DefaultHandler(ref LocalMessage);
							Message = LocalMessage as TWMContextMenu;
							return;
						}
					}

					bool Handled = false;
					DoContextPopup(ClientPos, ref Handled);
					Message.Result = (Handled ? 1 : 0);
					if ( !Handled )
					{
						PopupMenu = GetPopupMenu();
						if ((PopupMenu != null) && (PopupMenu.AutoPopup))
						{
							// Cancel mode is sent before the menu takes over the mouse.
							SendCancelMode(this);
							PopupMenu.PopupComponent = this;
							if (Types.InvalidPoint(ScreenPos))
								ScreenPos = ClientToScreen(Types.Point(0, 0));
							PopupMenu.Popup(ScreenPos.X, ScreenPos.Y);
							Message.Result = 1;
						}
						if (Message.Result == 0)
						{
							LocalMessage = Message;
							DefaultHandler(ref LocalMessage);
							Message = LocalMessage as TWMContextMenu;
						}
					}
				}
			}
		}
		/// <summary>
		/// Copies values into the owned object instead of replacing it, so its OnChange hook stays
		/// in place; SetMargins works the same way.
		/// </summary>
		internal void SetConstraints([In]TSizeConstraints Value)
		{
			FConstraints.Assign(Value);
		}
		internal void SetMargins([In]TMargins Value)
		{
			FMargins.Assign(Value);
		}
		/// <summary>
		/// Reads through the virtual GetTextLen and GetTextPiece, so a descendant can supply its
		/// own source for the text.
		/// </summary>
		[return: TCaption]
		public string GetText()
		{
			string Result = GetTextPiece(GetTextLen());
			return Result;
		}
		[return: TCaption]
		public virtual string GetTextPiece(int Size)
		{
			// Copy is 1-based and returns at most Size characters.
			string Result = Borland.Delphi.Units.System.Copy(FText, 1, Size);
			return Result;
		}
		public virtual int GetTextLen()
		{
			int Result;
			Result = ( !(FText != null) ) ? 0 : (FText.Length);
			return Result;
		}
		/// <summary>
		/// Stores the text and sends CM_TEXTCHANGED only when the string comparison finds a
		/// difference.
		/// </summary>
		public virtual void SetText([In][TCaption]string Value)
		{
			if (Borland.Delphi.Units.System.CompareStr(GetText(), Value) != 0)
			{
				FText = Value;
				this.Perform(Controls.CM_TEXTCHANGED, 0, 0);
			}
		}
		/// <summary>
		/// A control that is already floating inside a parent moves that floating parent so that
		/// the control lands on the dock rectangle. Otherwise a new floating site is created at the
		/// dock rectangle and becomes the drag target, with its window handle as the drag handle.
		/// Without a site class, nothing changes.
		/// </summary>
		protected internal virtual void FloatControl(TDragDockObject DockSource)
		{
			FloatContext R;
			R.DockSource = DockSource;
			if (Floating && (Parent != null))
			{
				SetLocalRect(ref R, this);
			}
			else
			{
				TWinControl FloatingSite = CreateFloatingDockSite(R.DockSource.DockRect);
				if (FloatingSite != null)
				{
					R.DockSource.DragTarget = FloatingSite;
					R.DockSource.DragHandle = FloatingSite.Handle;
				}
			}
		}
		/// <summary>
		/// Copies caption, enabled, hint, visible and the execute handler from a TCustomAction.
		/// With CheckDefaults true, only values still at their defaults are overwritten: an empty
		/// caption or one equal to Name, Enabled and Visible still true, an empty hint, no click
		/// handler. Example: a button named Button1 with caption Button1 takes the action's
		/// caption; one captioned OK keeps it.
		/// </summary>
		protected internal virtual void ActionChange(object Sender, bool CheckDefaults)
		{
			bool DefaultValue = true;
			if (Sender is TCustomAction)
			{
				TCustomAction TempAction = Sender as TCustomAction;
				if (( !CheckDefaults ) || (Borland.Delphi.Units.System.CompareStr(Caption, "") == 0) ||
					(Borland.Delphi.Units.System.CompareStr(Caption, Name) == 0))
					Caption = TempAction.Caption;
				if ( !CheckDefaults || (Enabled == DefaultValue) )
					Enabled = TempAction.Enabled;
				if ( !CheckDefaults || (Borland.Delphi.Units.System.CompareStr(Hint, "") == 0) )
					Hint = TempAction.Hint;
				if ( !CheckDefaults || (Visible == DefaultValue) )
					Visible = TempAction.Visible;
				if ( !CheckDefaults || get_OnClick() == null )
					set_OnClick(TempAction.OnExecute);
			}
		}
		/// <summary>
		/// Reruns SetBounds with the current bounds so that CheckNewSize applies auto-size and
		/// constraints; skipped during loading.
		/// </summary>
		protected internal virtual void AdjustSize()
		{
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
				SetBounds(Left, Top, Width, Height);
		}
		/// <summary>
		/// Assigning to a TCustomAction copies this control's enabled state, hint, caption,
		/// visibility and click handler into it; any other target goes to the generic helper.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			if (Dest is TCustomAction)
			{
				TCustomAction TargetAction = Dest as TCustomAction;
				TargetAction.Enabled = Enabled;
				TargetAction.Hint = Hint;
				TargetAction.Caption = Caption;
				TargetAction.Visible = Visible;
				TargetAction.OnExecute = get_OnClick();
			}
			else
				TPersistentHelper.AssignTo(this, Dest);
		}
		void IPersistent.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}
		/// <summary>
		/// Uses the global drag settings: start at once, or after the mouse moves past the
		/// threshold.
		/// </summary>
		protected internal virtual void BeginAutoDrag()
		{
			BeginDrag(Controls.Mouse.DragImmediate, Controls.Mouse.DragThreshold);
		}
		/// <summary>
		/// The default answer is yes; OnCanResize may change the size and refuse it.
		/// </summary>
		protected internal virtual bool CanResize(ref int NewWidth, ref int NewHeight)
		{
			bool Result = true;
			if (FOnCanResize != null)
			{
				FOnCanResize(this, ref NewWidth, ref NewHeight, ref Result);
			}
			return Result;
		}
		/// <summary>
		/// Accepts the proposed size unchanged.
		/// </summary>
		protected internal virtual bool CanAutoSize(ref int NewWidth, ref int NewHeight)
		{
			bool Result = true;
			return Result;
		}
		/// <summary>
		/// Announces a change through CM_CHANGED, with this control's hash code as LParam.
		/// </summary>
		protected internal void Changed()
		{
			this.Perform(Controls.CM_CHANGED, 0, this.GetHashCode());
		}
		/// <summary>
		/// Scales bounds, constraints, the remembered parent size and the font by M/D. During
		/// loading, only the properties flagged in ScalingFlags, those set from the stream, are
		/// scaled; otherwise all of them. Fixed-width and fixed-height styles keep that size. The
		/// flags are cleared at the end, also when M equals D.
		/// </summary>
		protected internal virtual void ChangeScale(int M, int D)
		{
			if (M != D)
			{
				TScalingFlags Scaling;
				if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0)
					Scaling = ScalingFlags;
				else
					Scaling = TScalingFlags.sfLeft | TScalingFlags.sfTop | TScalingFlags.sfWidth | TScalingFlags.sfHeight | TScalingFlags.sfFont;
				int NewLeft;
				if ((Scaling & TScalingFlags.sfLeft) != 0)
					NewLeft = Windows.MulDiv(FLeft, M, D);
				else
					NewLeft = FLeft;
				int NewTop;
				if ((Scaling & TScalingFlags.sfTop) != 0)
					NewTop = Windows.MulDiv(FTop, M, D);
				else
					NewTop = FTop;
				int NewWidth;
				if (((Scaling & TScalingFlags.sfWidth) != 0) && ((ControlStyle & TControlStyle.csFixedWidth) == 0))
				{
					// Scaling the right edge and subtracting the new left keeps neighbouring edges
					// together under rounding. Example with M 3, D 2, Left 5, Width 5: NewLeft is
					// MulDiv(5,3,2) = 8 and NewWidth is MulDiv(10,3,2) - 8 = 7, where scaling the
					// width alone would give 8.
					if ((Scaling & TScalingFlags.sfLeft) != 0)
						NewWidth = Windows.MulDiv(FLeft + FWidth, M, D) - NewLeft;
					else
						NewWidth = Windows.MulDiv(FWidth, M, D);
				}
				else
					NewWidth = FWidth;
				int NewHeight;
				if (((Scaling & TScalingFlags.sfHeight) != 0) && ((ControlStyle & TControlStyle.csFixedHeight) == 0))
				{
					if ((Scaling & TScalingFlags.sfHeight) != 0)
						NewHeight = Windows.MulDiv(FTop + FHeight, M, D) - NewTop;
					else
						NewHeight = Windows.MulDiv(FTop, M, D);
				}
				else
					NewHeight = FHeight;
				ScaleConstraints(M, D);
				SetBounds(NewLeft, NewTop, NewWidth, NewHeight);
				// The remembered parent width is scaled when the converted flags include left or
				// width, and the parent height when they include top or height.
				if (((byte)(TScalingFlags.sfLeft | TScalingFlags.sfWidth) & (byte)Borland.Delphi.Units.System.ConvertSet((ulong)(byte)Scaling, 1, 0, 1, 0)) != 0)
					FOriginalParentSize.X = Windows.MulDiv(FOriginalParentSize.X, M, D);
				if (((byte)(TScalingFlags.sfTop | TScalingFlags.sfHeight) & (byte)Borland.Delphi.Units.System.ConvertSet((ulong)(byte)Scaling, 1, 0, 1, 0)) != 0)
					FOriginalParentSize.Y = Windows.MulDiv(FOriginalParentSize.Y, M, D);
				// An inherited font is left to the parent.
				if (( !ParentFont ) && ((Scaling & TScalingFlags.sfFont) != 0))
					Font.Size = Windows.MulDiv(Font.Size, M, D);
			}
			FScalingFlags = (TScalingFlags)0;
		}
		/// <summary>
		/// Three cases. A click handler that differs from the action's execute handler runs instead
		/// of the action. Otherwise, outside design time, the action link executes. Otherwise the
		/// plain handler runs if one is set.
		/// </summary>
		public virtual void Click()
		{
			if ((FOnClick != null) && (Action != null) &&
				( !Classes.DelegatesEqual(FOnClick as Delegate, Action.get_OnExecute() as Delegate) ))
				FOnClick(this);
			else
				if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) && (ActionLink != null))
				ActionLink.Execute(this);
			else
				if (FOnClick != null)
				FOnClick(this);
		}
		/// <summary>
		/// OnConstrainedResize may change all four limits before DoConstrainedResize applies them.
		/// </summary>
		protected internal virtual void ConstrainedResize(ref int MinWidth, ref int MinHeight, ref int MaxWidth, ref int MaxHeight)
		{
			if (FOnConstrainedResize != null)
				FOnConstrainedResize(this, ref MinWidth, ref MinHeight, ref MaxWidth, ref MaxHeight);
		}
		/// <summary>
		/// Reads the cursor in screen coordinates and converts it to this control's client
		/// coordinates.
		/// </summary>
		protected internal TPoint CalcCursorPos()
		{
			TPoint Result;
			Windows.GetCursorPos(out Result);
			Result = ScreenToClient(Result);
			return Result;
		}
		protected internal virtual void DblClick()
		{
			if (FOnDblClick != null)
				FOnDblClick(this);
		}
		/// <summary>
		/// Draws or removes the dock frame by inverting pixels on the desktop DC with the drag
		/// object's brush. Drawing the same rectangle twice restores the screen, so erasing uses
		/// FEraseDockRect, the rectangle drawn last.
		/// </summary>
		protected internal virtual void DefaultDockImage(TDragDockObject DragDockObject, bool Erase)
		{
			int FrameWidth = DragDockObject.FrameWidth;
			uint OldBrushHandle;
			TRect DockR;
			if (Erase)
				DockR = DragDockObject.FEraseDockRect;
			else
				DockR = DragDockObject.FDockRect;
			uint Parent = Windows.GetDesktopWindow();
			uint Canvas = Windows.GetDCEx(Parent, 0, Windows.DCX_CACHE | Windows.DCX_LOCKWINDOWUPDATE);
			try
			{
				OldBrushHandle = Windows.SelectObject(Canvas, DragDockObject.Brush.Handle);
				// Each strip is shortened by FrameWidth so that the four never overlap; an overlap
				// would be inverted twice and vanish. Example with (0,0)-(100,50) and frame 4: top
				// x 4..100, y 0..4; right x 96..100, y 4..50; bottom x 0..96, y 46..50; left x
				// 0..4, y 0..46.
				Windows.PatBlt(Canvas, DockR.Left + FrameWidth, DockR.Top, DockR.Right - DockR.Left - FrameWidth, FrameWidth, Windows.PATINVERT);
				Windows.PatBlt(Canvas, DockR.Right - FrameWidth, DockR.Top + FrameWidth, FrameWidth, DockR.Bottom - DockR.Top - FrameWidth, Windows.PATINVERT);
				Windows.PatBlt(Canvas, DockR.Left, DockR.Bottom - FrameWidth, DockR.Right - DockR.Left - FrameWidth, FrameWidth, Windows.PATINVERT);
				Windows.PatBlt(Canvas, DockR.Left, DockR.Top, FrameWidth, DockR.Bottom - DockR.Top - FrameWidth, Windows.PATINVERT);
				// The old brush is selected back before the finally block releases the DC.
				Windows.SelectObject(Canvas, OldBrushHandle);
			}
			finally {
				Windows.ReleaseDC(Parent, Canvas);
			}
		}
		/// <summary>
		/// Registers the pseudo-properties for the stream; the last argument of each call says
		/// whether to write it. The explicit bounds are written only when the component is not
		/// reading and test judges them worth keeping.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			ComponentFilerWriter R;
			R.Filer = Filer;
			R.Filer.DefineProperty("IsControl", new TReaderProc(ReadIsControl), new TWriterProc(WriteIsControl), DoWriteIsControl(this, ref R));
			R.Filer.DefineProperty("ExplicitLeft", new TReaderProc(ReadExplicitLeft), new TWriterProc(WriteExplicitLeft), ( (TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0 ) && test(this, ref R, ExplicitDimension.edLeft));
			R.Filer.DefineProperty("ExplicitTop", new TReaderProc(ReadExplicitTop), new TWriterProc(WriteExplicitTop), ( (TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0 ) && test(this, ref R, ExplicitDimension.edTop));
			R.Filer.DefineProperty("ExplicitWidth", new TReaderProc(ReadExplicitWidth), new TWriterProc(WriteExplicitWidth), ( (TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0 ) && test(this, ref R, ExplicitDimension.edWidth));
			R.Filer.DefineProperty("ExplicitHeight", new TReaderProc(ReadExplicitHeight), new TWriterProc(WriteExplicitHeight), ( (TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0 ) && test(this, ref R, ExplicitDimension.edHeight));
		}
		void IPersistent.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		/// <summary>
		/// Moves the dock frame through PositionDockRect.
		/// </summary>
		protected internal virtual void DockTrackNoTarget(TDragDockObject Source, int X, int Y)
		{
			PositionDockRect(Source);
		}
		protected internal virtual void DoContextPopup(TPoint MousePos, ref bool Handled)
		{
			if (FOnContextPopup != null)
				FOnContextPopup(this, MousePos, ref Handled);
		}
		protected internal virtual void DoEndDock(object Target, int X, int Y)
		{
			if (FOnEndDock != null)
				FOnEndDock(this, Target, X, Y);
		}
		/// <summary>
		/// For a non-windowed control, the old area on the parent is repainted first. Docking onto
		/// a different parent only stores the bounds fields and rules through UpdateBoundsRect; on
		/// the same parent, BoundsRect runs the full SetBounds. A null site or NullDockSite removes
		/// the parent.
		/// </summary>
		protected internal virtual void DoDock(TWinControl NewDockSite, ref TRect ARect)
		{
			if ( !(this is TWinControl) )
				InvalidateControl(Visible, false);
			if ( !object.Equals(Parent, NewDockSite) )
				UpdateBoundsRect(ARect);
			else
				BoundsRect = ARect;
			if ((NewDockSite == null) || object.Equals(NewDockSite, Controls.NullDockSite))
				Parent = null;
		}
		/// <summary>
		/// The dock handler takes a TDragDockObject by reference; whatever it leaves there becomes
		/// the drag object.
		/// </summary>
		protected internal virtual void DoStartDock(ref TDragObject DragObject)
		{
			if (FOnStartDock != null)
			{
				TDragDockObject DockDragObject = DragObject as TDragDockObject;
				FOnStartDock(this, ref DockDragObject);
				DragObject = DockDragObject;
			}
		}
		/// <summary>
		/// Passes the entry to the parent with WParam 1 and this control's index in the parent's
		/// list as LParam; DoMouseLeave does the same for leaving.
		/// </summary>
		protected internal virtual void DoMouseEnter()
		{
			FParent.Perform(Controls.CM_MOUSEENTER, 1, FParent.FControls.IndexOf(this));
		}
		protected internal virtual void DoMouseLeave()
		{
			FParent.Perform(Controls.CM_MOUSELEAVE, 1, FParent.FControls.IndexOf(this));
		}
		/// <summary>
		/// OnMouseWheel gets the raw delta first. If it does not handle it, the delta is added to
		/// the accumulator, each whole 120 becomes one up or down step, and the remainder is kept
		/// for the next message. Example: two messages of -60 give no step, then one down step with
		/// 0 left; one +250 gives two up steps with 10 left. The result is that of the last step.
		/// </summary>
		protected internal virtual bool DoMouseWheel(TShiftState Shift, int WheelDelta, TPoint MousePos)
		{
			bool Result;
			bool Down;
			Result = false;
			if ((FOnMouseWheel != null))
			{
				FOnMouseWheel(this, Shift, WheelDelta, MousePos, ref Result);
			}
			if ((Result == false))
			{
				FWheelAccumulator += WheelDelta;
				while ((System.Math.Abs(FWheelAccumulator) >= 120))
				{
					// The sign is removed for the subtraction and put back afterwards, so a
					// negative remainder stays negative.
					Down = FWheelAccumulator < 0;
					FWheelAccumulator = System.Math.Abs(FWheelAccumulator) - 120;
					if ((Down != false))
					{
						if ((FWheelAccumulator != 0))
							FWheelAccumulator = -FWheelAccumulator;
						Result = DoMouseWheelDown(Shift, MousePos);
					}
					else
					{
						Result = DoMouseWheelUp(Shift, MousePos);
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// OnMouseWheelDown decides whether the step is handled; false when it is not assigned.
		/// DoMouseWheelUp works the same way.
		/// </summary>
		protected internal virtual bool DoMouseWheelDown(TShiftState Shift, TPoint MousePos)
		{
			bool Result = false;
			if ((FOnMouseWheelDown != null))
			{
				FOnMouseWheelDown(this, Shift, MousePos, ref Result);
			}
			return Result;
		}
		protected internal virtual bool DoMouseWheelUp(TShiftState Shift, TPoint MousePos)
		{
			bool Result = false;
			if ((FOnMouseWheelUp != null))
			{
				FOnMouseWheelUp(this, Shift, MousePos, ref Result);
			}
			return Result;
		}
		protected internal virtual void DragCanceled()
		{
		}
		/// <summary>
		/// Refuses by default. With OnDragOver assigned, the answer starts as yes and the handler
		/// may change it.
		/// </summary>
		protected internal virtual void DragOver(object Source, int X, int Y, TDragState State, ref bool Accept)
		{
			Accept = false;
			if (FOnDragOver != null)
			{
				Accept = true;
				FOnDragOver(this, Source, X, Y, State, ref Accept);
			}
		}
		protected internal virtual void DoEndDrag(object Target, int X, int Y)
		{
			if (FOnEndDrag != null)
				FOnEndDrag(this, Target, X, Y);
		}
		protected internal virtual void DoStartDrag(ref TDragObject DragObject)
		{
			if (FOnStartDrag != null)
				FOnStartDrag(this, ref DragObject);
		}
		protected internal virtual void DrawDragDockImage(TDragDockObject DragDockObject)
		{
			DefaultDockImage(DragDockObject, false);
		}
		protected internal virtual void EraseDragDockImage(TDragDockObject DragDockObject)
		{
			DefaultDockImage(DragDockObject, true);
		}
		/// <summary>
		/// The action is read through the link, so a control without a link has no action.
		/// </summary>
		protected internal virtual TBasicAction GetAction()
		{
			if (ActionLink != null)
				return ActionLink.Action;
			else
				return null;
		}
		protected internal virtual TControlActionLink.ActionLinkClassRef GetActionLinkClass()
		{
			TControlActionLink.ActionLinkClassRef Result = TControlActionLink.ActionLinkClassRef.Instance;
			return Result;
		}
		/// <summary>
		/// Adds this control's position to the parent's client origin; without a parent it raises
		/// EInvalidOperation with SParentRequired.
		/// </summary>
		protected internal virtual TPoint GetClientOrigin()
		{
			TPoint Result;
			if (Parent == null)
				throw EInvalidOperation.CreateFmt(EInvalidOperation.ExceptionClassReference.Instance, Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SParentRequired"), new object[] { Name });
			Result = Parent.ClientOrigin;
			Result.X = Result.X + FLeft;
			Result.Y = Result.Y + FTop;
			return Result;
		}
		/// <summary>
		/// The client area is the whole size, starting at 0,0.
		/// </summary>
		protected internal virtual TRect GetClientRect()
		{
			TRect Result = new TRect(0, 0, Width, Height);
			return Result;
		}
		/// <summary>
		/// Uses the parent's device context, moves its origin to this control's top-left corner and
		/// clips it to this control's size. WindowHandle is passed on to the parent, and
		/// PaletteChanged later releases the DC with it. Without a parent it raises
		/// EInvalidOperation.
		/// </summary>
		[return: HDC]
		protected internal virtual uint GetDeviceContext([HWND]ref uint WindowHandle)
		{
			uint Result;
			if (Parent == null)
				throw EInvalidOperation.CreateFmt(EInvalidOperation.ExceptionClassReference.Instance, Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SParentRequired"), new object[] { Name });
			Result = Parent.GetDeviceContext(ref WindowHandle);
			Windows.SetViewportOrgEx(Result, Left, Top, IntPtr.Zero);
			Windows.IntersectClipRect(Result, 0, 0, Width, Height);
			return Result;
		}
		/// <summary>
		/// Same as the overload above, for a wrapped window handle.
		/// </summary>
		[return: HDC]
		protected internal virtual uint GetDeviceContext(ref THwndWrapper WindowHandle)
		{
			uint Result;
			if (Parent == null)
				throw EInvalidOperation.CreateFmt(EInvalidOperation.ExceptionClassReference.Instance, Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SParentRequired"), new object[] { Name });
			Result = Parent.GetDeviceContext(ref WindowHandle);
			Windows.SetViewportOrgEx(Result, Left, Top, IntPtr.Zero);
			Windows.IntersectClipRect(Result, 0, 0, Width, Height);
			return Result;
		}
		/// <summary>
		/// Outside the control, the edge the point lies beyond wins, checked left, right, top,
		/// bottom. Inside, the distances to the four edges go to MinIntValue and the nearest edge
		/// wins, the first one on a tie. Example: for 100 by 50 and the mouse at (30,10), the
		/// distances are left 30, right 70, top 10, bottom 40, which gives alTop.
		/// </summary>
		protected internal virtual TAlign GetDockEdge(TPoint MousePos)
		{
			TAlign Result = TAlign.alNone;
			int W = Width;
			int H = Height;
			if (MousePos.X <= 0)
				Result = TAlign.alLeft;
			else
				if (MousePos.X >= W)
				Result = TAlign.alRight;
			else
				if (MousePos.Y <= 0)
				Result = TAlign.alTop;
			else
				if (MousePos.Y >= H)
				Result = TAlign.alBottom;
			else
			{
				int T = MousePos.Y;
				H = H - MousePos.Y;
				int L = MousePos.X;
				W = W - MousePos.X;
				switch(MinIntValue(new double[] {L, W, T, H }))
				{
					case 0 :
						Result = TAlign.alLeft;
						break;
					case 1 :
						Result = TAlign.alRight;
						break;
					case 2 :
						Result = TAlign.alTop;
						break;
					case 3 :
						Result = TAlign.alBottom;
						break;
				}
			}
			return Result;
		}
		protected internal virtual bool GetEnabled()
		{
			bool Result = FEnabled;
			return Result;
		}
		/// <summary>
		/// Floating means the host is an instance of the floating site class.
		/// </summary>
		protected internal virtual bool GetFloating()
		{
			return (HostDockSite != null) && (FloatingDockSiteClass.InstanceType().IsInstanceOfType(HostDockSite));
		}
		protected internal virtual TWinControl.WinControlFactory GetFloatingDockSiteClass()
		{
			TWinControl.WinControlFactory Result = FFloatingDockSiteClass;
			return Result;
		}
		/// <summary>
		/// No palette at this level, so PaletteChanged does nothing.
		/// </summary>
		[return: HPALETTE]
		protected internal virtual uint GetPalette()
		{
			uint Result = 0;
			return Result;
		}
		protected internal virtual TPopupMenu GetPopupMenu()
		{
			TPopupMenu Result = FPopupMenu;
			return Result;
		}

		TPopupMenu IControl.GetPopupMenu()
		{
			return this.GetPopupMenu();
		}

		protected internal TDragMode GetDragMode()
		{
			TDragMode Result = FDragMode;
			return Result;
		}

		TDragMode IControl.GetDragMode()
		{
			return this.GetDragMode();
		}
		/// <summary>
		/// After streaming, applies the action's values with the defaults check, so values already
		/// set are kept, and computes the anchor rules that loading skipped.
		/// </summary>
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
			if (Action != null)
				ActionChange(Action, true);
			UpdateAnchorRules();
		}
		void IComponentHooks.Loaded()
		{
			this.Loaded();
		}
		/// <summary>
		/// maDefault unless OnMouseActivate chooses another answer.
		/// </summary>
		protected internal virtual TMouseActivate MouseActivate(TMouseButton Button, TShiftState Shift, int X, int Y, int HitTest)
		{
			TMouseActivate Result = TMouseActivate.maDefault;
			if (FOnMouseActivate != null)
				FOnMouseActivate(this, Button, Shift, X, Y, HitTest, ref Result);
			return Result;
		}
		protected internal virtual void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			if (FOnMouseDown != null)
				FOnMouseDown(this, Button, Shift, X, Y);
		}
		protected internal virtual void MouseMove(TShiftState Shift, int X, int Y)
		{
			if (FOnMouseMove != null)
				FOnMouseMove(this, Shift, X, Y);
		}
		protected internal virtual void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			if (FOnMouseUp != null)
				FOnMouseUp(this, Button, Shift, X, Y);
		}
		/// <summary>
		/// When a referenced component is removed, the matching reference is dropped; the else
		/// chain sits under opRemove and stops at the first match.
		/// </summary>
		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
			if (Operation == TOperation.opRemove)
				if (object.Equals(AComponent, PopupMenu))
				PopupMenu = null;
			else
				if (object.Equals(AComponent, Action))
				Action = null;
			else
				if (object.Equals(AComponent, FHostDockSite))
				FHostDockSite = null;
		}
		void IComponentHooks.Notification(Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}
		/// <summary>
		/// Acts only for a visible control that has a palette. It selects the palette, as a
		/// background palette when Foreground is false, realizes it, repaints if any colors
		/// changed, restores the old palette and releases the DC. It returns true when a palette
		/// was handled.
		/// </summary>
		protected internal virtual bool PaletteChanged(bool Foreground)
		{
			uint DC, OldPal;
			bool Result = false;
			uint WindowHandle = 0;
			if (Visible)
			{
				uint Palette = GetPalette();
				if (Palette != 0)
				{
					DC = GetDeviceContext(ref WindowHandle);
					// The cast to LongBool turns -1 into true for the background flag.
					OldPal = Windows.SelectPalette(DC, Palette, (LongBool)(( !Foreground ) ? -1 : 0));
					if (Windows.RealizePalette(DC) != 0)
						Invalidate();
					Windows.SelectPalette(DC, OldPal, (LongBool)(-1));
					Windows.ReleaseDC(WindowHandle, DC);
					Result = true;
				}
			}
			return Result;
		}
		/// <summary>
		/// Sets csReadingState while the helper reads the properties, and takes the reader's parent
		/// first. The setters send no parent notifications during reading, so afterwards the five
		/// messages are sent together to bring in the inherited color, font, hint, desktop font and
		/// BiDi mode.
		/// </summary>
		protected internal virtual void ReadState(TReader Reader)
		{
			FControlState |= TControlState.csReadingState;
			if (Reader.Parent is TWinControl)
				Parent = Reader.Parent as TWinControl;
			TComponentHelper.ReadState(this, Reader);
			FControlState &= ~TControlState.csReadingState;
			if (Parent != null)
			{
				this.Perform(Controls.CM_PARENTCOLORCHANGED, 0, 0);
				this.Perform(Controls.CM_PARENTFONTCHANGED, 0, 0);
				this.Perform(Controls.CM_PARENTSHOWHINTCHANGED, 0, 0);
				this.Perform(Controls.CM_SYSFONTCHANGED, 0, 0);
				this.Perform(Controls.CM_PARENTBIDIMODECHANGED, 0, 0);
			}
		}
		void IComponentHooks.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}
		/// <summary>
		/// Alignment is done by the parent; without a parent nothing happens.
		/// </summary>
		protected internal virtual void RequestAlign()
		{
			if (Parent != null)
				Parent.AlignControl(this);
		}
		protected internal virtual void Resize()
		{
			if (FOnResize != null)
				FOnResize(this);
		}
		/// <summary>
		/// Scales only limits that are set; a zero limit stays zero and still means no limit.
		/// </summary>
		protected internal void ScaleConstraints(int M, int D)
		{
			TSizeConstraints SC = Constraints;
			if ((int)(uint)SC.MinWidth > 0)
				SC.MinWidth = (TConstraintSize)Windows.MulDiv((int)(uint)SC.MinWidth, M, D);
			if ((int)(uint)SC.MaxWidth > 0)
				SC.MaxWidth = (TConstraintSize)Windows.MulDiv((int)(uint)SC.MaxWidth, M, D);
			if ((int)(uint)SC.MinHeight > 0)
				SC.MinHeight = (TConstraintSize)Windows.MulDiv((int)(uint)SC.MinHeight, M, D);
			if ((int)(uint)SC.MaxHeight > 0)
				SC.MaxHeight = (TConstraintSize)Windows.MulDiv((int)(uint)SC.MaxHeight, M, D);
		}
		/// <summary>
		/// Walks from this control up the parent chain and lets every form on it handle cancel mode
		/// for Sender.
		/// </summary>
		protected internal void SendCancelMode(TControl Sender)
		{
			TControl CI = this;
			if (CI != null)
			{
				do {
					if (CI is TCustomForm)
						(CI as TCustomForm).SendCancelMode(Sender);
					CI = CI.Parent;
				}while(CI != null);
			}
		}
		/// <summary>
		/// Passes a message that changed this control to its dock host as CM_DOCKNOTIFICATION. This
		/// happens only when the control is docked, no drag object is active and the component is
		/// neither loading nor being destroyed. Text and visibility changes use it.
		/// </summary>
		protected internal void SendDockNotification(uint Msg, int WParam, int LParam)
		{
			if ((FHostDockSite != null) && (Controls.DragObject == null) && ((TComponentHelper.get_ComponentState(this) & (TComponentState.csLoading | TComponentState.csDestroying)) == 0))
			{
				TCMDockNotification Notify;
				TDockNotifyRec NotifyRec;
				NotifyRec.ClientMsg = Msg;
				NotifyRec.MsgWParam = WParam;
				NotifyRec.MsgLParam = LParam;
				Notify = new TCMDockNotification();
				Notify.Client = this;
				Notify.NotifyRec = NotifyRec;
				FHostDockSite.Perform(Controls.CM_DOCKNOTIFICATION, Notify.OriginalMessage.WParam, Notify.OriginalMessage.LParam);
			}
		}
		/// <summary>
		/// Turning auto-size on resizes at once; turning it off keeps the current size.
		/// </summary>
		protected internal virtual void SetAutoSize(bool Value)
		{
			if (FAutoSize != Value)
			{
				FAutoSize = Value;
				if (Value)
					AdjustSize();
			}
		}
		protected internal virtual void SetDragMode(TDragMode Value)
		{
			FDragMode = Value;
		}
		void IControl.SetDragMode(TDragMode Value)
		{
			this.SetDragMode(Value);
		}
		/// <summary>
		/// CM_ENABLEDCHANGED is sent only on a real change, and CMEnabledChanged repaints.
		/// </summary>
		protected internal virtual void SetEnabled(bool Value)
		{
			if (FEnabled != Value)
			{
				FEnabled = Value;
				this.Perform(Controls.CM_ENABLEDCHANGED, 0, 0);
			}
		}
		/// <summary>
		/// Decides before renaming whether the text should follow the name. That needs
		/// csSetCaption, the control not loading, its text still equal to the old name, and an
		/// owner that is not a loading control. Example: Button1 with text Button1 renamed to
		/// OkButton gets the text OkButton; with text OK it keeps OK.
		/// </summary>
		protected internal virtual void SetName([In][TComponentName]string Value)
		{
			bool SetCaption = ((ControlStyle & TControlStyle.csSetCaption) != 0) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0) &&
				(Borland.Delphi.Units.System.CompareStr(Name, Text) == 0) && ((TComponentHelper.get_Owner(this) == null) || ( !(TComponentHelper.get_Owner(this) is TControl) ) ||
				((TComponentHelper.get_ComponentState(TComponentHelper.get_Owner(this) as TControl) & TComponentState.csLoading) == 0));
			TComponentHelper.SetName(this, Value);
			if (SetCaption)
				Text = Value;
		}

		void IComponentHooks.SetName(string Value)
		{
			this.SetName(Value);
		}
		/// <summary>
		/// Making a control its own parent raises EInvalidOperation. The old parent removes the
		/// control before the new one inserts it, and the anchor rules are computed again for the
		/// new parent; null only detaches.
		/// </summary>
		protected internal virtual void SetParent(TWinControl AParent)
		{
			if ( !object.Equals(FParent, AParent) )
			{
				if (object.Equals(AParent, this))
					throw (new EInvalidOperation(Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SControlParentSetToSelf")));
				if (FParent != null)
					FParent.RemoveControl(this);
				if (AParent != null)
				{
					AParent.InsertControl(this);
					UpdateAnchorRules();
				}
			}
		}
		/// <summary>
		/// Same as SetParentColor, for the BiDi mode.
		/// </summary>
		protected internal virtual void SetParentBiDiMode(bool Value)
		{
			if (FParentBiDiMode != Value)
			{
				FParentBiDiMode = Value;
				if ((FParent != null) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0))
					this.Perform(Controls.CM_PARENTBIDIMODECHANGED, 0, 0);
			}
		}
		/// <summary>
		/// An explicit mode ends inheritance from the parent.
		/// </summary>
		protected internal virtual void SetBiDiMode(TBiDiMode Value)
		{
			if (FBiDiMode != Value)
			{
				FBiDiMode = Value;
				FParentBiDiMode = false;
				this.Perform(Controls.CM_BIDIMODECHANGED, 0, 0);
			}
		}
		/// <summary>
		/// Top-most is the last index in the parent's list, bottom-most is index 0.
		/// </summary>
		protected internal virtual void SetZOrder(bool TopMost)
		{
			if (FParent != null)
			{
				if (TopMost)
					SetZOrderPosition(FParent.FControls.Count - 1);
				else
					SetZOrderPosition(0);
			}
		}
		/// <summary>
		/// Records the current bounds as the explicit ones, except while aligning, when the parent
		/// imposed them, or while reading, when the setters record them.
		/// </summary>
		protected internal void UpdateExplicitBounds()
		{
			if (((ControlState & TControlState.csAligning) == 0) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0))
			{
				FExplicitLeft = FLeft;
				FExplicitTop = FTop;
				FExplicitWidth = FWidth;
				FExplicitHeight = FHeight;
			}
		}
		/// <summary>
		/// Stores new bounds without the checks, repaint, message and realign that SetBounds
		/// performs, then refreshes the anchor rules and explicit bounds.
		/// </summary>
		protected internal void UpdateBoundsRect([In]TRect R)
		{
			FLeft = R.Left;
			FTop = R.Top;
			FWidth = R.Right - R.Left;
			FHeight = R.Bottom - R.Top;
			UpdateAnchorRules();
			UpdateExplicitBounds();
		}
		/// <summary>
		/// Called just before the visible flag changes; empty here.
		/// </summary>
		protected internal virtual void VisibleChanging()
		{
		}
		protected internal TControlActionLink ActionLink
		{
			get
			{
				TControlActionLink Result = FActionLink;
				return Result;
			}
			set
			{
				FActionLink = value;
			}
		}
		protected internal bool AutoSize
		{
			get
			{
				bool Result = FAutoSize;
				return Result;
			}
			set
			{
				SetAutoSize(value);
			}
		}
		/// <summary>
		/// Caption and Text are two names for the same text.
		/// </summary>
		[TCaption]
		protected internal string Caption
		{
			[return: TCaption]
			get
			{
				string Result = GetText();
				return Result;
			}
			[param: In]
			[param: TCaption]
			set
			{
				SetText(value);
			}
		}
		/// <summary>
		/// The stored_ methods answer whether a property is written to the stream, each one
		/// deferring to its Is...Stored check.
		/// </summary>
		protected internal bool stored_Caption()
		{
			bool Result = IsCaptionStored();
			return Result;
		}
		protected internal bool DesktopFont
		{
			get
			{
				bool Result = FDesktopFont;
				return Result;
			}
			set
			{
				SetDesktopFont(value);
			}
		}
		protected internal TDragKind DragKind
		{
			get
			{
				TDragKind Result = FDragKind;
				return Result;
			}
			set
			{
				FDragKind = value;
			}
		}
		protected internal TCursor DragCursor
		{
			get
			{
				TCursor Result = FDragCursor;
				return Result;
			}
			set
			{
				FDragCursor = value;
			}
		}
		protected internal TDragMode DragMode
		{
			get
			{
				TDragMode Result = GetDragMode();
				return Result;
			}
			set
			{
				SetDragMode(value);
			}
		}
		protected internal bool IsControl
		{
			get
			{
				bool Result = FIsControl;
				return Result;
			}
			set
			{
				FIsControl = value;
			}
		}
		protected internal bool MouseCapture
		{
			get
			{
				bool Result = GetMouseCapture();
				return Result;
			}
			set
			{
				SetMouseCapture(value);
			}
		}
		protected internal bool ParentBiDiMode
		{
			get
			{
				bool Result = FParentBiDiMode;
				return Result;
			}
			set
			{
				SetParentBiDiMode(value);
			}
		}
		protected internal bool ParentColor
		{
			get
			{
				bool Result = FParentColor;
				return Result;
			}
			set
			{
				SetParentColor(value);
			}
		}
		protected internal bool ParentFont
		{
			get
			{
				bool Result = FParentFont;
				return Result;
			}
			set
			{
				SetParentFont(value);
			}
		}
		protected internal bool ParentShowHint
		{
			get
			{
				bool Result = FParentShowHint;
				return Result;
			}
			set
			{
				SetParentShowHint(value);
			}
		}
		protected internal TPopupMenu PopupMenu
		{
			get
			{
				TPopupMenu Result = FPopupMenu;
				return Result;
			}
			set
			{
				SetPopupMenu(value);
			}
		}
		protected internal TScalingFlags ScalingFlags
		{
			get
			{
				TScalingFlags Result = FScalingFlags;
				return Result;
			}
			set
			{
				FScalingFlags = value;
			}
		}
		[TCaption]
		protected internal string Text
		{
			[return: TCaption]
			get
			{
				string Result = GetText();
				return Result;
			}
			[param: In]
			[param: TCaption]
			set
			{
				SetText(value);
			}
		}
		protected internal int WheelAccumulator
		{
			get
			{
				int Result = FWheelAccumulator;
				return Result;
			}
			set
			{
				FWheelAccumulator = value;
			}
		}
		/// <summary>
		/// Raw access to the stored text, bypassing GetText, the change check and CM_TEXTCHANGED.
		/// </summary>
		protected internal string WindowText
		{
			get
			{
				string Result = FText;
				return Result;
			}
			set
			{
				FText = value;
			}
		}
		/// <summary>
		/// Synchronized methods lock on the instance, so reads and writes of a handler from
		/// different threads do not interleave.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TCanResizeEvent get_OnCanResize()
		{
			TCanResizeEvent Result = FOnCanResize;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnCanResize(TCanResizeEvent Value)
		{
			FOnCanResize = Value;
		}
		/// <summary>
		/// The event holds a single handler: add replaces the stored one, and remove clears it only
		/// when given that same handler. The other events below follow this pattern.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		protected internal event TCanResizeEvent OnCanResize
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnCanResize(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnCanResize() == value)
					set_OnCanResize(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnClick()
		{
			TNotifyEvent Result = FOnClick;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnClick(TNotifyEvent Value)
		{
			FOnClick = Value;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal bool stored_OnClick()
		{
			bool Result = IsOnClickStored();
			return Result;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TNotifyEvent OnClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnClick(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnClick() == value)
					set_OnClick(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TConstrainedResizeEvent get_OnConstrainedResize()
		{
			TConstrainedResizeEvent Result = FOnConstrainedResize;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnConstrainedResize(TConstrainedResizeEvent Value)
		{
			FOnConstrainedResize = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TConstrainedResizeEvent OnConstrainedResize
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnConstrainedResize(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnConstrainedResize() == value)
					set_OnConstrainedResize(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TContextPopupEvent get_OnContextPopup()
		{
			TContextPopupEvent Result = FOnContextPopup;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnContextPopup(TContextPopupEvent Value)
		{
			FOnContextPopup = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TContextPopupEvent OnContextPopup
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnContextPopup(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnContextPopup() == value)
					set_OnContextPopup(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnDblClick()
		{
			TNotifyEvent Result = FOnDblClick;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnDblClick(TNotifyEvent Value)
		{
			FOnDblClick = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TNotifyEvent OnDblClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnDblClick(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnDblClick() == value)
					set_OnDblClick(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TDragDropEvent get_OnDragDrop()
		{
			TDragDropEvent Result = FOnDragDrop;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnDragDrop(TDragDropEvent Value)
		{
			FOnDragDrop = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TDragDropEvent OnDragDrop
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnDragDrop(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnDragDrop() == value)
					set_OnDragDrop(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TDragOverEvent get_OnDragOver()
		{
			TDragOverEvent Result = FOnDragOver;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnDragOver(TDragOverEvent Value)
		{
			FOnDragOver = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TDragOverEvent OnDragOver
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnDragOver(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnDragOver() == value)
					set_OnDragOver(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TEndDragEvent get_OnEndDock()
		{
			TEndDragEvent Result = FOnEndDock;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnEndDock(TEndDragEvent Value)
		{
			FOnEndDock = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TEndDragEvent OnEndDock
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnEndDock(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnEndDock() == value)
					set_OnEndDock(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TEndDragEvent get_OnEndDrag()
		{
			TEndDragEvent Result = FOnEndDrag;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnEndDrag(TEndDragEvent Value)
		{
			FOnEndDrag = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TEndDragEvent OnEndDrag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnEndDrag(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnEndDrag() == value)
					set_OnEndDrag(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TMouseActivateEvent get_OnMouseActivate()
		{
			TMouseActivateEvent Result = FOnMouseActivate;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnMouseActivate(TMouseActivateEvent Value)
		{
			FOnMouseActivate = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TMouseActivateEvent OnMouseActivate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnMouseActivate(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnMouseActivate() == value)
					set_OnMouseActivate(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TMouseEvent get_OnMouseDown()
		{
			TMouseEvent Result = FOnMouseDown;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnMouseDown(TMouseEvent Value)
		{
			FOnMouseDown = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TMouseEvent OnMouseDown
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnMouseDown(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnMouseDown() == value)
					set_OnMouseDown(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnMouseEnter()
		{
			TNotifyEvent Result = FOnMouseEnter;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnMouseEnter(TNotifyEvent Value)
		{
			FOnMouseEnter = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TNotifyEvent OnMouseEnter
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnMouseEnter(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnMouseEnter() == value)
					set_OnMouseEnter(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnMouseLeave()
		{
			TNotifyEvent Result = FOnMouseLeave;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnMouseLeave(TNotifyEvent Value)
		{
			FOnMouseLeave = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TNotifyEvent OnMouseLeave
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnMouseLeave(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnMouseLeave() == value)
					set_OnMouseLeave(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TMouseMoveEvent get_OnMouseMove()
		{
			TMouseMoveEvent Result = FOnMouseMove;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnMouseMove(TMouseMoveEvent Value)
		{
			FOnMouseMove = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TMouseMoveEvent OnMouseMove
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnMouseMove(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnMouseMove() == value)
					set_OnMouseMove(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TMouseEvent get_OnMouseUp()
		{
			TMouseEvent Result = FOnMouseUp;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnMouseUp(TMouseEvent Value)
		{
			FOnMouseUp = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TMouseEvent OnMouseUp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnMouseUp(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnMouseUp() == value)
					set_OnMouseUp(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TMouseWheelEvent get_OnMouseWheel()
		{
			TMouseWheelEvent Result = FOnMouseWheel;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnMouseWheel(TMouseWheelEvent Value)
		{
			FOnMouseWheel = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TMouseWheelEvent OnMouseWheel
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnMouseWheel(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnMouseWheel() == value)
					set_OnMouseWheel(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TMouseWheelUpDownEvent get_OnMouseWheelDown()
		{
			TMouseWheelUpDownEvent Result = FOnMouseWheelDown;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value)
		{
			FOnMouseWheelDown = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TMouseWheelUpDownEvent OnMouseWheelDown
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnMouseWheelDown(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnMouseWheelDown() == value)
					set_OnMouseWheelDown(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TMouseWheelUpDownEvent get_OnMouseWheelUp()
		{
			TMouseWheelUpDownEvent Result = FOnMouseWheelUp;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value)
		{
			FOnMouseWheelUp = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TMouseWheelUpDownEvent OnMouseWheelUp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnMouseWheelUp(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnMouseWheelUp() == value)
					set_OnMouseWheelUp(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnResize()
		{
			TNotifyEvent Result = FOnResize;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnResize(TNotifyEvent Value)
		{
			FOnResize = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TNotifyEvent OnResize
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnResize(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnResize() == value)
					set_OnResize(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TStartDockEvent get_OnStartDock()
		{
			TStartDockEvent Result = FOnStartDock;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnStartDock(TStartDockEvent Value)
		{
			FOnStartDock = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TStartDockEvent OnStartDock
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnStartDock(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnStartDock() == value)
					set_OnStartDock(null);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TStartDragEvent get_OnStartDrag()
		{
			TStartDragEvent Result = FOnStartDrag;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnStartDrag(TStartDragEvent Value)
		{
			FOnStartDrag = Value;
		}
		[System.ComponentModel.Browsable(false)]
		protected internal event TStartDragEvent OnStartDrag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnStartDrag(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnStartDrag() == value)
					set_OnStartDrag(null);
			}
		}
		/// <summary>
		/// Sets the defaults and connects the owned objects: font changes run FontChanged,
		/// constraint changes rerun the size checks and margin changes ask for realignment. The
		/// control starts visible, enabled, anchored left and top, inheriting font, color, hint and
		/// BiDi mode, with the custom dock form class as its floating site.
		/// </summary>
		public TControl(Component AOwner)
			: base()
		{
			TComponentHelper.Create(this, AOwner);
			FWindowProc = WndProc;
			FControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption |
				TControlStyle.csDoubleClicks;
			FFont = new TFont();
			FFont.set_OnChange(new TNotifyEvent(FontChanged));
			FAnchors = TAnchors.akLeft | TAnchors.akTop;
			FConstraints = new TSizeConstraints(this);
			FConstraints.set_OnChange(new TNotifyEvent(DoConstraintsChange));
			FMargins = new TMargins(this);
			FMargins.set_OnChange(new TNotifyEvent(DoMarginChange));
			FColor = TColor.clWindow;
			FVisible = true;
			FEnabled = true;
			FParentFont = true;
			FParentColor = true;
			FParentShowHint = true;
			FParentBiDiMode = true;
			FIsControl = false;
			FDragCursor = TCursor.crDrag;
			FFloatingDockSiteClass = TCustomDockForm.CustomDockFormClass.Instance;
			FHelpType = THelpType.htContext;
		}
		/// <summary>
		/// Runs only once, guarded by Disposed_. When the host dock site is still alive, the
		/// control removes its free notification, undocks from it, loses its parent and is docked
		/// to NullDockSite; otherwise it only loses its parent. Then the owned link, constraints,
		/// font and margins are freed before the base disposal.
		/// </summary>
		public virtual void Dispose()
		{
			if ( !Disposed_ )
			{
				Forms.Application.ControlDestroyed(this);
				if ((FHostDockSite != null) && ((TComponentHelper.get_ComponentState(FHostDockSite) & TComponentState.csDestroying) == 0))
				{
					FHostDockSite.RemoveFreeNotification(this);
					FHostDockSite.UndockClient(null, this);
					SetParent(null);
					Dock(Controls.NullDockSite, BoundsRect);
					FHostDockSite = null;
				}
				else
					SetParent(null);
				FActionLink?.Free();
				FActionLink = null;
				FConstraints.Free();
				FFont.Free();
				FMargins.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Starts a drag or dock operation; a form may only be dragged for docking, otherwise
		/// EInvalidOperation is raised. Dock sizes are recorded first. A drag starts only when none
		/// is active or when the active one is the FlagControl marker that EndDrag leaves.
		/// </summary>
		public void BeginDrag(bool Immediate, [DefaultParameterValue(-1)]int Threshold)
		{
			if (Controls.Mouse.IsPanning)
				Controls.Mouse.PanningWindow = null;
			if ((this is TCustomForm) && (FDragKind != TDragKind.dkDock))
				throw (new EInvalidOperation(Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SCannotDragForm")));
			CalcDockSizes();
			if ((Controls.DragControl == null) || object.Equals(Controls.DragControl, Controls.FlagControl))
			{
				Controls.DragControl = null;
				// A pressed left button is released with a WM_LBUTTONUP at the current cursor
				// position. If a handler of that release calls EndDrag, DragControl becomes
				// FlagControl and the check below does not start the drag.
				if ((ControlState & TControlState.csLButtonDown) != 0)
				{
					TPoint Pos;
					Windows.GetCursorPos(out Pos);
					this.Perform(Messages.WM_LBUTTONUP, 0, WinUtils.PointToLParam(ScreenToClient(Pos)));
				}
				// A negative threshold means the mouse's configured drag threshold.
				if (Threshold < 0)
					Threshold = Controls.Mouse.DragThreshold;
				if ( !object.Equals(Controls.DragControl, Controls.FlagControl) )
					Controls.DragInitControl(this, Immediate, Threshold);
			}
		}
		public void BringToFront()
		{
			SetZOrder(true);
		}
		/// <summary>
		/// Adds the client origin, and ScreenToClient subtracts it. Example: origin (200,100) and
		/// point (5,5) give (205,105).
		/// </summary>
		public TPoint ClientToScreen([In]TPoint Point)
		{
			TPoint Result;
			TPoint O = ClientOrigin;
			Result.X = Point.X + O.X;
			Result.Y = Point.Y + O.Y;
			return Result;
		}
		/// <summary>
		/// Adds this control's offset and that of each window between it and AParent, which
		/// defaults to the parent; a window with no parent of its own adds nothing. Raises
		/// EInvalidOperation when there is no parent or AParent is not an ancestor. Example: point
		/// (1,1) in a control at (5,5) on a panel at (10,20) on the form gives (16,26).
		/// </summary>
		public TPoint ClientToParent([In]TPoint Point, [DefaultParameterValue(null)]TWinControl AParent)
		{
			if (AParent == null)
				AParent = Parent;
			TWinControl P;
			TPoint Result;
			if (AParent == null)
				throw EInvalidOperation.CreateFmt(EInvalidOperation.ExceptionClassReference.Instance, Borland.Delphi.Units.System.LoadResString(typeof(Consts),
					"Borland.Vcl.Consts:SParentRequired"), new object[] { Name });
			Result = Point;
			Result.X = Result.X + FLeft;
			Result.Y = Result.Y + FTop;
			P = Parent;
			while ((P != null) && ( !object.Equals(P, AParent) ))
			{
				if (P.Parent != null)
				{
					Result.X = Result.X + P.Left;
					Result.Y = Result.Y + P.Top;
				}
				P = P.Parent;
			}
			if (P == null)
				throw EInvalidOperation.CreateFmt(EInvalidOperation.ExceptionClassReference.Instance, Borland.Delphi.Units.System.LoadResString(typeof(Consts),
					"Borland.Vcl.Consts:SParentGivenNotAParent"), new object[] { Name });
			return Result;
		}
		/// <summary>
		/// Handles the three text messages from FText. WM_GETTEXT copies at most TextMax - 1
		/// characters, so FText Hello with TextMax 4 gives Hel and a result of 3. WM_GETTEXTLENGTH
		/// returns the length. WM_SETTEXT stores the text and passes the message on to the dock
		/// host. Other messages have no effect here.
		/// </summary>
		public virtual void DefaultHandler(ref object Message)
		{
			TMessage M = Messages.UnwrapMessage(Message);
			switch(M.Msg)
			{
				case ((int)(Messages.WM_GETTEXT)) :
					TWMGetText GetText;
					GetText = new TWMGetText(M);
					GetText.Result = System.Math.Min((FText != null) ? (FText.Length
						) : (0), GetText.TextMax - 1);
					GetText.Text = Borland.Delphi.Units.System.Copy(FText, 1, GetText.Result);
					break;
				case ((int)(Messages.WM_GETTEXTLENGTH)) :
					M.Result = ( !(FText != null) ) ? 0 : (FText.Length);
					break;
				case ((int)(Messages.WM_SETTEXT)) :
					TWMSetText SetText;
					SetText = new TWMSetText(M);
					FText = SetText.Text;
					SendDockNotification(Messages.WM_SETTEXT, M.WParam, M.LParam);
					break;
			}
		}
		/// <summary>
		/// True only for right-button messages and mouse moves, and only with csDesignInteractive.
		/// </summary>
		public virtual bool DesignWndProc(ref TMessage Message)
		{
			bool Result = ((ControlStyle & TControlStyle.csDesignInteractive) != 0) &&
				((Message.Msg == Messages.WM_RBUTTONDOWN) || (Message.Msg == Messages.WM_RBUTTONUP) || (Message.Msg == Messages.WM_MOUSEMOVE) || (Message.Msg == Messages.WM_RBUTTONDBLCLK));
			return Result;
		}
		/// <summary>
		/// True while this control is the global drag control.
		/// </summary>
		public bool Dragging()
		{
			bool Result = object.Equals(Controls.DragControl, this);
			return Result;
		}
		public virtual void DragDrop(object Source, int X, int Y)
		{
			if (FOnDragDrop != null)
				FOnDragDrop(this, Source, X, Y);
		}
		/// <summary>
		/// Under right-to-left alignment, mirrors the horizontal alignment: DT_RIGHT is removed,
		/// which leaves left alignment, whose flag is zero, and flags that are neither right nor
		/// centered get DT_RIGHT. The reading-order flag is added last.
		/// </summary>
		public int DrawTextBiDiModeFlags(int Flags)
		{
			int Result = Flags;
			if (UseRightToLeftAlignment())
			{
				if ((Result & Windows.DT_RIGHT) == Windows.DT_RIGHT)
					Result = Result & ~Windows.DT_RIGHT;
				else
					if ((Result & Windows.DT_CENTER) != Windows.DT_CENTER)
					Result = Result | Windows.DT_RIGHT;
			}
			Result = Result | DrawTextBiDiModeFlagsReadingOnly();
			return Result;
		}
		public int DrawTextBiDiModeFlagsReadingOnly()
		{
			int Result;
			if (UseRightToLeftReading())
				Result = Windows.DT_RTLREADING;
			else
				Result = 0;
			return Result;
		}
		public bool Enabled
		{
			get
			{
				bool Result = GetEnabled();
				return Result;
			}
			set
			{
				SetEnabled(value);
			}
		}
		public bool stored_Enabled()
		{
			bool Result = IsEnabledStored();
			return Result;
		}
		/// <summary>
		/// Ends an active drag, with or without a drop as asked. Called when no drag is running
		/// yet, it sets FlagControl as DragControl, so a BeginDrag in progress does not start one.
		/// </summary>
		public void EndDrag(bool Drop)
		{
			if (Dragging())
				Controls.DragDone(Drop);
			else
				if (Controls.DragControl == null)
				Controls.DragControl = Controls.FlagControl;
		}
		public virtual TAlignment GetControlsAlignment()
		{
			TAlignment Result = TAlignment.taLeftJustify;
			return Result;
		}
		public virtual TDragImageList GetDragImages()
		{
			TDragImageList Result = null;
			return Result;
		}
		public virtual Component GetParentComponent()
		{
			Component Result = Parent;
			return Result;
		}
		public virtual bool HasParent()
		{
			bool Result = FParent != null;
			return Result;
		}
		public void Hide()
		{
			Visible = false;
		}
		/// <summary>
		/// Lets the action link refresh the control's state from its action.
		/// </summary>
		public virtual void InitiateAction()
		{
			if (ActionLink != null)
				ActionLink.Update();
		}
		/// <summary>
		/// Redraws the control's area, erasing the background unless the control is opaque.
		/// </summary>
		public virtual void Invalidate()
		{
			InvalidateControl(Visible, (ControlStyle & TControlStyle.csOpaque) != 0);
		}
		/// <summary>
		/// A capturing control with no parent, other than this control or its form, gets the wheel
		/// first. If it leaves the result at 0, the form's handler takes over; when this is the
		/// form or there is no form, CM_MOUSEWHEEL is sent here and moves up the chain through
		/// CMMouseWheel.
		/// </summary>
		public virtual void MouseWheelHandler(ref TMessage Message)
		{
			TControl Target;
			TCustomForm Form = Forms.GetParentForm(this, true);
			Target = Controls.GetCaptureControl();
			if ((Target != null) && ( !object.Equals(Target, Form) ) && ( !object.Equals(Target, this) ) && (Target.Parent == null))
				Target.WndProc(ref Message);
			if (Message.Result == 0)
			{
				if ((Form != null) && ( !object.Equals(Form, this) ))
					Form.MouseWheelHandler(ref Message);
				else
					Message.Result = this.Perform(Controls.CM_MOUSEWHEEL, Message.WParam, Message.LParam);
			}
		}
		public bool IsRightToLeft()
		{
			bool Result = SysUtils.SysLocale.MiddleEast && (BiDiMode != TBiDiMode.bdLeftToRight);
			return Result;
		}
		/// <summary>
		/// Docks in code, without a mouse drag. A null site or NullDockSite floats the control at
		/// its screen position with its undock size. Otherwise dock sizes are recorded, the current
		/// host may refuse to undock it, which returns false, and a TDragDockObject filled as a
		/// drop would fill it goes to the new site's DockDrop.
		/// </summary>
		public bool ManualDock(TWinControl NewDockSite, [DefaultParameterValue(null)]TControl DropControl, [DefaultParameterValue(TAlign.alNone)]TAlign ControlSide)
		{
			TDragDockObject Info;
			bool Result;
			int ParentHandle;
			TRect ScreenPos = default(TRect);
			if ((NewDockSite == null) || object.Equals(NewDockSite, Controls.NullDockSite))
			{
				// The dock manager knows the control's real area inside the host; MapWindowPoints
				// with a count of 2 maps both corners of the rectangle to screen coordinates.
				if ((HostDockSite != null) && HostDockSite.UseDockManager && (HostDockSite.DockManager != null))
				{
					HostDockSite.DockManager.GetControlBounds(this, out ScreenPos);
					Windows.MapWindowPoints(HostDockSite.Handle, 0, ref ScreenPos, 2);
				}
				else {
					ScreenPos.Left = Left;
					ScreenPos.Top = Top;
					if (Parent != null)
						ScreenPos.TopLeft = Parent.ClientToScreen(ScreenPos.TopLeft);
				}
				ScreenPos = Types.Bounds(ScreenPos.Left, ScreenPos.Top, UndockWidth, UndockHeight);
				Result = ManualFloat(ScreenPos);
			}
			else {
				CalcDockSizes();
				if ((HostDockSite != null) && ( !HostDockSite.DoUnDock(NewDockSite, this) ))
					Result = false;
				else
					Result = true;
				if (Result)
				{
					Info = new TDragDockObject(this);
					try {
						if (HostDockSite != null)
							ParentHandle = (int)HostDockSite.Handle;
						else
							ParentHandle = 0;
						ScreenPos = BoundsRect;
						if (ParentHandle != 0)
							Windows.MapWindowPoints((uint)ParentHandle, 0, ref ScreenPos, 2);
						Info.FDragTarget = NewDockSite;
						Info.FDropAlign = ControlSide;
						Info.FDropOnControl = DropControl;
						Info.DockRect = ScreenPos;
						// DockRect stays in screen coordinates, while the drop position is
						// converted to the new site's client coordinates.
						TPoint Point = ScreenPos.TopLeft;
						Windows.MapWindowPoints(0, NewDockSite.Handle, ref Point, 1);
						ScreenPos.TopLeft = Point;
						NewDockSite.DockDrop(Info, ScreenPos.Left, ScreenPos.Top);
					}
					finally {
						Info.Free();
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// The host may refuse to undock. Otherwise the control docks at the origin of a new
		/// floating site's client area and the site is shown; without a site it is docked to null,
		/// which removes its parent and keeps ScreenPos as its bounds.
		/// </summary>
		public bool ManualFloat(TRect ScreenPos)
		{
			bool Result;
			if ((HostDockSite != null) && ( !HostDockSite.DoUnDock(null, this) ))
				Result = false;
			else
				Result = true;
			if (Result)
			{
				TWinControl NewWinControl = CreateFloatingDockSite(ScreenPos);
				if (NewWinControl != null)
				{
					Dock(NewWinControl, Types.Rect(0, 0, NewWinControl.ClientWidth, NewWinControl.ClientHeight));
					NewWinControl.Show();
				}
				else
					Dock(NewWinControl, ScreenPos);
			}
			return Result;
		}
		/// <summary>
		/// Sends the message through WindowProc and copies WParam and LParam back into the wrapped
		/// message, so changes made by the handlers reach the caller.
		/// </summary>
		public int Perform(uint Msg, TCMObjectMsg AObjectMsg)
		{
			int Result;
			TMessage Message = new TMessage(Msg, AObjectMsg.OriginalMessage.WParam, AObjectMsg.OriginalMessage.LParam);
			Message.Result = 0;
			if (this != null)
				get_WindowProc()(ref Message);
			AObjectMsg.OriginalMessage.WParam = Message.WParam;
			AObjectMsg.OriginalMessage.LParam = Message.LParam;
			Result = Message.Result;
			return Result;
		}
		/// <summary>
		/// Runs the message at once through WindowProc, so a replaced window procedure sees it, and
		/// returns the result the handlers set, 0 if none did.
		/// </summary>
		public int Perform(uint Msg, int WParam, int LParam)
		{
			int Result;
			TMessage Message = new TMessage(Msg, WParam, LParam);
			Message.Result = 0;
			if (this != null)
				get_WindowProc()(ref Message);
			Result = Message.Result;
			return Result;
		}
		/// <summary>
		/// Copies the object into unmanaged memory, passes its address as LParam and reads the
		/// possibly changed structure back; the finally block frees the memory even when a handler
		/// throws.
		/// </summary>
		public int Perform(uint Msg, int WParam, ref object LParam)
		{
			int Result;
			IntPtr LPtr = Marshal.AllocHGlobal(Marshal.SizeOf(LParam));
			try
			{
				Marshal.StructureToPtr(LParam, LPtr, false);
				Result = Perform(Msg, WParam, (int)LPtr);
				LParam = Marshal.PtrToStructure(LPtr, LParam.GetType());
			}finally
			{
				Marshal.DestroyStructure(LPtr, LParam.GetType());
				Marshal.FreeHGlobal(LPtr);
			}
			return Result;
		}
		/// <summary>
		/// Passes an unmanaged copy of the string as LParam and frees it afterwards.
		/// </summary>
		public int Perform(uint Msg, int WParam, string LParam)
		{
			int Result;
			IntPtr LPtr = Marshal.StringToHGlobalAuto(LParam);
			try
			{
				Result = Perform(Msg, WParam, (int)LPtr);
			}finally
			{
				Marshal.FreeHGlobal(LPtr);
			}
			return Result;
		}
		/// <summary>
		/// Gives the handler a buffer of BufLen characters whose first 16-bit word holds BufLen.
		/// With ResultIsLen the result is the number of characters to read; otherwise the string
		/// runs to its terminator.
		/// </summary>
		public int Perform(uint Msg, int WParam, ref string LParam, uint BufLen, [DefaultParameterValue(false)]bool ResultIsLen)
		{
			int Result;
			IntPtr LPtr = Marshal.AllocHGlobal((int)((long)BufLen * Marshal.SystemDefaultCharSize));
			try
			{
				Marshal.WriteInt16(LPtr, 0, (short)(BufLen));
				Result = Perform(Msg, WParam, (int)LPtr);
				if (ResultIsLen)
					LParam = Marshal.PtrToStringAuto(LPtr, Result);
				else
					LParam = Marshal.PtrToStringAuto(LPtr);
			}finally
			{
				Marshal.FreeHGlobal(LPtr);
			}
			return Result;
		}
		public void Refresh()
		{
			Repaint();
		}
		/// <summary>
		/// An opaque control is painted at once on the parent's DC, clipped to its bounds, without
		/// waiting for a paint message; other controls are invalidated and the parent window is
		/// updated.
		/// </summary>
		public virtual void Repaint()
		{
			if (Visible || (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) && ((ControlStyle & TControlStyle.csNoDesignVisible) == 0)))
			{
				if ((Parent != null) && Parent.HandleAllocated())
				{
					if ((ControlStyle & TControlStyle.csOpaque) != 0)
					{
						uint DC = Windows.GetDC(Parent.Handle);
						try {
							Windows.IntersectClipRect(DC, Left, Top, Left + Width, Top + Height);
							Parent.PaintControls(DC, this);
						}
						finally {
							Windows.ReleaseDC(Parent.Handle, DC);
						}
					}
					else {
						Invalidate();
						Update();
					}
				}
			}
		}
		/// <summary>
		/// Puts this control where Control is docked and moves Control to NewDockSite. When Control
		/// has no host, or its host uses a dock manager, the manager marks Control as being
		/// replaced while this control docks onto that host, and then Control docks in its new
		/// place. Otherwise the host's DockReplaceDockClient does the whole exchange.
		/// </summary>
		public bool ReplaceDockedControl(TControl Control, TWinControl NewDockSite, TControl DropControl, TAlign ControlSide)
		{
			TWinControl PreviousHost;
			bool Result = false;
			if ((Control.HostDockSite == null) || (Control.HostDockSite.UseDockManager && (Control.HostDockSite.DockManager != null)))
			{
				PreviousHost = Control.HostDockSite;
				if (PreviousHost != null)
					PreviousHost.DockManager.SetReplacingControl(Control);
				// The finally block clears the replacement mark even when docking fails.
				try {
					ManualDock(PreviousHost, null, TAlign.alTop);
				}
				finally {
					if (PreviousHost != null)
						PreviousHost.DockManager.SetReplacingControl(null);
				}
				Result = Control.ManualDock(NewDockSite, DropControl, ControlSide);
			}
			else
				if (Control.HostDockSite != null)
				Result = Control.HostDockSite.DockReplaceDockClient(Control, NewDockSite, DropControl, ControlSide, this);
			return Result;
		}
		/// <summary>
		/// Only a windowed control can become the parent; other components are ignored.
		/// </summary>
		public virtual void SetParentComponent(Component Value)
		{
			if ( !object.Equals(Parent, Value) && (Value is TWinControl) )
				SetParent(Value as TWinControl);
		}
		public TPoint ScreenToClient([In]TPoint Point)
		{
			TPoint Result;
			TPoint O = ClientOrigin;
			Result.X = Point.X - O.X;
			Result.Y = Point.Y - O.Y;
			return Result;
		}
		/// <summary>
		/// Inverse of ClientToParent: the same offsets are subtracted. Example: (16,26) on the form
		/// maps back to (1,1).
		/// </summary>
		public TPoint ParentToClient([In]TPoint Point, [DefaultParameterValue(null)]TWinControl AParent)
		{
			if (AParent == null)
				AParent = Parent;
			TWinControl P;
			TPoint Result;
			if (AParent == null)
				throw EInvalidOperation.CreateFmt(EInvalidOperation.ExceptionClassReference.Instance, Borland.Delphi.Units.System.LoadResString(typeof(Consts),
					"Borland.Vcl.Consts:SParentRequired"), new object[] { Name });
			Result = Point;
			Result.X = Result.X - Left;
			Result.Y = Result.Y - Top;
			P = Parent;
			while ((P != null) && ( !object.Equals(P, AParent) ))
			{
				if (P.Parent != null)
				{
					Result.X = Result.X - P.Left;
					Result.Y = Result.Y - P.Top;
				}
				P = P.Parent;
			}
			if (P == null)
				throw EInvalidOperation.CreateFmt(EInvalidOperation.ExceptionClassReference.Instance, Borland.Delphi.Units.System.LoadResString(typeof(Consts),
					"Borland.Vcl.Consts:SParentGivenNotAParent"), new object[] { Name });
			return Result;
		}
		public void SendToBack()
		{
			SetZOrder(false);
		}
		/// <summary>
		/// The central path for every move and resize. CheckNewSize may change or refuse the size,
		/// and an unchanged result does nothing. The old area is invalidated before the fields
		/// change, so it gets repainted. Then the anchor rules and explicit bounds are refreshed,
		/// the new area is invalidated, WM_WINDOWPOSCHANGED is sent with LParam 0, the parent
		/// realigns, and OnResize fires unless the component is loading.
		/// </summary>
		public virtual void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			if (CheckNewSize(ref AWidth, ref AHeight))
			{
				 if ((ALeft != FLeft) || (ATop != FTop) || (AWidth != FWidth) || (AHeight != FHeight))
				{
					InvalidateControl(Visible, false);
					FLeft = ALeft;
					FTop = ATop;
					FWidth = AWidth;
					FHeight = AHeight;
					UpdateAnchorRules();
					UpdateExplicitBounds();
					Invalidate();
					this.Perform(Messages.WM_WINDOWPOSCHANGED, 0, 0);
					RequestAlign();
					if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
						Resize();
				}
			}
		}
		/// <summary>
		/// Stores the text through WM_SETTEXT and then announces CM_TEXTCHANGED, even when the text
		/// did not change.
		/// </summary>
		public void SetTextBuf(string Buffer)
		{
			this.Perform(Messages.WM_SETTEXT, 0, Buffer);
			this.Perform(Controls.CM_TEXTCHANGED, 0, 0);
		}
		/// <summary>
		/// The parent's ShowControl runs first; at design time Visible is set only for controls
		/// with csNoDesignVisible.
		/// </summary>
		public void Show()
		{
			if (Parent != null)
				Parent.ShowControl(this);
			if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) || ((ControlStyle & TControlStyle.csNoDesignVisible) != 0))
				Visible = true;
		}
		/// <summary>
		/// Updating is passed on to the parent.
		/// </summary>
		public virtual void Update()
		{
			if (Parent != null)
				Parent.Update();
		}
		/// <summary>
		/// True only under a Middle East system locale with BiDiMode exactly bdRightToLeft;
		/// right-to-left reading accepts any mode other than bdLeftToRight.
		/// </summary>
		public virtual bool UseRightToLeftAlignment()
		{
			bool Result = SysUtils.SysLocale.MiddleEast && (BiDiMode == TBiDiMode.bdRightToLeft);
			return Result;
		}
		public bool UseRightToLeftReading()
		{
			bool Result = SysUtils.SysLocale.MiddleEast && (BiDiMode != TBiDiMode.bdLeftToRight);
			return Result;
		}
		/// <summary>
		/// True for the modes from bdRightToLeft to bdRightToLeftNoAlign in enum order, under a
		/// Middle East locale.
		/// </summary>
		public bool UseRightToLeftScrollBar()
		{
			bool Result;
			if (SysUtils.SysLocale.MiddleEast && (BiDiMode >= TBiDiMode.bdRightToLeft) && (BiDiMode <= TBiDiMode.bdRightToLeftNoAlign))
				Result = true;
			else
				Result = false;
			return Result;
		}
		[System.ComponentModel.Browsable(false)]
		public TBasicAction Action
		{
			get
			{
				TBasicAction Result = GetAction();
				return Result;
			}
			set
			{
				SetAction(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TAlign Align
		{
			get
			{
				TAlign Result = FAlign;
				return Result;
			}
			set
			{
				SetAlign(value);
			}
		}
		public TAnchors Anchors
		{
			get
			{
				TAnchors Result = FAnchors;
				return Result;
			}
			set
			{
				SetAnchors(value);
			}
		}
		public bool stored_Anchors()
		{
			bool Result = IsAnchorsStored();
			return Result;
		}
		public TBiDiMode BiDiMode
		{
			get
			{
				TBiDiMode Result = FBiDiMode;
				return Result;
			}
			set
			{
				SetBiDiMode(value);
			}
		}
		public bool stored_BiDiMode()
		{
			bool Result = IsBiDiModeStored();
			return Result;
		}
		[System.ComponentModel.Browsable(false)]
		public TRect BoundsRect
		{
			get
			{
				TRect Result = GetBoundsRect();
				return Result;
			}
			[param: In]
			set
			{
				SetBoundsRect(value);
			}
		}
		public int ClientHeight
		{
			get
			{
				int Result = GetClientHeight();
				return Result;
			}
			set
			{
				SetClientHeight(value);
			}
		}
		/// <summary>
		/// Client sizes are never streamed; the bounds carry them.
		/// </summary>
		public bool stored_ClientHeight()
		{
			bool Result = false;
			return Result;
		}
		[System.ComponentModel.Browsable(false)]
		public TPoint ClientOrigin
		{
			get
			{
				TPoint Result = GetClientOrigin();
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TRect ClientRect
		{
			get
			{
				TRect Result = GetClientRect();
				return Result;
			}
		}
		public int ClientWidth
		{
			get
			{
				int Result = GetClientWidth();
				return Result;
			}
			set
			{
				SetClientWidth(value);
			}
		}
		public bool stored_ClientWidth()
		{
			bool Result = false;
			return Result;
		}
		public TColor Color
		{
			get
			{
				TColor Result = FColor;
				return Result;
			}
			set
			{
				SetColor(value);
			}
		}
		public bool stored_Color()
		{
			bool Result = IsColorStored();
			return Result;
		}
		[System.ComponentModel.Browsable(false)]
		public TSizeConstraints Constraints
		{
			get
			{
				TSizeConstraints Result = FConstraints;
				return Result;
			}
			[param: In]
			set
			{
				SetConstraints(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TControlState ControlState
		{
			get
			{
				TControlState Result = FControlState;
				return Result;
			}
			set
			{
				FControlState = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TControlStyle ControlStyle
		{
			get
			{
				TControlStyle Result = FControlStyle;
				return Result;
			}
			set
			{
				FControlStyle = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TDockOrientation DockOrientation
		{
			get
			{
				TDockOrientation Result = FDockOrientation;
				return Result;
			}
			set
			{
				FDockOrientation = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public int ExplicitLeft
		{
			get
			{
				int Result = FExplicitLeft;
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public int ExplicitTop
		{
			get
			{
				int Result = FExplicitTop;
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public int ExplicitWidth
		{
			get
			{
				int Result = FExplicitWidth;
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public int ExplicitHeight
		{
			get
			{
				int Result = FExplicitHeight;
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool Floating
		{
			get
			{
				bool Result = GetFloating();
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TWinControl.WinControlFactory FloatingDockSiteClass
		{
			get
			{
				TWinControl.WinControlFactory Result = GetFloatingDockSiteClass();
				return Result;
			}
			set
			{
				FFloatingDockSiteClass = value;
			}
		}
		public TFont Font
		{
			get
			{
				TFont Result = GetFont();
				return Result;
			}
			set
			{
				SetFont(value);
			}
		}
		public bool stored_Font()
		{
			bool Result = IsFontStored();
			return Result;
		}
		[System.ComponentModel.Browsable(false)]
		public TWinControl HostDockSite
		{
			get
			{
				TWinControl Result = FHostDockSite;
				return Result;
			}
			set
			{
				SetHostDockSite(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public int LRDockWidth
		{
			get
			{
				int Result = GetLRDockWidth();
				return Result;
			}
			set
			{
				FLRDockWidth = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TWinControl Parent
		{
			get
			{
				TWinControl Result = GetParent();
				return Result;
			}
			set
			{
				SetParent(value);
			}
		}
		public bool ShowHint
		{
			get
			{
				bool Result = FShowHint;
				return Result;
			}
			set
			{
				SetShowHint(value);
			}
		}
		public bool stored_ShowHint()
		{
			bool Result = IsShowHintStored();
			return Result;
		}
		[System.ComponentModel.Browsable(false)]
		public int TBDockHeight
		{
			get
			{
				int Result = GetTBDockHeight();
				return Result;
			}
			set
			{
				FTBDockHeight = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public int UndockHeight
		{
			get
			{
				int Result = GetUndockHeight();
				return Result;
			}
			set
			{
				FUndockHeight = value;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public int UndockWidth
		{
			get
			{
				int Result = GetUndockWidth();
				return Result;
			}
			set
			{
				FUndockWidth = value;
			}
		}
		public bool Visible
		{
			get
			{
				bool Result = FVisible;
				return Result;
			}
			set
			{
				SetVisible(value);
			}
		}
		public bool stored_Visible()
		{
			bool Result = IsVisibleStored();
			return Result;
		}
		/// <summary>
		/// Synchronized on the instance, like the event accessors.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TWndMethod get_WindowProc()
		{
			TWndMethod Result = FWindowProc;
			return Result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_WindowProc(TWndMethod Value)
		{
			FWindowProc = Value;
		}
		/// <summary>
		/// Adding replaces the window procedure; removing the current one sets it to null, and
		/// RestoreWndProc puts WndProc back.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public event TWndMethod WindowProc
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_WindowProc(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_WindowProc() == value)
					set_WindowProc(null);
			}
		}
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public bool AlignWithMargins
		{
			get
			{
				bool Result = GetAlignWithMargins();
				return Result;
			}
			set
			{
				SetAlignWithMargins(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public int Left
		{
			get
			{
				int Result = FLeft;
				return Result;
			}
			set
			{
				SetLeft(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public int Top
		{
			get
			{
				int Result = FTop;
				return Result;
			}
			set
			{
				SetTop(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public int Width
		{
			get
			{
				int Result = FWidth;
				return Result;
			}
			set
			{
				SetWidth(value);
			}
		}
		[System.ComponentModel.Browsable(true)]
		public int Height
		{
			get
			{
				int Result = FHeight;
				return Result;
			}
			set
			{
				SetHeight(value);
			}
		}
		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public TCursor Cursor
		{
			get
			{
				TCursor Result = FCursor;
				return Result;
			}
			set
			{
				SetCursor(value);
			}
		}
		public string Hint
		{
			get
			{
				string Result = FHint;
				return Result;
			}
			set
			{
				FHint = value;
			}
		}
		public bool stored_Hint()
		{
			bool Result = IsHintStored();
			return Result;
		}
		[System.ComponentModel.DefaultValue((short)1)]
		[System.ComponentModel.Browsable(true)]
		public THelpType HelpType
		{
			get
			{
				THelpType Result = FHelpType;
				return Result;
			}
			set
			{
				FHelpType = value;
			}
		}
		public string HelpKeyword
		{
			get
			{
				string Result = FHelpKeyword;
				return Result;
			}
			[param: In]
			set
			{
				SetHelpKeyword(value);
			}
		}
		public bool stored_HelpKeyword()
		{
			bool Result = IsHelpContextStored();
			return Result;
		}
		public THelpContext HelpContext
		{
			get
			{
				THelpContext Result = FHelpContext;
				return Result;
			}
			[param: In]
			set
			{
				SetHelpContext(value);
			}
		}
		public bool stored_HelpContext()
		{
			bool Result = IsHelpContextStored();
			return Result;
		}
		[System.ComponentModel.Browsable(true)]
		public TMargins Margins
		{
			get
			{
				TMargins Result = FMargins;
				return Result;
			}
			[param: In]
			set
			{
				SetMargins(value);
			}
		}
		/// <summary>
		/// Component plumbing passed to TComponentHelper, TPersistentHelper and TObjectHelper. The
		/// IComponentHooks and IPersistent implementations call back into the virtual methods, so
		/// descendants can override them.
		/// </summary>
		[return: TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}
		public string Name
		{
			[return: TComponentName]
			get
			{
				string Result = GetName();
				return Result;
			}
			[param: In]
			[param: TComponentName]
			set
			{
				SetName(value);
			}
		}
		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}
		[return: Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}
		[System.ComponentModel.Browsable(true)]
		[Variant]
		public object Tag
		{
			[return: Variant]
			get
			{
				object Result = GetTag();
				return Result;
			}
			[param: Variant]
			set
			{
				SetTag(value);
			}
		}
		protected internal void SetTag([Variant]object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}
		protected internal void ChangeName([In][TComponentName]string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}
		public virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		void IComponentHooks.GetChildren(TGetChildProc Proc, Component Root)
		{
			this.GetChildren(Proc, Root);
		}
		protected internal virtual Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}
		Component IComponentHooks.GetChildOwner()
		{
			return this.GetChildOwner();
		}
		protected internal virtual Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}
		Component IComponentHooks.GetChildParent()
		{
			return this.GetChildParent();
		}
		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}
		MarshalByRefObject IPersistent.GetOwner()
		{
			return this.GetOwner();
		}
		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}
		protected internal void HandleDisposed(object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}
		void IComponentHooks.PaletteCreated()
		{
			this.PaletteCreated();
		}
		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}
		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)]bool SetChildren)
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this, Value);
		}
		protected internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		}
		protected internal virtual void SetChildOrder(Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}
		void IComponentHooks.SetChildOrder(Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}
		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}
		void IComponentHooks.Updating()
		{
			this.Updating();
		}
		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}
		void IComponentHooks.Updated()
		{
			this.Updated();
		}
		protected internal virtual void ValidateRename(Component AComponent, [In]string CurName, [In]string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		void IComponentHooks.ValidateRename(Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}
		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		void IComponentHooks.ValidateContainer(Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}
		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		void IComponentHooks.ValidateInsert(Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}
		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}
		void IComponentHooks.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}
		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}
		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}
		public virtual bool ExecuteAction(TBasicAction Action)
		{
			return TComponentHelper.ExecuteAction(this, Action);
		}
		public Component FindComponent([In]string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}
		public void FreeNotification(Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}
		public void RemoveFreeNotification(Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		public TComponentEnumerator GetEnumerator()
		{
			return TComponentHelper.GetEnumerator(this);
		}
		public virtual string GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		}
		public void InsertComponent(Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}
		public void RemoveComponent(Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}
		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		public virtual bool UpdateAction(TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this, Action);
		}
		public bool IsImplementorOf([In][IInterface]object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}
		public bool ReferenceInterface([In][IInterface]object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		/// <summary>
		/// The static forms act on any component instance.
		/// </summary>
		public static void ChangeComponentName(Component Instance, [In]string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}
		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(Borland.Delphi.ClassReference))]
		public Borland.Delphi.ClassReference ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType(this);
		}
		[TMethod(4u)]
		public static string ClassName(TControl.ControlClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName(Self);
		}
		[TMethod(4u)]
		public static bool ClassNameIs(TControl.ControlClass Self, [In]string Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4u)]
		[return: TAliasType(typeof(Borland.Delphi.ClassReference))]
		public static Borland.Delphi.ClassReference ClassParent(TControl.ControlClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
		}
		[TMethod(4u)]
		public static Type ClassInfo(TControl.ControlClass Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4u)]
		public static bool InheritsFrom(TControl.ControlClass Self, Borland.Delphi.ClassReference AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TControl.ControlClass Self, [In]string AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4u)]
		public static string MethodName(TControl.ControlClass Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In]string AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Makes the Controls class constructor run first, so its shared state, such as AnchorAlign
		/// and the drag globals, exists before any control uses it.
		/// </summary>
		static TControl()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
		}
		// Every message of the control passes here: the parent form sees the keys first, mouse messages
		// start automatic drags and show hints, then the message goes to its [MessageMethod] handler.
		// (No designer runs here, so no message goes to one.)
		protected internal virtual void WndProc(ref TMessage Message)
		{
			// WM_KEYFIRST..WM_KEYLAST
			if ((Message.Msg >= 256) && (Message.Msg <= 264))
			{
				// Key messages go to the parent form first; when WantChildKey claims one, the
				// control never sees it.
				TCustomForm Form = Forms.GetParentForm(this, true);
				if ((Form != null) && Form.WantChildKey(this, ref Message))
					return;
			}
			// WM_MOUSEFIRST..WM_MOUSELAST
			else if ((Message.Msg >= 512) && (Message.Msg <= 522))
			{
				// Without csDoubleClicks, a double click becomes a plain press: the offset between
				// the double-click and button-down codes is subtracted, so WM_RBUTTONDBLCLK
				// becomes WM_RBUTTONDOWN.
				if ((ControlStyle & TControlStyle.csDoubleClicks) == 0)
				{
					switch (Message.Msg)
					{
						case Messages.WM_LBUTTONDBLCLK:
						case Messages.WM_RBUTTONDBLCLK:
						case Messages.WM_MBUTTONDBLCLK:
							Message.Msg = Message.Msg - (Messages.WM_LBUTTONDBLCLK - Messages.WM_LBUTTONDOWN);
							break;
					}
				}
				switch (Message.Msg)
				{
					case Messages.WM_MOUSEMOVE:
						// Mouse moves feed the application's hint handling.
						Forms.Application.HintMouseMessage(this, ref Message);
						break;
					case Messages.WM_LBUTTONDOWN:
					case Messages.WM_LBUTTONDBLCLK:
						// In automatic drag mode a left press starts a drag and the message goes
						// no further, so no MouseDown or click follows.
						if (FDragMode == TDragMode.dmAutomatic)
						{
							BeginAutoDrag();
							return;
						}
						// csLButtonDown tracks the pressed button for WMCancelMode and BeginDrag.
						FControlState |= TControlState.csLButtonDown;
						break;
					case Messages.WM_LBUTTONUP:
						FControlState &= ~TControlState.csLButtonDown;
						break;
				}
			}
			else if (Message.Msg == Controls.CM_VISIBLECHANGED)
				SendDockNotification((uint)Message.Msg, Message.WParam, Message.LParam);
			// Dispatch finds the MessageMethod handler for the message number; the message is
			// boxed for the call and unboxed afterwards.
			object Msg = Message;
			Dispatch(ref Msg);
			Message = Msg as TMessage;
		}
		void IControl.WndProc(ref TMessage Msg)
		{
			this.WndProc(ref Msg);
		}
		/// <summary>
		/// Interface views of DragMode and MouseCapture, using the same accessors.
		/// </summary>
		TDragMode IControl.DragMode
		{
			get { return this.GetDragMode(); }
			set { this.SetDragMode(value); }
		}
		bool IControl.MouseCapture
		{
			get { return this.GetMouseCapture(); }
			set { this.SetMouseCapture(value); }
		}
		// Moves the control onto NewDockSite (nil: no site; NullDockSite: undocked) at ARect.
		public virtual void Dock(TWinControl NewDockSite, TRect ARect)
		{
			// The dock client lists change only when the host actually changes: the control leaves
			// the old host's list and joins the list of a real new host.
			if ( !object.Equals(HostDockSite, NewDockSite) )
			{
				if ((FHostDockSite != null) && (FHostDockSite.FDockClients != null))
					FHostDockSite.FDockClients.Remove(this);
				if ((NewDockSite != null) && !object.Equals(NewDockSite, Controls.NullDockSite) && (NewDockSite.FDockClients != null))
					NewDockSite.FDockClients.Add(this);
			}
			// csDocking marks the whole operation, so WMWindowPosChanged does not record dock
			// sizes for the moves it makes; the finally block clears it even on failure.
			FControlState |= TControlState.csDocking;
			try
			{
				// Docking to NullDockSite leaves parent and bounds as they are.
				if ( !object.Equals(NewDockSite, Controls.NullDockSite) )
					DoDock(NewDockSite, ref ARect);
				// The new host is stored in the field before DoAddDockClient runs, and the
				// previous host is told of the removal last.
				if ( !object.Equals(FHostDockSite, NewDockSite) )
				{
					TWinControl PrevDockSite = FHostDockSite;
					if ( !object.Equals(NewDockSite, Controls.NullDockSite) )
					{
						FHostDockSite = NewDockSite;
						if (NewDockSite != null)
							NewDockSite.DoAddDockClient(this, ARect);
					}
					else
						FHostDockSite = null;
					if (PrevDockSite != null)
						PrevDockSite.DoRemoveDockClient(this);
				}
			}
			finally
			{
				FControlState &= ~TControlState.csDocking;
			}
		}
		/// <summary>
		/// Any edit to the font means it is no longer inherited and no longer the desktop font. A
		/// change of height sets sfFont so that ChangeScale scales the font during loading, and
		/// FFontHeight records the new height; CM_FONTCHANGED then leads to a repaint.
		/// </summary>
		internal void FontChanged(object Sender)
		{
			FParentFont = false;
			FDesktopFont = false;
			if (Font.Height != FFontHeight)
			{
				FScalingFlags |= TScalingFlags.sfFont;
				FFontHeight = Font.Height;
			}
			this.Perform(Controls.CM_FONTCHANGED, 0, 0);
		}
		/// <summary>
		/// Null frees the link and clears csActionClient. Otherwise the link is created on first
		/// use from GetActionLinkClass, pointed at the action and hooked to DoActionChange, and the
		/// action's values are applied, with the defaults check while the action is still loading.
		/// FreeNotification lets Notification drop the action when it is freed.
		/// </summary>
		protected internal virtual void SetAction(TBasicAction Value)
		{
			if (Value == null)
			{
				if (FActionLink != null)
					FActionLink.Free();
				FActionLink = null;
				FControlStyle &= ~TControlStyle.csActionClient;
			}
			else
			{
				FControlStyle |= TControlStyle.csActionClient;
				if (FActionLink == null)
					FActionLink = GetActionLinkClass().CreateInstance(this) as TControlActionLink;
				FActionLink.Action = Value;
				FActionLink.OnChange = new TNotifyEvent(DoActionChange);
				ActionChange(Value, (TComponentHelper.get_ComponentState(Value) & TComponentState.csLoading) != 0);
				Value.FreeNotification(this);
			}
		}
		/// <summary>
		/// Toggles csAlignWithMargins and realigns, but only on a real change.
		/// </summary>
		internal void SetAlignWithMargins(bool Value)
		{
			if (GetAlignWithMargins() != Value)
			{
				if (Value)
					FControlStyle |= TControlStyle.csAlignWithMargins;
				else
					FControlStyle &= ~TControlStyle.csAlignWithMargins;
				RequestAlign();
			}
		}
		// Where the dragged control would go: its undocked size at the mouse, or what the target's dock manager says.
		protected internal virtual void PositionDockRect(TDragDockObject DragDockObject)
		{
			TWinControl Target = DragDockObject.DragTarget as TWinControl;
			if ((Target == null) || !Target.UseDockManager)
			{
				int NewWidth = DragDockObject.Control.UndockWidth;
				int NewHeight = DragDockObject.Control.UndockHeight;
				TRect R;
				// The mouse delta is multiplied by the size, so it acts as the fraction of the
				// frame that lies left of and above the grab point, which keeps that point under
				// the cursor. Example: UndockWidth 200, MouseDeltaX 0.25 and DragPos.X 500 give
				// Left 450.
				R.Left = (int)System.Math.Round(DragDockObject.DragPos.X - NewWidth * DragDockObject.MouseDeltaX);
				R.Top = (int)System.Math.Round(DragDockObject.DragPos.Y - NewHeight * DragDockObject.MouseDeltaY);
				R.Right = R.Left + NewWidth;
				R.Bottom = R.Top + NewHeight;
				DragDockObject.DockRect = R;
				DragDockObject.AdjustDockRect(DragDockObject.DockRect);
			}
			else
			{
				TRect R;
				// Starts from the target window's screen rectangle, which the dock manager may
				// then adjust for the drop control and side.
				Windows.GetWindowRect(Target.Handle, out R);
				if (Target.DockManager != null)
					Target.DockManager.PositionDockRect(DragDockObject.Control, DragDockObject.DropOnControl, DragDockObject.DropAlign, ref R);
				DragDockObject.DockRect = R;
			}
		}
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class ControlClass : Borland.Delphi.ClassReference
		{
			// The class reference of TControl.
			public static ControlClass Instance;
			/// <summary>
			/// The class reference records the runtime type it creates.
			/// </summary>
			public ControlClass()
				: base()
			{
				FInstanceTypeHandle = typeof(TControl).TypeHandle;
			}
			/// <summary>
			/// Creates the shared Instance and then makes sure TControl's own static constructor
			/// has run.
			/// </summary>
			static ControlClass()
			{
				Instance = new TControl.ControlClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TControl).TypeHandle);
			}
			/// <summary>
			/// Creates a TControl with the given owner.
			/// </summary>
			public virtual object CreateInstance(Component AOwner)
			{
				object Result = new TControl(AOwner);
				return Result;
			}
			protected internal virtual void UpdateRegistry(bool Register, [In]string ClassID, [In]string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
		/// <summary>
		/// True when a visible opaque sibling earlier in the parent's list, and so below this
		/// control, covers the whole rectangle; an intersection equal to the rectangle shows full
		/// cover. Siblings are checked from the nearest one down to index 0, and a control at index
		/// 0 has none and gets false.
		/// </summary>
		private static bool RedrawOnlyDirectParent([In]ref RectHolder b, [In]TControl Self)
		{
			TList AllSiblings;
			int I;
			TControl SiblingControl;
			AllSiblings = Self.FParent.FControls;
			I = AllSiblings.IndexOf(Self);
			if (I > 0)
			{
				do{
					I--;
					SiblingControl = AllSiblings.get_Items(I) as TControl;
					if (SiblingControl.Visible && ((SiblingControl.ControlStyle & TControlStyle.csOpaque) != 0))
					{
						TRect IR;
						Types.IntersectRect(out IR, b.Rect, SiblingControl.BoundsRect);
						if (Types.EqualRect(IR, b.Rect))
							return true;
					}
				}while(I > 0);
			}
			return false;
		}
		/// <summary>
		/// In an inherited form IsControl is written when it differs from the ancestor's value;
		/// with no ancestor, only when it is true.
		/// </summary>
		private static bool DoWriteIsControl([In]TControl Self, [In]ref ComponentFilerWriter b)
		{
			bool Result;
			if (b.Filer.Ancestor != null)
				Result = (b.Filer.Ancestor as TControl).IsControl != Self.IsControl;
			else
				Result = Self.IsControl;
			return Result;
		}
		/// <summary>
		/// Decides whether an explicit bound is streamed. With an ancestor, it is written when it
		/// differs from the ancestor's. Without one, it is written when alignment or anchoring lets
		/// the current value differ from the explicit one and it actually does: for Left, an Align
		/// or a missing akLeft; for Width, an Align or both horizontal anchors. Example: Align
		/// alTop, ExplicitWidth 120 and Width 400 write ExplicitWidth 120.
		/// </summary>
		private static bool test([In]TControl Self, [In]ref ComponentFilerWriter b, ExplicitDimension Dim)
		{
			bool Result;
			switch(Dim)
			{
				case ExplicitDimension.edLeft :
					Result = ((b.Filer.Ancestor != null) && ((b.Filer.Ancestor as TControl).ExplicitLeft != Self.FExplicitLeft))
						|| ((b.Filer.Ancestor == null) && ((Self.Align != TAlign.alNone) || ((Self.Anchors & TAnchors.akLeft) == 0)) && (Self.FExplicitLeft != Self.FLeft));
					break;
				case ExplicitDimension.edTop :
					Result = ((b.Filer.Ancestor != null) && ((b.Filer.Ancestor as TControl).ExplicitTop != Self.FExplicitTop))
						|| ((b.Filer.Ancestor == null) && ((Self.Align != TAlign.alNone) || ((Self.Anchors & TAnchors.akTop) == 0)) && (Self.FExplicitTop != Self.FTop));
					break;
				case ExplicitDimension.edWidth :
					Result = ((b.Filer.Ancestor != null) && ((b.Filer.Ancestor as TControl).ExplicitWidth != Self.FExplicitWidth))
						|| ((b.Filer.Ancestor == null) && ((Self.Align != TAlign.alNone) || ((Self.Anchors & (TAnchors.akLeft | TAnchors.akRight)) == (TAnchors.akLeft | TAnchors.akRight))) && (Self.FExplicitWidth != Self.FWidth));
					break;
				case ExplicitDimension.edHeight :
					Result = ((b.Filer.Ancestor != null) && ((b.Filer.Ancestor as TControl).ExplicitHeight != Self.FExplicitHeight))
						|| ((b.Filer.Ancestor == null) && ((Self.Align != TAlign.alNone) || ((Self.Anchors & (TAnchors.akTop | TAnchors.akBottom)) == (TAnchors.akTop | TAnchors.akBottom))) &&
						(Self.FExplicitHeight != Self.FHeight));
					break;
				default :
					Result = false;
					break;
			}
			return Result;
		}
		/// <summary>
		/// Moves the floating parent so that this control's screen position matches the dock
		/// rectangle; the parent keeps its offset to the control and changes by the difference in
		/// size. Example: parent Left 100, control at screen X 110, dock rectangle left 300 and
		/// width 200, parent width 220 and control width 200 give parent Left 290 and width 220.
		/// </summary>
		private static void SetLocalRect([In]ref FloatContext b, [In]TControl Self)
		{
			TPoint ClientOfParentPoint;
			TRect DeltaOffset;
			ClientOfParentPoint = Self.Parent.ClientToScreen(Types.Point(Self.Left, Self.Top));
			DeltaOffset = b.DockSource.DockRect;
			Self.Parent.BoundsRect = TRect.Bounds(DeltaOffset.Left + Self.Parent.Left - ClientOfParentPoint.X, 
				DeltaOffset.Top + Self.Parent.Top - ClientOfParentPoint.Y, DeltaOffset.Right - DeltaOffset.Left + Self.Parent.Width - Self.Width, 
				DeltaOffset.Bottom - DeltaOffset.Top + Self.Parent.Height - Self.Height);
		}
		/// <summary>
		/// Returns the index, not the value, of the smallest entry; the first index wins ties, and
		/// a null, empty or one-element array gives 0. Example: {30, 70, 10, 40} gives 2.
		/// </summary>
		private static int MinIntValue([In]params double[] Data)
		{
			int Result;
			int I;
			int X;
			Result = 0;
			X = ((Data != null) ? Data.Length : 0) - 1;
			I = 1;
			if (X >= I)
			{
				X = X + 1;
				do {
					if (Data[I] < Data[Result])
						Result = I;
					I++;
				}while (I != X);
			}
			return Result;
		}
	}

	// The frame of InvalidateControl: the rectangle to redraw.
	internal struct RectHolder
	{
		public TRect Rect;
	}

	// The frame of DefineProperties: the filer the properties are defined with.
	internal struct ComponentFilerWriter
	{
		public TFiler Filer;
	}

	// The explicit bound a stream keeps beside Left, Top, Width and Height.
	internal enum ExplicitDimension
	{
		edLeft,
		edTop,
		edWidth,
		edHeight
	}

	// The frame of FloatControl: the dock object of the control set floating.
	internal struct FloatContext
	{
		public TDragDockObject DockSource;
	}
}
