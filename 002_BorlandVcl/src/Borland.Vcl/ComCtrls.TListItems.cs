/*
 * Wraps the item collection of a TCustomListView, whose window handle holds the rows themselves,
 * while this class keeps a lookup table and an update counter. Adding, counting, fetching and
 * finding items go through CommCtrl calls on that handle. Each inserted row carries its
 * TListItem's hash code in lParam, so GetItem can map a row back through FItemHashTable.
 * BeginUpdate and EndUpdate nest through FUpdateCount, and SetUpdateState turns sorting,
 * negative-width columns and redraw off on the first call and restores them at the last.
 * DefineProperties ties the form stream to ReadData, ReadItemData and WriteItemData, which move
 * items as a fixed ListItemRecord, then length-prefixed strings, then a block of 16-bit sub-item
 * values.
 */
namespace Borland.Vcl
{

    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl.Units;

	[Borland.Delphi.TUnitNameAttribute("Borland.Vcl.ComCtrls")]
	public partial class TListItems : MarshalByRefObject, IDisposable, IPersistent
	{
        /// <summary>
        /// Set by the first Dispose, so later calls skip the clear and the free.
        /// </summary>
        internal bool Disposed_;
        /// <summary>
        /// Maps the hash code stored in each row's lParam to its TListItem; GetItem reads it for
        /// lists that are not owner-data.
        /// </summary>
        internal System.Collections.Hashtable FItemHashTable;
        /// <summary>
        /// True only while SetUpdateState(false) re-enables drawing and invalidates; the finally
        /// block clears it even if those calls throw.
        /// </summary>
        internal bool FNoRedraw;
        internal TCustomListView FOwner;
        /// <summary>
        /// Depth of nested BeginUpdate calls; SetUpdateState runs only when it moves from 0 to 1
        /// and back to 0.
        /// </summary>
        internal int FUpdateCount;
        
        /// <summary>
        /// Runs the ComCtrls unit's class constructor before any TListItems member is used.
        /// </summary>
        static TListItems()
        {
            RuntimeHelpers.RunClassConstructor(
                    typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
        }
        
        /// <summary>
        /// Reads the "Data" stream property, which DefineProperties registers with no writer. The
        /// layout is a 4-byte size that is read but not used, then a 4-byte item count. Each item
        /// follows as a ListItemRecord, a caption and SubItemCount sub-items, every string a 1-byte
        /// length followed by that many single-byte characters. After all items come 2 bytes per
        /// sub-item. Existing rows are cleared first.
        /// </summary>
        internal void ReadData(TStream Stream)
        {
            int I = 0;
            int SubItemIndex = 0;
            byte[] S = null;
            byte[] bufW = null;
            int DataSize = 0;
            int ItemCount = 0;
            int StrLen = 0;
            TListItem Item = null;
            ListItemRecord NewItem;
            Clear();
            Stream.ReadBuffer(ref DataSize, 4);
            Stream.ReadBuffer(ref ItemCount, 4);
            // With Pack = 1 and five int instance fields the record is 20 bytes; the static fields
            // take no space in it.
            int Bytesize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(ListItemRecord));
            bufW = new byte[Bytesize];
            for (I = 0; I < ItemCount; I++)
            {
                Stream.ReadBuffer(bufW, Bytesize);
                // The item is added before decoding, so the returned TListItem is filled in place
                // at the end of the list.
                Item = Add();
                NewItem = (ListItemRecord)(WinUtils.BytesToStructure(bufW, 
                        typeof(ListItemRecord)));
                Item.ImageIndex = NewItem.ImageIndex;
                Item.OverlayIndex = NewItem.OverlayIndex;
                Item.StateIndex = NewItem.StateIndex;
                // Reading Data looks the stored key up in ListItemRecord's in-process table, which
                // drops the entry once it is read.
                Item.Data = NewItem.Data;
                Stream.ReadBuffer(ref StrLen, 1);
                // Clamping to zero keeps Array.Resize from getting a negative size; one buffer is
                // reused and resized for every string.
                Array.Resize(ref S, StrLen < 0 ? 0 : StrLen);
                Stream.ReadBuffer(S, StrLen);
                // StringOf turns the single-byte buffer into the caption; ReadItemData uses the
                // wide form instead.
                Item.Caption = Borland.Delphi.Units.System.StringOf(S);
                for (SubItemIndex = 0; SubItemIndex < NewItem.SubItemCount; SubItemIndex++)
                {
                    Stream.ReadBuffer(ref StrLen, 1);
                    Array.Resize(ref S, StrLen < 0 ? 0 : StrLen);
                    Stream.ReadBuffer(S, StrLen);
                    Item.SubItems.Add(Borland.Delphi.Units.System.StringOf(S));
                }
            }
            // The 16-bit values follow all items in item-then-sub-item order, so this second pass
            // must walk the list in the order the first pass built it.
            for (I = 0; I < Count; I++)
            {
                Item = this[I];
                for (SubItemIndex = 0; SubItemIndex < Item.SubItems.Count; SubItemIndex++)
                {
                    Stream.ReadBuffer(ref StrLen, 2);
                    // Each value is stored through the item's integer indexer at that sub-item
                    // position.
                    Item[SubItemIndex] = (short)StrLen;
                }
            }
        }
        
