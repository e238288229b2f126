/*
 * Wraps the Windows COMBOBOX window class as a VCL combo box whose items live inside the native
 * window. Style, Sorted and CharCase become window style bits in CreateParams, so changing any of
 * them recreates the window. During that recreation DestroyWnd copies the items and selection into
 * FSaveItems and FSaveIndex, and CreateWnd restores them and subclasses the child edit and list
 * windows. Owner-draw notifications pass from CNDrawItem and CNMeasureItem to DrawItem and
 * MeasureItem and on to the user events. KeyPress does type-ahead completion, keeping the typed
 * prefix in FFilter and matching it through SelectItem.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
namespace Borland.Vcl
{
	[TUnitName("Borland.Vcl.StdCtrls")]
	public partial class TCustomComboBox : TCustomCombo
	{
		/// <summary>
		/// Set after the first Dispose call so that later calls do nothing.
		/// </summary>
		internal bool Disposed_;
		internal bool FAutoCloseUp;
		internal bool FAutoComplete;
		/// <summary>
		/// Milliseconds allowed between keystrokes before the list-only type-ahead prefix starts
		/// over. The constructor sets it to 500.
		/// </summary>
		internal uint FAutoCompleteDelay;
		internal bool FAutoDropDown;
		internal TEditCharCase FCharCase;
		/// <summary>
		/// Type-ahead prefix typed so far. In the styles with an edit box it is reloaded from Text
		/// on every key.
		/// </summary>
		internal string FFilter;
		/// <summary>
		/// GetTickCount value of the last key, used only by the list-only styles.
		/// </summary>
		internal uint FLastTime;
		internal TDrawItemEvent FOnDrawItem;
		internal TMeasureItemEvent FOnMeasureItem;
		/// <summary>
		/// Holds a copy of the items only between DestroyWnd during a recreate and the next
		/// CreateWnd, which frees it and sets it back to null.
		/// </summary>
		internal TStringList FSaveItems;
		internal bool FSorted;
		internal TComboBoxStyle FStyle;

		/// <summary>
		/// Case conversion is a window style bit (see ComboCharCases), so the window is rebuilt for
		/// the new value to take effect.
		/// </summary>
		internal void SetCharCase(TEditCharCase Value)
		{
			if(FCharCase != Value)
			{
				FCharCase = Value;
				RecreateWnd();
			}
		}
		
		/// <summary>
		/// Only the two styles with an edit box (csDropDown and csSimple, the values up to
		/// csSimple) have FEditHandle. HandleNeeded makes sure the window and its edit child exist
		/// first. EM_REPLACESEL overwrites the current selection, or inserts at the caret when
		/// nothing is selected. A null value is sent as an empty string, which deletes the
		/// selection.
		/// </summary>
		internal void SetSelText([In] String Value)
		{
			if(FStyle <= TComboBoxStyle.csSimple)
			{
				HandleNeeded();
				if(Value != null)
				{
					Messages.SendTextMessage(FEditHandle, Messages.EM_REPLACESEL, 0, Value);
				}
				else
				{
					Messages.SendTextMessage(FEditHandle, Messages.EM_REPLACESEL, 0, "");
				}
			}
		}
		
		/// <summary>
		/// CBS_SORT is fixed when the window is created, so sorting only changes by recreating the
		/// window.
		/// </summary>
		internal void SetSorted(bool Value)
		{
			if(FSorted != Value)
			{
				FSorted = Value;
				RecreateWnd();
			}
		}
		
		/// <summary>
		/// In csSimple style the space below the always-visible list is client area, so the whole
		/// client rectangle is filled with the parent's brush. Result 1 reports the background as
		/// erased. Other styles go to the default handler, which requires boxing the record to
		/// Object and unboxing it again.
		/// </summary>
		[MessageMethod(Messages.WM_ERASEBKGND)]
		public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
		{
			if(Style == TComboBoxStyle.csSimple)
			{
				uint DC;
				TRect R;
				DC = Message.DC;
				R = ClientRect;
				Windows.FillRect(DC, ref R, Parent.Brush.Handle);
				Message.Result = 1;
			}
			else
			{
				Object Msg;
				Msg = Message;
				DefaultHandler(ref Msg);
				Message = Msg as TWMEraseBkgnd;
			}
		}
		
		[MessageMethod(Messages.CM_PARENTCOLORCHANGED)]
		public virtual void CMParentColorChanged(ref TMessage Message)
		{
			base.CMParentColorChanged(ref Message);
			// With old-style controls the edit styles get their colour from the parent brush (see
			// WndProc), so they are repainted when that colour changes.
			if(!Controls.NewStyleControls)
				if(FStyle <= TComboBoxStyle.csSimple)
					Invalidate();
		}
		
		/// <summary>
		/// The canvas borrows the DC from the draw struct only for this call. Its handle is reset
		/// to 0 at the end so the canvas never keeps a DC it does not own.
		/// </summary>
		[MessageMethod(Messages.CN_DRAWITEM)]
		public virtual void CNDrawItem(ref TWMDrawItem Message)
		{
			TOwnerDrawState State;
			tagDRAWITEMSTRUCT S;
			S = Message.DrawItemStruct;
			// The low word of itemState is cast straight onto the set. The combo-edit and default
			// flags are then added by name.
			State = (TOwnerDrawState)(S.itemState & 65535);
			if((S.itemState & Windows.ODS_COMBOBOXEDIT) != 0)
				State |= TOwnerDrawState.odComboBoxEdit;
			if((S.itemState & Windows.ODS_DEFAULT) != 0)
				State |= TOwnerDrawState.odDefault;
			FCanvas.Handle = S.hDC;
			FCanvas.Font = Font;
			FCanvas.Brush = Brush;
			if(((int)S.itemID >= 0) && ((State & TOwnerDrawState.odSelected) != 0))
			{
				FCanvas.Brush.Color = Graphics.clHighlight;
				FCanvas.Font.Color = Graphics.clHighlightText;
			}
			// itemID cast to int is negative (-1) when the combo is empty. Then only the rectangle
			// is filled and DrawItem is not called.
			if((int)S.itemID >= 0)
				DrawItem((int)S.itemID, S.rcItem, State);
			else
				FCanvas.FillRect(S.rcItem);
			if((State & TOwnerDrawState.odFocused) != 0)
				Windows.DrawFocusRect(S.hDC, ref S.rcItem);
			FCanvas.Handle = 0;
		}
		
		/// <summary>
		/// Every item gets FItemHeight unless the style is csOwnerDrawVariable, which lets
		/// MeasureItem change the height per item. The struct is written back so the height reaches
		/// the message.
		/// </summary>
		[MessageMethod(Messages.CN_MEASUREITEM)]
		public virtual void CNMeasureItem(ref TWMMeasureItem Message)
		{
			tagMEASUREITEMSTRUCT Spec;
			Spec = Message.MeasureItemStruct;
			Spec.itemHeight = (uint)FItemHeight;
			if(FStyle == TComboBoxStyle.csOwnerDrawVariable)
			{
				int IH;
				IH = FItemHeight;
				MeasureItem((int)Spec.itemID, ref IH);
				Spec.itemHeight = (uint)IH;
			}
			Message.MeasureItemStruct = Spec;
		}
		
		[MessageMethod(Messages.WM_LBUTTONDOWN)]
		public virtual void WMLButtonDown(ref TWMMouse Message)
		{
			// A click on the non-arrow part of a drop-down list with automatic dragging starts a
			// drag instead of opening the list. For example, with Width 120 and SM_CXHSCROLL 17, a
			// click at x below 103 drags.
			if((DragMode == TDragMode.dmAutomatic) && (Style == TComboBoxStyle.csDropDownList) && (Message.XPos < (Width - Windows.GetSystemMetrics(Windows.SM_CXHSCROLL))))
			{
				SetFocus();
				BeginDrag(false, -1);
			}
			else
			{
				base.WMLButtonDown(ref Message);
				// If the click captured the mouse but focus did not stay on this control (the
				// form's ActiveControl is something else), the capture is released.
				if(MouseCapture)
				{
					TCustomForm Parent;
					Parent = Forms.GetParentForm(this, true);
					if((Parent != null) && (!Object.Equals(Parent.ActiveControl, this)))
						MouseCapture = false;
				}
			}
		}
		
		[MessageMethod(Messages.WM_PAINT)]
		public virtual void WMPaint(ref TWMPaint Message)
		{
			// A nonzero DC means painting into a supplied DC. The default window procedure is
			// asked to print client and children into it with WM_PRINT.
			if(Message.DC != 0)
			{
				Message.Result = Windows.CallWindowProc(get_DefWndProc(), Handle, Messages.WM_PRINT, (int)Message.DC, Windows.PRF_CLIENT | Windows.PRF_CHILDREN);
			}
			else
				base.WMPaint(ref Message);
			if(BevelKind != TBevelKind.bkNone)
			{
				// The bevel is drawn over the native painting. First two one-pixel frames in Color
				// cover the native border. Then DrawEdge draws the bevel, and BF_ADJUST shrinks R
				// to the area inside the edge.
				TControlCanvas Canvas;
				Canvas = new TControlCanvas();
				try
				{
					int I;
					TRect R;
					((TControlCanvas)Canvas).Control = this;
					R = ClientRect;
					Canvas.Brush.Color = Color;
					Canvas.FrameRect(R);
					Windows.InflateRect(ref R, -1, -1);
					Canvas.FrameRect(R);
					if(BevelKind != TBevelKind.bkNone)
					{
						I = 0;
						if(BevelInner != TBevelCut.bvNone)
							I += (int)BevelWidth;
						if(BevelOuter != TBevelCut.bvNone)
							I += (int)BevelWidth;
						if(I == 0)
						{
							R = ClientRect;
							Canvas.Brush.Color = Color;
							Canvas.FrameRect(R);
							Windows.InflateRect(ref R, -1, -1);
							Canvas.FrameRect(R);
						}
						R = ClientRect;
						// Each table is indexed by the enum's ordinal, and Ctl3D selects index 1
						// (no mono flag) or 0 (BF_MONO).
						Windows.DrawEdge(Canvas.Handle, ref R, (uint)(ComboBoxBevelStyles.InnerStyles[(int)BevelInner] | ComboBoxBevelStyles.OuterStyles[(int)BevelOuter]), (uint)((int)BevelEdges | ComboBoxBevelStyles.EdgeStyles[(int)BevelKind] | ComboBoxBevelStyles.Ctl3DStyles[Ctl3D ? 1 : 0] | Windows.BF_ADJUST));
						// Keeps only a strip one thumb wide at the right edge of the adjusted
						// rectangle, for the drop-down button.
						R.Left = R.Right - Windows.GetSystemMetrics(Windows.SM_CXHTHUMB);
						if(Style != TComboBoxStyle.csSimple)
						{
							if(DroppedDown)
							{
								Windows.DrawFrameControl(Canvas.Handle, ref R, Windows.DFC_SCROLL, Windows.DFCS_SCROLLCOMBOBOX | Windows.DFCS_FLAT);
							}
							else
							{
								Windows.DrawFrameControl(Canvas.Handle, ref R, Windows.DFC_SCROLL, Windows.DFCS_SCROLLCOMBOBOX | Windows.DFCS_FLAT);
							}
						}
					}
				}
				finally
				{
					// Frees the canvas even when drawing throws.
					Canvas.Free();
				}
			}
		}
		
		/// <summary>
		/// The style bits are ORed together from the lookup tables. For example, csDropDownList,
		/// sorted and upper case gives 0x3 | 0x100 | 0x2000 on top of the fixed bits.
		/// </summary>
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			CreateSubClass(ref Params, "COMBOBOX");
			Params.Style = Params.Style | Windows.WS_VSCROLL | Windows.CBS_HASSTRINGS | Windows.CBS_AUTOHSCROLL | ComboBoxStyleMap.ComboBoxStyles[(int)FStyle] | ComboBoxStyleMap.Sorts[FSorted ? 1 : 0] | ComboBoxStyleMap.ComboCharCases[(int)FCharCase];
		}
		
		protected internal override void CreateWnd()
		{
			int Text_;
			base.CreateWnd();
			// The combo window itself serves as the drop-down handle.
			FDropHandle = Handle;
			if(FSaveItems != null)
			{
				FItems.Assign(FSaveItems);
				FSaveItems.Free();
				FSaveItems = null;
				if(FSaveIndex != -1)
				{
					// If fewer items came back than the saved index, the index is lowered to
					// Items.Count before CB_SETCURSEL.
					if(FItems.Count < FSaveIndex)
						FSaveIndex = Items.Count;
					StdCtrls.SendMessage(Handle, Messages.CB_SETCURSEL, FSaveIndex, 0);
				}
			}
			if(FStyle <= TComboBoxStyle.csSimple)
			{
				// The first child window is the list in csSimple style and the edit otherwise. In
				// csSimple the edit is the next sibling. Both child window procedures are swapped
				// for the instance procedures, and the old ones are kept in FDefListProc and
				// FDefEditProc.
				Text_ = (int)Windows.GetWindow(Handle, Windows.GW_CHILD);
				if(Text_ != 0)
				{
					if(FStyle == TComboBoxStyle.csSimple)
					{
						FListHandle = (uint)Text_;
						FDefListProc = Windows.SetWindowLong(FListHandle, Windows.GWL_WNDPROC, FListInstance);
						Text_ = (int)Windows.GetWindow((uint)Text_, Windows.GW_HWNDNEXT);
					}
					FEditHandle = (uint)Text_;
					FDefEditProc = Windows.SetWindowLong(FEditHandle, Windows.GWL_WNDPROC, FEditInstance);
				}
			}
			if(Controls.NewStyleControls && FEditHandle != 0)
				StdCtrls.SendMessage(FEditHandle, Messages.EM_SETMARGINS, Windows.EC_LEFTMARGIN|Windows.EC_RIGHTMARGIN, 0);
		}
		
		protected internal override void DestroyWnd()
		{
			// Items live in the native window (see ComboBoxItemStrings), so they would be lost
			// when it is destroyed. They are copied first, but only during a recreate and only if
			// there are any.
			if((FItems.Count > 0) && ((ControlState & TControlState.csRecreating) != 0))
			{
				FSaveIndex = ItemIndex;
				FSaveItems = new TStringList();
				FSaveItems.Assign(FItems);
			}
			base.DestroyWnd();
		}
		
		/// <summary>
		/// An OnDrawItem handler replaces the default drawing entirely. Otherwise the rectangle is
		/// filled and the item text is drawn 2 pixels in from the left.
		/// </summary>
		protected internal virtual void DrawItem(int Index, TRect Rect, TOwnerDrawState State)
		{
			String S;
			((TControlCanvas)FCanvas).UpdateTextFlags();
			if(FOnDrawItem != null)
				FOnDrawItem(this, Index, Rect, State);
			else
			{
				FCanvas.FillRect(Rect);
				if(Index >= 0)
				{
					S = Items[Index];
					FCanvas.TextOut(Rect.Left + 2, Rect.Top, S);
				}
			}
		}
		
		protected internal override int GetItemHt()
		{
			// The owner-draw styles report the stored FItemHeight. Other styles ask the window.
			if((FStyle >= TComboBoxStyle.csOwnerDrawFixed) && (FStyle <= TComboBoxStyle.csOwnerDrawVariable))
				return FItemHeight;
			else
				return Perform(Messages.CB_GETITEMHEIGHT, 0, 0);
		}
		
		/// <summary>
		/// The constructor uses this factory to create FItems, so a subclass can supply a different
		/// strings class by overriding it.
		/// </summary>
		protected internal override TCustomComboBoxStrings.ComboBoxStringsFactory GetItemsClass()
		{
			TCustomComboBoxStrings.ComboBoxStringsFactory Result;
			Result = ComboBoxItemStrings.ComboBoxItemStringsFactory.StringsFactoryInstance;
			return Result;
		}
		
		protected internal String GetSelText()
		{
			String Result;
			Result = "";
			// The selection start is 0-based, while CopyStr is 1-based. For example, Text "Hello"
			// with start 1 and length 3 gives "ell". List-only styles return "".
			if(FStyle <= TComboBoxStyle.csSimple)
				Result = CopyStr(Text, GetSelStart() + 1, GetSelLength());
			return Result;
		}
		
		protected internal override void KeyPress(ref char Key)
		{
			int Start_ = 0, A = 0;
			base.KeyPress(ref Key);
			if(AutoComplete)
			{
				String Prefix, Suffix;
				if(Style <= TComboBoxStyle.csSimple)
					FFilter = Text;
				else
				{
					// Unsigned tick subtraction also works across GetTickCount wrap-around. With a
					// 500 ms delay, keys at 1000 and 1700 are 700 apart, so the prefix is cleared.
					if((Windows.GetTickCount() - FLastTime) >= FAutoCompleteDelay)
						FFilter = "";
					FLastTime = Windows.GetTickCount();
				}
				switch((int)Key)
				{
					// The Key character code is compared with virtual-key constants, which have
					// the same values for backspace, escape and tab.
					case Windows.VK_BACK:
					{
						if(HasSelectedText(this, ref Start_, ref A))
							DeleteSelectedText(this, (uint)Start_, (uint)A);
						else
						{
							// Without a selection, the character before the caret is removed. For
							// example, with "abcd" and the caret at 3, Prefix is "ab" and the rest
							// is "d", giving "abd" with the caret at 2. The selection is cleared
							// first so the new Text is not replaced by a list item.
							if((Style <= TComboBoxStyle.csSimple) && (Text != null) && (Text.Length > 0))
							{
								Suffix = Text;
								Prefix = CopyStr(Suffix, 1, Start_ - 1);
								StdCtrls.SendMessage(Handle, Messages.CB_SETCURSEL, -1, 0);
								Text = Prefix + CopyStr(Suffix, A + 1, int.MaxValue);
								StdCtrls.SendMessage(Handle, Messages.CB_SETEDITSEL, 0, (ushort)(Start_-1) | (ushort)(Start_-1) << 16);
								FFilter = Text;
							}
							else
								DeleteStr(ref FFilter, FFilter == null ? 0 : FFilter.Length, 1);
						}
						// The key is consumed because the text was already edited here.
						Key = '\0';
						Change();
						break;
					}
					
					case Windows.VK_ESCAPE:
						break;
					
					case Windows.VK_TAB:
					{
						if(FAutoDropDown && DroppedDown)
							DroppedDown = false;
						break;
					}
					
					default:
					{
						if(FAutoDropDown && !DroppedDown)
							DroppedDown = true;
						// Selected text is the auto-completed tail, so the new key replaces it.
						// The candidate is the prefix up to the selection start plus the key.
						if(HasSelectedText(this, ref Start_, ref A))
						{
							Suffix = CopyStr(FFilter, 1, Start_) + (char)(Key);
						}
						else
						{
							Suffix = FFilter + (char)(Key);
						}
						// On a match SelectItem has already set the text, so the key is swallowed.
						if(SelectItem(Suffix))
							Key = '\0';
						break;
					}
					
				}
			}
		}
		
		protected internal virtual void MeasureItem(int Index, ref int Height)
		{
			if(FOnMeasureItem != null)
				FOnMeasureItem(this, Index, ref Height);
		}
		
		/// <summary>
		/// An empty prefix deselects, fires Change and returns false. Otherwise CB_FINDSTRING from
		/// -1 searches the whole list for the first item that starts with the prefix.
		/// </summary>
		protected internal bool SelectItem([In] String AnItem)
		{
			bool Result;
			int I_;
			if((AnItem == null) || (AnItem.Length == 0))
			{
				Result = false;
				ItemIndex = -1;
				Change();
			}
			else
			{
				I_ = Messages.SendTextMessage(Handle, Messages.CB_FINDSTRING, -1, AnItem);
				Result = I_ != -1;
				if(Result)
				{
					bool Changed;
					Changed = I_ != ItemIndex;
					// AutoCloseUp closes the list only when the prefix equals a whole item.
					if(AutoCloseUp && Items.IndexOf(AnItem) != -1)
						StdCtrls.SendMessage(Handle, Messages.CB_SHOWDROPDOWN, 0, 0);
					StdCtrls.SendMessage(Handle, Messages.CB_SETCURSEL, I_, 0);
					if(Style <= TComboBoxStyle.csSimple)
					{
						// The typed prefix keeps its case and the rest of the item is appended and
						// selected, so the next key overwrites it. For example, "ap" against
						// "Apple" gives "apple" with characters 2 to 5 selected.
						Text = AnItem + CopyStr(Items[I_], AnItem.Length + 1, int.MaxValue);
						StdCtrls.SendMessage(Handle, Messages.CB_SETEDITSEL, 0, ((ushort)(AnItem.Length) | (ushort)(Text.Length) << 16));
					}
					else
					{
						ItemIndex = I_;
						FFilter = AnItem;
					}
					// Click and Select fire only when the match moved the selection to another
					// item.
					if(Changed)
					{
						Click();
						Select();
					}
				}
			}
			return Result;
		}
		
		protected internal virtual void SetStyle(TComboBoxStyle Value)
		{
			if(FStyle != Value)
			{
				FStyle = Value;
				// Only csSimple may be resized vertically, since its list is always shown. Every
				// other style gets a fixed height.
				if(Value == TComboBoxStyle.csSimple)
				{
					ControlStyle = ControlStyle & ~(TControlStyle.csFixedHeight);
				}
				else
				{
					ControlStyle |= TControlStyle.csFixedHeight;
				}
				RecreateWnd();
			}
		}
		
		protected internal bool Sorted
		{
			get
			{
				bool Result;
				Result = FSorted;
				return Result;
			}
			set
			{
				SetSorted(value);
			}
		}
		
		protected internal TComboBoxStyle Style
		{
			get
			{
				TComboBoxStyle Result;
				Result = FStyle;
				return Result;
			}
			set
			{
				SetStyle(value);
			}
		}
		
		/// <summary>
		/// Each event holds a single handler. Add replaces it, and remove clears it only if it is
		/// the handler currently stored.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TDrawItemEvent get_OnDrawItem()
		{
			TDrawItemEvent Result;
			Result = FOnDrawItem;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnDrawItem(TDrawItemEvent Value)
		{
			FOnDrawItem = Value;
		}
		
		[Browsable(false)]
		protected internal event TDrawItemEvent OnDrawItem
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnDrawItem(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if(get_OnDrawItem() == value)
					set_OnDrawItem(null);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal TMeasureItemEvent get_OnMeasureItem()
		{
			TMeasureItemEvent Result;
			Result = FOnMeasureItem;
			return Result;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal void set_OnMeasureItem(TMeasureItemEvent Value)
		{
			FOnMeasureItem = Value;
		}
		
		[Browsable(false)]
		protected internal event TMeasureItemEvent OnMeasureItem
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnMeasureItem(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if(get_OnMeasureItem() == value)
					set_OnMeasureItem(null);
			}
		}
		
		protected internal override void WndProc(ref TMessage Message)
		{
			switch(Message.Msg)
			{
				case Messages.CN_CTLCOLORMSGBOX: 
				case Messages.CN_CTLCOLOREDIT: 
				case Messages.CN_CTLCOLORLISTBOX: 
				case Messages.CN_CTLCOLORBTN: 
				case Messages.CN_CTLCOLORDLG: 
				case Messages.CN_CTLCOLORSCROLLBAR: 
				case Messages.CN_CTLCOLORSTATIC: 
				{
					// With old-style controls, every control-colour notification for an edit style
					// is answered with the parent's brush and not passed on.
					if(!Controls.NewStyleControls)
						if(Style <= TComboBoxStyle.csSimple)
						{
							Message.Result = (int)Parent.Brush.Handle;
							return;
						}
					break;
				}
				
			}
			base.WndProc(ref Message);
		}
		
		protected internal override int GetItemCount()
		{
			int Result;
			Result = FItems.Count;
			return Result;
		}
		
		/// <summary>Initializes a new instance of the Borland.Vcl.TCustomComboBox class.</summary>
		public TCustomComboBox(Component AOwner) : base(AOwner)
		{
			// The strings object is linked back to this combo box, because its Add and Insert send
			// messages to the combo's window.
			FItems = GetItemsClass().CreateInstance() as TCustomComboBoxStrings;
			(FItems as TCustomComboBoxStrings).ComboBox = this;
			FItemHeight = 16;
			FStyle = TComboBoxStyle.csDropDown;
			FLastTime = 0;
			FAutoComplete = true;
			FAutoCloseUp = false;
			FAutoCompleteDelay = 500;
		}
		
		/// <summary>Releases the unmanaged resources used by the Borland.Vcl.TCustomComboBox and optionally releases the managed resources.</summary>
		public override void Dispose()
		{
			// FItems and FSaveItems are freed before the inherited Dispose. Disposed_ is set last.
			if(!Disposed_)
			{
				FItems.Free();
				FSaveItems.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		[Browsable(false)]
		public uint AutoCompleteDelay
		{
			get
			{
				uint Result;
				Result = FAutoCompleteDelay;
				return Result;
			}
			set
			{
				FAutoCompleteDelay = value;
			}
		}
		
		[Browsable(false)]
		public bool AutoComplete
		{
			get
			{
				bool Result;
				Result = FAutoComplete;
				return Result;
			}
			set
			{
				FAutoComplete = value;
			}
		}
		
		[Browsable(false)]
		public bool AutoCloseUp
		{
			get
			{
				bool Result;
				Result = FAutoCloseUp;
				return Result;
			}
			set
			{
				FAutoCloseUp = value;
			}
		}
		
		[Browsable(false)]
		public bool AutoDropDown
		{
			get
			{
				bool Result;
				Result = FAutoDropDown;
				return Result;
			}
			set
			{
				FAutoDropDown = value;
			}
		}
		
		[Browsable(false)]
		public TEditCharCase CharCase
		{
			get
			{
				TEditCharCase Result;
				Result = FCharCase;
				return Result;
			}
			set
			{
				SetCharCase(value);
			}
		}
		
		[Browsable(false)]
		public String SelText
		{
			get
			{
				String Result;
				Result = GetSelText();
				return Result;
			}
			[param: In]
			set
			{
				SetSelText(value);
			}
		}
		
		static TCustomComboBox()
		{
			// Forces the StdCtrls static initialisation to run before this class is used.
			RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
		}
		
		/// <summary>
		/// Only the edit styles fill StartPos and EndPos from the edit selection. In list-only
		/// styles they are left unchanged and the result is false.
		/// </summary>
		private static bool HasSelectedText([In] TCustomComboBox Self, ref int StartPos, ref int EndPos)
		{
			bool Result;
			if(Self.Style <= TComboBoxStyle.csSimple)
			{
				Self.SendGetEditSel(ref StartPos, ref EndPos);
				Result = EndPos > StartPos;
			}
			else
				Result = false;
			return Result;
		}
		
		/// <summary>
		/// The 0-based selection is converted to the 1-based DeleteStr, and the caret collapses to
		/// StartPos. For example, "abcdef" with 1..3 becomes "adef" with the caret at 1.
		/// </summary>
		private static void DeleteSelectedText([In] TCustomComboBox Self, [In] uint StartPos, [In] uint EndPos)
		{
			String S;
			S = Self.Text;
			DeleteStr(ref S, (int)StartPos + 1, (int)(EndPos - StartPos));
			StdCtrls.SendMessage(Self.Handle, Messages.CB_SETCURSEL, -1, 0);
			Self.Text = S;
			StdCtrls.SendMessage(Self.Handle, Messages.CB_SETEDITSEL, 0, ((ushort)StartPos | (ushort)StartPos << 16));
		}
		
		/// <summary>
		/// Pascal-style 1-based copy with clamping. A null string counts as empty, an index below 1
		/// becomes 1, and the count is cut to what remains. For example, CopyStr("abc", 2, 10)
		/// gives "bc".
		/// </summary>
		private static String CopyStr(String S, int Index, int Count)
		{
			int Len;
			Len = S == null ? 0 : S.Length;
			if(Index < 1)
				Index = 1;
			if(Count <= 0 || Index > Len)
				return "";
			if(Count > Len - Index + 1)
				Count = Len - Index + 1;
			return S.Substring(Index - 1, Count);
		}
		
		/// <summary>
		/// 1-based delete. An index out of range or a count of zero or less leaves S unchanged, and
		/// the count is cut to the end of the string. For example, deleting at 2 with count 9 from
		/// "abc" gives "a".
		/// </summary>
		private static void DeleteStr(ref String S, int Index, int Count)
		{
			int Len;
			Len = S == null ? 0 : S.Length;
			if(Index < 1 || Index > Len || Count <= 0)
				return;
			if(Count > Len - Index + 1)
				Count = Len - Index + 1;
			S = S.Remove(Index - 1, Count);
		}
		
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ComboBoxFactory : TCustomCombo.ComboFactory
		{
			public static ComboBoxFactory Instance2;

			/// <summary>
			/// The factory creates TCustomComboBox instances and names the shared combo factory as
			/// its parent.
			/// </summary>
			public ComboBoxFactory()
			{
				FInstanceTypeHandle = typeof(TCustomComboBox).TypeHandle;
				FClassParent = TCustomCombo.ComboFactory.ComboSharedFactory;
			}
			
			static ComboBoxFactory()
			{
				// The instance is created before the combo box's static initialisation is forced
				// to run.
				Instance2 = new ComboBoxFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomComboBox).TypeHandle);
			}
			
			public override Object CreateInstance(Component AOwner)
			{
				Object Result;
				Result = new TCustomComboBox(AOwner);
				return Result;
			}
		}
	}

	// The edge flags TCustomComboBox.WMPaint draws its bevel with (by TBevelCut, TBevelKind and Ctl3D).
	internal static class ComboBoxBevelStyles
	{
		internal static readonly int[] InnerStyles = { 0, 0x8, 0x4, 0 };       // BDR_SUNKENINNER, BDR_RAISEDINNER
		internal static readonly int[] OuterStyles = { 0, 0x2, 0x1, 0 };       // BDR_SUNKENOUTER, BDR_RAISEDOUTER
		internal static readonly int[] EdgeStyles = { 0, 0, 0x1000, 0x4000 };  // BF_SOFT, BF_FLAT
		internal static readonly int[] Ctl3DStyles = { 0x8000, 0 };            // BF_MONO
	}

	// The window styles TCustomComboBox.CreateParams picks by Style, Sorted and CharCase.
	internal static class ComboBoxStyleMap
	{
		// CBS_DROPDOWN, CBS_SIMPLE, CBS_DROPDOWNLIST, and the list owner-drawn with fixed or variable heights
		internal static readonly uint[] ComboBoxStyles = { 0x2, 0x1, 0x3, 0x3 | 0x10, 0x3 | 0x20 };
		internal static readonly uint[] Sorts = { 0, 0x100 };                  // CBS_SORT
		internal static readonly uint[] ComboCharCases = { 0, 0x2000, 0x4000 }; // CBS_UPPERCASE, CBS_LOWERCASE
	}

	/// <summary>The items of a combo box (Delphi's TComboBoxStrings): added and inserted in the combo box's window.</summary>
	[TUnitName("Borland.Vcl.StdCtrls")]
	internal class ComboBoxItemStrings : TCustomComboBoxStrings
	{
		private const uint CB_ADDSTRING = 0x0143;
		private const uint CB_INSERTSTRING = 0x014A;

		/// <summary>
		/// The string goes straight into the window, and the returned index is where the window
		/// placed it, which in a sorted combo need not be the end. A negative reply is raised as
		/// EOutOfResources.
		/// </summary>
		public override int Add(string S)
		{
			int Result = Messages.SendTextMessage(ComboBox.Handle, CB_ADDSTRING, 0, S);
			if (Result < 0)
				throw new EOutOfResources(Borland.Delphi.Units.System.LoadResString(typeof(Consts), Consts.SInsertLineError));
			return Result;
		}

		public override void Insert(int Index, string S)
		{
			// Inserts at the given index in the window, and a negative reply is raised as
			// EOutOfResources.
			if (Messages.SendTextMessage(ComboBox.Handle, CB_INSERTSTRING, Index, S) < 0)
				throw new EOutOfResources(Borland.Delphi.Units.System.LoadResString(typeof(Consts), Consts.SInsertLineError));
		}

		[ComVisible(false), CLSCompliant(false)]
		public class ComboBoxItemStringsFactory : TCustomComboBoxStrings.ComboBoxStringsFactory
		{
			/// <summary>
			/// Shared factory instance that GetItemsClass returns.
			/// </summary>
			public static ComboBoxItemStringsFactory StringsFactoryInstance = new ComboBoxItemStringsFactory();

			public ComboBoxItemStringsFactory()
			{
				FInstanceTypeHandle = typeof(ComboBoxItemStrings).TypeHandle;
				FClassParent = typeof(TCustomComboBoxStrings);
			}
		}
	}
}
