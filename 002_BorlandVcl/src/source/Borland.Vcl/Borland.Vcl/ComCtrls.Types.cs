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
	internal TWidth FWidth = (TWidth)50;
	internal int FOrderTag;

	public TListColumn(TCollection Collection) : base(Collection)
	{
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
		Changed(I != Collection.Count);
	}

	internal TWidth GetWidth()
	{
		TCustomListView LOwner = ((TListColumns)Collection).Owner();
		bool IsStreaming = (TComponentHelper.get_ComponentState(LOwner)
			& (TComponentState.csReading | TComponentState.csWriting | TComponentState.csLoading)) != 0;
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
			BiDiMode = Panels.FStatusBar.BiDiMode;
			FParentBiDiMode = true;
		}
	}

	public bool UseRightToLeftAlignment()
	{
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
		// The class reference of TComboExItem (its name in the first commit is obfuscated).
		public static ComboExItemFactory ark;

		public ComboExItemFactory()
		{
			FInstanceTypeHandle = typeof(TComboExItem).TypeHandle;
		}

		static ComboExItemFactory()
		{
			ark = new ComboExItemFactory();
		}
	}
}

[TUnitName("Borland.Vcl.ComCtrls")]
public class TListItemsEnumerator
{
	internal int FIndex;
	internal TListItems FListItems;

	public TListItemsEnumerator(TListItems AListItems)
	{
		FIndex = -1;
		FListItems = AListItems;
	}

	public bool MoveNext()
	{
		bool Result = FIndex < FListItems.Count - 1;
		if (Result)
			FIndex++;
		return Result;
	}

	public TListItem Current
	{
		get { return FListItems[FIndex]; }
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

	public bool MoveNext()
	{
		bool Result = FIndex < FToolBar.ButtonCount - 1;
		if (Result)
			FIndex++;
		return Result;
	}

	public TToolButton Current
	{
		get { return FToolBar[FIndex]; }
	}
}
}