        /// <summary>
        /// Reads the "ItemData" stream property that WriteItemData produces. A leading flag byte
        /// must be 1, or nothing beyond Clear happens. The rest matches ReadData except that string
        /// lengths count UTF-16 characters, so a length of 3 means 6 bytes.
        /// </summary>
        internal void ReadItemData(TStream Stream)
        {
            int I = 0;
            int SubItemIndex = 0;
            int DataSize = 0;
            short ArrSSmall = 0;
            byte Present = 0;
            byte[] S = null;
            byte[] bufW = null;
            int NumItems = 0;
            int StrLen = 0;
            int Bytesize = 0;
            TListItem Item = null;
            ListItemRecord NewItem;
            Clear();
            Stream.ReadBuffer(ref Present, 1);
            if (Present == 1)
            {
                Stream.ReadBuffer(ref DataSize, 4);
                Stream.ReadBuffer(ref NumItems, 4);
                Bytesize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(ListItemRecord));
                bufW = new byte[Bytesize];
                for (I = 0; I < NumItems; I++)
                {
                    Stream.ReadBuffer(bufW, Bytesize);
                    Item = Add();
                    NewItem = (ListItemRecord)(WinUtils.BytesToStructure(bufW, 
                            typeof(ListItemRecord)));
                    Item.ImageIndex = NewItem.ImageIndex;
                    Item.OverlayIndex = NewItem.OverlayIndex;
                    Item.StateIndex = NewItem.StateIndex;
                    Item.Data = NewItem.Data;
                    Stream.ReadBuffer(ref StrLen, 1);
                    // Doubles the character count into a byte count, so 5 characters read 10
                    // bytes; the buffer length, not StrLen, sets the size of the next read.
                    Array.Resize(ref S, (StrLen << 1) < 0 ? 0 : StrLen << 1);
                    Stream.ReadBuffer(S, 
                            S != null ? S.Length : 0);
                    Item.Caption = Borland.Delphi.Units.System.WideStringOf(S);
                    for (SubItemIndex = 0; SubItemIndex < NewItem.SubItemCount; SubItemIndex++)
                    {
                        Stream.ReadBuffer(ref StrLen, 1);
                        Array.Resize(ref S, (StrLen << 1) < 0 ? 0 : StrLen << 1);
                        Stream.ReadBuffer(S, 
                                S != null ? S.Length : 0);
                        Item.SubItems.Add(Borland.Delphi.Units.System.WideStringOf(S));
                    }
                }
                for (I = 0; I < Count; I++)
                {
                    Item = this[I];
                    for (SubItemIndex = 0; SubItemIndex < Item.SubItems.Count; SubItemIndex++)
                    {
                        // Reads straight into a short, matching the 2-byte value WriteItemData
                        // emits per sub-item.
                        Stream.ReadBuffer(ref ArrSSmall, 2);
                        Item[SubItemIndex] = ArrSSmall;
                    }
                }
            }
        }
        
