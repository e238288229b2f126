/*
 * Wraps a Windows menu as a component: a root TMenuItem held in Items carries the item tree, and
 * FindItem maps command IDs, submenu handles and short cuts back to items by handing a ListBoxHost
 * finder to IterateMenus over the merged menu and Items. DispatchCommand, DispatchPopup,
 * IsShortCut and ProcessMenuChar each locate items that way and then click them or answer the
 * keyboard message. Bidirectional mode, image list and owner-draw settings live in fields whose
 * setters push changes to the items or to the native menu bar. Item changes flow back through
 * MenuChanged to the single OnChange handler. The remaining members forward component, persistence
 * and class-reference operations to TComponentHelper, TPersistentHelper and TObjectHelper, and the
 * explicit interface members route to the virtual methods beside them.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Borland.Delphi;

namespace Borland.Vcl
{
    [RootDesignerSerializer("", "", false)]
    [TUnitName("Borland.Vcl.Menus")]
    public partial class TMenu : Component, IDisposable, IComponentHooks, IPersistent
    {
        /// <summary>
        /// Set by Dispose after the first pass, so that later Dispose calls do nothing.
        /// </summary>
        internal bool Disposed_;
        internal TBiDiMode FBiDiMode;
        internal TChangeLink FImageChangeLink;
        internal TCustomImageList FImages;
        /// <summary>
        /// Root item of the menu tree; created in the constructor with its change callback wired to
        /// MenuChanged and its FMenu pointing back here.
        /// </summary>
        internal TMenuItem FItems;
        /// <summary>
        /// The last image built by BuildMenuImage; UpdateImage replaces it only when a new image
        /// differs from it.
        /// </summary>
        internal byte[] FMenuImage;
        internal TMenuChangeEvent FOnChange;
        internal bool FOwnerDraw;
        internal bool FParentBiDiMode;
        /// <summary>
        /// Window the menu is attached to, 0 when none; several bidi and image steps run only while
        /// it is nonzero.
        /// </summary>
        internal uint FWindowHandle;

        // IsShortCut's outcome of clicking an item by its short cut (Delphi's TClickResult).
        public enum ShortCutResult : byte { crDisabled, crClicked, crShortCutMoved, crShortCutFreed }

        #region Internal Methods
        /// <summary>
        /// Setting the mode explicitly detaches it from the parent control by clearing
        /// FParentBiDiMode, and DoBiDiModeChanged then rewrites the native menu bar. Assigning the
        /// current value does nothing, so the parent flag stays as it was.
        /// </summary>
        internal void SetBiDiMode(TBiDiMode Value)
        {
            if (FBiDiMode != Value)
            {
                FBiDiMode = Value;
                FParentBiDiMode = false;
                DoBiDiModeChanged();
            }
        }

        /// <summary>
        /// A real change reapplies item updates across Items and the merged menu through
        /// UpdateItems, since IsOwnerDraw reads this flag.
        /// </summary>
        internal void SetOwnerDraw(bool Value)
        {
            if (Value != FOwnerDraw)
            {
                FOwnerDraw = Value;
                UpdateItems();
            }
        }

        /// <summary>
        /// The change link moves from the old list to the new one, so ImageListChange hears only
        /// the current list. FreeNotification makes Notification clear Images when that list is
        /// freed. UpdateItems runs even when the same list is assigned again.
        /// </summary>
        internal void SetImages(TCustomImageList Value)
        {
            if (FImages != null)
            {
                FImages.UnRegisterChanges(FImageChangeLink);
            }
            FImages = Value;
            if (FImages != null)
            {
                FImages.RegisterChanges(FImageChangeLink);
                FImages.FreeNotification(this);
            }
            UpdateItems();
        }

        /// <summary>
        /// Turning inheritance on pulls the mode from the window's control through
        /// ParentBiDiModeChanged; turning it off only stops following it and keeps the current
        /// mode.
        /// </summary>
        internal void SetParentBiDiMode(bool Value)
        {
            if (Value != FParentBiDiMode)
            {
                FParentBiDiMode = Value;
                ParentBiDiModeChanged();
            }
        }

        /// <summary>
        /// The image is refreshed first, so FMenuImage describes the new window's menu. In a Middle
        /// East locale a nonzero handle also reapplies the direction: it is taken from the control
        /// when FParentBiDiMode is set, and otherwise forced again through AdjustBiDiBehavior.
        /// </summary>
        internal void SetWindowHandle([HWND] UInt32 Value)
        {
            FWindowHandle = Value;
            UpdateImage();
            if ((Borland.Vcl.Units.SysUtils.SysLocale.MiddleEast) && (Value != 0))
            {
                if (FParentBiDiMode)
                {
                    ParentBiDiModeChanged();
                }
                else
                {
                    AdjustBiDiBehavior();
                }
            }
        }

        /// <summary>
        /// Items are refreshed only when the notice comes from the list currently held in Images.
        /// </summary>
        internal void ImageListChange(object Sender)
        {
            if (Object.Equals(Sender, Images))
            {
                UpdateItems();
            }
        }

        /// <summary>
        /// BiDiMode is streamed only when it was set explicitly; an inherited mode is taken again
        /// from the parent control after loading.
        /// </summary>
        internal bool IsBiDiModeStored()
        {
            Boolean Result = !(FParentBiDiMode);
            return Result;
        }

        /// <summary>
        /// Builds the image of the native menu behind Handle while a window is attached, and uses
        /// an empty array otherwise. It compares that image with FMenuImage through ImageEqual. It
        /// returns true and keeps the new image only when the two differ; SetWindowHandle calls it
        /// for the side effect.
        /// </summary>
        internal bool UpdateImage()
        {
            Boolean Result = false;
            Byte[] Image = null;
            Byte[] OldImage = Image;
            Byte[] NewImage = new Byte[0];
            Byte[] Target = NewImage;
            if (OldImage != null)
            {
                int TempLength;
                if ((TempLength = OldImage.Length) > 0)
                    TempLength = 0;
                if (TempLength > 0)
                    Array.Copy(OldImage, Target, TempLength);
            }
            Image = NewImage;
            if (FWindowHandle != 0)
            {
                Image = BuildMenuImage(Handle);
            }
            if (!(Borland.Vcl.Units.Menus.ImageEqual(FMenuImage, Image)))
            {
                Result = true;
                FMenuImage = Image;
            }
            return Result;
        }

        /// <summary>
        /// The flag is kept on the root item as a TMenuItemAutoFlag; cItemAutoFlagToMenu converts
        /// by the item flag's ordinal, and SetAutoHotkeys maps back through cMenuAutoFlagToItem.
        /// </summary>
        internal TMenuAutoFlag GetAutoHotkeys()
        {
            TMenuAutoFlag Result = Borland.Vcl.Units.Menus.cItemAutoFlagToMenu[(int)(this.Items.FAutoHotkeys)];
            return Result;
        }

        internal void SetAutoHotkeys([In] TMenuAutoFlag Value)
        {
            Items.FAutoHotkeys = Borland.Vcl.Units.Menus.cMenuAutoFlagToItem[(int)(Value)];
        }

        /// <summary>
        /// Same mapping as GetAutoHotkeys, applied to the root item's line-reduction flag.
        /// </summary>
        internal TMenuAutoFlag GetAutoLineReduction()
        {
            TMenuAutoFlag Result = Borland.Vcl.Units.Menus.cItemAutoFlagToMenu[(int)(this.Items.FAutoLineReduction)];
            return Result;
        }

        internal void SetAutoLineReduction([In] TMenuAutoFlag Value)
        {
            Items.FAutoLineReduction = Borland.Vcl.Units.Menus.cMenuAutoFlagToItem[(int)(Value)];
        }

        /// <summary>
        /// Flattens the menu's top-level items into bytes. For each position it writes the
        /// caption's bytes, then one marker byte for each of the state bits 2, 64 and 1 that is
        /// set, then byte 59 as the item terminator. The buffer is finally trimmed to the bytes
        /// written. Two menus therefore give equal images only when the text and these bits match
        /// at every position.
        /// </summary>
        internal byte[] BuildMenuImage([HMENU] UInt32 Menu)
        {
            Int32 I;
            UInt32 Flags;
            Int32 Capacity = 512;
            Byte[] Result = null;
            Byte[] OldResult = Result;
            Int32 NewLength = Capacity;
            if (Capacity < 0)
            {
                NewLength = 0;
            }
            // OldResult is always null here, so this step only allocates the first buffer of 512
            // bytes.
            Byte[] Aux = new Byte[NewLength];
            Int32 TempLength;
            if (Capacity > 0)
            {
                if (OldResult != null)
                {
                    if ((TempLength = OldResult.Length) > Capacity)
                    {
                        TempLength = Capacity;
                    }
                    if (TempLength > 0)
                    {
                        Array.Copy(OldResult, Aux, TempLength);
                    }
                }
            }
            Result = Aux;
            Int32 Offset = 0;
            // Items are visited by index I, and the same flag value 1024 is passed to both the
            // text read and the state read.
            Int32 Count = Borland.Vcl.Units.Windows.GetMenuItemCount(Menu);
            for (I = 0; I <= Count - 1; I++)
            {
                // DoGetMenuString supplies the caption, taking it from the matching TMenuItem when
                // the menu is owner-drawn.
                String S = this.DoGetMenuString(Menu, (UInt32)I, 1024u);
                Byte[] Temp = Borland.Delphi.Units.System.BytesOf(S);
                Int32 L = Temp != null ? Temp.Length : 0;
                // Room is checked for the caption plus 4 bytes, which is enough for the three
                // possible marker bytes and the terminator. On overflow Capacity doubles, for
                // example from 512 to 1024, and the bytes written so far are copied into the
                // larger buffer.
                if (Offset + L + 4 > Capacity)
                {
                    Capacity += Capacity;
                    Byte[] Previous = Result;
                    Int32 GrownLength = Capacity;
                    if (Capacity < 0)
                    {
                        GrownLength = 0;
                    }
                    Byte[] Grown = new Byte[GrownLength];
                    Byte[] Target = Grown;
                    if (Capacity > 0)
                    {
                        if (Previous != null)
                        {
                            if ((TempLength = Previous.Length) > Capacity)
                            {
                                TempLength = Capacity;
                            }
                            if (TempLength > 0)
                            {
                                Array.Copy(Previous, Target, TempLength);
                            }
                        }
                    }
                    Result = Grown;
                }
                Array.Copy(Temp, 0, Result, Offset, Temp != null ? Temp.Length : 0);
                Offset += Temp != null ? Temp.Length : 0;
                // The state is cut to its low 16 bits before the flag tests.
                Flags = (ushort)Borland.Vcl.Units.Windows.GetMenuState(Menu, (UInt32)I, 1024u);
                if ((Flags & 2) != 0)
                {
                    Result[Offset] = 36;
                    Offset++;
                }
                if ((Flags & 64) != 0)
                {
                    Result[Offset] = 64;
                    Offset++;
                }
                if ((Flags & 1) != 0)
                {
                    Result[Offset] = 35;
                    Offset++;
                }
                // Every item ends with byte 59, so an item with an empty caption and no flags
                // still adds one byte to the image.
                Result[Offset] = 59;
                Offset++;
            }
            Byte[] Image = Result;
            // Exactly Offset bytes are copied, so the result length equals the bytes written; a
            // menu with no items yields an empty array.
            Byte[] Empty = new Byte[Offset];
            Byte[] EmptyTarget = Empty;
            if (Image != null)
            {
                int CopyLength;
                if ((CopyLength = Image.Length) > Offset)
                    CopyLength = Offset;
                if (CopyLength > 0)
                    Array.Copy(Image, EmptyTarget, CopyLength);
            }
            Result = Empty;
            return Result;
        }

        /// <summary>
        /// In a Middle East locale this flips BiDiMode to the opposite direction and back, so
        /// DoBiDiModeChanged runs twice and the native type flags end up reapplied for the original
        /// mode. The finally block restores both the mode and FParentBiDiMode, which the setter
        /// clears. Outside that locale nothing happens.
        /// </summary>
        protected internal void AdjustBiDiBehavior()
        {
            if (Borland.Vcl.Units.SysUtils.SysLocale.MiddleEast)
            {
                TBiDiMode saveBiDiMode = FBiDiMode;
                Boolean savePBDM = FParentBiDiMode;
                try
                {
                    // Every mode other than left-to-right flips to left-to-right, so the first
                    // assignment always differs from the saved mode and SetBiDiMode acts on it.
                    if (BiDiMode == TBiDiMode.bdLeftToRight)
                    {
                        BiDiMode = TBiDiMode.bdRightToLeft;
                    }
                    else
                    {
                        BiDiMode = TBiDiMode.bdLeftToRight;
                    }
                }
                finally
                {
                    BiDiMode = saveBiDiMode;
                    FParentBiDiMode = savePBDM;
                }
            }
        }

        /// <summary>
        /// Raises the single assigned handler and does nothing when none is set. Loaded passes a
        /// null Source with Rebuild false.
        /// </summary>
        protected internal virtual void DoChange(TMenuItem Source, Boolean Rebuild)
        {
            if (FOnChange != null)
            {
                FOnChange(this, Source, Rebuild);
            }
        }

        /// <summary>
        /// Acts only in a Middle East locale with a window attached. It reads the type of the first
        /// native menu item and checks whether its bits under mask 24576 agree with IsRightToLeft.
        /// If they disagree, it sets or clears those bits and redraws the window's menu bar. The
        /// 80-byte text buffer is released in finally, also on the early returns.
        /// </summary>
        protected internal void DoBiDiModeChanged()
        {
            UInt32 Handle;
            tagMENUITEMINFO mii = new tagMENUITEMINFO();
            if (Borland.Vcl.Units.SysUtils.SysLocale.MiddleEast && WindowHandle != 0)
            {
                Handle = GetHandle();
                mii.cbSize = 44;
                mii.fMask = 16;
                mii.cch = 80;
                mii.dwTypeData = Marshal.AllocHGlobal(80);
                try
                {
                    if (Borland.Vcl.Units.Windows.GetMenuItemInfo(Handle, 0, unchecked((LongBool)(-1)), ref mii) == (LongBool)0)
                    {
                        return;
                    }
                    // When the bits already match the wanted direction nothing is written, and the
                    // buffer is still freed.
                    if (((mii.fType & 24576u) != 0) == IsRightToLeft())
                    {
                        return;
                    }
                    // Example: with IsRightToLeft true the bits are cleared and then OR'd with
                    // 24576 * 1, so all are set. With false, 24576 * 0 adds nothing and the bits
                    // stay clear.
                    mii.fType = mii.fType & ~24576u | 24576u * (UInt32)(IsRightToLeft() ? 1 : 0);
                    mii.fMask = 16;
                    // The menu bar is redrawn only when the new type was actually stored.
                    if (Borland.Vcl.Units.Windows.SetMenuItemInfo(Handle, 0, unchecked((LongBool)(-1)), ref mii) != (LongBool)0)
                    {
                        Borland.Vcl.Units.Windows.DrawMenuBar(WindowHandle);
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(mii.dwTypeData);
                }
            }
        }

        /// <summary>
        /// For an owner-drawn menu the text comes from the TMenuItem rather than the native menu.
        /// An entry with state bit 16 is matched by its submenu handle, and other entries are
        /// matched by command ID. An ID of UInt32.MaxValue means the entry has no command, and an
        /// entry with no matching item gives "". Otherwise GetMenuString reads the native text into
        /// a 1024-character buffer.
        /// </summary>
        protected internal string DoGetMenuString([HMENU] UInt32 Menu, UInt32 ItemID, UInt32 Flag)
        {
            String Result;
            StringBuilder Buffer;
            TMenuItem Item;
            UInt32 Flags;
            if (IsOwnerDraw())
            {
                Item = null;
                Flags = (ushort)Borland.Vcl.Units.Windows.GetMenuState(Menu, ItemID, Flag);
                if ((Flags & 16) != 0)
                {
                    Menu = Borland.Vcl.Units.Windows.GetSubMenu(Menu, (Int32)ItemID);
                    Item = FindItem((int)(Menu), TFindItemKind.fkHandle);
                }
                else
                {
                    ItemID = Borland.Vcl.Units.Windows.GetMenuItemID(Menu, (Int32)ItemID);
                    if (ItemID != UInt32.MaxValue)
                    {
                        Item = FindItem((int)(ItemID), TFindItemKind.fkCommand);
                    }
                }
                if (Item != null)
                {
                    Result = Item.Caption;
                }
                else
                {
                    Result = "";
                }
            }
            else
            {
                Buffer = new StringBuilder(1024);
                Borland.Vcl.Units.Windows.GetMenuString(Menu, ItemID, Buffer, Buffer.Capacity, Flag);
                Result = Buffer.ToString();
            }
            return Result;
        }

        /// <summary>
        /// The menu's handle is the root item's handle, or 0 while Items is null.
        /// </summary>
        [return: HMENU]
        protected internal virtual UInt32 GetHandle()
        {
            UInt32 Result;
            if (FItems == null)
            {
                Result = 0;
            }
            else
            {
                Result = FItems.GetHandle();
            }
            return Result;
        }

        /// <summary>
        /// Holding an image list also counts as owner-draw, so captions are read from the items
        /// whenever Images is set.
        /// </summary>
        protected internal Boolean IsOwnerDraw()
        {
            Boolean Result;
            Result = OwnerDraw || (Images != (TCustomImageList)null);
            return Result;
        }

        /// <summary>
        /// After the base loading step, one change is raised with a null source and no rebuild, so
        /// handlers see the loaded menu.
        /// </summary>
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
            DoChange(null, false);
        }

        #region IComponentHooks Members

        /// <summary>
        /// The hook forwards to the virtual method, so an override of Loaded receives calls made
        /// through IComponentHooks.
        /// </summary>
        void IComponentHooks.Loaded()
        {
            this.Loaded();
        }

        #endregion

        /// <summary>
        /// Receives changes from the root item, wired in the constructor. It passes them on to
        /// DoChange only while none of the component-state bits masked by 9 is set; otherwise the
        /// change is dropped.
        /// </summary>
        protected internal virtual void MenuChanged(object Sender, TMenuItem Source, Boolean Rebuild)
        {
            if (((int)TComponentHelper.get_ComponentState(this) & 9) == 0)
            {
                DoChange(Source, Rebuild);
            }
        }

        /// <summary>
        /// Base handling runs first. When the held image list is being removed, Images is cleared
        /// through SetImages, which unregisters the change link and updates the items.
        /// </summary>
        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
            if (Object.Equals(AComponent, Images) && Operation == TOperation.opRemove)
            {
                Images = null;
            }
        }

        #region IComponentHooks Members

        void IComponentHooks.Notification(Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }

        #endregion

        /// <summary>
        /// Child ordering is delegated to the root item, whose children are the menu's items.
        /// </summary>
        protected internal virtual void SetChildOrder(Component Child, Int32 Order)
        {
            FItems.SetChildOrder(Child, Order);
        }

        #region IComponentHooks Members

        void IComponentHooks.SetChildOrder(Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }

        #endregion

        /// <summary>
        /// Applies UpdateItem to every item that IterateMenus reaches from the merged menu and
        /// Items.
        /// </summary>
        protected internal void UpdateItems()
        {
            Borland.Vcl.Units.Menus.IterateMenus(new TIterator(Borland.Vcl.Units.Menus.UpdateItem), Items.FMerged, Items);
        }

        /// <summary>
        /// The accessor and the mutator lock on the instance. The event holds a single handler, not
        /// a chain.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TMenuChangeEvent get_OnChange()
        {
            TMenuChangeEvent Result = FOnChange;
            return Result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnChange(TMenuChangeEvent Value)
        {
            FOnChange = Value;
        }
        #endregion

        #region Protected Internal Events
        /// <summary>
        /// add replaces any handler already held instead of combining with it. remove clears the
        /// handler only when it is given the handler currently held; any other handler is ignored.
        /// </summary>
        [Browsable(false)]
        protected internal event TMenuChangeEvent OnChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnChange(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnChange() == value)
                {
                    set_OnChange(null);
                }
            }
        }
        #endregion

        #region Public Class Constructors
        /// <summary>
        /// The order of steps matters. The root item is created and wired to MenuChanged before
        /// anything can change it, and its FMenu links back here. The image change link is routed
        /// to ImageListChange before Images can be set. The menu then starts out inheriting
        /// BiDiMode with both auto flags automatic, and ParentBiDiModeChanged asks for the mode of
        /// the control found for WindowHandle.
        /// </summary>
        public TMenu(Component AOwner) : base()
        {
            TComponentHelper.Create(this, AOwner);
            FItems = new TMenuItem(this);
            FItems.FOnChange = MenuChanged;
            FItems.FMenu = this;
            FImageChangeLink = new TChangeLink();
            FImageChangeLink.set_OnChange(ImageListChange);
            FParentBiDiMode = true;
            FItems.FAutoHotkeys = TMenuItemAutoFlag.maAutomatic;
            FItems.FAutoLineReduction = TMenuItemAutoFlag.maAutomatic;
            ParentBiDiModeChanged();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns a new item constructed with this menu; because the method is virtual, a subclass
        /// can return another item type.
        /// </summary>
        public virtual TMenuItem CreateMenuItem()
        {
            TMenuItem Result = new TMenuItem(this);
            return Result;
        }

        /// <summary>
        /// Disposed_ turns repeated calls into no-ops. The root item and the change link are freed
        /// before the base component is disposed.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FItems.Free();
                FImageChangeLink.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Searches command IDs over Items and the merged menu. A match is clicked and true is
        /// returned; false means no item holds that command.
        /// </summary>
        public Boolean DispatchCommand(UInt16 ACommand)
        {
            TMenuItem Item;
            Boolean Result = false;
            Item = FindItem(ACommand, TFindItemKind.fkCommand);
            if (Item != null)
            {
                Item.Click();
                Result = true;
            }
            return Result;
        }

        /// <summary>
        /// Looks up the item whose submenu handle is AHandle. Unless state bit 16 is set, it
        /// refreshes the item's actions first, then clicks the item and rebuilds its handle if
        /// hotkeys or separator lines were recomputed. It returns true only when an item matched.
        /// For an unmatched handle on a TPopupMenu it refreshes the actions of the root item
        /// instead and returns false.
        /// </summary>
        public Boolean DispatchPopup([HMENU] UInt32 AHandle)
        {
            TMenuItem Item;
            Boolean WasRebuilt;
            Boolean Result = false;
            Item = FindItem((int)(AHandle), TFindItemKind.fkHandle);
            if (Item != null)
            {
                if (((int)TComponentHelper.get_ComponentState(Item) & 16) == 0)
                {
                    Item.InitiateActions();
                }
                Item.Click();
                WasRebuilt = Item.InternalRethinkHotkeys(false);
                // Lines are rethought on the left of the OR, so they are recomputed even when the
                // hotkeys already changed; putting WasRebuilt first would skip that call.
                WasRebuilt = Item.InternalRethinkLines(false) || WasRebuilt;
                if (WasRebuilt)
                {
                    Item.RebuildHandle();
                }
                if (Borland.Vcl.Units.Forms.Application.MainForm != null)
                {
                    TForm MainForm = Borland.Vcl.Units.Forms.Application.MainForm;
                    // When the item is the MDI main form's window menu and the MDI client answers
                    // message 564 with a nonzero value, the main form's menu bar is redrawn.
                    if (MainForm.FormStyle == TFormStyle.fsMDIForm && Object.Equals(MainForm.WindowMenu, Item) && Borland.Vcl.Units.Menus.SendMessage(MainForm.ClientHandle, 564u, 0, 0) != 0)
                    {
                        Borland.Vcl.Units.Windows.DrawMenuBar(MainForm.Handle);
                    }
                }
                Result = true;
            }
            else if (((int)TComponentHelper.get_ComponentState(this) & 16) == 0 && this is TPopupMenu)
            {
                this.Items.InitiateActions();
            }
            return Result;
        }

        /// <summary>
        /// Value is read as a command ID, a handle value or a short cut depending on Kind. The
        /// finder walks Items and the merged menu through IterateMenus, and FoundItem stays null
        /// when no item matched.
        /// </summary>
        public TMenuItem FindItem(Int32 Value, TFindItemKind Kind)
        {
            ListBoxHost Finder = new ListBoxHost();
            Finder.Value = Value;
            Finder.Kind = Kind;
            Borland.Vcl.Units.Menus.IterateMenus(new TIterator(Finder.Find), Items.FMerged, Items);
            TMenuItem Result = Finder.FoundItem;
            return Result;
        }

        public virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            FItems.GetChildren(Proc, Root);
        }

        /// <summary>
        /// ByCommand selects matching by command ID, and otherwise matching is by handle. A
        /// TPopupMenu whose own handle equals Value answers with its own HelpContext. Otherwise the
        /// search climbs from the matched item through its parents to the first nonzero context.
        /// For example, an item with context 0 under a parent with 12 gives 12, and the result is 0
        /// when no item in the chain has one.
        /// </summary>
        public THelpContext GetHelpContext(Int32 Value, Boolean ByCommand)
        {
            TMenuItem Item;
            TFindItemKind Kind;
            THelpContext Result = 0;
            Kind = TFindItemKind.fkHandle;
            if (ByCommand)
            {
                Kind = TFindItemKind.fkCommand;
            }
            if (Kind == TFindItemKind.fkHandle && this is TPopupMenu && (int)((this as TPopupMenu).Handle) == Value)
            {
                Result = (this as TPopupMenu).HelpContext;
            }
            else
            {
                Item = FindItem(Value, Kind);
                while (Item != null && Item.FHelpContext == 0)
                {
                    Item = Item.FParent;
                }
                if (Item != null)
                {
                    Result = Item.FHelpContext;
                }
            }
            return Result;
        }

        [Browsable(false)]
        public TCustomImageList Images
        {
            get
            {
                TCustomImageList Result = FImages;
                return Result;
            }
            set
            {
                SetImages(value);
            }
        }

        /// <summary>
        /// Right-to-left holds only in a Middle East locale, and then for every mode except
        /// left-to-right, mixed modes included.
        /// </summary>
        public Boolean IsRightToLeft()
        {
            Boolean Result;
            Result = (Borland.Vcl.Units.SysUtils.SysLocale.MiddleEast) && (BiDiMode != TBiDiMode.bdLeftToRight);
            return Result;
        }

        /// <summary>
        /// Turns the key message into a short cut, finds the item bound to it and lets
        /// ClickShortCut click the chain from the root down. Root and the found item are pushed on
        /// ShortCutItems while in use and popped in finally blocks, so their host references can be
        /// cleared if the items are freed during a click. When a click moves the short cut to
        /// another item, the search and click repeat until Root.Value is null or the result is
        /// anything else.
        /// </summary>
        public virtual Boolean IsShortCut(ref TWMKey Message)
        {
            ShortCutBinding Binding = new ShortCutBinding();
            Binding.ShortCut = Borland.Vcl.Units.Menus.ShortCutFromMessage(Message);
            TMenu.ShortCutResult ClickResult;
            MenuItemHost Root = new MenuItemHost(FItems);
            Binding.ShortCutItem = new MenuItemHost(null);
            ((TOrderedList)Borland.Vcl.Units.Menus.ShortCutItems).Push(Root);
            try
            {
                do
                {
                    // Reset on each pass, so a pass that finds no item ends the loop.
                    ClickResult = TMenu.ShortCutResult.crDisabled;
                    Binding.ShortCutItem.Value = FindItem((ushort)Binding.ShortCut, TFindItemKind.fkShortCut);
                    if (Binding.ShortCutItem.Value != null)
                    {
                        ((TOrderedList)Borland.Vcl.Units.Menus.ShortCutItems).Push(Binding.ShortCutItem);
                        try
                        {
                            ClickResult = ClickShortCut(this, ref Binding, ref Binding.ShortCutItem.Value, 0);
                        }
                        finally
                        {
                            ((TOrderedList)Borland.Vcl.Units.Menus.ShortCutItems).Pop();
                        }
                    }
                } while (Root.Value != null && ClickResult == TMenu.ShortCutResult.crShortCutMoved);
            }
            finally
            {
                ((TOrderedList)Borland.Vcl.Units.Menus.ShortCutItems).Pop();
            }
            Boolean Result;
            // Returns false only when no item holds the short cut and the menu still exists.
            // Example: an unbound key leaves the item null with the root set, so the result is
            // false. If the menu is freed during a click, the result is true.
            Result = !(Binding.ShortCutItem.Value == null && Root.Value != null);
            return Result;
        }

        /// <summary>
        /// When inheriting, this copies the BiDiMode of the window control found for WindowHandle.
        /// The setter clears FParentBiDiMode, so the flag is set back to true afterwards. When no
        /// control is found the mode is left unchanged.
        /// </summary>
        public void ParentBiDiModeChanged()
        {
            TWinControl TmpControl;
            if (FParentBiDiMode)
            {
                TmpControl = Borland.Vcl.Units.Controls.FindControl(WindowHandle);
                if (TmpControl != null)
                {
                    BiDiMode = TmpControl.BiDiMode;
                    FParentBiDiMode = true;
                }
            }
        }

        /// <summary>
        /// Same as the parameterless overload but takes the control as given; AControl must be a
        /// TControl, or the cast throws.
        /// </summary>
        public void ParentBiDiModeChanged(Object AControl)
        {
            if (FParentBiDiMode)
            {
                BiDiMode = ((TControl)(AControl)).BiDiMode;
                FParentBiDiMode = true;
            }
        }

        /// <summary>
        /// Answers a menu-character message for the entries of Message.Menu. Result carries a code
        /// in the high word and an item position in the low word. The first pass matches
        /// accelerator characters in captions. The second pass, used only when no accelerator
        /// matched, matches items by their first letter.
        /// </summary>
        public void ProcessMenuChar(TWMMenuChar Message)
        {
            Message.Result = 0;
            Int32 I;
            UInt32 State;
            Int32 Item = -1;
            Int32 Count, Popup = -1, PopupRecall = -1;
            Count = Borland.Vcl.Units.Windows.GetMenuItemCount(Message.Menu);
            for (I = 0; I <= Count - 1; I++)
            {
                State = (ushort)Borland.Vcl.Units.Windows.GetMenuState(Message.Menu, (UInt32)I, 1024u);
                if (MatchesAccel(this, Message.Menu, (ushort)State, I, (char)Message.User))
                {
                    // A disabled accelerator match marks Item as -2 only while no enabled match
                    // has been seen; a later enabled match overwrites the mark.
                    if ((State & 2) != 0)
                    {
                        if (Item < 0)
                        {
                            Item = -2;
                        }
                    }
                    else
                    {
                        if (Item < 0)
                        {
                            // The first enabled match gives code 2, meaning a single item; any
                            // further match switches the code to 3, meaning several.
                            Item = I;
                            Message.Result = 2;
                        }
                        else
                        {
                            Message.Result = 3;
                        }
                        // An entry with state bit 128 is remembered in Popup, and an enabled match
                        // after it is recorded in PopupRecall. With several matches, PopupRecall
                        // picks the position that is reported.
                        if ((State & 128) != 0)
                        {
                            Popup = I;
                        }
                        else if (Popup >= 0)
                        {
                            PopupRecall = I;
                        }
                    }
                }
            }
            // Item -2 means every accelerator match was disabled. The result 65536 is code 1 in
            // the high word with position 0.
            if (Item < -1)
            {
                Message.Result = 65536;
            }
            else
            {
                // This pass runs only when no accelerator matched at all. A disabled first-letter
                // match ends the search at once with 65536.
                if (Item < 0)
                {
                    for (I = 0; I <= Count - 1; I++)
                    {
                        State = (ushort)Borland.Vcl.Units.Windows.GetMenuState(Message.Menu, (UInt32)I, 1024u);
                        if (MatchesFirstLetter(this, Message.Menu, (ushort)State, I, (char)Message.User))
                        {
                            if ((State & 2) != 0)
                            {
                                Message.Result = 65536;
                                return;
                            }
                            if (Item < 0)
                            {
                                Item = I;
                                Message.Result = 2;
                            }
                            else
                            {
                                Message.Result = 3;
                            }
                            if ((State & 128) != 0)
                            {
                                Popup = I;
                            }
                            else if (Popup >= 0)
                            {
                                PopupRecall = I;
                            }
                        }
                    }
                }
                // Example: a single match at position 3 gives 2 << 16 | 3 = 131075. Matches at 1
                // and 4 with no entry having bit 128 give 3 << 16 | 1 = 196609. With no match at
                // all the result stays 0.
                if (Message.Result == 2)
                {
                    Message.Result = Message.Result << 16 | Item;
                }
                else if (Message.Result == 3)
                {
                    if (PopupRecall < 0)
                    {
                        PopupRecall = Item;
                    }
                    Message.Result = Message.Result << 16 | PopupRecall;
                }
            }
        }

        /// <summary>
        /// Stored on the root item through the mapping tables in GetAutoHotkeys and SetAutoHotkeys.
        /// </summary>
        [Browsable(false)]
        public TMenuAutoFlag AutoHotkeys
        {
            get
            {
                TMenuAutoFlag Result = GetAutoHotkeys();
                return Result;
            }
            [param: In]
            set
            {
                SetAutoHotkeys(value);
            }
        }

        /// <summary>
        /// Stored on the root item through the line-reduction mapping tables.
        /// </summary>
        [Browsable(false)]
        public TMenuAutoFlag AutoLineReduction
        {
            get
            {
                TMenuAutoFlag Result = GetAutoLineReduction();
                return Result;
            }
            [param: In]
            set
            {
                SetAutoLineReduction(value);
            }
        }

        /// <summary>
        /// Assigning a value goes through SetBiDiMode, which detaches the mode from the parent
        /// control.
        /// </summary>
        public TBiDiMode BiDiMode
        {
            get
            {
                TBiDiMode Result = FBiDiMode;
                return Result;
            }
            set
            {
                SetBiDiMode(value);
            }
        }

        /// <summary>
        /// Streaming predicate: BiDiMode is written only when it is not inherited.
        /// </summary>
        public bool stored_BiDiMode()
        {
            Boolean Result = IsBiDiModeStored();
            return Result;
        }

        /// <summary>
        /// Read-only handle of the root item; 0 while Items is null.
        /// </summary>
        [HMENU]
        [Browsable(false)]
        public UInt32 Handle
        {
            [return: HMENU]
            get
            {
                UInt32 Result = GetHandle();
                return Result;
            }
        }

        [Browsable(false)]
        public Boolean OwnerDraw
        {
            get
            {
                Boolean Result = FOwnerDraw;
                return Result;
            }
            set
            {
                SetOwnerDraw(value);
            }
        }

        [Browsable(false)]
        public Boolean ParentBiDiMode
        {
            get
            {
                Boolean Result = FParentBiDiMode;
                return Result;
            }
            set
            {
                SetParentBiDiMode(value);
            }
        }

        /// <summary>
        /// Assigning a handle refreshes the menu image and, in a Middle East locale, reapplies the
        /// direction.
        /// </summary>
        [HWND]
        [Browsable(false)]
        public UInt32 WindowHandle
        {
            [return: HWND]
            get
            {
                UInt32 Result = FWindowHandle;
                return Result;
            }
            [param: HWND]
            set
            {
                SetWindowHandle(value);
            }
        }
        /// <summary>
        /// The root item; every menu item hangs below it.
        /// </summary>
        [Browsable(true)]
        public TMenuItem Items
        {
            get
            {
                TMenuItem Result = FItems;
                return Result;
            }
        }
        /// <summary>
        /// Name, Tag and the streaming, design-state and ownership members below forward to
        /// TComponentHelper with this menu as the instance. Each explicit IComponentHooks or
        /// IPersistent member calls the virtual method beside it, so an override here is reached
        /// through the interface too.
        /// </summary>
        [return: TComponentName]
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }

        [SpecialName]
        [return: TComponentName]
        public String get_Name()
        {
            String Result = GetName();
            return Result;
        }

        protected internal virtual void SetName([In, TComponentName] String NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }

        #region IComponentHooks Members

        void IComponentHooks.SetName(string NewName)
        {
            this.SetName(NewName);
        }

        #endregion

        [SpecialName]
        public void set_Name([In, TComponentName] String NewName)
        {
            SetName(NewName);
        }

        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }

        [return: Variant]
        protected internal Object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }

        [Browsable(true)]
        [Variant]
        public Object Tag
        {
            [return: Variant]
            get
            {
                Object Result = GetTag();
                return Result;
            }
            [param: Variant]
            set
            {
                SetTag(value);
            }
        }

        protected internal void SetTag([Variant] Object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        protected internal void ChangeName([In, TComponentName] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        #region IPersistent Members

        void IPersistent.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        #endregion

        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }

        #region IComponentHooks Members

        Component IComponentHooks.GetChildOwner()
        {
            return this.GetChildOwner();
        }

        #endregion

        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        #region IComponentHooks Members

        Component IComponentHooks.GetChildParent()
        {
            return this.GetChildParent();
        }

        #endregion

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        #region IPersistent Members

        MarshalByRefObject IPersistent.GetOwner()
        {
            return this.GetOwner();
        }

        #endregion

        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }

        protected internal void HandleDisposed(Object Sender, EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        #region IComponentHooks Members

        void IComponentHooks.PaletteCreated()
        {
            this.PaletteCreated();
        }

        #endregion

        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        #region IComponentHooks Members

        void IComponentHooks.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }

        #endregion

        protected internal void SetAncestor(Boolean Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        protected internal void SetDesigning(Boolean Value, [DefaultParameterValue(true)] Boolean SetChildren)
        {
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }

        protected internal void SetInline(Boolean Value)
        {
            TComponentHelper.SetInline(this, Value);
        }

        protected internal void SetDesignInstance(Boolean Value)
        {
            TComponentHelper.SetDesignInstance(this, Value);
        }

        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }

        #region IComponentHooks Members

        void IComponentHooks.Updating()
        {
            this.Updating();
        }

        #endregion

        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        #region IComponentHooks Members

        void IComponentHooks.Updated()
        {
            this.Updated();
        }

        #endregion

        protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        #region IComponentHooks Members

        void IComponentHooks.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        #endregion

        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        #region IComponentHooks Members

        void IComponentHooks.ValidateContainer(Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }

        #endregion

        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        #region IComponentHooks Members

        void IComponentHooks.ValidateInsert(Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }

        #endregion

        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }

        #region IComponentHooks Members

        void IComponentHooks.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }

        #endregion

        #region Component Methods
        /// <summary>
        /// Component-level operations are all delegated to TComponentHelper with this menu as the
        /// instance.
        /// </summary>
        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }

        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }

        public virtual Boolean ExecuteAction(TBasicAction Action)
        {
            return TComponentHelper.ExecuteAction(this, Action);
        }

        public Component FindComponent([In] string AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }

        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        public TComponentEnumerator GetEnumerator()
        {
            return TComponentHelper.GetEnumerator(this);
        }

        public virtual Component GetParentComponent()
        {
            return TComponentHelper.GetParentComponent(this);
        }

        public virtual String GetNamePath()
        {
            return TComponentHelper.GetNamePath(this);
        }

        public virtual Boolean HasParent()
        {
            return TComponentHelper.HasParent(this);
        }

        public void InsertComponent(Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }

        public void RemoveComponent(Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }

        public virtual void SetParentComponent(Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }

        public void SetSubComponent(Boolean IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        public virtual Boolean UpdateAction(TBasicAction Action)
        {
            return TComponentHelper.UpdateAction(this, Action);
        }
        #endregion

        #region IInterfaceComponentReference Methods
        /// <summary>
        /// Interface-reference checks are delegated to TComponentHelper.
        /// </summary>
        public Boolean IsImplementorOf([In, IInterface] Object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }

        public Boolean ReferenceInterface([In, IInterface] Object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }
        #endregion
        #endregion

        #region Public Class Methods
        /// <summary>
        /// Static forms of the rename and reparent operations that work on any component passed in.
        /// </summary>
        public static void ChangeComponentName(Component Instance, [In] String NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(Component Instance, Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }
        #endregion

        #region IPersistent Members

        /// <summary>
        /// Copying to and from other persistent objects goes through TPersistentHelper.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        #endregion

        #region Persistent Members

        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        #endregion

        #region TObject Members

        /// <summary>
        /// Object-level services such as freeing, class lookup and message dispatch go through
        /// TObjectHelper.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class reference for TMenu; CreateInstance builds a new TMenu for the given owner.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class MenuClass : ClassReference
        {
            // The class reference of TMenu.
            public static MenuClass Instance;

            public MenuClass()
                : base()
            {
                FInstanceTypeHandle = typeof(TMenu).TypeHandle;
            }

            /// <summary>
            /// Instance is created once, and running TMenu's class constructor here makes sure the
            /// Menus unit's static state is initialized before the reference is used.
            /// </summary>
            static MenuClass()
            {
                Instance = new TMenu.MenuClass();
                RuntimeHelpers.RunClassConstructor(typeof(TMenu).TypeHandle);
            }

            public virtual object CreateInstance(Component AOwner)
            {
                object Result = new TMenu(AOwner);
                return Result;
            }

            protected internal virtual void UpdateRegistry(bool Register, [In] String ClassID, [In] String ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }

        /// <summary>
        /// Class-level methods take the class reference as Self and forward it to TObjectHelper.
        /// </summary>
        [TMethod(4u)]
        public static String ClassName(MenuClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        public static Boolean ClassNameIs(MenuClass Self, [In] String Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(MenuClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        public static Type ClassInfo(MenuClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        public static Boolean InheritsFrom(MenuClass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(MenuClass Self, [In] String AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(MenuClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public Object FieldAddress([In] String AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Runs the Menus unit's class constructor, so its static state is initialized before any
        /// TMenu member reads it.
        /// </summary>
        static TMenu()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
        }

        /// <summary>
        /// Walks N parents up from Item. For example, N = 2 returns the grandparent and N = 0
        /// returns Item itself; the result is null when the chain ends before N steps.
        /// </summary>
        private static TMenuItem GetAncestor(TMenuItem Item, Int32 N)
        {
            TMenuItem Result = Item;
            while (N > 0 && Result != null)
            {
                Result = Result.Parent; N--;
            }
            return Result;
        }

        /// <summary>
        /// Recurses to the top ancestor first, so clicks run from the root down to the short-cut
        /// item, and a level is clicked only when the level above returned crClicked or
        /// crShortCutMoved. Level counts the steps above the original item. Item is passed by
        /// reference, so when this level relocates its item after a move, the caller's Parent
        /// variable is replaced and the level below checks against the new parent.
        /// </summary>
        private static TMenu.ShortCutResult ClickShortCut([In] TMenu Self, [In] ref ShortCutBinding Binding, ref TMenuItem Item, Int32 Level)
        {
            TMenu.ShortCutResult Result = TMenu.ShortCutResult.crClicked; TMenuItem Parent = Item.Parent;
            if (Parent != null)
            {
                Result = ClickShortCut(Self, ref Binding, ref Parent, Level + 1);
            }
            switch (Result)
            {
                // A disabled or freed result from above stops all clicks below and is passed up
                // unchanged.
                case TMenu.ShortCutResult.crDisabled:
                    break;
                case TMenu.ShortCutResult.crShortCutFreed:
                    break;
                default:
                    // After a move above, the short cut is searched again if the held item was
                    // cleared or no longer carries it; no holder gives crShortCutFreed. This
                    // level's item becomes the ancestor Level steps above the found item. If that
                    // item does not sit under this level's possibly replaced Parent,
                    // crShortCutMoved is returned without a click. At Level 0 the item is the
                    // short-cut item itself, and the result turns back into crClicked.
                    if (Result == TMenu.ShortCutResult.crShortCutMoved)
                    {
                        if (Binding.ShortCutItem.Value == null || Binding.ShortCutItem.Value.ShortCut != Binding.ShortCut)
                        {
                            Binding.ShortCutItem.Value = Self.FindItem((ushort)Binding.ShortCut, TFindItemKind.fkShortCut);
                            if (Binding.ShortCutItem.Value == null)
                            {
                                Result = TMenu.ShortCutResult.crShortCutFreed;
                                break;
                            }
                        }
                        Item = GetAncestor(Binding.ShortCutItem.Value, Level);
                        if (Item == null || !Object.Equals(Item.Parent, Parent))
                        {
                            break;
                        }
                        if (Level == 0)
                        {
                            Result = TMenu.ShortCutResult.crClicked;
                        }
                    }
                    if (Item.Enabled)
                    {
                        try
                        {
                            // Actions are refreshed before the click unless component-state bit 16
                            // is set.
                            if (((int)TComponentHelper.get_ComponentState(Self) & 16) == 0)
                            {
                                Item.InitiateActions();
                            }
                            Item.Click();
                            // After the click the result becomes crShortCutMoved if the held item
                            // was cleared, or if it is another item whose short cut no longer
                            // matches; IsShortCut then searches and clicks again.
                            if (Binding.ShortCutItem.Value == null || !Object.Equals(Item, Binding.ShortCutItem.Value) && Binding.ShortCutItem.Value.ShortCut != Binding.ShortCut)
                            {
                                Result = TMenu.ShortCutResult.crShortCutMoved;
                            }
                        }
                        catch (Exception ObjectException)
                        {
                            Object TempObject;
                            // An exception from a click does not escape. It is unwrapped if
                            // needed, placed in LastException for Application.HandleException, and
                            // cleared afterwards; the result is left as it was.
                            if (ObjectException is RuntimeWrappedException)
                            {
                                TempObject = ((RuntimeWrappedException)ObjectException).WrappedException;
                            }
                            else
                            {
                                TempObject = ObjectException;
                            }
                            Borland.Delphi.Units.System.LastException = TempObject;
                            Borland.Vcl.Units.Forms.Application.HandleException(Self);
                            Borland.Delphi.Units.System.LastException = null;
                        }
                    }
                    else
                    {
                        // A disabled item at any level stops the chain, and nothing below it is
                        // clicked.
                        Result = TMenu.ShortCutResult.crDisabled;
                    }
                    break;
            }
            return Result;
        }

        private static Boolean MatchesAccel([In] TMenu Self, [HMENU] UInt32 Menu, UInt16 State, Int32 I, Char C)
        {
            TMenuItem Item = null;
            UInt32 ItemID;
            if ((State & 16) != 0)
            {
                Menu = Borland.Vcl.Units.Windows.GetSubMenu(Menu, I);
                Item = Self.FindItem((int)(Menu), TFindItemKind.fkHandle);
            }
            else
            {
                ItemID = Borland.Vcl.Units.Windows.GetMenuItemID(Menu, I);
                if (ItemID != UInt32.MaxValue)
                {
                    Item = Self.FindItem((int)(ItemID), TFindItemKind.fkCommand);
                }
            }
            Boolean Result;
            if (Item != null)
            {
                Result = Borland.Vcl.Units.Forms.IsAccel(C, Item.Caption);
            }
            else
            {
                Result = false;
            }
            return Result;
        }

        private static Boolean MatchesFirstLetter([In] TMenu Self, [HMENU] UInt32 Menu, UInt16 State, Int32 I, Char C)
        {
            TMenuItem Item;
            if ((State & 16) != 0)
            {
                Menu = Borland.Vcl.Units.Windows.GetSubMenu(Menu, I);
                Item = Self.FindItem((int)(Menu), TFindItemKind.fkHandle);
            }
            else
            {
                Item = Self.FindItem((int)(Menu), TFindItemKind.fkHandle);
                if (Item != null && I < Item.Count)
                {
                    Item = Item[(int)I];
                }
            }
            Boolean Result;
            if (Item != null && Borland.Delphi.Units.System.CompareStr(Item.Caption, "") != 0)
            {
                Int32 CompareString;
                string FirstLetter = Borland.Delphi.Units.System.CharToString(Item.Caption[0]);
                CompareString = Borland.Vcl.Units.SysUtils.WideCompareText(FirstLetter, Borland.Delphi.Units.System.CharToString(C));
                if (CompareString == 0)
                {
                    Result = Borland.Delphi.Units.System.CompareStr(Borland.Vcl.Units.Menus.GetHotkey(Item.Caption), "") == 0;
                }
                else
                {
                    Result = false;
                }
            }
            else
            {
                Result = false;
            }
            return Result;
        }
        #endregion
    }

    // FindItem's iterator: looks for the item whose Kind (command, handle, short cut) is Value.
    internal class ListBoxHost
    {
        /// <summary>
        /// The value sought, read as a command ID, a handle value or a short cut according to Kind.
        /// </summary>
        internal int Value;
        internal TFindItemKind Kind;
        /// <summary>
        /// The matched item, left null when nothing matched.
        /// </summary>
        internal TMenuItem FoundItem;

        /// <summary>
        /// Tests Item itself first and then its children depth first, returning true at the first
        /// match. Items without a handle are skipped in handle searches, and short cuts are
        /// compared by their low 16 bits.
        /// </summary>
        internal bool Find(TMenuItem Item)
        {
            if ((Kind == TFindItemKind.fkCommand && Value == Item.Command)
                || (Kind == TFindItemKind.fkHandle && Item.FHandle != null && Value == (int)Item.FHandle.Value)
                || (Kind == TFindItemKind.fkShortCut && Value == (ushort)Item.ShortCut))
            {
                FoundItem = Item;
                return true;
            }
            for (int I = 0; I < Item.Count; I++)
                if (Find(Item[I]))
                    return true;
            return false;
        }
    }

    // IsShortCut's short cut and the item found for it (a reference cleared if the item is freed).
    internal struct ShortCutBinding
    {
        internal TShortCut ShortCut;
        internal MenuItemHost ShortCutItem;
    }
}
