/*
 * Wraps the rows, columns and work areas of a Win32 list-view control so that Delphi-style code
 * can read and change them. A TListItem stores its caption, data, image indices and indent in
 * fields and pushes each change to the control through CommCtrl calls, unless the view is in
 * OwnerData mode. Its selection, focus, cut and position state are read from and written to the
 * control on every access. Each item finds its row by asking its owning TListItems for its
 * position, and every item is registered in the owner's hash table from construction until
 * Dispose. TListColumns rebuilds the control's columns from the collection, TWorkAreas sends its
 * rectangles to the control as a whole, and StringListWrapper holds the sub-item texts alongside
 * one image index per sub-item.
 */
namespace Borland.Vcl
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	using Borland.Vcl.Units;

	[TUnitName("Borland.Vcl.ComCtrls")]
	public partial class TListItem : MarshalByRefObject, IDisposable, IPersistent
	{
		internal bool FProcessedDeleting;
		internal bool Disposed_;
		internal string FCaption;
		internal bool FChecked;
		internal bool FDeleting;
		/// <summary>
		/// Defaults to 0, while the overlay and state indices start at -1 in the constructor.
		/// </summary>
		internal int FImageIndex;
		internal int FIndent;
		/// <summary>
		/// Row number used only when the list view is in OwnerData mode; otherwise GetIndex
		/// searches the owner's list.
		/// </summary>
		internal int FIndex;
		internal int FOverlayIndex;
		internal TListItems FOwner;
		internal int FStateIndex;
		internal TStrings FSubItems;
		internal object FData;

		/// <summary>
		/// Reads the live check state from the control when it has a handle and is not in OwnerData
		/// mode, and otherwise falls back to the cached FChecked. A check state of 1 or more counts
		/// as checked.
		/// </summary>
		internal bool GetChecked()
		{
			bool result;
			TCustomListView Control = Owner.Owner;
			if ((Control.OwnerData == false) &&
				Control.HandleAllocated())
			{
				result = CommCtrl.ListView_GetCheckState(Control.Handle, Index) >= 1;
			}
			else
			{
				result = FChecked;
			}

			return result;
		}

		[return: HWND]
		internal uint GetHandle()
		{
			// Items have no window of their own, so every CommCtrl call made for an item goes to
			// the list view's handle.
			var result = ListView.Handle;
			return result;
		}

		/// <summary>
		/// Outside OwnerData mode the row is found by searching the owner's list, so each read of
		/// Index costs one search. The methods below that read Index several times repeat that
		/// search each time.
		/// </summary>
		internal int GetIndex()
		{
			int result;
			if (Owner.Owner.OwnerData == false)
			{
				result = Owner.IndexOf(this);
			}
			else
			{
				result = FIndex;
			}

			return result;
		}

		internal TCustomListView GetListView()
		{
			var result = Owner.Owner;
			return result;
		}

		internal int GetLeft()
		{
			var result = GetPosition().X;
			return result;
		}

		/// <summary>
		/// Maps the state number to one item-state bit: 0 to 4, 1 to 8, 2 to 1, 3 to 2 and 4 to 32.
		/// It then reports whether the control has that bit set. Any other number gives a mask of
		/// 0, so the result is false. For example, Selected reads state 3, so it tests bit 2.
		/// </summary>
		internal bool GetState(int Index)
		{
			int I;
			bool result;
			switch (Index)
			{
				case 0:
					I = 4;
					break;
				case 1:
					I = 8;
					break;
				case 2:
					I = 1;
					break;
				case 3:
					I = 2;
					break;
				case 4:
					I = 32;
					break;
				default:
					I = 0;
					break;
			}

			result = (CommCtrl.ListView_GetItemState(Handle, this.Index, I) & I) != 0;
			return result;
		}

		internal int GetTop()
		{
			var result = GetPosition().Y;
			return result;
		}

		/// <summary>
		/// Compares the values of an item's <see cref="ListView.TListItem.Caption">Caption</see> and
		/// <see cref="ListView.TListItem.Data">Data</see> properties.
		/// </summary>
		/// <param name="Item">
		/// A reference to the item being compared with this item.
		/// </param>
		/// <returns>
		/// True if the items have equal <c>Caption</c> and <c>Data</c> fields; otherwise false.
		/// </returns>
		internal bool IsEqual(TListItem Item)
		{
			bool result;
			// Captions are compared ordinally, so case and culture matter. Data is compared with
			// object.Equals, which treats two nulls as equal.
			if ((string.Compare(Caption, Item.Caption, StringComparison.Ordinal) != 0) ||
				!object.Equals(Data, Item.Data))
			{
				result = false;
			}
			else
			{
				result = true;
			}

			return result;
		}

		internal void SetChecked(bool Value)
		{
			// Compares against the Checked property, which may come from the control, so the cache
			// is updated even if it had drifted from the control.
			if (Value != Checked)
			{
				FChecked = Value;
				TCustomListView Control = Owner.Owner;
				if ((Control.OwnerData == false) &&
					Control.HandleAllocated())
				{
					CommCtrl.ListView_SetCheckState(Control.Handle, Index, Value);
				}
			}
		}

		internal void SetCaption(string Value)
		{
			// Instead of storing a copy of the text in the control, it sets the item text to the
			// -1 callback value. The control then asks for the caption again when it draws.
			if (string.Compare(Value, Caption, StringComparison.Ordinal) != 0)
			{
				FCaption = Value;
				if (Owner.Owner.OwnerData == false)
				{
					CommCtrl.ListView_SetItemText(Handle, Index, 0, new IntPtr(-1));
				}

				// When column 0 sizes itself from its content (a negative WidthType), a new
				// caption can change that width, so the columns are recalculated.
				if (ListView.ColumnsShowing() &&
					(ListView.Columns.Count > 0) &&
					(ListView[0].WidthType < 0))
				{
					ListView.UpdateColumns();
				}

				var ST = ListView.SortType;
				// Caption-based sort types (stText through stBoth) re-sort the whole list after
				// every caption change; SetData does the same for stData and stBoth.
				if ((ST >= TSortType.stText) &&
					(ST <= TSortType.stBoth))
				{
					ListView.AlphaSort();
				}
			}
		}

		internal void SetData(object Value)
		{
			if (!object.Equals(Value, Data))
			{
				FData = Value;
				var ST = ListView.SortType;
				if ((ST == TSortType.stData) ||
					(ST == TSortType.stBoth))
				{
					ListView.AlphaSort();
				}
			}
		}

		/// <summary>
		/// The number selects which image to change: 0 for the main image, 1 for the overlay and 2
		/// for the state image. Any other value changes nothing and causes no redraw.
		/// </summary>
		internal void SetImage(int Index, [TImageIndex] int Value)
		{
			tagLVITEM LI = default(tagLVITEM);
			bool Updated = false;
			switch (Index)
			{
				case 0:
					if (Value != FImageIndex)
					{
						Updated = true;
						FImageIndex = Value;
						if (Owner.Owner.OwnerData == false)
						{
							// Sets only the image field, to -1, which makes the control ask for
							// the image when it needs it. The index itself is kept in FImageIndex.
							LI.mask = 2U;
							LI.iImage = -1;
							LI.iItem = this.Index;
							LI.iSubItem = 0;
							CommCtrl.ListView_SetItem(Handle, LI);
						}
					}

					break;
				case 1:
					if (Value != FOverlayIndex)
					{
						Updated = true;
						FOverlayIndex = Value;
						if (Owner.Owner.OwnerData == false)
						{
							const uint OverlayMask = 3840U;
							// Overlay images in the control are numbered from 1, with 0 meaning
							// none, hence the +1: an OverlayIndex of -1 clears the overlay and 0
							// selects overlay 1. Only the bits in OverlayMask are touched.
							CommCtrl.ListView_SetItemState(Handle, this.Index, (uint)CommCtrl.IndexToOverlayMask(OverlayIndex + 1), OverlayMask);
						}
					}

					break;
				case 2:
					if (Value != FStateIndex)
					{
						Updated = true;
						FStateIndex = Value;
						// FStateIndex has already stored -1, but with checkboxes the value sent
						// becomes 0. As a result, the control is given state image 1 rather than
						// no state image at all.
						if (Owner.Owner.Checkboxes && (Value == -1))
						{
							Value = 0;
						}

						if (Owner.Owner.OwnerData == false)
						{
							const uint StateMask = 61440U;
							CommCtrl.ListView_SetItemState(Handle, this.Index, (uint)CommCtrl.IndexToStateImageMask(Value + 1), StateMask);
						}
					}

					break;
			}

			// A single redraw of this row covers any of the three image changes.
			if (Updated && (Owner.Owner.OwnerData == false))
			{
				ListView.UpdateItems(this.Index, this.Index);
			}
		}

		internal void SetIndent(int Value)
		{
			tagLVITEM LI = default(tagLVITEM);
			if (FIndent != Value)
			{
				FIndent = Value;
				if (Owner.Owner.OwnerData == false)
				{
					// Sets only the indent field of the item (mask 16) and then redraws the row.
					LI.mask = 16U;
					LI.iIndent = Value;
					LI.iItem = Index;
					LI.iSubItem = 0;
					CommCtrl.ListView_SetItem(Handle, LI);
					ListView.UpdateItems(Index, Index);
				}
			}
		}

		internal void SetLeft(int Value)
		{
			// Keeps the current vertical position by reading Top back from the control. SetTop
			// does the same with Left.
			SetPosition(Types.Point(Value, Top));
		}

		/// <summary>
		/// Changes the selection state for an item, indicating whether the item
		/// has the focus, is selected, or is dragging.
		/// </summary>
		/// <param name="Index">
		/// Specifies the state to be changed. Contains one of the following values:
		/// <para>Value - Description
		/// </para>
		/// <para>0 - Specifies the item's cut-and-paste state.
		/// If <c>True</c>, the item appears dimmed.
		/// </para>
		/// <para>1 - Specifies whether the item is highlighted as the target of a
		/// drag-and-drop operation. If <c>True</c>, the item is highlighted.
		/// </para>
		/// <para>2 - Specifies whether the item has focus. If <c>True</c>, the
		/// item appears with a focus rectangle in the list view.
		/// </para>
		/// <para>3 - Specifies whether the item is selected. If <c>True</c>, the
		/// item appears highlighted in the list view.
		/// </para>
		/// <para>4 - Specifies whether the item is checked, if specified by the view style
		/// for the control to support check marks.
		/// </para>
		/// </param>
		/// <param name="State">
		/// Specifies the flags to set for the given state.
		/// </param>
		internal void SetState(int Index, bool State)
		{
			// Uses the same mapping from state number to bit as GetState.
			int I;
			switch (Index)
			{
				case 0:
					I = 4;
					break;
				case 1:
					I = 8;
					break;
				case 2:
					I = 1;
					break;
				case 3:
					I = 2;
					break;
				case 4:
					I = 32;
					break;
				default:
					I = 0;
					break;
			}

			int F;
			// The mask always names the bit, and the value either repeats it or is 0. For example,
			// Focused = false on state 2 sends value 0 with mask 1, which clears only the focus
			// bit.
			if (State)
			{
				F = I;
			}
			else
			{
				F = 0;
			}

			CommCtrl.ListView_SetItemState(Handle, this.Index, (uint)F, (uint)I);
		}

		internal void SetSubItems(TStrings Value)
		{
			// A null value is ignored. Otherwise the strings are copied into the existing sub-item
			// list, so the item never shares the caller's list.
			if (Value != null)
			{
				FSubItems.Assign(Value);
			}
		}

		internal void SetTop(int Value)
		{
			SetPosition(Types.Point(Left, Value));
		}

		internal int GetSubItemImage(int Index)
		{
			int result;
			// Uses the wrapper's image indexer, not the string indexer, so the result is the
			// sub-item's image index rather than its text.
			result = (FSubItems as StringListWrapper)[Index];
			return result;
		}

		internal void SetSubItemImage(int Index, int Value)
		{
			tagLVITEM LI = default(tagLVITEM);
			// Here Index is the position of the sub-item, while this.Index is the item's row in
			// the list.
			if ((FSubItems as StringListWrapper)[Index] != Value)
			{
				(FSubItems as StringListWrapper)[Index] = Value;
				if (Owner.Owner.OwnerData == false)
				{
					LI.mask = 2U;
					LI.iImage = -1;
					LI.iItem = this.Index;
					// Sub-item column numbers in the control start at 1 because column 0 holds the
					// caption; sub-item 0 therefore goes to column 1.
					LI.iSubItem = Index + 1;
					CommCtrl.ListView_SetItem(Handle, LI);
				}
			}
		}

		// The item's key in its owner's table and its lParam in the list view: one per item. Mono's default hash
		// codes come from addresses and repeat between live objects.
		private static int FLastHash;
		private readonly int FHash = System.Threading.Interlocked.Increment(ref FLastHash);
		public override int GetHashCode() { return FHash; }

		/// <summary>
		/// The sub-item list must exist before the item is registered, because the wrapper keeps a
		/// reference back to this item. The item is keyed in its owner's table by its unique hash.
		/// </summary>
		public TListItem(TListItems AOwner)
		{
			TPersistentHelper.Create(this);
			FOwner = AOwner;
			FSubItems = new StringListWrapper(this);
			FOverlayIndex = -1;
			FStateIndex = -1;
			FOwner.FItemHashTable.Add(GetHashCode(), this);
		}

		public virtual void Dispose()
		{
			if (Disposed_ == false)
			{
				// Setting FDeleting first makes any Delete call during teardown do nothing.
				FDeleting = true;
				TCustomListView Control = Owner.Owner;
				// Clears the list view's last drop target if it points at this item, so the list
				// view is not left holding a removed item.
				if (object.Equals(Control.FLastDropTarget, this))
				{
					Control.FLastDropTarget = null;
				}

				if (ListView.HandleAllocated())
				{
					// The row is looked up while the item is still in its owner's list, before the
					// item removes itself from the hash table.
					CommCtrl.ListView_DeleteItem(Handle, Index);
				}

				FOwner.FItemHashTable.Remove(GetHashCode());
				FSubItems.Free();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Copies through the properties, so each setter pushes its value to the control and may
		/// trigger a redraw or re-sort. Sources that are not list items are passed to the generic
		/// persistent assignment.
		/// </summary>
		public virtual void Assign(MarshalByRefObject Source)
		{
			var Item = Source as TListItem;
			if (Item != null)
			{
				Caption = Item.Caption;
				Data = Item.Data;
				ImageIndex = Item.ImageIndex;
				Indent = Item.Indent;
				OverlayIndex = Item.OverlayIndex;
				StateIndex = Item.StateIndex;
				SubItems = Item.SubItems;
				Checked = Item.Checked;
			}
			else
			{
				TPersistentHelper.Assign(this, Source);
			}
		}

		public void CancelEdit()
		{
			CommCtrl.ListView_EditLabel(Handle, -1);
		}

		public void Delete()
		{
			// Does nothing if teardown has already started, or if this item is the list view's
			// FTempItem.
			if ((FDeleting == false) &&
				!object.Equals(this, ListView.FTempItem))
			{
				Free();
			}
		}

		public TRect DisplayRect(TDisplayCode Code)
		{
			TRect result = default(TRect);
			// The display code is translated through DisplayCodeMap, using the enum's numeric
			// value as the position in the table.
			CommCtrl.ListView_GetItemRect(Handle, Index, ref result, DisplayCodeMap.Codes[(int)Code]);
			return result;
		}

		public bool EditCaption()
		{
			// Focuses the list view before starting the label edit; a non-zero result from the
			// control means editing began.
			ListView.SetFocus();
			var result = CommCtrl.ListView_EditLabel(Handle, Index) != 0;
			return result;
		}

		public TPoint GetPosition()
		{
			TPoint result = default(TPoint);
			CommCtrl.ListView_GetItemPosition(Handle, Index, ref result);
			return result;
		}

		public void MakeVisible(bool PartialOK)
		{
			int Partial;
			if (PartialOK)
			{
				// Passes -1 or 0 as the LongBool flag that tells the control whether a partly
				// visible item is good enough.
				Partial = -1;
			}
			else
			{
				Partial = 0;
			}

			CommCtrl.ListView_EnsureVisible(Handle, Index, (LongBool)Partial);
		}

		public void Update()
		{
			CommCtrl.ListView_Update(Handle, Index);
		}

		public void SetPosition(TPoint Value)
		{
			TPoint Current = Position;
			// Nothing is sent if the position is unchanged, or if the view style comes at or after
			// vsList in declaration order.
			if ((Current.X != Value.X) ||
				(Current.Y != Value.Y))
			{
				var VS = ListView.ViewStyle;
				if (VS < TViewStyle.vsList)
				{
					CommCtrl.ListView_SetItemPosition32(Handle, Index, Value.X, Value.Y);
				}
			}
		}

		/// <summary>
		/// Searches from the last work area to the first and returns the first one whose rectangle
		/// contains the item's position. Later areas therefore win where areas overlap, and -1
		/// means none contains it. With three areas and a position only in area 1, area 2 is
		/// checked first and then 1 is returned.
		/// </summary>
		public int WorkArea()
		{
			TWorkAreas Areas = Owner.Owner.WorkAreas;
			int result = Areas.Count - 1;
			while ((result >= 0) &&
				!Types.PtInRect(Areas[result].Rect, GetPosition()))
			{
				result--;
			}

			return result;
		}

		[System.ComponentModel.Browsable(false)]
		public string Caption
		{
			get
			{
				var result = FCaption;
				return result;
			}

			set
			{
				SetCaption(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool Checked
		{
			get
			{
				// Each read may query the control; see GetChecked.
				var result = GetChecked();
				return result;
			}

			set
			{
				SetChecked(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool Cut
		{
			get
			{
				var result = GetState(0);
				return result;
			}

			set
			{
				SetState(0, value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public object Data
		{
			get
			{
				var result = FData;
				return result;
			}

			set
			{
				SetData(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool Deleting
		{
			get
			{
				var result = FDeleting;
				return result;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool DropTarget
		{
			get
			{
				var result = GetState(1);
				return result;
			}

			set
			{
				SetState(1, value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool Focused
		{
			get
			{
				var result = GetState(2);
				return result;
			}

			set
			{
				SetState(2, value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		[HWND]
		public uint Handle
		{
			[return: HWND]
			get
			{
				var result = GetHandle();
				return result;
			}
		}

		[TImageIndex]
		[System.ComponentModel.Browsable(false)]
		public int ImageIndex
		{
			[return: TImageIndex]
			get
			{
				var result = FImageIndex;
				return result;
			}

			[param: TImageIndex]
			set
			{
				SetImage(0, value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public int Indent
		{
			get
			{
				var result = FIndent;
				return result;
			}

			set
			{
				SetIndent(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public int Index
		{
			get
			{
				// The result comes from a search of the owner's list unless the view is in
				// OwnerData mode.
				var result = GetIndex();
				return result;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public int Left
		{
			get
			{
				var result = GetLeft();
				return result;
			}

			set
			{
				SetLeft(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public TCustomListView ListView
		{
			get
			{
				var result = GetListView();
				return result;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public TListItems Owner
		{
			get
			{
				var result = FOwner;
				return result;
			}
		}

		[TImageIndex]
		[System.ComponentModel.Browsable(false)]
		public int OverlayIndex
		{
			[return: TImageIndex]
			get
			{
				var result = FOverlayIndex;
				return result;
			}

			[param: TImageIndex]
			set
			{
				SetImage(1, value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public TPoint Position
		{
			get
			{
				var result = GetPosition();
				return result;
			}

			set
			{
				SetPosition(value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool Selected
		{
			get
			{
				var result = GetState(3);
				return result;
			}

			set
			{
				SetState(3, value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		[TImageIndex]
		public int StateIndex
		{
			[return: TImageIndex]
			get
			{
				var result = FStateIndex;
				return result;
			}

			[param: TImageIndex]
			set
			{
				SetImage(2, value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public TStrings SubItems
		{
			get
			{
				var result = FSubItems;
				return result;
			}

			set
			{
				// The setter copies the strings; see SetSubItems.
				SetSubItems(value);
			}
		}

		[IndexerName("SubItemImages")]
		[System.ComponentModel.Browsable(false)]
		public int this[int Index]
		{
			get
			{
				var result = GetSubItemImage(Index);
				return result;
			}

			set
			{
				SetSubItemImage(Index, value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		public int Top
		{
			get
			{
				var result = GetTop();
				return result;
			}

			set
			{
				SetTop(value);
			}
		}

		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}

		void IPersistent.AssignTo(MarshalByRefObject Dest)
		{
			AssignTo(Dest);
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}

		void IPersistent.DefineProperties(TFiler Filer)
		{
			DefineProperties(Filer);
		}

		protected internal virtual MarshalByRefObject GetOwner()
		{
			var result = TPersistentHelper.GetOwner(this);
			return result;
		}

		MarshalByRefObject IPersistent.GetOwner()
		{
			var result = GetOwner();
			return result;
		}

		public virtual string GetNamePath()
		{
			var result = TPersistentHelper.GetNamePath(this);
			return result;
		}

		public virtual IDesignerNotify GetRootDesigner()
		{
			var result = TPersistentHelper.GetRootDesigner(this);
			return result;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			var result = TObjectHelper.ClassType(this);
			return result;
		}

		[TMethod(4u)]
		public static string ClassName(ListItemFactory Self)
		{
			var result = TObjectHelper.ClassName((ClassReference)Self);
			return result;
		}

		[TMethod(4u)]
		public static bool ClassNameIs(ListItemFactory Self, string Name)
		{
			var result = TObjectHelper.ClassNameIs((ClassReference)Self, Name);
			return result;
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(ListItemFactory Self)
		{
			var result = TObjectHelper.ClassParent((ClassReference)Self);
			return result;
		}

		[TMethod(4u)]
		public static Type ClassInfo(ListItemFactory Self)
		{
			var result = TObjectHelper.ClassInfo((ClassReference)Self);
			return result;
		}

		[TMethod(4u)]
		public static bool InheritsFrom(ListItemFactory Self, ClassReference AClass)
		{
			var result = TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
			return result;
		}

		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(ListItemFactory Self, string AName)
		{
			var result = TObjectHelper.MethodAddress((ClassReference)Self, AName);
			return result;
		}

		[TMethod(4u)]
		public static string MethodName(ListItemFactory Self, System.Reflection.MemberInfo ACode)
		{
			var result = TObjectHelper.MethodName((ClassReference)Self, ACode);
			return result;
		}

		public object FieldAddress(string AName)
		{
			var result = TObjectHelper.FieldAddress(this, AName);
			return result;
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		static TListItem()
		{
			// Runs the unit's class constructor first, so the unit is initialized before any list
			// item is used.
			RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public partial class ListItemFactory : ClassReference
		{
			public static ListItemFactory Instance;

			public ListItemFactory()
			{
				FInstanceTypeHandle = typeof(TListItem).TypeHandle;
			}

			static ListItemFactory()
			{
				// Instance is created before TListItem's class constructor is forced to run.
				Instance = new ListItemFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TListItem).TypeHandle);
			}

			public virtual object CreateListItem(TListItems AOwner)
			{
				object result = new TListItem(AOwner);
				return result;
			}
		}
	}

	[TUnitName("Borland.Vcl.ComCtrls")]
	public partial class TListColumns : TCollection
	{
		internal TCustomListView FOwner;

		internal TListColumn GetItem(int Index)
		{
			var result = base.GetItem(Index) as TListColumn;
			return result;
		}

		internal void SetItem(int Index, TListColumn Value)
		{
			base.SetItem(Index, Value);
		}

		/// <summary>
		/// Runs only once the list view has a handle. Columns are deleted from last to first so the
		/// remaining indices stay valid, and then each column is reinserted with only format and
		/// width (mask 1|2). Its FOrderTag is reset to its position, and the whole rebuild is
		/// bracketed by BeginUpdate and EndUpdate.
		/// </summary>
		internal void UpdateCols()
		{
			int I;

			tagLVCOLUMN C = default(tagLVCOLUMN);
			if (Owner().HandleAllocated())
			{
				BeginUpdate();
				try
				{
					for (I = Count - 1; I >= 0; I--)
					{
						CommCtrl.ListView_DeleteColumn(Owner().Handle, I);
					}

					for (I = 0; I <= (int)(Count - 1); I++)
					{
						C.mask = 1U | 2U;
						C.fmt = 0;
						C.cx = (int)((long)this[I].FWidth);
						CommCtrl.ListView_InsertColumn(Owner().Handle, I, C);
						this[I].FOrderTag = I;
					}

					Owner().UpdateColumns();
				}

				finally
				{
					EndUpdate();
				}
			}
		}

		protected override MarshalByRefObject GetOwner()
		{
			var result = FOwner;
			return result;
		}

		/// <summary>
		/// A null item means the whole collection changed, so every column is refreshed; otherwise
		/// only that column is.
		/// </summary>
		protected internal override void Update(TCollectionItem Item)
		{
			if (Item != null)
			{
				Owner().UpdateColumn(Item.Index);
			}
			else
			{
				Owner().UpdateColumns();
			}
		}

		public TListColumns(TCustomListView AOwner) : base(TListColumn.ListColumnFactory.Instance)
		{
			FOwner = AOwner;
		}

		/// <summary>
		/// Provides a way to add an item to the list.
		/// </summary>
		/// <returns>
		/// The object reference of the newly created item.
		/// </returns>
		public TListColumn Add()
		{
			var result = base.Add() as TListColumn;
			// Every Add rebuilds all of the control's columns, not just the new one.
			UpdateCols();
			return result;
		}

		/// <summary>
		/// Retrieves the object that owns the object collection.
		/// </summary>
		/// <returns>
		/// The object that owns the collection.
		/// </returns>
		public TCustomListView Owner()
		{
			var result = FOwner;
			return result;
		}

		[IndexerName("Items")]
		[System.ComponentModel.Browsable(false)]
		public TListColumn this[int Index]
		{
			get
			{
				var result = GetItem(Index);
				return result;
			}

			set
			{
				SetItem(Index, value);
			}
		}

		static TListColumns()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
		}

		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ListColumnsFactory : TCollection.CollectionClass2
		{

			public ListColumnsFactory()
			{
				FInstanceTypeHandle = typeof(TListColumns).TypeHandle;
				FClassParent = TCollection.CollectionClass2.Instance;
			}

			static ListColumnsFactory()
			{
				Instance = new ListColumnsFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TListColumns).TypeHandle);
			}

			public virtual object CreateListColumns(TCustomListView AOwner)
			{
				object result = new TListColumns(AOwner);
				return result;
			}
		}
	}

	/// <summary>
	/// Provides a collection of <see cref="ListView.TWorkArea">TWorkArea</see> objects.
	/// </summary>
	[TUnitName("Borland.Vcl.ComCtrls")]
	public partial class TWorkAreas : TOwnedCollection
	{

		internal TWorkArea GetItem(int Index)
		{
			var result = base.GetItem(Index) as TWorkArea;
			return result;
		}

		internal void SetItem(int Index, TWorkArea Value)
		{
			base.SetItem(Index, Value);
			// Sends every work area to the control again after an item is replaced.
			Update(null);
		}

		/// <summary>
		/// Called whenever a collection change notification needs to be sent to the
		/// library client by the Update function.
		/// <para>
		/// For a complete description, see
		/// <see cref="ComCtrls.TWorkAreas.Update">TWorkAreas.Update</see>.
		/// </para>
		/// </summary>
		protected internal void Changed()
		{
			Update(null);
		}

		/// <summary>
		/// Collects the rectangle of every area into an array and sends the whole set to the list
		/// view, which is the collection's owner. It then invalidates the list view so it repaints.
		/// An empty collection sends a count of 0 with an empty array.
		/// </summary>
		protected internal override void Update(TCollectionItem Item)
		{
			int I;
			var Control = GetOwner() as TCustomListView;
			TRect[] APtr = default(TRect[]);
			APtr = new TRect[Count];
			for (I = 0; I <= (int)(Count - 1); I++)
			{
				APtr[I] = this[I].Rect;
			}

			CommCtrl.ListView_SetWorkAreas(Control.Handle, Count, APtr);
			((TWinControl)Control).Invalidate();
		}

		public TWorkAreas(MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItem.ItemClassReference))] TCollectionItem.ItemClassReference ItemClass) : base(AOwner, ItemClass)
		{
		}

		public TWorkArea Add()
		{
			var result = base.Add() as TWorkArea;
			return result;
		}

		/// <summary>
		/// Handles the deletion of a <c>TWorkArea</c>.
		/// </summary>
		/// <param name="Index">
		/// Index specifies the index into the collection of the <c>TWorkArea</c> object to be deleted.
		/// </param>
		public void Delete(int Index)
		{
			// The item is freed first, so Changed sends the remaining areas.
			this[Index].Free();
			Changed();
		}

		/// <summary>
		/// Provides a way to insert an item at the specified index in the list.
		/// </summary>
		/// <param name="Index">
		/// Index specifies the location where the new item is inserted.
		/// </param>
		/// <returns>
		/// The item at the specified index.
		/// </returns>
		public TWorkArea Insert(int Index)
		{
			var result = base.Insert(Index) as TWorkArea;
			return result;
		}

		[IndexerName("Items")]
		[System.ComponentModel.Browsable(false)]
		public TWorkArea this[int Index]
		{
			get
			{
				var result = GetItem(Index);
				return result;
			}

			set
			{
				SetItem(Index, value);
			}
		}

		static TWorkAreas()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ComCtrls).TypeHandle);
		}

		[CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class WorkAreasFactory : TOwnedCollection.OwnedCollectionClass
		{

			public WorkAreasFactory()
			{
				FInstanceTypeHandle = typeof(TWorkAreas).TypeHandle;
				FClassParent = TOwnedCollection.OwnedCollectionClass.Instance;
			}

			static WorkAreasFactory()
			{
				Instance = new WorkAreasFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TWorkAreas).TypeHandle);
			}

			public virtual object CreateWorkAreas(MarshalByRefObject AOwner, [TAliasType(typeof(TCollectionItem.ItemClassReference))] TCollectionItem.ItemClassReference ItemClass)
			{
				object result = new TWorkAreas(AOwner, ItemClass);
				return result;
			}
		}
	}

	// The rectangle of a list item that TListItem.DisplayRect asks for, by TDisplayCode:
	// LVIR_BOUNDS, LVIR_ICON, LVIR_LABEL, LVIR_SELECTBOUNDS.
	internal static class DisplayCodeMap
	{
		internal static readonly int[] Codes = { 0, 1, 2, 3 };
	}

	/// <summary>The sub-items of a list item (Delphi's TSubItems): their texts, and an image index for each.
	/// The list view asks for the texts when it draws, so a change only marks the item's text for callback.</summary>
	internal class StringListWrapper : TStringList
	{
		private TListItem FOwner;
		/// <summary>
		/// Runs parallel to the strings, one image index per sub-item, with -1 meaning no image.
		/// The two lists stay the same length only while changes go through the overrides below.
		/// </summary>
		private System.Collections.Generic.List<int> FImageIndices = new System.Collections.Generic.List<int>();

		public StringListWrapper(TListItem AOwner)
		{
			FOwner = AOwner;
		}

		[IndexerName("ImageIndex")]
		public new int this[int Index]
		{
			get { return FImageIndices[Index]; }
			set { FImageIndices[Index] = value; }
		}

		/// <summary>
		/// Takes the sub-item's column number, not its list position, and does nothing without a
		/// list view, without a handle or in OwnerData mode.
		/// </summary>
		private void RefreshItem(int Index)
		{
			TCustomListView ListView = FOwner.ListView;
			if (ListView != null && ListView.HandleAllocated() && !ListView.OwnerData)
				CommCtrl.ListView_SetItemText(ListView.Handle, FOwner.Index, Index, (IntPtr)(-1)); // LPSTR_TEXTCALLBACK
		}

		public override int AddObject(string S, object AObject)
		{
			int Result = base.AddObject(S, AObject);
			// The image index is inserted at the position the base class returned, which need not
			// be the end, so it lines up with its string.
			FImageIndices.Insert(Result, -1);
			RefreshItem(Result + 1);
			return Result;
		}

		public override void Insert(int Index, string S)
		{
			// Every sub-item from Index onward moves one column to the right, so their columns are
			// marked for callback before the insert. The item is then redrawn as a whole.
			for (int I = Index; I < Count; I++)
				RefreshItem(I + 1);
			FImageIndices.Insert(Index, -1);
			base.Insert(Index, S);
			FOwner.Update();
		}

		public override void set_Strings(int Index, string S)
		{
			base.set_Strings(Index, S);
			RefreshItem(Index + 1);
		}

		public override void Delete(int Index)
		{
			// Sub-items after the deleted one shift one column to the left, so every column from
			// Index onward is marked before removal.
			for (int I = Index; I < Count; I++)
				RefreshItem(I + 1);
			FImageIndices.RemoveAt(Index);
			base.Delete(Index);
		}

		public override void Clear()
		{
			// Marks every current sub-item column before the texts and image indices are cleared.
			for (int I = 0; I < Count; I++)
				RefreshItem(I + 1);
			FImageIndices.Clear();
			base.Clear();
		}

		protected override void SetUpdateState(bool Updating)
		{
			// Forwards the update state to the item's owning TListItems, so beginning an update on
			// the sub-items batches updates for the whole list.
			FOwner.Owner.SetUpdateState(Updating);
		}
	}
}