        /// <summary>
        /// Writes every item in the format ReadItemData reads back. It emits a flag byte of 1, a
        /// 4-byte total payload size and the item count. Each item's record, caption and sub-items
        /// follow, then one 16-bit value per sub-item across all items.
        /// </summary>
        internal void WriteItemData(TStream Stream)
        {
            int I = 0;
            int SubItemIndex = 0;
            TListItem Item = null;
            byte[] S = null;
            byte[] bufW = null;
            int TotalSize = 0;
            int Len = 0;
            int Len2 = 0;
            ListItemRecord NewItem = new ListItemRecord();
            
            // Sizes the payload before anything is written. For a caption "Abc" with one sub-item
            // "xy", the caption adds 6 + 1 and the sub-item 4 + 1 + 2, so Len2 is 14 and the item
            // adds 20 + 14 = 34 bytes.
            for (I = 0; I < Count; I++)
            {
                // The +1 is the caption's length byte.
                Len2 = GetStoredByteLength(this[I].Caption)+1;
                for (SubItemIndex = 0; SubItemIndex < this[I].SubItems.Count; SubItemIndex++)
                {
                    Len2 = Len2 + GetStoredByteLength(this[I]
                            .SubItems.get_Strings(SubItemIndex)) + 1;
                    // These 2 bytes are this sub-item's entry in the trailing block of 16-bit
                    // values.
                    Len2 += 2;
                }
                TotalSize += System.Runtime.InteropServices.Marshal.SizeOf(typeof(ListItemRecord)
                             ) + Len2;
            }
            // This 1 is the flag ReadItemData checks before reading anything else.
            Stream.WriteBuffer((sbyte)1, 1);
            Stream.WriteBuffer(TotalSize, 4);
            Stream.WriteBuffer(Count, 4);
            for (I = 0; I < Count; I++)
            {
                Item = this[I];
                NewItem.ImageIndex = Item.ImageIndex;
                NewItem.OverlayIndex = Item.OverlayIndex;
                NewItem.StateIndex = Item.StateIndex;
                // Assigning Data puts the object in ListItemRecord's static table and only its
                // integer key in the bytes; NewItem is reused, and the setter replaces the key
                // every time.
                NewItem.Data = Item.Data;
                // SubItemCount tells the reader how many sub-item strings follow the caption.
                NewItem.SubItemCount = Item.SubItems.Count;
                bufW = WinUtils.StructureToBytes(NewItem);
                Stream.WriteBuffer(bufW, 
                        bufW != null ? bufW.Length : 0);
                S = Borland.Delphi.Units.System.WideBytesOf(Item.Caption);
                string Text = Item.Caption;
                Len = Text != null ? Text.Length : 0;
                // The length byte holds at most 255, so longer text is cut to its first 255
                // characters (510 bytes), the same cap GetStoredByteLength applies to the size
                // total.
                if (Len > 255) Len = 255;
                Stream.WriteBuffer(Len, 1);
                // Shifting turns characters into bytes, since WideBytesOf gives two bytes per
                // character.
                Stream.WriteBuffer(S, Len << 1);
                for (SubItemIndex = 0; SubItemIndex < Item.SubItems.Count; SubItemIndex++)
                {
                    S = Borland.Delphi.Units.System.WideBytesOf(Item.SubItems
                             .get_Strings(SubItemIndex));
                    string SubText = Item.SubItems.get_Strings(SubItemIndex);
                    Len = SubText != null ? SubText.Length : 0;
                    if (Len > 255) Len = 255;
                    Stream.WriteBuffer(Len, 1);
                    Stream.WriteBuffer(S, Len << 1);
                }
            }
            // The trailing block, in the same item-then-sub-item order ReadItemData uses.
            for (I = 0; I < Count; I++)
            {
                Item = this[I];
                for (SubItemIndex = 0; SubItemIndex < Item.SubItems.Count; SubItemIndex++)
                {
                    Stream.WriteBuffer((short)Item[SubItemIndex], 2);
                }
            }
        }
        
        [ComVisible(false), CLSCompliant(false)]
        public partial class ListItemsFactory : ClassReference
        {
            /// <summary>
            /// Shared instance built by the static constructor.
            /// </summary>
            public static ListItemsFactory Prototype;
            
