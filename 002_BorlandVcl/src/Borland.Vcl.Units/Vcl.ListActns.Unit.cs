// The ListActns unit's functions, which the first commit uses and does not declare.
using System;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
	[TUnitName("Borland.Vcl.ListActns")]
	public sealed class ListActns
	{
		// The order TListControlItems.Sort puts two items in: the list's own comparison (OnCompare, or by caption).
		public static int ListItemsCompare(TListControlItems List, int Index1, int Index2)
		{
			// Both indexes must be positions in List. The result is CompareItems' result,
			// unchanged.
			return List.CompareItems(List[Index1], List[Index2]);
		}
	}
}
