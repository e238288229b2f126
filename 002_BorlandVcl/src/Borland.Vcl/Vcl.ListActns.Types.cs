// The ListActns unit's types that the first commit uses and does not declare.
using System;
using Borland.Delphi;

namespace Borland.Vcl {

[TUnitName("Borland.Vcl.ListActns")]
public delegate void TItemSelectedEvent(TCustomListAction Sender, TControl Control);

[TUnitName("Borland.Vcl.ListActns")]
public delegate int TListItemsCompare(TListControlItems List, int Index1, int Index2);

[TUnitName("Borland.Vcl.ListActns")]
public delegate int TListCompareEvent(TListControlItems List, TListControlItem Item1, TListControlItem Item2);

/// <summary>A list action whose items are not kept: OnGetItem gives each one when a control asks for it.</summary>
[TUnitName("Borland.Vcl.ListActns")]
public class TVirtualListAction : TCustomListAction
{
	internal TGetVirtualItemEvent FOnGetItem;

	public TVirtualListAction(System.ComponentModel.Component AOwner) : base(AOwner)
	{
	}

	// The item of that index, as OnGetItem gives it; false when there is no OnGetItem.
	protected internal virtual bool GetItem(int Index, ref string Value, ref int ImageIndex, ref object Data)
	{
		// The result says only that a handler exists, not that it filled in anything.
		bool Result = FOnGetItem != null;
		if (Result)
			FOnGetItem(this, Index, ref Value, ref ImageIndex, ref Data);
		return Result;
	}

	protected internal override string GetString(int Index)
	{
		// Without OnGetItem this initial value is returned. The image index and data the handler
		// gives are dropped.
		string Result = "";
		int ImageIndex = -1;
		object Data = null;
		if (FOnGetItem != null)
			FOnGetItem(this, Index, ref Result, ref ImageIndex, ref Data);
		return Result;
	}
}
}
