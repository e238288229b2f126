/*
 * Keeps a native toolbar window and the component's child controls in step, with each child
 * becoming one toolbar entry. Children arrive and leave through ControlChange. InsertButton and
 * RemoveButton keep FButtons in toolbar order, and UpdateItem or UpdateItem2 send each control to
 * the native entry at the same index. UpdateItem also records the control in FButtonHashTable
 * under the hash code the entry carries, so notifications that name only a native entry map back
 * to a control. Layout flows the other way: RepositionButtons moves controls onto the rectangles
 * the native control reports, while WrapButtons and its static helpers choose row breaks and the
 * auto-size. CNNotify serves custom draw and the customize dialog, and TrackMenu runs a message
 * loop for keyboard menu tracking; BeginUpdate and EndUpdate only count nesting in FUpdateCount,
 * and several layout and refresh methods skip their work while it is above zero.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Borland.Vcl
{
	/// <summary>
	/// <para>
	/// A toolbar component that arranges tool buttons and other controls in rows.
	/// </para>
	/// </summary>
	[Borland.Delphi.TUnitName("Borland.Vcl.ComCtrls")]
	public partial class TToolBar: TToolWindow
	{
		/// <summary>
		/// Set at the end of the first Dispose so that later calls skip freeing the owned objects
		/// again.
		/// </summary>
		internal bool Disposed_;
		internal bool FAllowTextButtons;
		internal TBitmap FBitmap;
		/// <summary>
		/// Maps each control's GetHashCode value to the control. Native entries carry that value in
		/// dwData or lParam, so notifications and queries that report only a native entry are
		/// resolved back to the control through this table.
		/// </summary>
		internal System.Collections.Hashtable FButtonHashTable;
		internal int FButtonHeight;
		/// <summary>
		/// Menu item whose subitems were moved into FTempMenu by CheckMenuDropdown; ClearTempMenu
		/// moves them back.
		/// </summary>
		internal TMenuItem FButtonMenu;
		internal int FButtonWidth;
		/// <summary>
		/// Controls in toolbar order. An index here addresses the native entry at the same index,
		/// because UpdateItem and UpdateItem2 send each control to its own index and use that index
		/// as the command id.
		/// </summary>
		internal TList FButtons;
		internal TCanvas FCanvas;
		/// <summary>
		/// Raised by CanvasChanged when a button pre-paint handler changes FCanvas's font or brush;
		/// CNNotify then selects a copy of the new font into the draw context.
		/// </summary>
		internal bool FCanvasChanged;
		internal string FCaption;
		/// <summary>
		/// When true, a capture change during the menu loop ends the loop. CheckMenuDropdown and
		/// ClickButton clear it while they take the mouse, and CNDropDownClosed, and InitMenu
		/// called without a button, set it.
		/// </summary>
		internal bool FCaptureChangeCancels;
		internal bool FCustomizable;
		internal string FCustomizeKeyName;
		internal string FCustomizeValueName;
		/// <summary>
		/// True between the begin and end notifications of the native customize dialog; it changes
		/// how RemoveButton, DoGetButton and the query notifications behave.
		/// </summary>
		internal bool FCustomizing;
		internal TChangeLink FDisabledImageChangeLink;
		internal TCustomImageList FDisabledImages;
		internal TTBDrawingStyle FDrawingStyle;
		internal bool FFlat;
		internal TGradientDirection FGradientDirection;
		internal TTBGradientDrawingOptions FGradientDrawingOptions;
		internal TColor FGradientEndColor;
		internal TColor FGradientStartColor;
		/// <summary>
		/// Height of the stock font less its internal and external leading, plus one, measured in
		/// CreateWnd.
		/// </summary>
		internal int FHeightMargin;
		internal bool FHideClippedButtons;
		internal TChangeLink FHotImageChangeLink;
		internal TCustomImageList FHotImages;
		internal TColor FHotTrackColor;
		internal TChangeLink FImageChangeLink;
		internal TCustomImageList FImages;
		/// <summary>
		/// True while TrackMenu's message loop runs; CancelMenu, or application termination, sets
		/// it false to end the loop.
		/// </summary>
		internal bool FInMenuLoop;
		internal int FIndent;
		/// <summary>
		/// Index of the last delete query seen outside customizing, or -1. The next insert query
		/// for that same index is refused, and the value is then reset.
		/// </summary>
		internal int FLastQueryDeleteIndex;
		internal bool FList;
		internal TMainMenu FMenu;
		/// <summary>
		/// Button whose drop-down menu was last shown; it is set after the popup returns and
		/// cleared by ClearTempMenu.
		/// </summary>
		internal TToolButton FMenuButton;
		internal bool FMenuDropped;
		/// <summary>
		/// Value TrackMenu returns once its loop ends.
		/// </summary>
		internal bool FMenuResult;
		/// <summary>
		/// Chosen in CreateParams from InitCommonControl. True means image lists are handed to the
		/// native control by handle; false means UpdateImages builds a single bitmap strip through
		/// LoadImages.
		/// </summary>
		internal bool FNewStyle;
		/// <summary>
		/// A 1x1 clBtnFace bitmap, used by LoadImages as the strip when no image list is set.
		/// </summary>
		internal TBitmap FNullBitmap;
		/// <summary>
		/// Bitmap handle last given to the native control by LoadImages, or 0. A nonzero value
		/// makes the next load replace that bitmap and delete the handle, and CreateWnd resets it
		/// because a new window holds no bitmap.
		/// </summary>
		internal uint FOldHandle;
		internal TTBAdvancedCustomDrawEvent FOnAdvancedCustomDraw;
		internal TTBAdvancedCustomDrawBtnEvent FOnAdvancedCustomDrawButton;
		internal TTBCustomDrawEvent FOnCustomDraw;
		internal TTBCustomDrawBtnEvent FOnCustomDrawButton;
		internal TTBButtonEvent FOnCustomizeAdded;
		internal TTBCustomizeQueryEvent FOnCustomizeCanDelete;
		internal TTBCustomizeQueryEvent FOnCustomizeCanInsert;
		internal TTBButtonEvent FOnCustomizeDelete;
		internal TTBNewButtonEvent FOnCustomizeNewButton;
		internal TNotifyEvent FOnCustomizeReset;
		internal TNotifyEvent FOnCustomized;
		internal TNotifyEvent FOnCustomizing;
		/// <summary>
		/// Font created during a button pre-paint, paired with FStockFont, the font it displaced in
		/// the draw context. The post-paint stage restores the displaced font, deletes the created
		/// one and zeroes both fields.
		/// </summary>
		internal int FOurFont;
		/// <summary>
		/// True while a reset of the customize dialog restores saved buttons; RemoveButton then
		/// updates the native list just as it does outside customizing.
		/// </summary>
		internal bool FRestoring;
		/// <summary>
		/// Separators added by the customize dialog in the current session; DoGetButton adds this
		/// count to the index it passes to OnCustomizeNewButton.
		/// </summary>
		internal int FSeparators;
		internal bool FShowCaptions;
		internal int FStockFont;
		internal TPopupMenu FTempMenu;
		internal bool FTransparent;
		/// <summary>
		/// Set by any assignment to Transparent so stored_Transparent streams the value, since the
		/// constructor's default follows theming.
		/// </summary>
		internal bool FTransparentSet;
		internal bool FWrapable;
		/// <summary>
		/// Nesting depth of BeginUpdate and EndUpdate. While it is above zero, AlignControls,
		/// RepositionButtons, UpdateButton and RefreshButton do nothing.
		/// </summary>
		internal int FUpdateCount;

		#region Define TToolBar.ToolBarFactory
		/// <summary>
		/// Factory that creates TToolBar instances, linked to TToolWindow's factory as its class
		/// parent.
		/// </summary>
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class ToolBarFactory : TToolWindow.ToolWindowFactory
		{
			/// <summary>
			/// Created once by the static constructor below.
			/// </summary>
			public static new ToolBarFactory Instance; // the TToolBar metaclass instance

			#region Constructors
			public ToolBarFactory(): base()
			{
				this.FInstanceTypeHandle = typeof(TToolBar).TypeHandle;
				this.FClassParent = TToolWindow.ToolWindowFactory.Instance;
			} // Create

			/// <summary>
			/// Creates the shared factory instance, then runs TToolBar's static constructor, which
			/// in turn runs the ComCtrls unit's class constructor.
			/// </summary>
			static ToolBarFactory()
			{
				Instance = new TToolBar.ToolBarFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TToolBar).TypeHandle);
			} // Create
			#endregion Constructors

			#region Methods
			/// <summary>
			/// Builds a toolbar owned by AOwner. The result is typed object so that the override
			/// matches the base factory's signature.
			/// </summary>
			public override System.Object CreateToolWindow(System.ComponentModel.Component AOwner)
			{
				System.Object Result = null;
				Result = new TToolBar(AOwner);
				return Result;
			} // CreateToolWindow
			#endregion Methods
		} // ToolBarFactory
		#endregion Define TToolBar.ToolBarFactory

		#region Constructors
		/// <summary>
		/// Forces the ComCtrls unit's static initialization before any toolbar is used, since many
		/// methods here read its tables and globals such as ButtonStyles, ButtonStates and
		/// GetComCtlVersion.
		/// </summary>
		static TToolBar()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
		} // Create
		#endregion Constructors

		#region Private Methods
		/// <summary>
		/// GradientEndColor is streamed only when it differs from the shadow of clBtnFace that the
		/// constructor assigns as its default.
		/// </summary>
		internal bool IsGradientEndColorStored()
		{
			bool Result = false;
			Result = !(FGradientEndColor == Borland.Vcl.Units.GraphUtil.GetShadowColor(Borland.Vcl.Units.Graphics.clBtnFace, 
				-25));
			return Result;
		} // IsGradientEndColorStored

		/// <summary>
		/// Finds where a control dropped at (ALeft, ATop) belongs in FButtons. The first pass picks
		/// the row whose last entry (one with Wrap set, or the final one) has the Top nearest ATop;
		/// it stops early on an exact match and records the row's first index in LastRow and its
		/// last in lastIndex. The second pass walks that row and returns the first index, skipping
		/// OldIndex, whose Left is at or right of ALeft, or else the index just past the row.
		/// </summary>
		internal int ButtonIndex(int OldIndex, int ALeft, int ATop)
		{
			int Result = 0;
			// With one entry or none there is nowhere else to go, so an existing control keeps its
			// index.
			if ((OldIndex >= 0) && (FButtons.Count <= 1))
			{
				Result = OldIndex;
			}
			else
			{
				Result = 0;
				if (FButtons.Count != 0)
				{
					int TmpRow;
					TControl TmpControl;
					int TmpD;
					int LastWrapIndex = 0;
					int LastRow = 0;
					int lastIndex = 0;
					// TmpD holds the best vertical distance so far; reaching 0 ends the search at
					// an exact row.
					for (TmpD = System.Int32.MaxValue; (TmpD > 0) && (Result < FButtons.Count); Result++)
					{
						if (Result != OldIndex)
						{
							TmpControl = FButtons[Result] as TControl;
							if (((TmpControl is TToolButton) && (TmpControl as TToolButton)
								.Wrap) || (Result == (FButtons.Count - 1)))
							{
								if (System.Math.Abs(ATop - TmpControl.Top) < TmpD)
								{
									TmpD = System.Math.Abs(ATop - TmpControl.Top);
									LastRow = LastWrapIndex;
									lastIndex = Result;
								}
								LastWrapIndex = Result + 1;
							}
						}
						else
						{
							// The moved control's own slot is not tested as a row end, but its
							// index is still written to lastIndex.
							lastIndex = Result;
						}
					}
					// TmpRow becomes one past the row's last index, which is the stop value of the
					// walk below.
					TmpRow = lastIndex;
					Result = LastRow;
					if (TmpRow >= Result)
					{
						TmpRow++;
						do 
						{
							if ((Result != OldIndex) && (ALeft <= (FButtons[Result] as TControl)
								.Left))
							{
								break;
							}
							Result++;
						}
						while (!(Result == TmpRow));
					}
					// Example: a row at Top 0 holds entries 0, 1 and 2 at Left 0, 23 and 46.
					// Dropping entry 1 at (30, 0) gives row 0..2; entry 0 is left of 30, entry 1
					// is skipped, and entry 2 at 46 is right of 30, giving 2. Since 2 is OldIndex
					// + 1 within the row, 1 is returned and nothing moves.
					if ((Result == (OldIndex + 1)) && (LastRow <= OldIndex) && (OldIndex <= lastIndex))
					{
						Result = OldIndex;
					}
				}
			}
			return Result;
		} // ButtonIndex

		/// <summary>
		/// Hooked to FCanvas's font and brush during a button pre-paint, so CNNotify can tell that
		/// a handler changed them.
		/// </summary>
		internal void CanvasChanged(System.Object Sender)
		{
			FCanvasChanged = true;
		} // CanvasChanged

		/// <summary>
		/// Answers the customize dialog's request for button information in NMToolbar. An index
		/// inside FButtons describes the existing control, which must be a TToolButton. An index
		/// past the end asks OnCustomizeNewButton for a new button and inserts it there if it is
		/// not already listed. The caption is copied into the caller's buffer, and tbButton is
		/// filled as in UpdateItem, except that idCommand takes the button's Index. Returns false
		/// when no button results.
		/// </summary>
		internal bool DoGetButton(ref tagNMTOOLBAR NMToolbar)
		{
			bool Result = false;
			TControl Btn = null;
			TToolButton TmpBtn;
			if (NMToolbar.iItem >= FButtons.Count)
			{
				Result = FOnCustomizeNewButton != null;
				if (Result)
				{
					TToolButton TmpBtn2 = null;
					// The handler receives the position among entries beyond FButtons, plus the
					// separators the dialog added. Example: with 5 controls, iItem 7 and
					// FSeparators 1, the index is 7 - 5 + 1 = 3.
					FOnCustomizeNewButton(this, (NMToolbar.iItem - FButtons.Count) + FSeparators, 
						ref TmpBtn2);
					Btn = TmpBtn2;
					Result = Btn != null;
					if (Result)
					{
						// The back-pointer is set even when the button is already listed, so it
						// belongs to this toolbar either way.
						TmpBtn2.FToolBar = this;
						if (FButtons.IndexOf(TmpBtn2) == -1)
						{
							FButtons.Insert(NMToolbar.iItem, TmpBtn2);
							if (FOnCustomizeAdded != null)
							{
								FOnCustomizeAdded(this, TmpBtn2);
							}
						}
					}
				}
			}
			else
			{
				Btn = FButtons[NMToolbar.iItem] as TControl;
				Result = Btn is TToolButton;
			}
			if (Result)
			{
				TmpBtn = (TToolButton)Btn;
				System.String TmpStr;
				byte[] TmpAnsiStr;
				TToolButtonStyle TmpE1 = TmpBtn.Style;
				if ((TmpE1 == TToolButtonStyle.tbsSeparator) || (TmpE1 == TToolButtonStyle.tbsDivider))
				{
					TmpStr = Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), 
						"Borland.Vcl.Consts:SSeparator") + "\0\0";
				}
				else
				{
					// Two trailing nulls end the text, forming a double-null-terminated string.
					TmpStr = TmpBtn.Caption + "\0\0";
				}
				// PlatformBytesOf converts the text to the platform's byte encoding, and a longer
				// result is cut to 128 characters' worth of bytes. Example: with a
				// SystemDefaultCharSize of 2 the cap is 256 bytes, so a 300-byte array keeps its
				// first 256.
				TmpAnsiStr = Borland.Delphi.Units.System.PlatformBytesOf(TmpStr);
				if (((TmpAnsiStr != null) ? TmpAnsiStr.Length : 0) > (128 * System.Runtime.InteropServices.Marshal.SystemDefaultCharSize))
				{
					int TmpLength = 128 * System.Runtime.InteropServices.Marshal.SystemDefaultCharSize;
					byte[] TmpSource = TmpAnsiStr;
					int TmpLen = TmpLength;
					if (TmpLength < 0)
						TmpLen = 0;
					byte[] TmpDest = new byte[TmpLen];
					if (TmpLength > 0 && TmpSource != null)
					{
						int TmpCopy;
						if ((TmpCopy = TmpSource.Length) > TmpLength)
							TmpCopy = TmpLength;
						if (TmpCopy > 0)
							System.Array.Copy(TmpSource, TmpDest, TmpCopy);
					}
					TmpAnsiStr = TmpDest;
				}
				// Writes into the buffer that pszText points to. cchText is counted in characters,
				// so the byte count is divided by the character size.
				System.Runtime.InteropServices.Marshal.Copy(TmpAnsiStr, 0, NMToolbar.pszText, 
					(TmpAnsiStr != null) ? TmpAnsiStr.Length : 0);
				NMToolbar.cchText = ((TmpAnsiStr != null) ? TmpAnsiStr.Length : 0) / System.Runtime.InteropServices.Marshal.SystemDefaultCharSize;
				// A string index is registered only when text is shown for this button; otherwise
				// iString is -1 and the entry has no text.
				if (ShowCaptions || (AllowTextButtons && (TmpBtn.FStyle == 
					TToolButtonStyle.tbsTextButton)))
				{
					NMToolbar.tbButton.iString = Perform((uint)Borland.Vcl.Units.ComCtrls._TB_ADDSTRING, 
						0, TmpStr);
				}
				else
				{
					NMToolbar.tbButton.iString = -1;
				}
				NMToolbar.tbButton.idCommand = TmpBtn.Index;
				NMToolbar.tbButton.iBitmap = TmpBtn.ImageIndex;
				NMToolbar.tbButton.fsStyle = (byte)Borland.Vcl.Units.ComCtrls.ButtonStyles[(int)TmpBtn.Style];
				NMToolbar.tbButton.fsState = TmpBtn.GetButtonState();
				// dwData carries the control's hash code so that later notifications can be mapped
				// back through FButtonHashTable.
				NMToolbar.tbButton.dwData = Btn.GetHashCode();
				if (!(FButtonHashTable.ContainsValue(Btn)))
				{
					FButtonHashTable.Add(NMToolbar.tbButton.dwData, Btn);
				}
			}
			return Result;
		} // DoGetButton

		/// <summary>
		/// Used when FNewStyle is false: it hands the native control one bitmap strip holding every
		/// image. The strip comes from CreateImageListBitmap, or from a copy of FNullBitmap when
		/// AImages is null, and ReleaseHandle detaches the handle so freeing the TBitmap leaves it
		/// alive. The first strip is added with an add-bitmap record; later ones replace FOldHandle
		/// through a replace-bitmap record covering ButtonCount buttons, after which the old handle
		/// is deleted.
		/// </summary>
		internal void LoadImages(TCustomImageList AImages)
		{
			uint ImageList_Handle;
			if (AImages != null)
			{
				ImageList_Handle = CreateImageListBitmap(this, AImages);
			}
			else
			{
				TBitmap TmpBitmap = new TBitmap();
				try 
				{
					TmpBitmap.Assign(FNullBitmap);
					ImageList_Handle = TmpBitmap.ReleaseHandle();
				}
				finally
				{
					TmpBitmap.Free();
				}
			}
			if (FOldHandle == 0)
			{
				tagTBADDBITMAP TmpABitmap;
				TmpABitmap.hInst = 0;
				TmpABitmap.nID = ImageList_Handle;
				// Perform takes the record as a boxed reference, so the record is boxed, sent and
				// then unboxed back.
				object O_TmpABitmap_1 = TmpABitmap;
				Perform(1043U, ButtonCount, ref O_TmpABitmap_1);
				TmpABitmap = (tagTBADDBITMAP)O_TmpABitmap_1;
			}
			else
			{
				TBREPLACEBITMAP TmpRBitmap;
				TmpRBitmap.hInstOld = 0;
				TmpRBitmap.nIDOld = FOldHandle;
				TmpRBitmap.hInstNew = 0;
				TmpRBitmap.nIDNew = ImageList_Handle;
				TmpRBitmap.nButtons = ButtonCount;
				object O_TmpRBitmap_2 = TmpRBitmap;
				Perform(1070U, 0, ref O_TmpRBitmap_2);
				TmpRBitmap = (TBREPLACEBITMAP)O_TmpRBitmap_2;
				if (FOldHandle != 0)
				{
					Borland.Vcl.Units.Windows.DeleteObject(FOldHandle);
				}
			}
			FOldHandle = ImageList_Handle;
		} // LoadImages

		/// <summary>
		/// Returns null when the control at Index is not a TToolButton; an out-of-range Index goes
		/// straight to the list.
		/// </summary>
		internal TToolButton GetButton(int Index)
		{
			TToolButton Result = null;
			Result = FButtons[Index] as TToolButton;
			return Result;
		} // GetButton

		internal int GetButtonCount()
		{
			int Result = 0;
			Result = FButtons.Count;
			return Result;
		} // GetButtonCount

		/// <summary>
		/// Reads the button size the native control uses into the ref arguments. They are left
		/// unchanged when no handle exists or the queries fail. At or above version 262214, one
		/// message returns height in the high word and width in the low word; for example,
		/// 0x00160017 gives height 22 and width 23. Older versions walk back from the last entry
		/// while the query succeeds and the style has its low bit set, then read that entry's
		/// rectangle; if the walk passes entry 0, only the height of entry 0 is read.
		/// </summary>
		internal void GetButtonSize(ref int AWidth, ref int AHeight)
		{
			TRect R = new TRect();
			_TBBUTTON B = new _TBBUTTON();
			if (HandleAllocated())
			{
				int TmpI;
				int TmpDw;
				int TmpResult;
				int TmpResult2;
				object TmpObj;
				if (Borland.Vcl.Units.ComCtrls.GetComCtlVersion() >= 262214)
				{
					TmpDw = Perform(1082U, 0, 0);
					AHeight = (int)((uint)TmpDw >> 16);
					AWidth = TmpDw & 0xffff;
				}
				else
				{
					TmpI = InternalButtonCount() - 1;
					if (TmpI >= 0)
					{
						while (TmpI >= 0)
						{
							TmpObj = B;
							TmpResult = Perform(1047U, TmpI, ref TmpObj);
							B = (_TBBUTTON)TmpObj;
							if (!((TmpResult != 0) && ((B.fsStyle & 1) != 0)))
								break;
							TmpI--;
						}
						if (TmpI < 0)
						{
							TmpObj = R;
							TmpResult2 = Perform(1053U, 0, ref TmpObj);
							R = (TRect)TmpObj;
							if (TmpResult2 != 0)
								AHeight = R.Bottom - R.Top;
						}
						else
						{
							TmpObj = R;
							TmpResult2 = Perform(1053U, TmpI, ref TmpObj);
							R = (TRect)TmpObj;
							if (TmpResult2 != 0)
							{
								AHeight = R.Bottom - R.Top;
								AWidth = R.Right - R.Left;
							}
						}
					}
				}
			}
		} // GetButtonSize

		/// <summary>
		/// Asks the native control for its row count; RowCount exposes this value.
		/// </summary>
		internal int GetRowCount()
		{
			int Result = 0;
			Result = Perform(1064U, 0, 0);
			return Result;
		} // GetRowCount

		/// <summary>
		/// AllowTextButtons implies List: turning it on forces FList, and SetList(false) clears it
		/// again. The window is recreated unless the tested component-state bit is set, because
		/// CreateParams and CreateWnd read both flags. AdjustSize runs either way.
		/// </summary>
		internal void SetAllowTextButtons(bool Value)
		{
			if (FAllowTextButtons != Value)
			{
				FAllowTextButtons = Value;
				if (FAllowTextButtons)
					FList = true;
				if (((int)TComponentHelper.get_ComponentState(this) & 1) == 0)
					RecreateWnd();
				AdjustSize();
			}
		} // SetAllowTextButtons

		/// <summary>
		/// Clearing List also clears FAllowTextButtons, keeping text buttons tied to list layout.
		/// The field is written directly, so SetAllowTextButtons's AdjustSize does not run here.
		/// </summary>
		internal void SetList(bool Value)
		{
			if (FList != Value)
			{
				FList = Value;
				if (!FList)
					FAllowTextButtons = false;
				RecreateWnd();
			}
		} // SetList

		/// <summary>
		/// Captions change the style chosen in CreateParams and the strings sent with each button,
		/// so the window is rebuilt unless the tested component-state bit is set.
		/// </summary>
		internal void SetShowCaptions(bool Value)
		{
			if (FShowCaptions != Value)
			{
				FShowCaptions = Value;
				if (((int)TComponentHelper.get_ComponentState(this) & 1) == 0)
					RecreateWnd();
				AdjustSize();
			}
		} // SetShowCaptions

		/// <summary>
		/// Flat selects a style in CreateParams, so a change takes effect only through a new
		/// window.
		/// </summary>
		internal void SetFlat(bool Value)
		{
			if (FFlat != Value)
			{
				FFlat = Value;
				RecreateWnd();
			}
		} // SetFlat

		/// <summary>
		/// FTransparentSet is raised even when the value is unchanged, so an explicit assignment is
		/// always streamed.
		/// </summary>
		internal void SetTransparent(bool Value)
		{
			if (FTransparent != Value)
			{
				FTransparent = Value;
				RecreateWnd();
			}
			FTransparentSet = true;
		} // SetTransparent

		/// <summary>
		/// Wrapping affects only the computed size, so without AutoSize nothing is redone here.
		/// </summary>
		internal void SetWrapable(bool Value)
		{
			if (FWrapable != Value)
			{
				FWrapable = Value;
				if (AutoSize)
					AdjustSize();
			}
		} // SetWrapable

		/// <summary>
		/// Adds a child control to FButtons. When the control's tested state bit is clear, its
		/// position decides the slot: a listed control is moved by ReorderButton, and a new one is
		/// inserted at ButtonIndex's result and sent to the same native index. Otherwise it is
		/// appended and sent by UpdateButton. A wrapping toolbar repositions from 0, because rows
		/// before the new slot can change, and the whole native list is then rebuilt.
		/// </summary>
		internal void InsertButton(TControl Control)
		{
			if (Control is TToolButton)
			{
				(Control as TToolButton).FToolBar = this;
			}
			int TheIndex;
			if (((int)TComponentHelper.get_ComponentState(Control) & 1) == 0)
			{
				int TmpA = FButtons.IndexOf(Control);
				if (TmpA >= 0)
				{
					TheIndex = ReorderButton(TmpA, Control.Left, Control.Top);
				}
				else
				{
					// OldIndex is -1 here, so ButtonIndex cannot give its no-move answer.
					TheIndex = ButtonIndex(TmpA, Control.Left, Control.Top);
					FButtons.Insert(TheIndex, Control);
					UpdateItem(Borland.Vcl.Units.ComCtrls._TB_INSERTBUTTON, TheIndex, TheIndex);
				}
			}
			else
			{
				TheIndex = FButtons.Add(Control);
				UpdateButton(TheIndex);
			}
			if (Wrapable)
				RepositionButtons(0);
			else
				RepositionButtons(TheIndex);
			RecreateButtons();
		} // InsertButton

		/// <summary>
		/// Detaches a child control. A listed control always leaves FButtons, but its hash entry,
		/// native entry and layout are updated only outside customizing or during a restore. While
		/// the customize dialog runs, the native list is left as it is and read back later by
		/// RecreateButtonsFromToolbar.
		/// </summary>
		internal void RemoveButton(TControl Control)
		{
			int TheIndex;
			TheIndex = FButtons.IndexOf(Control);
			if (TheIndex >= 0)
			{
				if (Control is TToolButton)
				{
					(Control as TToolButton).FToolBar = null;
				}
				// Remove returns the index the control had, which is also the native entry deleted
				// below.
				int Index = FButtons.Remove(Control);
				if (!(FCustomizing) || FRestoring)
				{
					FButtonHashTable.Remove(Control.GetHashCode());
					Perform(1046U, Index, 0);
					ResizeButtons();
					if (Wrapable)
						RepositionButtons(0);
					else
						RepositionButtons(Index);
					RecreateButtons();
				}
			}
		} // RemoveButton

		/// <summary>
		/// Rebuilds one native entry from its control by deleting it and inserting it again at the
		/// same index. It runs only when the tested state bit is clear and no update is in
		/// progress. It returns false when Index is past the native count or either message fails,
		/// and a failed delete skips the insert.
		/// </summary>
		internal bool RefreshButton(int Index)
		{
			bool Result = false;
			int TmpStyle;
			if (((int)TComponentHelper.get_ComponentState(this) & 1) == 0 && FUpdateCount == 0)
			{
				BeginUpdate();
				try 
				{
					// One bit of the window long is cleared while the entry is replaced, and the
					// saved value is written back in the finally block even if a message throws.
					TmpStyle = Borland.Vcl.Units.Windows.GetWindowLong(Handle, -16);
					Borland.Vcl.Units.Windows.SetWindowLong(Handle, -16, TmpStyle & ~0x10000000);
					try 
					{
						Result = (Index < InternalButtonCount()) && (UpdateItem(1046, Index, Index) && UpdateItem(Borland.Vcl.Units.ComCtrls._TB_INSERTBUTTON, 
							Index, Index));
					}
					finally
					{
						Borland.Vcl.Units.Windows.SetWindowLong(Handle, -16, TmpStyle);
					}
				}
				finally
				{
					EndUpdate();
				}
			}
			return Result;
		} // RefreshButton

		/// <summary>
		/// Sends one control to the native control after HandleNeeded creates the window. An index
		/// inside the native count is updated in place with UpdateItem2; a larger one is inserted
		/// with UpdateItem.
		/// </summary>
		internal void UpdateButton(int Index)
		{
			int TmpStyle;
			if (((int)TComponentHelper.get_ComponentState(this) & 1) == 0 && FUpdateCount <= 0)
			{
				BeginUpdate();
				try 
				{
					HandleNeeded();
					TmpStyle = Borland.Vcl.Units.Windows.GetWindowLong(Handle, -16);
					Borland.Vcl.Units.Windows.SetWindowLong(Handle, -16, TmpStyle & ~0x10000000);
					try 
					{
						if (Index < InternalButtonCount())
							UpdateItem2(Borland.Vcl.Units.ComCtrls._TB_SETBUTTONINFO, Index, Index);
						else
							UpdateItem(Borland.Vcl.Units.ComCtrls._TB_INSERTBUTTON, Index, Index);
					}
					finally
					{
						Borland.Vcl.Units.Windows.SetWindowLong(Handle, -16, TmpStyle);
					}
				}
				finally
				{
					EndUpdate();
				}
			}
		} // UpdateButton

		/// <summary>
		/// Sends every control in FButtons, updating entries the native control already has and
		/// inserting the rest, then lays them all out.
		/// </summary>
		internal void UpdateButtons()
		{
			int I;
			int TmpStyle;
			int Count;
			BeginUpdate();
			try 
			{
				HandleNeeded();
				TmpStyle = Borland.Vcl.Units.Windows.GetWindowLong(Handle, -16);
				Borland.Vcl.Units.Windows.SetWindowLong(Handle, -16, TmpStyle & ~0x10000000);
				try 
				{
					// The native count is read once, before any insert raises it, so indices below
					// it are updates and the rest are inserts.
					Count = InternalButtonCount();
					for (I = 0; I < FButtons.Count; I++)
					{
						if (I < Count)
							UpdateItem2(Borland.Vcl.Units.ComCtrls._TB_SETBUTTONINFO, I, I);
						else
							UpdateItem(Borland.Vcl.Units.ComCtrls._TB_INSERTBUTTON, I, I);
					}
				}
				finally
				{
					Borland.Vcl.Units.Windows.SetWindowLong(Handle, -16, TmpStyle);
				}
			}
			finally
			{
				EndUpdate();
			}
			// Called after EndUpdate so that, when this call was not nested, FUpdateCount is back
			// to zero and RepositionButtons does its work.
			RepositionButtons(0);
		} // UpdateButtons

		/// <summary>
		/// Synchronizes one button's state in both directions. The native state at Index is copied
		/// into the control found by its dwData, then the control's derived state is written back
		/// with the control's Index as the command id.
		/// </summary>
		internal void UpdateButtonState(int Index)
		{
			TToolButton TmpBtn;
			ushort TmpState;
			int Result2;
			_TBBUTTON TmpX = new _TBBUTTON();
			object TmpObj = TmpX;
			int TmpResult = Perform(1047U, Index, ref TmpObj);
			TmpX = (_TBBUTTON)TmpObj;
			if (TmpResult != 0)
			{
				TmpBtn = FButtonHashTable[TmpX.dwData] as TToolButton;
				TmpBtn.SetButtonState(TmpX.fsState);
				TmpState = TmpBtn.GetButtonState();
				Result2 = TmpState | 0;
				Perform(1041U, TmpBtn.Index, Result2);
			}
		} // UpdateButtonState

		/// <summary>
		/// Only TToolButton slots are refreshed, since placeholders for other controls carry no
		/// button state.
		/// </summary>
		internal void UpdateButtonStates()
		{
			int I;
			for (I = 0; I < FButtons.Count; I++)
			{
				if ((FButtons[I] as TControl) is TToolButton)
					UpdateButtonState(I);
			}
		} // UpdateButtonStates

		/// <summary>
		/// Builds the native button record for the control at FromIndex and sends it with Message
		/// to ToIndex; every caller shown passes the same index for both. The FButtons index
		/// becomes idCommand, which CNNotify's custom draw later uses to find the control again.
		/// Returns true when the message reports success.
		/// </summary>
		internal bool UpdateItem(int Message, int FromIndex, int ToIndex)
		{
			bool Result = false;
			TControl Btn = FButtons[FromIndex] as TControl;
			TToolButton TmpBtn;
			_TBBUTTON NewBtn = new _TBBUTTON();
			System.String TmpStr;
			if (Btn is TToolButton)
			{
				TmpBtn = (TToolButton)Btn;
				TToolButtonStyle TmpE2 = TmpBtn.Style;
				// Separators and dividers take their width in iBitmap, so a separator control's
				// Width sets the size of the gap.
				if ((TmpE2 == TToolButtonStyle.tbsSeparator) || (TmpE2 == TToolButtonStyle.tbsDivider))
				{
					NewBtn.iBitmap = TmpBtn.Width;
					NewBtn.idCommand = FromIndex;
				}
				else
				{
					// A negative ImageIndex is sent as -2 rather than as the control's own value.
					if (TmpBtn.ImageIndex < 0)
					{
						NewBtn.iBitmap = -2;
					}
					else
					{
						NewBtn.iBitmap = TmpBtn.ImageIndex;
					}
					NewBtn.idCommand = FromIndex;
				}
				NewBtn.fsStyle = (byte)Borland.Vcl.Units.ComCtrls.ButtonStyles[(int)TmpBtn.Style];
				if (TmpBtn.AutoSize && (Borland.Vcl.Units.ComCtrls.GetComCtlVersion() >= 262215))
				{
					NewBtn.fsStyle = (byte)(NewBtn.fsStyle | 16);
				}
				NewBtn.fsState = TmpBtn.GetButtonState();
				if (TmpBtn.FGrouped)
					NewBtn.fsStyle = (byte)(NewBtn.fsStyle | 4);
				NewBtn.dwData = Btn.GetHashCode();
				if (!(FButtonHashTable.ContainsValue(Btn)))
				{
					FButtonHashTable.Add(NewBtn.dwData, Btn);
				}
				// A string is added only when text is shown for this button. An empty caption is
				// sent as a single space so the button still gets a string entry.
				if (ShowCaptions || (AllowTextButtons && (TmpBtn.Style == TToolButtonStyle.tbsTextButton)))
				{
					if (!string.IsNullOrEmpty(TmpBtn.Caption))
					{
						TmpStr = TmpBtn.Caption + "\0\0";
					}
					else
					{
						TmpStr = " \0\0";
					}
					NewBtn.iString = Perform((uint)Borland.Vcl.Units.ComCtrls._TB_ADDSTRING, 0, TmpStr);
				}
				else
				{
					NewBtn.iString = -1;
				}
			}
			else
			{
				// Any other control is represented by a separator placeholder as wide as the
				// control, with idCommand -1; RepositionButton later moves the control onto the
				// placeholder's rectangle.
				NewBtn.fsStyle = (byte)Borland.Vcl.Units.ComCtrls.ButtonStyles[(int)TToolButtonStyle.tbsSeparator];
				NewBtn.iBitmap = Btn.Width;
				NewBtn.idCommand = -1;
				// A hidden control gets a hidden placeholder unless the control's tested state bit
				// is set, so the space it takes follows Visible.
				if (!(Btn.Visible) && (((int)TComponentHelper.get_ComponentState(Btn) & 16) == 0))
				{
					NewBtn.fsState = (byte)(NewBtn.fsState | Borland.Vcl.Units.ComCtrls.ButtonStates[(int)TToolButtonState.tbsHidden]);
				}
				NewBtn.dwData = Btn.GetHashCode();
				if (!(FButtonHashTable.ContainsValue(Btn)))
				{
					FButtonHashTable.Add(NewBtn.dwData, Btn);
				}
				NewBtn.iString = -1;
			}
			object TmpObj = NewBtn;
			Result = Perform((uint)Message, ToIndex, ref TmpObj) != 0;
			NewBtn = (_TBBUTTON)TmpObj;
			return Result;
		} // UpdateItem

		/// <summary>
		/// Updates an existing native entry in place with a button-info record instead of deleting
		/// and reinserting it. dwMask selects the fields that apply: the image bit is added only
		/// for buttons that show an image, and the text bit only when text is shown. The caption is
		/// copied to unmanaged memory for the synchronous Perform, and that memory is freed in
		/// finally.
		/// </summary>
		internal bool UpdateItem2(int Message, int FromIndex, int ToIndex)
		{
			bool Result = false;
			TToolButton TmpBtn;
			TBBUTTONINFO NewBtn = new TBBUTTONINFO();
			TControl Btn;
			System.String TmpStr;
			System.IntPtr TmpText = System.IntPtr.Zero;
			try 
			{
				Btn = FButtons[FromIndex] as TControl;
				// cbSize holds the marshalled size of the record, so the native control knows
				// which layout it is receiving.
				NewBtn.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(NewBtn);
				if (Btn is TToolButton)
				{
					TmpBtn = (TToolButton)Btn;
					NewBtn.dwMask = 124U;
					TToolButtonStyle TmpE3 = TmpBtn.Style;
					if ((TmpE3 == TToolButtonStyle.tbsSeparator) || (TmpE3 == TToolButtonStyle.tbsDivider))
					{
						NewBtn.idCommand = FromIndex;
					}
					else
					{
						NewBtn.dwMask = NewBtn.dwMask | 1U;
						if (TmpBtn.ImageIndex < 0)
						{
							NewBtn.iImage = -2;
						}
						else
						{
							NewBtn.iImage = TmpBtn.ImageIndex;
						}
						NewBtn.idCommand = FromIndex;
					}
					NewBtn.cx = (ushort)TmpBtn.Width;
					NewBtn.fsStyle = (byte)Borland.Vcl.Units.ComCtrls.ButtonStyles[(int)TmpBtn.Style];
					if (TmpBtn.AutoSize)
					{
						NewBtn.fsStyle = (byte)(NewBtn.fsStyle | 16);
					}
					if (TmpBtn.Grouped)
					{
						NewBtn.fsStyle = (byte)(NewBtn.fsStyle | 4);
					}
					NewBtn.fsState = TmpBtn.GetButtonState();
					// lParam carries the hash code, as dwData does in UpdateItem, so
					// FButtonHashTable lookups keep working after an update.
					NewBtn.lParam = (uint)Btn.GetHashCode();
					if (ShowCaptions || (AllowTextButtons && (TmpBtn.Style == 
						TToolButtonStyle.tbsTextButton)))
					{
						if (!string.IsNullOrEmpty(TmpBtn.Caption))
						{
							TmpStr = TmpBtn.Caption + "\0\0";
						}
						else
						{
							TmpStr = " \0\0";
						}
						TmpText = System.Runtime.InteropServices.Marshal.StringToHGlobalAuto(TmpStr);
						NewBtn.pszText = TmpText;
						// The length counts the two trailing nulls.
						NewBtn.cchText = (TmpStr != null) ? TmpStr.Length : 0;
						NewBtn.dwMask = NewBtn.dwMask | 2U;
					}
					else
					{
						NewBtn.pszText = System.IntPtr.Zero;
						NewBtn.cchText = 0;
					}
				}
				else
				{
					// Non-button controls get a mask without the image and text bits, and a
					// separator placeholder as wide as the control.
					NewBtn.dwMask = 126U;
					NewBtn.fsStyle = (byte)Borland.Vcl.Units.ComCtrls.ButtonStyles[(int)TToolButtonStyle.tbsSeparator];
					NewBtn.cx = (ushort)Btn.Width;
					NewBtn.idCommand = -1;
					NewBtn.lParam = (uint)Btn.GetHashCode();
					NewBtn.pszText = System.IntPtr.Zero;
					NewBtn.cchText = 0;
				}
				object TmpObj = NewBtn;
				Result = Perform((uint)Message, ToIndex, ref TmpObj) != 0;
				NewBtn = (TBBUTTONINFO)TmpObj;
			}
			finally
			{
				if (TmpText != System.IntPtr.Zero)
				{
					System.Runtime.InteropServices.Marshal.FreeHGlobal(TmpText);
				}
			}
			return Result;
		} // UpdateItem2

		/// <summary>
		/// Undoes the item move that CheckMenuDropdown makes for a MenuItem button: each item goes
		/// back to FButtonMenu and the temporary popup is freed. It acts only when all four fields
		/// are set. On the DropdownMenu path FButtonMenu is not assigned, so a button's own popup
		/// is not freed here.
		/// </summary>
		internal void ClearTempMenu()
		{
			if ((FButtonMenu != null) && (FMenuButton != null) && (FMenuButton.MenuItem != 
				null) && (FTempMenu != null))
			{
				int I;
				// Walking from the last item and inserting each at 0 keeps the order. Example:
				// popup items A, B and C move back as C, then B before it, then A, giving A, B, C.
				for (I = FTempMenu.Items.Count - 1; I >= 0; I--)
				{
					TMenuItem TmpMI = FTempMenu.Items[I];
					FTempMenu.Items.Delete(I);
					FButtonMenu.Insert(0, TmpMI);
				}
				FTempMenu.Free();
				FTempMenu = null;
				FMenuButton = null;
				FButtonMenu = null;
			}
		} // ClearTempMenu

		/// <summary>
		/// Sets up the native control and refills it. Inside an update it sends the record size,
		/// the indent, the image size and the requested button size, clamped to at least 1 by 1.
		/// The image size comes from the first assigned list among Images, DisabledImages and
		/// HotImages, or is 0 by 0. It then deletes every native entry, resends all controls,
		/// reapplies the images and reads back the size the native control actually uses.
		/// </summary>
		internal void CreateButtons(int NewWidth, int NewHeight)
		{
			int I;
			int ImageWidth;
			int ImageHeight;
			BeginUpdate();
			try 
			{
				HandleNeeded();
				Perform(1054U, System.Runtime.InteropServices.Marshal.SizeOf(typeof(_TBBUTTON)), 0);
				Perform(1071U, FIndent, 0);
				if (FImages != null)
				{
					ImageWidth = FImages.Width;
					ImageHeight = FImages.Height;
				}
				else if (FDisabledImages != null)
				{
					ImageWidth = FDisabledImages.Width;
					ImageHeight = FDisabledImages.Height;
				}
				else if (FHotImages != null)
				{
					ImageWidth = FHotImages.Width;
					ImageHeight = FHotImages.Height;
				}
				else
				{
					ImageWidth = 0;
					ImageHeight = 0;
				}
				// Sizes travel packed, with width in the low word and height in the high word.
				// Example: 16 by 16 images give 16 | 16 << 16 = 1048592.
				Perform(1056U, 0, (ushort)ImageWidth | ((ushort)ImageHeight << 16));
				if (NewWidth <= 0)
					NewWidth = 1;
				if (NewHeight <= 0)
					NewHeight = 1;
				// Example: the default 23 by 22 buttons give 23 | 22 << 16 = 1441815.
				Perform(1055U, 0, (ushort)NewWidth | ((ushort)NewHeight << 16));
				FButtonWidth = NewWidth;
				FButtonHeight = NewHeight;
			}
			finally
			{
				EndUpdate();
			}
			// Each pass deletes index 0, so after InternalButtonCount passes the native list is
			// empty.
			for (I = InternalButtonCount() - 1; I >= 0; I--)
			{
				Perform(1046U, 0, 0);
			}
			UpdateButtons();
			UpdateImages();
			// The fields take the size the native control reports, which can differ from the size
			// requested.
			GetButtonSize(ref FButtonWidth, ref FButtonHeight);
		} // CreateButtons

		/// <summary>
		/// With themes enabled the window is rebuilt as well; RecreateButtons then applies the new
		/// size, and CreateButtons overwrites the field with the size the native control reports.
		/// </summary>
		internal void SetButtonWidth(int Value)
		{
			if (Value != FButtonWidth)
			{
				FButtonWidth = Value;
				if (Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
					RecreateWnd();
				RecreateButtons();
			}
		} // SetButtonWidth

		internal void SetButtonHeight(int Value)
		{
			if (Value != FButtonHeight)
			{
				FButtonHeight = Value;
				if (Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
					RecreateWnd();
				RecreateButtons();
			}
		} // SetButtonHeight

		/// <summary>
		/// New-style controls receive each assigned image list by handle; unassigned lists are not
		/// cleared here, as SetImages and its siblings send a zero handle for that. The old style
		/// needs a window and builds its bitmap strip from Images only.
		/// </summary>
		internal void UpdateImages()
		{
			if (FNewStyle)
			{
				if (FImages != null)
				{
					SetImageList(FImages.Handle);
				}
				if (FDisabledImages != null)
				{
					SetDisabledImageList(FDisabledImages.Handle);
				}
				if (FHotImages != null)
				{
					SetHotImageList(FHotImages.Handle);
				}
			}
			else
			{
				if (HandleAllocated())
					LoadImages(FImages);
			}
		} // UpdateImages

		/// <summary>
		/// Runs through FImageChangeLink when the list changes. It rebuilds only when the sender is
		/// still the current Images and a window exists.
		/// </summary>
		internal void ImageListChange(System.Object Sender)
		{
			if (HandleAllocated() && System.Object.Equals(Sender, Images))
			{
				RecreateButtons();
			}
		} // ImageListChange

		/// <summary>
		/// Invalidate runs even when no handle exists.
		/// </summary>
		internal void SetImageList(int Value)
		{
			if (HandleAllocated())
			{
				Perform(1072U, 0, Value);
			}
			Invalidate();
		} // SetImageList

		/// <summary>
		/// Moves the change registration from the old list to the new one and requests a free
		/// notification, so Notification clears the property if the list is destroyed. A null value
		/// also detaches the native image list before everything is rebuilt.
		/// </summary>
		internal void SetImages(TCustomImageList Value)
		{
			if (FImages != null)
			{
				FImages.UnRegisterChanges(FImageChangeLink);
			}
			FImages = Value;
			if (FImages != null)
			{
				FImages.RegisterChanges(FImageChangeLink);
				FImages.FreeNotification(this);
			}
			else
			{
				SetImageList(0);
			}
			RecreateButtons();
		} // SetImages

		/// <summary>
		/// Like ImageListChange, but for the current DisabledImages.
		/// </summary>
		internal void DisabledImageListChange(System.Object Sender)
		{
			if (HandleAllocated() && System.Object.Equals(Sender, DisabledImages))
			{
				RecreateButtons();
			}
		} // DisabledImageListChange

		internal void SetDisabledImageList(int Value)
		{
			if (HandleAllocated())
			{
				Perform(1078U, 0, Value);
			}
			Invalidate();
		} // SetDisabledImageList

		/// <summary>
		/// Same registration pattern as SetImages, for the list used by disabled buttons.
		/// </summary>
		internal void SetDisabledImages(TCustomImageList Value)
		{
			if (FDisabledImages != null)
			{
				FDisabledImages.UnRegisterChanges(FDisabledImageChangeLink);
			}
			FDisabledImages = Value;
			if (FDisabledImages != null)
			{
				FDisabledImages.RegisterChanges(FDisabledImageChangeLink);
				FDisabledImages.FreeNotification(this);
			}
			else
			{
				SetDisabledImageList(0);
			}
			RecreateButtons();
		} // SetDisabledImages

		internal void HotImageListChange(System.Object Sender)
		{
			if (HandleAllocated() && System.Object.Equals(Sender, HotImages))
			{
				RecreateButtons();
			}
		} // HotImageListChange

		internal void SetHotImageList(int Value)
		{
			if (HandleAllocated())
			{
				Perform(1076U, 0, Value);
			}
			Invalidate();
		} // SetHotImageList

		/// <summary>
		/// Same registration pattern as SetImages, for the list used by hot buttons.
		/// </summary>
		internal void SetHotImages(TCustomImageList Value)
		{
			if (FHotImages != null)
			{
				FHotImages.UnRegisterChanges(FHotImageChangeLink);
			}
			FHotImages = Value;
			if (FHotImages != null)
			{
				FHotImages.RegisterChanges(FHotImageChangeLink);
				FHotImages.FreeNotification(this);
			}
			else
			{
				SetHotImageList(0);
			}
			RecreateButtons();
		} // SetHotImages

		/// <summary>
		/// Indent is applied by CreateButtons, which a new window runs through CreateWnd and
		/// RecreateButtons.
		/// </summary>
		internal void SetIndent(int Value)
		{
			if (FIndent != Value)
			{
				FIndent = Value;
				RecreateWnd();
			}
		} // SetIndent

		/// <summary>
		/// Builds one TToolButton for each top-level item of a main menu. A toolbar that accepts
		/// child controls loses csAcceptsControls and gets a new window, and captions are turned
		/// on. The previous menu's buttons are freed from the last one down, and the free
		/// notification moves to the new menu. New buttons are created from the current ButtonCount
		/// up to the item count, then every button from 0 is linked to the item at its index.
		/// </summary>
		internal void SetMenu([System.Runtime.InteropServices.In] TMainMenu Value)
		{
			if (!System.Object.Equals(FMenu, Value))
			{
				if ((ControlStyle & TControlStyle.csAcceptsControls) != 0)
				{
					ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | 
						TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csMenuEvents;
					RecreateWnd();
				}
				ShowCaptions = true;
				int I;
				if (FMenu != null)
				{
					for (I = ButtonCount - 1; I >= 0; I--)
					{
						this[I].Free();
					}
				}
				if (FMenu != null)
				{
					FMenu.RemoveFreeNotification(this);
				}
				FMenu = Value;
				if (FMenu != null)
				{
					TToolButton TmpS1;
					FMenu.FreeNotification(this);
					int TmpD = ButtonCount;
					int _TmpVarLoop9 = FMenu.Items.Count - 1;
					// Example: a menu with 3 items and 0 buttons gets buttons for indices 0, 1 and
					// 2, each auto-sized, grouped and parented to the toolbar.
					for (I = TmpD; I <= _TmpVarLoop9; I++)
					{
						TmpS1 = new TToolButton(this);
						try 
						{
							TmpS1.AutoSize = true;
							TmpS1.Grouped = true;
							TmpS1.Parent = this;
							this[I].MenuItem = FMenu.Items[I];
						}
						catch (System.Exception TmpE3)
						{
							object TmpS = TmpE3 is System.Runtime.CompilerServices.RuntimeWrappedException ? 
								((System.Runtime.CompilerServices.RuntimeWrappedException)TmpE3).WrappedException : 
								TmpE3;
							Borland.Delphi.Units.System.LastException = TmpS;
							TmpS1.Free();
							throw;
						}
					}
					for (I = 0; I < FMenu.Items.Count; I++)
					{
						this[I].MenuItem = FMenu.Items[I];
					}
				}
			}
		} // SetMenu

		/// <summary>
		/// Responds to a non-button control being moved or resized. A move that changes its slot
		/// counts as a size change, and the lower of the two indices is used. Otherwise the
		/// control's Width is compared with its native placeholder, and a difference means the
		/// placeholder must be rebuilt. With the toolbar's tested state bit set, a height other
		/// than ButtonHeight becomes the new ButtonHeight. Otherwise a size change resizes and
		/// repositions everything, and no change repositions only this control.
		/// </summary>
		internal void AdjustControl(TControl Control)
		{
			int Index;
			bool Sized;
			bool Moved;
			int TmpI;
			TRect R = new TRect();
			Index = FButtons.IndexOf(Control);
			if (Index != -1)
			{
				Sized = !(ReorderButton(Index, Control.Left, Control.Top) == Index);
				Moved = false;
				if (Sized)
				{
					TmpI = FButtons.IndexOf(Control);
					if (TmpI < Index)
						Index = TmpI;
				}
				else
				{
					object TmpObj = R;
					int TmpResult = Perform(1053U, Index, ref TmpObj);
					R = (TRect)TmpObj;
					if (TmpResult != 0)
					{
						Moved = !(Control.Width == (R.Right - R.Left));
						Sized = Moved;
					}
				}
				if ((((int)TComponentHelper.get_ComponentState(this) & 16) != 0) && (Control.Height != ButtonHeight))
				{
					ButtonHeight = Control.Height;
				}
				else
				{
					if (Sized)
					{
						if (Moved)
							RefreshButton(Index);
						ResizeButtons();
						RepositionButtons(0);
					}
					else
					{
						RepositionButton(Index);
					}
				}
			}
		} // AdjustControl

		/// <summary>
		/// Rebuilds the native buttons through CreateButtons and ResizeButtons. It is skipped only
		/// when either tested component-state bit is set and no window exists yet.
		/// </summary>
		internal void RecreateButtons()
		{
			if ((9 & (int)TComponentHelper.get_ComponentState(this)) == 0 || HandleAllocated())
			{
				CreateButtons(FButtonWidth, FButtonHeight);
				ResizeButtons();
			}
		} // RecreateButtons

		/// <summary>
		/// Makes FButtons follow the native list after the customize dialog changes it. Entries are
		/// read in native order. An entry with dwData 0 has no control behind it, so a separator
		/// TToolButton owned by the toolbar's owner is made for it, registered, and swapped in as a
		/// native entry carrying its hash code. Other entries are found through FButtonHashTable,
		/// and RecreateButtons then rebuilds the native list in this order.
		/// </summary>
		internal void RecreateButtonsFromToolbar()
		{
			TToolButton but;
			int I;
			_TBBUTTON B = new _TBBUTTON();
			object TmpObj;
			int Count = Borland.Vcl.Units.ComCtrls.SendMessage(Handle, 1048U, 0, 0);
			FButtons.Clear();
			for (I = 0; I < Count; I++)
			{
				TmpObj = B;
				Borland.Vcl.Units.Messages.SendGetStructMessage(Handle, 1047U, I, ref TmpObj, false);
				B = (_TBBUTTON)TmpObj;
				if (B.dwData == 0)
				{
					but = new TToolButton(TComponentHelper.get_Owner(this));
					but.Style = TToolButtonStyle.tbsSeparator;
					if (!(FButtonHashTable.ContainsValue(but)))
					{
						FButtonHashTable.Add(but.GetHashCode(), but);
					}
					B.dwData = but.GetHashCode();
					but.FToolBar = this;
					Borland.Vcl.Units.ComCtrls.SendMessage(Handle, 1046U, I, 0);
					Borland.Vcl.Units.Messages.SendStructMessage(Handle, (uint)Borland.Vcl.Units.ComCtrls._TB_INSERTBUTTON, 
						I, B);
				}
				else
				{
					but = FButtonHashTable[B.dwData] as TToolButton;
				}
				FButtons.Add(but);
			}
			RecreateButtons();
		} // RecreateButtonsFromToolbar

		/// <summary>
		/// BeginUpdate and EndUpdate only count, and nothing is redone when the count returns to
		/// zero, so callers run their own layout after EndUpdate.
		/// </summary>
		internal void BeginUpdate()
		{
			FUpdateCount++;
		} // BeginUpdate

		internal void EndUpdate()
		{
			FUpdateCount--;
		} // EndUpdate

		/// <summary>
		/// Asks the native control to recompute its size, then adjusts the toolbar's size when
		/// AutoSize is on. It is skipped when the tested state bit is set or no window exists.
		/// </summary>
		internal void ResizeButtons()
		{
			if (((int)TComponentHelper.get_ComponentState(this) & 1) == 0 && HandleAllocated())
			{
				Perform(1057U, 0, 0);
				if (AutoSize)
					AdjustSize();
			}
		} // ResizeButtons

		/// <summary>
		/// Saves the native button layout (Save true) or restores it (Save false) through the
		/// save/restore message, under CustomizeKeyName and CustomizeValueName within the fixed
		/// root value placed in hkr.
		/// </summary>
		internal void SaveButtons(bool Save)
		{
			tagTBSAVEPARAMS SaveParams = new tagTBSAVEPARAMS();
			SaveParams.hkr = -2147483647;
			SaveParams.pszSubKey = FCustomizeKeyName;
			SaveParams.pszValueName = FCustomizeValueName;
			Borland.Vcl.Units.Messages.SendStructMessage(Handle, (uint)Borland.Vcl.Units.ComCtrls._TB_SAVERESTORE, Save ? 
				1 : 0, SaveParams);
		} // SaveButtons

		/// <summary>
		/// Counts native entries, which can differ from FButtons.Count while entries are being
		/// added or removed.
		/// </summary>
		internal int InternalButtonCount()
		{
			int Result = 0;
			Result = Perform(1048U, 0, 0);
			return Result;
		} // InternalButtonCount

		/// <summary>
		/// Moves the control at OldIndex to the slot its position points to and returns the new
		/// index, or OldIndex when it stays. ButtonIndex answers for a list that still holds the
		/// control, so a forward move is one less once the control is removed. Example: a result of
		/// 4 for index 1 removes the control, shifts later items left, and inserts it at 3. The
		/// hash entry is dropped before the native delete, and UpdateItem adds it again.
		/// </summary>
		internal int ReorderButton(int OldIndex, int ALeft, int ATop)
		{
			int Result = 0;
			int TmpNewIndex;
			TControl Control;
			TmpNewIndex = ButtonIndex(OldIndex, ALeft, ATop);
			if (TmpNewIndex != OldIndex)
			{
				if (OldIndex < TmpNewIndex)
					TmpNewIndex--;
				Control = FButtons[OldIndex] as TControl;
				FButtons.Delete(OldIndex);
				FButtons.Insert(TmpNewIndex, Control);
				BeginUpdate();
				try 
				{
					FButtonHashTable.Remove(Control.GetHashCode());
					Perform(1046U, OldIndex, 0);
					UpdateItem(Borland.Vcl.Units.ComCtrls._TB_INSERTBUTTON, TmpNewIndex, TmpNewIndex);
				}
				finally
				{
					EndUpdate();
				}
			}
			Result = TmpNewIndex;
			return Result;
		} // ReorderButton
		#endregion Private Methods

		#region Message Handler Methods
		/// <summary>
		/// The default handler runs first; then, if a menu loop is armed to cancel on capture
		/// changes, the loop ends.
		/// </summary>
		[Borland.Delphi.MessageMethod(533)]
		public virtual void WMCaptureChanged(ref TMessage Message)
		{
			object TmpMsg = Message;
			DefaultHandler(ref TmpMsg);
			Message = TmpMsg as TMessage;
			if (FInMenuLoop && FCaptureChangeCancels)
				CancelMenu();
		} // WMCaptureChanged

		/// <summary>
		/// A transparent toolbar skips the inherited erase and leaves the background to default
		/// processing.
		/// </summary>
		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.WM_ERASEBKGND)]
		public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
		{
			if (!(Transparent))
			{
				base.WMEraseBkgnd(ref Message);
			}
			else
			{
				object TmpMsg = Message;
				DefaultHandler(ref TmpMsg);
				Message = TmpMsg as TWMEraseBkgnd;
			}
		} // WMEraseBkgnd

		/// <summary>
		/// In the menu loop the result is set to 1; outside it the message is left unanswered.
		/// </summary>
		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.WM_GETDLGCODE)]
		public virtual void WMGetDlgCode(ref TWMNoParams Message)
		{
			if (FInMenuLoop)
				Message.Result = 1;
		} // WMGetDlgCode

		/// <summary>
		/// Serves the caption from FCaption rather than from the window text, cut to TextMax - 1
		/// characters. Example: the caption Standard (8 characters) with TextMax 5 gives L 4, so
		/// Stan is returned with Result 4.
		/// </summary>
		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.WM_GETTEXT)]
		public virtual void WMGetText(ref TWMGetText Message)
		{
			System.String S = FCaption;
			if ((FCaption != null ? FCaption.Length : 0) > (Message.TextMax - 1))
			{
				int L = Message.TextMax - 1;
				if (S == null)
					S = System.String.Empty;
				if (L > S.Length)
					S = S.PadRight(L);
				else
					S = S.Substring(0, L);
			}
			Message.Text = S;
			Message.Result = (S != null) ? S.Length : 0;
		} // WMGetText

		/// <summary>
		/// Reports FCaption's length, or 0 when it is null.
		/// </summary>
		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.WM_GETTEXTLENGTH)]
		public virtual void WMGetTextLength(ref TWMNoParams Message)
		{
			TWMNoParams _TmpVarWith1 = Message;
			System.String S = FCaption;
			_TmpVarWith1.Result = (S != null) ? S.Length : 0;
		} // WMGetTextLength

		/// <summary>
		/// In the menu loop, the native control is asked for the current hot index. Char codes 13
		/// and 40 click that button when the index lies inside FButtons, and 40 then returns
		/// without the inherited handling. Code 27 ends the loop. Other keys, and every key outside
		/// the loop, reach the inherited handler.
		/// </summary>
		[Borland.Delphi.MessageMethod(256)]
		public virtual void WMKeyDown(ref TWMKey Message)
		{
			int ButtonIndex;
			TToolButton BtnCtl;
			if (FInMenuLoop)
			{
				ButtonIndex = Perform(1095U, 0, 0);
				switch (Message.CharCode)
				{
					case 13:
					case 40:
					{
						if ((ButtonIndex > -1) && (ButtonIndex < FButtons.Count))
						{
							BtnCtl = FButtons[ButtonIndex] as TToolButton;
							TPoint TmpPoint = BtnCtl.ClientToScreen(Borland.Vcl.Units.Types.Point(
								1, 1));
							ClickButton(BtnCtl);
						}
						if (Message.CharCode == 40)
							return;
						break;
					}
					case 27:
					{
						CancelMenu();
						break;
					}
				}
			}
			base.WMKeyDown(ref Message);
		} // WMKeyDown

		/// <summary>
		/// The notify-format query is answered by DefWindowProc for this window instead of by the
		/// inherited handling.
		/// </summary>
		[Borland.Delphi.MessageMethod(85)]
		public virtual void WMNotifyFormat(ref TWMNotifyFormat Message)
		{
			Message.Result = Borland.Vcl.Units.ComCtrls.DefWindowProc(Handle, Message.Msg, (int)Message.From, Message.Command);
		} // WMNotifyFormat

		/// <summary>
		/// Stores the text only in FCaption. The message is not passed on, so the window's own text
		/// is not set.
		/// </summary>
		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.WM_SETTEXT)]
		public virtual void WMSetText(ref TWMSetText Message)
		{
			FCaption = Message.Text;
		} // WMSetText

		/// <summary>
		/// Without AutoSize the size is imposed from outside, so only the wrap bits are recomputed
		/// for the current Width and Height; the adjusted values written back are discarded.
		/// </summary>
		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.WM_SIZE)]
		public virtual void WMSize(ref TWMSize Message)
		{
			base.WMSize(ref Message);
			if (!AutoSize)
			{
				int TmpX = Width;
				int TmpY = Height;
				WrapButtons(ref TmpX, ref TmpY);
			}
		} // WMSize

		/// <summary>
		/// System characters go to the parent form when there is one, and to default processing
		/// otherwise.
		/// </summary>
		[Borland.Delphi.MessageMethod(262)]
		public virtual void WMSysChar(ref TWMKey Message)
		{
			TCustomForm MyForm;
			MyForm = Borland.Vcl.Units.Forms.GetParentForm(this, true);
			if (MyForm != null)
			{
				TCustomForm TmpS2 = MyForm;
				object TmpD2 = Message;
				TmpS2.Dispatch(ref TmpD2);
				Message = TmpD2 as TWMKey;
			}
			else
			{
				object TmpMsg = Message;
				DefaultHandler(ref TmpMsg);
				Message = TmpMsg as TWMKey;
			}
		} // WMSysChar

		/// <summary>
		/// Starts keyboard menu tracking when the toolbar shows text, holds buttons linked to menu
		/// items, and gets the masked command type 61696 with a key other than 32 or 45 while no
		/// window holds the capture. Key 0 tracks with no button. Any other key needs a button with
		/// that accelerator, which with AllowTextButtons must also have an image. Result 1 marks
		/// the command handled.
		/// </summary>
		[Borland.Delphi.MessageMethod(274)]
		public virtual void WMSysCommand(ref TWMSysCommand Message)
		{
			if (!(FInMenuLoop) && (Enabled && Showing))
			{
				if (ShowCaptions || AllowTextButtons)
				{
					if (HasMenuButtons(this) && ((Message.CmdType & 0xfff0) == 61696) && (Message.Key != 
						32) && (Message.Key != 45) && (Borland.Vcl.Units.Windows.GetCapture() == 0))
					{
						TToolButton Button;
						if (Message.Key == 0)
							Button = null;
						else
							Button = FindButtonFromAccel(Message.Key);
						if (Message.Key == 0 || ((Button != null) && (!(AllowTextButtons) || (Button.ImageIndex > -1))))
						{
							TrackMenu(Button);
							Message.Result = 1;
						}
					}
				}
			}
		} // WMSysCommand

		/// <summary>
		/// For a flat toolbar, the border thickness is taken from the window and client sizes, and
		/// regions of the old and new inner sizes are combined. The bounding box of the result,
		/// widened 2 pixels to the left, is redrawn after the inherited handling. Other toolbars go
		/// straight to the inherited handling.
		/// </summary>
		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.WM_WINDOWPOSCHANGED)]
		public virtual void WMWindowPosChanged(ref TWMWindowPosMsg Message)
		{
			uint R1;
			int TmpA2;
			uint R2;
			int TmpA;
			TRect Rect;
			if (Flat && (HandleAllocated() && (Parent != null)))
			{
				Borland.Vcl.Units.Windows.GetWindowRect(Handle, out Rect);
				TmpA2 = (Rect.Right - Rect.Left) - ClientWidth;
				TmpA = (Rect.Bottom - Rect.Top) - ClientHeight;
				R1 = Borland.Vcl.Units.Windows.CreateRectRgn(0, 0, Width - TmpA2, Height - TmpA);
				tagWINDOWPOS TmpB;
				TmpB = Message.WindowPos;
				R2 = Borland.Vcl.Units.Windows.CreateRectRgn(0, 0, TmpB.cx - TmpA, TmpB.cy - 
					TmpA);
				Borland.Vcl.Units.Windows.CombineRgn(R1, R2, R1, 3);
				Borland.Vcl.Units.Windows.GetRgnBox(R1, out Rect);
				Rect.Left = Rect.Left - 2;
				Borland.Vcl.Units.Windows.DeleteObject(R1);
				Borland.Vcl.Units.Windows.DeleteObject(R2);
				base.WMWindowPosChanged(ref Message);
				Borland.Vcl.Units.Windows.RedrawWindow(Handle, ref Rect, 0U, 5U);
			}
			else
			{
				base.WMWindowPosChanged(ref Message);
			}
		} // WMWindowPosChanged

		/// <summary>
		/// A transparent toolbar invalidates the parent's area under its current bounds before a
		/// move or size, unless both low bits of the position flags are set.
		/// </summary>
		[Borland.Delphi.MessageMethod(70)]
		public virtual void WMWindowPosChanging(ref TWMWindowPosMsg Message)
		{
			TRect Rect;
			if (Transparent)
			{
				if (((Message.WindowPos.flags & 3U) != 3U) 
					&& ((Parent != null) && Parent.HandleAllocated()))
				{
					Rect = BoundsRect;
					Borland.Vcl.Units.Windows.InvalidateRect(Parent.Handle, ref Rect, true);
				}
			}
			base.WMWindowPosChanging(ref Message);
		} // WMWindowPosChanging

		/// <summary>
		/// Color changes, and system font changes below, rebuild the window after the inherited
		/// handling.
		/// </summary>
		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Controls.CM_COLORCHANGED)]
		public virtual void CMColorChanged(ref TMessage Message)
		{
			base.CMColorChanged(ref Message);
			RecreateWnd();
		} // CMColorChanged

		/// <summary>
		/// Handles accelerator keys when the toolbar is enabled, showing and showing text, and its
		/// form is active. With AllowTextButtons only text buttons answer. A button with a
		/// drop-down menu or menu item tracks its menu, except that a tbsDropDown button on
		/// versions at or above 262215 is clicked instead, as is a button with neither. Result 1
		/// and the early return keep the inherited handling from seeing a key that was used.
		/// </summary>
		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.CM_DIALOGCHAR)]
		public virtual void CMDialogChar(ref TWMKey Message)
		{
			TToolButton Button;
			if (Enabled && Showing)
			{
				if (ShowCaptions || AllowTextButtons)
				{
					if (IsParentFormActive(this))
					{
						Button = FindButtonFromAccel(Message.CharCode);
						if (Button != null)
						{
							if (!(AllowTextButtons) || (Button.Style == TToolButtonStyle.tbsTextButton))
							{
								if (((Button.Style != TToolButtonStyle.tbsDropDown) || 
									(Borland.Vcl.Units.ComCtrls.GetComCtlVersion() < 262215)) &&
									((Button.DropdownMenu != null) || (Button.MenuItem != null)))
								{
									TrackMenu(Button);
								}
								else
								{
									Button.Click();
								}
								Message.Result = 1;
								return;
							}
						}
					}
				}
			}
			base.CMDialogChar(ref Message);
		} // CMDialogChar

		/// <summary>
		/// Passes the enabled change on to the child controls.
		/// </summary>
		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.CM_ENABLEDCHANGED)]
		public virtual void CMEnabledChanged(ref TMessage Message)
		{
			base.CMEnabledChanged(ref Message);
			object TmpX = Message;
			Broadcast(ref TmpX);
			Message = TmpX as TMessage;
		} // CMEnabledChanged

		/// <summary>
		/// The font is sent to the native control only when captions or text buttons are shown, and
		/// the window is then rebuilt unless the tested state bit is set. Child controls are
		/// notified in every case.
		/// </summary>
		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.CM_FONTCHANGED)]
		public virtual void CMFontChanged(ref TMessage Message)
		{
			if (HandleAllocated())
			{
				if (FShowCaptions || FAllowTextButtons)
				{
					Perform(Borland.Vcl.Units.Messages.WM_SETFONT, (int)Font.Handle, 0);
					if (((int)TComponentHelper.get_ComponentState(this) & 1) == 0)
						RecreateWnd();
				}
			}
			NotifyControls(45320);
		} // CMFontChanged

		/// <summary>
		/// A transparent toolbar is repainted when its parent's color changes.
		/// </summary>
		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.CM_PARENTCOLORCHANGED)]
		public virtual void CMParentColorChanged(ref TMessage Message)
		{
			base.CMParentColorChanged(ref Message);
			if (Transparent)
			{
				Invalidate();
			}
		} // CMParentColorChanged

		/// <summary>
		/// In the menu loop, and with the tested state bit clear, a character is routed through
		/// CM_DIALOGCHAR, and Result 1 marks it handled when a button took it.
		/// </summary>
		[Borland.Delphi.MessageMethod(48386)]
		public virtual void CNChar(ref TWMKey Message)
		{
			if (FInMenuLoop && ((int)TComponentHelper.get_ComponentState(this) & 16) == 0 && 
				Perform(Borland.Vcl.Units.Messages.CM_DIALOGCHAR, (int)Message.CharCode, Message.KeyData) != 0)
			{
				Message.Result = 1;
			}
		} // CNChar

		/// <summary>
		/// A system key-down with char code 18 ends any menu loop after the inherited handling.
		/// </summary>
		[Borland.Delphi.MessageMethod(48388)]
		public virtual void CNSysKeyDown(ref TWMKey Message)
		{
			base.CNSysKeyDown(ref Message);
			if (Message.CharCode == 18)
			{
				CancelMenu();
			}
		} // CNSysKeyDown

		[Borland.Delphi.MessageMethod(Borland.Vcl.Units.Controls.CM_SYSFONTCHANGED)]
		public virtual void CMSysFontChanged(ref TMessage Message)
		{
			base.CMSysFontChanged(ref Message);
			RecreateWnd();
		} // CMSysFontChanged

		/// <summary>
		/// Handles the message posted at the end of CheckMenuDropdown, which arrives after the
		/// popup has closed. The menu items go back to their menu item and FMenuDropped is cleared.
		/// On one specific common-controls version the button is repainted. Capture changes cancel
		/// the loop again.
		/// </summary>
		[Borland.Delphi.MessageMethod(5120)]
		public virtual void CNDropDownClosed(ref TMessage Message)
		{
			ClearTempMenu();
			FMenuDropped = false;
			if ((Borland.Vcl.Units.ComCtrls.GetComCtlVersion() == 327760) && (FMenuButton != null))
			{
				FMenuButton.Invalidate();
			}
			FCaptureChangeCancels = true;
		} // CNDropDownClosed

		/// <summary>
		/// Dispatches native toolbar notifications by code. One code opens a button's drop-down
		/// menu, and one carries custom draw for the toolbar and for each button. The rest drive
		/// the customize dialog: insert and delete queries, button information, deletion, begin,
		/// end, change and reset.
		/// </summary>
		[Borland.Delphi.MessageMethod(48206)]
		public virtual void CNNotify(ref TWMNotifyTLB Message)
		{
			TToolButton thisToolButton;
			int lrResult;
			bool Bl;
			bool IsControlDrawn;
			TTBCustomDrawFlags CDFlags = (TTBCustomDrawFlags)0;
			tagLOGFONT LogFont = new tagLOGFONT();
			TRect CRect;
			_NMTBCUSTOMDRAW _TmpVarWith3;
			tagNMTOOLBAR A;
			tagNMTOOLBAR B;
			tagNMTOOLBAR A_1;
			object TmpButton;
			switch (Message.NMHdr.code)
			{
				// Reads the native entry at iItem and opens the drop-down menu of the control
				// found by its dwData.
				case -710:
				{
					A = Message.NMToolBar;
					TmpButton = A.tbButton;
					lrResult = Perform(1047U, A.iItem, ref TmpButton);
					A.tbButton = (_TBBUTTON)TmpButton;
					if (lrResult != 0)
					{
						thisToolButton = FButtonHashTable[A.tbButton.dwData] as 
							TToolButton;
						if (thisToolButton != null)
						{
							thisToolButton.CheckMenuDropdown();
						}
					}
					Message.NMToolBar = A;
					break;
				}
				// The canvas stays locked for the whole custom-draw notification. Stages without
				// the 0x00010000 bit concern the whole toolbar; stages with it concern one button.
				case -12:
				{
					_TmpVarWith3 = Message.NMTBCustomDraw;
					try 
					{
						FCanvas.Lock();
						Message.Result = 0;
						if ((_TmpVarWith3.nmcd.dwDrawStage & 0x00010000) == 0)
						{
							CRect = ClientRect;
							switch (_TmpVarWith3.nmcd.dwDrawStage)
							{
								// Stage 1 is the toolbar pre-paint. OnCustomDraw,
								// OnAdvancedCustomDraw or the gradient style paint on FCanvas
								// bound to the notification's draw context. A false result sets
								// Result to 4 and returns; otherwise the canvas font and brush
								// colors are handed back as the text and face colors.
								case 1:
								{
									IsControlDrawn = IsCustomDrawn(TCustomDrawTarget.dtControl, TCustomDrawStage.cdPrePaint);
									if (IsControlDrawn || (DrawingStyle == TTBDrawingStyle.dsGradient))
									{
										try 
										{
											FCanvas.Handle = _TmpVarWith3.nmcd.hdc;
											FCanvas.Font = Font;
											FCanvas.Brush = Brush;
											if (IsControlDrawn)
											{
												Bl = CustomDraw(CRect, TCustomDrawStage.cdPrePaint);
											}
											else
											{
												Bl = GradientDrawToolBar(CRect);
											}
											if (!(Bl))
											{
												Message.Result = 4;
												Borland.Delphi.Units.System.LastException = null;
												return;
											}
											_TmpVarWith3.clrText = (uint)Borland.Vcl.Units.Graphics.ColorToRGB(FCanvas.Font
												.Color);
											_TmpVarWith3.clrBtnFace = (uint)Borland.Vcl.Units.Graphics.ColorToRGB(FCanvas.Brush
												.Color);
										}
										finally
										{
											FCanvas.Handle = 0;
										}
									}
									// Requests per-button notifications: bit 32 when an item
									// handler for pre-paint or pre-erase exists or the gradient
									// style is on, 16 for post-paint handlers and 64 for
									// post-erase handlers.
									if (IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPrePaint)
										|| IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPreErase)
										|| IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPreErase)
										|| (DrawingStyle == TTBDrawingStyle.dsGradient))
									{
										Message.Result = Message.Result | 32;
									}
									if (IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPostPaint))
									{
										Message.Result = Message.Result | 16;
									}
									if (IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPostErase))
									{
										Message.Result = Message.Result | 64;
									}
									break;
								}
								case 2:
								{
									if (IsCustomDrawn(TCustomDrawTarget.dtControl, TCustomDrawStage.cdPostPaint))
										CustomDraw(CRect, TCustomDrawStage.cdPostPaint);
									break;
								}
								case 3:
								{
									if (IsCustomDrawn(TCustomDrawTarget.dtControl, TCustomDrawStage.cdPreErase))
										CustomDraw(CRect, TCustomDrawStage.cdPreErase);
									break;
								}
								case 4:
								{
									if (IsCustomDrawn(TCustomDrawTarget.dtControl, TCustomDrawStage.cdPostErase))
										CustomDraw(CRect, TCustomDrawStage.cdPostErase);
									break;
								}
							}
							Message.NMTBCustomDraw = _TmpVarWith3;
						}
						else
						{
							thisToolButton = null;
							// dwItemSpec is the command id, which UpdateItem set to the FButtons
							// index, so it indexes FButtons directly. An out-of-range or
							// non-button entry returns with Result 0 and no handler is called.
							if ((long)(ulong)_TmpVarWith3.nmcd.dwItemSpec < FButtons.Count)
								thisToolButton = this[(int)_TmpVarWith3.nmcd.dwItemSpec];
							if (thisToolButton == null)
							{
								Borland.Delphi.Units.System.LastException = null;
								return;
							}
							switch (_TmpVarWith3.nmcd.dwDrawStage)
							{
								// Button pre-paint: font and brush changes are watched through
								// CanvasChanged, the user handlers run, and the gradient style
								// then redraws the button. Each TTBCustomDrawFlags flag maps to
								// one Result bit; for example, tbNoEdges maps to 65536.
								case 65537:
								{
									try 
									{
										FCanvas.Handle = _TmpVarWith3.nmcd.hdc;
										FCanvas.Font = Font;
										FCanvas.Brush = Brush;
										FCanvas.Font.set_OnChange(new TNotifyEvent(CanvasChanged));
										FCanvas.Brush.set_OnChange(new TNotifyEvent(CanvasChanged));
										FCanvasChanged = false;
										CDFlags = (TTBCustomDrawFlags)0;
										Bl = CustomDrawButton(thisToolButton, (TCustomDrawState)(ushort)_TmpVarWith3.nmcd.uItemState, 
											TCustomDrawStage.cdPrePaint, ref CDFlags);
										// GradientDrawButton returns false, so under the gradient
										// style the branch below sets 4 in Result and returns.
										if (Bl && (DrawingStyle == TTBDrawingStyle.dsGradient))
										{
											CDFlags = (TTBCustomDrawFlags)0;
											Bl = GradientDrawButton(thisToolButton, (TCustomDrawState)(ushort)_TmpVarWith3.nmcd.
												uItemState, ref CDFlags);
										}
										if ((CDFlags & TTBCustomDrawFlags.tbNoEdges) != 0)
										{
											Message.Result = Message.Result | 65536;
										}
										if ((CDFlags & TTBCustomDrawFlags.tbHiliteHotTrack) != 0)
										{
											Message.Result = Message.Result | 131072;
										}
										if ((CDFlags & TTBCustomDrawFlags.tbNoOffset) != 0)
										{
											Message.Result = Message.Result | 262144;
										}
										if ((CDFlags & TTBCustomDrawFlags.tbNoMark) != 0)
										{
											Message.Result = Message.Result | 524288;
										}
										if ((CDFlags & TTBCustomDrawFlags.tbNoEtchedEffect) != 0)
										{
											Message.Result = Message.Result | 1048576;
										}
										_TmpVarWith3.clrText = (uint)Borland.Vcl.Units.Graphics.ColorToRGB(FCanvas.Font
											.Color);
										_TmpVarWith3.clrBtnFace = (uint)Borland.Vcl.Units.Graphics.ColorToRGB(FCanvas
											.Brush.Color);
										if (!(Bl))
										{
											Message.Result = Message.Result | 4;
											Borland.Delphi.Units.System.LastException = null;
											return;
										}
										// When a handler changed the font, the draw context is
										// released from FCanvas, a copy of the font is created and
										// selected into it, and Result gets bit 2. The displaced
										// font is kept in FStockFont for the post-paint stage.
										if (FCanvasChanged)
										{
											FCanvasChanged = false;
											FCanvas.Font.set_OnChange(null);
											FCanvas.Brush.set_OnChange(null);
											if (Borland.Vcl.Units.Windows.GetObject(FCanvas.Font
												.Handle, System.Runtime.InteropServices.Marshal.SizeOf(LogFont), out LogFont) != 0)
											{
												FCanvas.Handle = 0;
												FOurFont = (int)Borland.Vcl.Units.Windows.CreateFontIndirect(
													ref LogFont);
												FStockFont = (int)Borland.Vcl.Units.Windows.SelectObject(
													_TmpVarWith3.nmcd.hdc, (uint)FOurFont);
												Message.Result = Message.Result | 2;
												Message.NMTBCustomDraw = _TmpVarWith3;
											}
										}
										if (IsCustomDrawn(TCustomDrawTarget.dtItem, TCustomDrawStage.cdPostPaint))
										{
											Message.Result = Message.Result | 16;
										}
									}
									finally
									{
										FCanvas.Handle = 0;
									}
									break;
								}
								// Button post-paint runs the post-paint handlers, then restores
								// the displaced font and deletes the copy made during pre-paint.
								case 65538:
								{
									try 
									{
										FCanvas.Handle = _TmpVarWith3.nmcd.hdc;
										FCanvas.Font = Font;
										FCanvas.Brush = Brush;
										if (thisToolButton != null)
											CustomDrawButton(thisToolButton, (TCustomDrawState)(ushort)_TmpVarWith3.nmcd.uItemState, 
												TCustomDrawStage.cdPostPaint, ref CDFlags);
									}
									finally
									{
										FCanvas.Handle = 0;
									}
									if (FOurFont != 0 && FStockFont != 0)
									{
										Borland.Vcl.Units.Windows.SelectObject(_TmpVarWith3.nmcd.hdc, (uint)FStockFont);
										Borland.Vcl.Units.Windows.DeleteObject((uint)FOurFont);
										FOurFont = 0;
										FStockFont = 0;
									}
									break;
								}
								case 65539:
								{
									if (thisToolButton != null)
										CustomDrawButton(thisToolButton, (TCustomDrawState)(ushort)_TmpVarWith3.nmcd.uItemState, 
											TCustomDrawStage.cdPreErase, ref CDFlags);
									break;
								}
								case 65540:
								{
									if (thisToolButton != null)
										CustomDrawButton(thisToolButton, (TCustomDrawState)(ushort)_TmpVarWith3.nmcd.uItemState, 
											TCustomDrawStage.cdPostErase, ref CDFlags);
									break;
								}
							}
						}
					}
					finally
					{
						FCanvas.Unlock();
					}
					break;
				}
				// Insert query: outside customizing, a query for the index a delete query just
				// asked about is refused. Otherwise OnCustomizeCanInsert decides, and a separator
				// entry with no control (dwData 0) gets a new separator TToolButton in FButtons,
				// counted in FSeparators.
				case -706:
				{
					A = Message.NMToolBar;
					if (!FCustomizing && (A.iItem == FLastQueryDeleteIndex))
					{
						Message.Result = 0;
					}
					else
					{
						Message.Result = DoQueryInsert(A.iItem) ? 1 : 0;
						if ((A.tbButton.dwData == 0) && (A.tbButton.fsStyle == Borland.Vcl.Units.ComCtrls.ButtonStyles[(int)TToolButtonStyle.tbsSeparator]))
						{
							thisToolButton = new TToolButton(TComponentHelper.get_Owner(this));
							thisToolButton.Style = TToolButtonStyle.tbsSeparator;
							FButtons.Insert(A.iItem, thisToolButton);
							FSeparators++;
						}
					}
					FLastQueryDeleteIndex = -1;
					break;
				}
				// Delete query: OnCustomizeCanDelete decides, and outside customizing the index is
				// remembered for the next insert query.
				case -707:
				{
					B = Message.NMToolBar;
					Message.Result = DoQueryDelete(B.iItem) ? 1 : 0;
					if (!FCustomizing)
						FLastQueryDeleteIndex = B.iItem;
					break;
				}
				// Both information codes are answered by DoGetButton, and only while customizing.
				case -700:
				case -720:
				{
					A_1 = Message.NMToolBar;
					if (FCustomizing)
					{
						Message.Result = DoGetButton(ref A_1) ? 1 : 0;
						Message.NMToolBar = A_1;
					}
					break;
				}
				// A deletion in the dialog reports the button at iItem to OnCustomizeDelete;
				// FButtons itself is rebuilt when the dialog ends.
				case -715:
				{
					if (FCustomizing && !(FRestoring))
					{
						if (FOnCustomizeDelete != null)
						{
							tagNMTOOLBAR _TmpVarWith4 = Message.NMToolBar;
							thisToolButton = FButtons[_TmpVarWith4.iItem] as TToolButton;
							FOnCustomizeDelete(this, thisToolButton);
						}
					}
					break;
				}
				// Customizing starts: the separator count resets, OnCustomizing fires and, unless
				// restoring, the current layout is saved so that a reset can bring it back.
				case -703:
				{
					FCustomizing = true;
					FSeparators = 0;
					if (FOnCustomizing != null)
					{
						FOnCustomizing(this);
					}
					if (!(FRestoring))
					{
						SaveButtons(true);
					}
					break;
				}
				// Customizing ends: FButtons is rebuilt from the native list and FCustomizing is
				// cleared. During a restore only OnCustomizeReset fires. FRestoring is cleared
				// either way.
				case -704:
				{
					if (!(FRestoring))
					{
						RecreateButtonsFromToolbar();
						FCustomizing = false;
					}
					else
					{
						if (FOnCustomizeReset != null)
						{
							FOnCustomizeReset(this);
						}
					}
					FRestoring = false;
					break;
				}
				// A change made outside the dialog rebuilds FButtons from the native list;
				// OnCustomized fires in every case.
				case -708:
				{
					if (!(FCustomizing))
					{
						RecreateButtonsFromToolbar();
					}
					if (FOnCustomized != null)
					{
						FOnCustomized(this);
					}
					break;
				}
				// Reset: the saved layout is restored with FRestoring set, so removals update the
				// native list, and FButtons is then rebuilt from that list.
				case -705:
				{
					FRestoring = true;
					SaveButtons(false);
					RecreateButtonsFromToolbar();
					FRestoring = false;
					break;
				}
			}
		} // CNNotify
		#endregion Message Handler Methods

		#region Private Methods
		/// <summary>
		/// Customizable picks a style in CreateParams, so a change rebuilds the window.
		/// </summary>
		internal void SetCustomizable([System.Runtime.InteropServices.In] bool Value)
		{
			if (Value != FCustomizable)
			{
				FCustomizable = Value;
				RecreateWnd();
			}
		} // SetCustomizable

		/// <summary>
		/// The hide-clipped bit is applied in CreateWnd, so a change rebuilds the window.
		/// </summary>
		internal void SetHideClippedButtons([System.Runtime.InteropServices.In] bool Value)
		{
			if (FHideClippedButtons != Value)
			{
				FHideClippedButtons = Value;
				RecreateWnd();
			}
		} // SetHideClippedButtons

		/// <summary>
		/// Gradient and drawing-style settings take effect at the next paint, and these setters
		/// force a repaint when a window exists.
		/// </summary>
		internal void SetGradientDrawingOptions(TTBGradientDrawingOptions Value)
		{
			if (Value != FGradientDrawingOptions)
			{
				FGradientDrawingOptions = Value;
				if (HandleAllocated())
					Repaint();
			}
		} // SetGradientDrawingOptions

		internal void SetGradientDirection(TGradientDirection Value)
		{
			if (FGradientDirection != Value)
			{
				FGradientDirection = Value;
				if (HandleAllocated())
					Repaint();
			}
		} // SetGradientDirection

		internal void SetGradientEndColor(TColor Value)
		{
			if (Value != FGradientEndColor)
			{
				FGradientEndColor = Value;
				if (HandleAllocated())
					Repaint();
			}
		} // SetGradientEndColor

		internal void SetGradientStartColor(TColor Value)
		{
			if (Value != FGradientStartColor)
			{
				FGradientStartColor = Value;
				if (HandleAllocated())
					Repaint();
			}
		} // SetGradientStartColor

		internal void SetDrawingStyle(TTBDrawingStyle Value)
		{
			if (Value != FDrawingStyle)
			{
				FDrawingStyle = Value;
				if (HandleAllocated())
					Repaint();
			}
		} // SetDrawingStyle
		#endregion Private Methods

		#region Protected Methods
		/// <summary>
		/// Each child control added or removed becomes, or stops being, a toolbar entry through
		/// InsertButton or RemoveButton.
		/// </summary>
		protected internal override void ControlChange(bool Inserting, TControl Child)
		{
			base.ControlChange(Inserting, Child);
			if (Inserting)
				InsertButton(Child);
			else
				RemoveButton(Child);
		} // ControlChange

		/// <summary>
		/// Skipped during updates. A null control repositions every entry; a TToolButton is left
		/// alone here, and any other control goes through AdjustControl.
		/// </summary>
		protected internal override void AlignControls(TControl AControl, ref TRect Rect)
		{
			if (FUpdateCount <= 0)
			{
				if (AControl == null)
					RepositionButtons(0);
				else if (!(AControl is TToolButton))
					AdjustControl(AControl);
			}
		} // AlignControls

		/// <summary>
		/// The auto-size answer comes from WrapButtons, which can change NewWidth and NewHeight.
		/// </summary>
		protected internal override bool CanAutoSize(ref int NewWidth, ref int NewHeight)
		{
			bool Result = WrapButtons(ref NewWidth, ref NewHeight);
			return Result;
		} // CanAutoSize

		/// <summary>
		/// Leaves the menu loop. When a loop is running, the key hooks and mouse capture are
		/// released and the native control is told to leave that mode. The flags are then cleared,
		/// and the message InitMenu uses to pick a starting button is sent with -1.
		/// </summary>
		protected internal virtual void CancelMenu()
		{
			if (FInMenuLoop)
			{
				Borland.Vcl.Units.ComCtrls.ReleaseToolMenuKeyHooks();
				MouseCapture = false;
				Perform(1097U, 0, 0);
			}
			FInMenuLoop = false;
			FCaptureChangeCancels = false;
			Perform(1096U, -1, 0);
		} // CancelMenu

		/// <summary>
		/// Empty override, so the inherited scaling is not applied to the toolbar.
		/// </summary>
		protected internal override void ChangeScale(int M, int D)
		{
		} // ChangeScale

		/// <summary>
		/// Shows the drop-down menu of Button and returns true once it has been shown. A
		/// DropdownMenu is used as it is. For a MenuItem, the item is clicked, then its subitems
		/// move into a new popup that copies BiDiMode, HelpContext and Images from the parent menu.
		/// A button with neither returns false. With any button, the finally block posts the
		/// message that CNDropDownClosed handles.
		/// </summary>
		protected internal virtual bool CheckMenuDropdown(TToolButton Button)
		{
			bool Result = false;
			int I;
			bool Hook;
			TMenuItem Item;
			TMenu ParentMenu;
			if (Button != null)
			{
				FCaptureChangeCancels = false;
				try 
				{
					if (Button.DropdownMenu != null)
					{
						FTempMenu = Button.DropdownMenu;
					}
					else if (Button.MenuItem != null)
					{
						Button.MenuItem.Click();
						ClearTempMenu();
						FTempMenu = new TPopupMenu(this);
						ParentMenu = Button.MenuItem.GetParentMenu();
						if (ParentMenu != null)
							FTempMenu.BiDiMode = ParentMenu.BiDiMode;
						FTempMenu.HelpContext = Button.MenuItem.HelpContext;
						FTempMenu.TrackButton = TTrackButton.tbLeftButton;
						ParentMenu = Button.MenuItem.GetParentMenu();
						if (ParentMenu != null)
							FTempMenu.Images = ParentMenu.Images;
						FButtonMenu = Button.MenuItem;
						for (I = FButtonMenu.Count - 1; I >= 0; I--)
						{
							Item = FButtonMenu[I];
							FButtonMenu.Delete(I);
							FTempMenu.Items.Insert(0, Item);
						}
					}
					else
					{
						Borland.Delphi.Units.System.LastException = null;
						return Result;
					}
					SendCancelMode(null);
					FTempMenu.PopupComponent = this;
					// Grouped buttons and menu-item buttons install the tool-menu hooks for the
					// popup, with the shared MenuButtonIndex and MenuToolBar pointing at this
					// button.
					Hook = Button.Grouped || (Button.MenuItem != null);
					if (Hook)
					{
						Borland.Vcl.Units.ComCtrls.MenuButtonIndex = Button.Index;
						Borland.Vcl.Units.ComCtrls.MenuToolBar = this;
						Borland.Vcl.Units.ComCtrls.InitToolMenuHooks();
					}
					Perform(1096U, -1, 0);
					try 
					{
						// The popup opens at the button's lower-left corner in screen coordinates,
						// or its lower-right for right-to-left menus. When one system metric per
						// item would pass the monitor's height, it moves up by the button's
						// height. Example: 10 items at 19 pixels below y 900 on a 1080-high
						// monitor reach 1090, so the point moves up.
						TPoint APoint = Button.ClientToScreen(Borland.Vcl.Units.Types.Point(0, Button.ClientHeight));
						if (FTempMenu.IsRightToLeft())
							APoint.X = APoint.X + Button.Width;
						FMenuDropped = true;
						if (Borland.Vcl.Units.Windows.GetSystemMetrics(15) * FTempMenu.Items.Count + APoint.Y > 
							Borland.Vcl.Units.Forms.Screen.MonitorFromPoint(APoint, TMonitorDefaultTo.mdNearest).Height)
						{
							APoint.Y = APoint.Y - Button.Height;
						}
						if (Borland.Vcl.Units.ComCtrls.GetComCtlVersion() == 327760)
							Button.Invalidate();
						FTempMenu.Popup(APoint.X, APoint.Y);
					}
					finally
					{
						if (Hook)
							Borland.Vcl.Units.ComCtrls.ReleaseToolMenuHooks();
					}
					// FMenuButton is set only after the popup returns. When the shared StillModal
					// flag is set, that button is selected again.
					FMenuButton = Button;
					if (Borland.Vcl.Units.ComCtrls.StillModal)
						Perform(1096U, Button.Index, 0);
					Result = true;
				}
				finally
				{
					Borland.Vcl.Units.Windows.PostMessage(Handle, 5120U, 0, 0);
				}
			}
			return Result;
		} // CheckMenuDropdown

		/// <summary>
		/// Simulates a left press on the button by posting WM_LBUTTONDOWN with wParam 1 at the
		/// button's top-left corner in toolbar client coordinates, packed as X in the low word and
		/// Y in the high word. Example: a button at (46, 2) gives 46 | 2 &lt;&lt; 16 = 131118.
		/// </summary>
		protected internal virtual void ClickButton(TToolButton Button)
		{
			FCaptureChangeCancels = false;
			TPoint ScreenPos = Button.ClientToScreen(Borland.Vcl.Units.Types.Point(0, 0));
			TPoint ClientPos = ScreenToClient(ScreenPos);
			TSmallPoint SmallPos;
			SmallPos.X = (short)ClientPos.X;
			SmallPos.Y = (short)ClientPos.Y;
			int Pos = (ushort)SmallPos.X | ((ushort)SmallPos.Y << 16);
			Borland.Vcl.Units.Windows.PostMessage(Handle, Borland.Vcl.Units.Messages.WM_LBUTTONDOWN, 1, Pos);
		} // ClickButton

		/// <summary>
		/// FNewStyle is decided before the inherited parameters are built. The window subclasses
		/// the native toolbar class, and each mapped property adds its style from ToolBarStyleMap.
		/// Captions or text buttons add one more style bit, and the two lowest class-style bits are
		/// cleared.
		/// </summary>
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			FNewStyle = Borland.Vcl.Units.ComCtrls.InitCommonControl(4);
			base.CreateParams(ref Params);
			CreateSubClass(ref Params, "ToolbarWindow32");
			Params.Style = Params.Style | 78U | ToolBarStyleMap.FlatStyles[FFlat ? 1 : 0] | ToolBarStyleMap.ListStyles[FList ? 1 : 0] | 
				ToolBarStyleMap.TransparentStyles[FTransparent ? 1 : 0] | ToolBarStyleMap.CustomizeStyles[FCustomizable ? 1 : 0] | 
				ToolBarStyleMap.FlatOnXp[Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled ? 1 : 0];
			if (ShowCaptions || AllowTextButtons)
			{
				Params.Style = Params.Style | 32768U;
			}
			Params.WindowClass.style = Params.WindowClass.style & 0xFFFFFFFCU;
		} // CreateParams

		/// <summary>
		/// At or above version 262215 the extended style is read and its low bit set. At or above
		/// 327761, bit 16 also follows HideClippedButtons, and bit 8 is set only for
		/// AllowTextButtons with List. FOldHandle is reset because the new window holds no bitmap,
		/// FHeightMargin is measured, and the buttons are rebuilt.
		/// </summary>
		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			uint DefaultFont;
			uint DC;
			if (Borland.Vcl.Units.ComCtrls.GetComCtlVersion() >= 262215)
			{
				uint ExStyle = (uint)(Perform(1109U, 0, 0) | 1);
				if (Borland.Vcl.Units.ComCtrls.GetComCtlVersion() >= 327761)
				{
					if (FHideClippedButtons)
						ExStyle |= 16U;
					else
						ExStyle &= ~16U;
					if (FAllowTextButtons && FList)
						ExStyle |= 8U;
					else
						ExStyle &= ~8U;
				}
				Perform(1108U, 0, (int)ExStyle);
			}
			FOldHandle = 0;
			DefaultFont = Borland.Vcl.Units.Windows.GetStockObject(13);
			if (DefaultFont != 0)
			{
				DC = Borland.Vcl.Units.Windows.GetDC(0);
				if (DC != 0)
				{
					uint OldFont = Borland.Vcl.Units.Windows.SelectObject(DC, DefaultFont);
					tagTEXTMETRIC Metrics;
					if (Borland.Vcl.Units.Windows.GetTextMetrics(DC, out Metrics) != (Borland.Delphi.LongBool)0)
					{
						// Example: tmHeight 16, internal leading 3 and external leading 0 give 16
						// - 3 - 0 + 1 = 14.
						FHeightMargin = Metrics.tmHeight - Metrics.tmInternalLeading - Metrics.tmExternalLeading + 1;
					}
					Borland.Vcl.Units.Windows.SelectObject(DC, OldFont);
					Borland.Vcl.Units.Windows.ReleaseDC(0, DC);
				}
			}
			RecreateButtons();
			Invalidate();
		} // CreateWnd

		/// <summary>
		/// Fills the toolbar with the gradient when gdoGradient is set, and always returns true so
		/// that default drawing continues.
		/// </summary>
		protected internal virtual bool GradientDrawToolBar([System.Runtime.InteropServices.In] TRect ARect)
		{
			bool Result = true;
			if ((GradientDrawingOptions & TTBGradientDrawingOptions.gdoGradient) != 0)
			{
				Borland.Vcl.Units.GraphUtil.GradientFillCanvas(Canvas, FGradientStartColor, 
					FGradientEndColor, ARect, GradientDirection);
			}
			return Result;
		} // GradientDrawToolBar

		/// <summary>
		/// Paints a whole button for the gradient style into FBitmap and copies it to Canvas at the
		/// button's position. The background is either the part of the toolbar gradient under the
		/// button or a solid fill in Button.Color. Real buttons then get hot or down framing, an
		/// image, a drop-down arrow and their caption. Result stays false, which makes CNNotify
		/// skip the native drawing of that button.
		/// </summary>
		protected internal virtual bool GradientDrawButton(TToolButton Button, TCustomDrawState State, ref TTBCustomDrawFlags Flags)
		{
			bool Result = false;
			TRect R = new TRect();
			TCustomImageList Imgs;
			int X;
			int Y;
			// FBitmap's canvas first copies Canvas's pen, brush and font, so the widths and colors
			// below come from whatever state the handlers left.
			FBitmap.Canvas.Pen.Assign((System.MarshalByRefObject)Canvas.Pen);
			FBitmap.Canvas.Brush.Assign((System.MarshalByRefObject)Canvas.Brush);
			FBitmap.Canvas.Font.Assign((System.MarshalByRefObject)Canvas.Font);
			Imgs = null;
			if ((GradientDrawingOptions & TTBGradientDrawingOptions.gdoGradient) != 0)
			{
				// The gradient is drawn across a bitmap the size of the toolbar, the button's
				// bounds are copied to the origin, and the bitmap is shrunk to the button, so the
				// background matches the toolbar at that spot.
				FBitmap.SetSize(Width, Height);
				Borland.Vcl.Units.GraphUtil.GradientFillCanvas(FBitmap.Canvas, FGradientStartColor, 
					FGradientEndColor, ClientRect, GradientDirection);
				FBitmap.Canvas.CopyRect(Borland.Vcl.Units.Types.Rect(0, 0, Button.Width, Button
					.Height), FBitmap.Canvas, Button.BoundsRect);
				FBitmap.SetSize(Button.Width, Button.Height);
			}
			else
			{
				FBitmap.SetSize(Button.Width, Button.Height);
				FBitmap.Canvas.Brush.Color = Button.Color;
				FBitmap.Canvas.Brush.Style = TBrushStyle.bsSolid;
				FBitmap.Canvas.FillRect(FBitmap.Canvas.ClipRect);
			}
			if ((Button.Style == TToolButtonStyle.tbsButton) || (Button.Style == TToolButtonStyle.tbsCheck) || (Button
				.Style == TToolButtonStyle.tbsDropDown) || (Button.Style == TToolButtonStyle
				.tbsTextButton))
			{
				// HotImages is chosen for hot buttons and DisabledImages for disabled ones, the
				// latter winning when both apply; Images is used when the chosen list is
				// unassigned.
				if ((State & TCustomDrawState.cdsHot) != 0)
				{
					Imgs = HotImages;
				}
				if (!(Button.Enabled))
				{
					Imgs = DisabledImages;
				}
				if (Imgs == null)
				{
					Imgs = Images;
				}
				if (((State & TCustomDrawState.cdsHot) != 0) || (Button.Down && Button.Enabled))
				{
					TColor DarkColor;
					TColor LightColor;
					// Hot-track framing: LightColor, a lighter shade of HotTrackColor, fills the
					// button, and DarkColor fills it inset by the pen width. A selected button
					// starts from a darker shade. A drop-down button's main part stops 14 pixels,
					// less half the pen width, short of the right edge, and its arrow part is
					// framed separately.
					if ((GradientDrawingOptions & TTBGradientDrawingOptions.gdoHotTrack) != 0)
					{
						DarkColor = HotTrackColor;
						if ((State & TCustomDrawState.cdsSelected) != 0)
							DarkColor = Borland.Vcl.Units.GraphUtil.GetShadowColor(DarkColor, -25);
						LightColor = Borland.Vcl.Units.GraphUtil.GetShadowColor(DarkColor, -50);
						R = Borland.Vcl.Units.Types.Rect(0, 0, Button.Width, Button.Height);
						FBitmap.Canvas.Brush.Color = LightColor;
						if (Button.Style == TToolButtonStyle.tbsDropDown)
							R.Right = R.Right - (14 - (FBitmap.Canvas.Pen.Width / 2));
						FBitmap.Canvas.FillRect(R);
						Borland.Vcl.Units.Windows.InflateRect(ref R, -FBitmap.Canvas.Pen.Width, -FBitmap.Canvas
							.Pen.Width);
						FBitmap.Canvas.Brush.Color = DarkColor;
						FBitmap.Canvas.FillRect(R);
						Borland.Vcl.Units.Windows.InflateRect(ref R, FBitmap.Canvas.Pen.Width, FBitmap
							.Canvas.Pen.Width);
						if (Button.Style == TToolButtonStyle.tbsDropDown)
						{
							R.Left = R.Right;
							R.Right = R.Right + (14 - (FBitmap.Canvas.Pen.Width / 2));
							FBitmap.Canvas.Brush.Color = LightColor;
							FBitmap.Canvas.FillRect(R);
							Borland.Vcl.Units.Windows.InflateRect(ref R, -FBitmap.Canvas.Pen.Width, -
								FBitmap.Canvas.Pen.Width);
							FBitmap.Canvas.Brush.Color = DarkColor;
							FBitmap.Canvas.FillRect(R);
						}
					}
					else
					{
						if (Button.Down)
						{
							DarkColor = Borland.Vcl.Units.Graphics.cl3DDkShadow;
							LightColor = Borland.Vcl.Units.Graphics.cl3DLight;
						}
						else
						{
							DarkColor = Borland.Vcl.Units.Graphics.cl3DLight;
							LightColor = Borland.Vcl.Units.Graphics.cl3DDkShadow;
						}
						R = Borland.Vcl.Units.Types.Rect(0, 0, Button.Width, Button.Height);
						Borland.Vcl.Units.ExtCtrls.Frame3D(FBitmap.Canvas, ref R, DarkColor, LightColor, 
							Canvas.Pen.Width);
						if (Button.Style == TToolButtonStyle.tbsDropDown)
						{
							FBitmap.Canvas.MoveTo(R.Right - 14, 0);
							FBitmap.Canvas.LineTo(R.Right - 14, Button.Height);
						}
					}
				}
				if (((Imgs != null) && (Button.ImageIndex >= 0) && (Button.ImageIndex < 
					Imgs.Count)) || ((Imgs != null) && (Button.Style == TToolButtonStyle.tbsTextButton)))
				{
					// Image position: 4 from the left when text sits beside images, otherwise
					// centered and shifted 7 left for drop-down buttons. Example: a drop-down
					// button 39 wide with a 16-wide image gives (39 - 16) / 2 - 7 = 4.
					if ((ShowCaptions && List) || (AllowTextButtons && (Button.Style == 
						TToolButtonStyle.tbsTextButton)))
					{
						X = 4;
					}
					else
					{
						X = (Button.Width - Imgs.Width) / 2;
						if (Button.Style == TToolButtonStyle.tbsDropDown)
							X -= 7;
					}
					// The image is centered vertically for list layouts without text buttons and
					// for text buttons, and placed 4 from the top otherwise.
					if ((List && !(AllowTextButtons)) || (AllowTextButtons && 
						(Button.Style == TToolButtonStyle.tbsTextButton)))
					{
						Y = (Button.Height - Imgs.Height) / 2;
					}
					else
					{
						Y = 4;
					}
					// The image is drawn enabled when the button is enabled, when the tested state
					// bit is set, or when the disabled list itself is being used.
					Imgs.Draw(FBitmap.Canvas, X, Y, Button.ImageIndex, TDrawingStyle.dsTransparent, TImageType.itImage, 
						(Button.Enabled || (((int)TComponentHelper.get_ComponentState(this) & 16) != 0) || 
						System.Object.Equals(Imgs, DisabledImages)));
				}
				// The arrow sits 10 pixels left of the right edge at mid height, in gray for a
				// disabled button.
				if (Button.Style == TToolButtonStyle.tbsDropDown)
				{
					X = Button.Width - 10;
					Y = Button.Height / 2;
					FBitmap.Canvas.Pen.Color = Button.Font.Color;
					if (!(Button.Enabled))
						FBitmap.Canvas.Pen.Color = Borland.Vcl.Units.Graphics.clGrayText;
					FBitmap.Canvas.Brush.Style = TBrushStyle.bsSolid;
					Borland.Vcl.Units.GraphUtil.DrawArrow(FBitmap.Canvas, TScrollDirection.sdDown, 
						Borland.Vcl.Units.Types.Point(X, Y), 3);
				}
				// The caption starts right of the image in list layouts with an image list, and
				// otherwise at the left edge. It sits below the image, at image height plus 4,
				// when not in list layout; otherwise it is centered vertically.
				if ((ShowCaptions && !(AllowTextButtons)) || (AllowTextButtons && 
					(Button.Style == TToolButtonStyle.tbsTextButton)))
				{
					System.String S;
					FBitmap.Canvas.Brush.Style = TBrushStyle.bsClear;
					if ((Imgs != null) && List)
					{
						if ((Button.Style != TToolButtonStyle.tbsTextButton) || (
							(Button.Style == TToolButtonStyle.tbsTextButton) && 
							(Button.ImageIndex != -1)))
							R.Left = Imgs.Width;
						else
							R.Left = 0;
					}
					else
					{
						R.Left = 0;
					}
					R.Right = Button.Width;
					S = Button.Caption;
					if (Button.Style == TToolButtonStyle.tbsDropDown)
						R.Right = R.Right - (14 - (FBitmap.Canvas.Pen.Width / 2));
					if (!(List) && (Imgs != null))
					{
						R.Top = Imgs.Height + 4;
					}
					else
					{
						R.Top = (Button.Height / 2) - (FBitmap.Canvas.TextHeight(S) / 2);
					}
					R.Bottom = R.Top + FBitmap.Canvas.TextHeight(S);
					FBitmap.Canvas.Font.Color = Button.Font.Color;
					if (!(Button.Enabled))
						FBitmap.Canvas.Font.Color = Borland.Vcl.Units.Graphics.clGrayText;
					Borland.Vcl.Units.Windows.DrawText(FBitmap.Canvas.Handle, S, (S != null) ? S.Length : 0, ref R, 
						33029U);
				}
			}
			// The finished bitmap is drawn onto Canvas at the button's position in the toolbar.
			Canvas.Draw(Button.Left, Button.Top, FBitmap);
			return Result;
		} // GradientDrawButton

		/// <summary>
		/// OnCustomDraw takes part only in the pre-paint stage and OnAdvancedCustomDraw in every
		/// stage. Either can set Result false, and the advanced handler sees the value the first
		/// one left.
		/// </summary>
		protected internal virtual bool CustomDraw([System.Runtime.InteropServices.In] TRect ARect, TCustomDrawStage Stage)
		{
			bool Result = true;
			if (Stage == TCustomDrawStage.cdPrePaint && FOnCustomDraw != null)
			{
				FOnCustomDraw(this, ARect, ref Result);
			}
			if (FOnAdvancedCustomDraw != null)
			{
				FOnAdvancedCustomDraw(this, ARect, Stage, ref Result);
			}
			return Result;
		} // CustomDraw

		/// <summary>
		/// Same pattern as CustomDraw for a single button; only the advanced handler receives the
		/// draw flags.
		/// </summary>
		protected internal virtual bool CustomDrawButton(TToolButton Button, TCustomDrawState State, TCustomDrawStage Stage, ref TTBCustomDrawFlags Flags)
		{
			bool Result = true;
			if (Stage == TCustomDrawStage.cdPrePaint && FOnCustomDrawButton != null)
			{
				FOnCustomDrawButton(this, Button, State, ref Result);
			}
			if (FOnAdvancedCustomDrawButton != null)
			{
				FOnAdvancedCustomDrawButton(this, Button, State, Stage, ref Flags, ref Result
					);
			}
			return Result;
		} // CustomDrawButton

		/// <summary>
		/// Insertion, and deletion below, is allowed unless the matching customize handler clears
		/// Result.
		/// </summary>
		protected internal virtual bool DoQueryInsert(int Index)
		{
			bool Result = true;
			if (FOnCustomizeCanInsert != null)
			{
				FOnCustomizeCanInsert(this, Index, ref Result);
			}
			return Result;
		} // DoQueryInsert

		protected internal virtual bool DoQueryDelete(int Index)
		{
			bool Result = true;
			if (FOnCustomizeCanDelete != null)
			{
				FOnCustomizeCanDelete(this, Index, ref Result);
			}
			return Result;
		} // DoQueryDelete

		/// <summary>
		/// Returns the first visible, enabled TToolButton whose caption has Accel as its
		/// accelerator, or null.
		/// </summary>
		protected internal TToolButton FindButtonFromAccel(ushort Accel)
		{
			TToolButton Result = null;
			int I;
			for (I = 0; I < FButtons.Count; I++)
			{
				if ((FButtons[I] as TControl) is TToolButton)
				{
					Result = FButtons[I] as TToolButton;
					if (Result.Visible && Result.Enabled && Borland.Vcl.Units.Forms.IsAccel(Accel, Result.Caption))
						return Result;
				}
			}
			Result = null;
			return Result;
		} // FindButtonFromAccel

		/// <summary>
		/// Prepares the menu loop: the native control enters that mode, the shared MenuToolBar2
		/// points here, and the toolbar takes the mouse and installs key hooks. A given button is
		/// selected and pressed through ClickButton. Without one, index 0 is selected and a capture
		/// change will end the loop.
		/// </summary>
		protected internal virtual void InitMenu(TToolButton Button)
		{
			Perform(1097U, 1, 0);
			Borland.Vcl.Units.ComCtrls.MenuToolBar2 = this;
			MouseCapture = true;
			Borland.Vcl.Units.ComCtrls.InitToolMenuKeyHooks();
			if (Button != null)
			{
				Perform(1096U, Button.Index, 0);
				ClickButton(Button);
			}
			else
			{
				Perform(1096U, 0, 0);
			}
			if (Button == null)
			{
				FCaptureChangeCancels = true;
			}
		} // InitMenu

		/// <summary>
		/// Tells whether any handler wants a stage. For the control pre-paint, button handlers
		/// count too, because that stage is where CNNotify requests per-button notifications. For
		/// other control stages only the advanced handlers count, since OnCustomDraw sees pre-paint
		/// only.
		/// </summary>
		protected internal virtual bool IsCustomDrawn(TCustomDrawTarget Target, TCustomDrawStage Stage)
		{
			bool Result = false;
			if (Stage == TCustomDrawStage.cdPrePaint)
			{
				if (Target == TCustomDrawTarget.dtItem)
				{
					Result = (FOnCustomDrawButton != null)
						|| (FOnAdvancedCustomDrawButton != null);
				}
				else
				{
					if (Target == TCustomDrawTarget.dtControl)
					{
						Result = (FOnCustomDraw != null)
							|| (FOnAdvancedCustomDraw != null)
							|| (FOnCustomDrawButton != null)
							|| (FOnAdvancedCustomDrawButton != null);
					}
					else
					{
						Result = false;
					}
				}
			}
			else
			{
				if (Target == TCustomDrawTarget.dtItem)
				{
					Result = (FOnCustomDrawButton != null)
						|| (FOnAdvancedCustomDrawButton != null);
				}
				else
				{
					if (Target == TCustomDrawTarget.dtControl)
					{
						Result = (FOnAdvancedCustomDraw != null)
							|| (FOnAdvancedCustomDrawButton != null);
					}
					else
					{
						Result = false;
					}
				}
			}
			return Result;
		} // IsCustomDrawn

		/// <summary>
		/// After streaming, the buttons are rebuilt before the inherited Loaded, each child's
		/// HostDockSite is set to the toolbar, and the layout is redone afterwards.
		/// </summary>
		protected internal override void Loaded()
		{
			int I;
			RecreateButtons();
			for (I = 0; I < ControlCount; I++)
			{
				get_Controls(I).HostDockSite = this;
			}
			base.Loaded();
			ResizeButtons();
			RepositionButtons(0);
		} // Loaded

		/// <summary>
		/// When a referenced image list or menu is destroyed, the property is cleared through its
		/// setter, so registrations and native state are reset too.
		/// </summary>
		protected internal override void Notification(System.ComponentModel.Component AComponent, 
			TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			if (Operation == TOperation.opRemove)
			{
				if (System.Object.Equals(AComponent, FImages))
					Images = null;
				if (System.Object.Equals(AComponent, FHotImages))
					HotImages = null;
				if (System.Object.Equals(AComponent, FDisabledImages))
					DisabledImages = null;
				if (System.Object.Equals(AComponent, FMenu))
					Menu = null;
			}
		} // Notification

		/// <summary>
		/// Moves the control behind native entry Index onto the rectangle the native control
		/// reports for it. A non-button control whose Visible disagrees with native state bit 8 has
		/// its entry rebuilt first. Non-button controls shorter than the rectangle are centered
		/// vertically, and TToolButtons are bracketed by their own BeginUpdate and EndUpdate while
		/// their bounds change.
		/// </summary>
		protected internal void RepositionButton(int Index)
		{
			TControl Control;
			int TmpResult;
			int TmpResult2;
			int TmpTop;
			_TBBUTTON B = new _TBBUTTON();
			TRect R = new TRect();
			object TmpObj;
			if ((((int)TComponentHelper.get_ComponentState(this) & 1) == 0))
			{
				TmpObj = B;
				TmpResult = Perform(1047U, Index, ref TmpObj);
				B = (_TBBUTTON)TmpObj;
				if (TmpResult != 0)
				{
					Control = FButtonHashTable[B.dwData] as TControl;
					if (!((Control is TToolButton)) && Control.Visible != ((B.fsState & 8) == 0))
					{
						RefreshButton(Index);
					}
					TmpObj = R;
					TmpResult2 = Perform(1053U, Index, ref TmpObj);
					R = (TRect)TmpObj;
					if (TmpResult2 != 0)
					{
						if (Control is TToolButton)
						{
							(Control as TToolButton).BeginUpdate();
						}
						try 
						{
							if (!(Control is TToolButton))
							{
								if (Control is TWinControl)
									HandleNeeded();
								Control.BoundsRect = R;
								if (Control.Height < (R.Bottom - R.Top))
								{
									// Example: a 22-pixel-high slot and a 16-pixel control give
									// (22 - 16) / 2 = 3, so the control sits 3 pixels below the
									// slot's top.
									TmpTop = ((R.Bottom - R.Top) - Control.Height) / 2;
									Control.SetBounds(R.Left, R.Top + TmpTop, R.Right - R.Left, 
										Control.Height);
								}
							}
							else
							{
								Control.BoundsRect = R;
							}
						}
						finally
						{
							if (Control is TToolButton)
							{
								(Control as TToolButton).EndUpdate();
							}
						}
					}
				}
			}
		} // RepositionButton

		/// <summary>
		/// Repositions native entries from the last one down to Index, inside an update, so that
		/// AlignControls, UpdateButton, RefreshButton and nested RepositionButtons calls made
		/// meanwhile do nothing. It does nothing itself during another update or while the tested
		/// state bit is set.
		/// </summary>
		protected internal void RepositionButtons(int Index)
		{
			int I;
			if ((((int)TComponentHelper.get_ComponentState(this) & 1) == 0) && (FUpdateCount <= 0))
			{
				BeginUpdate();
				try 
				{
					for (I = InternalButtonCount() - 1; I >= Index; I--)
					{
						RepositionButton(I);
					}
				}
				finally
				{
					EndUpdate();
				}
			}
		} // RepositionButtons

		/// <summary>
		/// Intercepts mouse messages that land on a non-dragging TToolButton so that the default
		/// handler sees them. Nothing is intercepted while the tested state bit is set, and
		/// messages that fall through reach the inherited WndProc.
		/// </summary>
		protected internal override void WndProc(ref TMessage Message)
		{
			MouseControlInfo CI = new MouseControlInfo();
			TWMMouse TheMessage;
			TToolButton TmpS3;
			TToolButton TmpS2;
			object O_TheMessage_3;
			tagMSG Msg = new tagMSG();
			if (((int)TComponentHelper.get_ComponentState(this) & 16) == 0)
			{
				switch (Message.Msg)
				{
					// Mouse moves reach the default handler unless they land on a button set to
					// drag automatically.
					case Borland.Vcl.Units.Messages.WM_MOUSEMOVE:
					{
						TheMessage = new TWMMouse(Message);
						if (FindMouseControl(ref CI, this, ref TheMessage))
						{
							if (CI.Control.DragMode != TDragMode.dmAutomatic)
							{
								O_TheMessage_3 = Message;
								DefaultHandler(ref O_TheMessage_3);
								Message = O_TheMessage_3 as TMessage;
							}
						}
						else
						{
							O_TheMessage_3 = Message;
							DefaultHandler(ref O_TheMessage_3);
							Message = O_TheMessage_3 as TMessage;
						}
						break;
					}
					// After default handling of a release on a button, a down, grouped check
					// button that allows all-up is released, and every button's state is read back
					// from the native control.
					case Borland.Vcl.Units.Messages.WM_LBUTTONUP:
					{
						TheMessage = new TWMMouse(Message);
						if (FindMouseControl(ref CI, this, ref TheMessage))
						{
							O_TheMessage_3 = Message;
							DefaultHandler(ref O_TheMessage_3);
							Message = O_TheMessage_3 as TMessage;
							if (object.Equals(CI.CapControl, CI.Control) || 
								(CI.Control is TToolButton))
							{
								TmpS2 = CI.Control as TToolButton;
								if (TmpS2.Down && TmpS2.Grouped
									&& TmpS2.AllowAllUp
									&& (TmpS2.Style == TToolButtonStyle.tbsCheck))
									TmpS2.Down = false;
								UpdateButtonStates();
							}
							else if ((CI.CapControl is TToolButton) || 
								((CI.Control as TToolButton).Style == TToolButtonStyle.tbsDropDown))
							{
								return;
							}
						}
						break;
					}
					// Presses and double-clicks on a button: in the menu loop the button takes the
					// capture. The inherited handling runs for non-drop-down buttons, and for
					// drop-down buttons only at or above version 262215 and left of the 14-pixel
					// arrow part. The default handler runs unless the button is dragging.
					case Borland.Vcl.Units.Messages.WM_LBUTTONDOWN:
					case Borland.Vcl.Units.Messages.WM_LBUTTONDBLCLK:
					{
						TheMessage = new TWMMouse(Message);
						if (FindMouseControl(ref CI, this, ref TheMessage))
						{
							TmpS3 = CI.Control as TToolButton;
							if (FInMenuLoop && MouseCapture)
							{
								TmpS3.MouseCapture = true;
							}
							if ((TmpS3.Style != TToolButtonStyle.tbsDropDown)
								|| (Borland.Vcl.Units.ComCtrls.GetComCtlVersion() >= 262215)
								&& (TheMessage.XPos < ((TmpS3.Left + TmpS3.Width) - 14)))
							{
								base.WndProc(ref Message);
							}
							if (!(CI.Control.Dragging()))
							{
								O_TheMessage_3 = Message;
								DefaultHandler(ref O_TheMessage_3);
								Message = O_TheMessage_3 as TMessage;
							}
							// Drop-down buttons and buttons without any menu finish here; buttons
							// with a menu open it through CheckMenuDropdown.
							if (((CI.Control as TToolButton).Style == TToolButtonStyle.tbsDropDown) || 
								(((CI.Control as TToolButton).DropdownMenu == null) && 
								((CI.Control as TToolButton).MenuItem == null)))
							{
								return;
							}
							try 
							{
								CheckMenuDropdown(CI.Control as TToolButton);
							}
							finally
							{
								// Once the menu closes, a pending message numbered 513 is removed
								// from the queue. If the message removed is numbered 18,
								// PostQuitMessage is called with its wParam; otherwise this
								// message is renumbered 514 and dispatched.
								Msg.message = 0;
								if (Borland.Vcl.Units.Windows.PeekMessage(out Msg, Handle, 513U, 513U, 1U) != (Borland.Delphi.LongBool)0 && 
									(Msg.message == 18U))
								{
									Borland.Vcl.Units.Windows.PostQuitMessage(Msg.wParam);
								}
								else
								{
									Message.Msg = 514;
									O_TheMessage_3 = Message;
									Dispatch(ref O_TheMessage_3);
									Message = O_TheMessage_3 as TMessage;
								}
							}
							return;
						}
						break;
					}
				}
			}
			base.WndProc(ref Message);
		} // WndProc

		/// <summary>
		/// Computes the toolbar size for a proposed NewWidth and NewHeight and, for a wrapping
		/// toolbar, the row breaks that fit it. DeltaX and DeltaY are the non-client margins; for
		/// example, Width 150 with ClientWidth 146 gives DeltaX 4. Left or right alignment wraps by
		/// width, as does an unaligned proposal whose width changed less than its height; all other
		/// cases wrap by row count. Always returns true.
		/// </summary>
		protected internal bool WrapButtons(ref int NewWidth, ref int NewHeight)
		{
			bool Result = true;
			WrapStateHolder Context = new WrapStateHolder();
			int I;
			bool Horiz;
			int DeltaX;
			int DeltaY;
			TPoint Old = new TPoint();
			TPoint New;
			TRect R = new TRect();
			if (HandleAllocated())
			{
				I = InternalButtonCount() - 1;
				if (I >= 0 || (((int)TComponentHelper.get_ComponentState(this) & 16) == 0))
				{
					Context.WrapStates = null;
					Old.X = ClientWidth;
					Old.Y = ClientHeight;
					DeltaX = Width - Old.X;
					DeltaY = Height - Old.Y;
					R.BottomRight = Old;
					// Old starts as the current client size and becomes the content size under the
					// existing wrap flags.
					CalcToolBarSize(ref Context, this, ref Old.X, ref Old.Y);
					New = Borland.Vcl.Units.Types.Point(NewWidth - DeltaX, NewHeight - DeltaY);
					if (Align != TAlign.alNone)
					{
						Horiz = (Align == TAlign.alLeft) || (Align == TAlign.alRight);
					}
					else
					{
						Horiz = (System.Math.Abs(New.X - R.Right) < System.Math.Abs(New.Y - R.Bottom)
							);
					}
					if (Wrapable)
					{
						Context.WrapStates = new TBits();
						try 
						{
							Context.WrapStates.Size = FButtons.Count;
							if (Horiz)
							{
								WrapByWidth(this, ref Context, ref New.X, ref New.Y);
							}
							else
							{
								WrapByRows(this, ref Context, ref New.X, ref New.Y);
							}
							CalcToolBarSize(ref Context, this, ref New.X, ref New.Y);
							// The new wrap bits are written to the buttons and positions redone
							// only when the resulting size differs from the current content size
							// in a dimension that counts; otherwise only button states are
							// refreshed.
							if (((Horiz || (Align == TAlign.alNone)) && (New.X != Old.X)) || (New.Y != Old.Y))
							{
								for (I = 0; I < Context.WrapStates.Size; I++)
								{
									if ((FButtons[I] as TControl) is TToolButton)
									{
										(FButtons[I] as TToolButton).Wrap = Context.WrapStates.get_Bits(I);
									}
								}
								RepositionButtons(0);
							}
							else
							{
								UpdateButtonStates();
							}
						}
						finally
						{
							Context.WrapStates.Free();
						}
					}
					else
					{
						CalcToolBarSize(ref Context, this, ref New.X, ref New.Y);
					}
					// With AutoSize and any alignment other than alClient, the computed size is
					// written back with the margins added again. The width is written when
					// wrapping by width or unaligned, and the height when not wrapping by width or
					// unaligned.
					if (AutoSize && (Align != TAlign.alClient))
					{
						if (Horiz || (Align == TAlign.alNone))
							NewWidth = New.X + DeltaX;
						if (!(Horiz) || (Align == TAlign.alNone))
							NewHeight = New.Y + DeltaY;
					}
				}
			}
			return Result;
		} // WrapButtons

		protected internal override void Resize()
		{
			base.Resize();
			if ((GradientDrawingOptions & TTBGradientDrawingOptions.gdoGradient) != 0 && HandleAllocated())
			{
				Repaint();
			}
		} // Resize

		protected internal override void SetAutoSize(bool Value)
		{
			base.SetAutoSize(Value);
			if ((GradientDrawingOptions & TTBGradientDrawingOptions.gdoGradient) != 0 && HandleAllocated())
			{
				Repaint();
			}
		} // SetAutoSize
		#endregion Protected Methods

		#region Create Constructor
		/// <summary>
		/// Sets defaults (23 by 22 buttons, Flat, Wrapable, top alignment) and creates the owned
		/// objects: the button list, hash table, a canvas bound to the toolbar, change links wired
		/// to the three list handlers, the 1x1 null bitmap and the gradient bitmap. Transparent
		/// follows whether themes are enabled, so stored_Transparent, not a default value, controls
		/// streaming.
		/// </summary>
		public TToolBar(System.ComponentModel.Component AOwner): base(AOwner)
		{
			ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents 
				| TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csMenuEvents;
			Width = 150;
			Height = 29;
			Align = TAlign.alTop;
			EdgeBorders = (TEdgeBorders)0;
			FButtonWidth = 23;
			FButtonHeight = 22;
			FCustomizable = false;
			FCustomizing = false;
			FNewStyle = true;
			FWrapable = true;
			FButtons = new TList();
			FButtonHashTable = new System.Collections.Hashtable();
			FCanvas = new TControlCanvas();
			(FCanvas as TControlCanvas).Control = this;
			FImageChangeLink = new TChangeLink();
			FImageChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
			FDisabledImageChangeLink = new TChangeLink();
			FDisabledImageChangeLink.set_OnChange(new TNotifyEvent(DisabledImageListChange));
			FHotImageChangeLink = new TChangeLink();
			FHotImageChangeLink.set_OnChange(new TNotifyEvent(HotImageListChange));
			FNullBitmap = new TBitmap();
			TBitmap TmpD = FNullBitmap;
			TmpD.Width = 1;
			TmpD.Height = 1;
			TmpD.Canvas.Brush.Color = Borland.Vcl.Units.Graphics.clBtnFace;
			TmpD.Canvas.FillRect(Borland.Vcl.Units.Types.Rect(0, 0, 1, 1));
			FloatingDockSiteClass = TToolDockForm.ToolDockFormClass.Instance;
			FTransparent = Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled;
			FBitmap = new TBitmap();
			GradientStartColor = Borland.Vcl.Units.Graphics.clWindow;
			GradientEndColor = Borland.Vcl.Units.GraphUtil.GetShadowColor(Borland.Vcl.Units.Graphics.clBtnFace, -25);
			// Matches HotTrackColor's DefaultValue.
			HotTrackColor = (TColor)15717318;
			Flat = true;
			GradientDrawingOptions = TTBGradientDrawingOptions.gdoHotTrack | TTBGradientDrawingOptions.gdoGradient;
			GradientDirection = TGradientDirection.gdVertical;
			DrawingStyle = TTBDrawingStyle.dsNormal;
			// -1 means no delete query is pending.
			FLastQueryDeleteIndex = -1;
		} // Create
		#endregion Create Constructor

		#region Dispose Destructor
		/// <summary>
		/// Frees the owned objects once, clearing each TToolButton's back-pointer to the toolbar,
		/// then runs the inherited Dispose.
		/// </summary>
		public override void Dispose()
		{
			if (!(Disposed_))
			{
				FBitmap.Free();
				FNullBitmap.Free();
				FHotImageChangeLink.Free();
				FDisabledImageChangeLink.Free();
				FImageChangeLink.Free();
				int I;
				for (I = 0; I < FButtons.Count; I++)
				{
					if ((FButtons[I] as TControl) is TToolButton)
					{
						(FButtons[I] as TToolButton).FToolBar = null;
					}
				}
				FButtons.Free();
				FCanvas.Free();
				Borland.Delphi.TObjectHelper.Free(FButtonHashTable);
				base.Dispose();
				Disposed_ = true;
			}
		} // Destroy
		#endregion Dispose Destructor

		#region Public Methods
		/// <summary>
		/// Empty override, so the inherited flipping is not applied.
		/// </summary>
		public override void FlipChildren(bool AllLevels)
		{
		} // FlipChildren

		/// <summary>
		/// Returns a new TToolBarEnumerator over this toolbar.
		/// </summary>
		public TToolBarEnumerator GetEnumerator()
		{
			TToolBarEnumerator Result = new TToolBarEnumerator(this);
			return Result;
		} // GetEnumerator

		/// <summary>
		/// Streams FButtons in toolbar order, then other children owned by Root that are not in
		/// FButtons. With a Menu assigned nothing is streamed, since SetMenu builds those buttons
		/// from the menu.
		/// </summary>
		public override void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			int I;
			TControl Control;
			if (Menu == null)
			{
				for (I = 0; I < FButtons.Count; I++)
				{
					Proc(FButtons[I] as System.ComponentModel.Component);
				}
				for (I = 0; I < ControlCount; I++)
				{
					Control = get_Controls(I);
					if (System.Object.Equals(TComponentHelper.get_Owner(Control), Root) && 
						(FButtons.IndexOf(Control) == -1))
						Proc(Control);
				}
			}
		} // GetChildren

		/// <summary>
		/// Enters keyboard menu tracking and returns FMenuResult when it ends. Already in the loop,
		/// it only presses Button and returns true, or returns false without one. Otherwise
		/// InitMenu starts tracking, and application messages are pumped until the loop flag clears
		/// through CancelMenu or application termination; CancelMenu runs in finally either way.
		/// </summary>
		public virtual bool TrackMenu(TToolButton Button)
		{
			bool Result = false;
			if (FInMenuLoop)
			{
				if (Button != null)
				{
					ClickButton(Button);
					Result = true;
				}
				else
				{
					Result = false;
				}
			}
			else
			{
				InitMenu(Button);
				try 
				{
					FInMenuLoop = true;
					do 
					{
						Borland.Vcl.Units.Forms.Application.HandleMessage();
						if (Borland.Vcl.Units.Forms.Application.Terminated)
							FInMenuLoop = false;
					}
					while (FInMenuLoop);
				}
				finally
				{
					CancelMenu();
				}
				Result = FMenuResult;
			}
			return Result;
		} // TrackMenu
		#endregion Public Methods

		#region Helper Methods
		/// <summary>
		/// True when some TToolButton other than a separator or divider is visible, or, with the
		/// tested state bit set, exists at all.
		/// </summary>
		private static bool HasVisibleButtons([System.Runtime.InteropServices.In] TToolBar Self)
		{
			int I;
			TControl Control;
			for (I = 0; I < Self.FButtons.Count; I++)
			{
				Control = Self.FButtons[I] as TControl;
				if (Control is TToolButton)
				{
					if ((((int)TComponentHelper.get_ComponentState(Self) & 16) != 0) || Control.Visible)
					{
						TToolButtonStyle Style = (Control as TToolButton).Style;
						if ((Style != TToolButtonStyle.tbsSeparator) && (Style != TToolButtonStyle.tbsDivider))
							return true;
					}
				}
			}
			return false;
		} // HasVisibleButtons

		/// <summary>
		/// Draws every image of the list side by side on a clBtnFace background into one bitmap and
		/// returns its detached handle for the caller to own. Example: five 16 by 16 images give an
		/// 80 by 16 bitmap with image 3 at x 48.
		/// </summary>
		[return: HBITMAP]
		private static uint CreateImageListBitmap([System.Runtime.InteropServices.In] TToolBar Self, TCustomImageList ImageList)
		{
			int I;
			uint Result;
			TBitmap Bitmap = new TBitmap();
			try 
			{
				Bitmap.Width = ImageList.Width * ImageList.Count;
				Bitmap.Height = ImageList.Height;
				TRect R = Borland.Vcl.Units.Types.Rect(0, 0, Self.Width, Self.Height);
				TCanvas BitmapCanvas = Bitmap.Canvas;
				BitmapCanvas.Brush.Color = Borland.Vcl.Units.Graphics.clBtnFace;
				BitmapCanvas.FillRect(R);
				for (I = 0; I < ImageList.Count; I++)
				{
					Borland.Vcl.Units.CommCtrl.ImageList_Draw(ImageList.Handle, I, Bitmap.Canvas.Handle, 
						I * ImageList.Width, 0, 1U);
				}
				Result = Bitmap.ReleaseHandle();
			}
			finally
			{
				Bitmap.Free();
			}
			return Result;
		} // CreateImageListBitmap

		/// <summary>
		/// Computes the layout without moving anything and returns the content extent in CX and CY.
		/// X starts at Indent and advances by each visible control's width; a wrap sends X back to
		/// Indent and moves Y down by ButtonHeight. Wrap flags come from Context.WrapStates when it
		/// exists, otherwise from the buttons, and neither the last entry nor a non-button control
		/// wraps. A non-flat toolbar adds 2 to a nonzero height.
		/// </summary>
		private static void CalcToolBarSize([System.Runtime.InteropServices.In] ref WrapStateHolder Context, 
			[System.Runtime.InteropServices.In] TToolBar Self, ref int CX, ref int CY)
		{
			TRect R = new TRect();
			TControl Control;
			int I;
			int W;
			int H;
			int Z;
			bool Wrap;
			object TmpObj;
			CX = 0;
			CY = 0;
			int X = Self.Indent;
			int Y = 0;
			for (I = 0; I < Self.FButtons.Count; I++)
			{
				Control = Self.FButtons[I] as TControl;
				W = Control.Width;
				if ((((int)TComponentHelper.get_ComponentState(Self) & 16) != 0) || Control.Visible)
				{
					if ((Control is TToolButton) && (I < Self.FButtons.Count - 1))
					{
						if (Context.WrapStates != null)
							Wrap = Context.WrapStates.get_Bits(I);
						else
							Wrap = (Control as TToolButton).Wrap;
					}
					else
					{
						Wrap = false;
					}
					if ((Control is TToolButton) && (((Control as TToolButton).Style == TToolButtonStyle.tbsSeparator) || 
						((Control as TToolButton).Style == TToolButtonStyle.tbsDivider)))
					{
						// A separator's thickness H starts as its width and is cut to two thirds
						// below version 262215, or for non-flat toolbars at or above 262216.
						// Example: width 8 gives 16 / 3 = 5. A wrapping separator adds H to the
						// height, as a gap between rows.
						H = W;
						if ((Borland.Vcl.Units.ComCtrls.GetComCtlVersion() < 262215) || 
							(!Self.Flat && (Borland.Vcl.Units.ComCtrls.GetComCtlVersion() >= 262216)))
						{
							H = (H << 1) / 3;
						}
						if (Wrap && (I < Self.FButtons.Count - 1))
						{
							Z = Y + Self.ButtonHeight + H;
							if (Z > CY)
								CY = Z;
						}
						else
						{
							Z = X + W;
							if (Z > CX)
								CX = Z;
						}
						if (Wrap)
							Y += H;
					}
					else
					{
						// Drop-down buttons use the width the native control reports for the
						// entry, or their own width plus 13 when that query fails.
						if ((Control is TToolButton) && ((Control as TToolButton).Style == TToolButtonStyle.tbsDropDown))
						{
							TmpObj = R;
							int TmpResult = Self.Perform(1075U, I, ref TmpObj);
							R = (TRect)TmpObj;
							if (TmpResult != 0)
								W = R.Right - R.Left;
							else
								W += 13;
						}
						Z = X + W;
						if (Z > CX)
							CX = Z;
						Z = Y + Self.ButtonHeight;
						if (Z > CY)
							CY = Z;
					}
					if (Wrap)
					{
						X = Self.Indent;
						Y += Self.ButtonHeight;
					}
					else
					{
						X += W;
					}
				}
			}
			if (CY > 0 && !Self.Flat)
				CY = CY + 2;
		} // CalcToolBarSize

		/// <summary>
		/// Sets Context.WrapStates so that rows fit within CX and returns the row count. All bits
		/// are cleared, then controls are placed from Indent. When a non-separator overflows, the
		/// nearest earlier visible separator wraps, or failing that the nearest earlier visible
		/// button, and layout resumes after it. Either search stops at an entry that already wraps,
		/// and a control with no break found simply overflows.
		/// </summary>
		private static int CalcWrapRows([System.Runtime.InteropServices.In] ref WrapStateHolder Context, 
			[System.Runtime.InteropServices.In] TToolBar Self, int CX)
		{
			int I;
			int J;
			TControl Control;
			TToolButton Btn;
			bool Found;
			int Rows = 1;
			int X = Self.Indent;
			for (I = 0; I < Self.FButtons.Count; I++)
			{
				Control = Self.FButtons[I] as TControl;
				if (Control is TToolButton)
					Context.WrapStates.set_Bits(I, false);
				if ((((int)TComponentHelper.get_ComponentState(Self) & 16) != 0) || Control.Visible)
				{
					if ((X + Control.Width > CX) && !((Control is TToolButton) && 
						(((Control as TToolButton).Style == TToolButtonStyle.tbsSeparator) || 
						((Control as TToolButton).Style == TToolButtonStyle.tbsDivider))))
					{
						Found = false;
						// Example: Indent 0, CX 60 and three 23-pixel buttons. The third would end
						// at 69 and there is no separator, so button 1 wraps, the third starts a
						// new row at 0, and 2 rows are returned.
						for (J = I; J >= 0; J--)
						{
							if ((Self.FButtons[J] as TControl) is TToolButton)
							{
								Btn = Self.FButtons[J] as TToolButton;
								if ((((int)TComponentHelper.get_ComponentState(Btn) & 16) != 0) || Btn.Visible)
								{
									if ((Btn.Style == TToolButtonStyle.tbsSeparator) || (Btn.Style == TToolButtonStyle.tbsDivider))
									{
										if (Context.WrapStates.get_Bits(J))
											break;
										Found = true;
										I = J;
										X = Self.Indent;
										Context.WrapStates.set_Bits(J, true);
										Rows++;
										break;
									}
								}
							}
						}
						if (Found)
							continue;
						for (J = I - 1; J >= 0; J--)
						{
							if ((Self.FButtons[J] as TControl) is TToolButton)
							{
								Btn = Self.FButtons[J] as TToolButton;
								if ((((int)TComponentHelper.get_ComponentState(Btn) & 16) != 0) || Btn.Visible)
								{
									if (Context.WrapStates.get_Bits(J))
										break;
									Found = true;
									I = J;
									X = Self.Indent;
									Context.WrapStates.set_Bits(J, true);
									Rows++;
									break;
								}
							}
						}
						if (Found)
							continue;
					}
					X += Control.Width;
				}
			}
			return Rows;
		} // CalcWrapRows

		/// <summary>
		/// Searches for a width whose layout height equals CY. The bounds come from wrapping at CX
		/// 0, which breaks wherever possible, and at Int32.MaxValue, which adds no breaks. Each
		/// step halves the range and uses the actual width CalcToolBarSize reports, until the
		/// height matches or the bounds stop moving. Context keeps the wrap bits of the last layout
		/// tried, or of Max when Min is stuck; neither ref argument is written.
		/// </summary>
		private static int WrapByWidth([System.Runtime.InteropServices.In] TToolBar Self, 
			[System.Runtime.InteropServices.In] ref WrapStateHolder Context, ref int CX, ref int CY)
		{
			TPoint Min = new TPoint();
			TPoint Max = new TPoint();
			TPoint Prev = Borland.Vcl.Units.Types.Point(-1, -1);
			TPoint Cur = Borland.Vcl.Units.Types.Point(0, 0);
			int Rows = 0;
			CalcWrapRows(ref Context, Self, 0);
			CalcToolBarSize(ref Context, Self, ref Min.X, ref Min.Y);
			CalcWrapRows(ref Context, Self, System.Int32.MaxValue);
			CalcToolBarSize(ref Context, Self, ref Max.X, ref Max.Y);
			while (Min.X < Max.X)
			{
				Prev = Cur;
				// Example: three 23-pixel buttons, ButtonHeight 22, flat. Min is 23 by 66 and Max
				// is 69 by 22. For CY 44 the first try at width 46 puts two buttons on the first
				// row and one on the second, giving 46 by 44, which stops the search.
				Cur.X = (Min.X + Max.X) / 2;
				Rows = CalcWrapRows(ref Context, Self, Cur.X);
				CalcToolBarSize(ref Context, Self, ref Cur.X, ref Cur.Y);
				if (CY < Cur.Y)
				{
					if ((Min.X == Cur.X) && (Min.Y == Cur.Y))
					{
						Rows = CalcWrapRows(ref Context, Self, Max.X);
						break;
					}
					Min = Cur;
				}
				else
				{
					if (CY <= Cur.Y)
						break;
					Max = Cur;
					if ((Prev.X == Cur.X) && (Prev.Y == Cur.Y))
						break;
				}
			}
			return Rows;
		} // WrapByWidth

		/// <summary>
		/// Keeps the row count that width CX produces and searches, starting from 0, for the
		/// narrowest width that still gives that many rows. The final wrap bits are then recomputed
		/// at the width that layout actually needs.
		/// </summary>
		private static int WrapByRows([System.Runtime.InteropServices.In] TToolBar Self, 
			[System.Runtime.InteropServices.In] ref WrapStateHolder Context, ref int CX, ref int CY)
		{
			int Result = 0;
			int Mid;
			int Rows;
			int Low = 0;
			int High = CX;
			int TargetRows = CalcWrapRows(ref Context, Self, High);
			Rows = CalcWrapRows(ref Context, Self, 0);
			if ((TargetRows != Rows) && (Low < High))
			{
				do 
				{
					Mid = (Low + High) / 2;
					Rows = CalcWrapRows(ref Context, Self, Mid);
					if (Rows == TargetRows)
					{
						High = Mid;
					}
					else
					{
						if (Low == Mid)
						{
							CalcWrapRows(ref Context, Self, High);
							break;
						}
						Low = Mid;
					}
				}
				while (Low < High);
			}
			TPoint Size = new TPoint();
			CalcToolBarSize(ref Context, Self, ref Size.X, ref Size.Y);
			CalcWrapRows(ref Context, Self, Size.X);
			return Result;
		} // WrapByRows

		/// <summary>
		/// True when the screen's active control is the toolbar's form or lies inside it; false
		/// when there is no form or no active control.
		/// </summary>
		private static bool IsParentFormActive([System.Runtime.InteropServices.In] TToolBar Self)
		{
			bool Result = false;
			TCustomForm Form = Borland.Vcl.Units.Forms.GetParentForm(Self, false);
			if ((Form != null) && (Borland.Vcl.Units.Forms.Screen.ActiveControl != null))
			{
				Result = System.Object.Equals(Form, Borland.Vcl.Units.Forms.Screen.ActiveControl) || 
					Form.ContainsControl(Borland.Vcl.Units.Forms.Screen.ActiveControl);
			}
			return Result;
		} // IsParentFormActive

		/// <summary>
		/// Fills Info with the control under the mouse and, when the toolbar holds the capture, the
		/// capturing control if it is a direct child. Returns true only for a TToolButton that is
		/// not being dragged.
		/// </summary>
		private static bool FindMouseControl([System.Runtime.InteropServices.In] ref MouseControlInfo Info, 
			[System.Runtime.InteropServices.In] TToolBar Self, ref TWMMouse Message)
		{
			if (Borland.Vcl.Units.Windows.GetCapture() == Self.Handle)
			{
				Info.CapControl = Borland.Vcl.Units.Controls.GetCaptureControl();
				if ((Info.CapControl != null) && !System.Object.Equals(Info.CapControl.Parent, Self))
					Info.CapControl = null;
			}
			else
			{
				Info.CapControl = null;
			}
			TSmallPoint Pos = Message.Pos;
			TPoint P = new TPoint();
			P.X = Pos.X;
			P.Y = Pos.Y;
			Info.Control = Self.ControlAtPos(P, false, false, false);
			bool Result = (Info.Control is TToolButton) && !Info.Control.Dragging();
			return Result;
		} // FindMouseControl

		/// <summary>
		/// True as soon as any TToolButton is linked to a menu item.
		/// </summary>
		private static bool HasMenuButtons([System.Runtime.InteropServices.In] TToolBar Self)
		{
			bool Result = false;
			int I;
			for (I = 0; I < Self.FButtons.Count; I++)
			{
				if (((Self.FButtons[I] as TControl) is TToolButton) && ((Self.FButtons[I] as TToolButton).MenuItem != null))
				{
					Result = true;
					break;
				}
			}
			return Result;
		} // HasMenuButtons
		#endregion Helper Methods

		#region Properties
		[System.ComponentModel.Browsable(false)]
		public int ButtonCount
		{
			get
			{
				int Result = GetButtonCount();
				return Result;
			}
		} // ButtonCount

		/// <summary>
		/// Returns null for slots that hold other controls.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Buttons")]
		[System.ComponentModel.Browsable(false)]
		public TToolButton this[int Index]
		{
			get
			{
				TToolButton Result = GetButton(Index);
				return Result;
			}
		} // Buttons

		/// <summary>
		/// The canvas given to custom-draw handlers. It is bound to the native draw context only
		/// during those notifications and detached afterwards.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public TCanvas Canvas
		{
			get
			{
				TCanvas Result = FCanvas;
				return Result;
			}
		} // Canvas

		/// <summary>
		/// Key and value names that SaveButtons uses when saving and restoring the customized
		/// layout.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string CustomizeKeyName
		{
			get
			{
				string Result = FCustomizeKeyName;
				return Result;
			}
			set
			{
				FCustomizeKeyName = value;
			}
		} // CustomizeKeyName

		[System.ComponentModel.Browsable(false)]
		public string CustomizeValueName
		{
			get
			{
				string Result = FCustomizeValueName;
				return Result;
			}
			set
			{
				FCustomizeValueName = value;
			}
		} // CustomizeValueName

		[System.ComponentModel.Browsable(false)]
		public int RowCount
		{
			get
			{
				int Result = GetRowCount();
				return Result;
			}
		} // RowCount

		[System.ComponentModel.DefaultValue((short)1)]
		[System.ComponentModel.Browsable(true)]
		public TAlign Align
		{
			get
			{
				TAlign Result = base.Align;
				return Result;
			}
			set
			{
				base.Align = value;
			}
		} // Align

		public TAnchors Anchors
		{
			get
			{
				TAnchors Result = base.Anchors;
				return Result;
			}
			set
			{
				base.Anchors = value;
			}
		} // Anchors

		public bool stored_Anchors()
		{
			bool Result = base.stored_Anchors();
			return Result;
		} // stored_Anchors

		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public bool AutoSize
		{
			get
			{
				bool Result = base.AutoSize;
				return Result;
			}
			set
			{
				base.AutoSize = value;
			}
		} // AutoSize

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(0)]
		public TBorderWidth BorderWidth
		{
			get
			{
				TBorderWidth Result = base.BorderWidth;
				return Result;
			}
			set
			{
				base.BorderWidth = value;
			}
		} // BorderWidth

		/// <summary>
		/// Setting it rebuilds the buttons, after which the field holds the size the native control
		/// reports.
		/// </summary>
		[System.ComponentModel.DefaultValue(22)]
		[System.ComponentModel.Browsable(true)]
		public int ButtonHeight
		{
			get
			{
				int Result = FButtonHeight;
				return Result;
			}
			set
			{
				SetButtonHeight(value);
			}
		} // ButtonHeight

		[System.ComponentModel.DefaultValue(23)]
		[System.ComponentModel.Browsable(true)]
		public int ButtonWidth
		{
			get
			{
				int Result = FButtonWidth;
				return Result;
			}
			set
			{
				SetButtonWidth(value);
			}
		} // ButtonWidth

		public string Caption
		{
			[return: TCaption]
			get
			{
				string Result = base.Caption;
				return Result;
			}
			set
			{
				base.Caption = value;
			}
		} // Caption

		public bool stored_Caption()
		{
			bool Result = base.stored_Caption();
			return Result;
		} // stored_Caption

		public TColor Color
		{
			get
			{
				TColor Result = base.Color;
				return Result;
			}
			set
			{
				base.Color = value;
			}
		} // Color

		public bool stored_Color()
		{
			bool Result = base.stored_Color();
			return Result;
		} // stored_Color

		[System.ComponentModel.Browsable(true)]
		public TSizeConstraints Constraints
		{
			get
			{
				TSizeConstraints Result = base.Constraints;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.Constraints = value;
			}
		} // Constraints

		public bool Ctl3D
		{
			get
			{
				bool Result = base.Ctl3D;
				return Result;
			}
			set
			{
				base.Ctl3D = value;
			}
		} // Ctl3D

		public bool stored_Ctl3D()
		{
			bool Result = base.stored_Ctl3D();
			return Result;
		} // stored_Ctl3D

		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public bool Customizable
		{
			get
			{
				bool Result = FCustomizable;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetCustomizable(value);
			}
		} // Customizable

		[System.ComponentModel.Browsable(true)]
		public TCustomImageList DisabledImages
		{
			get
			{
				TCustomImageList Result = FDisabledImages;
				return Result;
			}
			set
			{
				SetDisabledImages(value);
			}
		} // DisabledImages

		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public bool DockSite
		{
			get
			{
				bool Result = base.DockSite;
				return Result;
			}
			set
			{
				base.DockSite = value;
			}
		} // DockSite

		[System.ComponentModel.DefaultValue((short)(-12))]
		[System.ComponentModel.Browsable(true)]
		public TCursor DragCursor
		{
			get
			{
				TCursor Result = base.DragCursor;
				return Result;
			}
			set
			{
				base.DragCursor = value;
			}
		} // DragCursor

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public TDragKind DragKind
		{
			get
			{
				TDragKind Result = base.DragKind;
				return Result;
			}
			set
			{
				base.DragKind = value;
			}
		} // DragKind

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public TDragMode DragMode
		{
			get
			{
				TDragMode Result = base.DragMode;
				return Result;
			}
			set
			{
				base.DragMode = value;
			}
		} // DragMode

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public TTBDrawingStyle DrawingStyle
		{
			get
			{
				TTBDrawingStyle Result = FDrawingStyle;
				return Result;
			}
			set
			{
				SetDrawingStyle(value);
			}
		} // DrawingStyle

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public TEdgeBorders EdgeBorders
		{
			get
			{
				TEdgeBorders Result = base.EdgeBorders;
				return Result;
			}
			set
			{
				base.EdgeBorders = value;
			}
		} // EdgeBorders

		[System.ComponentModel.DefaultValue((short)1)]
		[System.ComponentModel.Browsable(true)]
		public TEdgeStyle EdgeInner
		{
			get
			{
				TEdgeStyle Result = base.EdgeInner;
				return Result;
			}
			set
			{
				base.EdgeInner = value;
			}
		} // EdgeInner

		[System.ComponentModel.DefaultValue((short)2)]
		[System.ComponentModel.Browsable(true)]
		public TEdgeStyle EdgeOuter
		{
			get
			{
				TEdgeStyle Result = base.EdgeOuter;
				return Result;
			}
			set
			{
				base.EdgeOuter = value;
			}
		} // EdgeOuter

		public bool Enabled
		{
			get
			{
				bool Result = base.Enabled;
				return Result;
			}
			set
			{
				base.Enabled = value;
			}
		} // Enabled

		public bool stored_Enabled()
		{
			bool Result = base.stored_Enabled();
			return Result;
		} // stored_Enabled

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)(-1))]
		public bool Flat
		{
			get
			{
				bool Result = FFlat;
				return Result;
			}
			set
			{
				SetFlat(value);
			}
		} // Flat

		public TFont Font
		{
			get
			{
				TFont Result = base.Font;
				return Result;
			}
			set
			{
				base.Font = value;
			}
		} // Font

		public bool stored_Font()
		{
			bool Result = base.stored_Font();
			return Result;
		} // stored_Font

		/// <summary>
		/// Streamed only through stored_GradientEndColor, because its default is computed at run
		/// time.
		/// </summary>
		public TColor GradientEndColor
		{
			get
			{
				TColor Result = FGradientEndColor;
				return Result;
			}
			set
			{
				SetGradientEndColor(value);
			}
		} // GradientEndColor

		public bool stored_GradientEndColor()
		{
			bool Result = IsGradientEndColorStored();
			return Result;
		} // stored_GradientEndColor

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(-16777211)]
		public TColor GradientStartColor
		{
			get
			{
				TColor Result = FGradientStartColor;
				return Result;
			}
			set
			{
				SetGradientStartColor(value);
			}
		} // GradientStartColor

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(32)]
		public int Height
		{
			get
			{
				int Result = base.Height;
				return Result;
			}
			set
			{
				base.Height = value;
			}
		} // Height

		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public bool HideClippedButtons
		{
			get
			{
				bool Result = FHideClippedButtons;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetHideClippedButtons(value);
			}
		} // HideClippedButtons

		[System.ComponentModel.Browsable(true)]
		public TCustomImageList HotImages
		{
			get
			{
				TCustomImageList Result = FHotImages;
				return Result;
			}
			set
			{
				SetHotImages(value);
			}
		} // HotImages

		/// <summary>
		/// Read by GradientDrawButton's hot-track framing; setting it does not repaint.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(15717318)]
		public TColor HotTrackColor
		{
			get
			{
				TColor Result = FHotTrackColor;
				return Result;
			}
			set
			{
				FHotTrackColor = value;
			}
		} // HotTrackColor

		[System.ComponentModel.Browsable(true)]
		public TCustomImageList Images
		{
			get
			{
				TCustomImageList Result = FImages;
				return Result;
			}
			set
			{
				SetImages(value);
			}
		} // Images

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(0)]
		public int Indent
		{
			get
			{
				int Result = FIndent;
				return Result;
			}
			set
			{
				SetIndent(value);
			}
		} // Indent

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)0)]
		public bool List
		{
			get
			{
				bool Result = FList;
				return Result;
			}
			set
			{
				SetList(value);
			}
		} // List

		[System.ComponentModel.Browsable(true)]
		public TMainMenu Menu
		{
			get
			{
				TMainMenu Result = FMenu;
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetMenu(value);
			}
		} // Menu

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)1)]
		public TGradientDirection GradientDirection
		{
			get
			{
				TGradientDirection Result = FGradientDirection;
				return Result;
			}
			set
			{
				SetGradientDirection(value);
			}
		} // GradientDirection

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)(TTBGradientDrawingOptions.gdoHotTrack
			| TTBGradientDrawingOptions.gdoGradient))]
		public TTBGradientDrawingOptions GradientDrawingOptions
		{
			get
			{
				TTBGradientDrawingOptions Result = FGradientDrawingOptions;
				return Result;
			}
			set
			{
				SetGradientDrawingOptions(value);
			}
		} // GradientDrawingOptions

		[System.ComponentModel.DefaultValue((short)(-1))]
		[System.ComponentModel.Browsable(true)]
		public bool ParentColor
		{
			get
			{
				bool Result = base.ParentColor;
				return Result;
			}
			set
			{
				base.ParentColor = value;
			}
		} // ParentColor

		[System.ComponentModel.DefaultValue((short)(-1))]
		[System.ComponentModel.Browsable(true)]
		public bool ParentFont
		{
			get
			{
				bool Result = base.ParentFont;
				return Result;
			}
			set
			{
				base.ParentFont = value;
			}
		} // ParentFont

		[System.ComponentModel.DefaultValue((short)(-1))]
		[System.ComponentModel.Browsable(true)]
		public bool ParentShowHint
		{
			get
			{
				bool Result = base.ParentShowHint;
				return Result;
			}
			set
			{
				base.ParentShowHint = value;
			}
		} // ParentShowHint

		[System.ComponentModel.Browsable(true)]
		public TPopupMenu PopupMenu
		{
			get
			{
				TPopupMenu Result = base.PopupMenu;
				return Result;
			}
			set
			{
				base.PopupMenu = value;
			}
		} // PopupMenu

		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public bool ShowCaptions
		{
			get
			{
				bool Result = FShowCaptions;
				return Result;
			}
			set
			{
				SetShowCaptions(value);
			}
		} // ShowCaptions

		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public bool AllowTextButtons
		{
			get
			{
				bool Result = FAllowTextButtons;
				return Result;
			}
			set
			{
				SetAllowTextButtons(value);
			}
		} // AllowTextButtons

		public bool ShowHint
		{
			get
			{
				bool Result = base.ShowHint;
				return Result;
			}
			set
			{
				base.ShowHint = value;
			}
		} // ShowHint

		public bool stored_ShowHint()
		{
			bool Result = base.stored_ShowHint();
			return Result;
		} // stored_ShowHint

		[System.ComponentModel.DefaultValue((short)(-1))]
		[System.ComponentModel.Browsable(true)]
		public TTabOrder TabOrder
		{
			get
			{
				TTabOrder Result = base.TabOrder;
				return Result;
			}
			set
			{
				base.TabOrder = value;
			}
		} // TabOrder

		[System.ComponentModel.DefaultValue((short)0)]
		[System.ComponentModel.Browsable(true)]
		public bool TabStop
		{
			get
			{
				bool Result = base.TabStop;
				return Result;
			}
			set
			{
				base.TabStop = value;
			}
		} // TabStop

		/// <summary>
		/// stored_Transparent, rather than a default value, decides whether this property is
		/// streamed.
		/// </summary>
		public bool Transparent
		{
			get
			{
				bool Result = FTransparent;
				return Result;
			}
			set
			{
				SetTransparent(value);
			}
		} // Transparent

		/// <summary>
		/// True once Transparent has been assigned, whatever the value was.
		/// </summary>
		public bool stored_Transparent()
		{
			bool Result = FTransparentSet;
			return Result;
		} // stored_Transparent

		public bool Visible
		{
			get
			{
				bool Result = base.Visible;
				return Result;
			}
			set
			{
				base.Visible = value;
			}
		} // Visible

		public bool stored_Visible()
		{
			bool Result = base.stored_Visible();
			return Result;
		} // stored_Visible

		[System.ComponentModel.DefaultValue((short)(-1))]
		[System.ComponentModel.Browsable(true)]
		public bool Wrapable
		{
			get
			{
				bool Result = FWrapable;
				return Result;
			}
			set
			{
				SetWrapable(value);
			}
		} // Wrapable
		#endregion Properties

		#region Events
		/// <summary>
		/// These accessors lock on the instance through MethodImplOptions.Synchronized.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTBAdvancedCustomDrawEvent get_OnAdvancedCustomDraw()
		{
			TTBAdvancedCustomDrawEvent Result = FOnAdvancedCustomDraw;
			return Result;
		} // get_OnAdvancedCustomDraw

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnAdvancedCustomDraw(TTBAdvancedCustomDrawEvent Value)
		{
			FOnAdvancedCustomDraw = Value;
		} // set_OnAdvancedCustomDraw

		/// <summary>
		/// The custom-draw and customize events hold one handler each: add replaces the current
		/// handler, and remove clears it only when given that same handler.
		/// </summary>
		public event TTBAdvancedCustomDrawEvent OnAdvancedCustomDraw
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnAdvancedCustomDraw(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnAdvancedCustomDraw() == value) set_OnAdvancedCustomDraw(null); }
		} // OnAdvancedCustomDraw

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTBAdvancedCustomDrawBtnEvent get_OnAdvancedCustomDrawButton()
		{
			TTBAdvancedCustomDrawBtnEvent Result = FOnAdvancedCustomDrawButton;
			return Result;
		} // get_OnAdvancedCustomDrawButton

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnAdvancedCustomDrawButton(TTBAdvancedCustomDrawBtnEvent Value)
		{
			FOnAdvancedCustomDrawButton = Value;
		} // set_OnAdvancedCustomDrawButton

		public event TTBAdvancedCustomDrawBtnEvent OnAdvancedCustomDrawButton
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnAdvancedCustomDrawButton(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnAdvancedCustomDrawButton() == value) set_OnAdvancedCustomDrawButton(null); }
		} // OnAdvancedCustomDrawButton

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			TNotifyEvent Result = base.get_OnClick();
			return Result;
		} // get_OnClick

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value)
		{
			base.set_OnClick(Value);
		} // set_OnClick

		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			bool Result = base.stored_OnClick();
			return Result;
		} // stored_OnClick

		/// <summary>
		/// Inherited events are forwarded to the base class's events.
		/// </summary>
		public event TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnClick += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnClick -= value; }
		} // OnClick

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TContextPopupEvent get_OnContextPopup()
		{
			TContextPopupEvent Result = base.get_OnContextPopup();
			return Result;
		} // get_OnContextPopup

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnContextPopup(TContextPopupEvent Value)
		{
			base.set_OnContextPopup(Value);
		} // set_OnContextPopup

		public event TContextPopupEvent OnContextPopup
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnContextPopup += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnContextPopup -= value; }
		} // OnContextPopup

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTBCustomDrawEvent get_OnCustomDraw()
		{
			TTBCustomDrawEvent Result = FOnCustomDraw;
			return Result;
		} // get_OnCustomDraw

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCustomDraw(TTBCustomDrawEvent Value)
		{
			FOnCustomDraw = Value;
		} // set_OnCustomDraw

		public event TTBCustomDrawEvent OnCustomDraw
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnCustomDraw(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnCustomDraw() == value) set_OnCustomDraw(null); }
		} // OnCustomDraw

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTBCustomDrawBtnEvent get_OnCustomDrawButton()
		{
			TTBCustomDrawBtnEvent Result = FOnCustomDrawButton;
			return Result;
		} // get_OnCustomDrawButton

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCustomDrawButton(TTBCustomDrawBtnEvent Value)
		{
			FOnCustomDrawButton = Value;
		} // set_OnCustomDrawButton

		public event TTBCustomDrawBtnEvent OnCustomDrawButton
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnCustomDrawButton(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnCustomDrawButton() == value) set_OnCustomDrawButton(null); }
		} // OnCustomDrawButton

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTBButtonEvent get_OnCustomizeAdded()
		{
			TTBButtonEvent Result = FOnCustomizeAdded;
			return Result;
		} // get_OnCustomizeAdded

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCustomizeAdded(TTBButtonEvent Value)
		{
			FOnCustomizeAdded = Value;
		} // set_OnCustomizeAdded

		public event TTBButtonEvent OnCustomizeAdded
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnCustomizeAdded(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnCustomizeAdded() == value) set_OnCustomizeAdded(null); }
		} // OnCustomizeAdded

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTBCustomizeQueryEvent get_OnCustomizeCanInsert()
		{
			TTBCustomizeQueryEvent Result = FOnCustomizeCanInsert;
			return Result;
		} // get_OnCustomizeCanInsert

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCustomizeCanInsert(TTBCustomizeQueryEvent Value)
		{
			FOnCustomizeCanInsert = Value;
		} // set_OnCustomizeCanInsert

		public event TTBCustomizeQueryEvent OnCustomizeCanInsert
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnCustomizeCanInsert(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnCustomizeCanInsert() == value) set_OnCustomizeCanInsert(null); }
		} // OnCustomizeCanInsert

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTBCustomizeQueryEvent get_OnCustomizeCanDelete()
		{
			TTBCustomizeQueryEvent Result = FOnCustomizeCanDelete;
			return Result;
		} // get_OnCustomizeCanDelete

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCustomizeCanDelete(TTBCustomizeQueryEvent Value)
		{
			FOnCustomizeCanDelete = Value;
		} // set_OnCustomizeCanDelete

		public event TTBCustomizeQueryEvent OnCustomizeCanDelete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnCustomizeCanDelete(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnCustomizeCanDelete() == value) set_OnCustomizeCanDelete(null); }
		} // OnCustomizeCanDelete

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnCustomized()
		{
			TNotifyEvent Result = FOnCustomized;
			return Result;
		} // get_OnCustomized

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCustomized(TNotifyEvent Value)
		{
			FOnCustomized = Value;
		} // set_OnCustomized

		public event TNotifyEvent OnCustomized
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnCustomized(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnCustomized() == value) set_OnCustomized(null); }
		} // OnCustomized

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTBButtonEvent get_OnCustomizeDelete()
		{
			TTBButtonEvent Result = FOnCustomizeDelete;
			return Result;
		} // get_OnCustomizeDelete

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCustomizeDelete(TTBButtonEvent Value)
		{
			FOnCustomizeDelete = Value;
		} // set_OnCustomizeDelete

		public event TTBButtonEvent OnCustomizeDelete
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnCustomizeDelete(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnCustomizeDelete() == value) set_OnCustomizeDelete(null); }
		} // OnCustomizeDelete

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnCustomizing()
		{
			TNotifyEvent Result = FOnCustomizing;
			return Result;
		} // get_OnCustomizing

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCustomizing(TNotifyEvent Value)
		{
			FOnCustomizing = Value;
		} // set_OnCustomizing

		public event TNotifyEvent OnCustomizing
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnCustomizing(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnCustomizing() == value) set_OnCustomizing(null); }
		} // OnCustomizing

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TTBNewButtonEvent get_OnCustomizeNewButton()
		{
			TTBNewButtonEvent Result = FOnCustomizeNewButton;
			return Result;
		} // get_OnCustomizeNewButton

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCustomizeNewButton(TTBNewButtonEvent Value)
		{
			FOnCustomizeNewButton = Value;
		} // set_OnCustomizeNewButton

		public event TTBNewButtonEvent OnCustomizeNewButton
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnCustomizeNewButton(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnCustomizeNewButton() == value) set_OnCustomizeNewButton(null); }
		} // OnCustomizeNewButton

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnCustomizeReset()
		{
			TNotifyEvent Result = FOnCustomizeReset;
			return Result;
		} // get_OnCustomizeReset

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnCustomizeReset(TNotifyEvent Value)
		{
			FOnCustomizeReset = Value;
		} // set_OnCustomizeReset

		public event TNotifyEvent OnCustomizeReset
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnCustomizeReset(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnCustomizeReset() == value) set_OnCustomizeReset(null); }
		} // OnCustomizeReset

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDblClick()
		{
			TNotifyEvent Result = base.get_OnDblClick();
			return Result;
		} // get_OnDblClick

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDblClick(TNotifyEvent Value)
		{
			base.set_OnDblClick(Value);
		} // set_OnDblClick

		public event TNotifyEvent OnDblClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnDblClick += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnDblClick -= value; }
		} // OnDblClick

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDockDropEvent get_OnDockDrop()
		{
			TDockDropEvent Result = base.get_OnDockDrop();
			return Result;
		} // get_OnDockDrop

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDockDrop(TDockDropEvent Value)
		{
			base.set_OnDockDrop(Value);
		} // set_OnDockDrop

		public event TDockDropEvent OnDockDrop
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnDockDrop += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnDockDrop -= value; }
		} // OnDockDrop

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDockOverEvent get_OnDockOver()
		{
			TDockOverEvent Result = base.get_OnDockOver();
			return Result;
		} // get_OnDockOver

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDockOver(TDockOverEvent Value)
		{
			base.set_OnDockOver(Value);
		} // set_OnDockOver

		public event TDockOverEvent OnDockOver
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnDockOver += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnDockOver -= value; }
		} // OnDockOver

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragDropEvent get_OnDragDrop()
		{
			TDragDropEvent Result = base.get_OnDragDrop();
			return Result;
		} // get_OnDragDrop

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		} // set_OnDragDrop

		public event TDragDropEvent OnDragDrop
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnDragDrop += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnDragDrop -= value; }
		} // OnDragDrop

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragOverEvent get_OnDragOver()
		{
			TDragOverEvent Result = base.get_OnDragOver();
			return Result;
		} // get_OnDragOver

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragOver(TDragOverEvent Value)
		{
			base.set_OnDragOver(Value);
		} // set_OnDragOver

		public event TDragOverEvent OnDragOver
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnDragOver += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnDragOver -= value; }
		} // OnDragOver

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDock()
		{
			TEndDragEvent Result = base.get_OnEndDock();
			return Result;
		} // get_OnEndDock

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDock(TEndDragEvent Value)
		{
			base.set_OnEndDock(Value);
		} // set_OnEndDock

		public event TEndDragEvent OnEndDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnEndDock += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnEndDock -= value; }
		} // OnEndDock

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDrag()
		{
			TEndDragEvent Result = base.get_OnEndDrag();
			return Result;
		} // get_OnEndDrag

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(TEndDragEvent Value)
		{
			base.set_OnEndDrag(Value);
		} // set_OnEndDrag

		public event TEndDragEvent OnEndDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnEndDrag += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnEndDrag -= value; }
		} // OnEndDrag

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnEnter()
		{
			TNotifyEvent Result = base.get_OnEnter();
			return Result;
		} // get_OnEnter

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEnter(TNotifyEvent Value)
		{
			base.set_OnEnter(Value);
		} // set_OnEnter

		public event TNotifyEvent OnEnter
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnEnter += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnEnter -= value; }
		} // OnEnter

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnExit()
		{
			TNotifyEvent Result = base.get_OnExit();
			return Result;
		} // get_OnExit

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnExit(TNotifyEvent Value)
		{
			base.set_OnExit(Value);
		} // set_OnExit

		public event TNotifyEvent OnExit
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnExit += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnExit -= value; }
		} // OnExit

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TGetSiteInfoEvent get_OnGetSiteInfo()
		{
			TGetSiteInfoEvent Result = base.get_OnGetSiteInfo();
			return Result;
		} // get_OnGetSiteInfo

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnGetSiteInfo(TGetSiteInfoEvent Value)
		{
			base.set_OnGetSiteInfo(Value);
		} // set_OnGetSiteInfo

		public event TGetSiteInfoEvent OnGetSiteInfo
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnGetSiteInfo += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnGetSiteInfo -= value; }
		} // OnGetSiteInfo

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseActivateEvent get_OnMouseActivate()
		{
			TMouseActivateEvent Result = base.get_OnMouseActivate();
			return Result;
		} // get_OnMouseActivate

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseActivate(TMouseActivateEvent Value)
		{
			base.set_OnMouseActivate(Value);
		} // set_OnMouseActivate

		public event TMouseActivateEvent OnMouseActivate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnMouseActivate += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnMouseActivate -= value; }
		} // OnMouseActivate

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseDown()
		{
			TMouseEvent Result = base.get_OnMouseDown();
			return Result;
		} // get_OnMouseDown

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(TMouseEvent Value)
		{
			base.set_OnMouseDown(Value);
		} // set_OnMouseDown

		public event TMouseEvent OnMouseDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnMouseDown += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnMouseDown -= value; }
		} // OnMouseDown

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnMouseEnter()
		{
			TNotifyEvent Result = base.get_OnMouseEnter();
			return Result;
		} // get_OnMouseEnter

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseEnter(TNotifyEvent Value)
		{
			base.set_OnMouseEnter(Value);
		} // set_OnMouseEnter

		public event TNotifyEvent OnMouseEnter
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnMouseEnter += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnMouseEnter -= value; }
		} // OnMouseEnter

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnMouseLeave()
		{
			TNotifyEvent Result = base.get_OnMouseLeave();
			return Result;
		} // get_OnMouseLeave

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseLeave(TNotifyEvent Value)
		{
			base.set_OnMouseLeave(Value);
		} // set_OnMouseLeave

		public event TNotifyEvent OnMouseLeave
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnMouseLeave += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnMouseLeave -= value; }
		} // OnMouseLeave

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseMoveEvent get_OnMouseMove()
		{
			TMouseMoveEvent Result = base.get_OnMouseMove();
			return Result;
		} // get_OnMouseMove

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.set_OnMouseMove(Value);
		} // set_OnMouseMove

		public event TMouseMoveEvent OnMouseMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnMouseMove += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnMouseMove -= value; }
		} // OnMouseMove

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseUp()
		{
			TMouseEvent Result = base.get_OnMouseUp();
			return Result;
		} // get_OnMouseUp

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(TMouseEvent Value)
		{
			base.set_OnMouseUp(Value);
		} // set_OnMouseUp

		public event TMouseEvent OnMouseUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnMouseUp += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnMouseUp -= value; }
		} // OnMouseUp

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnResize()
		{
			TNotifyEvent Result = base.get_OnResize();
			return Result;
		} // get_OnResize

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnResize(TNotifyEvent Value)
		{
			base.set_OnResize(Value);
		} // set_OnResize

		public event TNotifyEvent OnResize
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnResize += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnResize -= value; }
		} // OnResize

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDockEvent get_OnStartDock()
		{
			TStartDockEvent Result = base.get_OnStartDock();
			return Result;
		} // get_OnStartDock

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDock(TStartDockEvent Value)
		{
			base.set_OnStartDock(Value);
		} // set_OnStartDock

		public event TStartDockEvent OnStartDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnStartDock += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnStartDock -= value; }
		} // OnStartDock

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDragEvent get_OnStartDrag()
		{
			TStartDragEvent Result = base.get_OnStartDrag();
			return Result;
		} // get_OnStartDrag

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(TStartDragEvent Value)
		{
			base.set_OnStartDrag(Value);
		} // set_OnStartDrag

		public event TStartDragEvent OnStartDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnStartDrag += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnStartDrag -= value; }
		} // OnStartDrag

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TUnDockEvent get_OnUnDock()
		{
			TUnDockEvent Result = base.get_OnUnDock();
			return Result;
		} // get_OnUnDock

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnUnDock(TUnDockEvent Value)
		{
			base.set_OnUnDock(Value);
		} // set_OnUnDock

		public event TUnDockEvent OnUnDock
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnUnDock += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnUnDock -= value; }
		} // OnUnDock
		#endregion Events
	} // TToolBar

	// The window styles TToolBar.CreateParams picks by its properties.
	internal static class ToolBarStyleMap
	{
		/// <summary>
		/// Entry 0 is used when the property is false and adds no bits; entry 1 is used when it is
		/// true.
		/// </summary>
		internal static readonly uint[] FlatStyles = { 0, 0x800 };         // TBSTYLE_FLAT
		internal static readonly uint[] ListStyles = { 0, 0x1000 };        // TBSTYLE_LIST
		internal static readonly uint[] TransparentStyles = { 0, 0x8000 }; // TBSTYLE_TRANSPARENT
		internal static readonly uint[] CustomizeStyles = { 0, 0x20 };     // CCS_ADJUSTABLE
		internal static readonly uint[] FlatOnXp = { 0, 0x800 };           // TBSTYLE_FLAT when themed
	}

	// The controls TToolBar.WndProc finds under the mouse: the one hit and the one that has the capture.
	internal struct MouseControlInfo
	{
		/// <summary>
		/// The control at the mouse position, as ControlAtPos reports it.
		/// </summary>
		public TControl Control;
		/// <summary>
		/// The capture control, kept only when the toolbar holds the capture and the control is a
		/// direct child; otherwise null.
		/// </summary>
		public TControl CapControl;
	}

	// The wrap of each button that TToolBar.WrapButtons tries before it applies it.
	internal struct WrapStateHolder
	{
		/// <summary>
		/// Null while CalcToolBarSize should read each button's own Wrap. WrapButtons creates one
		/// bit per FButtons entry while it tries layouts.
		/// </summary>
		public TBits WrapStates;
	}
} // Borland.Vcl
