/*
 * Mirrors a static list action's items into the controls linked to that action. When an item is
 * added, deleted or updated and the action is active, each client link whose control is a
 * TCustomComboBoxEx or TCustomListView gets a matching add, delete or copy of Caption, ImageIndex
 * and Data. Other client types are passed over. Deletes and updates address client items by the
 * source item's Index, so each client must hold its items in the same order as this collection.
 */
namespace Borland.Vcl
{
	using System;
	using System.ComponentModel.Design;
	using System.Runtime.InteropServices;
	using Borland.Delphi;

	public partial class TStaticListItems : TListControlItems
	{
		internal TCustomStaticListAction FStaticListAction;

		protected override void Notify( TCollectionItem Item, TCollectionNotification Action )
		{
			switch (Action)
				
				{
					// New client items are appended to each client's list with the source item's
					// Caption, ImageIndex and Data.
					case TCollectionNotification.cnAdded:
						if(FStaticListAction != null && FStaticListAction.Active)
							
							{
								for (int I = 0; I <= (FStaticListAction.Clients.Count - 1); ++I)
								{
									TListActionLink ItemLink = FStaticListAction.Clients.get_Items(I) as TListActionLink;
									if(ItemLink.FClient is TCustomComboBoxEx)
									{
										Borland.Vcl.TCustomComboBoxEx ALink = (Borland.Vcl.TCustomComboBoxEx)ItemLink.FClient;
										TComboExItem NewItem = ALink.ItemsEx.Add();
										NewItem.Caption = ((TListControlItem)Item).Caption;
										NewItem.ImageIndex = ((TListControlItem)Item).ImageIndex;
										NewItem.Data = ((TListControlItem)Item).Data;
									}
									else
										if(ItemLink.FClient is TCustomListView)
										{
											TListItem NewItem = ((TCustomListView)ItemLink.FClient).Items.Add();
											NewItem.Caption = ((TListControlItem)Item).Caption;
											NewItem.ImageIndex = ((TListControlItem)Item).ImageIndex;
											NewItem.Data = ((TListControlItem)Item).Data;
										}
								}
							}
						break;
					
					// Item.Index is the position deleted from each client, so client order must
					// match the collection's order.
					case TCollectionNotification.cnDeleting:
						if(FStaticListAction != null && FStaticListAction.Active)
							
							{
								for (int I = 0; I <= (FStaticListAction.Clients.Count - 1); ++I)
								{
									TListActionLink ItemLink = FStaticListAction.Clients.get_Items(I) as TListActionLink;
									if(ItemLink.FClient is TCustomComboBoxEx)
									{
										((Borland.Vcl.TCustomComboBoxEx)ItemLink.FClient).Items.Delete(Item.Index);
									}
									else
										if(ItemLink.FClient is TCustomListView)
										{
											((TCustomListView)ItemLink.FClient).Items.Delete(Item.Index);
										}
								}
							}
						break;
				}
		}
		
		protected internal override void Update( TCollectionItem Item )
		{
			base.Update(Item);
			// Nothing is copied while the action is loading or when no single item is given, so
			// only the change of one named item reaches the clients.
			if(FStaticListAction != null && Item != null && FStaticListAction.Active && !FStaticListAction.Loading)
				
				{
					for (int I = 0; I <= (FStaticListAction.Clients.Count - 1); ++I)
					{
						TListActionLink ItemLink = FStaticListAction.Clients.get_Items(I) as TListActionLink;
						if(ItemLink.FClient is TCustomComboBoxEx)
						{
							// The client item at the same index receives the source item's current
							// values.
							TListControlItem ClientItem = ((Borland.Vcl.TCustomComboBoxEx)ItemLink.FClient).ItemsEx[Item.Index];
							ClientItem.Caption = ((TListControlItem)Item).Caption;
							ClientItem.ImageIndex = ((TListControlItem)Item).ImageIndex;
							ClientItem.Data = ((TListControlItem)Item).Data;
						}
						else
							if(ItemLink.FClient is TCustomListView)
							{
								TListItem ClientItem = ((TCustomListView)ItemLink.FClient).Items[Item.Index];
								ClientItem.Caption = ((TListControlItem)Item).Caption;
								ClientItem.ImageIndex = ((TListControlItem)Item).ImageIndex;
								ClientItem.Data = ((TListControlItem)Item).Data;
							}
					}
				}
		}
		static
		TStaticListItems()
		{
			// Makes sure the ListActns unit's static initialisation has run first.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ListActns).TypeHandle);
		}
		
		public TStaticListItems( MarshalByRefObject AOwner, [TAliasType( typeof(TCollectionItem.ItemClassReference) )] TCollectionItem.ItemClassReference ItemClass ) : base(AOwner, ItemClass)
		{
		}
		
		[CLSCompliant(false), ComVisible(false)]
		public partial class StaticListItemsClass : TListControlItems.ListControlItemsClass
		{
			public static new StaticListItemsClass Instance; // the TStaticListItems metaclass instance

			public StaticListItemsClass() : base()
			{
				FInstanceTypeHandle = typeof( TStaticListItems ).TypeHandle;
				// The parent class reference is the TListControlItems one, matching the type's
				// inheritance.
				FClassParent = TListControlItems.ListControlItemsClass.Instance;
			}
			
			static StaticListItemsClass()
			{
				Instance = new TStaticListItems.StaticListItemsClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStaticListItems).TypeHandle);
			}
			
			public override object CreateInstance( MarshalByRefObject AOwner, [TAliasType( typeof(TCollectionItem.ItemClassReference) )] TCollectionItem.ItemClassReference ItemClass )
			{
				object __result;
				__result = new TStaticListItems( AOwner, ItemClass );
				return __result;

			}
		}
		
	}
}