            static ListItemsFactory()
            {
                // Builds Prototype first, then runs TListItems' class constructor, which in turn
                // runs the ComCtrls unit's.
                Prototype = new TListItems.ListItemsFactory();
                RuntimeHelpers.RunClassConstructor(
                        typeof(TListItems).TypeHandle);
            }
            
            public ListItemsFactory()
            {
                // Records the type this factory stands for.
                FInstanceTypeHandle = typeof(TListItems).TypeHandle;
            }
            
            /// <summary>
            /// Builds a collection tied to the given list view and sets nothing else on it.
            /// </summary>
            public virtual object CreateInstance(TCustomListView AOwner)
            {
                object result = new TListItems(AOwner);
                return result;
            }
		}
        
        /// <summary>
        /// Registers two binary stream properties after the base persistent ones. "Data" has no
        /// writer and a false has-data flag, so it is only ever read. "ItemData" is both read and
        /// written, and it is written only when HasItemDataToWrite finds the items differ from the
        /// ancestor.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler 
                Filer)
        {
            // The holder carries the filer to HasItemDataToWrite by reference.
            ComponentFilerHolder Holder = new ComponentFilerHolder();
            Holder.Filer = Filer;
            TPersistentHelper.DefineProperties(this, Holder.Filer);
            Holder.Filer.DefineBinaryProperty("Data", new TStreamProc(this
                     .ReadData), null, false);
            Holder.Filer.DefineBinaryProperty("ItemData", new TStreamProc(this
                     .ReadItemData), new TStreamProc(this.WriteItemData)
                    , HasItemDataToWrite(this, ref Holder));
        }
        /// <summary>
        /// The explicit interface member routes to the virtual method so overrides apply.
        /// </summary>
        void IPersistent.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }
        
        /// <summary>
        /// Builds the insertion record for the native control: row Index, the main column, image
        /// index -1, and the item's hash code as lParam, the key GetItem and IndexOf later use to
        /// find the TListItem.
        /// </summary>
        protected internal tagLVITEM CreateItem(int Index, TListItem ListItem
                )
        {
            tagLVITEM result = new tagLVITEM();
            result.mask = 6;
            result.iItem = Index;
            result.iSubItem = 0;
            result.iImage = -1;
            result.lParam = ListItem.GetHashCode();
           
            return result;
        }
        
        /// <summary>
        /// Without a window handle this returns 0 rather than asking the control, so the list
        /// reports empty and Add inserts at 0.
        /// </summary>
        protected internal int GetCount()
        {
            int result;
            if (Owner.HandleAllocated())
            {
                result = CommCtrl.ListView_GetItemCount(Handle);
            }
            else
            {
                result = 0;
            }
            return result;
        }
        
        [return: HWND()]
        protected internal uint GetHandle()
        {
            uint result = Owner.Handle;
            return result;
        }
        
        /// <summary>
        /// Returns null without a handle. Owner-data lists ask the owner for the item directly.
        /// Otherwise the row's lParam is fetched and looked up in FItemHashTable, giving null if
        /// the call fails or the key is absent.
        /// </summary>
        protected internal TListItem GetItem(int Index)
        {
            TListItem result = null;
            tagLVITEM Item = new tagLVITEM();
            if (Owner.HandleAllocated())
            {
                if (Owner.OwnerData)
                {
                    Item.mask = 0;
                    Item.iItem = Index;
                    Item.iSubItem = 0;
                    result = Owner.GetItem(Item);
                }
                else
                {
                    Item.mask = 4;
                    Item.iItem = Index;
                    Item.iSubItem = 0;
                    if (CommCtrl.ListView_GetItem(Handle, ref Item) != 
                            (LongBool)0) result = FItemHashTable[Item.lParam] as TListItem;                    
                }
            }
            return result;
        }
        
        /// <summary>
        /// Sets the control's virtual row count; the third argument is 1 for any non-zero count and
        /// 0 for zero.
        /// </summary>
        protected internal void SetCount(int Value)
        {
            if (Value != 0)
            {
                CommCtrl.ListView_SetItemCountEx(Handle, Value, 1);
            }
            else
            {
                CommCtrl.ListView_SetItemCountEx(Handle, Value, 0);
            }
        }
        
        /// <summary>
        /// Copies Value's contents into the existing item, so the object at Index stays the same
        /// instance.
        /// </summary>
        protected internal void SetItem(int Index, TListItem Value)
        {
            this[Index].Assign(Value);
        }
        
        /// <summary>
        /// With Updating true, it saves and clears the sort type and stashes negative column width
        /// types in FPrivateWidth. It then sends message 11 with 0 to the list and, if shown, its
        /// header. With false it undoes this only at FUpdateCount 0, restoring sort and widths
        /// before sending 11 with 1.
        /// </summary>
        protected internal void SetUpdateState(bool Updating)
        {
            TListColumn Column = null;
            int I = 0;
            TCustomListView ListView = null;
            if (Updating)
            {
                ListView = Owner;
                // FSavedSort is restored in the false branch; until then sorting stays off.
                ListView.FSavedSort = ListView.SortType;
                ListView.SortType = TSortType.stNone;
                for (I = 0; I < Owner.Columns.Count; I++)
                {
                    Column = Owner.Columns[I];
                    // Only negative width types are stashed; FWidth takes the column's current
                    // Width before DoChange is raised.
                    if (((int)(Column.WidthType) < 0))
                    {
                        Column.FPrivateWidth = Column.WidthType;
                        Column.FWidth = Column.Width;
                        Column.DoChange();
                    }
                }
                ComCtrls.SendMessage(Handle, 11, 0, 0);
                if (Owner.ColumnsShowing() && Owner.ValidHeaderHandle()
                        ) ComCtrls.SendMessage(Owner.FHeaderHandle, 11, 0, 0)
                        ;
            }
            else
            {
                // BeginUpdate and EndUpdate already call this only at count 0; the check also
                // covers direct calls.
                if (FUpdateCount == 0)
                {
                    Owner.SortType = Owner.FSavedSort;
                    for (I = 0; I < Owner.Columns.Count; I++)
                    {
                        Column = Owner.Columns[I];
                        if (((int)(Column.FPrivateWidth) < 0))
                        {
                            Column.Width = Column.FPrivateWidth
                                    ;
                            // Resetting to 0 marks the column as no longer stashed, so a later
                            // restore skips it.
                            Column.FPrivateWidth = ((TWidth)(0));
                        }
                    }
                    FNoRedraw = true;
                    try
                    {
                        ComCtrls.SendMessage(Handle, 11, 1, 0);
                        Owner.Invalidate();
                    }
                    finally
                    {
                        FNoRedraw = false;
                    }
                    if (Owner.ColumnsShowing() && Owner.ValidHeaderHandle()
                            ) ComCtrls.SendMessage(Owner.FHeaderHandle, 11, 1
                                , 0);
                }
            }
        }
        
        /// <summary>
        /// Starts with an empty lookup table; the rows live in the owner's control.
        /// </summary>
        public TListItems(TCustomListView AOwner)
        {
            TPersistentHelper.Create(this);
            FOwner = AOwner;
            FItemHashTable = new Hashtable();
        }
        
        /// <summary>
        /// Clears the control's rows, then frees the lookup table; the flag makes repeated calls do
        /// nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                Clear();
                Borland.Delphi.TObjectHelper.Free(FItemHashTable);
                Disposed_ = true;
            }
        }
        
        public TListItem Add()
        {
            TListItem result = AddItem(null, -1);
            return result;
        }
        
        /// <summary>
        /// A null Item makes the owner create one, and a negative Index appends at Count, so with 4
        /// rows the insert goes to 4. The item is returned whatever ListView_InsertItem reports.
        /// </summary>
        public TListItem AddItem(TListItem Item, [DefaultParameterValue(-1)]
                int Index)
        {
            TListItem result;
            if (Item == null)
            {
                result = Owner.CreateListItem();
            }
            else
            {
                result = Item;
            }
            if (Index < 0) Index = Count;
            CommCtrl.ListView_InsertItem(Handle, CreateItem(Index, result));
            return result;
        }
        
        /// <summary>
        /// Another TListItems is copied item by item after clearing, each new item taking its
        /// source's contents through Assign; any other source goes to the generic persistent
        /// assign.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source)
        {
            if (Source is TListItems)
            {
                Clear();
                int I = 0;
                TListItems Items = (Source as TListItems);
                for (I = 0; I < Items.Count; I++)
                {
                    Add().Assign(Items[I]);
                }
            }
            else
            {
                TPersistentHelper.Assign(this, Source);
            }
        }
        
        /// <summary>
        /// Only the outermost call suspends updates. Begin, Begin, End, End runs
        /// SetUpdateState(true) once and SetUpdateState(false) once, at the last End, so calls must
        /// be paired.
        /// </summary>
        public void BeginUpdate()
        {
            if (FUpdateCount == 0)
            {
                SetUpdateState(true);
            }
            FUpdateCount++;
        }
        
        /// <summary>
        /// Does nothing without a window handle.
        /// </summary>
        public void Clear()
        {
            if (Owner.HandleAllocated())
            {
                CommCtrl.ListView_DeleteAllItems(Handle);
            }
        }
        
        /// <summary>
        /// The item removes itself.
        /// </summary>
        public void Delete(int Index)
        {
            this[Index].Delete();
        }
        
        public void EndUpdate()
        {
            FUpdateCount--;
            if (FUpdateCount == 0)
            {
                SetUpdateState(false);
            }
        }
        
        public TListItemsEnumerator GetEnumerator()
        {
            TListItemsEnumerator result = new TListItemsEnumerator(
                    this);
            return result;
        }
        
        /// <summary>
        /// Searches by the item's hash code, the lParam CreateItem stored; a start of -1 searches
        /// from the first row. A null Value throws on GetHashCode.
        /// </summary>
        public int IndexOf(TListItem Value)
        {
            int result;
            tagLVFINDINFO Find = new tagLVFINDINFO();            Find.flags = 1;
            Find.lParam = Value.GetHashCode();
            result = CommCtrl.ListView_FindItem(Handle, -1, Find);
            return result;
        }
        
        public TListItem Insert(int Index)
        {
            TListItem result = AddItem(null, Index);
            return result;
        }
        
        /// <summary>
        /// Reading asks the control and gives 0 without a handle; writing sets the control's
        /// virtual count.
        /// </summary>
        [Browsable(false)]
        public int Count
        {
            get
            {
                int result = GetCount();
                return result;
            }
            set
            {
                SetCount(value);
            }
        }
        
        [Browsable(false)]
        [HWND()]
        public uint Handle
        {
            [return: HWND()]
            get
            {
                uint result = GetHandle();
                return result;
            }
        }
        
        /// <summary>
        /// Reads go through GetItem and give null when no item is found; writes go through SetItem,
        /// which copies into the existing item.
        /// </summary>
        [Browsable(false)]
        public TListItem this[int Index]
        {
            get
            {
                TListItem result = GetItem(Index);
                return result;
            }
            set
            {
                SetItem(Index, value);
            }
        }
        
        [Browsable(false)]
        public TCustomListView Owner
        {
            get
            {
                TCustomListView result = FOwner;
                return result;
            }
        }
        
        protected internal virtual void AssignTo(MarshalByRefObject 
                Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }
        void IPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }
        
        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TPersistentHelper.GetOwner(this);
        }
        MarshalByRefObject IPersistent.GetOwner()
        {
            return this.GetOwner();
        }
        
        public virtual string GetNamePath()
        {
            return TPersistentHelper.GetNamePath(this);
        }
        
        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }
        
        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }
        
        [return: Borland.Delphi.TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return Borland.Delphi.TObjectHelper.ClassType(this);
        }
        
        /// <summary>
        /// These class-level methods take the factory as Self and forward to TObjectHelper.
        /// </summary>
        [Borland.Delphi.TMethod(4)]
        public static string ClassName(TListItems.ListItemsFactory Self)
        {
            return Borland.Delphi.TObjectHelper.ClassName(Self);
        }
        
        [Borland.Delphi.TMethod(4)]
        public static bool ClassNameIs(TListItems.ListItemsFactory Self, 
                [In]string Name)
        {
            return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [Borland.Delphi.TMethod(4)]
        [return: Borland.Delphi.TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(
                TListItems.ListItemsFactory Self)
        {
            return Borland.Delphi.TObjectHelper.ClassParent(Self);
        }
        
        [Borland.Delphi.TMethod(4)]
        public static System.Type ClassInfo(TListItems.ListItemsFactory Self)
        {
            return Borland.Delphi.TObjectHelper.ClassInfo(Self);
        }
        
        [Borland.Delphi.TMethod(4)]
        public static bool InheritsFrom(TListItems.ListItemsFactory Self, ClassReference AClass
                )
        {
            return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        [Borland.Delphi.TMethod(4)]
        public static MemberInfo MethodAddress(TListItems.ListItemsFactory 
                Self, [In]
                string AName)
        {
            return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }
        
        [Borland.Delphi.TMethod(4)]
        public static string MethodName(TListItems.ListItemsFactory Self, 
                MemberInfo ACode)
        {
            return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([In]string AName)
        {
            return Borland.Delphi.TObjectHelper.FieldAddress(this, 
                    AName);
        }
        
        public void Dispatch(ref object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Decides whether "ItemData" is written. Without an ancestor, any item at all is enough.
        /// With one, a count difference is enough, or else the first item whose IsEqual fails
        /// against the ancestor's item at the same index. Two empty lists write nothing.
        /// </summary>
        private static bool HasItemDataToWrite([In]TListItems Self, [In]
                ref ComponentFilerHolder Holder)
        {
            TListItems Ancestor = Holder.Filer.Ancestor as TListItems;
            int I = 0;
            bool result;
            if ((Ancestor == null))
            {
                result = Self.Count > 0;
            }
            else
            {
                if ((Ancestor.Count != Self.Count))
                {
                    result = true;
                }
                else
                {
                    result = false;
                    for (I = 0; I < Self.Count; I++)
                    {
                        result = !Self[I].IsEqual(Ancestor[I]);
                        if (result) break;
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Bytes a string takes in the stream: two per character, capped at 510 to match the
        /// 255-character cap. "Abc" gives 6, null gives 0 and 300 characters give 510.
        /// </summary>
        private static int GetStoredByteLength([In]string S)
        {
            int result = S != null ? S.Length : 0;
            result = result << 1;
            if (result > 510)
            {
                result = 510;
            }
            return result;
        }
	}

    // A list item as ReadData, ReadItemData and WriteItemData stream it, its caption and sub-items following
    // (Delphi's TItemInfo). Data travels as a key of the objects written, so it survives a write and a read in one program.
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ListItemRecord
    {
        /// <summary>
        /// Holds objects for the keys the Data setter hands out; it is shared by all records and
        /// guarded by locking on itself.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<int, object> DataTable = new System.Collections.Generic.Dictionary<int, object>();
        /// <summary>
        /// Last key issued; keys start at 1, so 0 can mean no object.
        /// </summary>
        private static int LastDataKey;

        public int ImageIndex;
        public int StateIndex;
        public int OverlayIndex;
        public int SubItemCount;
        /// <summary>
        /// Key into DataTable that goes into the stream in place of the object; 0 when Data is
        /// null.
        /// </summary>
        private int FData;

        public object Data
        {
            // A key resolves once: the entry is removed and FData zeroed, so a second read returns
            // null.
            get
            {
                object Result = null;
                lock (DataTable)
                {
                    if (FData != 0 && DataTable.TryGetValue(FData, out Result))
                        DataTable.Remove(FData);
                }
                FData = 0;
                return Result;
            }
            // A null value leaves the key at 0 and adds nothing to the table.
            set
            {
                FData = 0;
                if (value != null)
                    lock (DataTable)
                    {
                        FData = ++LastDataKey;
                        DataTable[FData] = value;
                    }
            }
        }
    }

    // The filer TListItems.DefineProperties shares with HasItemDataToWrite.
    internal struct ComponentFilerHolder
    {
        public TFiler Filer;
    }
}
