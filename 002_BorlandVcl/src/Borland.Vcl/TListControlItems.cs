/*
 * Keeps a collection of list-control items that can be sorted by caption or by a comparison the
 * caller supplies. Sorting is an in-place quicksort that moves items by rewriting their Index. It
 * happens only while SortType is not stNone: changing SortType to a sorting value sorts at once,
 * and otherwise Sort and CustomSort do nothing. CompareItems uses the single OnCompare handler
 * when one is set and otherwise compares captions, with or without case. Items created through Add
 * get a link back to this collection.
 */
namespace Borland.Vcl
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Borland.Delphi;

	public partial class TListControlItems : TOwnedCollection
	{
		internal bool FCaseSensitive;
		internal TListItemsSortType FSortType;
		internal TListCompareEvent FOnCompare;

		/// <summary>
		/// Swaps two items by exchanging their Index values rather than the slot contents, so the
		/// collection reorders itself through the Index setter.
		/// </summary>
		internal void ExchangeItems( int Index1, int Index2 )
		{
			TListControlItem Item1 = this[Index1];
			TListControlItem Item2 = this[Index2];
			int Temp1 = this[Index1].Index;
			int Temp2 = this[Index2].Index;
			Item1.Index = Temp2;
			Item2.Index = Temp1;
		}
		
		internal TListControlItem GetListItem( [In] int Index )
		{
			TListControlItem __result = GetItem(Index) as TListControlItem;
			return __result;
		}
		
		/// <summary>
		/// This is a Hoare-style quicksort on positions L..R, with the pivot tracked as a position
		/// P. For example, with L = 0 and R = 4, the pivot starts at 2. The left part is sorted by
		/// recursion, and the right part by looping again with L = I, so recursion only goes down
		/// one side.
		/// </summary>
		internal void QuickSort( int L, int R, TListItemsCompare SCompare )
		{
			
			int I;
			do
			{
				I = L;
				int J = R;
				int P = (L + R) >> 1;
				
				do
				{
					for (; SCompare(this, I, P) < 0; I = I + 1)
					{
					}
					
					for (; SCompare(this, J, P) > 0; J = J - 1)
					{
					}
					if(I <= J)
					{
						ExchangeItems( I, J );
						// If the pivot item was one of the two swapped, its position changed, so P
						// follows it to its new slot.
						if(P == I)
						{
							P = J;
						}
						else
							if(P == J)
							{
								P = I;
							}
						I = I + 1;
						J = J - 1;
					}
				
				} while(!(I > J));
				if(L < J)
				{
					QuickSort(L, J, SCompare);
				}
				L = I;
			} while(!(I >= R));
		}
		
		internal void SetSortType( [In] TListItemsSortType Value )
		{
			if(Value != FSortType)
			{
				FSortType = Value;
				// Switching back to stNone leaves the current order as it is.
				if(Value != TListItemsSortType.stNone)
				{
					CustomSort(Units.ListActns.ListItemsCompare);
				}
			}
		}
		
		protected internal virtual int CompareItems( TListControlItem I1, TListControlItem I2 )
		{
			int __result;
			// An assigned OnCompare handler replaces the caption comparison, and CaseSensitive is
			// then ignored.
			if(get_OnCompare() != null)
			{
				__result = get_OnCompare()(this, I1, I2);
			}
			else
				if(CaseSensitive)
				{
					__result = Units.SysUtils.WideCompareStr(I1.Caption, I2.Caption);
				}
				else
				{
					__result = Units.SysUtils.WideCompareText(I1.Caption, I2.Caption);
				}
			return __result;
		}
		
		protected internal override void Update( TCollectionItem Item )
		{
			base.Update(Item);
		}
		
		public TListControlItems( MarshalByRefObject AOwner, [TAliasType( typeof(TCollectionItem.ItemClassReference) )] TCollectionItem.ItemClassReference ItemClass ) : base(AOwner, ItemClass)
		{
			FCaseSensitive = false;
			FSortType = TListItemsSortType.stNone;
		}
		
		public TListControlItem Add()
		{
			TListControlItem __result;
			__result = base.Add() as TListControlItem;
			// Links the new item back to this collection.
			__result.FListControlItems = this;
			return __result;
		}
		
		public void Sort()
		{
			CustomSort(Units.ListActns.ListItemsCompare);
		}
		
		public void CustomSort( TListItemsCompare Compare )
		{
			if(FSortType != TListItemsSortType.stNone)
				
				{
					// Lists of zero or one item are already in order and are skipped. Without this
					// check they would call QuickSort with R = -1 or 0.
					if(Count > 1)
						
						{
							QuickSort(0, Count - 1, Compare);
						}
				}
		}
		
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[System.ComponentModel.BrowsableAttribute(false)]
		public TListControlItem this[ [In] int Index] 
		{
			get
			{
				TListControlItem __result = GetListItem(Index);
				return __result;
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool CaseSensitive
		{
			get
			{
				bool __result = FCaseSensitive;
				return __result;
			}
			set
			{
				FCaseSensitive = value;
			}
			
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public TListItemsSortType SortType
		{
			get
			{
				TListItemsSortType __result = FSortType;
				return __result;
			}
			set
			{
				SetSortType( value );
			}
			
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TListCompareEvent get_OnCompare()
		{
			TListCompareEvent __result = FOnCompare;
			return __result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnCompare( TListCompareEvent Value )
		{
			FOnCompare = Value;
		}
		
		/// <summary>
		/// Holds at most one handler: add replaces any existing one, and remove clears it only when
		/// the given handler is the current one.
		/// </summary>
		public event TListCompareEvent OnCompare
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnCompare( value );
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if(object.Equals(get_OnCompare(), value))
				{
					set_OnCompare( null );
				}
			}
			
		}
		static
		TListControlItems()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ListActns).TypeHandle);
		}
		
		[CLSCompliant(false), ComVisible(false)]
		public partial class ListControlItemsClass : TOwnedCollection.OwnedCollectionClass
		{
			public static new ListControlItemsClass Instance; // the TListControlItems metaclass instance

			public ListControlItemsClass() : base()
			{
				FInstanceTypeHandle = typeof( TListControlItems ).TypeHandle;
				// Chains this class reference to the owned-collection class reference as its
				// parent, matching the type's inheritance.
				FClassParent = TOwnedCollection.OwnedCollectionClass.Instance;
			}
			
			static ListControlItemsClass()
			{
				Instance = new TListControlItems.ListControlItemsClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TListControlItems).TypeHandle);
			}
			
			public override object CreateInstance( MarshalByRefObject AOwner, [TAliasType( typeof(TCollectionItem.ItemClassReference) )] TCollectionItem.ItemClassReference ItemClass )
			{
				object __result;
				__result = new TListControlItems( AOwner, ItemClass );
				return __result;

			}
		}
		
	}
}
