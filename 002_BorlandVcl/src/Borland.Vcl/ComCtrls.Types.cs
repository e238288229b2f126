// The ComCtrls unit's types that the first commit uses and does not declare.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl {

[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TLVNotifyEvent(object Sender, TListItem Item);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TLVDeletedEvent(object Sender, TListItem Item);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TLVOwnerDataEvent(object Sender, TListItem Item);
/// <summary>
/// In these events the ref parameters carry a value back to the caller, which reads it after the
/// handler returns, such as an edit permission, an edited caption, a compare result or a
/// default-draw flag.
/// </summary>
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TLVEditingEvent(object Sender, TListItem Item, ref bool AllowEdit);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TLVEditedEvent(object Sender, TListItem Item, ref string S);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TLVChangeEvent(object Sender, TListItem Item, TItemChange Change);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TLVChangingEvent(object Sender, TListItem Item, TItemChange Change, ref bool AllowChange);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TLVCompareEvent(object Sender, TListItem Item1, TListItem Item2, object Data, ref int Compare);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate int TLVCompareProc(TListItem Item1, TListItem Item2, object Data);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TLVSelectItemEvent(object Sender, TListItem Item, bool Selected);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TLVSubItemImageEvent(object Sender, TListItem Item, int SubItem, ref int ImageIndex);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TLVInfoTipEvent(object Sender, TListItem Item, ref string InfoTip);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TLVCreateItemClassEvent(TCustomListView Sender, ref TListItem.ListItemFactory ItemClass);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TLVDrawItemEvent(TCustomListView Sender, TListItem Item, TRect Rect, TOwnerDrawState State);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TLVCustomDrawEvent(TCustomListView Sender, TRect ARect, ref bool DefaultDraw);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TLVCustomDrawItemEvent(TCustomListView Sender, TListItem Item, TCustomDrawState State, ref bool DefaultDraw);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TLVCustomDrawSubItemEvent(TCustomListView Sender, TListItem Item, int SubItem, TCustomDrawState State, ref bool DefaultDraw);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TLVAdvancedCustomDrawEvent(TCustomListView Sender, TRect ARect, TCustomDrawStage Stage, ref bool DefaultDraw);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TLVAdvancedCustomDrawItemEvent(TCustomListView Sender, TListItem Item, TCustomDrawState State, TCustomDrawStage Stage, ref bool DefaultDraw);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TLVAdvancedCustomDrawSubItemEvent(TCustomListView Sender, TListItem Item, int SubItem, TCustomDrawState State, TCustomDrawStage Stage, ref bool DefaultDraw);

[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TTBButtonEvent(TToolBar ToolBar, TToolButton Button);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TTBNewButtonEvent(TToolBar Sender, int Index, ref TToolButton Button);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TTBCustomizeQueryEvent(TToolBar ToolBar, int Index, ref bool Allow);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TTBCustomDrawEvent(TToolBar Sender, TRect ARect, ref bool DefaultDraw);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TTBCustomDrawBtnEvent(TToolBar Sender, TToolButton Button, TCustomDrawState State, ref bool DefaultDraw);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TTBAdvancedCustomDrawEvent(TToolBar Sender, TRect ARect, TCustomDrawStage Stage, ref bool DefaultDraw);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TTBAdvancedCustomDrawBtnEvent(TToolBar Sender, TToolButton Button, TCustomDrawState State, TCustomDrawStage Stage, ref TTBCustomDrawFlags Flags, ref bool DefaultDraw);

[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TDrawPanelEvent(TStatusBar StatusBar, TStatusPanel Panel, TRect Rect);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TCustomDrawPanelEvent(TCustomStatusBar StatusBar, TStatusPanel Panel, TRect Rect);
[TUnitName("Borland.Vcl.ComCtrls")]
public delegate void TSBCreatePanelClassEvent(TCustomStatusBar Sender, ref TStatusPanel.StatusPanelFactory PanelClass);

// A column of a list view in report style.
[TUnitName("Borland.Vcl.ComCtrls")]
public class TListColumn : TCollectionItem
{
	internal TAlignment FAlignment;
	internal bool FAutoSize;
	internal string FCaption = "";
	internal TWidth FMaxWidth;
	internal TWidth FMinWidth;
	internal int FImageIndex = -1;
	internal TWidth FPrivateWidth;
	/// <summary>
	/// Defaults to 50. GetWidth reads the width back from the control when this is 0, and -1 and -2
	/// are the auto-size values described at WidthType.
	/// </summary>
	internal TWidth FWidth = (TWidth)50;
	/// <summary>
	/// The column's index at creation. GetWidth passes it as the column number when it asks the
	/// control for the width.
	/// </summary>
	internal int FOrderTag;

	public TListColumn(TCollection Collection) : base(Collection)
	{
		// Calling DoChange here means adding a column refreshes every column whenever any of them
		// auto-sizes.
		FOrderTag = Index;
		DoChange();
	}

	public override void Dispose()
	{
		TListColumns Columns = Collection as TListColumns;
		if (Columns != null && Columns.Owner().HandleAllocated())
			CommCtrl.ListView_DeleteColumn(Columns.Owner().Handle, Index);
		base.Dispose();
		if (Columns != null)
			Columns.UpdateCols();
	}

	// A change of an auto-sizing width (WidthType below 0) concerns all columns.
	internal void DoChange()
	{
		int I;
		for (I = 0; I < Collection.Count; I++)
			if ((int)((TListColumn)Collection[I]).WidthType <= -1)
				break;
		// With widths 50, -1 and 80 the loop stops at 1, which is not Count, so Changed(true)
		// updates all items. With no negative width the loop reaches Count and only this item
		// changes.
		Changed(I != Collection.Count);
	}

	internal TWidth GetWidth()
	{
		TCustomListView LOwner = ((TListColumns)Collection).Owner();
		bool IsStreaming = (TComponentHelper.get_ComponentState(LOwner)
			& (TComponentState.csReading | TComponentState.csWriting | TComponentState.csLoading)) != 0;
		// The width is read from the control when it is 0 and either the handle exists or the
		// owner is not streaming. It is also read for a fixed-width report column that is not -1
		// once the header exists. Reading Width can therefore overwrite the stored value that
		// WidthType returns.
		if (((int)FWidth == 0 && (LOwner.HandleAllocated() || !IsStreaming))
			|| (!FAutoSize && LOwner.HandleAllocated() && LOwner.ViewStyle == TViewStyle.vsReport
				&& (int)FWidth != -1 && LOwner.ValidHeaderHandle()))
			FWidth = (TWidth)CommCtrl.ListView_GetColumnWidth(LOwner.Handle, FOrderTag);
		return FWidth;
	}

	internal void SetWidth(TWidth Value)
	{
		if (FWidth != Value)
		{
			// Non-negative values are clamped to MinWidth..MaxWidth, where a MaxWidth of 0 means
			// no limit. With MinWidth 20 and MaxWidth 100, 10 becomes 20, 150 becomes 100, and -1
			// stays -1.
			if ((int)Value < (int)FMinWidth && (int)Value >= 0)
				Value = FMinWidth;
			else if ((int)FMaxWidth > 0 && (int)Value > (int)FMaxWidth)
				Value = FMaxWidth;
			FWidth = Value;
			DoChange();
		}
	}

	public TAlignment Alignment
	{
		get { return FAlignment; }
		set
		{
			// The setter ignores the first column, which keeps its alignment.
			if (FAlignment != value && Index != 0)
			{
				FAlignment = value;
				Changed(false);
				((TListColumns)Collection).Owner().Repaint();
			}
		}
	}

	public bool AutoSize
	{
		get { return FAutoSize; }
		set
		{
			if (FAutoSize != value)
			{
				FAutoSize = value;
				Changed(false);
			}
		}
	}

	public string Caption
	{
		get { return FCaption; }
		set
		{
			if (FCaption != value)
			{
				FCaption = value;
				Changed(false);
			}
		}
	}

	public TWidth MaxWidth
	{
		get { return FMaxWidth; }
		set
		{
			if (FMaxWidth != value)
			{
				FMaxWidth = value;
				Changed(false);
			}
		}
	}

	public TWidth MinWidth
	{
		get { return FMinWidth; }
		set
		{
			if (FMinWidth != value)
			{
				FMinWidth = value;
				Changed(false);
			}
		}
	}

	public TWidth Width
	{
		get { return GetWidth(); }
		set { SetWidth(value); }
	}

	// The width as set: LVSCW_AUTOSIZE (-1) and LVSCW_AUTOSIZE_USEHEADER (-2) ask the control to size the column.
	public TWidth WidthType
	{
		get { return FWidth; }
	}

	[ComVisible(false)]
	[CLSCompliant(false)]
	public partial class ListColumnFactory : TCollectionItem.ItemClassReference
	{
		public static ListColumnFactory Instance;

		public ListColumnFactory()
		{
			FInstanceTypeHandle = typeof(TListColumn).TypeHandle;
		}

		static ListColumnFactory()
		{
			Instance = new ListColumnFactory();
		}
	}
}

// A panel of a status bar.
[TUnitName("Borland.Vcl.ComCtrls")]
public class TStatusPanel : TCollectionItem
{
	internal string FText = "";
	// Set before the item joins its collection, whose update reads them.
	internal int FWidth = 50;
	internal TAlignment FAlignment;
	internal TStatusPanelBevel FBevel = TStatusPanelBevel.pbLowered;
	internal TBiDiMode FBiDiMode;
	internal bool FParentBiDiMode = true;
	internal TStatusPanelStyle FStyle;
	internal bool FUpdateNeeded;

	public TStatusPanel(TCollection Collection) : base(Collection)
	{
		// Runs once the panel is in its collection, so a new panel takes the status bar's
		// BiDiMode.
		ParentBiDiModeChanged();
	}

	public override void Assign(MarshalByRefObject Source)
	{
		TStatusPanel Panel = Source as TStatusPanel;
		if (Panel != null)
		{
			Text = Panel.Text;
			Width = Panel.Width;
			Alignment = Panel.Alignment;
			Bevel = Panel.Bevel;
			Style = Panel.Style;
		}
		else
			base.Assign(Source);
	}

	public void ParentBiDiModeChanged()
	{
		TStatusPanels Panels = Collection as TStatusPanels;
		if (FParentBiDiMode && Panels != null)
		{
			// The BiDiMode setter clears FParentBiDiMode, so it is set back to true afterwards.
			BiDiMode = Panels.FStatusBar.BiDiMode;
			FParentBiDiMode = true;
		}
	}

	public bool UseRightToLeftAlignment()
	{
		// Right-to-left alignment needs a Middle East locale and exactly bdRightToLeft.
		// Right-to-left reading needs the locale and any mode other than bdLeftToRight.
		return SysUtils.SysLocale.MiddleEast && FBiDiMode == TBiDiMode.bdRightToLeft;
	}

	public bool UseRightToLeftReading()
	{
		return SysUtils.SysLocale.MiddleEast && FBiDiMode != TBiDiMode.bdLeftToRight;
	}

	public TAlignment Alignment
	{
		get { return FAlignment; }
		set
		{
			if (FAlignment != value)
			{
				FAlignment = value;
				Changed(false);
			}
		}
	}

	public TStatusPanelBevel Bevel
	{
		get { return FBevel; }
		set
		{
			if (FBevel != value)
			{
				FBevel = value;
				Changed(false);
			}
		}
	}

	public TBiDiMode BiDiMode
	{
		get { return FBiDiMode; }
		set
		{
			if (FBiDiMode != value)
			{
				FBiDiMode = value;
				FParentBiDiMode = false;
				Changed(false);
			}
		}
	}

	public bool ParentBiDiMode
	{
		get { return FParentBiDiMode; }
		set
		{
			// Setting true takes the status bar's mode at once. Setting false keeps the current
			// mode.
			if (FParentBiDiMode != value)
			{
				FParentBiDiMode = value;
				ParentBiDiModeChanged();
			}
		}
	}

	public TStatusPanelStyle Style
	{
		get { return FStyle; }
		set
		{
			if (FStyle != value)
			{
				FStyle = value;
				Changed(false);
			}
		}
	}

	public string Text
	{
		get { return FText; }
		set
		{
			if (FText != value)
			{
				FText = value;
				Changed(false);
			}
		}
	}

	// A new width moves the panels after this one too.
	public int Width
	{
		get { return FWidth; }
		set
		{
			// There is no equality check, so assigning the same width still notifies the
			// collection.
			FWidth = value;
			Changed(true);
		}
	}

	[ComVisible(false)]
	[CLSCompliant(false)]
	public partial class StatusPanelFactory : TCollectionItem.ItemClassReference
	{
		public static StatusPanelFactory SingletonInstance;

		public StatusPanelFactory()
		{
			FInstanceTypeHandle = typeof(TStatusPanel).TypeHandle;
		}

		static StatusPanelFactory()
		{
			SingletonInstance = new StatusPanelFactory();
		}

		public virtual object CreateInstance(TCollection Collection)
		{
			return new TStatusPanel(Collection);
		}
	}
}

// An item of a TComboBoxEx: a TListControlItem with a selected and an overlay image and an indent.
[TUnitName("Borland.Vcl.ComCtrls")]
public class TComboExItem : TListControlItem
{
	internal int FSelectedImageIndex = -1;
	internal int FOverlayImageIndex = -1;
	internal int FIndent = -1;

	public TComboExItem(TCollection Collection) : base(Collection)
	{
	}

	public override void Assign(MarshalByRefObject Source)
	{
		// The base class copies the common TListControlItem fields first. The selected image,
		// overlay image and indent are copied only when the source is a TComboExItem.
		base.Assign(Source);
		TComboExItem Item = Source as TComboExItem;
		if (Item != null)
		{
			OverlayImageIndex = Item.OverlayImageIndex;
			SelectedImageIndex = Item.SelectedImageIndex;
			Indent = Item.Indent;
		}
	}

	public int Indent
	{
		get { return FIndent; }
		set
		{
			// These setters call Changed even when the value is the same.
			FIndent = value;
			Changed();
		}
	}

	public int OverlayImageIndex
	{
		get { return FOverlayImageIndex; }
		set
		{
			FOverlayImageIndex = value;
			Changed();
		}
	}

	public int SelectedImageIndex
	{
		get { return FSelectedImageIndex; }
		set
		{
			FSelectedImageIndex = value;
			Changed();
		}
	}

	[ComVisible(false)]
	[CLSCompliant(false)]
	public partial class ComboExItemFactory : TCollectionItem.ItemClassReference
	{
		// The class reference of TComboExItem.
		public static new ComboExItemFactory Instance;

		public ComboExItemFactory()
		{
			FInstanceTypeHandle = typeof(TComboExItem).TypeHandle;
		}

		static ComboExItemFactory()
		{
			Instance = new ComboExItemFactory();
		}
	}
}

[TUnitName("Borland.Vcl.ComCtrls")]
public class TListItemsEnumerator
{
	/// <summary>
	/// Starts at -1, before the first item.
	/// </summary>
	internal int FIndex;
	internal TListItems FListItems;

	public TListItemsEnumerator(TListItems AListItems)
	{
		FIndex = -1;
		FListItems = AListItems;
	}
}

[TUnitName("Borland.Vcl.ComCtrls")]
public class TToolBarEnumerator
{
	internal int FIndex;
	internal TToolBar FToolBar;

	public TToolBarEnumerator(TToolBar AToolBar)
	{
		FIndex = -1;
		FToolBar = AToolBar;
	}
}

// A toolbar button's states, in the order of the TBSTATE_ flags (ComCtrls.ButtonStates).
[TUnitName("Borland.Vcl.ComCtrls")]
public enum TToolButtonState { tbsChecked, tbsPressed, tbsEnabled, tbsHidden, tbsIndeterminate, tbsWrap, tbsEllipses, tbsMarked }

/// <summary>Joins a tool button to its action: the button follows the action's Checked (as Down) and ImageIndex.</summary>
[TUnitName("Borland.Vcl.ComCtrls")]
public class TToolButtonActionLink : TControlActionLink
{
	public TToolButtonActionLink(object AClient) : base(AClient)
	{
	}

	private TToolButton Client
	{
		get { return FClient as TToolButton; }
	}

	protected internal override bool IsCheckedLinked()
	{
		// Checked counts as linked only while the button's Down still equals the action's Checked.
		// TCustomAction.Checked calls SetChecked before storing its new value, so the comparison
		// uses the old state, and a button that was in step moves to the new Value.
		return base.IsCheckedLinked() && Client.Down == ((TCustomAction)Action).Checked;
	}

	protected internal override bool IsImageIndexLinked()
	{
		// The image is linked only while the button shows the action's current ImageIndex. A
		// button whose image was changed directly stops following the action.
		return base.IsImageIndexLinked() && Client.ImageIndex == ((TCustomAction)Action).ImageIndex;
	}

	protected internal override void SetChecked(bool Value)
	{
		if (IsCheckedLinked())
			Client.Down = Value;
	}

	protected internal override void SetImageIndex(int Value)
	{
		if (IsImageIndexLinked())
			Client.ImageIndex = Value;
	}

	[ComVisible(false)]
	[CLSCompliant(false)]
	public class ToolButtonActionLinkFactory : TControlActionLink.ActionLinkClassRef
	{
		public static new ToolButtonActionLinkFactory Instance; // the TToolButtonActionLink metaclass instance

		public ToolButtonActionLinkFactory()
		{
			FInstanceTypeHandle = typeof(TToolButtonActionLink).TypeHandle;
			FClassParent = TControlActionLink.ActionLinkClassRef.Instance;
		}

		static ToolButtonActionLinkFactory()
		{
			Instance = new ToolButtonActionLinkFactory();
		}

		public override object CreateInstance(object AClient)
		{
			return new TToolButtonActionLink(AClient);
		}
	}
}

/// <summary>Joins a list view to a list action: the action's items become the list view's items.</summary>
[TUnitName("Borland.Vcl.ComCtrls")]
public class TListViewActionLink : TListActionLink
{
	public TListViewActionLink(object AClient) : base(AClient)
	{
	}

	protected internal override void AddItem(TListControlItem AnItem)
	{
		// Only the caption, image index and data are carried over, through the three-argument
		// overload.
		AddItem(AnItem.Caption, AnItem.ImageIndex, AnItem.Data);
	}

	protected internal override void AddItem(string ACaption, int AImageIndex, object DataPtr)
	{
		// Each call appends a new item to the list view.
		TListItem ListItem = ((TCustomListView)FClient).Items.Add();
		ListItem.Caption = ACaption;
		ListItem.ImageIndex = AImageIndex;
		ListItem.Data = DataPtr;
	}

	protected internal override void SetImages(TCustomImageList Value)
	{
		((TCustomListView)FClient).SmallImages = Value;
	}

	[ComVisible(false)]
	[CLSCompliant(false)]
	public class ListViewActionLinkFactory : TWinControlActionLink.WinControlActionLinkFactory
	{
		public static ListViewActionLinkFactory Prototype;

		public ListViewActionLinkFactory()
		{
			FInstanceTypeHandle = typeof(TListViewActionLink).TypeHandle;
			FClassParent = TWinControlActionLink.WinControlActionLinkFactory.DefaultInstance;
		}

		static ListViewActionLinkFactory()
		{
			Prototype = new ListViewActionLinkFactory();
		}

		public override object CreateInstance(object AClient)
		{
			return new TListViewActionLink(AClient);
		}
	}
}

/// <summary>Joins an extended combo box to a list action: the action's items become the combo box's items.</summary>
[TUnitName("Borland.Vcl.ComCtrls")]
public class TComboBoxExActionLink : TListActionLink
{
	public TComboBoxExActionLink(object AClient) : base(AClient)
	{
	}

	protected internal override void AddItem(TListControlItem AnItem)
	{
		TComboExItem Item = ((TCustomComboBoxEx)FClient).ItemsEx.Add();
		// An empty item is added and then filled by Assign, which also copies the selected image,
		// overlay and indent when the source is a TComboExItem.
		Item.Assign(AnItem);
	}

	protected internal override void AddItem(string ACaption, int AImageIndex, object DataPtr)
	{
		((TCustomComboBoxEx)FClient).ItemsEx.AddItem(ACaption, AImageIndex, AImageIndex, -1, 0, DataPtr);
	}

	protected internal override void SetImages(TCustomImageList Value)
	{
		((TCustomComboBoxEx)FClient).Images = Value;
	}

	[ComVisible(false)]
	[CLSCompliant(false)]
	public class ComboBoxExActionLinkFactory : TWinControlActionLink.WinControlActionLinkFactory
	{
		public static new ComboBoxExActionLinkFactory Instance; // the TComboBoxExActionLink metaclass instance

		public ComboBoxExActionLinkFactory()
		{
			FInstanceTypeHandle = typeof(TComboBoxExActionLink).TypeHandle;
			FClassParent = TWinControlActionLink.WinControlActionLinkFactory.DefaultInstance;
		}

		static ComboBoxExActionLinkFactory()
		{
			Instance = new ComboBoxExActionLinkFactory();
		}

		public override object CreateInstance(object AClient)
		{
			return new TComboBoxExActionLink(AClient);
		}
	}
}

/// <summary>The strings of an extended combo box (Delphi's TComboBoxExStrings): each string is the caption of one of its
/// ItemsEx, each object that item's Data.</summary>
[TUnitName("Borland.Vcl.ComCtrls")]
public class TComboBoxExStrings : TCustomComboBoxStrings
{
	internal TComboExItems FItems;

	public TComboBoxExStrings(TCustomComboBoxEx Owner)
	{
		// These strings create their own TComboExItems through the items factory, passing the
		// combo box and the TComboExItem class reference.
		FItems = TComboExItems.ComboExItemsClassFactory.Instance.CreateInstance(Owner, TComboExItem.ComboExItemFactory.Instance) as TComboExItems;
	}

	public override int Count
	{
		get { return FItems.Count; }
	}

	public override string get_Strings(int Index)
	{
		return FItems[Index].Caption;
	}

	public override void set_Strings(int Index, string S)
	{
		FItems[Index].Caption = S;
	}

	public override object get_Objects(int Index)
	{
		return FItems[Index].Data;
	}

	public override void set_Objects(int Index, object AObject)
	{
		FItems[Index].Data = AObject;
	}

	public override int Add(string S)
	{
		// The count before adding is the new item's position at the end: with 3 items, Add returns
		// 3.
		int Result = FItems.Count;
		FItems.AddItem(S, -1, -1, -1, 0, null);
		return Result;
	}

	public override int AddObject(string S, object AObject)
	{
		int Result = FItems.Count;
		FItems.AddItem(S, -1, -1, -1, 0, AObject);
		return Result;
	}

	public override void Insert(int Index, string S)
	{
		// Creates an item at Index and sets only its caption.
		FItems.Insert(Index).Caption = S;
	}

	public override void Delete(int Index)
	{
		FItems.Delete(Index);
	}

	public override void Clear()
	{
		FItems.Clear();
	}

	public override void Exchange(int Index1, int Index2)
	{
		// One update covers both moves. With A B C D and indexes 1 and 3, D moves to 1 giving A D
		// B C, then the saved B moves to 3 giving A D C B.
		FItems.BeginUpdate();
		try
		{
			TComboExItem Item = FItems[Index1];
			FItems[Index2].Index = Index1;
			Item.Index = Index2;
		}
		finally
		{
			FItems.EndUpdate();
		}
	}

	public override void Move(int CurIndex, int NewIndex)
	{
		// Setting the item's Index moves it, and the items in between shift by one.
		FItems[CurIndex].Index = NewIndex;
	}

	public override int IndexOf(string S)
	{
		// Returns the first caption that matches with a case-insensitive, current-culture
		// comparison, or -1 when none does.
		for (int I = 0; I < FItems.Count; I++)
			if (string.Compare(FItems[I].Caption, S, StringComparison.CurrentCultureIgnoreCase) == 0)
				return I;
		return -1;
	}

	protected override void SetUpdateState(bool Updating)
	{
		// BeginUpdate and EndUpdate on the strings are forwarded to the item collection.
		if (Updating)
			FItems.BeginUpdate();
		else
			FItems.EndUpdate();
	}

	[ComVisible(false)]
	[CLSCompliant(false)]
	public class ComboBoxExStringsFactory : TCustomComboBoxStrings.ComboBoxStringsFactory
	{
		public static ComboBoxExStringsFactory Instance; // the TComboBoxExStrings metaclass instance

		public ComboBoxExStringsFactory()
		{
			FInstanceTypeHandle = typeof(TComboBoxExStrings).TypeHandle;
			FClassParent = typeof(TCustomComboBoxStrings);
		}

		static ComboBoxExStringsFactory()
		{
			Instance = new ComboBoxExStringsFactory();
		}
	}
}
}
