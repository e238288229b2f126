/*
 * Implements the form-level behaviour of a VCL top-level window: CreateParams, GetBorderStyles and
 * GetBorderIconStyles turn BorderStyle, BorderIcons, FormStyle, PopupMode, Position and
 * WindowState into window and class styles. Later changes are pushed onto a live handle through
 * GetWindowLong/SetWindowLong or by recreating the window. An MDI frame creates an MDICLIENT child
 * in CreateWnd, subclasses it with ClientWndProc and sends default processing through
 * DefFrameProc. Focus is tracked together with the global Screen object, whose form lists
 * SetFocusedControl reorders while it walks the parent chain sending enter and exit messages.
 * Popup owner links in FPopupChildren and FRecreateChildren let DestroyHandle tear child forms
 * down and CreateWnd rebuild them. ShowModal runs its own message loop until ModalResult is
 * non-zero, and ReadState rescales streamed layouts by the stored text height.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{

	[TUnitName("Borland.Vcl.Forms")]
	public partial class TCustomForm : TScrollingWinControl, IMDIForm, IServiceProvider
	{
		/// <summary>
		/// Written only by SetActive, which WMActivate and WMMDIActivate call; the public Active
		/// property exposes it read-only, and SetFocus and FocusControl test it to skip refocusing
		/// a form that is already active.
		/// </summary>
		internal bool FActive;
		/// <summary>
		/// The control that should hold focus when the form is active. SetActiveControl validates a
		/// new value, SetFocusedControl writes it directly, and it is null when the form itself has
		/// focus.
		/// </summary>
		internal TWinControl FActiveControl;
		/// <summary>
		/// When set, SetActive sends it message 45099 with 1 or 0 on every activation change, and
		/// SetFocusedControl sends it 45098 when focus moves to some other control.
		/// </summary>
		internal TWinControl FActiveOleControl;
		internal bool FAlphaBlend;
		internal byte FAlphaBlendValue;
		internal TBorderIcons FBorderIcons;
		internal TFormBorderStyle FBorderStyle;
		/// <summary>
		/// Created in the constructor and bound to this form; PaintWindow attaches a device context
		/// only for the duration of one paint, and CMColorChanged and CMFontChanged keep its brush
		/// and font in step with the form. Dispose frees it.
		/// </summary>
		internal TControlCanvas FCanvas;
		/// <summary>
		/// Non-null only after CreateWnd built an MDI client for an fsMDIForm; GetClientHandle maps
		/// null to 0, and every MDI path checks ClientHandle != 0 before talking to the client.
		/// </summary>
		internal THwndWrapper FClientHandle;
		/// <summary>
		/// Streaming temporary: SetClientHeight stores here while csReadingState is set, and
		/// ReadState scales the value and applies it once base reading has finished. Zero means no
		/// client height was read.
		/// </summary>
		internal int FClientHeight;
		/// <summary>
		/// Streaming temporary like FClientHeight: SetClientWidth parks the value here during
		/// reading, and ReadState applies it only when it is greater than zero.
		/// </summary>
		internal int FClientWidth;
		/// <summary>
		/// The MDI client's previous window procedure, returned by SetWindowLong when CreateWnd
		/// installs ClientWndProc; CallDefClientProc forwards every client message that
		/// ClientWndProc does not finish itself.
		/// </summary>
		internal IntPtr FDefClientProc;
		internal TDefaultMonitor FDefaultMonitor;
		/// <summary>
		/// Non-null only while a form designer is attached. Painting, focus, notification, renaming
		/// and GetService all defer to it, and SetWindowFocus and SetFocusedControl behave
		/// differently when it is set.
		/// </summary>
		internal IDesignerHook FDesigner;
		internal bool FDropTarget;
		/// <summary>
		/// The innermost control that has been sent the enter message. SetFocusedControl walks from
		/// here up to the common ancestor and back down to the new control; DefocusControl moves it
		/// to the parent when a containing control is being removed.
		/// </summary>
		internal TWinControl FFocusedControl;
		/// <summary>
		/// Bit set tested throughout: fsModal marks a running ShowModal, fsCreating brackets
		/// reading the form's view, fsVisible makes DoCreate show the form, fsCreatedMDIChild
		/// changes how the window is destroyed.
		/// </summary>
		internal TFormState FFormState;
		internal TFormStyle FFormStyle;
		internal string FHelpFile;
		internal TIcon FIcon;
		internal bool FInCMParentBiDiModeChanged;
		/// <summary>
		/// The owner chosen by CreateParams when that owner is a VCL form; CreateParams also adds
		/// this form to the owner's PopupChildren. At most one of this and FInternalPopupParentWnd
		/// is set at a time.
		/// </summary>
		internal TCustomForm FInternalPopupParent;
		/// <summary>
		/// The raw owner window when the owner is not a VCL form, set by CreateParams or
		/// RecreateAsPopup. SetPopupMode and SetPopupParent clear both owner fields so the next
		/// CreateParams chooses again.
		/// </summary>
		internal uint FInternalPopupParentWnd;
		internal bool FKeyPreview;
		internal TMainMenu FMenu;
		/// <summary>
		/// Zero while a modal form runs; ShowModal's loop keeps calling CloseModal until a non-zero
		/// value survives, and CloseModal resets it to 0 when closing is refused.
		/// </summary>
		internal TModalResult FModalResult;
		internal TMenuItem FObjectMenuItem;
		internal IOleForm FOleForm;
		internal TNotifyEvent FOnActivate;
		internal TCloseEvent FOnClose;
		internal TCloseQueryEvent FOnCloseQuery;
		internal TNotifyEvent FOnCreate;
		internal TNotifyEvent FOnDeactivate;
		internal TNotifyEvent FOnDestroy;
		internal THelpEvent FOnHelp;
		internal TNotifyEvent FOnHide;
		internal TNotifyEvent FOnPaint;
		internal TShortCutEvent FOnShortCut;
		internal TNotifyEvent FOnShow;
		/// <summary>
		/// The design-time pixels per inch. Zero means the form is not scaled (GetScaled), and
		/// GetPixelsPerInch then reports Screen's value instead of zero.
		/// </summary>
		internal int FPixelsPerInch;
		/// <summary>
		/// Forms whose window is owned by this form's window; created lazily by GetPopupChildren
		/// and filled by the children's own CreateParams. Notification removes entries when a child
		/// is freed.
		/// </summary>
		internal TList FPopupChildren;
		internal TPopupMode FPopupMode;
		internal TCustomForm FPopupParent;
		/// <summary>
		/// Entries appended by CMPopupHwndDestroy, one per destroyed popup registered with this
		/// form; CreateWnd sends each control window its ID and the new handle, then empties the
		/// array.
		/// </summary>
		internal TPopupWnd[] FPopupWnds;
		internal TPosition FPosition;
		internal TPrintScale FPrintScale;
		/// <summary>
		/// Popup children that still had handles when this form's window was destroyed; CreateWnd
		/// calls UpdateControlState on each to rebuild them under the new window, then clears the
		/// list.
		/// </summary>
		internal TList FRecreateChildren;
		/// <summary>
		/// Border style kept while the form is docked: DoDock writes bsNone into FBorderStyle on
		/// docking and restores this value when the form is undocked.
		/// </summary>
		internal TFormBorderStyle FSavedBorderStyle;
		internal bool FScreenSnap;
		/// <summary>
		/// Records the iconic or zoomed state when the show-window message arrives with status 1
		/// and replays it once on status 3; saIgnore means nothing is pending.
		/// </summary>
		internal TShowAction FShowAction;
		/// <summary>
		/// Distance in pixels within which Snap pulls a window edge onto the monitor's work area;
		/// the constructor sets 10.
		/// </summary>
		internal int FSnapBuffer;
		/// <summary>
		/// Height of "0" in the form font as read from the stream; ReadState compares it with the
		/// current height and scales the layout by the ratio when they differ.
		/// </summary>
		internal int FTextHeight;
		internal TTileMode FTileMode;
		internal bool FTransparentColor;
		internal TColor FTransparentColorValue;
		internal TMenuItem FWindowMenu;
		internal TWindowState FWindowState;
		/// <summary>
		/// WMGetMinMaxInfo copies Constraints into the min/max track sizes only while this is true.
		/// </summary>
		internal bool FSizeChanging;

		/// <summary>
		/// Only acts for an MDI frame whose client exists. It sends the frame menu and Window menu
		/// handles (0 when either is absent) to the client as message 560, then redraws the frame's
		/// menu bar only if the menu shown before the send differs from the new one.
		/// </summary>
		internal void RefreshMDIMenu()
		{
			UInt32 VClientMenu;
			UInt32 VWindowMenu;
			Boolean MenuChange;
			if ((((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIForm) && (((TCustomForm)(this)).ClientHandle != 0u))
			{
				VClientMenu = 0u;
				if (((TCustomForm)(this)).Menu != null)
					VClientMenu = ((TCustomForm)(this)).Menu.Handle;
				VWindowMenu = 0u;
				if (((TCustomForm)(this)).WindowMenu != null)
					VWindowMenu = ((TCustomForm)(this)).WindowMenu.Handle;
				// Captured before the send, so the comparison is against the menu that was in
				// place beforehand and an unchanged menu costs no redraw.
				MenuChange = !(Windows.GetMenu(((TCustomForm)(this)).Handle) == VClientMenu);
				Forms.SendMessage(((TCustomForm)(this)).ClientHandle, 560u, (Int32)(VClientMenu), (Int32)(VWindowMenu));
				if (MenuChange)
					Windows.DrawMenuBar(((TCustomForm)(this)).Handle);
			}
		}

		/// <summary>
		/// Window procedure installed on the MDI client by CreateWnd. It finishes erase and paint
		/// itself, adjusts hit testing and message 63 after default processing, and hands every
		/// other message to the client's original procedure.
		/// </summary>
		internal void ClientWndProc(ref TMessage Message)
		{
			UInt32 DC;
			tagPAINTSTRUCT PS = default(tagPAINTSTRUCT);
			TWMEraseBkgnd Erase;
			TWMPaint MsgPaint;
			TRect ClientRect;
			TRect R;
			PS.__Initialize__();
			switch (Message.Msg)
			{
				// Fills the form's own client rectangle with the form brush, then, for an MDI
				// frame, the client window's rectangle too; a Result of 1 reports the background
				// as erased so nothing else paints it.
				case Borland.Vcl.Units.Messages.WM_ERASEBKGND:
					Erase = new TWMEraseBkgnd(Message);
					R = ((TCustomForm)(this)).ClientRect;
					Windows.FillRect(Erase.DC, ref R, ((TCustomForm)(this)).Brush.Handle);
					if ((((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIForm) && (((TCustomForm)(this)).ClientHandle != 0u))
					{
						Windows.GetClientRect(((TCustomForm)(this)).ClientHandle, out ClientRect);
						Windows.FillRect(Erase.DC, ref ClientRect, ((TCustomForm)(this)).Brush.Handle);
					}
					Message.Result = 1;
					break;
				// Default processing runs first; afterwards an MDI frame shows the client edge
				// unless some MDI child is maximized, since the second argument is false only when
				// children exist and one of them is maximized.
				case 63:
					CallDefClientProc(this, ref Message);
					if (((TCustomForm)(this)).FFormStyle == TFormStyle.fsMDIForm)
						Forms.ShowMDIClientEdge((Int32)(((TCustomForm)(this)).ClientHandle),
							!(((TCustomForm)(this)).MDIChildCount != 0 && IsMDIChildMaximized(this)));
					break;
				// When the message carries no DC, the handler opens its own BeginPaint on the
				// client window and shifts the DC origin so PaintHandler draws in form
				// coordinates. Example: a client whose top-left lies at (0, 30) in the form gets
				// its origin moved by (0, -30).
				case Borland.Vcl.Units.Messages.WM_PAINT:
					MsgPaint = new TWMPaint(Message);
					DC = MsgPaint.DC;
					if (DC == 0u)
						MsgPaint.DC = Windows.BeginPaint(((TCustomForm)(this)).ClientHandle, out PS);
					try
					{
						if (DC == 0u)
						{
							Windows.GetWindowRect(((TCustomForm)(this)).ClientHandle, out R);
							R.TopLeft = ((TCustomForm)(this)).ScreenToClient(R.TopLeft);
							Borland.Vcl.Units.Controls.MoveWindowOrg(MsgPaint.DC, -R.Left, -R.Top);
						}
						((TCustomForm)(this)).PaintHandler(ref MsgPaint);
					}
					finally
					{
						// Only a DC obtained by BeginPaint above is released; a DC supplied by the
						// caller is left alone, and the finally block releases it even if
						// PaintHandler throws.
						if (DC == 0u)
							Windows.EndPaint(((TCustomForm)(this)).ClientHandle, ref PS);
					}
					break;
				// After default processing, a result of 1 is replaced by -1; every other result
				// passes through unchanged.
				case Borland.Vcl.Units.Messages.WM_NCHITTEST:
					CallDefClientProc(this, ref Message);
					if (Message.Result == 1)
						Message.Result = -1;
					break;
				default:
					CallDefClientProc(this, ref Message);
					break;
			}
		}

		internal TCanvas GetCanvas()
		{
			TCanvas Result = default(TCanvas);
			Result = ((TCustomForm)(this)).FCanvas;
			return Result;
		}

		/// <summary>
		/// Returns 0 rather than failing when no MDI client was created, which is what all
		/// ClientHandle != 0 tests rely on.
		/// </summary>
		internal UInt32 GetClientHandle()
		{
			UInt32 Result = 0u;
			if (((TCustomForm)(this)).FClientHandle != null)
				Result = ((TCustomForm)(this)).FClientHandle.Handle;
			else
				Result = 0u;
			return Result;
		}

		internal TFormStyle GetFormStyle()
		{
			TFormStyle Result = TFormStyle.fsNormal;
			Result = ((TCustomForm)(this)).FFormStyle;
			return Result;
		}

		TFormStyle IMDIForm.GetFormStyle()
		{
			return this.GetFormStyle();
		}

		/// <summary>
		/// Falls back to the application's icon whenever the form's own icon has no handle, so
		/// callers such as CreateWnd, WMPaint and WMQueryDragIcon never receive 0 just because the
		/// form icon is empty.
		/// </summary>
		internal UInt32 GetIconHandle()
		{
			UInt32 Result = 0u;
			Result = ((TCustomForm)(this)).FIcon.Handle;
			if (Result == 0u)
				Result = Forms.Application.GetIconHandle();
			return Result;
		}

		/// <summary>
		/// At design time inside a parent, the position is kept in the high 16 bits of DesignInfo
		/// and read back as a signed 16-bit value. Example: DesignInfo (100 &lt;&lt; 16) | 50 gives
		/// Left 100; high bits 0xFFFB give -5.
		/// </summary>
		internal Int32 GetLeft()
		{
			Int32 Result = (Int32)(0);
			if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) != 0 && ((TCustomForm)(this)).Parent != null)
				Result = (Int32)(Int16)((UInt32)(TComponentHelper.get_DesignInfo((Component)this) & -65536) >> 16);
			else
				Result = (Int32)(base.Left);
			return Result;
		}

		/// <summary>
		/// Looks the window's monitor up with MonitorFromWindow and raises the last Win32 error on
		/// a zero handle. The cached Screen list is searched first; on a miss the list is refreshed
		/// with GetMonitors and searched once more, and the result stays null if it is still
		/// absent.
		/// </summary>
		internal TMonitor GetMonitor()
		{
			TMonitor Result = default(TMonitor);
			Int32 Handle;
			Int32 I;
			Handle = MultiMon.MonitorFromWindow(((TCustomForm)(this)).Handle, 2u);
			if (Handle == 0)
				SysUtils.RaiseLastWin32Error();
			for (I = 0; I <= Forms.Screen.MonitorCount - 1; I++)
			{
				if (Forms.Screen.get_Monitors(I).Handle == Handle)
					return Forms.Screen.get_Monitors(I);
			}
			Forms.Screen.GetMonitors();
			for (I = 0; I <= Forms.Screen.MonitorCount - 1; I++)
			{
				if (Forms.Screen.get_Monitors(I).Handle == Handle)
				{
					Result = Forms.Screen.get_Monitors(I);
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// A stored zero means not scaled; the screen's current value is reported instead, which is
		/// what SetPixelsPerInch compares against and what WritePixelsPerInch streams.
		/// </summary>
		internal Int32 GetPixelsPerInch()
		{
			Int32 Result = (Int32)(0);
			Int32 i = (Int32)(((TCustomForm)(this)).FPixelsPerInch);
			if (i == 0)
				i = (Int32)(Forms.Screen.PixelsPerInch);
			Result = (Int32)(i);
			return Result;
		}

		/// <summary>
		/// Gets the popup children.
		/// </summary>
		/// <returns>Return the popup children.</returns>
		internal TList GetPopupChildren()
		{
			TList Result = default(TList);
			// The list is created on first access, so callers such as CreateParams and WMDestroy
			// can use it without a null check; code reading FPopupChildren directly must still
			// test for null.
			if (((TCustomForm)(this)).FPopupChildren == null)
				((TCustomForm)(this)).FPopupChildren = new TList();
			Result = ((TCustomForm)(this)).FPopupChildren;
			return Result;
		}

		/// <summary>
		/// Gets the popup parent.
		/// </summary>
		/// <returns>Return the popup parent.</returns>
		internal TCustomForm GetPopupParent()
		{
			TCustomForm Result = default(TCustomForm);
			Result = ((TCustomForm)(this)).FPopupParent;
			return Result;
		}

		/// <summary>
		/// Gets the list recreate children.
		/// </summary>
		/// <returns>Return the list recreate children.</returns>
		internal TList GetRecreateChildren()
		{
			TList Result = default(TList);
			// Created on first access like the popup children list; WMDestroy fills it and
			// CreateWnd empties it after rebuilding the children.
			if (((TCustomForm)(this)).FRecreateChildren == null)
				((TCustomForm)(this)).FRecreateChildren = new TList();
			Result = ((TCustomForm)(this)).FRecreateChildren;
			return Result;
		}

		internal Boolean GetScaled()
		{
			Boolean Result = false;
			// A form counts as scaled exactly when a design-time pixels-per-inch value is stored;
			// SetScaled writes 0 or Screen's value to switch it.
			Result = (Boolean)(((TCustomForm)(this)).FPixelsPerInch != 0);
			return Result;
		}

		/// <summary>
		/// Gets the height of text.
		/// </summary>
		/// <returns>Return the height of text.</returns>
		internal Int32 GetTextHeight()
		{
			Int32 Result = (Int32)(0);
			// Measures the digit "0" in the canvas font; this is the value WriteTextHeight streams
			// and ReadState compares with the stored one to decide whether to rescale.
			Result = ((TCustomForm)(this)).Canvas.TextHeight("0");
			return Result;
		}

		internal Int32 GetTop()
		{
			Int32 Result = (Int32)(0);
			// Top is the low 16 bits of DesignInfo, read back signed. Example: DesignInfo (100 <<
			// 16) | 50 gives Top 50, and a low word of 0xFFFF gives -1.
			if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) != 0 && ((TCustomForm)(this)).Parent != null)
				Result = (Int32)(Int16)((TComponentHelper.get_DesignInfo((Component)this) & 65535));
			else
				Result = (Int32)(base.Top);
			return Result;
		}

		/// <summary>
		/// Wired as FIcon's OnChange handler in the constructor. With new-style controls it sends
		/// message 128 with the icon handle to the live window, skipping dialog borders; otherwise
		/// it only invalidates a minimized form, since WMPaint draws the icon itself in that state.
		/// </summary>
		internal void IconChanged(Object Sender)
		{
			if (Borland.Vcl.Units.Controls.NewStyleControls)
			{
				if ((((TCustomForm)(this)).HandleAllocated()) && (((TCustomForm)(this)).BorderStyle != TFormBorderStyle.bsDialog))
					Forms.SendMessage(((TCustomForm)(this)).Handle, 128u, 1, (Int32)(((TCustomForm)(this)).GetIconHandle()));
			}
			else
				if (Windows.IsIconic(((TCustomForm)(this)).Handle) != (LongBool)(0))
					((TWinControl)(this)).Invalidate();
		}

		/// <summary>
		/// Returns true only when AutoScroll differs from the default its border style implies:
		/// sizeable borders default to true, all others to false. Example: bsDialog with AutoScroll
		/// true is stored; bsSizeable with AutoScroll true is not. Embedded forms never store it.
		/// </summary>
		internal Boolean IsAutoScrollStored()
		{
			Boolean Result = false;
			Boolean Sizeable;
			if (((TCustomForm)(this)).IsForm())
			{
				switch (((TCustomForm)(this)).BorderStyle)
				{
					case TFormBorderStyle.bsSizeable: 
					case TFormBorderStyle.bsSizeToolWin: 
						Sizeable = true;
						break;
					default: 
						Sizeable = false;
						break;
				}
				Result = (Boolean)(((TCustomForm)(this)).AutoScroll != Sizeable);
			}
			return Result;
		}

		/// <summary>
		/// The exact complement of IsFormSizeStored, so for any form exactly one pair is streamed:
		/// Width and Height, or ClientWidth and ClientHeight.
		/// </summary>
		internal Boolean IsClientSizeStored()
		{
			Boolean Result = false;
			Result = (Boolean)(!((TCustomForm)(this)).IsFormSizeStored());
			return Result;
		}

		/// <summary>
		/// A form is anything not acting as a control; the many stored_ methods below use this to
		/// omit form-only properties when the class is used as an embedded control.
		/// </summary>
		internal Boolean IsForm()
		{
			Boolean Result = false;
			Result = (Boolean)(!((TCustomForm)(this)).IsControl);
			return Result;
		}

		internal Boolean IsFormSizeStored()
		{
			Boolean Result = false;
			// Outer size is streamed when AutoScroll is on or either scroll bar has a range; only
			// a form with neither streams its client size instead.
			if ((((TCustomForm)(this)).AutoScroll == false) && (((TCustomForm)(this)).HorzScrollBar.Range == 0) && (((TCustomForm)(this)).VertScrollBar.Range == 0))
				Result = (Boolean)(false);
			else
				Result = (Boolean)(true);
			return Result;
		}

		internal Boolean IsIconStored()
		{
			Boolean Result = false;
			// Streamed only for real forms that own an icon of their own; an empty icon is not
			// written, and GetIconHandle then supplies the application's icon.
			if (((TCustomForm)(this)).IsForm() && (((TCustomForm)(this)).Icon.Handle != 0u))
				Result = (Boolean)(true);
			else
				Result = (Boolean)(false);
			return Result;
		}

		internal void MergeMenu(Boolean MergeState)
		{
			TMainMenu MergeFrom;
			TMainMenu MergeTo;
			// Nothing happens for a modal form, or when there is no main form, the main form has
			// no menu, or this form is the main form.
			if ((((TCustomForm)(this)).FFormState & TFormState.fsModal) == 0)
			{
				if ((Forms.Application.MainForm != null) && (Forms.Application.MainForm.Menu != null) && !object.Equals(Forms.Application.MainForm, this))
				{
					// Merging is done for MDI children, or for any form when the main form is not
					// an MDI frame; an ordinary form under an MDI frame is left out.
					if ((((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIChild) || (Forms.Application.MainForm.FormStyle != TFormStyle.fsMDIForm))
					{
						// MergeFrom stays null at design time, when the form has no menu, or when
						// its menu is neither AutoMerge nor on an MDI child; that null is still
						// passed to Merge or Unmerge.
						MergeFrom = null;
						if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0)
							if (((TCustomForm)(this)).Menu != null)
								if ((((TCustomForm)(this)).Menu.AutoMerge || (((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIChild)))
									MergeFrom = ((TCustomForm)(this)).Menu;
						MergeTo = Forms.Application.MainForm.Menu;
						if (MergeState)
							MergeTo.Merge(MergeFrom);
						else
							MergeTo.Unmerge(MergeFrom);
					}
				}
			}
		}

		/// <summary>
		/// Reader for the read-only IgnoreFontProperty stream entry declared in DefineProperties: a
		/// stored true turns ParentFont on, a false leaves the font alone.
		/// </summary>
		internal void ReadIgnoreFontProperty(TReader Reader)
		{
			if (Reader.ReadBoolean())
				((TCustomForm)(this)).ParentFont = true;
		}

		/// <summary>
		/// Reader for OldCreateOrder: the value is consumed and discarded so the reader stays
		/// positioned on the next property.
		/// </summary>
		internal void IgnoreIdent(TReader Reader)
		{
			Reader.ReadIdent();
		}

		/// <summary>
		/// Reader for TextHeight; ReadState resets the field to 0 before base reading, so a nonzero
		/// value here means the stream carried one.
		/// </summary>
		internal void ReadTextHeight(TReader Reader)
		{
			((TCustomForm)(this)).FTextHeight = (Int32)(Reader.ReadInteger());
		}

		/// <summary>
		/// The field is written before anything else so that code run by the steps below already
		/// sees the new state. Activation then notifies the OLE control, picks a first control if
		/// none is set, merges the menu and gives the window focus; deactivation only notifies.
		/// </summary>
		internal void SetActive(Boolean Value)
		{
			((TCustomForm)(this)).FActive = (Boolean)(Value);
			if (((TCustomForm)(this)).FActiveOleControl != null)
				((TCustomForm)(this)).FActiveOleControl.Perform(45099u, (Int32)(SByte)(Value ? 1 : 0), 0);
			if (Value)
			{
				// At design time no active control is chosen automatically, so the designer's form
				// keeps whatever was set explicitly.
				if ((((TCustomForm)(this)).ActiveControl == null) && (TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0)
					((TCustomForm)(this)).ActiveControl = (TWinControl)(((TCustomForm)(this)).FindNextControl(null, true, true, false));
				((TCustomForm)(this)).MergeMenu(true);
				((TCustomForm)(this)).SetWindowFocus();
			}
		}

		/// <summary>
		/// Sets the active control.
		/// </summary>
		/// <param name="Control">The control to activate.</param>
		internal void SetActiveControl(TWinControl Control)
		{
			// Nothing happens when the control is already active, so Loaded clears FActiveControl
			// before calling this to force the full path.
			if (!object.Equals(((TCustomForm)(this)).FActiveControl, Control))
			{
				// At run time a non-null control is rejected when it is the form itself or lives
				// on another form; the CanFocus test applies only outside loading, so a stream may
				// name a control that is not yet focusable and Loaded rechecks it.
				if ((Control != null) && (TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0)
					if (object.Equals(Control, this) || !object.Equals(Forms.GetParentForm(Control, true), this) || (TComponentHelper.get_ComponentState((Component)this) & TComponentState.csLoading) == 0 && !Control.CanFocus())
						throw new EInvalidOperation(Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SCannotFocus"));
				((TCustomForm)(this)).FActiveControl = (TWinControl)(Control);
				// While loading, only the field is stored: no window focus and no ActiveChanged
				// call until Loaded re-applies the value.
				if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csLoading) == 0)
				{
					if (((TCustomForm)(this)).FActive)
						((TCustomForm)(this)).SetWindowFocus();
					((TCustomForm)(this)).ActiveChanged();
				}
			}
		}

		/// <summary>
		/// Sets the border icons.
		/// </summary>
		/// <param name="Value">The border icons.</param>
		internal void SetBorderIcons(TBorderIcons Value)
		{
			UInt32 SetParamStyle;
			UInt32 SetParamExStyle;
			// Changes reach the window only when a handle exists and either the form runs or it is
			// a design-time form inside a parent; otherwise the value is kept for CreateParams.
			if (((TCustomForm)(this)).FBorderIcons != Value)
			{
				((TCustomForm)(this)).FBorderIcons = (TBorderIcons)(Value);
				if (((TCustomForm)(this)).HandleAllocated())
				{
					if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0 || (TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) != 0 && ((TCustomForm)(this)).Parent != null)
					{
						// A maximized MDI child is recreated instead of patched; for all other
						// forms the current style words are read, the border-icon bits replaced by
						// GetBorderIconStyles and written back.
						if ((((TCustomForm)(this)).FFormStyle != TFormStyle.fsMDIChild) || (((TCustomForm)(this)).FWindowState != TWindowState.wsMaximized))
						{
							SetParamStyle = (UInt32)(Windows.GetWindowLong(((TCustomForm)(this)).Handle, Windows.GWL_STYLE));
							SetParamExStyle = (UInt32)(Windows.GetWindowLong(((TCustomForm)(this)).Handle, Windows.GWL_EXSTYLE));
							((TCustomForm)(this)).GetBorderIconStyles(ref SetParamStyle, ref SetParamExStyle);
							Windows.SetWindowLong(((TCustomForm)(this)).Handle, Windows.GWL_STYLE, (Int32)(SetParamStyle));
							Windows.SetWindowLong(((TCustomForm)(this)).Handle, Windows.GWL_EXSTYLE, (Int32)(SetParamExStyle));
							// The style words alone do not move or redraw anything; this
							// SetWindowPos call with zero geometry and flags 563 follows the two
							// writes so the changed frame takes effect.
							Windows.SetWindowPos(((TCustomForm)(this)).Handle, 0u, 0, 0, 0, 0, 563u);
						}
						else
							((TCustomForm)(this)).RecreateWnd();
					}
				}
			}
		}

		internal void SetBorderStyle(TFormBorderStyle Value)
		{
			Boolean Sizeable;
			UInt32 SetParamStyle;
			UInt32 SetParamExStyle;
			UInt32 SetParamClassStyle;
			if (((TCustomForm)(this)).FBorderStyle != Value)
			{
				((TCustomForm)(this)).FBorderStyle = (TFormBorderStyle)(Value);
				// Only bsSizeable and bsSizeToolWin count as sizeable; AutoScroll is then forced
				// off for every other style, because it is and-ed with this flag.
				switch (((TCustomForm)(this)).FBorderStyle)
				{
					case TFormBorderStyle.bsSizeable: 
					case TFormBorderStyle.bsSizeToolWin: 
						Sizeable = true;
						break;
					default: 
						Sizeable = false;
						break;
				}
				((TCustomForm)(this)).AutoScroll = (Boolean)(((TCustomForm)(this)).AutoScroll && Sizeable);
				if (((TCustomForm)(this)).HandleAllocated())
				{
					if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0 || (TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) != 0 && ((TCustomForm)(this)).Parent != null)
					{
						// The live window, extended and class styles are rewritten in one pass;
						// GetBorderIconStyles runs after GetBorderStyles because which icons are
						// allowed depends on the new border.
						SetParamStyle = (UInt32)(Windows.GetWindowLong(((TCustomForm)(this)).Handle, Windows.GWL_STYLE));
						SetParamExStyle = (UInt32)(Windows.GetWindowLong(((TCustomForm)(this)).Handle, Windows.GWL_EXSTYLE));
						SetParamClassStyle = (UInt32)(Windows.GetClassLong(((TCustomForm)(this)).Handle, Windows.GCL_STYLE));
						((TCustomForm)(this)).GetBorderStyles(ref SetParamStyle, ref SetParamExStyle, ref SetParamClassStyle);
						((TCustomForm)(this)).GetBorderIconStyles(ref SetParamStyle, ref SetParamExStyle);
						Windows.SetWindowLong(((TCustomForm)(this)).Handle, Windows.GWL_STYLE, (Int32)(SetParamStyle));
						Windows.SetWindowLong(((TCustomForm)(this)).Handle, Windows.GWL_EXSTYLE, (Int32)(SetParamExStyle));
						Windows.SetClassLong(((TCustomForm)(this)).Handle, Windows.GCL_STYLE, (Int32)(SetParamClassStyle));
						if (((TCustomForm)(this)).HandleAllocated())
						{
							// Dialog borders get icon 0 and all others the form or application
							// icon, matching what CreateWnd does for a new window.
							if (Borland.Vcl.Units.Controls.NewStyleControls)
							{
								if (((TCustomForm)(this)).BorderStyle != TFormBorderStyle.bsDialog)
									Forms.SendMessage(((TCustomForm)(this)).Handle, 128u, 1, (Int32)(((TCustomForm)(this)).GetIconHandle()));
								else
									Forms.SendMessage(((TCustomForm)(this)).Handle, 128u, 1, 0);
							}
							// Passing a non-zero second argument to GetSystemMenu resets the
							// system menu; Perform(129) then runs this form's own WMNCCreate
							// handler, which re-attaches the menu and, at run time, trims the
							// system menu again through AdjustSystemMenu.
							Windows.GetSystemMenu(((TCustomForm)(this)).Handle, (LongBool)(-1));
							((TCustomForm)(this)).Perform(129u, 0, 0);
						}
						Windows.SetWindowPos(((TCustomForm)(this)).Handle, 0u, 0, 0, 0, 0, 563u);
						((TWinControl)(this)).Invalidate();
					}
				}
			}
		}

		internal void SetClientHeight(Int32 Value)
		{
			// While the stream is being read, the value is parked in FClientHeight and sfHeight is
			// flagged so ReadState can scale it by text height; at any other time the client area
			// is resized directly.
			if ((((TCustomForm)(this)).ControlState & TControlState.csReadingState) != 0)
			{
				((TCustomForm)(this)).FClientHeight = (Int32)(Value);
				((TCustomForm)(this)).ScalingFlags = (TScalingFlags)(((TCustomForm)(this)).ScalingFlags | TScalingFlags.sfHeight);
			}
			else
				base.ClientHeight = Value;
		}

		internal void SetClientWidth(Int32 Value)
		{
			// Same split as SetClientHeight: during reading the width is parked and sfWidth
			// flagged, otherwise it goes straight to the base setter.
			if ((((TCustomForm)(this)).ControlState & TControlState.csReadingState) != 0)
			{
				((TCustomForm)(this)).FClientWidth = (Int32)(Value);
				((TCustomForm)(this)).ScalingFlags = (TScalingFlags)(((TCustomForm)(this)).ScalingFlags | TScalingFlags.sfWidth);
			}
			else
				base.ClientWidth = Value;
		}

		/// <summary>
		/// Sets the designer of the form.
		/// </summary>
		/// <param name="ADesigner">The designer.</param>
		internal void SetDesigner(IDesignerHook ADesigner)
		{
			((TCustomForm)(this)).FDesigner = (IDesignerHook)(ADesigner);
		}

		internal void SetFormStyle(TFormStyle Value)
		{
			Boolean VRecreate;
			TFormStyle OldStyle;
			// Switching between fsNormal and fsStayOnTop only changes the z-order of a live
			// window, picking HWND_STYLE[1] for stay-on-top and HWND_STYLE[0] otherwise; every
			// other change of style rebuilds the window.
			if (((TCustomForm)(this)).FFormStyle != Value)
				if (((Value == TFormStyle.fsNormal) && (((TCustomForm)(this)).FFormStyle == TFormStyle.fsStayOnTop)) || ((Value == TFormStyle.fsStayOnTop) && (((TCustomForm)(this)).FFormStyle == TFormStyle.fsNormal)))
				{
					((TCustomForm)(this)).FFormStyle = (TFormStyle)(Value);
					if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0 && ((TCustomForm)(this)).HandleAllocated())
						Windows.SetWindowPos(((TCustomForm)(this)).Handle, StyleWindowHandles.HWND_STYLE[(((TCustomForm)(this)).FFormStyle == TFormStyle.fsStayOnTop) ? 1 : 0], 0, 0, 0, 0, 531u);
				}
				else
				{
					// An MDI child cannot keep a designed position, so poDesigned is changed to
					// poDefault before the window is rebuilt.
					if ((Value == TFormStyle.fsMDIChild) && ((TCustomForm)(this)).Position == TPosition.poDesigned)
						((TCustomForm)(this)).Position = TPosition.poDefault;
					// At design time the style is stored without destroying or rebuilding the
					// handle.
					VRecreate = (Boolean)((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0);
					// The recreating flag goes on before DestroyHandle, because DestroyHandle
					// checks csRecreating to mark popup children as recreating too; the finally
					// block always switches it off again.
					if (VRecreate)
						((TCustomForm)(this)).UpdateRecreatingFlag(true);
					try
					{
						if (VRecreate)
							((TCustomForm)(this)).DestroyHandle();
						OldStyle = (TFormStyle)(((TCustomForm)(this)).FFormStyle);
						((TCustomForm)(this)).FFormStyle = (TFormStyle)(Value);
						// Moving into or out of the MDI frame style changes what NormalColor
						// returns, so a form without Ctl3D is recoloured to the new default.
						if (Value == TFormStyle.fsMDIForm || (OldStyle == TFormStyle.fsMDIForm))
						{
							if (((TCustomForm)(this)).Ctl3D == false)
								((TCustomForm)(this)).Color = ((TCustomForm)(this)).NormalColor();
						}
						if (VRecreate)
							((TCustomForm)(this)).UpdateControlState();
						// An MDI child is always made visible as part of the change.
						if (Value == TFormStyle.fsMDIChild)
							((TCustomForm)(this)).Visible = true;
					}
					finally
					{
						if (VRecreate)
							((TCustomForm)(this)).UpdateRecreatingFlag(false);
					}
				}
		}

		internal void SetIcon(TIcon Value)
		{
			((TCustomForm)(this)).FIcon.Assign((MarshalByRefObject)(Value));
		}

		internal void SetLeft(Int32 Value)
		{
			// At design time inside a parent, only the high 16 bits of DesignInfo are replaced and
			// Top's low bits kept. Example: DesignInfo 50 with SetLeft(100) becomes (100 << 16) |
			// 50.
			if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) != 0 && ((TCustomForm)(this)).Parent != null)
			{
				TComponentHelper.set_DesignInfo((Component)this, (Int32)(((TComponentHelper.get_DesignInfo((Component)this) & 65535) | (Value << 16))));
				// A manual move outside loading switches Position to poDesigned so the new place
				// is honoured, except with poDefaultSizeOnly, which keeps its setting.
				if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csLoading) == 0 && ((TCustomForm)(this)).Position != TPosition.poDefaultSizeOnly)
					((TCustomForm)(this)).Position = TPosition.poDesigned;
			}
			else
				base.Left = Value;
		}

		internal void SetMenu(TMainMenu Value)
		{
			Int32 I;
			// A main menu may belong to one form only; any other form on Screen already using it
			// raises EInvalidOperation with the menu's name.
			if (Value != null)
				for (I = 0; I <= Forms.Screen.FormCount - 1; I++)
				{
					if (object.Equals(Forms.Screen.get_Forms(I).Menu, Value) && !object.Equals(Forms.Screen.get_Forms(I), this))
						throw EInvalidOperation.CreateFmt(EInvalidOperation.ExceptionClassReference.Instance, Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SDuplicateMenus"), new Object[] { Value.Name });
				}
			// The old menu is detached from this window before the field changes, so it no longer
			// records a window it is not shown in.
			if (((TCustomForm)(this)).FMenu != null)
				((TCustomForm)(this)).FMenu.WindowHandle = 0u;
			// While this form or the new menu is being destroyed, the assignment becomes null, so
			// no reference or free notification is set up on a dying object.
			if (((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDestroying) != 0) || (Value != null && ((TComponentHelper.get_ComponentState((Component)Value) & TComponentState.csDestroying) != 0)))
				Value = null;
			((TCustomForm)(this)).FMenu = (TMainMenu)(Value);
			if (Value != null)
				Value.FreeNotification(this);
			// A menu is attached to the window at design time always, and at run time for any
			// border style except bsDialog; a dialog loses its menu bar.
			if (Value != null && ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) != 0 || (((TCustomForm)(this)).BorderStyle != TFormBorderStyle.bsDialog)))
			{
				// A menu that is not AutoMerge on a non-MDI-child form (or any menu at design
				// time) is attached to this window directly; an AutoMerge menu of an ordinary form
				// gets no bar of its own, as its items reach the main form through MergeMenu.
				if ((!((TCustomForm)(this)).Menu.AutoMerge && (((TCustomForm)(this)).FormStyle != TFormStyle.fsMDIChild)) || (TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) != 0)
				{
					if (((TCustomForm)(this)).HandleAllocated())
					{
						if (Windows.GetMenu(((TCustomForm)(this)).Handle) != ((TCustomForm)(this)).Menu.Handle)
							Windows.SetMenu(((TCustomForm)(this)).Handle, ((TCustomForm)(this)).Menu.Handle);
						Value.WindowHandle = ((TCustomForm)(this)).Handle;
					}
				}
				else
					if ((((TCustomForm)(this)).FormStyle != TFormStyle.fsMDIChild) && (((TCustomForm)(this)).HandleAllocated()))
						Windows.SetMenu(((TCustomForm)(this)).Handle, 0u);
			}
			else
			{
				if (((TCustomForm)(this)).HandleAllocated())
					Windows.SetMenu(((TCustomForm)(this)).Handle, 0u);
			}
			// An active form re-merges so the main form shows the new items at once, and an MDI
			// frame passes the new handles on to its client.
			if (((TCustomForm)(this)).Active)
				((TCustomForm)(this)).MergeMenu(true);
			((TCustomForm)(this)).RefreshMDIMenu();
			// In the designer, a zero-geometry SetWindowPos is issued and then Perform(133) runs
			// WMNCPaint, which asks the designer to draw the menu, followed by a client repaint.
			if (((TCustomForm)(this)).FDesigner != null && (TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) != 0 && ((TCustomForm)(this)).Parent != null)
			{
				Windows.SetWindowPos(((TCustomForm)(this)).Handle, 0u, 0, 0, 0, 0, 55u);
				((TCustomForm)(this)).Perform(133u, 0, 0);
				((TCustomForm)(this)).Perform(Borland.Vcl.Units.Messages.WM_PAINT, 0, 0);
			}
		}

		internal void SetPixelsPerInch(Int32 Value)
		{
			// The comparison uses the effective value, so with FPixelsPerInch 0 and a screen of
			// 96, assigning 96 changes nothing. Values 1 to 35 and negatives are ignored; 0 is
			// accepted.
			if (Value != GetPixelsPerInch())
				if (Value == 0 || (Value >= 36))
				{
					// While loading, a streamed value is taken only if FPixelsPerInch is already
					// non-zero, so a form whose scaling is off keeps 0.
					if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csLoading) == 0 || (((TCustomForm)(this)).FPixelsPerInch != 0))
						((TCustomForm)(this)).FPixelsPerInch = (Int32)(Value);
				}
		}

		internal void SetPosition(TPosition Value)
		{
			if (((TCustomForm)(this)).FPosition != Value)
			{
				((TCustomForm)(this)).FPosition = (TPosition)(Value);
				// Position only takes effect in CreateParams, so at run time the window is
				// rebuilt; at design time the value is just stored.
				if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0)
					((TCustomForm)(this)).RecreateWnd();
			}
		}

		/// <summary>
		/// Sets the popup mode.
		/// </summary>
		/// <param name="Value">The popup mode.</param>
		internal void SetPopupMode(TPopupMode Value)
		{
			// pmAuto drops any explicit PopupParent, and both internal owner fields are cleared so
			// the rebuilt window's CreateParams chooses its owner afresh.
			if (Value != ((TCustomForm)(this)).FPopupMode)
			{
				((TCustomForm)(this)).FPopupMode = (TPopupMode)(Value);
				if (Value == TPopupMode.pmAuto && (((TCustomForm)(this)).FPopupParent != null))
					((TCustomForm)(this)).PopupParent = null;
				((TCustomForm)(this)).FInternalPopupParent = null;
				((TCustomForm)(this)).FInternalPopupParentWnd = 0u;
				if (((TCustomForm)(this)).HandleAllocated() && (TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0)
					((TCustomForm)(this)).RecreateWnd();
			}
		}

		/// <summary>
		/// Sets the popup parent.
		/// </summary>
		/// <param name="Value">The popup parent.</param>
		internal void SetPopupParent(TCustomForm Value)
		{
			// The free notification moves from the old parent to the new one, so Notification can
			// clear PopupParent when that form is freed.
			if (!object.Equals(Value, ((TCustomForm)(this)).FPopupParent))
			{
				if (((TCustomForm)(this)).FPopupParent != null)
					((TCustomForm)(this)).FPopupParent.RemoveFreeNotification(this);
				((TCustomForm)(this)).FPopupParent = (TCustomForm)(Value);
				// Choosing a parent forces pmExplicit, the mode in which CreateParams uses
				// FPopupParent; clearing the parent leaves the mode as it was.
				if (Value != null)
				{
					Value.FreeNotification(this);
					((TCustomForm)(this)).FPopupMode = TPopupMode.pmExplicit;
				}
				((TCustomForm)(this)).FInternalPopupParent = null;
				((TCustomForm)(this)).FInternalPopupParentWnd = 0u;
				if (((TCustomForm)(this)).HandleAllocated() && (TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0)
					((TCustomForm)(this)).RecreateWnd();
			}
		}

		internal void SetScaled(Boolean Value)
		{
			// Turning scaling on records the current screen value as the design value; turning it
			// off stores 0, which GetScaled reads as unscaled.
			if (Value != GetScaled())
			{
				((TCustomForm)(this)).FPixelsPerInch = (Int32)(0);
				if (Value)
					((TCustomForm)(this)).FPixelsPerInch = (Int32)(Forms.Screen.PixelsPerInch);
			}
		}

		internal void SetTop(Int32 Value)
		{
			if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) != 0 && ((TCustomForm)(this)).Parent != null)
			{
				// Replaces only the low 16 bits of DesignInfo and keeps Left's high bits. Example:
				// SetTop(-1) stores 0xFFFF, which GetTop reads back as -1.
				TComponentHelper.set_DesignInfo((Component)this, (Int32)((TComponentHelper.get_DesignInfo((Component)this) & -65536) | (Value & 65535)));
				if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csLoading) == 0 && ((TCustomForm)(this)).Position != TPosition.poDefaultSizeOnly)
					((TCustomForm)(this)).Position = TPosition.poDesigned;
			}
			else
				base.Top = Value;
		}

		internal void SetWindowFocus()
		{
			TWinControl FocusControl;
			// The stored active control wins when there is no designer; an embedded form without
			// one falls back to its first tab stop or itself; any other case, including every
			// designer case, focuses the form's own window.
			if ((((TCustomForm)(this)).FActiveControl != null) && (((TCustomForm)(this)).FDesigner == null))
				FocusControl = (TWinControl)(((TCustomForm)(this)).FActiveControl);
			else
				if ((((TCustomForm)(this)).Parent != null) && (((TCustomForm)(this)).FDesigner == null))
				{
					FocusControl = (TWinControl)(((TCustomForm)(this)).FindNextControl(null, true, true, false));
					if (FocusControl == null)
						FocusControl = (TWinControl)(((TCustomForm)(this)));
				}
				else
					FocusControl = (TWinControl)(((TCustomForm)(this)));
			Windows.SetFocus(FocusControl.Handle);
			// Message 45097 is sent only when SetFocus actually moved focus to that window, which
			// CMUIActivate passes on to default handling.
			if (Windows.GetFocus() == FocusControl.Handle)
				FocusControl.Perform(45097u, 0, 0);
		}

		internal void SetWindowMenu(TMenuItem Value)
		{
			// The Window menu is re-sent to the MDI client on every change, through
			// RefreshMDIMenu, which does nothing for a non-MDI form.
			if (!object.Equals(((TCustomForm)(this)).FWindowMenu, Value))
			{
				((TCustomForm)(this)).FWindowMenu = (TMenuItem)(Value);
				if (Value != null)
					Value.FreeNotification(this);
				((TCustomForm)(this)).RefreshMDIMenu();
			}
		}

		/// <summary>
		/// The item is disabled as soon as it is assigned, and a free notification lets
		/// Notification clear the reference when the item is freed.
		/// </summary>
		internal void SetObjectMenuItem(TMenuItem Value)
		{
			((TCustomForm)(this)).FObjectMenuItem = (TMenuItem)(Value);
			if (Value != null)
			{
				Value.FreeNotification(this);
				Value.Enabled = false;
			}
		}

		internal void SetWindowState(TWindowState Value)
		{
			if (((TCustomForm)(this)).FWindowState != Value)
			{
				((TCustomForm)(this)).FWindowState = (TWindowState)(Value);
				// A showing form at run time applies the state at once through ShowCommandTable,
				// indexed by the enum's ordinal; otherwise only the field changes and CreateParams
				// later adds the minimize or maximize style.
				if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0 && ((TCustomForm)(this)).Showing)
					Windows.ShowWindow(((TCustomForm)(this)).Handle, ShowCommandTable.ShowCommands[(Int32)(Byte)Value]);
			}
		}

		internal void SetWindowToMonitor()
		{
			Int32 HMon;
			Int32 CurrentMonitor;
			Int32 I;
			Int32 J;
			// Nothing is done for dmDesktop or before a main form exists; a dmActiveForm request
			// with no active form leaves HMon at 0, which matches no monitor below.
			if ((((TCustomForm)(this)).FDefaultMonitor != TDefaultMonitor.dmDesktop) && (Forms.Application.MainForm != null))
			{
				HMon = 0;
				if (((TCustomForm)(this)).FDefaultMonitor == TDefaultMonitor.dmMainForm)
					HMon = Forms.Application.MainForm.Monitor.Handle;
				else
					if (((TCustomForm)(this)).FDefaultMonitor == TDefaultMonitor.dmActiveForm && (Forms.Screen.ActiveCustomForm != null))
						HMon = Forms.Screen.ActiveCustomForm.Monitor.Handle;
					else
						if (((TCustomForm)(this)).FDefaultMonitor == TDefaultMonitor.dmPrimary)
							HMon = Forms.Screen.PrimaryMonitor.Handle;
				CurrentMonitor = ((TCustomForm)(this)).Monitor.Handle;
				for (I = 0; I <= Forms.Screen.MonitorCount - 1; I++)
				{
					if ((Forms.Screen.get_Monitors(I).Handle == HMon) && (HMon != CurrentMonitor))
						for (J = 0; J <= Forms.Screen.MonitorCount - 1; J++)
						{
							if (Forms.Screen.get_Monitors(J).Handle == CurrentMonitor)
								if (((TCustomForm)(this)).FPosition == TPosition.poScreenCenter)
									((TWinControl)(((TCustomForm)(this)))).SetBounds(Forms.Screen.get_Monitors(I).Left + (Forms.Screen.get_Monitors(I).Width - ((TCustomForm)(this)).Width) / 2, Forms.Screen.get_Monitors(I).Top + (Forms.Screen.get_Monitors(I).Height - ((TCustomForm)(this)).Height) / 2, ((TCustomForm)(this)).Width, ((TCustomForm)(this)).Height);
								else
									if (((TCustomForm)(this)).FPosition == TPosition.poMainFormCenter)
										((TWinControl)(((TCustomForm)(this)))).SetBounds(Forms.Screen.get_Monitors(I).Left + (Forms.Screen.get_Monitors(I).Width - ((TCustomForm)(this)).Width) / 2, Forms.Screen.get_Monitors(I).Top + (Forms.Screen.get_Monitors(I).Height - ((TCustomForm)(this)).Height) / 2, ((TCustomForm)(this)).Width, ((TCustomForm)(this)).Height);
									else
									{
										Int32 NewLeft;
										Int32 NewTop;
										// Other positions keep the offset from the monitor's
										// origin and clamp only the right and bottom edges.
										// Example: current Left 0, form Left 100, target Left 1920
										// gives 2020; if 2020 plus Width passes the target's right
										// edge, Left becomes that edge minus Width.
										NewLeft = Forms.Screen.get_Monitors(I).Left + ((TCustomForm)(this)).Left - Forms.Screen.get_Monitors(J).Left;
										if (NewLeft + ((TCustomForm)(this)).Width > Forms.Screen.get_Monitors(I).Left + Forms.Screen.get_Monitors(I).Width)
											NewLeft = Forms.Screen.get_Monitors(I).Left + Forms.Screen.get_Monitors(I).Width - ((TCustomForm)(this)).Width;
										NewTop = Forms.Screen.get_Monitors(I).Top + ((TCustomForm)(this)).Top - Forms.Screen.get_Monitors(J).Top;
										if (NewTop + ((TCustomForm)(this)).Height > Forms.Screen.get_Monitors(I).Top + Forms.Screen.get_Monitors(I).Height)
											NewTop = Forms.Screen.get_Monitors(I).Top + Forms.Screen.get_Monitors(I).Height - ((TCustomForm)(this)).Height;
										((TWinControl)(((TCustomForm)(this)))).SetBounds(NewLeft, NewTop, ((TCustomForm)(this)).Width, ((TCustomForm)(this)).Height);
									}
						}
				}
			}
		}

		internal void WritePixelsPerInch(TWriter Writer)
		{
			// Writes the effective value, so an unscaled form streams the screen's current pixels
			// per inch rather than 0.
			Writer.WriteInteger((Int32)(((TCustomForm)(this)).GetPixelsPerInch()));
		}

		internal void WriteTextHeight(TWriter Writer)
		{
			// Streams the height of "0" in the current font; ReadState compares it with the height
			// at load time.
			Writer.WriteInteger((Int32)(((TCustomForm)(this)).GetTextHeight()));
		}

		/// <summary>
		/// Returns the background color a form of the current style uses by default.
		/// </summary>
		internal TColor NormalColor()
		{
			// One default colour for ordinary forms and another for MDI frames; CMCtl3DChanged and
			// SetFormStyle compare the current Color with this to decide whether to recolour.
			TColor Result = (TColor)(-16777211);
			if (((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIForm)
				Result = (TColor)(-16777204);
			return Result;
		}

		[MessageMethod(Borland.Vcl.Units.Messages.WM_PAINT)]
		public virtual void WMPaint(ref TWMPaint Message)
		{
			UInt32 DC;
			tagPAINTSTRUCT PS = default(tagPAINTSTRUCT);
			PS.__Initialize__();
			// A visible form paints through the base handler with csCustomPaint set only for that
			// call; a minimized form draws its icon at (0, 0) in its own BeginPaint/EndPaint pair
			// instead.
			if (Windows.IsIconic(((TCustomForm)(this)).Handle) == (LongBool)(0))
			{
				((TCustomForm)(this)).ControlState = ((TCustomForm)(this)).ControlState | TControlState.csCustomPaint;
				base.WMPaint(ref Message);
				((TCustomForm)(this)).ControlState = ((TCustomForm)(this)).ControlState & ~TControlState.csCustomPaint;
			}
			else
			{
				DC = Windows.BeginPaint(((TCustomForm)(this)).Handle, out PS);
				Windows.DrawIcon(DC, 0, 0, ((TCustomForm)(this)).GetIconHandle());
				Windows.EndPaint(((TCustomForm)(this)).Handle, ref PS);
			}
		}

		[MessageMethod(133)]
		public virtual void WMNCPaint(ref TWMNCPaint Message)
		{
			// After the standard frame is painted, a designer-embedded form has the designer draw
			// its menu, which WMNCCalcSize reserved room for.
			base.WMNCPaint(ref Message);
			if ((((TCustomForm)(this)).FDesigner != null) && (((TCustomForm)(this)).Parent != null))
				((TCustomForm)(this)).FDesigner.PaintMenu();
		}

		[MessageMethod(Borland.Vcl.Units.Messages.WM_ERASEBKGND)]
		public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
		{
			// Outside the minimized state the base handler erases normally; when minimized, the
			// message is renumbered to 39, the number WMIconEraseBkgnd is registered under, and
			// given to default processing.
			if (Windows.IsIconic(((TCustomForm)(this)).Handle) == (LongBool)(0))
				base.WMEraseBkgnd(ref Message);
			else
			{
				((TWMNoParams)Message).Msg = 39;
				Object Msg = Message;
				((TCustomForm)(this)).DefaultHandler(ref Msg);
				Message = Msg as TWMEraseBkgnd;
			}
		}

		[MessageMethod(39)]
		public virtual void WMIconEraseBkgnd(ref TWMEraseBkgnd Message)
		{
			TRect R;
			// Only MDI children act here; at run time the rectangle is filled with the main form's
			// brush, at design time default processing runs, and for every other style nothing is
			// done.
			if (((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIChild)
			{
				if ((((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIChild) && (TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0)
				{
					R = ((TCustomForm)(this)).ClientRect;
					Windows.FillRect(Message.DC, ref R, Forms.Application.MainForm.Brush.Handle);
				}
				else
				{
					Object Msg = Message;
					((TCustomForm)(this)).DefaultHandler(ref Msg);
					Message = Msg as TWMEraseBkgnd;
				}
			}
		}

		[MessageMethod(55)]
		public virtual void WMQueryDragIcon(ref TWMNoParams Message)
		{
			// Returns the form icon, or the application's when the form has none, as the window's
			// drag icon.
			Message.Result = (Int32)(((TCustomForm)(this)).GetIconHandle());
		}

		[MessageMethod(129)]
		public virtual void WMNCCreate(ref TWMNCCreate Message)
		{
			// Default processing runs first; then SetMenu re-attaches the current menu to the new
			// window, and at run time the system menu is trimmed to match the border.
			Object Msg = Message;
			((TCustomForm)(this)).DefaultHandler(ref Msg);
			Message = Msg as TWMNCCreate;
			((TCustomForm)(this)).SetMenu(((TCustomForm)(this)).FMenu);
			if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0)
				AdjustSystemMenu(this);
		}

		[MessageMethod(Borland.Vcl.Units.Messages.WM_NCHITTEST)]
		public virtual void WMNCHitTest(ref TWMPosition Message)
		{
			// A designer-embedded form bypasses the VCL hit-test handling and uses default
			// processing alone.
			if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) != 0 && (((TCustomForm)(this)).Parent != null))
			{
				Object Msg = Message;
				((TCustomForm)(this)).DefaultHandler(ref Msg);
				Message = Msg as TWMPosition;
			}
			else
				base.WMNCHitTest(ref Message);
		}

		[MessageMethod(Borland.Vcl.Units.Messages.WM_NCLBUTTONDOWN)]
		public virtual void WMNCLButtonDown(ref TWMNCHitMessage Message)
		{
			// A press with hit-test code 2 on a dockable, not minimized form at run time brings
			// the window up with SetWindowPos flags 7, reposts the press as message 162 with the
			// same parameters, and starts a drag when the form is active, immediately only if it
			// is docked.
			if ((Message.HitTest == 2) && (((TCustomForm)(this)).DragKind == TDragKind.dkDock) && (TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0 && (Windows.IsIconic(((TCustomForm)(this)).Handle) == (LongBool)(0)))
			{
				Windows.SetWindowPos(((TCustomForm)(this)).Handle, 0u, 0, 0, 0, 0, 7u);
				Windows.PostMessage(((TCustomForm)(this)).Handle, 162u, Messages.UnwrapMessage(Message).WParam, Messages.UnwrapMessage(Message).LParam);
				if (((TCustomForm)(this)).Active)
					((TCustomForm)(this)).BeginDrag(!(((TCustomForm)(this)).Floating), -1);
			}
			else
				base.WMNCLButtonDown(ref Message);
		}

		[MessageMethod(2)]
		public virtual void WMDestroy(ref TWMNoParams Message)
		{
			TPopupFormInfo PI = default(TPopupFormInfo);
			IntPtr pMem;
			Int32 I;
			// Popup children that still have windows are noted before this window goes, so
			// CreateWnd can rebuild them under the new window.
			if ((((TCustomForm)(this)).FPopupChildren != null))
				for (I = 0; I <= ((TCustomForm)(this)).FPopupChildren.Count - 1; I++)
				{
					if ((((TCustomForm)(this)).FPopupChildren.get_Items(I) as TCustomForm).HandleAllocated())
						((TCustomForm)(this)).GetRecreateChildren().Add(((TCustomForm)(this)).FPopupChildren.get_Items(I));
				}
			if (((TCustomForm)(this)).FInternalPopupParent != null)
			{
				// A form owned by a VCL form adds itself to the owner's recreate list, only once,
				// and only if it is among the owner's popup children.
				if (((TCustomForm)(this)).FInternalPopupParent.GetRecreateChildren().IndexOf(this) < 0 && 
					(((TCustomForm)(this)).FInternalPopupParent.GetPopupChildren().IndexOf(this) > -1))
					((TCustomForm)(this)).FInternalPopupParent.GetRecreateChildren().Add(this);
			}
			else
			{
				UInt32 ParentWindow;
				ParentWindow = ((TCustomForm)(this)).GetOwnerWindow();
				// A form owned by some other non-application window registers with
				// Application.AddPopupForm and sends the owner a TPopupFormInfo as message 45128;
				// that owner's CMPopupHwndDestroy keeps the ID and later tells the control window
				// the new handle.
				if ((ParentWindow != 0u) && (ParentWindow != Forms.Application.Handle))
				{
					PI.PopupID = Forms.Application.AddPopupForm(this);
					PI.PopupWnd = ((TCustomForm)(this)).WindowHandle;
					PI.IsPopup = ((TCustomForm)(this)).FInternalPopupParentWnd != 0u;
					// The structure is marshalled into unmanaged memory for the message and freed
					// in the finally block; SendMessage returns only after the receiver has read
					// it.
					pMem = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TPopupFormInfo)));
					try
					{
						Marshal.StructureToPtr(PI, pMem, false);
						Forms.SendMessage(ParentWindow, 45128u, (Int32)(pMem), (Int32)(Forms.Application.PopupControlWnd));
					}
					finally
					{
						Marshal.FreeHGlobal(pMem);
					}
				}
				((TCustomForm)(this)).FInternalPopupParentWnd = 0u;
			}
			// The window icon is cleared before destruction under new-style controls.
			if (Borland.Vcl.Units.Controls.NewStyleControls)
				Forms.SendMessage(((TCustomForm)(this)).Handle, 128u, 1, 0);
			// Non-MDI-child forms detach their menu from the window and clear its WindowHandle so
			// the menu does not refer to a destroyed window.
			if ((((TCustomForm)(this)).FMenu != null) && (((TCustomForm)(this)).FormStyle != TFormStyle.fsMDIChild))
			{
				Windows.SetMenu(((TCustomForm)(this)).Handle, 0u);
				((TCustomForm)(this)).FMenu.WindowHandle = 0u;
			}
			base.WMDestroy(ref Message);
		}

		[MessageMethod(Borland.Vcl.Units.Messages.WM_COMMAND)]
		public virtual void WMCommand(ref TWMCommand Message)
		{
			// Only messages without a control handle are offered to the main menu; the base
			// handler runs when there is a control, no menu, or DispatchCommand does not claim the
			// ID.
			if (Message.Ctl != 0u || (((TCustomForm)(this)).Menu == null) || (!((TCustomForm)(this)).Menu.DispatchCommand(Message.ItemID)))
				base.WMCommand(ref Message);
		}

		[MessageMethod(279)]
		public virtual void WMInitMenuPopup(ref TWMInitMenuPopup Message)
		{
			// Lets the main menu run its popup handling before a submenu opens; without a menu
			// nothing is done.
			if (((TCustomForm)(this)).FMenu != null)
				((TCustomForm)(this)).FMenu.DispatchPopup(Message.MenuPopup);
		}

		[MessageMethod(288)]
		public virtual void WMMenuChar(ref TWMMenuChar Message)
		{
			Object Msg;
			if (((TCustomForm)(this)).Menu != null)
			{
				((TCustomForm)(this)).Menu.ProcessMenuChar(Message);
				// A Result still 0 after ProcessMenuChar means the menu found no match, so default
				// processing decides instead.
				if (((TWMNoParams)Message).Result == 0)
				{
					Msg = Message;
					((TCustomForm)(this)).DefaultHandler(ref Msg);
					Message = Msg as TWMMenuChar;
				}
			}
			else
			{
				Msg = Message;
				((TCustomForm)(this)).DefaultHandler(ref Msg);
				Message = Msg as TWMMenuChar;
			}
		}

		[MessageMethod(287)]
		public virtual void WMMenuSelect(ref TWMMenuSelect Message)
		{
			Int32 VItem;
			TFindItemKind VKind;
			TMenuItem VMenuItem;
			if ((((TCustomForm)(this)).FMenu != null))
			{
				VMenuItem = null;
				// A MenuFlag of 65535 together with IDItem 0 skips the lookup and clears the hint.
				// With bit 16 set, the item is found by the handle of its submenu instead of its
				// command ID.
				if (Message.MenuFlag != 65535 || (Message.IDItem != 0))
				{
					VKind = TFindItemKind.fkCommand;
					VItem = (Int32)(Message.IDItem);
					if ((Message.MenuFlag & 16) != 0)
					{
						VKind = TFindItemKind.fkHandle;
						VItem = (Int32)(Windows.GetSubMenu(Message.Menu, VItem));
					}
					VMenuItem = ((TCustomForm)(this)).FMenu.FindItem(VItem, VKind);
				}
				// The hint shows the long part of the item's hint, or becomes empty when no item
				// matches.
				if (VMenuItem != null)
					Forms.Application.Hint = Borland.Vcl.Units.Controls.GetLongHint(VMenuItem.Hint);
				else
					Forms.Application.Hint = "";
			}
		}

		[MessageMethod(6)]
		public virtual void WMActivate(ref TWMActivate Message)
		{
			// At run time an MDI frame does not change FActive here; MDI children update through
			// WMMDIActivate. At design time every form does.
			if (((TCustomForm)(this)).FormStyle != TFormStyle.fsMDIForm || (TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) != 0)
				((TCustomForm)(this)).SetActive((Boolean)(Message.Active != 0));
		}

		[MessageMethod(16)]
		public virtual void WMClose(ref TWMNoParams Message)
		{
			((TCustomForm)(this)).Close();
		}

		[MessageMethod(Borland.Vcl.Units.Messages.WM_QUERYENDSESSION)]
		public virtual void WMQueryEndSession(ref TWMQueryEndSession Message)
		{
			((TWMNoParams)(Message)).Result = (((TCustomForm)(this)).CloseQuery()) ? 1 : 0;
		}

		[MessageMethod(274)]
		public virtual void WMSysCommand(ref TWMSysCommand Message)
		{
			// CmdType is masked with 65520 to drop its low four bits. Command 61472 on the main
			// form is handed to Application.WndProc instead of the form.
			if ((Message.CmdType & 65520) == 61472 && object.Equals(Forms.Application.MainForm, this))
			{
				TMessage Msg = ((TMessageCracker)(Message)).OriginalMessage;
				Forms.Application.WndProc(ref Msg);
			}
			else
				if ((Message.CmdType & 65520) != 61456 || (TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) != 0 || (((TCustomForm)(this)).Align == TAlign.alNone) || (((TCustomForm)(this)).WindowState == TWindowState.wsMinimized))
					base.WMSysCommand(ref Message);
			// After command 61472 or 61728, an aligned form at run time re-requests alignment so
			// it settles back into its layout.
			if (((Message.CmdType & 65520) == 61472 || ((Message.CmdType & 65520) == 61728)))
				if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0 && (((TCustomForm)(this)).Align != TAlign.alNone))
					((TCustomForm)(this)).RequestAlign();
		}

		[MessageMethod(24)]
		public virtual void WMShowWindow(ref TWMShowWindow Message)
		{
			Object Msg;
			switch (Message.Status)
			{
				// Status 1 records whether the window is minimized, maximized or normal before
				// default processing.
				case 1: 
					if (Windows.IsIconic(((TCustomForm)(this)).Handle) != (LongBool)(0))
						((TCustomForm)(this)).FShowAction = TShowAction.saMinimize;
					else
						if (Windows.IsZoomed(((TCustomForm)(this)).Handle) != (LongBool)(0))
							((TCustomForm)(this)).FShowAction = TShowAction.saMaximize;
						else
							((TCustomForm)(this)).FShowAction = TShowAction.saRestore;
					Msg = Message;
					((TCustomForm)(this)).DefaultHandler(ref Msg);
					Message = Msg as TWMShowWindow;
					break;
				// Status 3 replays the recorded state without default processing. FShowAction
				// minus one indexes ShowActionCommands, so saIgnore must never reach the lookup,
				// which the test here ensures; the action is reset afterwards so it runs once.
				case 3: 
					if (((TCustomForm)(this)).FShowAction != TShowAction.saIgnore)
					{
						Windows.ShowWindow(((TCustomForm)(this)).Handle, ShowActionCommands.ShowCommands[(Byte)(((TCustomForm)(this)).FShowAction) - 1]);
						((TCustomForm)(this)).FShowAction = TShowAction.saIgnore;
					}
					break;
				default: 
					Msg = Message;
					((TCustomForm)(this)).DefaultHandler(ref Msg);
					Message = Msg as TWMShowWindow;
					break;
			}
		}

		[MessageMethod(546)]
		public virtual void WMMDIActivate(ref TWMMDIActivate Message)
		{
			Boolean Active;
			// Default processing runs first; then an MDI child is active exactly when the newly
			// active window is its own handle.
			Object Msg = Message;
			((TCustomForm)(this)).DefaultHandler(ref Msg);
			Message = Msg as TWMMDIActivate;
			if (((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIChild)
			{
				Active = (Boolean)(Message.ActiveWnd == ((TCustomForm)(this)).Handle);
				((TCustomForm)(this)).SetActive(Active);
				// When a child becomes active and the main form carries csPalette, the main form
				// realizes its palette in the foreground again.
				if (Active && (Forms.Application.MainForm.ControlState & TControlState.csPalette) != 0)
					((TCustomForm)(Forms.Application.MainForm)).PaletteChanged(true);
			}
		}

		[MessageMethod(40)]
		public virtual void WMNextDlgCtl(ref TWMNextDlgCtl Message)
		{
			// A non-zero Handle flag means CtlFocus names a window to focus; otherwise CtlFocus
			// gives the direction, with 0 moving forward from the active control.
			if (Message.Handle != (WordBool)(0))
				Windows.SetFocus((UInt32)(Message.CtlFocus));
			else
				((TCustomForm)(this)).SelectNext((TWinControl)(((TCustomForm)(this)).FActiveControl), (Message.CtlFocus == 0), true);
		}

		[MessageMethod(529)]
		public virtual void WMEnterMenuLoop(ref TMessage Message)
		{
			((TCustomForm)(this)).SendCancelMode(null);
			Object Msg = Message;
			((TCustomForm)(this)).DefaultHandler(ref Msg);
			Message = Msg as TMessage;
		}

		[MessageMethod(83)]
		public virtual void WMHelp(ref TWMHelp Message)
		{
			TWinControl Sender;
			Int32 HelpCtx = 0;
			THelpType HelpType = default(THelpType);
			String HelpKeyWord = null;
			TPoint MousePos;
			tagHELPINFO HelpInfo;
			// At design time help requests are ignored entirely.
			if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0)
			{
				HelpInfo = Message.HelpInfo;
				// Context type 1 starts at the control under the request and climbs parents until
				// one has help; if none does, nothing is shown.
				if (HelpInfo.iContextType == 1)
				{
					Sender = Borland.Vcl.Units.Controls.FindControl((UInt32)(HelpInfo.hItemHandle));
					while (Sender != null && !ControlHasHelp(Sender)) 
					{
						Sender = Sender.Parent;
					}
					if (Sender == null)
						return;
					GetHelpInfo(Sender, ref HelpType, ref HelpCtx, ref HelpKeyWord);
					MousePos = Sender.ClientToScreen(Types.Point(0, 0));
				}
				else
				{
					// Other requests, such as those from menus, look up the main menu first and
					// then the popup menu, and always use context help at the form's top-left
					// corner.
					HelpType = THelpType.htContext;
					HelpCtx = GetMenuHelpContext(ref Message, ((TCustomForm)(this)).FMenu);
					if (HelpCtx == 0)
						HelpCtx = GetMenuHelpContext(ref Message, ((TCustomForm)(this)).PopupMenu);
					MousePos = ((TCustomForm)(this)).ClientToScreen(Types.Point(0, 0));
				}
				// With the help border icon, context help uses two HelpCommand calls, 13 with the
				// mouse position and 8 with the context; otherwise a context goes to HelpContext
				// and a keyword to HelpKeyword.
				if ((((TCustomForm)(this)).BorderIcons & TBorderIcons.biHelp) != 0 && HelpType == THelpType.htContext)
				{
					Forms.Application.HelpCommand(13, WinUtils.PointToLParam(MousePos));
					Forms.Application.HelpCommand(8, HelpCtx);
				}
				else
					if (HelpType == THelpType.htContext)
						Forms.Application.HelpContext((THelpContext)(HelpCtx));
					else
						if (HelpType == THelpType.htKeyword)
							Forms.Application.HelpKeyword(HelpKeyWord);
			}
		}

		[MessageMethod(36)]
		public virtual void WMGetMinMaxInfo(ref TWMGetMinMaxInfo Message)
		{
			TSizeConstraints LimitInfo;
			tagMINMAXINFO MinMaxInfo;
			// Constraints are applied only outside reading and while FSizeChanging is set; default
			// processing always runs afterwards.
			if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csReading) == 0 && 
				((TCustomForm)(this)).FSizeChanging)
			{
				LimitInfo = ((TCustomForm)(this)).Constraints;
				MinMaxInfo = Message.MinMaxInfo;
				// Zero means unconstrained, so only non-zero limits replace the tracking sizes;
				// ConstrainedResize may then adjust all four values.
				if ((UInt32)(LimitInfo.MinWidth) > 0u)
					MinMaxInfo.ptMinTrackSize.X = (Int32)(UInt32)(LimitInfo.MinWidth);
				if ((UInt32)(LimitInfo.MinHeight) > 0u)
					MinMaxInfo.ptMinTrackSize.Y = (Int32)(UInt32)(LimitInfo.MinHeight);
				if ((UInt32)(LimitInfo.MaxWidth) > 0u)
					MinMaxInfo.ptMaxTrackSize.X = (Int32)(UInt32)(LimitInfo.MaxWidth);
				if ((UInt32)(LimitInfo.MaxHeight) > 0u)
					MinMaxInfo.ptMaxTrackSize.Y = (Int32)(UInt32)(LimitInfo.MaxHeight);
				((TWinControl)(this)).ConstrainedResize(ref MinMaxInfo.ptMinTrackSize.X, ref MinMaxInfo.ptMinTrackSize.Y, ref MinMaxInfo.ptMaxTrackSize.X, ref MinMaxInfo.ptMaxTrackSize.Y);
				Message.MinMaxInfo = MinMaxInfo;
			}
			Object Msg = Message;
			((TCustomForm)(this)).DefaultHandler(ref Msg);
			Message = Msg as TWMGetMinMaxInfo;
		}

		[MessageMethod(26)]
		public virtual void WMSettingChange(ref TMessage Message)
		{
			// The base setting-change handling runs first; a WParam of 47 then makes the form
			// re-request alignment.
			base.WMWinIniChange(ref Message);
			if (Message.WParam == 47)
				((TCustomForm)(this)).RequestAlign();
		}

		[MessageMethod(70)]
		public virtual void WMWindowPosChanging(ref TWMWindowPosMsg Message)
		{
			TRect Desktop;
			Boolean Changed;
			tagWINDOWPOS NewState;
			NewState = Message.WindowPos;
			if (((TCustomForm)(this)).FScreenSnap)
			{
				// Snapping applies to top-level forms and to any form at run time, and only when
				// ScreenSnap is on.
				if ((((TCustomForm)(this)).Parent == null) || ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0))
				{
					// Only pure moves snap: the new position is not (0, 0) and the size equals the
					// current Width and Height.
					if (((NewState.x != 0) || (NewState.y != 0)))
					{
						if (NewState.cx == ((TCustomForm)(this)).Width && (NewState.cy == ((TCustomForm)(this)).Height))
						{
							Desktop = ((TCustomForm)(this)).Monitor.WorkareaRect;
							// Each edge is tested against the monitor's work area. Example: with
							// the buffer 10, an x of 5 is 5 away from Left 0 and becomes 0; with
							// Width 300 and Right 1920, an x of 1615 puts the right edge 5 away,
							// so x becomes 1620.
							Changed = Snap(this, ref NewState.x, Desktop.Left, 
								0);
							// Snap is called before or-ing with Changed, so every edge is still
							// tested once an earlier edge has moved.
							Changed = Snap(this, ref NewState.y, Desktop.Top, 
								0) || Changed;
							Changed = Snap(this, ref NewState.x, Desktop.Right, ((TCustomForm)(this)).Width) || Changed;
							Changed = Snap(this, ref NewState.y, Desktop.Bottom, ((TCustomForm)(this)).Height) || Changed;
							if (Changed)
								Message.WindowPos = NewState;
						}
					}
				}
			}
			// The base handler always runs, with the snapped position when one changed.
			base.WMWindowPosChanging(ref Message);
		}

		[MessageMethod(131)]
		public virtual void WMNCCalcSize(ref TWMNCCalcSize Message)
		{
			tagNCCALCSIZE_PARAMS Params;
			base.WMNCCalcSize(ref Message);
			// A designer-embedded form whose menu has items shrinks its client area from the top
			// by system metric 15, leaving room for the menu WMNCPaint has the designer draw.
			if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) != 0 && (((TCustomForm)(this)).Parent != null))
				if ((((TCustomForm)(this)).Menu != null) && (((TCustomForm)(this)).Menu.Items != null) && (((TCustomForm)(this)).Menu.Items.Count > 0))
				{
					Params = Message.CalcSize_Params;
					Params.rgrc0.Top = Params.rgrc0.Top + MultiMon.GetSystemMetrics(15);
					Message.CalcSize_Params = Params;
				}
		}

		[MessageMethod(45079)]
		public virtual void CMAppSysCommand(ref TMessage Message)
		{
			TWMSysCommand SysMsg;
			// Result starts at 0, meaning not handled.
			Message.Result = 0;
			// Forwarded to the application only when the form has no standalone menu bar: at
			// design time, for MDI children, with no menu, or with an AutoMerge menu. Result 1
			// means the application handled it.
			if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) != 0 || (((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIChild) || (((TCustomForm)(this)).Menu == null) || (((TCustomForm)(this)).Menu.AutoMerge))
			{
				SysMsg = new TWMSysCommand(Message);
				((TCustomForm)(this)).SendCancelMode(null);
				if (Borland.Vcl.Units.Controls.SendAppMessage(45079u, SysMsg.CmdType, SysMsg.Key) != 0)
					Message.Result = 1;
			}
		}

		[MessageMethod(Borland.Vcl.Units.Messages.CM_BIDIMODECHANGED)]
		public virtual void CMBiDiModeChanged(ref TMessage Message)
		{
			UInt32 ExStyle;
			Int32 I;
			base.CMBiDiModeChanged(ref Message);
			if (((TCustomForm)(this)).HandleAllocated())
			{
				// Masking with -4097, -8193 and -16385 clears ex-style bits 0x1000, 0x2000 and
				// 0x4000 before AddBiDiModeExStyle adds back the ones the current mode needs.
				ExStyle = (UInt32)(Windows.GetWindowLong(((TCustomForm)(this)).Handle, Windows.GWL_EXSTYLE) & -4097 & -8193 & -16385);
				((TCustomForm)(this)).AddBiDiModeExStyle(ref ExStyle);
				Windows.SetWindowLong(((TCustomForm)(this)).Handle, Windows.GWL_EXSTYLE, (Int32)(ExStyle));
			}
			// Every menu the form owns is told so it can follow the new mode; owned components of
			// other types are skipped.
			for (I = 0; I <= TComponentHelper.get_ComponentCount((Component)this) - 1; I++)
			{
				if (TComponentHelper.get_Components((Component)this, I) is TMenu)
					(TComponentHelper.get_Components((Component)this, I) as TMenu).ParentBiDiModeChanged();
			}
		}

		[MessageMethod(Borland.Vcl.Units.Messages.CM_DIALOGKEY)]
		public virtual void CMDialogKey(ref TWMKey Message)
		{
			// The dialog keys are handled only while key 18 is up; otherwise the base handler
			// runs.
			if (Windows.GetKeyState(18) >= 0)
			{
				switch (Message.CharCode)
				{
					case 9: 
						// Char code 9 with key 17 up moves to the next tab stop, backwards when
						// key 16 is down, and marks the key handled.
						if (Windows.GetKeyState(17) >= 0)
						{
							((TCustomForm)(this)).SelectNext((TWinControl)(((TCustomForm)(this)).FActiveControl), (Windows.GetKeyState(16) >= 0), true);
							((TWMNoParams)(Message)).Result = 1;
							return;
						}
						break;
					// Char codes 37 to 40 move among the active control's siblings, forward for 39
					// and 40 and backward for 37 and 38, without tab-stop rules; with no active
					// control nothing is done and the base handler is skipped too.
					case 37: 
					case 38: 
					case 39: 
					case 40: 
						if (((TCustomForm)(this)).FActiveControl == null)
							return;
						((IWinControl)(((TCustomForm)(this)).FActiveControl.Parent)).SelectNext((TWinControl)(((TCustomForm)(this)).FActiveControl), ((Message.CharCode == 39) || (Message.CharCode == 40)), false);
						((TWMNoParams)(Message)).Result = 1;
						return;
				}
			}
			base.CMDialogKey(ref Message);
		}

		[MessageMethod(Borland.Vcl.Units.Controls.CM_COLORCHANGED)]
		public virtual void CMColorChanged(ref TMessage Message)
		{
			base.CMColorChanged(ref Message);
			// The canvas brush follows the form colour so painting with Canvas uses the current
			// background.
			if ((((TCustomForm)(this)).FCanvas != null))
				((TCustomForm)(this)).FCanvas.Brush.Color = ((TCustomForm)(this)).Color;
		}

		[MessageMethod(Borland.Vcl.Units.Controls.CM_CTL3DCHANGED)]
		public virtual void CMCtl3DChanged(ref TMessage Message)
		{
			base.CMCtl3DChanged(ref Message);
			if (((TCustomForm)(this)).Ctl3D)
			{
				// Turning Ctl3D on replaces the default colour with the 3D colour, and turning it
				// off changes the 3D colour back to NormalColor; colours set by the user are left
				// alone.
				if (((TCustomForm)(this)).Color == ((TCustomForm)(this)).NormalColor())
					((TCustomForm)(this)).Color = (TColor)(-16777201);
			}
			else
				if (((TCustomForm)(this)).Color == (TColor)(-16777201))
					((TCustomForm)(this)).Color = ((TCustomForm)(this)).NormalColor();
		}

		[MessageMethod(Borland.Vcl.Units.Messages.CM_FONTCHANGED)]
		public virtual void CMFontChanged(ref TMessage Message)
		{
			base.CMFontChanged(ref Message);
			// The canvas font follows the form font for Paint and OnPaint.
			if ((((TCustomForm)(this)).FCanvas != null))
				((TCustomForm)(this)).FCanvas.Font = ((TCustomForm)(this)).Font;
		}

		[MessageMethod(45077)]
		public virtual void CMMenuChanged(ref TMessage Message)
		{
			((TCustomForm)(this)).RefreshMDIMenu();
			((TCustomForm)(this)).SetMenu(((TCustomForm)(this)).FMenu);
		}

		[MessageMethod(45085)]
		public virtual void CMIconChanged(ref TMessage Message)
		{
			// Only a form without its own icon reacts, since it is showing the application icon
			// that just changed.
			if (((TCustomForm)(this)).FIcon.Handle == 0u)
				((TCustomForm)(this)).IconChanged(null);
		}

		[MessageMethod(45089)]
		public virtual void CMRelease(ref TMessage Message)
		{
			((TCustomForm)(this)).Free();
		}

		[MessageMethod(Borland.Vcl.Units.Messages.CM_TEXTCHANGED)]
		public virtual void CMTextChanged(ref TMessage Message)
		{
			base.CMTextChanged(ref Message);
			// An MDI child's new caption is announced to the main form's client with message 564.
			if ((((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIChild) && (Forms.Application.MainForm != null) && (Forms.Application.MainForm.ClientHandle != 0u))
				Forms.SendMessage(Forms.Application.MainForm.ClientHandle, 564u, 0, 0);
		}

		[MessageMethod(45097)]
		public virtual void CMUIActivate(ref Object Message)
		{
			((TCustomForm)(this)).DefaultHandler(ref Message);
		}

		[MessageMethod(Borland.Vcl.Units.Controls.CM_PARENTBIDIMODECHANGED)]
		public virtual void CMParentBiDiModeChanged(ref TMessage Message)
		{
			// The flag blocks re-entry while BiDiMode and ParentBiDiMode are assigned; the finally
			// block always clears it.
			if (((TCustomForm)(this)).FInCMParentBiDiModeChanged == false)
			{
				((TCustomForm)(this)).FInCMParentBiDiModeChanged = (Boolean)(true);
				try
				{
					if (((TCustomForm)(this)).ParentBiDiMode)
					{
						// A top-level form takes the application's mode, an embedded one its
						// parent's, and ParentBiDiMode is set to true again afterwards.
						if (((TCustomForm)(this)).Parent == null)
							((TCustomForm)(this)).BiDiMode = (TBiDiMode)(Forms.Application.BiDiMode);
						else
							((TCustomForm)(this)).BiDiMode = (TBiDiMode)(((TCustomForm)(this)).Parent.BiDiMode);
						((TCustomForm)(this)).ParentBiDiMode = true;
					}
				}
				finally
				{
					((TCustomForm)(this)).FInCMParentBiDiModeChanged = (Boolean)(false);
				}
			}
		}

		[MessageMethod(Borland.Vcl.Units.Controls.CM_PARENTFONTCHANGED)]
		public virtual void CMParentFontChanged(ref TCMParentFontChanged Message)
		{
			// Only forms following their parent's font react; a non-zero WParam carries the font
			// to copy, while zero resets to a fresh default TFont, which is freed afterwards.
			if (((TCustomForm)(this)).ParentFont)
				if (Message.WParam != 0)
					((TCustomForm)(this)).Font.Assign((MarshalByRefObject)(Message.Font));
				else
				{
					TFont DefaultFont;
					DefaultFont = new TFont();
					try
					{
						((TCustomForm)(this)).Font.Assign((MarshalByRefObject)(DefaultFont));
					}
					finally
					{
						DefaultFont.Free();
					}
				}
		}

		[MessageMethod(45128)]
		public virtual void CMPopupHwndDestroy(ref TCMPopupHWndDestroy Message)
		{
			TPopupWnd[] NewPopupWnds;
			Int32 I;
			TPopupFormInfo PI;
			PI = Message.PopupFormInfo;
			// A popup whose window still belongs to a VCL control and which is itself a popup is
			// ignored.
			if ((Borland.Vcl.Units.Controls.FindControl(PI.PopupWnd) != null) && (Message.PopupFormInfo.IsPopup))
				return;
			// The array grows by one entry per message. Example: with two stored entries a
			// three-element array is built, the old two copied, and the new ID and control window
			// written at index 2.
			I = (Int32)(((TCustomForm)(this)).FPopupWnds != null ? ((TCustomForm)(this)).FPopupWnds.Length : 0);
			NewPopupWnds = new TPopupWnd[I + 1];
			if (((TCustomForm)(this)).FPopupWnds != null && I > 0)
				Array.Copy(((TCustomForm)(this)).FPopupWnds, NewPopupWnds, I);
			((TCustomForm)(this)).FPopupWnds = NewPopupWnds;
			((TCustomForm)(this)).FPopupWnds[I].ID = Message.PopupFormInfo.PopupID;
			((TCustomForm)(this)).FPopupWnds[I].ControlWnd = Message.PopupControlWnd;
		}

		[MessageMethod(45124)]
		public virtual void CMIsShortCut(ref TWMKey Message)
		{
			// Result 1 reports the key as a shortcut handled by this form's event, menu or action
			// lists.
			if (((TCustomForm)(this)).IsShortCut(ref Message))
				((TWMNoParams)(Message)).Result = 1;
			else
				((TWMNoParams)(Message)).Result = 0;
		}

		[MessageMethod(45125)]
		public virtual void CMUpdateActions(ref TMessage Message)
		{
			((TCustomForm)(this)).UpdateActions();
		}

		/// <summary>
		/// Lets the active control, the form or one of its controls execute the action.
		/// </summary>
		/// <param name="Action">The action to execute.</param>
		internal Boolean ActionExecute(TBasicAction Action)
		{
			ActionHolder Holder = default(ActionHolder);
			Boolean Executed = false;
			Holder.Action = Action;
			// Hidden forms and forms at design time never execute actions.
			if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) != 0 || !((TCustomForm)(this)).Showing)
				Executed = false;
			else
			{
				// The active control is asked first, then the form itself, then every visible
				// control depth first; the or-chain stops at the first that executes the action.
				Executed = (Boolean)(ExecuteControlAction(ref Holder, ((TCustomForm)(this)).ActiveControl) || 
					ExecuteControlAction(ref Holder, this) || 
					ExecuteContainerActions(ref Holder, this));
			}
			return Executed;
		}

		internal Boolean ActionUpdate(TBasicAction Action)
		{
			ActionBinding Binding = default(ActionBinding);
			Boolean Executed = false;
			Binding.Action = Action;
			// Same order and stopping rule as ActionExecute, asking each control to update the
			// action instead.
			if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) != 0 || !((TCustomForm)(this)).Showing)
				Executed = false;
			else
			{
				Executed = (Boolean)(UpdateControlAction(ref Binding, ((TCustomForm)(this)).ActiveControl) 
					|| UpdateControlAction(ref Binding, this) || 
					UpdateContainerActions(ref Binding, this));
			}
			return Executed;
		}

		internal void SetLayeredAttribs()
		{
			Int32 LStyle;
			// Nothing happens at design time, without layered-window support or without a handle;
			// InitAlphaBlending covers a window not yet created.
			if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0 && Forms.SupportsLayeredWindowAttributes && ((TCustomForm)(this)).HandleAllocated())
			{
				LStyle = Windows.GetWindowLong(((TCustomForm)(this)).Handle, Windows.GWL_EXSTYLE);
				// Blending or a colour key sets ex-style bit 524288 if absent, then passes the key
				// colour, alpha and flags from the two tables. Example: AlphaBlend on and
				// TransparentColor off gives flags 2 | 0 = 2.
				if (((TCustomForm)(this)).FAlphaBlend || ((TCustomForm)(this)).FTransparentColor)
				{
					if ((LStyle & 524288) == 0)
						Windows.SetWindowLong(((TCustomForm)(this)).Handle, Windows.GWL_EXSTYLE, LStyle | 524288);
					Windows.SetLayeredWindowAttributes((Int32)(((TCustomForm)(this)).Handle), (UInt32)(Int32)(((TCustomForm)(this)).FTransparentColorValue), ((TCustomForm)(this)).FAlphaBlendValue,
						(UInt32)(LayeredAttribFlags.cUseAlpha[((TCustomForm)(this)).FAlphaBlend ? 1 : 0] | LayeredAttribFlags.cUseColorKey[((TCustomForm)(this)).FTransparentColor ? 1 : 0]));
				}
				else
				{
					// With both features off, the bit is cleared and the window redrawn with
					// RedrawWindow flags 1157.
					Windows.SetWindowLong(((TCustomForm)(this)).Handle, Windows.GWL_EXSTYLE, LStyle & -524289);
					Windows.RedrawWindow(((TCustomForm)(this)).Handle, IntPtr.Zero, 0u, 1157u);
				}
			}
		}

		internal void SetAlphaBlend([In] Boolean Value)
		{
			// Each of these four setters reapplies only on a real change; all go through
			// SetLayeredAttribs, which needs a live handle.
			if (((TCustomForm)(this)).FAlphaBlend != Value)
			{
				((TCustomForm)(this)).FAlphaBlend = (Boolean)(Value);
				((TCustomForm)(this)).SetLayeredAttribs();
			}
		}

		internal void SetAlphaBlendValue([In] Byte Value)
		{
			if (((TCustomForm)(this)).FAlphaBlendValue != Value)
			{
				((TCustomForm)(this)).FAlphaBlendValue = (Byte)(Value);
				((TCustomForm)(this)).SetLayeredAttribs();
			}
		}

		internal void SetTransparentColor([In] Boolean Value)
		{
			if (((TCustomForm)(this)).FTransparentColor != Value)
			{
				((TCustomForm)(this)).FTransparentColor = (Boolean)(Value);
				((TCustomForm)(this)).SetLayeredAttribs();
			}
		}

		internal void SetTransparentColorValue([In] TColor Value)
		{
			if (((TCustomForm)(this)).FTransparentColorValue != Value)
			{
				((TCustomForm)(this)).FTransparentColorValue = (TColor)(Value);
				((TCustomForm)(this)).SetLayeredAttribs();
			}
		}

		internal void InitAlphaBlending(ref TCreateParams Params)
		{
			// Adds the layered bit to a window being created when either feature is on, at run
			// time and only where the system supports it.
			if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0 && (Forms.SupportsLayeredWindowAttributes))
				if ((((TCustomForm)(this)).FAlphaBlend || (((TCustomForm)(this)).FTransparentColor)))
					Params.ExStyle = Params.ExStyle | 524288u;
		}

		Object IServiceProvider.GetService(Type AType)
		{
			return GetService(AType);
		}

		/// <summary>
		/// The base provider is asked first; failing that, the form returns itself when the type
		/// fits it, else the designer's provider. Example: asking for typeof(TCustomForm) yields
		/// this form.
		/// </summary>
		protected override Object GetService(Type AType)
		{
			Object Result = null;
			Result = base.GetService(AType);
			if (Result == null)
			{
				if (AType.IsAssignableFrom(this.GetType()))
					Result = (Object)(this);
				else
					if (((TCustomForm)(this)).FDesigner != null)
						Result = ((IServiceProvider)(((TCustomForm)(this)).FDesigner)).GetService(AType);
			}
			return Result;
		}

		protected internal virtual void Activate()
		{
			// Nested activation is sent for the active control with message 45056 before the
			// OnActivate event runs.
			Forms.DoNestedActivation(45056u, ((TCustomForm)(this)).ActiveControl, this);
			if (((TCustomForm)(this)).FOnActivate != null)
				((TCustomForm)(this)).FOnActivate((Object)(this));
		}

		/// <summary>
		/// Empty hook that SetActiveControl calls after a change outside loading.
		/// </summary>
		protected internal virtual void ActiveChanged()
		{
		}

		protected internal override void AlignControls(TControl AControl, ref TRect Rect)
		{
			TRect ClientRect;
			// The base aligns the child controls and leaves in Rect the space they did not take;
			// an MDI client is then sized to exactly that space.
			base.AlignControls(AControl, ref Rect);
			if (((TCustomForm)(this)).ClientHandle != 0u)
			{
				Windows.SetWindowPos(((TCustomForm)(this)).ClientHandle, 1u, Rect.Left, Rect.Top, Rect.Right - Rect.Left, Rect.Bottom - Rect.Top, 20u);
				// An MDI frame whose client reports a client rectangle invalidates the whole
				// client so it repaints at the new size.
				if (((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIForm && Windows.GetClientRect(((TCustomForm)(this)).ClientHandle, out ClientRect) != (LongBool)(0))
					Windows.InvalidateRect(((TCustomForm)(this)).ClientHandle, IntPtr.Zero, (LongBool)(-1));
			}
		}

		/// <summary>
		/// Empty override: forms never start an automatic drag.
		/// </summary>
		protected internal override void BeginAutoDrag()
		{
		}

		protected internal override void ChangeScale(Int32 M, Int32 D)
		{
			Int32 RH;
			((TCustomForm)(this)).ScaleScrollBars(M, D);
			((TCustomForm)(this)).ScaleConstraints(M, D);
			((TCustomForm)(this)).ScaleControls(M, D);
			// With the client size streamed, it is scaled too; RH is read before ClientWidth is
			// assigned, so the height scales from its value before that assignment. Example: M
			// 120, D 96 turns 400 x 300 into 500 x 375 and font size 8 into 10.
			if (((TCustomForm)(this)).IsClientSizeStored())
			{
				RH = ((TCustomForm)(this)).ClientHeight;
				((TCustomForm)(this)).ClientWidth = (Int32)(Windows.MulDiv(((TCustomForm)(this)).ClientWidth, M, D));
				((TCustomForm)(this)).ClientHeight = (Int32)(Windows.MulDiv(RH, M, D));
			}
			((TCustomForm)(this)).Font.Size = (Int32)(Windows.MulDiv(((TCustomForm)(this)).Font.Size, M, D));
		}

		/// <summary>
		/// Closes a modally shown form.
		/// </summary>
		protected internal void CloseModal()
		{
			TCloseAction Action;
			try
			{
				// A refused CloseQuery leaves caNone, which resets ModalResult to 0 so ShowModal
				// keeps looping.
				Action = TCloseAction.caNone;
				if (((TCustomForm)(this)).CloseQuery())
				{
					Action = TCloseAction.caHide;
					((TCustomForm)(this)).DoClose(ref Action);
				}
				// caFree posts a release; caHide and caMinimize leave ModalResult non-zero so the
				// modal loop ends.
				switch (Action)
				{
					case TCloseAction.caNone: 
						((TCustomForm)(this)).ModalResult = (TModalResult)(0);
						break;
					case TCloseAction.caFree: 
						((TCustomForm)(this)).Release();
						break;
					default: 
						break;
				}
			}
			catch (Exception E)
			{
				// An exception is reported through Application.HandleException and also resets
				// ModalResult, so the modal form stays open.
				Object Current = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
				Borland.Delphi.Units.System.LastException = Current;
				((TCustomForm)(this)).ModalResult = (TModalResult)(0);
				Forms.Application.HandleException(this);
				Borland.Delphi.Units.System.LastException = null;
			}
		}

		protected internal override void CreateParams(ref TCreateParams Params)
		{
			TPosition MDummyLocal;
			TFormBorderStyle MDummyLocal2;
			base.CreateParams(ref Params);
			((TCustomForm)(this)).InitAlphaBlending(ref Params);
			// Owner selection applies only to top-level windows, those with neither a Parent nor a
			// ParentWindow.
			if ((((TCustomForm)(this)).Parent == null) && (((TCustomForm)(this)).ParentWindow == 0u))
			{
				TCustomForm ParentForm;
				TPopupMode PopupMode;
				ParentForm = null;
				// The designer always uses explicit mode; a modal form with pmNone is promoted to
				// pmAuto; fsNormal forms use their own mode; every other style gets pmNone.
				if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) != 0)
					PopupMode = TPopupMode.pmExplicit;
				else
					if (((((TCustomForm)(this)).FormState & TFormState.fsModal) != 0) && (((TCustomForm)(this)).FPopupMode == TPopupMode.pmNone))
						PopupMode = TPopupMode.pmAuto;
					else
						if ((((TCustomForm)(this)).FormStyle == TFormStyle.fsNormal))
							PopupMode = ((TCustomForm)(this)).FPopupMode;
						else
							PopupMode = TPopupMode.pmNone;
				// The owner is chosen afresh only when neither internal owner field is set;
				// otherwise the one kept by an earlier call or by RecreateAsPopup is reused.
				if ((((TCustomForm)(this)).FInternalPopupParent == null) && (((TCustomForm)(this)).FInternalPopupParentWnd == 0u))
				{
					switch (PopupMode)
					{
						case TPopupMode.pmNone: 
							Params.WndParent = Forms.Application.Handle;
							break;
						case TPopupMode.pmAuto: 
							// Auto mode is owned by the active form's window, unless that window
							// is minimized, hidden or disabled; a tool window owner (ex-style bit
							// 128) is replaced through GetNonToolWindowPopupParent.
							Params.WndParent = Forms.Application.ActiveFormHandle;
							if (Params.WndParent != 0u)
							{
								if ((Windows.IsIconic(Params.WndParent) != (LongBool)(0) || (Windows.IsWindowVisible(Params.WndParent) == (LongBool)(0)) || 
									(Windows.IsWindowEnabled(Params.WndParent) == (LongBool)(0))))
								{
									Params.WndParent = 0u;
								}
							}
							if ((Params.WndParent != 0u) && ((Windows.GetWindowLong(Params.WndParent, Windows.GWL_EXSTYLE) & 128) == 128))
								Params.WndParent = Forms.GetNonToolWindowPopupParent(Params.WndParent);
							// The chosen window becomes ParentForm only when it is Screen's active
							// form; with no window left the application window is used.
							if ((Params.WndParent != 0u) && ((Forms.Screen.ActiveForm != null) && (Forms.Screen.ActiveForm.WindowHandle == Params.WndParent)))
								ParentForm = (TCustomForm)(Forms.Screen.ActiveForm);
							else
								if (Params.WndParent == 0u)
									Params.WndParent = Forms.Application.Handle;
							break;
						case TPopupMode.pmExplicit: 
							// Explicit mode uses PopupParent at run time, else the main form's
							// window, and registers the main form when that is the window chosen.
							if ((((TCustomForm)(this)).FPopupParent != null) && ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0))
							{
								Params.WndParent = ((TCustomForm)(this)).FPopupParent.Handle;
								ParentForm = ((TCustomForm)(this)).FPopupParent;
							}
							else
								Params.WndParent = Forms.Application.MainFormHandle;
							if ((Params.WndParent != 0u) && ((Forms.Application.MainForm != null) && (Forms.Application.MainForm.WindowHandle == Params.WndParent)))
								ParentForm = (TCustomForm)(Forms.Application.MainForm);
							else
								if (Params.WndParent == 0u)
									Params.WndParent = Forms.Application.Handle;
							break;
					}
				}
				else
					// RecreateAsPopup called
					if ((((TCustomForm)(this)).FInternalPopupParentWnd != 0u))
					{
						Params.WndParent = ((TCustomForm)(this)).FInternalPopupParentWnd;
					}
					else
					{
						ParentForm = ((TCustomForm)(this)).FInternalPopupParent;
						Params.WndParent = ((TCustomForm)(this)).FInternalPopupParent.Handle;
					}
				// A VCL owner records this form once in its PopupChildren and gets a free
				// notification; any other owner except the application window is kept as a raw
				// handle.
				if (ParentForm != null)
				{
					if (ParentForm.PopupChildren.IndexOf(this) < 0)
						ParentForm.PopupChildren.Add(this);
					((TCustomForm)(this)).FreeNotification(ParentForm);
					((TCustomForm)(this)).FInternalPopupParent = (TCustomForm)(ParentForm);
				}
				else
					if (Params.WndParent != Forms.Application.Handle)
						((TCustomForm)(this)).FInternalPopupParentWnd = Params.WndParent;
				Params.Style = Params.Style & 3221028863u;
			}
			// The window class style is set to 8 for every form, replacing whatever
			// base.CreateParams put there.
			Params.WindowClass.style = 8u;
			if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) != 0 && (((TCustomForm)(this)).Parent == null))
				Params.Style = Params.Style | 13565952u;
			else
			{
				if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0 || (((TCustomForm)(this)).Parent == null))
				{
					MDummyLocal = (TPosition)(((TCustomForm)(this)).FPosition);
					// poDefault and poDefaultPosOnly pass Int32.MinValue as X and Y instead of the
					// stored position, except for design-time embedded forms.
					if (MDummyLocal == TPosition.poDefault || (MDummyLocal == TPosition.poDefaultPosOnly))
					{
						Params.X = Int32.MinValue;
						Params.Y = Int32.MinValue;
					}
				}
				((TCustomForm)(this)).GetBorderStyles(ref Params.Style, ref Params.ExStyle, ref Params.WindowClass.style);
				MDummyLocal2 = (TFormBorderStyle)(((TCustomForm)(this)).FBorderStyle);
				// An MDI child treats bsNone and bsDialog as bsSizeable for size defaults and
				// window state, as GetBorderStyles and GetBorderIconStyles do.
				if (((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIChild && (((MDummyLocal2 == TFormBorderStyle.bsNone) || (MDummyLocal2 == TFormBorderStyle.bsDialog))))
					MDummyLocal2 = TFormBorderStyle.bsSizeable;
				switch (MDummyLocal2)
				{
					case TFormBorderStyle.bsSizeable: 
					case TFormBorderStyle.bsSizeToolWin: 
						if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0 || (((TCustomForm)(this)).Parent == null))
						{
							MDummyLocal = (TPosition)(((TCustomForm)(this)).FPosition);
							// Sizeable forms with poDefault or poDefaultSizeOnly pass
							// Int32.MinValue as Width and Height.
							if (MDummyLocal == TPosition.poDefault || (MDummyLocal == TPosition.poDefaultSizeOnly))
							{
								Params.Width = Int32.MinValue;
								Params.Height = Int32.MinValue;
							}
						}
						break;
					default: 
						break;
				}
				switch (MDummyLocal2)
				{
					case TFormBorderStyle.bsNone: 
					case TFormBorderStyle.bsSingle: 
					case TFormBorderStyle.bsSizeable: 
						// Only bsNone, bsSingle and bsSizeable may start minimized or maximized,
						// via style bits 536870912 and 16777216 at run time; the other border
						// styles force FWindowState back to wsNormal.
						if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0)
							if (((TCustomForm)(this)).FWindowState == TWindowState.wsMinimized)
								Params.Style = Params.Style | 536870912u;
							else
								if (((TCustomForm)(this)).FWindowState == TWindowState.wsMaximized)
									Params.Style = Params.Style | 16777216u;
						break;
					default: 
						((TCustomForm)(this)).FWindowState = TWindowState.wsNormal;
						break;
				}
				if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csInline) != 0)
				{
					// An inline form has the style bits outside mask 4282384383 cleared.
					Params.Style = Params.Style & 4282384383u;
				}
				// MDI children use DefMDIChildProc as window procedure, which
				// DestroyWindowHandle's message to the client pairs with.
				if (((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIChild)
					Params.WndProc = new TFNWndProc(Windows.DefMDIChildProc);
				((TCustomForm)(this)).GetBorderIconStyles(ref Params.Style, ref Params.ExStyle);
			}
		}

		protected internal override void CreateWnd()
		{
			tagCLIENTCREATESTRUCT MdiParams = default(tagCLIENTCREATESTRUCT);
			Int32 I;
			base.CreateWnd();
			if (Borland.Vcl.Units.Controls.NewStyleControls)
			{
				// A new window gets the form or application icon, or 0 for dialog borders, as
				// SetBorderStyle does on a live window.
				if (((TCustomForm)(this)).BorderStyle != TFormBorderStyle.bsDialog)
					Forms.SendMessage(((TCustomForm)(this)).Handle, 128u, 1, (Int32)(((TCustomForm)(this)).GetIconHandle()));
				else
					Forms.SendMessage(((TCustomForm)(this)).Handle, 128u, 1, 0);
			}
			if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0)
			{
				switch (((TCustomForm)(this)).FormStyle)
				{
					case TFormStyle.fsMDIForm: 
						// The MDI client numbers child windows from 65280 and lists them under the
						// Window menu's handle, 0 when there is none.
						MdiParams.idFirstChild = 65280u;
						MdiParams.hWindowMenu = 0;
						if (((TCustomForm)(this)).FWindowMenu != null)
							MdiParams.hWindowMenu = (Int32)(((TCustomForm)(this)).FWindowMenu.Handle);
						((TCustomForm)(this)).FClientHandle = new HwndWrapperHost(((TCustomForm)(this)).FHandle);
						((TCustomForm)(this)).FClientHandle.Handle = Windows.CreateWindowEx(512u, "MDICLIENT", "", 1446182913u, 
							0, 0, ((TCustomForm)(this)).ClientWidth, 
							((TCustomForm)(this)).ClientHeight, ((TCustomForm)(this)).Handle, 
							0u, WinUtils.HInstance(), 
							ref MdiParams);
						((TCustomForm)(this)).FClientHandle.FObjInstance = WinUtils.MakeObjectInstance(new TWndMethod(((TCustomForm)(this)).ClientWndProc));
						((TCustomForm)(this)).FDefClientProc = Windows.SetWindowLong(((TCustomForm)(this)).ClientHandle, Windows.GWL_WNDPROC, 
							((TCustomForm)(this)).FClientHandle.FObjInstance);
						break;
					case TFormStyle.fsStayOnTop: 
						// A stay-on-top form is placed with UInt32.MaxValue, the same value
						// HWND_STYLE holds for fsStayOnTop.
						Windows.SetWindowPos(((TCustomForm)(this)).Handle, UInt32.MaxValue, 0, 0, 0, 0, 19u);
						break;
				}
			}
			// Children noted by WMDestroy are rebuilt now that this form has a window to own them,
			// and the list is cleared so each is rebuilt once.
			if (((TCustomForm)(this)).FRecreateChildren != null)
			{
				for (I = 0; I <= ((TCustomForm)(this)).FRecreateChildren.Count - 1; I++)
					(((TCustomForm)(this)).FRecreateChildren.get_Items(I) as TCustomForm).UpdateControlState();
				((TCustomForm)(this)).FRecreateChildren.Clear();
			}
			// Each foreign control window recorded by CMPopupHwndDestroy is sent message 45129
			// with its ID and the new handle, then the array is emptied.
			for (I = 0; I <= (((TCustomForm)(this)).FPopupWnds != null ? ((TCustomForm)(this)).FPopupWnds.Length : 0) - 1; I++)
				Forms.SendMessage(((TCustomForm)(this)).FPopupWnds[I].ControlWnd, 45129u, ((TCustomForm)(this)).FPopupWnds[I].ID, (Int32)(((TCustomForm)(this)).WindowHandle));
			((TCustomForm)(this)).FPopupWnds = new TPopupWnd[0];
		}

		protected internal virtual void Deactivate()
		{
			// Mirrors Activate: nested deactivation with message 45057, then OnDeactivate.
			Forms.DoNestedActivation(45057u, ((TCustomForm)(this)).ActiveControl, this);
			if (((TCustomForm)(this)).FOnDeactivate != null)
				((TCustomForm)(this)).FOnDeactivate((Object)(this));
		}

		protected internal override void DefineProperties(TFiler Filer)
		{
			base.DefineProperties(Filer);
			// PixelsPerInch has a writer only and TextHeight both directions, each only for real
			// forms; the last two entries are read-only and never written.
			Filer.DefineProperty("PixelsPerInch", (TReaderProc)(null), new TWriterProc(WritePixelsPerInch), !((TCustomForm)(this)).IsControl);
			Filer.DefineProperty("TextHeight", new TReaderProc(ReadTextHeight), new TWriterProc(WriteTextHeight), !((TCustomForm)(this)).IsControl);
			Filer.DefineProperty("IgnoreFontProperty", 
								new TReaderProc(ReadIgnoreFontProperty),
								(TWriterProc)(null), 
								false);
			Filer.DefineProperty("OldCreateOrder", 
								new TReaderProc(IgnoreIdent), 
								(TWriterProc)(null), 
								false);
		}

		protected internal override void DestroyHandle()
		{
			Int32 I;
			FormHost Host;
			// Only a form with a window tears down owned forms: listed popup children first, then
			// any other window of this thread owned by it, through FormHost.
			if (((TCustomForm)(this)).WindowHandle != 0u)
			{
				if (((TCustomForm)(this)).FPopupChildren != null)
					for (I = 0; I <= ((TCustomForm)(this)).FPopupChildren.Count - 1; I++)
					{
						// While this form is recreating, each child is flagged as recreating for
						// its own DestroyHandle and the flag is removed again in the finally
						// block.
						if ((((TCustomForm)(this)).ControlState & TControlState.csRecreating) != 0)
							(((TCustomForm)(this)).FPopupChildren.get_Items(I) as TCustomForm).UpdateRecreatingFlag(true);
						try
						{
							(((TCustomForm)(this)).FPopupChildren.get_Items(I) as TCustomForm).DestroyHandle();
						}
						finally
						{
							if ((((TCustomForm)(this)).ControlState & TControlState.csRecreating) != 0)
								(((TCustomForm)(this)).FPopupChildren.get_Items(I) as TCustomForm).UpdateRecreatingFlag(false);
						}
					}
				Host = new FormHost();
				Host.FOwner = ((TCustomForm)(this)).WindowHandle;
				// The thread enumeration passes 1 as Data while this form is recreating and 0
				// otherwise, which DestroyPopupWindow hands to UpdateRecreatingFlag.
				Windows.EnumThreadWindows(Windows.GetCurrentThreadId(), new TFNWndEnumProc(Host.DestroyPopupWindow), (((TCustomForm)(this)).ControlState & TControlState.csRecreating) != 0 ? 1 : 0);
			}
			base.DestroyHandle();
		}

		protected internal override void DestroyWindowHandle()
		{
			// A form flagged fsCreatedMDIChild is destroyed by message 545 to the main form's
			// client instead of directly; the client handle is zeroed afterwards in either case.
			if ((((TCustomForm)(this)).FFormState & TFormState.fsCreatedMDIChild) != 0)
				Forms.SendMessage(Forms.Application.MainForm.ClientHandle, 545u, (Int32)(((TCustomForm)(this)).Handle), 0);
			else
				base.DestroyWindowHandle();
			if (((TCustomForm)(this)).FClientHandle != null)
				((TCustomForm)(this)).FClientHandle.Handle = 0u;
		}

		protected internal virtual void DoClose(ref TCloseAction Action)
		{
			// The handler may change Action, for example to caNone to refuse closing or caFree to
			// free the form.
			if (((TCustomForm)(this)).FOnClose != null)
				((TCustomForm)(this)).FOnClose(this, ref Action);
		}

		protected internal virtual void DoCreate()
		{
			if (((TCustomForm)(this)).FOnCreate != null)
			{
				try
				{
					((TCustomForm)(this)).FOnCreate((Object)(this));
				}
				catch (Exception E)
				{
					Object Current = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
					Borland.Delphi.Units.System.LastException = Current;
					// The default HandleCreateException reports the error and returns true, so
					// creation carries on; an override returning false makes the exception
					// propagate.
					if (!(((TCustomForm)(this)).HandleCreateException()))
						throw;
					Borland.Delphi.Units.System.LastException = null;
				}
			}
			// A form whose state has fsVisible is shown after OnCreate.
			if ((((TCustomForm)(this)).FFormState & TFormState.fsVisible) != 0)
				((TCustomForm)(this)).Visible = true;
		}

		protected internal virtual void DoDestroy()
		{
			if (((TCustomForm)(this)).FOnDestroy != null)
			{
				try
				{
					((TCustomForm)(this)).FOnDestroy((Object)(this));
				}
				catch (Exception E)
				{
					Object Current = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : E;
					Borland.Delphi.Units.System.LastException = Current;
					// Errors in OnDestroy are reported and swallowed so destruction can continue.
					Forms.Application.HandleException(this);
					Borland.Delphi.Units.System.LastException = null;
				}
			}
		}

		protected internal virtual void DoHide()
		{
			if (((TCustomForm)(this)).FOnHide != null)
				((TCustomForm)(this)).FOnHide((Object)(this));
		}

		protected internal virtual void DoShow()
		{
			if (((TCustomForm)(this)).FOnShow != null)
				((TCustomForm)(this)).FOnShow((Object)(this));
		}

		protected internal virtual void GetBorderIconStyles(ref UInt32 Style, ref UInt32 ExStyle)
		{
			TFormBorderStyle RefBorderStyle;
			TBorderIcons RefBorderIcons;
			// The masks clear exactly the bits this method may set, 524288, 131072 and 65536 in
			// the style and 1024 in the extended style, so reapplying it to a live window's styles
			// replaces them instead of accumulating.
			Style = Style & 4294246399u;
			ExStyle = ExStyle & 4294966271u;
			RefBorderStyle = (TFormBorderStyle)(((TCustomForm)(this)).FBorderStyle);
			if (((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIChild && 
				(((RefBorderStyle == TFormBorderStyle.bsNone) || (RefBorderStyle == TFormBorderStyle.bsDialog))))
				RefBorderStyle = TFormBorderStyle.bsSizeable;
			RefBorderIcons = (TBorderIcons)(((TCustomForm)(this)).FBorderIcons);
			// The border limits the icons: bsNone allows none, bsDialog only system menu and help,
			// the two tool-window styles only system menu. Example: bsDialog with all icons
			// requested keeps just system menu and help.
			switch (RefBorderStyle)
			{
				case TFormBorderStyle.bsNone: 
					RefBorderIcons = (TBorderIcons)(0);
					break;
				case TFormBorderStyle.bsDialog: 
					RefBorderIcons = RefBorderIcons & (TBorderIcons.biSystemMenu | TBorderIcons.biHelp);
					break;
				case TFormBorderStyle.bsToolWindow: 
				case TFormBorderStyle.bsSizeToolWin: 
					RefBorderIcons = RefBorderIcons & TBorderIcons.biSystemMenu;
					break;
			}
			switch (RefBorderStyle)
			{
				case TFormBorderStyle.bsNone: 
				case TFormBorderStyle.bsSingle: 
				case TFormBorderStyle.bsSizeable: 
					// Minimize and maximize bits are given only to bsNone, bsSingle and
					// bsSizeable, and on an MDI child only if it also has the system menu.
					if (((TCustomForm)(this)).FormStyle != TFormStyle.fsMDIChild || (RefBorderIcons & TBorderIcons.biSystemMenu) != 0)
					{
						if ((RefBorderIcons & TBorderIcons.biMinimize) != 0)
							Style = Style | 131072u;
						if ((RefBorderIcons & TBorderIcons.biMaximize) != 0)
							Style = Style | 65536u;
					}
					break;
			}
			if ((RefBorderIcons & TBorderIcons.biSystemMenu) != 0)
				Style = Style | 524288u;
			if ((RefBorderIcons & TBorderIcons.biHelp) != 0)
				ExStyle = ExStyle | 1024u;
		}

		protected internal virtual void GetBorderStyles(ref UInt32 Style, ref UInt32 ExStyle, ref UInt32 ClassStyle)
		{
			TFormBorderStyle RefBorderStyle;
			// The three masks clear the style, extended and class bits that the cases below may
			// set, except class bit 8, so reapplying the method replaces the border bits of a live
			// window.
			Style = Style & 2134638463u;
			ExStyle = ExStyle & 4294966910u;
			ClassStyle = ClassStyle & 4294957055u;
			RefBorderStyle = (TFormBorderStyle)(((TCustomForm)(this)).FBorderStyle);
			if (((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIChild && (
				(RefBorderStyle == TFormBorderStyle.bsNone) || (RefBorderStyle == TFormBorderStyle.bsDialog)))
				RefBorderStyle = TFormBorderStyle.bsSizeable;
			switch (RefBorderStyle)
			{
				case TFormBorderStyle.bsNone: 
					// A borderless top-level form gets style bit 2147483648; a borderless embedded
					// form gets no border bits at all.
					if (((TCustomForm)(this)).Parent == null && (((TCustomForm)(this)).ParentWindow == 0u))
						Style = Style | 2147483648u;
					break;
				case TFormBorderStyle.bsSingle: 
				case TFormBorderStyle.bsToolWindow: 
					Style = Style | 12582912u;
					break;
				case TFormBorderStyle.bsSizeable: 
				case TFormBorderStyle.bsSizeToolWin: 
					Style = Style | 12845056u;
					break;
				case TFormBorderStyle.bsDialog: 
					// A dialog gets the caption bits, plus bit 2147483648 unless it is embedded in
					// the designer, extended bits 1 and 256, extra style bits under old-style
					// controls, and class bits 8, 2048 and 8192.
					if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) != 0 && (((TCustomForm)(this)).Parent != null))
						Style = Style | 12582912u;
					else
						Style = Style | 2147483648u | 12582912u;
					ExStyle = ExStyle | 1u | 256u;
					if (!Borland.Vcl.Units.Controls.NewStyleControls)
						Style = Style | 4194304u | 128u;
					ClassStyle = ClassStyle | 8u | 2048u | 8192u;
					break;
			}
			switch (RefBorderStyle)
			{
				case TFormBorderStyle.bsToolWindow: 
				case TFormBorderStyle.bsSizeToolWin: 
					// Tool-window borders set ex-style 128 except on MDI children. Example:
					// bsSizeToolWin on an ordinary form gives style 12845056 and ex-style 128.
					if (((TCustomForm)(this)).FormStyle != TFormStyle.fsMDIChild)
						ExStyle = ExStyle | 128u;
					break;
			}
		}

		protected internal override TRect GetClientRect()
		{
			TRect Result = default(TRect);
			// A minimized window's own client area says nothing useful, so the client size is
			// derived from Width and Height minus the frame AdjustWindowRectEx reports for an
			// empty rectangle. Example: a frame of (-4, -23, 4, 4) on 320 x 240 gives 312 x 213.
			if (Windows.IsIconic(((TCustomForm)(this)).Handle) != (LongBool)(0))
			{
				Windows.SetRect(out Result, 0, 0, 0, 0);
				Windows.AdjustWindowRectEx(ref Result, (UInt32)(Windows.GetWindowLong(((TCustomForm)(this)).Handle, Windows.GWL_STYLE)), (LongBool)(-(((TCustomForm)(this)).Menu != null ? 1 : 0)), 
					(UInt32)(Windows.GetWindowLong(((TCustomForm)(this)).Handle, Windows.GWL_EXSTYLE)));
				Windows.SetRect(out Result, 0, 0, ((TCustomForm)(this)).Width - Result.Right + Result.Left, ((TCustomForm)(this)).Height - Result.Bottom + Result.Top);
			}
			else
				Result = (TRect)(base.GetClientRect());
			return Result;
		}

		protected internal override Boolean GetFloating()
		{
			Boolean Result = false;
			// A form is floating when it is not docked and its floating dock site class is its own
			// class.
			Result = (Boolean)((((TCustomForm)(this)).HostDockSite == null) && 
				object.Equals(((TCustomForm)(this)).FloatingDockSiteClass, ((TCustomForm)(this)).ClassType()));
			return Result;
		}

		protected internal virtual UInt32 GetOwnerWindow()
		{
			UInt32 Result = 0u;
			// Returns 0 when no handle exists, without creating one.
			if (((TCustomForm)(this)).WindowHandle != 0u)
				Result = Windows.GetWindow(((TCustomForm)(this)).WindowHandle, 4u);
			else
				Result = 0u;
			return Result;
		}

		protected internal virtual Boolean HandleCreateException()
		{
			Boolean Result = false;
			// Reports the exception and returns true, letting DoCreate continue as if OnCreate had
			// succeeded.
			Forms.Application.HandleException(this);
			Result = (Boolean)(true);
			return Result;
		}

		protected internal override void Loaded()
		{
			TWinControl TmpActiveControl;
			base.Loaded();
			if (((TCustomForm)(this)).ActiveControl != null)
			{
				// The streamed active control is re-applied now that loading has ended; the field
				// is cleared first so SetActiveControl sees a change, and a control that cannot
				// take focus is dropped.
				if ((((TCustomForm)(this)).Parent == null) || (TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0)
				{
					TmpActiveControl = (TWinControl)(((TCustomForm)(this)).ActiveControl);
					((TCustomForm)(this)).FActiveControl = null;
					if (TmpActiveControl.CanFocus())
						((TCustomForm)(this)).SetActiveControl(TmpActiveControl);
				}
			}
		}

		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			Int32 I;
			base.Notification(AComponent, Operation);
			switch (Operation)
			{
				case TOperation.opInsert: 
					// Outside loading, the first main menu this form owns is taken as its Menu
					// when none is set.
					if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csLoading) == 0 && (((TCustomForm)(this)).Menu == null) && object.Equals(TComponentHelper.get_Owner(AComponent), this) && AComponent is TMainMenu)
						((TCustomForm)(this)).Menu = AComponent as TMainMenu;
					break;
				case TOperation.opRemove: 
					// On removal every reference to the component is cleared; popup children and
					// recreate entries also drop the free notification they had set.
					if (object.Equals(((TCustomForm)(this)).Menu, AComponent))
						((TCustomForm)(this)).Menu = null;
					if (object.Equals(((TCustomForm)(this)).WindowMenu, AComponent))
						((TCustomForm)(this)).WindowMenu = null;
					if (object.Equals(((TCustomForm)(this)).ObjectMenuItem, AComponent))
						((TCustomForm)(this)).ObjectMenuItem = null;
					if (object.Equals(((TCustomForm)(this)).PopupParent, AComponent))
						((TCustomForm)(this)).PopupParent = null;
					if (((TCustomForm)(this)).FPopupChildren != null)
					{
						I = (Int32)((TCustomForm)(this)).FPopupChildren.IndexOf(AComponent);
						if (I >= 0)
						{
							((TCustomForm)(this)).FPopupChildren.Delete(I);
							TComponentHelper.RemoveFreeNotification(AComponent, (Component)(this));
						}
					}
					if (((TCustomForm)(this)).FRecreateChildren != null)
					{
						I = (Int32)((TCustomForm)(this)).FRecreateChildren.IndexOf(AComponent);
						if (I >= 0)
						{
							((TCustomForm)(this)).FRecreateChildren.Delete(I);
							TComponentHelper.RemoveFreeNotification(AComponent, (Component)(this));
						}
					}
					if (object.Equals(((TCustomForm)(this)).FInternalPopupParent, AComponent))
						((TCustomForm)(this)).FInternalPopupParent = null;
					break;
			}
			// The designer is told of every insertion and removal after the form's own handling.
			if (((TCustomForm)(this)).FDesigner != null)
				((IDesignerNotify)(((TCustomForm)(this)).FDesigner)).Notification((MarshalByRefObject)(AComponent), Operation);
		}

		protected internal virtual void Paint()
		{
			if (((TCustomForm)(this)).FOnPaint != null)
				((TCustomForm)(this)).FOnPaint((Object)(this));
		}

		/// <summary>
		/// The canvas stays locked for the whole paint, the DC is attached only while the designer
		/// grid or Paint runs, and the nested finally blocks detach and unlock even when painting
		/// throws.
		/// </summary>
		protected internal override void PaintWindow(UInt32 DC)
		{
			((TCustomForm)(this)).FCanvas.Lock();
			try
			{
				((TCustomForm)(this)).FCanvas.Handle = DC;
				try
				{
					if (((TCustomForm)(this)).FDesigner != null)
						((TCustomForm)(this)).FDesigner.PaintGrid();
					else
						((TCustomForm)(this)).Paint();
				}
				finally
				{
					((TCustomForm)(this)).FCanvas.Handle = 0u;
				}
			}
			finally
			{
				((TCustomForm)(this)).FCanvas.Unlock();
			}
		}

		protected internal override Boolean PaletteChanged(Boolean Foreground)
		{
			Boolean Result = false;
			TForm Child;
			TForm ActiveChild;
			Int32 I;
			// The active MDI child realizes first; in foreground mode the loop stops as soon as
			// any child reports a change.
			ActiveChild = (TForm)(((TCustomForm)(this)).ActiveMDIChild);
			if (ActiveChild != null)
				Result = (Boolean)(((TCustomForm)(ActiveChild)).PaletteChanged(Foreground));
			for (I = 0; I <= ((TCustomForm)(this)).MDIChildCount - 1; I++)
			{
				if (Foreground && Result)
					return Result;
				Child = (TForm)(((TCustomForm)(this)).get_MDIChildren(I));
				if (!object.Equals(ActiveChild, Child))
					Result = (Boolean)(((TCustomForm)(Child)).PaletteChanged(Foreground) || 
						Result);
			}
			// The form's own palette is realized only when no child already did in foreground
			// mode.
			if (!(Foreground && Result))
				Result = (Boolean)(base.PaletteChanged(Foreground));
			return Result;
		}

		protected internal override void ReadState(TReader Reader)
		{
			Boolean ScaleControls;
			Int32 CurTextHeight;
			((TCustomForm)(this)).DisableAlign();
			try
			{
				((TCustomForm)(this)).FClientWidth = (Int32)(0);
				((TCustomForm)(this)).FClientHeight = (Int32)(0);
				((TCustomForm)(this)).FTextHeight = (Int32)(0);
				ScaleControls = false;
				base.ReadState(Reader);
				// Scaling needs both a stored pixels per inch and a stored text height. With
				// sfFont, the font height is first scaled by screen over stored DPI, e.g. -11 at
				// 96 becomes -14 at 120.
				if (((TCustomForm)(this)).FPixelsPerInch != 0 && (((TCustomForm)(this)).FTextHeight > 0))
				{
					if (((((TCustomForm)(this)).ScalingFlags & TScalingFlags.sfFont) != 0) && (((TCustomForm)(this)).FPixelsPerInch != Forms.Screen.PixelsPerInch))
						((TCustomForm)(this)).Font.Height = (Int32)(Windows.MulDiv(((TCustomForm)(this)).Font.Height, Forms.Screen.PixelsPerInch, 
							((TCustomForm)(this)).FPixelsPerInch));
					((TCustomForm)(this)).FPixelsPerInch = (Int32)(Forms.Screen.PixelsPerInch);
					CurTextHeight = (Int32)(((TCustomForm)(this)).GetTextHeight());
					// When the text height of "0" changed, scroll bars, constraints and controls
					// scale by current over stored height. Example: stored 13, current 16 turns a
					// streamed client width of 390 into 480.
					if (((TCustomForm)(this)).FTextHeight != CurTextHeight)
					{
						ScaleControls = true;
						((TCustomForm)(this)).ScaleScrollBars(CurTextHeight, ((TCustomForm)(this)).FTextHeight);
						((TCustomForm)(this)).ScaleConstraints(CurTextHeight, ((TCustomForm)(this)).FTextHeight);
						((TCustomForm)(this)).ScaleControls(CurTextHeight, ((TCustomForm)(this)).FTextHeight);
						if ((((TCustomForm)(this)).ScalingFlags & TScalingFlags.sfWidth) != 0)
							((TCustomForm)(this)).FClientWidth = (Int32)(Windows.MulDiv(((TCustomForm)(this)).FClientWidth, CurTextHeight, ((TCustomForm)(this)).FTextHeight));
						if ((((TCustomForm)(this)).ScalingFlags & TScalingFlags.sfHeight) != 0)
							((TCustomForm)(this)).FClientHeight = (Int32)(Windows.MulDiv(((TCustomForm)(this)).FClientHeight, CurTextHeight, ((TCustomForm)(this)).FTextHeight));
						if ((((TCustomForm)(this)).ScalingFlags & TScalingFlags.sfDesignSize) != 0)
						{
							((TCustomForm)(this)).FDesignSize.X = (Int32)(Windows.MulDiv(((TCustomForm)(this)).FDesignSize.X, CurTextHeight, ((TCustomForm)(this)).FTextHeight));
							((TCustomForm)(this)).FDesignSize.Y = (Int32)(Windows.MulDiv(((TCustomForm)(this)).FDesignSize.Y, CurTextHeight, ((TCustomForm)(this)).FTextHeight));
						}
					}
				}
				// The streamed client size is applied only now, after possible scaling; zero means
				// none was read.
				if (((TCustomForm)(this)).FClientWidth > 0)
					base.ClientWidth = (Int32)(((TCustomForm)(this)).FClientWidth);
				if (((TCustomForm)(this)).FClientHeight > 0)
					base.ClientHeight = (Int32)(((TCustomForm)(this)).FClientHeight);
				((TCustomForm)(this)).ScalingFlags = (TScalingFlags)(0);
				// Without text-height scaling the same scroll-bar and control pass still runs with
				// a 1:1 ratio, leaving sizes as they are.
				if (ScaleControls == false)
				{
					((TCustomForm)(this)).ScaleScrollBars(1, 1);
					((TCustomForm)(this)).ScaleControls(1, 1);
				}
				((TCustomForm)(this)).Perform(Borland.Vcl.Units.Controls.CM_PARENTBIDIMODECHANGED, 0, 0);
			}
			finally
			{
				((TCustomForm)(this)).EnableAlign();
			}
		}

		protected internal override void RequestAlign()
		{
			// A top-level form is aligned by Screen; an embedded one uses the normal path at run
			// time and does nothing at design time.
			if (((TCustomForm)(this)).Parent == null)
				Forms.Screen.AlignForm(this);
			else
				if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0)
					base.RequestAlign();
		}

		protected internal override void SetChildOrder(Component Child, Int32 Order)
		{
			Int32 I;
			Int32 ZOrder;
			if (Child is TControl)
				base.SetChildOrder(Child, Order);
			else
			{
				// Non-control components are ordered only among those without a parent, after the
				// controls. Example: with 3 controls, Order 4 becomes 1 and the child moves to the
				// index of the second parentless component.
				Order = (Int32)(Order - ((TCustomForm)(this)).ControlCount);
				ZOrder = -1;
				for (I = 0; I <= TComponentHelper.get_ComponentCount((Component)this) - 1; I++)
					if (!(Borland.Delphi.Units.System.GetHelperInterface(TComponentHelper.get_Components((Component)this, I), typeof(TComponentHelper)) as IComponentHooks).HasParent())
					{
						ZOrder += 1;
						if (ZOrder == Order)
						{
							TComponentHelper.set_ComponentIndex(Child, I);
							break;
						}
					}
			}
		}

		protected internal override void SetParentBiDiMode(Boolean Value)
		{
			// Only a real change is passed on; a top-level form then re-runs the parent BiDi
			// handling itself, since no parent control will notify it.
			if (((TCustomForm)(this)).ParentBiDiMode != Value)
			{
				base.SetParentBiDiMode(Value);
				if (((TCustomForm)(this)).Parent == null)
					((TCustomForm)(this)).Perform(Borland.Vcl.Units.Controls.CM_PARENTBIDIMODECHANGED, 0, 0);
			}
		}

		protected internal override void DoDock(TWinControl NewDockSite, ref TRect ARect)
		{
			// Undocking restores the saved border; docking a floating form saves the current
			// border and goes borderless. Only the field is written, so no window update happens
			// here.
			if (!object.Equals(NewDockSite, ((TCustomForm)(this)).HostDockSite))
				if (NewDockSite == null || ((TCustomForm)(this)).Floating)
				{
					if (NewDockSite == null)
						((TCustomForm)(this)).FBorderStyle = (TFormBorderStyle)(((TCustomForm)(this)).FSavedBorderStyle);
					else
					{
						((TCustomForm)(this)).FSavedBorderStyle = (TFormBorderStyle)(((TCustomForm)(this)).BorderStyle);
						((TCustomForm)(this)).FBorderStyle = TFormBorderStyle.bsNone;
					}
				}
			base.DoDock(NewDockSite, ref ARect);
		}

		protected internal override void SetParent(TWinControl AParent)
		{
			Boolean Recreate;
			// Reparenting to the form itself or to the current parent is ignored.
			if (!object.Equals(((TCustomForm)(this)).Parent, AParent) && !object.Equals(AParent, this))
			{
				// Leaving the top-level state destroys the window under the recreating flag; a
				// form already embedded keeps its handle for the base to move.
				Recreate = (Boolean)(((TCustomForm)(this)).Parent == null);
				if (Recreate)
					((TCustomForm)(this)).UpdateRecreatingFlag(true);
				try
				{
					if (Recreate)
						((TCustomForm)(this)).DestroyHandle();
					// The active control is cleared at run time and the focused control always,
					// since focus bookkeeping is per parent form.
					if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0)
						((TCustomForm)(this)).FActiveControl = null;
					((TCustomForm)(this)).FFocusedControl = null;
					base.SetParent(AParent);
					// Becoming top-level again lets UpdateControlState bring back the window.
					if (((TCustomForm)(this)).Parent == null)
						((TCustomForm)(this)).UpdateControlState();
				}
				finally
				{
					if (Recreate)
						((TCustomForm)(this)).UpdateRecreatingFlag(false);
				}
			}
		}

		protected internal virtual void UpdateActions()
		{
			Int32 I;
			TMenuItem VMenuItem;
			if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0 && ((TCustomForm)(this)).Showing)
			{
				// Update the form's own actions first, then the menu items and the controls
				((TCustomForm)(this)).InitiateAction();
				// Only visible top-level menu items run their update; the controls follow through
				// InitiateControlActions.
				if (((TCustomForm)(this)).Menu != null)
				{
					for (I = 0; I <= ((TCustomForm)(this)).Menu.Items.Count - 1; I++) 
					{
						VMenuItem = ((TCustomForm)(this)).Menu.Items[I];
						if (VMenuItem.Visible)
							VMenuItem.InitiateAction();
					}
				}
				InitiateControlActions(this);
			}
		}

		protected internal unsafe void UpdateWindowState()
		{
			tagWINDOWPLACEMENT WindowPlacement = default(tagWINDOWPLACEMENT);
			if (((TCustomForm)(this)).HandleAllocated())
			{
				// GetWindowPlacement needs the length filled in before the call.
				WindowPlacement.length = (UInt32)(sizeof(tagWINDOWPLACEMENT));
				Windows.GetWindowPlacement(((TCustomForm)(this)).Handle, out WindowPlacement);
				// showCmd 2 maps to minimized and 3 to maximized; every other value counts as
				// normal.
				switch (WindowPlacement.showCmd)
				{
					case 2: 
						((TCustomForm)(this)).FWindowState = TWindowState.wsMinimized;
						break;
					case 3: 
						((TCustomForm)(this)).FWindowState = TWindowState.wsMaximized;
						break;
					default: 
						((TCustomForm)(this)).FWindowState = TWindowState.wsNormal;
						break;
				}
			}
		}

		protected internal override void ValidateRename(Component AComponent, [In] String CurName, [In] String NewName)
		{
			base.ValidateRename(AComponent, CurName, NewName);
			// The base checks the name first; the designer then sees every rename of an owned
			// component.
			if (((TCustomForm)(this)).FDesigner != null)
				((TCustomForm)(this)).FDesigner.ValidateRename(AComponent, CurName, NewName);
		}

		protected internal override void VisibleChanging()
		{
			// Hiding a visible top-level MDI child raises, since Visible still holds the old value
			// here.
			if (((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIChild && ((TCustomForm)(this)).Visible && (((TCustomForm)(this)).Parent == null))
				throw new EInvalidOperation(Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SMDIChildNotVisible"));
		}

		protected internal override void WndProc(ref TMessage Message)
		{
			UInt32 RW;
			TWinControl Control;
			TCanvas C;
			tagDRAWITEMSTRUCT DIS;
			TMenuItem MenuItem;
			TWMMeasureItem MI;
			tagMEASUREITEMSTRUCT MIS;
			Int32 SaveIndex;
			UInt32 MenuDC;
			TMenuItem VMenuItem;
			Int32 VItemHeight;
			Int32 VItemWidth;
			TWMWindowPosMsg Msg2;
			tagWINDOWPOS LWindowPos;
			Boolean FixupFlags;
			TCustomForm RefForm;
			UInt32 FocusHandle;
			switch (Message.Msg)
			{
				case 45127: 
					// Walks up from the window in WParam until a VCL control is found or the top
					// is reached.
					RW = (UInt32)(Message.WParam);
					Control = null;
					while ((RW != 0u) && (Control == null))
					{
						Control = Borland.Vcl.Units.Controls.FindControl(RW);
						RW = Windows.GetParent(RW);
					}
					if (Control != null)
					{
						RefForm = Forms.GetParentForm(Control, false);
						// Focus is left alone when the control is already this form's active
						// control, or when it sits on another form that is already Screen's active
						// form; otherwise that form moves focus to the control.
						if (!(object.Equals(((TCustomForm)(this)).FActiveControl, Control) || !object.Equals(RefForm, this) && object.Equals(RefForm, Forms.Screen.FActiveCustomForm)))
							RefForm.SetFocusedControl(Control);
					}
					break;
				case 45083: 
					// A docked form has no activation of its own, so exit and enter messages stand
					// in for deactivation and activation.
					if (((TCustomForm)(this)).HostDockSite != null)
						((TCustomForm)(this)).Deactivate();
					break;
				case Borland.Vcl.Units.Controls.CM_ENTER: 
					if (((TCustomForm)(this)).HostDockSite != null)
						((TCustomForm)(this)).Activate();
					break;
				case 70: 
					// Default position and size fixes apply only while loading at run time: the
					// equality test fails unless csLoading is set and csDesigning is clear.
					if ((TComponentHelper.get_ComponentState((Component)this) & (TComponentState.csLoading | TComponentState.csDesigning)) != TComponentState.csLoading)
						break;
					Msg2 = new TWMWindowPosMsg(Message);
					LWindowPos = Msg2.WindowPos;
					FixupFlags = false;
					switch (((TCustomForm)(this)).Position)
					{
						case TPosition.poDefault: 
						case TPosition.poDefaultPosOnly: 
							if (((TCustomForm)(this)).WindowState != TWindowState.wsMaximized)
							{
								// Default positions add flag bit 2 unless the form is maximized;
								// default sizes add bit 1 on sizeable borders; the changed
								// structure is written back only if a bit was added.
								LWindowPos.flags = LWindowPos.flags | 2u;
								FixupFlags = true;
							}
							break;
					}
					switch (((TCustomForm)(this)).Position)
					{
						case TPosition.poDefault: 
						case TPosition.poDefaultSizeOnly: 
							switch (((TCustomForm)(this)).BorderStyle)
							{
								case TFormBorderStyle.bsSizeable: 
								case TFormBorderStyle.bsSizeToolWin: 
									LWindowPos.flags = LWindowPos.flags | 1u;
									FixupFlags = true;
									break;
							}
							break;
					}
					if (FixupFlags)
						Msg2.WindowPos = LWindowPos;
					break;
				case 6: 
				case 7: 
				case 8: 
					// These three messages are swallowed completely, without the base handler,
					// while focus messages are turned off.
					if (!Forms.FocusMessages)
						return;
					if (Message.Msg != 7 || (TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) != 0)
						break;
					// Message 7 at run time hands focus on to the active MDI child of a frame, or
					// to the active control of any other form, and stops there; with nothing to
					// focus the base handler runs.
					FocusHandle = 0u;
					if (((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIForm)
					{
						if (((TCustomForm)(this)).ActiveMDIChild != null)
							FocusHandle = ((TCustomForm)(this)).ActiveMDIChild.Handle;
					}
					else
						if ((((TCustomForm)(this)).FActiveControl != null) && !object.Equals(((TCustomForm)(this)).FActiveControl, this))
							FocusHandle = ((TCustomForm)(this)).FActiveControl.Handle;
					if (FocusHandle == 0u)
						break;
					Windows.SetFocus(FocusHandle);
					return;
				case 43: 
					DIS = new TWMDrawItem(Message).DrawItemStruct;
					// Only menu items (CtlType 1) of the main menu are drawn here; anything else,
					// or an unknown ID, goes to the base handler.
					if (DIS.CtlType != 1u || (((TCustomForm)(this)).Menu == null))
						break;
					MenuItem = ((TCustomForm)(this)).Menu.FindItem((Int32)(DIS.itemID), TFindItemKind.fkCommand);
					if (MenuItem == null)
						break;
					C = new TControlCanvas();
					try
					{
						// The DC state is saved, the canvas borrows the DC with the menu font, and
						// the finally blocks detach the canvas and restore the DC before the
						// canvas is freed; the message then returns without the base handler.
						SaveIndex = (Int32)(Windows.SaveDC(DIS.hDC));
						try
						{
							C.Handle = DIS.hDC;
							C.Font = Forms.Screen.MenuFont;
							Menus.DrawMenuItem(MenuItem, C, DIS.rcItem, (TOwnerDrawState)(UInt16)(Borland.Delphi.Units.System.ConvertSet((UInt64)(DIS.itemState), 2, 0, 4, 0)));
						}
						finally
						{
							C.Handle = 0u;
							Windows.RestoreDC(DIS.hDC, SaveIndex);
						}
					}
					finally
					{
						C.Free();
					}
					return;
				case 44: 
					MI = new TWMMeasureItem(Message);
					MIS = MI.MeasureItemStruct;
					// Measuring uses the same filters as drawing, on the window DC, which is
					// released in the outer finally block.
					if (MIS.CtlType != 1u || (((TCustomForm)(this)).Menu == null))
						break;
					VMenuItem = ((TCustomForm)(this)).Menu.FindItem((Int32)(MIS.itemID), TFindItemKind.fkCommand);
					if (VMenuItem == null)
						break;
					MenuDC = Windows.GetWindowDC(((TCustomForm)(this)).Handle);
					try
					{
						C = new TControlCanvas();
						try
						{
							SaveIndex = (Int32)(Windows.SaveDC(MenuDC));
							try
							{
								C.Handle = MenuDC;
								C.Font = Forms.Screen.MenuFont;
								// The current size is passed in so the item can adjust it; both
								// values are written back to the structure and then to the
								// message.
								VItemHeight = (Int32)(MIS.itemHeight);
								VItemWidth = (Int32)(MIS.itemWidth);
								((IMenuItem)(VMenuItem)).MeasureItem(C, ref VItemWidth, ref VItemHeight);
								MIS.itemHeight = (UInt32)(VItemHeight);
								MIS.itemWidth = (UInt32)(VItemWidth);
							}
							finally
							{
								C.Handle = 0u;
								Windows.RestoreDC(MenuDC, SaveIndex);
							}
						}
						finally
						{
							C.Free();
						}
					}
					finally
					{
						Windows.ReleaseDC(((TCustomForm)(this)).Handle, MenuDC);
					}
					MI.MeasureItemStruct = MIS;
					return;
				default: 
					// When the taskbar is recreated, the form re-runs its system colour, font,
					// parent colour, parent font and BiDi notifications as if those had changed.
					if (Message.Msg == Forms.RM_TaskbarCreated)
					{
						((TCustomForm)(this)).Perform(45093u, 0, 0);
						((TCustomForm)(this)).Perform(Borland.Vcl.Units.Messages.CM_SYSCOLORCHANGE, 0, 0);
						((TCustomForm)(this)).Perform(Borland.Vcl.Units.Controls.CM_SYSFONTCHANGED, 0, 0);
						((TCustomForm)(this)).Perform(Borland.Vcl.Units.Messages.CM_PARENTCOLORCHANGED, 0, 0);
						((TCustomForm)(this)).Perform(Borland.Vcl.Units.Controls.CM_PARENTFONTCHANGED, 0, 0);
						((TCustomForm)(this)).Perform(Borland.Vcl.Units.Controls.CM_PARENTBIDIMODECHANGED, 0, 0);
					}
					break;
			}
			// Every case that only breaks still reaches the base window procedure.
			base.WndProc(ref Message);
		}

		protected internal override void Resizing(TWindowState State)
		{
			// The window state follows the new state only outside design and recreation, so
			// rebuilding a window does not overwrite the stored state.
			if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0 && (((TCustomForm)(this)).ControlState & TControlState.csRecreating) == 0)
				((TCustomForm)(this)).FWindowState = State;
			// Minimizing skips realignment; any other state change realigns, and an OLE form is
			// notified of every resize.
			if (State != TWindowState.wsMinimized)
				((TCustomForm)(this)).RequestAlign();
			if (((TCustomForm)(this)).FOleForm != null)
				((TCustomForm)(this)).FOleForm.OnResize();
		}

		protected internal TForm ActiveMDIChild
		{
			get
			{
				TForm Result = null;
				// Null unless this is an MDI frame with a client; the client is asked with message
				// 553 and the handle mapped to a VCL form.
				if ((((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIForm) && (((TCustomForm)(this)).ClientHandle != 0u))
					Result = Borland.Vcl.Units.Controls.FindControl((UInt32)(Forms.SendMessage(((TCustomForm)(this)).ClientHandle, 553u, 0, 0))) as TForm;
				return Result;
			}
		}

		Int32 IMDIForm.MDIChildCount
		{
			get { return MDIChildCount; }
		}

		protected internal Int32 MDIChildCount
		{
			get
			{
				Int32 Result = 0;
				Int32 I;
				// Counts every form on Screen whose style is fsMDIChild, for an MDI frame with a
				// client; other forms report 0.
				if ((((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIForm) && (((TCustomForm)(this)).ClientHandle != 0u))
					for (I = 0; I <= Forms.Screen.FormCount - 1; I++)
					{
						if (Forms.Screen.get_Forms(I).FormStyle == TFormStyle.fsMDIChild)
							Result += 1;
					}
				return Result;
			}
		}

		protected internal TForm get_MDIChildren(Int32 I)
		{
			Int32 II;
			TForm Form;
			if ((((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIForm) && (((TCustomForm)(this)).ClientHandle != 0u))
				for (II = 0; II <= Forms.Screen.FormCount - 1; II++)
				{
					Form = Forms.Screen.get_Forms(II);
					if (Form.FormStyle == TFormStyle.fsMDIChild)
					{
						I -= 1;
						if (I < 0)
							return Form;
					}
				}
			return null;
		}

		protected internal Boolean AlphaBlend
		{
			get
			{
				Boolean Result = false;
				Result = (Boolean)(((TCustomForm)(this)).FAlphaBlend);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetAlphaBlend(value);
			}
		}

		protected internal Byte AlphaBlendValue
		{
			get
			{
				Byte Result = 0;
				Result = (Byte)(((TCustomForm)(this)).FAlphaBlendValue);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetAlphaBlendValue(value);
			}
		}

		protected internal TBorderIcons BorderIcons
		{
			get
			{
				TBorderIcons Result = TBorderIcons.biSystemMenu;
				Result = (TBorderIcons)(((TCustomForm)(this)).FBorderIcons);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetBorderIcons(value);
			}
		}

		/// <summary>
		/// The stored_ methods tell the streaming system whether a property is written; most return
		/// IsForm so form-only properties are skipped when the class is used as an embedded
		/// control.
		/// </summary>
		protected internal bool stored_BorderIcons()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		protected internal Boolean AutoScroll
		{
			get
			{
				Boolean Result = false;
				Result = (Boolean)(base.AutoScroll);
				return Result;
			}
			set
			{
				base.AutoScroll = value;
			}
		}

		protected internal bool stored_AutoScroll()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsAutoScrollStored());
			return Result;
		}

		protected internal UInt32 ClientHandle
		{
			get
			{
				UInt32 Result = 0u;
				Result = ((TCustomForm)(this)).GetClientHandle();
				return Result;
			}
		}

		protected internal Int32 ClientHeight
		{
			get
			{
				Int32 Result = 0;
				Result = (Int32)(base.ClientHeight);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetClientHeight(value);
			}
		}

		protected internal bool stored_ClientHeight()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsClientSizeStored());
			return Result;
		}

		protected internal Int32 ClientWidth
		{
			get
			{
				Int32 Result = 0;
				Result = (Int32)(base.ClientWidth);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetClientWidth(value);
			}
		}

		protected internal bool stored_ClientWidth()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsClientSizeStored());
			return Result;
		}

		protected internal Boolean TransparentColor
		{
			get
			{
				Boolean Result = false;
				Result = (Boolean)(((TCustomForm)(this)).FTransparentColor);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetTransparentColor(value);
			}
		}

		protected internal TColor TransparentColorValue
		{
			get
			{
				TColor Result = default(TColor);
				Result = (TColor)(((TCustomForm)(this)).FTransparentColorValue);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetTransparentColorValue(value);
			}
		}

		protected internal bool Ctl3D
		{
			get
			{
				Boolean Result = false;
				Result = (Boolean)(base.Ctl3D);
				return Result;
			}
			set
			{
				base.Ctl3D = value;
			}
		}

		protected internal bool stored_Ctl3D()
		{
			Boolean Result = false;
			Result = (Boolean)(base.stored_Ctl3D());
			return Result;
		}

		protected internal TDefaultMonitor DefaultMonitor
		{
			get
			{
				TDefaultMonitor Result = TDefaultMonitor.dmDesktop;
				Result = (TDefaultMonitor)(((TCustomForm)(this)).FDefaultMonitor);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).FDefaultMonitor = (TDefaultMonitor)(value);
			}
		}

		protected internal bool stored_DefaultMonitor()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		protected internal TFormStyle FormStyle
		{
			get
			{
				TFormStyle Result = TFormStyle.fsNormal;
				Result = (TFormStyle)(((TCustomForm)(this)).GetFormStyle());
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetFormStyle(value);
			}
		}

		protected internal bool stored_FormStyle()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		protected internal TControlScrollBar HorzScrollBar
		{
			get
			{
				TControlScrollBar Result = default(TControlScrollBar);
				Result = (TControlScrollBar)(base.HorzScrollBar);
				return Result;
			}
			set
			{
				base.HorzScrollBar = (TControlScrollBar)(value);
			}
		}

		protected internal bool stored_HorzScrollBar()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		protected internal TIcon Icon
		{
			get
			{
				TIcon Result = default(TIcon);
				Result = (TIcon)(((TCustomForm)(this)).FIcon);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetIcon(value);
			}
		}

		protected internal bool stored_Icon()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsIconStored());
			return Result;
		}

		protected internal TMenuItem ObjectMenuItem
		{
			get
			{
				TMenuItem Result = default(TMenuItem);
				Result = (TMenuItem)(((TCustomForm)(this)).FObjectMenuItem);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetObjectMenuItem(value);
			}
		}

		protected internal bool stored_ObjectMenuItem()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		protected internal int PixelsPerInch
		{
			get
			{
				Int32 Result = 0;
				Result = (Int32)(((TCustomForm)(this)).GetPixelsPerInch());
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetPixelsPerInch(value);
			}
		}

		/// <summary>
		/// Always false: the value is written through DefineProperties' PixelsPerInch writer
		/// instead.
		/// </summary>
		protected internal bool stored_PixelsPerInch()
		{
			Boolean Result = false;
			Result = (Boolean)(false);
			return Result;
		}

		protected internal Boolean ParentFont
		{
			get
			{
				Boolean Result = false;
				Result = (Boolean)(base.ParentFont);
				return Result;
			}
			set
			{
				base.ParentFont = value;
			}
		}

		protected internal TPopupMenu PopupMenu
		{
			get
			{
				TPopupMenu Result = default(TPopupMenu);
				Result = (TPopupMenu)(base.PopupMenu);
				return Result;
			}
			set
			{
				base.PopupMenu = (TPopupMenu)(value);
			}
		}

		protected internal bool stored_PopupMenu()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		protected internal TList PopupChildren
		{
			get
			{
				TList Result = default(TList);
				Result = (TList)(((TCustomForm)(this)).GetPopupChildren());
				return Result;
			}
		}

		protected internal TPosition Position
		{
			get
			{
				TPosition Result = default(TPosition);
				Result = (TPosition)(((TCustomForm)(this)).FPosition);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetPosition(value);
			}
		}

		protected internal bool stored_Position()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		protected internal TPrintScale PrintScale
		{
			get
			{
				TPrintScale Result = TPrintScale.poNone;
				Result = (TPrintScale)(((TCustomForm)(this)).FPrintScale);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).FPrintScale = (TPrintScale)(value);
			}
		}

		protected internal bool stored_PrintScale()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		protected internal bool Scaled
		{
			get
			{
				Boolean Result = false;
				Result = (Boolean)(((TCustomForm)(this)).GetScaled());
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetScaled(value);
			}
		}

		protected internal bool stored_Scaled()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		protected internal TTileMode TileMode
		{
			get
			{
				TTileMode Result = TTileMode.tbHorizontal;
				Result = (TTileMode)(((TCustomForm)(this)).FTileMode);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).FTileMode = (TTileMode)(value);
			}
		}

		protected internal TControlScrollBar VertScrollBar
		{
			get
			{
				TControlScrollBar Result = default(TControlScrollBar);
				Result = (TControlScrollBar)(base.VertScrollBar);
				return Result;
			}
			set
			{
				base.VertScrollBar = (TControlScrollBar)(value);
			}
		}

		protected internal bool stored_VertScrollBar()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		protected internal bool Visible
		{
			get
			{
				Boolean Result = false;
				Result = (Boolean)(base.Visible);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetVisible(value);
			}
		}

		protected internal bool stored_Visible()
		{
			Boolean Result = false;
			Result = (Boolean)(base.stored_Visible());
			return Result;
		}

		protected internal TMenuItem WindowMenu
		{
			get
			{
				TMenuItem Result = default(TMenuItem);
				Result = (TMenuItem)(((TCustomForm)(this)).FWindowMenu);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetWindowMenu(value);
			}
		}

		protected internal bool stored_WindowMenu()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		/// <summary>
		/// The accessors of the form's own events are synchronized on the instance and read or
		/// write a single delegate field.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnActivate()
		{
			TNotifyEvent Result = default(TNotifyEvent);
			Result = (TNotifyEvent)(((TCustomForm)(this)).FOnActivate);
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnActivate(TNotifyEvent Value)
		{
			((TCustomForm)(this)).FOnActivate = (TNotifyEvent)(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnActivate()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TNotifyEvent OnActivate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Adding replaces any handler already set instead of combining them, and removing
				// clears the field only when the same delegate is passed; the events backed by the
				// base class use += and -= instead.
				set_OnActivate(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnActivate() == value)
					set_OnActivate(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TCanResizeEvent get_OnCanResize()
		{
			TCanResizeEvent Result = default(TCanResizeEvent);
			Result = (TCanResizeEvent)(base.get_OnCanResize());
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCanResize(TCanResizeEvent Value)
		{
			base.set_OnCanResize(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnCanResize()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TCanResizeEvent OnCanResize
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Events inherited from the base class pass through to it unchanged.
				base.OnCanResize += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnCanResize -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnClick()
		{
			TNotifyEvent Result = default(TNotifyEvent);
			Result = (TNotifyEvent)(base.get_OnClick());
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnClick(TNotifyEvent Value)
		{
			base.set_OnClick(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnClick()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnClick += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnClick -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TCloseEvent get_OnClose()
		{
			TCloseEvent Result = default(TCloseEvent);
			Result = (TCloseEvent)(((TCustomForm)(this)).FOnClose);
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnClose(TCloseEvent Value)
		{
			((TCustomForm)(this)).FOnClose = (TCloseEvent)(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnClose()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TCloseEvent OnClose
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnClose(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnClose() == value)
					set_OnClose(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TCloseQueryEvent get_OnCloseQuery()
		{
			TCloseQueryEvent Result = default(TCloseQueryEvent);
			Result = (TCloseQueryEvent)(((TCustomForm)(this)).FOnCloseQuery);
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCloseQuery(TCloseQueryEvent Value)
		{
			((TCustomForm)(this)).FOnCloseQuery = (TCloseQueryEvent)(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnCloseQuery()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TCloseQueryEvent OnCloseQuery
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCloseQuery(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnCloseQuery() == value)
					set_OnCloseQuery(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnCreate()
		{
			TNotifyEvent Result = default(TNotifyEvent);
			Result = (TNotifyEvent)(((TCustomForm)(this)).FOnCreate);
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnCreate(TNotifyEvent Value)
		{
			((TCustomForm)(this)).FOnCreate = (TNotifyEvent)(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnCreate()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TNotifyEvent OnCreate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnCreate(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnCreate() == value)
					set_OnCreate(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnDblClick()
		{
			TNotifyEvent Result = default(TNotifyEvent);
			Result = (TNotifyEvent)(base.get_OnDblClick());
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnDblClick(TNotifyEvent Value)
		{
			base.set_OnDblClick(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnDblClick()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TNotifyEvent OnDblClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDblClick += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDblClick -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnDestroy()
		{
			TNotifyEvent Result = default(TNotifyEvent);
			Result = (TNotifyEvent)(((TCustomForm)(this)).FOnDestroy);
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnDestroy(TNotifyEvent Value)
		{
			((TCustomForm)(this)).FOnDestroy = (TNotifyEvent)(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnDestroy()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TNotifyEvent OnDestroy
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnDestroy(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnDestroy() == value)
					set_OnDestroy(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnDeactivate()
		{
			TNotifyEvent Result = default(TNotifyEvent);
			Result = (TNotifyEvent)(((TCustomForm)(this)).FOnDeactivate);
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnDeactivate(TNotifyEvent Value)
		{
			((TCustomForm)(this)).FOnDeactivate = (TNotifyEvent)(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnDeactivate()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TNotifyEvent OnDeactivate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnDeactivate(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnDeactivate() == value)
					set_OnDeactivate(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TDragDropEvent get_OnDragDrop()
		{
			TDragDropEvent Result = default(TDragDropEvent);
			Result = (TDragDropEvent)(base.get_OnDragDrop());
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnDragDrop(TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnDragDrop()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TDragDropEvent OnDragDrop
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragDrop += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragDrop -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TDragOverEvent get_OnDragOver()
		{
			TDragOverEvent Result = default(TDragOverEvent);
			Result = (TDragOverEvent)(base.get_OnDragOver());
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnDragOver(TDragOverEvent Value)
		{
			base.set_OnDragOver(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnDragOver()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TDragOverEvent OnDragOver
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragOver += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragOver -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal THelpEvent get_OnHelp()
		{
			THelpEvent Result = default(THelpEvent);
			Result = (THelpEvent)(((TCustomForm)(this)).FOnHelp);
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnHelp(THelpEvent Value)
		{
			((TCustomForm)(this)).FOnHelp = (THelpEvent)(Value);
		}

		[BrowsableAttribute(false)]
		protected internal event THelpEvent OnHelp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnHelp(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnHelp() == value)
					set_OnHelp(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnHide()
		{
			TNotifyEvent Result = default(TNotifyEvent);
			Result = (TNotifyEvent)(((TCustomForm)(this)).FOnHide);
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnHide(TNotifyEvent Value)
		{
			((TCustomForm)(this)).FOnHide = (TNotifyEvent)(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnHide()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TNotifyEvent OnHide
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnHide(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnHide() == value)
					set_OnHide(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TKeyEvent get_OnKeyDown()
		{
			TKeyEvent Result = default(TKeyEvent);
			Result = (TKeyEvent)(base.get_OnKeyDown());
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnKeyDown(TKeyEvent Value)
		{
			base.set_OnKeyDown(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnKeyDown()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TKeyEvent OnKeyDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnKeyDown += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnKeyDown -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TKeyPressEvent get_OnKeyPress()
		{
			TKeyPressEvent Result = default(TKeyPressEvent);
			Result = (TKeyPressEvent)(base.get_OnKeyPress());
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnKeyPress(TKeyPressEvent Value)
		{
			base.set_OnKeyPress(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnKeyPress()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TKeyPressEvent OnKeyPress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnKeyPress += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnKeyPress -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TKeyEvent get_OnKeyUp()
		{
			TKeyEvent Result = default(TKeyEvent);
			Result = (TKeyEvent)(base.get_OnKeyUp());
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnKeyUp(TKeyEvent Value)
		{
			base.set_OnKeyUp(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnKeyUp()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TKeyEvent OnKeyUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnKeyUp += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnKeyUp -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TMouseActivateEvent get_OnMouseActivate()
		{
			TMouseActivateEvent Result = default(TMouseActivateEvent);
			Result = (TMouseActivateEvent)(base.get_OnMouseActivate());
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnMouseActivate(TMouseActivateEvent Value)
		{
			base.set_OnMouseActivate(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnMouseActivate()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TMouseActivateEvent OnMouseActivate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseActivate += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseActivate -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TMouseEvent get_OnMouseDown()
		{
			TMouseEvent Result = default(TMouseEvent);
			Result = (TMouseEvent)(base.get_OnMouseDown());
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnMouseDown(TMouseEvent Value)
		{
			base.set_OnMouseDown(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnMouseDown()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TMouseEvent OnMouseDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseDown += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseDown -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TMouseMoveEvent get_OnMouseMove()
		{
			TMouseMoveEvent Result = default(TMouseMoveEvent);
			Result = (TMouseMoveEvent)(base.get_OnMouseMove());
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.set_OnMouseMove(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnMouseMove()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TMouseMoveEvent OnMouseMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseMove += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseMove -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TMouseEvent get_OnMouseUp()
		{
			TMouseEvent Result = default(TMouseEvent);
			Result = (TMouseEvent)(base.get_OnMouseUp());
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnMouseUp(TMouseEvent Value)
		{
			base.set_OnMouseUp(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnMouseUp()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TMouseEvent OnMouseUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseUp += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseUp -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnPaint()
		{
			TNotifyEvent Result = default(TNotifyEvent);
			Result = (TNotifyEvent)(((TCustomForm)(this)).FOnPaint);
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnPaint(TNotifyEvent Value)
		{
			((TCustomForm)(this)).FOnPaint = (TNotifyEvent)(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnPaint()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TNotifyEvent OnPaint
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnPaint(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnPaint() == value)
					set_OnPaint(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnResize()
		{
			TNotifyEvent Result = default(TNotifyEvent);
			Result = (TNotifyEvent)(base.get_OnResize());
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnResize(TNotifyEvent Value)
		{
			base.set_OnResize(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnResize()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TNotifyEvent OnResize
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnResize += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnResize -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TShortCutEvent get_OnShortCut()
		{
			TShortCutEvent Result = default(TShortCutEvent);
			Result = (TShortCutEvent)(((TCustomForm)(this)).FOnShortCut);
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnShortCut(TShortCutEvent Value)
		{
			((TCustomForm)(this)).FOnShortCut = (TShortCutEvent)(Value);
		}

		[BrowsableAttribute(false)]
		protected internal event TShortCutEvent OnShortCut
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnShortCut(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnShortCut() == value)
					set_OnShortCut(null);
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TNotifyEvent get_OnShow()
		{
			TNotifyEvent Result = default(TNotifyEvent);
			Result = (TNotifyEvent)(((TCustomForm)(this)).FOnShow);
			return Result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnShow(TNotifyEvent Value)
		{
			((TCustomForm)(this)).FOnShow = (TNotifyEvent)(Value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal bool stored_OnShow()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		protected internal event TNotifyEvent OnShow
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnShow(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnShow() == value)
					set_OnShow(null);
			}
		}

		// TCustomForm.Create: CreateNew, then the form's view (the .dfm resource of each form class) read by the
		// runtime's InitInheritedComponent; a TForm descendant without a view raises EResNotFound. OnCreate
		// runs once the view is read (the AfterConstruction of Delphi).
		public TCustomForm(Component AOwner)
			: this(AOwner, 0, 0)
		{
			// The writer lock on the global name space is held while the form's view is read and
			// released in the finally block, before OnCreate runs.
			Classes.GlobalNameSpace.AcquireWriterLock(Int32.MaxValue);
			try
			{
				// Plain TForm instances and forms at design time skip reading a view.
				if (GetType() != typeof(TForm) && (TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) == 0)
				{
					// fsCreating marks only the time the view is being read and is cleared even if
					// reading throws.
					FFormState |= TFormState.fsCreating;
					try
					{
						// Only TForm descendants raise when no view is found; other TCustomForm
						// subclasses without a view are accepted.
						if (!Classes.InitInheritedComponent(this, typeof(TForm)) && this is TForm)
							throw new EResNotFound(SysUtils.Format(RTLConsts.SResNotFound, GetType().Name));
					}
					finally
					{
						FFormState &= ~TFormState.fsCreating;
					}
				}
			}
			finally
			{
				Classes.GlobalNameSpace.ReleaseWriterLock();
			}
			// OnCreate and the optional show run after the lock is released, once the view has
			// been read.
			DoCreate();
		}

		/// <summary>
		/// Sets defaults without reading a view: 320 x 240 at (0, 0), sizeable border with system,
		/// minimize and maximize icons, poDefaultPosOnly, alpha 255, scaled at the screen's current
		/// pixels per inch, hidden, own colour and font.
		/// </summary>
		[TIdentifier("CreateNew")]
		public TCustomForm(Component AOwner, Int32 Dummy = 0, [In] CreateOptions CreateNew = 0)
			: base(AOwner)
		{
			((TCustomForm)(this)).ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | 
				TControlStyle.csClickEvents | 
				TControlStyle.csSetCaption | 
				TControlStyle.csDoubleClicks | TControlStyle.csPannable;
			((TCustomForm)(this)).Left = 0;
			((TCustomForm)(this)).Top = 0;
			((TCustomForm)(this)).Width = 320;
			((TCustomForm)(this)).Height = 240;
			((TCustomForm)(this)).FIcon = new TIcon();
			((TCustomForm)(this)).FIcon.Width = (Int32)(MultiMon.GetSystemMetrics(49));
			((TCustomForm)(this)).FIcon.Height = (Int32)(MultiMon.GetSystemMetrics(50));
			((TCustomForm)(this)).FIcon.set_OnChange(new TNotifyEvent(this.IconChanged));
			((TCustomForm)(this)).FPosition = TPosition.poDefaultPosOnly;
			((TCustomForm)(this)).FCanvas = new TControlCanvas();
			((TCustomForm)(this)).FCanvas.Control = (TControl)(((TCustomForm)(this)));
			((TCustomForm)(this)).FBorderIcons = TBorderIcons.biSystemMenu | TBorderIcons.biMinimize | TBorderIcons.biMaximize;
			((TCustomForm)(this)).FBorderStyle = TFormBorderStyle.bsSizeable;
			((TCustomForm)(this)).FWindowState = TWindowState.wsNormal;
			((TCustomForm)(this)).FDefaultMonitor = TDefaultMonitor.dmActiveForm;
			((TCustomForm)(this)).FInCMParentBiDiModeChanged = false;
			((TCustomForm)(this)).FPixelsPerInch = (Int32)(Forms.Screen.PixelsPerInch);
			((TCustomForm)(this)).FPrintScale = TPrintScale.poProportional;
			((TCustomForm)(this)).FloatingDockSiteClass = ((TCustomForm)(this)).ClassType() as TWinControl.WinControlFactory;
			((TCustomForm)(this)).FAlphaBlendValue = 255;
			((TCustomForm)(this)).FTransparentColorValue = (TColor)(0);
			((TControl)(((TCustomForm)(this)))).Visible = false;
			((TControl)(((TCustomForm)(this)))).ParentColor = false;
			((TControl)(((TCustomForm)(this)))).ParentFont = false;
			((TCustomForm)(this)).Ctl3D = true;
			// Registering with Screen makes the form visible to SetMenu's duplicate check,
			// MDIChildCount and the focus lists; Dispose removes it.
			Forms.Screen.AddForm(this);
			((TCustomForm)(this)).FSnapBuffer = 10;
		}

		public override void Dispose()
		{
			Boolean state;
			Object Obj;
			// Disposed_ makes a second call a no-op; the writer lock is taken only when
			// destruction was not already under way, and released in the finally block only then.
			if (!Disposed_)
			{
				state = false;
				if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDestroying) == 0)
				{
					state = true;
					Classes.GlobalNameSpace.AcquireWriterLock(Int32.MaxValue);
					((TCustomForm)(this)).Destroying();
				}
				try
				{
					Forms.Screen.FSaveFocusedList.Remove(this);
					Classes.RemoveFixupReferences((Component)this, "");
					if (((TCustomForm)(this)).FOleForm != null)	
						((TCustomForm)(this)).FOleForm.OnDestroy();
					// MDI children are not hidden here, since VisibleChanging raises when a
					// top-level MDI child is hidden.
					if (((TCustomForm)(this)).FormStyle != TFormStyle.fsMDIChild)
						((TCustomForm)(this)).Hide();
					((TCustomForm)(this)).DoDestroy();
					((TCustomForm)(this)).MergeMenu(false);
					if (((TCustomForm)(this)).HandleAllocated())
						((TCustomForm)(this)).DestroyWindowHandle();
					Forms.Screen.RemoveForm(this);
					// FreeAndNil works on an Object, so each field is copied out, freed and
					// reassigned, leaving it null.
					Obj = ((TCustomForm)(this)).FCanvas;
					SysUtils.FreeAndNil(ref Obj);
					((TCustomForm)(this)).FCanvas = Obj as TControlCanvas;
					Obj = ((TCustomForm)(this)).FIcon;
					SysUtils.FreeAndNil(ref Obj);
					((TCustomForm)(this)).FIcon = Obj as TIcon;
					Obj = ((TCustomForm)(this)).FPopupChildren;
					SysUtils.FreeAndNil(ref Obj);
					((TCustomForm)(this)).FPopupChildren = Obj as TList;
					Obj = ((TCustomForm)(this)).FRecreateChildren;
					SysUtils.FreeAndNil(ref Obj);
					((TCustomForm)(this)).FRecreateChildren = Obj as TList;
					base.Dispose();
				}
				finally
				{
					if (state)
						Classes.GlobalNameSpace.ReleaseWriterLock();
				}
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Closes the form.
		/// </summary>
		public void Close()
		{
			TCloseAction Action;
			// A modal form only sets ModalResult to 2, and ShowModal's loop then runs CloseModal;
			// other forms run CloseQuery and OnClose here.
			if ((((TCustomForm)(this)).FFormState & TFormState.fsModal) != 0)
				((TCustomForm)(this)).ModalResult = (TModalResult)(2);
			else
				if (((TCustomForm)(this)).CloseQuery())
				{
					// The default action is caHide for ordinary forms; an MDI child minimizes when
					// it has the minimize icon and otherwise stays open.
					if (((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIChild)
					{
						if ((((TCustomForm)(this)).BorderIcons & TBorderIcons.biMinimize) != 0)
							Action = TCloseAction.caMinimize;
						else
							Action = TCloseAction.caNone;
					}
					else
						Action = TCloseAction.caHide;
					((TCustomForm)(this)).DoClose(ref Action);
					if (Action != TCloseAction.caNone)
					{
						// Closing the main form terminates the application whatever the action,
						// unless OnClose set caNone.
						if (object.Equals(Forms.Application.MainForm, this))
							Forms.Application.Terminate();
						else
							if (Action == TCloseAction.caHide)
								((TCustomForm)(this)).Hide();
							else
								if (Action == TCloseAction.caMinimize)
									((TCustomForm)(this)).WindowState = TWindowState.wsMinimized;
								else
									((TCustomForm)(this)).Release();
					}
				}
		}

		/// <summary>
		/// Returns whether the form may be closed.
		/// </summary>
		public virtual Boolean CloseQuery()
		{
			Boolean Result = false;
			Int32 I;
			// An MDI frame asks each child first; the first refusal returns false at once, without
			// asking further children or the frame's own OnCloseQuery.
			if (((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIForm)
			{
				Result = (Boolean)(false);
				for (I = 0; I <= ((TCustomForm)(this)).MDIChildCount - 1; I++)
					if (!(((TCustomForm)(this)).get_MDIChildren(I).CloseQuery()))
						return Result;
			}
			Result = (Boolean)(true);
			if (((TCustomForm)(this)).FOnCloseQuery != null)
				((TCustomForm)(this)).FOnCloseQuery(this, ref Result);
			return Result;
		}

		public override void DefaultHandler(ref Object Message)
		{
			TMessage Msg;
			// An MDI frame sends the size message to DefWindowProc and every other message to
			// DefFrameProc with its client; forms without a client use the base handler.
			if (((TCustomForm)(this)).ClientHandle != 0u)
			{
				Msg = Messages.UnwrapMessage(Message);
				if (Msg.Msg == Borland.Vcl.Units.Messages.WM_SIZE)
					Msg.Result = Forms.DefWindowProc(((TCustomForm)(this)).Handle, (UInt32)(Msg.Msg), Msg.WParam, Msg.LParam);
				else
					Msg.Result = Windows.DefFrameProc(((TCustomForm)(this)).Handle, ((TCustomForm)(this)).ClientHandle, (UInt32)(Msg.Msg), Msg.WParam, Msg.LParam);
			}
			else
				base.DefaultHandler(ref Message);
		}

		public void DefocusControl(TWinControl Control, Boolean Removing)
		{
			// When a control containing the focused one is removed, focus bookkeeping moves to
			// that control's parent, and an active control inside it is cleared through
			// SetActiveControl.
			if (Removing && Control.ContainsControl((TWinControl)(((TCustomForm)(this)).FFocusedControl)))
				((TCustomForm)(this)).FFocusedControl = Control.Parent;
			if (Control.ContainsControl((TWinControl)(((TCustomForm)(this)).FActiveControl)))
				((TCustomForm)(this)).SetActiveControl(null);
		}

		public override void Dock(TWinControl NewDockSite, TRect ARect)
		{
			TWinControl PrevParent;
			TWinControl PrevHostDockSite;
			PrevParent = (TWinControl)(((TCustomForm)(this)).Parent);
			PrevHostDockSite = (TWinControl)(((TCustomForm)(this)).HostDockSite);
			base.Dock(NewDockSite, ARect);
			// The window is rebuilt when docking changed the host dock site while the parent
			// stayed the same non-null control.
			if (((TCustomForm)(this)).Parent != null && object.Equals(((TCustomForm)(this)).Parent, PrevParent) && !object.Equals(PrevHostDockSite, ((TCustomForm)(this)).HostDockSite))
				((TCustomForm)(this)).RecreateWnd();
		}

		/// <summary>
		/// Makes the control the active control of the form and focuses the form.
		/// </summary>
		/// <param name="Control">The control to focus.</param>
		public void FocusControl(TWinControl Control)
		{
			Boolean WasActive;
			WasActive = (Boolean)(((TCustomForm)(this)).FActive);
			((TCustomForm)(this)).SetActiveControl(Control);
			// An inactive form is focused explicitly; an active one already received focus from
			// SetActiveControl through SetWindowFocus.
			if (WasActive == false)
				((TCustomForm)(this)).SetFocus();
		}

		public override void GetChildren(TGetChildProc Proc, Component Root)
		{
			Int32 I;
			Component Child;
			base.GetChildren(Proc, Root);
			// Streaming this form as root also lists owned components without a parent, such as
			// menus and action lists, after the base's controls.
			if (object.Equals(Root, this))
				for (I = 0; I <= TComponentHelper.get_ComponentCount((Component)this) - 1; I++)
				{
					Child = TComponentHelper.get_Components((Component)this, I);
					if (!(Borland.Delphi.Units.System.GetHelperInterface(Child, typeof(TComponentHelper)) as IComponentHooks).HasParent())
						Proc(Child);
				}
		}

		public override IDesignerNotify GetRootDesigner()
		{
			IDesignerNotify Result = default(IDesignerNotify);
			// The designer is returned only at design time; at run time the result is null even if
			// a designer is attached.
			if ((TComponentHelper.get_ComponentState((Component)this) & TComponentState.csDesigning) != 0 && (((TCustomForm)(this)).FDesigner != null))
				Result = (IDesignerNotify)(((TCustomForm)(this)).FDesigner);
			else
				Result = null;
			return Result;
		}

		public TBitmap GetFormImage()
		{
			UInt32 TopDC;
			UInt32 MemDC;
			TBitmap Result = default(TBitmap);
			TBitmap Bitmap;
			UInt32 MemBitmap;
			UInt32 OldBitmap;
			Int32 PrintBase;
			// With style bit 8388608 set, the form is painted at (-1, -1), shifting the image by
			// one pixel.
			if ((Windows.GetWindowLong(((TCustomForm)(this)).Handle, Windows.GWL_STYLE) & 8388608) != 0)
				PrintBase = -1;
			else
				PrintBase = 0;
			// The screen DC is borrowed only to create a compatible bitmap and is released at
			// once; the memory DC, the old selection and the bitmap are cleaned up in the finally
			// block.
			TopDC = Windows.GetDC(0u);
			MemBitmap = Windows.CreateCompatibleBitmap(TopDC, ((TCustomForm)(this)).ClientWidth, ((TCustomForm)(this)).ClientHeight);
			Windows.ReleaseDC(0u, TopDC);
			MemDC = Windows.CreateCompatibleDC(0u);
			OldBitmap = Windows.SelectObject(MemDC, MemBitmap);
			try
			{
				((TCustomForm)(this)).PaintTo(MemDC, PrintBase, PrintBase);
				// The returned TBitmap is new and owned by the caller; the form's client area is
				// copied into it with BitBlt.
				Bitmap = new TBitmap();
				Bitmap.Width = (Int32)(((TCustomForm)(this)).ClientWidth);
				Bitmap.Height = (Int32)(((TCustomForm)(this)).ClientHeight);
				Windows.BitBlt(Bitmap.Canvas.Handle, 0, 0, ((TCustomForm)(this)).ClientWidth, ((TCustomForm)(this)).ClientHeight, MemDC, 0, 0, 13369376u);
				Result = Bitmap;
			}
			finally
			{
				Windows.SelectObject(MemDC, OldBitmap);
				Windows.DeleteDC(MemDC);
				Windows.DeleteObject(MemBitmap);
			}
			return Result;
		}

		public void Hide()
		{
			((TCustomForm)(this)).Visible = false;
		}

		public virtual Boolean IsShortCut(ref TWMKey Message)
		{
			Boolean Result = false;
			// OnShortCut decides first; the menu is asked only when it is attached to a window;
			// action lists owned by the form, at any depth, are tried last.
			if (((TCustomForm)(this)).FOnShortCut != null)
				((TCustomForm)(this)).FOnShortCut(ref Message, ref Result);
			if ((Result == false) && (((TCustomForm)(this)).Menu == null || 
				(((TCustomForm)(this)).Menu.WindowHandle == 0u) || 
				(((TCustomForm)(this)).Menu.IsShortCut(ref Message) == false)) &&
					(IsActionListShortCut(ref Message, this) == false))
				Result = (Boolean)(false);
			else
				Result = (Boolean)(true);
			return Result;
		}

		public void MakeFullyVisible(TMonitor AMonitor = null)
		{
			Int32 X;
			Int32 Y;
			// With no monitor given, the form's current one is used.
			if (AMonitor == null)
				AMonitor = (TMonitor)(((TCustomForm)(this)).Monitor);
			X = (Int32)(((TCustomForm)(this)).Left);
			Y = (Int32)(((TCustomForm)(this)).Top);
			// Right and bottom overflow are corrected before left and top, so a form larger than
			// the monitor ends aligned with the monitor's left and top. Example: monitor 0 to
			// 1920, Left 1700, Width 400 gives X 1520.
			if (((TCustomForm)(this)).Left + ((TCustomForm)(this)).Width > AMonitor.Left + (Int32)(AMonitor.Width))
				X = (Int32)(AMonitor.Left + (Int32)(AMonitor.Width) - ((TCustomForm)(this)).Width);
			if (((TCustomForm)(this)).Left < AMonitor.Left)
				X = (Int32)(AMonitor.Left);
			if (((TCustomForm)(this)).Top + ((TCustomForm)(this)).Height > AMonitor.Top + (Int32)(AMonitor.Height))
				Y = (Int32)(AMonitor.Top + (Int32)(AMonitor.Height) - ((TCustomForm)(this)).Height);
			if (((TCustomForm)(this)).Top < AMonitor.Top)
				Y = (Int32)(AMonitor.Top);
			((TWinControl)(((TCustomForm)(this)))).SetBounds(X, Y, ((TCustomForm)(this)).Width, ((TCustomForm)(this)).Height);
		}

		public override void MouseWheelHandler(ref TMessage Message)
		{
			// Wheel messages go to the focused control when there is one, and to the base handler
			// otherwise.
			if ((((TCustomForm)(this)).FFocusedControl != null))
				Message.Result = ((TCustomForm)(this)).FFocusedControl.Perform(Borland.Vcl.Units.Controls.CM_MOUSEWHEEL, Message.WParam, Message.LParam);
			else
				base.MouseWheelHandler(ref Message);
		}

		public void RecreateAsPopup(UInt32 AWindowHandle)
		{
			((TCustomForm)(this)).FInternalPopupParentWnd = AWindowHandle;
			((TCustomForm)(this)).FInternalPopupParent = null;
			if (((TCustomForm)(this)).HandleAllocated())
				((TCustomForm)(this)).RecreateWnd();
			else
				((TCustomForm)(this)).UpdateControlState();
		}

		public void Release()
		{
			// Posts message 45089, handled by CMRelease, so the form is freed only after the
			// current event handlers have returned.
			Windows.PostMessage(((TCustomForm)(this)).Handle, 45089u, 0, 0);
		}

		public void SendCancelMode(TControl Sender)
		{
			TCMCancelMode Msg;
			Object Obj;
			// The active control gets message 45316, with the LParam taken from a TCMCancelMode
			// that is freed afterwards; an MDI frame then passes the request on to its active
			// child.
			if (((TCustomForm)(this)).Active && (((TCustomForm)(this)).ActiveControl != null))
			{
				Msg = new TCMCancelMode();
				Msg.Sender = Sender;
				((TCustomForm)(this)).ActiveControl.Perform(45316u, 0, ((TMessageCracker)(Msg)).OriginalMessage.LParam);
				Obj = Msg;
				SysUtils.FreeAndNil(ref Obj);
				Msg = Obj as TCMCancelMode;
			}
			if (((TCustomForm)(this)).FormStyle == TFormStyle.fsMDIForm && (((TCustomForm)(this)).ActiveMDIChild != null))
				((TCustomForm)(this)).ActiveMDIChild.SendCancelMode(Sender);
		}

		public override void SetFocus()
		{
			// An active form is left alone; a hidden or disabled form cannot take focus and
			// raises.
			if (((TCustomForm)(this)).FActive == false)
			{
				if (((TCustomForm)(this)).Visible == false || 
					(((TCustomForm)(this)).Enabled == false))
					throw new EInvalidOperation(Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SCannotFocus"));
				((TCustomForm)(this)).SetWindowFocus();
			}
		}

		/// <summary>
		/// Moves the focus to the control.
		/// </summary>
		/// <param name="Control">The control to focus.</param>
		public virtual Boolean SetFocusedControl(TWinControl Control)
		{
			Boolean Result = false;
			TWinControl Parent;
			UInt32 W;
			// Focus changes are counted globally, and this form moves to the front of Screen's
			// form lists even if the later steps are cut short.
			Forms.FocusCount += 1;
			if (((TCustomForm)(this)).FDesigner == null)
			{
				if (!object.Equals(Control, this))
					((TCustomForm)(this)).FActiveControl = (TWinControl)(Control);
				else
					((TCustomForm)(this)).FActiveControl = null;
			}
			Forms.Screen.FActiveControl = (TWinControl)(Control);
			Forms.Screen.FActiveCustomForm = (TCustomForm)(this);
			Forms.Screen.FCustomForms.Remove(this);
			Forms.Screen.FCustomForms.Insert(0, this);
			if (this is TForm)
			{
				Forms.Screen.FActiveForm = this as TForm;
				Forms.Screen.FForms.Remove(this);
				Forms.Screen.FForms.Insert(0, this);
			}
			else
				Forms.Screen.FActiveForm = null;
			// csFocusing guards against a nested call for the same control while enter and exit
			// messages are being sent.
			if ((Control.ControlState & TControlState.csFocusing) == 0)
			{
				Control.ControlState = Control.ControlState | TControlState.csFocusing;
				try
				{
					// When another form had focus, it is sent 45057 and this form 45056; if any
					// focus message fails, the method returns false and leaves the remaining steps
					// undone.
					if (!object.Equals(Forms.Screen.FFocusedForm, this))
					{
						if (Forms.Screen.FFocusedForm != null)
						{
							W = Forms.Screen.FFocusedForm.Handle;
							Forms.Screen.FFocusedForm = null;
							if (!Forms.SendFocusMessage(W, 45057))
							{
								Borland.Delphi.Units.System.LastException = null;
								return Result;
							}
						}
						Forms.Screen.FFocusedForm = (TCustomForm)(this);
						if (!Forms.SendFocusMessage(((TCustomForm)(this)).Handle, 45056))
						{
							Borland.Delphi.Units.System.LastException = null;
							return Result;
						}
					}
					// With nothing focused yet, the form itself is the starting point of the walk.
					if (((TCustomForm)(this)).FFocusedControl == null)
						((TCustomForm)(this)).FFocusedControl = (TWinControl)(((TCustomForm)(this)));
					if (!object.Equals(((TCustomForm)(this)).FFocusedControl, Control))
					{
						// Remove focus from the currently focused control and its parents.
						while (((TCustomForm)(this)).FFocusedControl != null && 
							!((TCustomForm)(this)).FFocusedControl.ContainsControl(Control))
						{
							// Example: moving from Edit1 in Panel1 to Edit2 in Panel2 sends the
							// exit message 45083 to Edit1 and Panel1, then the enter message 45082
							// to Panel2 and Edit2.
							W = ((TCustomForm)(this)).FFocusedControl.Handle;
							((TCustomForm)(this)).FFocusedControl = (TWinControl)(((TCustomForm)(this)).FFocusedControl.Parent);
							if (!Forms.SendFocusMessage(W, 45083))
							{
								Borland.Delphi.Units.System.LastException = null;
								return Result;
							}
						}
						// Give focus to the new control and its parents.
						while (!object.Equals(((TCustomForm)(this)).FFocusedControl, Control))
						{
							// For each step down, the ancestor of Control just below
							// FFocusedControl is found, so the enter messages run from the outside
							// in.
							Parent = (TWinControl)(Control);
							while (!object.Equals(Parent.Parent, ((TCustomForm)(this)).FFocusedControl))
								Parent = (TWinControl)(Parent.Parent);
							((TCustomForm)(this)).FFocusedControl = Parent;
							if (!Forms.SendFocusMessage(Parent.Handle, 45082))
							{
								Borland.Delphi.Units.System.LastException = null;
								return Result;
							}
						}
						// Every scrolling ancestor scrolls the control into view at run time,
						// before FocusChanged and the OLE notice.
						Parent = (TWinControl)(Control.Parent);
						if ((TComponentHelper.get_ComponentState((Component)Control) & TComponentState.csDesigning) == 0 && (Parent != null))
						{
							do 
							{
								if (Parent is TScrollingWinControl)
									(Parent as TScrollingWinControl).AutoScrollInView(Control);
								Parent = (TWinControl)(Parent.Parent);
							} 
							while (Parent != null);
						}
						((TCustomForm)(this)).FocusChanged(Control);
						if ((((TCustomForm)(this)).FActiveOleControl != null) && !object.Equals(((TCustomForm)(this)).FActiveOleControl, Control))
							((TCustomForm)(this)).FActiveOleControl.Perform(45098u, 0, 0);
					}
				}
				finally
				{
					Control.ControlState = Control.ControlState & ~TControlState.csFocusing;
				}
				// The result is true only after the whole sequence completed; a nested call for a
				// control already focusing returns false.
				Forms.Screen.UpdateLastActive();
				Result = (Boolean)(true);
			}
			return Result;
		}

		public void Show()
		{
			((TCustomForm)(this)).Visible = true;
			((TCustomForm)(this)).BringToFront();
		}

		// Shows the form and runs the application's message loop until the form has a modal result; the
		// other windows of the task are disabled meanwhile. Returns the modal result.
		public Int32 ShowModal()
		{
			Int32 Result;
			Borland.Vcl.Units.Controls.CancelDrag();
			// A visible, disabled or already modal form, or an MDI child, cannot be shown modally.
			if (Visible || !Enabled || (FFormState & TFormState.fsModal) != 0 ||
				FormStyle == TFormStyle.fsMDIChild)
				throw new EInvalidOperation(Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SCannotShowModal"));
			// Any mouse capture is sent message 31 and released before the modal loop starts.
			if (Windows.GetCapture() != 0u)
				Forms.SendMessage(Windows.GetCapture(), 31u, 0, 0);
			Windows.ReleaseCapture();
			Forms.Application.ModalStarted();
			try
			{
				FFormState |= TFormState.fsModal;
				// With pmNone and an application modal popup mode set, the window is rebuilt so
				// CreateParams, seeing fsModal, chooses an owner in auto mode.
				if (PopupMode == TPopupMode.pmNone && Forms.Application.ModalPopupMode != TPopupMode.pmNone)
				{
					RecreateWnd();
					HandleNeeded();
				}
				// The active window, focus state, focused form and cursor are saved so the finally
				// blocks can restore them; the cursor is reset only if the cursor count changed
				// meanwhile.
				UInt32 ActiveWindow = Windows.GetActiveWindow();
				Int32 SaveFocusState = Forms.SaveFocusState();
				Forms.Screen.SaveFocusedList.Insert(0, Forms.Screen.FocusedForm);
				Forms.Screen.FocusedForm = this;
				TCursor SaveCursor = Forms.Screen.Cursor;
				Forms.Screen.Cursor = TCursor.crDefault;
				Int32 SaveCount = Forms.Screen.CursorCount;
				// Other windows of the task are disabled for the duration and enabled again in the
				// finally block.
				Object WindowList = Forms.DisableTaskWindows(0u);
				try
				{
					Show();
					try
					{
						Forms.SendMessage(Handle, 45056u, 0, 0);
						ModalResult = (TModalResult)(0);
						do
						{
							Forms.Application.HandleMessage();
							// Application termination forces mrCancel; any other non-zero result
							// goes through CloseModal, which may reset it to 0 and keep the loop
							// going.
							if (Forms.Application.Terminated)
								ModalResult = TModalResult.mrCancel;
							else
								if (ModalResult != (TModalResult)(0))
									CloseModal();
						}
						while (ModalResult == (TModalResult)(0));
						Result = (Int32)(ModalResult);
						Forms.SendMessage(Handle, 45057u, 0, 0);
						// The previously active window is reactivated only if this form was still
						// the active one when the loop ended.
						if (Windows.GetActiveWindow() != Handle)
							ActiveWindow = 0u;
					}
					finally
					{
						Hide();
					}
				}
				finally
				{
					if (Forms.Screen.CursorCount == SaveCount)
						Forms.Screen.Cursor = SaveCursor;
					else
						Forms.Screen.Cursor = TCursor.crDefault;
					Forms.EnableTaskWindows(WindowList);
					if (Forms.Screen.SaveFocusedList.Count > 0)
					{
						Forms.Screen.FocusedForm = Forms.Screen.SaveFocusedList.First() as TCustomForm;
						Forms.Screen.SaveFocusedList.Remove(Forms.Screen.FocusedForm);
					}
					else
						Forms.Screen.FocusedForm = null;
					if (ActiveWindow != 0u)
						Windows.SetActiveWindow(ActiveWindow);
					Forms.RestoreFocusState(SaveFocusState);
					// fsModal is cleared last, after focus and windows have been restored, and
					// ModalFinished pairs with ModalStarted even on an exception.
					FFormState &= ~TFormState.fsModal;
				}
			}
			finally
			{
				Forms.Application.ModalFinished();
			}
			return Result;
		}

		public virtual Boolean WantChildKey(TControl Child, ref TMessage Message)
		{
			// Forms never ask for a child's keys; descendants may override this.
			Boolean Result = false;
			Result = (Boolean)(false);
			return Result;
		}

		[BrowsableAttribute(false)]
		public Boolean Active
		{
			get
			{
				Boolean Result = false;
				Result = (Boolean)(((TCustomForm)(this)).FActive);
				return Result;
			}
		}

		public TWinControl ActiveControl
		{
			get
			{
				TWinControl Result = default(TWinControl);
				Result = (TWinControl)(((TCustomForm)(this)).FActiveControl);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetActiveControl(value);
			}
		}

		public bool stored_ActiveControl()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		public TBasicAction Action
		{
			get
			{
				TBasicAction Result = default(TBasicAction);
				Result = (TBasicAction)(base.Action);
				return Result;
			}
			set
			{
				base.Action = value;
			}
		}

		[BrowsableAttribute(false)]
		public TWinControl ActiveOleControl
		{
			get
			{
				TWinControl Result = default(TWinControl);
				Result = (TWinControl)(((TCustomForm)(this)).FActiveOleControl);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).FActiveOleControl = (TWinControl)(value);
			}
		}

		public TFormBorderStyle BorderStyle
		{
			get
			{
				TFormBorderStyle Result = TFormBorderStyle.bsNone;
				Result = (TFormBorderStyle)(((TCustomForm)(this)).FBorderStyle);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetBorderStyle(value);
			}
		}

		public bool stored_BorderStyle()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		public TCanvas Canvas
		{
			get
			{
				TCanvas Result = default(TCanvas);
				Result = (TCanvas)(((TCustomForm)(this)).GetCanvas());
				return Result;
			}
		}

		public String Caption
		{
			get
			{
				String Result = "";
				Result = (String)(base.Caption);
				return Result;
			}
			set
			{
				base.Caption = value;
			}
		}

		public bool stored_Caption()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		public TColor Color
		{
			get
			{
				TColor Result = default(TColor);
				Result = (TColor)(base.Color);
				return Result;
			}
			set
			{
				base.Color = value;
			}
		}

		public bool stored_Color()
		{
			Boolean Result = false;
			Result = (Boolean)(base.stored_Color());
			return Result;
		}

		[BrowsableAttribute(false)]
		public IDesignerHook Designer
		{
			get
			{
				IDesignerHook Result = default(IDesignerHook);
				Result = (IDesignerHook)(((TCustomForm)(this)).FDesigner);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetDesigner(value);
			}
		}

		[BrowsableAttribute(false)]
		public Boolean DropTarget
		{
			get
			{
				Boolean Result = false;
				Result = (Boolean)(((TCustomForm)(this)).FDropTarget);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).FDropTarget = value;
			}
		}

		public TFont Font
		{
			get
			{
				TFont Result = default(TFont);
				Result = (TFont)(base.Font);
				return Result;
			}
			set
			{
				base.Font = value;
			}
		}

		public bool stored_Font()
		{
			Boolean Result = false;
			Result = (Boolean)(base.stored_Font());
			return Result;
		}

		[BrowsableAttribute(false)]
		public TFormState FormState
		{
			get
			{
				TFormState Result = TFormState.fsCreating;
				Result = (TFormState)(((TCustomForm)(this)).FFormState);
				return Result;
			}
		}

		public Int32 Height
		{
			get
			{
				Int32 Result = 0;
				Result = (Int32)(base.Height);
				return Result;
			}
			set
			{
				base.Height = value;
			}
		}

		public bool stored_Height()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsFormSizeStored());
			return Result;
		}

		[BrowsableAttribute(false)]
		public String HelpFile
		{
			get
			{
				String Result = "";
				Result = (String)(((TCustomForm)(this)).FHelpFile);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).FHelpFile = value;
			}
		}

		public Boolean KeyPreview
		{
			get
			{
				Boolean Result = false;
				Result = (Boolean)(((TCustomForm)(this)).FKeyPreview);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).FKeyPreview = (Boolean)(value);
			}
		}

		public bool stored_KeyPreview()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		public TMainMenu Menu
		{
			get
			{
				TMainMenu Result = default(TMainMenu);
				Result = (TMainMenu)(((TCustomForm)(this)).FMenu);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetMenu(value);
			}
		}

		public bool stored_Menu()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(false)]
		public TModalResult ModalResult
		{
			get
			{
				TModalResult Result = default(TModalResult);
				Result = (TModalResult)(((TCustomForm)(this)).FModalResult);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).FModalResult = (TModalResult)(value);
			}
		}

		[BrowsableAttribute(false)]
		public TMonitor Monitor
		{
			get
			{
				TMonitor Result = default(TMonitor);
				Result = (TMonitor)(((TCustomForm)(this)).GetMonitor());
				return Result;
			}
		}

		/// <summary>
		/// Gets or sets the OLE form object.
		/// </summary>
		[BrowsableAttribute(false)]
		public IOleForm OleFormObject
		{
			get
			{
				IOleForm Result = default(IOleForm);
				Result = (IOleForm)(((TCustomForm)(this)).FOleForm);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).FOleForm = (IOleForm)(value);
			}
		}

		[BrowsableAttribute(false)]
		public TPopupMode PopupMode
		{
			get
			{
				TPopupMode Result = TPopupMode.pmNone;
				Result = (TPopupMode)(((TCustomForm)(this)).FPopupMode);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetPopupMode(value);
			}
		}

		[BrowsableAttribute(false)]
		public TCustomForm PopupParent
		{
			get
			{
				TCustomForm Result = default(TCustomForm);
				Result = (TCustomForm)(((TCustomForm)(this)).GetPopupParent());
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetPopupParent(value);
			}
		}

		[BrowsableAttribute(false)]
		public Boolean ScreenSnap
		{
			get
			{
				Boolean Result = false;
				Result = (Boolean)(((TCustomForm)(this)).FScreenSnap);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).FScreenSnap = (Boolean)(value);
			}
		}

		[BrowsableAttribute(false)]
		public Int32 SnapBuffer
		{
			get
			{
				Int32 Result = 0;
				Result = (Int32)(((TCustomForm)(this)).FSnapBuffer);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).FSnapBuffer = (Int32)(value);
			}
		}

		public Int32 Width
		{
			get
			{
				Int32 Result = 0;
				Result = (Int32)(base.Width);
				return Result;
			}
			set
			{
				base.Width = value;
			}
		}

		public bool stored_Width()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsFormSizeStored());
			return Result;
		}

		public TWindowState WindowState
		{
			get
			{
				TWindowState Result = TWindowState.wsNormal;
				Result = (TWindowState)(((TCustomForm)(this)).FWindowState);
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetWindowState(value);
			}
		}

		public bool stored_WindowState()
		{
			Boolean Result = false;
			Result = (Boolean)(((TCustomForm)(this)).IsForm());
			return Result;
		}

		[BrowsableAttribute(true)]
		public Int32 Left
		{
			get
			{
				Int32 Result = 0;
				Result = (Int32)(((TCustomForm)(this)).GetLeft());
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetLeft(value);
			}
		}

		[BrowsableAttribute(true)]
		public Int32 Top
		{
			get
			{
				Int32 Result = 0;
				Result = (Int32)(((TCustomForm)(this)).GetTop());
				return Result;
			}
			set
			{
				((TCustomForm)(this)).SetTop(value);
			}
		}

		static TCustomForm()
		{
			// Running the Forms unit's static constructor first makes its globals such as Screen
			// and Application available before any form code uses them.
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
		}

		private static void CallDefClientProc([In] TCustomForm Self, [In] ref TMessage Message)
		{
			// Passes the message to the client's original procedure and stores its return value in
			// Result.
			Message.Result = Forms.CallWindowProc(Self.FDefClientProc, Self.ClientHandle, (UInt32)(Message.Msg), Message.WParam, Message.LParam);
		}

		private static Boolean IsMDIChildMaximized([In] TCustomForm Self)
		{
			Int32 I;
			// True as soon as any MDI child is maximized.
			for (I = 0; I <= Self.MDIChildCount - 1; I++)
			{
				if (Self.get_MDIChildren(I).WindowState == TWindowState.wsMaximized)
					return true;
			}
			return false;
		}

		private static void AdjustSystemMenu([In] TCustomForm Self)
		{
			UInt32 SysMenu;
			// The system menu is adjusted only for bordered, non-MDI-child forms that show it.
			if (Self.FBorderStyle != TFormBorderStyle.bsNone && (Self.FBorderIcons & TBorderIcons.biSystemMenu) != 0 && Self.FormStyle != TFormStyle.fsMDIChild)
			{
				SysMenu = Windows.GetSystemMenu(Self.Handle, (LongBool)(0));
				if (Self.FBorderStyle == TFormBorderStyle.bsDialog)
				{
					// Dialogs have seven entries deleted; two of them are passed with the flag
					// 1024 rather than 0.
					Windows.DeleteMenu(SysMenu, 61744u, 0u);
					Windows.DeleteMenu(SysMenu, 7u, 1024u);
					Windows.DeleteMenu(SysMenu, 5u, 1024u);
					Windows.DeleteMenu(SysMenu, 61488u, 0u);
					Windows.DeleteMenu(SysMenu, 61472u, 0u);
					Windows.DeleteMenu(SysMenu, 61440u, 0u);
					Windows.DeleteMenu(SysMenu, 61728u, 0u);
				}
				else
				{
					// Other forms keep their system menu entries but grey out the commands whose
					// border icons are absent.
					if ((Self.FBorderIcons & TBorderIcons.biMinimize) == 0)
						Windows.EnableMenuItem(SysMenu, 61472u, 1u);
					if ((Self.FBorderIcons & TBorderIcons.biMaximize) == 0)
						Windows.EnableMenuItem(SysMenu, 61488u, 1u);
				}
			}
		}

		private static Int32 GetMenuHelpContext([In] ref TWMHelp Message, TMenu Menu)
		{
			Int32 Result = 0;
			if (Menu != null)
			{
				// The help context is looked up by the control ID first and by the item handle
				// only when that gives 0.
				Result = (Int32)(Menu.GetHelpContext(Message.HelpInfo.iCtrlId, true));
				if (Result == 0)
					Result = (Int32)(Menu.GetHelpContext(Message.HelpInfo.hItemHandle, false));
			}
			return Result;
		}

		// The help a control gives: its context or its keyword.
		private static void GetHelpInfo(TWinControl Control, ref THelpType HType, ref Int32 ContextID, ref String Keyword)
		{
			if (Control.HelpType == THelpType.htContext)
			{
				HType = THelpType.htContext;
				ContextID = (Int32)(Control.HelpContext);
			}
			else
			{
				HType = THelpType.htKeyword;
				Keyword = Control.HelpKeyword;
			}
		}

		// Marks the form and its popup children as being recreated, or no longer.
		internal void UpdateRecreatingFlag(Boolean Recreating)
		{
			// The flag is propagated through the whole tree of popup children, since each child
			// recurses into its own list.
			if (Recreating)
				ControlState = ControlState | TControlState.csRecreating;
			else
				ControlState = ControlState & ~TControlState.csRecreating;
			if (FPopupChildren != null)
				for (Int32 I = 0; I <= FPopupChildren.Count - 1; I++)
					(FPopupChildren.get_Items(I) as TCustomForm).UpdateRecreatingFlag(Recreating);
		}

		private static Boolean ControlHasHelp([In] TWinControl Control)
		{
			Boolean Result = false;
			// A control has help with a non-zero context in context mode, or a non-empty keyword
			// in keyword mode.
			if (Control.HelpType == THelpType.htContext && Control.HelpContext != (THelpContext)(0))
				Result = true;
			else
				if (Control.HelpType == THelpType.htKeyword && Borland.Delphi.Units.System.CompareWideStrings(Control.HelpKeyword, "") != 0)
					Result = true;
			return Result;
		}

		private static Boolean Snap([In] TCustomForm Self, ref Int32 Edge, Int32 SnapToEdge, Int32 SnapDistance = 0)
		{
			Int32 NewEdge;
			Boolean Result = false;
			// The edge snaps when it lies closer than FSnapBuffer to the target, with SnapDistance
			// shifting the test to the far edge. Example: buffer 10, Edge 1615, SnapDistance 300,
			// target 1920: |1615 + 300 - 1920| = 5, so Edge becomes 1620.
			if (System.Math.Abs(Edge + SnapDistance - SnapToEdge) < Self.FSnapBuffer)
			{
				NewEdge = SnapToEdge - SnapDistance;
				if (NewEdge != Edge)
				{
					Edge = NewEdge;
					Result = true;
				}
			}
			return Result;
		}

		private static void InitiateControlActions(TWinControl Container)
		{
			Int32 I;
			TControl Control;
			// Hidden containers are skipped with all their children; visible action clients
			// update, and every windowed child is searched depth first.
			if (Container.Showing)
				for (I = 0; I <= Container.ControlCount - 1; I++)
				{
					Control = Container.get_Controls(I);
					if ((Control.ControlStyle & TControlStyle.csActionClient) != 0 && Control.Visible)
						Control.InitiateAction();
					if (Control is TWinControl)
						InitiateControlActions(Control as TWinControl);
				}
		}

		private static Boolean ExecuteControlAction([In] ref ActionHolder Holder, TControl Control)
		{
			// A null control, as when the form has no active control, counts as not handled.
			return (Control != null) && Control.ExecuteAction(Holder.Action);
		}

		private static Boolean ExecuteContainerActions([In] ref ActionHolder Holder, TWinControl Container)
		{
			Int32 I;
			TControl Control;
			if (Container.Showing)
				for (I = 0; I <= Container.ControlCount - 1; I++)
				{
					Control = Container.get_Controls(I);
					// A visible control is asked first; a windowed control, visible or not, is
					// then searched recursively, and only a Showing container yields anything; the
					// first success stops the search.
					if (Control.Visible && ExecuteControlAction(ref Holder, Control) || Control is TWinControl && ExecuteContainerActions(ref Holder, Control as TWinControl))
						return true;
				}
			return false;
		}

		private static Boolean UpdateControlAction([In] ref ActionBinding Binding, TControl Control)
		{
			return (Control != null) && Control.UpdateAction(Binding.Action);
		}

		private static Boolean UpdateContainerActions([In] ref ActionBinding Binding, TWinControl Container)
		{
			Int32 I;
			TControl Control;
			if (Container.Showing)
				for (I = 0; I <= Container.ControlCount - 1; I++)
				{
					Control = Container.get_Controls(I);
					// Same search and stopping rule as ExecuteContainerActions, for updating.
					if (Control.Visible && UpdateControlAction(ref Binding, Control) || Control is TWinControl && UpdateContainerActions(ref Binding, Control as TWinControl))
						return true;
				}
			return false;
		}

		private static Boolean IsActionListShortCut([In] ref TWMKey Message, [In] Component Owner)
		{
			Component Child;
			Int32 I;
			Boolean Result = false;
			// Every owned component is searched: an action list is asked directly, any other
			// component has its own owned components searched in turn.
			for (I = 0; I <= TComponentHelper.get_ComponentCount(Owner) - 1; I++)
			{
				Child = TComponentHelper.get_Components(Owner, I);
				if (Child is TCustomActionList)
				{
					if ((Child as TCustomActionList).IsShortCut(ref Message))
					{
						Result = true;
						break;
					}
				}
				else
				{
					Result = IsActionListShortCut(ref Message, Child);
					if (Result)
						break;
				}
			}
			return Result;
		}

		#region Nested types
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class FormClassFactory : TScrollingWinControl.ScrollingWinControlClassInfo
		{
			public FormClassFactory()
			{
				// The factory describes TCustomForm and chains to the scrolling-control class info
				// as its parent.
				FInstanceTypeHandle = typeof(TCustomForm).TypeHandle;
				FClassParent = TScrollingWinControl.ScrollingWinControlClassInfo.DefaultInstance;
			}
			static FormClassFactory()
			{
				Factory = new FormClassFactory();
				// Creating the factory also runs TCustomForm's static constructor, which in turn
				// prepares the Forms unit.
				RuntimeHelpers.RunClassConstructor(typeof(TCustomForm).TypeHandle);
			}
			public static new FormClassFactory Factory;
			public override object CreateInstance(Component AOwner)
			{
				// CreateInstance goes through the constructor that reads the form's view;
				// CreateFormWithOptions goes through CreateNew, which does not.
				TCustomForm Result = new TCustomForm(AOwner);
				return Result;
			}
			public virtual object CreateFormWithOptions(Component AOwner, Int32 Dummy = 0, [In] CreateOptions CreateNew = 0)
			{
				TCustomForm Result = new TCustomForm(AOwner, Dummy, CreateNew);
				return Result;
			}
		}
		#endregion Nested types
	}

	// The frame of ActionExecute: the action to execute.
	internal struct ActionHolder
	{
		/// <summary>
		/// Lets ActionExecute pass the action to the helpers through a single reference.
		/// </summary>
		public TBasicAction Action;
	}

	// The frame of ActionUpdate: the action to update.
	internal struct ActionBinding
	{
		/// <summary>
		/// Same role for ActionUpdate and the update helpers.
		/// </summary>
		public TBasicAction Action;
	}

	// The handle of a form's MDI client window; it keeps the form's own handle wrapper alive with it.
	internal class HwndWrapperHost : THwndWrapper
	{
		/// <summary>
		/// Holds the form's handle wrapper for as long as the client handle exists.
		/// </summary>
		internal THwndWrapper FOwner;

		public HwndWrapperHost(THwndWrapper Owner)
		{
			FOwner = Owner;
		}
	}

	// The frame of DestroyHandle: the VCL forms that the form's window owns lose their windows with it.
	internal class FormHost
	{
		/// <summary>
		/// The window whose owned windows are destroyed.
		/// </summary>
		[HWND] public UInt32 FOwner;

		public LongBool DestroyPopupWindow([HWND] UInt32 Window, Int32 Data)
		{
			// Only windows owned by FOwner are affected, and only those belonging to a VCL form;
			// other windows are skipped.
			if (Windows.GetWindow(Window, 4u) == FOwner)
			{
				TCustomForm Form = Borland.Vcl.Units.Controls.FindControl(Window) as TCustomForm;
				if (Form != null)
				{
					// Data is the recreating flag from DestroyHandle; the form is always unflagged
					// again after its handle is destroyed.
					Form.UpdateRecreatingFlag(Data != 0);
					try
					{
						Form.DestroyHandle();
					}
					finally
					{
						Form.UpdateRecreatingFlag(false);
					}
				}
			}
			// Returning non-zero keeps EnumThreadWindows going through every window of the thread.
			return (LongBool)(-1);
		}
	}

	// The window put before a form by its style: HWND_NOTOPMOST, or HWND_TOPMOST for fsStayOnTop.
	internal static class StyleWindowHandles
	{
		public static readonly UInt32[] HWND_STYLE = { 0xFFFFFFFEu, 0xFFFFFFFFu };
	}

	// The ShowWindow command of each TWindowState: SW_SHOWNORMAL, SW_MINIMIZE, SW_SHOWMAXIMIZED.
	internal static class ShowCommandTable
	{
		/// <summary>
		/// Indexed by the TWindowState ordinal in SetWindowState.
		/// </summary>
		public static readonly Int32[] ShowCommands = { 1, 6, 3 };
	}

	// The ShowWindow command of saRestore, saMinimize and saMaximize: SW_SHOWNOACTIVATE, SW_SHOWMINNOACTIVE, SW_SHOWMAXIMIZED.
	internal static class ShowActionCommands
	{
		/// <summary>
		/// Indexed by FShowAction minus one in WMShowWindow.
		/// </summary>
		public static readonly Int32[] ShowCommands = { 4, 7, 3 };
	}

	// The SetLayeredWindowAttributes flags: LWA_ALPHA when the form blends, LWA_COLORKEY when it has a transparent colour.
	internal static class LayeredAttribFlags
	{
		/// <summary>
		/// Both tables are indexed by 0 or 1 from the matching boolean, and their entries are or-ed
		/// into the flags passed by SetLayeredAttribs.
		/// </summary>
		public static readonly Int32[] cUseAlpha = { 0, 2 };
		public static readonly Int32[] cUseColorKey = { 0, 1 };
	}
}
