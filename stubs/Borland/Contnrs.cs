// Replaces the Delphi for .NET runtime unit Contnrs (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. Only what the first commit uses: TOrderedList (cast to, pushed and popped)
// and TStack, from which the Menus unit's TMenuItemStack descends.
using System;

namespace Borland.Vcl
{
	// A list that items are pushed onto and popped from; the descendant decides at which end an item goes.
	public abstract class TOrderedList
	{
		private TList FList = new TList();

		protected TList List { get { return FList; } }

		protected abstract void PushItem(object AItem);

		protected virtual object PopItem()
		{
			object Result = PeekItem();
			FList.Delete(FList.Count - 1);
			return Result;
		}

		protected virtual object PeekItem() { return FList.get_Items(FList.Count - 1); }

		public object Push(object AItem)
		{
			PushItem(AItem);
			return AItem;
		}

		public object Pop() { return PopItem(); }
	}

	// Last in, first out.
	public class TStack : TOrderedList
	{
		protected override void PushItem(object AItem) { List.Add(AItem); }
	}
}

namespace Borland.Vcl.Units
{
	// The unit has no routines the first commit calls; callers name it only to run its initialization.
	public static class Contnrs
	{
	}
}
