/*
 * Models one node of a menu tree and the native Windows menu built from it. Each TMenuItem keeps
 * its children in FItems and a link to FParent; a root item also has FMenu. GetHandle creates a
 * Windows menu on first use and fills it through PopulateMenu, where each child's AppendTo inserts
 * a native item; RebuildHandle empties and refills that menu when the tree changes. Setters report
 * changes through MenuChanged, and each parent binds its children's FOnChange to SubItemChanged,
 * so notices climb to the root and then to an owning TMainMenu. Actions, image lists and merged
 * items are tied in through free notifications; owner drawing goes through MeasureItem,
 * AdvancedDrawItem and two static painters, one for each reading direction.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
  /// <summary>
  /// Besides the menu logic, many members hand the call to TComponentHelper, TPersistentHelper or
  /// TObjectHelper and pass this instance along.
  /// </summary>
  [TUnitName("Borland.Vcl.Menus")]
  [RootDesignerSerializer("", "", false)]
  public class TMenuItem : Component, IMenuItem, IDisposable, IComponentHooks, IPersistent
  {
    /// <summary>
    /// Command id taken from UniqueCommand in the constructor. It is the wID of the native item,
    /// and CheckMenuItem and EnableMenuItem use it to find the item in the parent's menu; Dispose
    /// clears its bit in CommandPool.
    /// </summary>
    ushort FCommand;
    /// <summary>
    /// Wrapper around this item's submenu handle. A null wrapper and Value 0 both mean no native
    /// menu exists yet, so several paths test both before they rebuild.
    /// </summary>
    internal TMenuHandle FHandle;
    /// <summary>
    /// Stays null until the first Insert, so a childless item reports Count 0 and IndexOf -1
    /// without allocating a list.
    /// </summary>
    TList FItems;
    /// <summary>
    /// Set by Insert and cleared by Delete. Dispose, SetMenuIndex and SetParentComponent depend on
    /// it being null once the item is detached.
    /// </summary>
    internal TMenuItem FParent;
    /// <summary>
    /// Read by GetParentMenu only on the topmost ancestor, so the value on a nested item does not
    /// decide the parent menu.
    /// </summary>
    internal TMenu FMenu;
    /// <summary>
    /// Item whose entries PopulateMenu and UpdateItems also walk through IterateMenus. Set by
    /// MergeWith, and FreeNotification makes Notification unmerge it when it is freed.
    /// </summary>
    internal TMenuItem FMerged;
    /// <summary>
    /// Reverse link on a merged item that points at the item it is merged into. RebuildHandle
    /// forwards there, because this item's entries live in that item's native menu.
    /// </summary>
    TMenuItem FMergedWith;
    /// <summary>
    /// Set when RebuildHandle is called while the component is being read. Loaded performs the
    /// rebuild it put off.
    /// </summary>
    bool FStreamedRebuild;
    TBasicAction FAction;
    bool FAutoCheck;
    /// <summary>
    /// maParent defers to the parent item (see GetAutoHotkeys and GetAutoLineReduction); the
    /// constructor starts both flags there.
    /// </summary>
    internal TMenuItemAutoFlag FAutoHotkeys;
    internal TMenuItemAutoFlag FAutoLineReduction;
    TBitmap FBitmap;
    TMenuBreak FBreak;
    string FCaption;
    bool FChecked;
    TCustomImageList FSubMenuImages;
    bool FDefault;
    bool FEnabled;
    /// <summary>
    /// VerifyGroupIndex keeps these values non-decreasing across a parent's children.
    /// </summary>
    byte FGroupIndex;
    internal THelpContext FHelpContext;
    string FHint;
    /// <summary>
    /// -1 means no image: the constructor sets it, and every check tests for a value above -1.
    /// </summary>
    int FImageIndex;
    bool FRadioItem;
    TShortCut FShortCut;
    bool FVisible;
    /// <summary>
    /// Insert binds it to the new parent's SubItemChanged and Delete clears it, so MenuChanged
    /// reaches the parent only while the item is attached.
    /// </summary>
    internal TMenuChangeEvent FOnChange;
    TNotifyEvent FOnClick;
    TMenuDrawItemEvent FOnDrawItem;
    TAdvancedMenuDrawItemEvent FOnAdvancedDrawItem;
    TMenuMeasureItemEvent FOnMeasureItem;
    /// <summary>
    /// Created in the constructor with OnChange bound to ImageListChange; SetSubMenuImages
    /// registers it with the current SubMenuImages list.
    /// </summary>
    TChangeLink FImageChangeLink;
    TMenuActionLink FActionLink;
    /// <summary>
    /// Makes Dispose run its teardown once; later calls do nothing.
    /// </summary>
    bool Disposed_;

    /// <summary>
    /// Appends this item at the end of the native menu Menu, but only when it is visible, so hidden
    /// items are simply left out of the rebuilt menu. An item with children is added as a submenu
    /// by passing GetHandle, which creates and fills the child menu recursively on first use. With
    /// Windows major version 4 or later it fills a MENUITEMINFO and calls InsertMenuItem; otherwise
    /// it uses InsertMenu with flags from the Menus tables.
    /// </summary>
    internal void AppendTo([HMENU] uint Menu, bool ARightToLeft)
    {
      if (FVisible)
      {
        tagMENUITEMINFO lpmii = new tagMENUITEMINFO();
        string lpNewItem = FCaption;
        if (GetCount() > 0) { lpmii.hSubMenu = GetHandle(); }
        else
        {
          // Only leaf items get their shortcut text, after a tab, for example "Open" plus a tab
          // plus ShortCutToText's text. It is left off only for a child of a root item whose owner
          // is a TMainMenu, which is a menu-bar entry.
          if ((ushort) FShortCut != 0)
          {
            if (((Parent == null) || (Parent.Parent != null)) || !(TComponentHelper.get_Owner(Parent) is TMainMenu)) { lpNewItem = string.Concat(lpNewItem, "\t", Borland.Vcl.Units.Menus.ShortCutToText(FShortCut)); }
          }
        }

        IntPtr lpTypeData;
        if ((Borland.Vcl.Units.Windows.GetVersion() & 0xff) >= 0x4)
        {
          lpmii.cbSize = 44;
          lpmii.fMask = 0x3f;
          TMenu parentMenu = GetParentMenu();
          // The native item is marked owner-drawn when the root menu is OwnerDraw, when an image
          // list applies to the item, or when the item has a non-empty bitmap.
          bool bl = ((parentMenu != null) && (parentMenu.OwnerDraw || (GetImageList() != null))) || ((FBitmap != null) && !FBitmap.Empty);
          // Each table is indexed by a boolean as 0 or 1, or by FBreak's ordinal, and the picks
          // are ORed together. For example, a checked radio item sets the second entry of IRadios
          // and of IChecks.
          lpmii.fType = MenuFlags.IRadios[(FRadioItem ? 1 : 0)] | MenuFlags.IBreaks[((byte) FBreak)] |
            MenuFlags.ISeparators[((FCaption == "-") ? 1 : 0)] | MenuFlags.IRTL[(ARightToLeft ? 1 : 0)] | MenuFlags.IOwnerDraw[(bl ? 1 : 0)];
          lpmii.fState = MenuFlags.IChecks[(FChecked ? 1 : 0)] | MenuFlags.IEnables[(FEnabled ? 1 : 0)] | MenuFlags.IDefaults[(FDefault ? 1 : 0)];
          // The native item carries Command as its id; SetChecked and SetEnabled later find the
          // item in the parent's menu by that id.
          lpmii.wID = (uint) Command;
          lpmii.hSubMenu = 0;
          lpmii.hbmpChecked = 0;
          lpmii.hbmpUnchecked = 0;
          if (GetCount() > 0) { lpmii.hSubMenu = GetHandle(); }

          // The caption is copied to unmanaged memory for the call, and the finally block frees it
          // even if InsertMenuItem throws. Position uint.MaxValue with by-position true appends
          // the item at the end.
          lpTypeData = Marshal.StringToHGlobalAuto(lpNewItem);
          try
          {
            lpmii.dwTypeData = lpTypeData;
            Borland.Vcl.Units.Windows.InsertMenuItem(Menu, uint.MaxValue, unchecked((LongBool) (-1)), ref lpmii);
          }
          finally
          {
            Marshal.FreeHGlobal(lpTypeData);
          }
        }
        else
        {
          // Fallback flags for older Windows come from the Menus tables with the same indexing;
          // 0x400 is added to every item.
          int flags = (int) (Borland.Vcl.Units.Menus.Breaks[(byte) FBreak] | Borland.Vcl.Units.Menus.Checks[(FChecked ? 1 : 0)] |
            Borland.Vcl.Units.Menus.Enables[(FEnabled ? 1 : 0)] | Borland.Vcl.Units.Menus.Separators[(FCaption == "-") ? 1 : 0]) | 0x400;

          // A parent item passes its own menu handle in place of a command id, with 16 added to
          // the flags. A leaf passes Command and the caption that may carry the shortcut text.
          if (GetCount() > 0) { Borland.Vcl.Units.Windows.InsertMenu(Menu, uint.MaxValue, (uint) (16 | flags), GetHandle(), FCaption); }
          else { Borland.Vcl.Units.Windows.InsertMenu(Menu, uint.MaxValue, (uint) flags, Command, lpNewItem); }
        }
      }
    }

    /// <summary>
    /// OnChange handler of the action link. It reacts only when Sender is the current Action and
    /// then copies every linked property, since CheckDefaults is false.
    /// </summary>
    internal void DoActionChange(object Sender)
    {
      if (object.Equals(Sender, Action)) { ActionChange(Sender, false); }
    }

    /// <summary>
    /// Reader for the "ShortCutText" property that DefineProperties registers. The streamed text
    /// becomes a TShortCut through TextToShortCut and then goes through SetShortCut like any
    /// assignment.
    /// </summary>
    internal void ReadShortCutText(TReader Reader)
    {
      ShortCut = Borland.Vcl.Units.Menus.TextToShortCut(Reader.ReadString());
    }

    /// <summary>
    /// Makes Menu the merged item, or unmerges when Menu is null. Nothing happens if Menu is being
    /// destroyed or is already the merged item. Otherwise the old merged item loses its back-link,
    /// the new one gets FMergedWith and a free notification, and the native menu is rebuilt so the
    /// merged entries appear or vanish.
    /// </summary>
    internal void MergeWith(TMenuItem Menu)
    {
      if (((Menu == null) || ((TComponentHelper.get_ComponentState(Menu) & TComponentState.csDestroying) == 0)) && !object.Equals(FMerged, Menu))
      {
        if (FMerged != null)
          FMerged.FMergedWith = null;
        FMerged = Menu;
        if (FMerged != null)
        {
          FMerged.FMergedWith = this;
          FMerged.FreeNotification(this);
        }
        RebuildHandle();
      }
    }

    /// <summary>
    /// Brings the native menu in line with the item tree. It does nothing while the item is being
    /// destroyed, and during streaming it only sets FStreamedRebuild for Loaded. A merged item
    /// hands the call to the item it is merged into.
    /// </summary>
    internal void RebuildHandle()
    {
      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0)
      {
        if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) != 0)
        {
          FStreamedRebuild = true;
        }
        else
        {
          if (FMergedWith != null)
            FMergedWith.RebuildHandle();
          else
          {
            // Reading Handle creates and fills the native menu if none exists, so the count is
            // taken from a live menu.
            int menuItemCount = Borland.Vcl.Units.Windows.GetMenuItemCount(Handle);
            // An empty menu counts as changed, so it is always refilled. A menu that has entries
            // is refilled only if the loop below removes some.
            bool removing = menuItemCount == 0;
            if (menuItemCount > 0)
            {
              do
              {
                // Scans from the last position down, so removing an entry never shifts the
                // positions still to be checked. Entries whose state has bit 4 set stay; all
                // others are removed.
                if ((Borland.Vcl.Units.Windows.GetMenuState(Handle, (uint) (menuItemCount - 1), unchecked((uint) (0x400))) & 4) == 0)
                {
                  Borland.Vcl.Units.Windows.RemoveMenu(Handle, (uint) (menuItemCount - 1), unchecked((uint) (0x400)));
                  removing = true;
                }
                --menuItemCount;
              }
              while (menuItemCount > 0);
            }
            if (removing)
            {
              // A TMainMenu root left with no entries has its native menu destroyed and Value
              // reset to 0, so the next GetHandle creates a fresh one. Every other case refills
              // the existing menu.
              if ((FParent == null) && (FMenu is TMainMenu) && (Borland.Vcl.Units.Windows.GetMenuItemCount(Handle) == 0))
              {
                Borland.Vcl.Units.Windows.DestroyMenu(FHandle.Value);
                FHandle.Value = 0;
              }
              else { PopulateMenu(); }

              // The change notice carries Rebuild false because the native menu has just been
              // rebuilt.
              MenuChanged(false);
            }
          }
        }
      }
    }

    /// <summary>
    /// Fills Handle by walking this item and FMerged through IterateMenus with a GridHost, whose
    /// AddIn calls AppendTo for each item. For a TMainMenu root it first recomputes hotkeys and
    /// separator visibility. Those passes respect AutoHotkeys, AutoLineReduction and design mode,
    /// and they change captions and FVisible before the items are appended.
    /// </summary>
    internal void PopulateMenu()
    {
      if ((FMenu != null) && (FMenu is TMainMenu))
      {
        InternalRethinkHotkeys(false);
        InternalRethinkLines(false);
      }

      GridHost popupData = new GridHost();
      popupData.FHandle = Handle;
      // If this item has no FMenu, its entries are appended left-to-right.
      popupData.MenuRightToLeft = (FMenu != null) && FMenu.IsRightToLeft();
      Borland.Vcl.Units.Menus.IterateMenus(new TIterator(popupData.AddIn), FMerged, this);
    }

    /// <summary>
    /// Change handler that Insert binds to each child's FOnChange. When Rebuild is set it rebuilds
    /// this item's menu, but only if a native menu exists or the item is merged into another, so
    /// unbuilt menus stay unbuilt. The notice then goes to Parent with Rebuild false; at the root
    /// it goes to an owning TMainMenu's ItemChanged. Source passes through unchanged.
    /// </summary>
    internal void SubItemChanged(object Sender, TMenuItem Source, bool Rebuild)
    {
      if (Rebuild)
      {
        if (((FHandle != null) && (FHandle.Value != 0)) || (FMergedWith != null))
          RebuildHandle();
      }

      if (Parent != null)
        Parent.SubItemChanged(this, Source, false);
      else
      {
        if ((TComponentHelper.get_Owner(this) is TMainMenu))
          (TComponentHelper.get_Owner(this) as TMainMenu).ItemChanged();
      }
    }

    /// <summary>
    /// Radio behavior: unchecks every other radio item under the same parent that has the same
    /// GroupIndex. SetChecked also clears each sibling's native check mark, and it does not recurse
    /// because the value set is false.
    /// </summary>
    internal void TurnSiblingsOff()
    {
      if (FParent != null)
      {
        TMenuItem item;
        // last is turned into an exclusive bound before the do-while, which visits indexes 0 to
        // Count-1 and is skipped entirely when there are no children. Many loops in this file use
        // this shape.
        int last = FParent.Count - 1;
        int index = 0;
        if (last >= index)
        {
          last++;
          do
          {
            item = FParent[index];
            if ((!object.Equals(item, this) && item.FRadioItem) && (item.GroupIndex == GroupIndex))
              item.SetChecked(false);
            ++index;
          }
          while (index != last);
        }
      }
    }

    /// <summary>
    /// Keeps children's group indexes non-decreasing around Position. A child before Position with
    /// an index above Value raises SGroupIndexTooLow; children at or after Position with a lower
    /// index are lifted to Value through the field, with no notice. Example with indexes 0, 1, 3
    /// and Value 2: at Position 1, child 1 becomes 2 and child 2 keeps 3. At Position 3 the call
    /// raises, because child 2 holds 3.
    /// </summary>
    internal void VerifyGroupIndex(int Position, byte Value)
    {
      int index;
      int last = GetCount() - 1;
      index = 0;
      if (last >= index)
      {
        last++;
        do
        {
          if (index < Position)
          {
            if (this[index].GroupIndex > Value) { Borland.Vcl.Units.Menus.Error(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SGroupIndexTooLow")); }
          }
          else
          {
            if (this[index].GroupIndex < Value)
              this[index].FGroupIndex = Value;
          }
          ++index;
        }
        while (index != last);
      }
    }

    /// <summary>
    /// The action is held only by the link, so an item with no link reports no action.
    /// </summary>
    internal TBasicAction GetAction()
    {
      TBasicAction Result;
      if (FActionLink != null) { Result = FActionLink.Action; }
      else
        Result = null;

      return Result;
    }

    /// <summary>
    /// Creates an empty bitmap on first read, so Bitmap never returns null. An empty bitmap still
    /// fails the non-empty tests used for owner drawing and measuring. Transparent is set again on
    /// every read.
    /// </summary>
    internal TBitmap GetBitmap()
    {
      if (FBitmap == null)
        FBitmap = new TBitmap();
      FBitmap.Transparent = true;
      TBitmap Result = FBitmap;
      return Result;
    }

    internal TMenuItem GetParent()
    {
      TMenuItem Result = FParent;
      return Result;
    }

    /// <summary>
    /// With null, the link is freed and the action dropped. Otherwise a link of GetActionLinkClass
    /// is created once, aimed at Value and bound to DoActionChange, and then the action's
    /// properties are copied. CheckDefaults is true while the action is still loading, so values
    /// already set on the item are kept. FreeNotification lets Notification clear Action when the
    /// action is freed.
    /// </summary>
    internal void SetAction(TBasicAction Value)
    {
      if (Value == null)
      {
        FActionLink.Free();
        FActionLink = null;
      }
      else
      {
        if (FActionLink == null) { FActionLink = GetActionLinkClass().CreateInstance(this) as TMenuActionLink; }

        FActionLink.Action = Value;
        FActionLink.OnChange = new TNotifyEvent(DoActionChange);
        ActionChange(Value, ((TComponentHelper.get_ComponentState(Value) & TComponentState.csLoading) != 0));
        Value.FreeNotification(this);
      }
    }

    /// <summary>
    /// FBitmap keeps its own instance and takes Value's image through Assign, so the item never
    /// holds the caller's object. A rebuild is requested because AppendTo bases owner drawing on
    /// the bitmap.
    /// </summary>
    internal void SetBitmap(TBitmap Value)
    {
      if (FBitmap == null)
        FBitmap = new TBitmap();
      FBitmap.Assign(Value);
      MenuChanged(true);
    }

    /// <summary>
    /// Moves the change link from the old list to the new one, so ImageListChange hears only from
    /// the current list. FreeNotification lets Notification reset SubMenuImages when the list is
    /// freed. UpdateItems then refreshes this item and FMerged.
    /// </summary>
    internal void SetSubMenuImages(TCustomImageList Value)
    {
      if (FSubMenuImages != null) { FSubMenuImages.UnRegisterChanges(FImageChangeLink); }

      FSubMenuImages = Value;
      if (FSubMenuImages != null)
      {
        FSubMenuImages.RegisterChanges(FImageChangeLink);
        FSubMenuImages.FreeNotification(this);
      }

      UpdateItems();
    }

    /// <summary>
    /// Change-link callback; it ignores notices that do not come from the current SubMenuImages.
    /// </summary>
    internal void ImageListChange(object Sender)
    {
      if (object.Equals(Sender, SubMenuImages)) { UpdateItems(); }
    }

    /// <summary>
    /// Calls InitiateAction on each direct child so that child's action link updates it.
    /// Grandchildren are not visited by this loop.
    /// </summary>
    internal void InitiateActions()
    {
      int last = Count - 1;
      int index = 0;
      if (last >= index)
      {
        last++;
        do
        {
          this[index].InitiateAction();
          ++index;
        }
        while (index != last);
      }
    }

    /// <summary>
    /// Streaming predicates: a property is stored unless an action link supplies it. The public
    /// stored_* methods return these.
    /// </summary>
    internal bool IsCaptionStored()
    {
      bool Result = !((FActionLink != null) && FActionLink.IsCaptionLinked());
      return Result;
    }

    internal bool IsCheckedStored()
    {
      bool Result = !((FActionLink != null) && FActionLink.IsCheckedLinked());
      return Result;
    }

    internal bool IsEnabledStored()
    {
      bool Result = !((FActionLink != null) && FActionLink.IsEnabledLinked());
      return Result;
    }

    internal bool IsHelpContextStored()
    {
      bool Result = !((FActionLink != null) && FActionLink.IsHelpContextLinked());
      return Result;
    }

    internal bool IsHintStored()
    {
      bool Result = !((FActionLink != null) && FActionLink.IsHintLinked());
      return Result;
    }

    internal bool IsImageIndexStored()
    {
      bool Result = !((FActionLink != null) && FActionLink.IsImageIndexLinked());
      return Result;
    }

    /// <summary>
    /// OnClick is judged by whether the link supplies OnExecute, since ActionChange copies the
    /// action's OnExecute into OnClick.
    /// </summary>
    internal bool IsOnClickStored()
    {
      bool Result = !((FActionLink != null) && FActionLink.IsOnExecuteLinked());
      return Result;
    }

    internal bool IsShortCutStored()
    {
      bool Result = !((FActionLink != null) && FActionLink.IsShortCutLinked());
      return Result;
    }

    internal bool IsVisibleStored()
    {
      bool Result = !((FActionLink != null) && FActionLink.IsVisibleLinked());
      return Result;
    }

    /// <summary>
    /// Gives each visible captioned child a unique hotkey. An existing hotkey that is a valid key
    /// still free keeps its key and reserves it. A duplicate is stripped and joins the candidates,
    /// and captions with no hotkey join as well. Each pass offers candidates, in child order, the
    /// first free letter of their caption. Candidates that failed move to the front for the next
    /// pass, and the pass with the most successes is kept. Example: "Open", "Options", "Save"
    /// become "&amp;Open", "O&amp;ptions", "&amp;Save" in one pass.
    /// </summary>
    internal bool InternalRethinkHotkeys(bool ForceRethink)
    {
      LayoutSearchState popupData = new LayoutSearchState();

      bool result = false;
      if (ForceRethink || (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) && GetAutoHotkeys()))
      {
        popupData.LAvailable = Borland.Vcl.Units.Menus.ValidMenuHotkeys;	// Hotkeys yet to be used
        popupData.LBestCount = 0;											// Score of best list
        popupData.LDid = new TStringList();									// Workspace having success
        popupData.LDoing = new TStringList();								// Workspace having failed
        TStringList potential = new TStringList();							// All potential hotkeys
        popupData.LBest = new TStringList();								// Best result list so far

        int index1 = 0;														// Remove existing hotkeys and
        int count = Count - 1;												// add hint keywords to the potentials...
        int num6 = index1;
        if (count >= num6)
        {
          count++;
          do
          {
            // Separators, hidden items and empty captions never take part in the search.
            if (this[num6].Visible && (this[num6].FCaption != "-") && !string.IsNullOrEmpty(this[num6].FCaption))
            {
              string upperCase;
              string hotKey = Borland.Vcl.Units.Menus.GetHotkey(this[num6].FCaption);
              if (!string.IsNullOrEmpty(hotKey)) { upperCase = hotKey.ToUpper(); }
              else { upperCase = ""; }

              string temp = upperCase;
              // IsAvailable also consumes the key it finds. A valid hotkey seen for the first time
              // is therefore kept and reserved, and only a repeat of it is stripped here. A hotkey
              // outside ValidMenuHotkeys is left alone and is not re-planned.
              if (string.IsNullOrEmpty(temp)) { potential.InsertObject(0, this[num6].FCaption, this[num6]); }
              else if ((Borland.Delphi.Units.System.Pos(temp, Borland.Vcl.Units.Menus.ValidMenuHotkeys) != 0) && !IsAvailable(ref popupData, temp))
              {
                this[num6].FCaption = Borland.Vcl.Units.Menus.StripHotkey(this[num6].FCaption);	// Clear it first!
                potential.InsertObject(0, this[num6].FCaption, this[num6]);
              }
            }

            ++num6;
          }
          while (num6 != count);
        }

        string valid = popupData.LAvailable;
        // At most one pass per candidate. Each pass starts over from the keys left after
        // reservation and a fresh copy of the candidates.
        int tries = potential.Count;										// Generate all possible hotkey combinations
        if (tries > 0)
        {
          do
          {
            popupData.LAvailable = valid;									// Firstly try to use all hotkeys
            popupData.LDoing.Assign(potential);
            popupData.LDid.Clear();
            num6 = popupData.LDoing.Count - 1;
            if (num6 >= 0)
            {
              do																// ..for each hint keyword
              {
                // Candidates sit in reverse order because each was inserted at position 0, so
                // scanning LDoing from its end handles the children in menu order.
                string hotkeysFrom = popupData.LDoing.get_Strings(num6);
                int index3 = 1;
                while (index3 <= (hotkeysFrom != null ? hotkeysFrom.Length : 0))
                {
                  // The first free letter wins: "&" goes before it, and the caption moves from
                  // LDoing to LDid with its item.
                  string key = hotkeysFrom.Substring(index3 - 1, 1).ToUpper();
                  if (IsAvailable(ref popupData, key))						// ..try each keys in collection
                  {
                    if (Borland.Vcl.Units.SysUtils.SysLocale.FarEast)
                      AddHotkeyFarEast(ref hotkeysFrom, key, index3);
                    else
                      hotkeysFrom = hotkeysFrom.Insert(index3 - 1, "&");
                    popupData.LDid.AddObject(hotkeysFrom, popupData.LDoing.get_Objects(num6));
                    popupData.LDoing.Delete(num6);							// & key has success
                    break;
                  }

                  ++index3;
                }

                --num6;
              }
              while (num6 != -1);
            }

            // A pass replaces the best result only when it places strictly more hotkeys than the
            // best so far.
            if (popupData.LDid.Count > popupData.LBestCount)				// ..save the best result so far
              SaveBest(ref popupData);

            if (popupData.LDoing.Count <= 0)								// Got all hotkeys! so done
              break;

            // Failed candidates move to the end of potential, which is the front of the next
            // pass's scan order, so they choose before the ones that succeeded.
            int num12 = 0;													// Move unused potential..
            int num11 = popupData.LDoing.Count - 1;
            if (num11 >= num12)
            {
              num11++;
              do															// ..to the end of the queue for
              {																// delete in the next try
                int itemPos = potential.IndexOfObject(popupData.LDoing.get_Objects(num12));
                potential.Move(itemPos, potential.Count - 1);
                ++num12;
              }
              while (num12 != num11);
            }

            --tries;
          }
          while (tries != 0);
        }

        // If no pass placed any hotkey, the last pass is saved, so LBest still lists every
        // candidate with its current caption.
        if (popupData.LBestCount == 0)										// Not a single hotkey...
          SaveBest(ref popupData);											// ..result now = best result

        // True whenever any candidate was planned, even if its caption did not change.
        result = popupData.LBest.Count > 0;
        index1 = 0;															// Write the hotkey results
        int num15 = popupData.LBest.Count - 1;

        if (num15 >= index1)
        {
          num15++;
          do
          {
            // Captions are written straight to FCaption with no change notice; RethinkHotkeys
            // raises a single notice afterwards, and PopulateMenu appends the items next.
            string hotkeysFrom = popupData.LBest.get_Strings(index1);

            if (Borland.Vcl.Units.SysUtils.SysLocale.FarEast && (Borland.Delphi.Units.System.Pos("&", hotkeysFrom) == 0) && !string.IsNullOrEmpty(popupData.LBestAvailable) && (Borland.Delphi.Units.System.Pos("&", hotkeysFrom) == 0))
            {
              AddHotkeyFarEast(ref hotkeysFrom, popupData.LBestAvailable.Substring(popupData.LBestAvailable.Length - 1, 1), 0);
              popupData.LBestAvailable = popupData.LBestAvailable.Remove(popupData.LBestAvailable.Length - 1, 1);
            }

            (popupData.LBest.get_Objects(index1) as TMenuItem).FCaption = hotkeysFrom;
            ++index1;
          }
          while (index1 != num15);
        }
      }

      return result;
    }

    /// <summary>
    /// A changed flag requests a rebuild, which reruns the search during the next PopulateMenu of a
    /// main-menu root.
    /// </summary>
    internal void SetAutoHotkeys([In] TMenuItemAutoFlag Value)
    {
      if (Value != FAutoHotkeys)
      {
        FAutoHotkeys = Value;
        MenuChanged(true);
      }
    }

    /// <summary>
    /// Hides redundant separators by setting FVisible directly, and returns whether any visibility
    /// changed. Separators before the first visible item are hidden, in each run of separators only
    /// the last stays visible, and separators after the last visible item are hidden. Hidden
    /// non-separator items are passed over. Example: -, A, -, -, C, - leaves A, -, C showing.
    /// </summary>
    internal bool InternalRethinkLines(bool ForceRethink)
    {
      bool flag = false;
      if (ForceRethink || ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) && GetAutoLineReduction())
      {
        int index1 = 0;														// Find first visible item
        TMenuItem menuItem = null;
        int count1 = Count - 1;
        int num1 = index1;
        if (count1 >= num1)
        {
          count1++;
          do
          {
            // Leading scan: visible separators are hidden until the first visible normal item,
            // whose position is where the middle scan starts.
            if (this[num1].FVisible)
            {
              if (this[num1].IsLine())
              {
                this[num1].FVisible = false;
                flag = true;
              }
              else
              {
                index1 = num1;
                break;
              }
            }

            ++num1;
          }
          while (num1 != count1);
        }

        int index2 = index1;
        int count2 = Count - 1;
        int num2 = index2;
        if (count2 >= num2)
        {
          count2++;
          do
          {
            // menuItem is the latest separator in the current run. Reaching another separator
            // hides the previous one; reaching a visible normal item shows the run's last
            // separator again if an earlier pass hid it.
            if (this[num2].IsLine())
            {
              if ((menuItem != null) && menuItem.FVisible)
              {
                menuItem.FVisible = false;
                flag = true;
              }

              menuItem = this[num2];
            }
            else if (this[num2].FVisible)
            {
              if ((menuItem != null) && !menuItem.FVisible)
              {
                menuItem.FVisible = true;
                flag = true;
              }

              menuItem = null;
              // index1 ends at the last visible normal item, which bounds the trailing scan.
              index1 = num2;
            }

            ++num2;
          }
          while (num2 != count2);
        }

        // Trailing scan: from the end back to that item, visible separators are hidden until a
        // visible normal item stops the scan.
        int index3 = Count - 1;
        int num4 = index1;
        if (num4 <= index3)
        {
          --num4;
          do
          {
            if (this[index3].FVisible)
            {
              if (!this[index3].IsLine())
              {
                break;
              }

              this[index3].FVisible = false;
              flag = true;
            }

            --index3;
          }
          while (index3 != num4);
        }
      }

      return flag;
    }

    /// <summary>
    /// A changed flag requests a rebuild, which reruns line reduction on the next populate of a
    /// main-menu root.
    /// </summary>
    internal void SetAutoLineReduction([In] TMenuItemAutoFlag Value)
    {
      if (Value != FAutoLineReduction)
      {
        FAutoLineReduction = Value;
        MenuChanged(true);
      }
    }

    /// <summary>
    /// Copies a TCustomAction's properties through the setters, so each change has its usual side
    /// effects; other senders are ignored. With CheckDefaults, only properties still at their
    /// default are overwritten: AutoCheck or Checked false, empty Caption or Hint, HelpContext 0,
    /// ImageIndex -1, ShortCut 0, Enabled or Visible true, no OnClick. GroupIndex is taken only for
    /// radio items.
    /// </summary>
    protected internal virtual void ActionChange(object Sender, bool CheckDefaults)
    {
      bool __temp_true2 = true;
      if (Sender is TCustomAction)
      {
        TCustomAction action = Sender as TCustomAction;
        if (!CheckDefaults || !AutoCheck)
          AutoCheck = action.AutoCheck;
        if (!CheckDefaults || string.IsNullOrEmpty(Caption))
          Caption = action.Caption;
        if (!CheckDefaults || !Checked)
          Checked = action.Checked;
        if (!CheckDefaults || Enabled == __temp_true2)
          Enabled = action.Enabled;
        if (!CheckDefaults || HelpContext == 0)
          HelpContext = action.HelpContext;
        if (!CheckDefaults || string.IsNullOrEmpty(Hint))
          Hint = action.Hint;
        if (RadioItem)
        {
          if (!CheckDefaults || GroupIndex == 0)
            GroupIndex = (byte) action.GroupIndex;
        }

        if (!CheckDefaults || ImageIndex == -1)
          ImageIndex = action.ImageIndex;
        if (!CheckDefaults || (ushort) ShortCut == 0)
          ShortCut = action.ShortCut;
        if (!CheckDefaults || Visible == __temp_true2)
          Visible = action.Visible;
        if (!CheckDefaults || get_OnClick() == null)
          set_OnClick(action.OnExecute);
      }
    }

    /// <summary>
    /// Owner-draw entry point: gathers the canvas, rectangle, state, root menu, image list and
    /// Windows version flags in a PopupMenuDrawState, then chooses a painter. With an owner-drawn
    /// or imaged root menu and a draw handler assigned, OnDrawItem (through DrawItem) and then
    /// OnAdvancedDrawItem paint the item. Otherwise the built-in painter for the menu's reading
    /// direction does.
    /// </summary>
    protected internal virtual void AdvancedDrawItem(TCanvas ACanvas, TRect ARect, TOwnerDrawState State, bool TopLevel)
    {
      PopupMenuDrawState popupData = new PopupMenuDrawState();
      popupData.TopLevel = TopLevel;
      popupData.State = State;
      popupData.ARect = ARect;
      popupData.ACanvas = ACanvas;
      popupData.ParentMenu = GetParentMenu();
      popupData.ImageList = GetImageList();

      popupData.Selected = ((popupData.State & TOwnerDrawState.odSelected) != 0);
      // True unless the major version is below 4, or is 4 with minor version 0. Versions 4.10 and
      // 5.0 give true; 4.0 gives false.
      popupData.Win98Plus = !((Borland.Vcl.Units.SysUtils.Win32MajorVersion <= 4) && (!(Borland.Vcl.Units.SysUtils.Win32MajorVersion == 4) || (Borland.Vcl.Units.SysUtils.Win32MinorVersion <= 0)));
      popupData.Win2K = !(Borland.Vcl.Units.SysUtils.Win32MajorVersion <= 4) && (Borland.Vcl.Units.SysUtils.Win32Platform == 2);
      popupData.WinXP = Borland.Vcl.Units.SysUtils.CheckWin32Version(5, 1);
      // The flat-menu setting is asked of the theme API only when themes are available.
      if (popupData.WinXP && Borland.Vcl.Units.Themes.ThemeServices().ThemesAvailable)
        popupData.WinXPFlatMenus = (int) Borland.Vcl.Units.UxTheme.GetThemeSysBool(0, 1001) != 0;
      else
        popupData.WinXPFlatMenus = false;

      if ((popupData.ParentMenu != null) && (popupData.ParentMenu.OwnerDraw || (popupData.ImageList != null))
        && ((FOnAdvancedDrawItem != null) || (FOnDrawItem != null)))
      {
        DrawItem(popupData.ACanvas, popupData.ARect, popupData.Selected);
        if (FOnAdvancedDrawItem != null) { FOnAdvancedDrawItem(this, popupData.ACanvas, popupData.ARect, popupData.State); }
      }
      else
      {
        // An item with no parent menu goes to the right-to-left painter.
        if ((popupData.ParentMenu != null) && !popupData.ParentMenu.IsRightToLeft())
          DrawLTRItem(this, ref popupData);
        else
          DrawRTLItem(this, ref popupData);
      }
    }

    /// <summary>
    /// Reverse of ActionChange: fills a TCustomAction from this item, without Checked, AutoCheck,
    /// ShortCut and GroupIndex. Any other destination goes to the persistent helper.
    /// </summary>
    protected internal virtual void AssignTo(MarshalByRefObject Dest)
    {
      if (Dest is TCustomAction)
      {
        TCustomAction action = Dest as TCustomAction;
        action.Enabled = Enabled;
        action.HelpContext = HelpContext;
        action.Hint = Hint;
        action.ImageIndex = ImageIndex;
        action.Caption = Caption;
        action.Visible = Visible;
        action.OnExecute = get_OnClick();
      }
      else
      {
        TPersistentHelper.AssignTo(this, Dest);
      }
    }

    /// <summary>
    /// The explicit interface members route to the protected virtual methods, so overrides in
    /// descendants run when the item is reached through IPersistent or IComponentHooks.
    /// </summary>
    void IPersistent.AssignTo(MarshalByRefObject Dest)
    {
      AssignTo(Dest);
    }

    /// <summary>
    /// "ShortCutText" is registered with a reader and no writer, so a shortcut stored as text can
    /// be read while nothing is written under that name.
    /// </summary>
    protected internal virtual void DefineProperties(TFiler Filer)
    {
      TComponentHelper.DefineProperties(this, Filer);
      Filer.DefineProperty("ShortCutText", new TReaderProc(ReadShortCutText), (TWriterProc) null, false);
    }

    void IPersistent.DefineProperties(TFiler Filer)
    {
      DefineProperties(Filer);
    }

    /// <summary>
    /// Calls Windows DrawText on ACaption within Rect; Rect is by ref, and the caller reads it back
    /// after the passes that include 1024. For a right-to-left root menu, 2 and 131072 are added to
    /// the flags. Separators are drawn as an edge, disabled text gets an offset highlight copy, and
    /// a default item is drawn bold.
    /// </summary>
    protected internal void DoDrawText(TCanvas ACanvas, [In] string ACaption, ref TRect Rect, bool Selected, int Flags)
    {
      TMenu parentMenu = GetParentMenu();
      if (((parentMenu != null) && parentMenu.IsRightToLeft()))
      {
        if ((Flags & 0) == 0)
        {
          Flags = Flags & ~0 | 2;
        }
        else
          if ((Flags & 2) == 2)
          {
            Flags = Flags & ~2 | 0;
          }

        Flags |= 131072;
      }

      string fixedCaption = ACaption;
      // When 1024 is set, an empty caption or one that is only "&" gets a trailing space before
      // DrawText sees it.
      if ((Flags & 1024) != 0)
      {
        if (string.IsNullOrEmpty(fixedCaption) || ((fixedCaption[0] == '&') && ((fixedCaption.Length == 1) || (fixedCaption[1] == '\0'))))
        {
          fixedCaption = fixedCaption + " ";
        }
      }

      // A separator is an edge drawn 4 pixels below the rectangle's top, and is skipped when 1024
      // is set, so the rectangle comes back unchanged.
      if (fixedCaption == "-")
      {
        if ((Flags & 1024) == 0)
        {
          TRect separatorRect = Rect;
          separatorRect.Top = separatorRect.Top + 4;
          Borland.Vcl.Units.Windows.DrawEdge(ACanvas.Handle, ref separatorRect, unchecked((uint) (6)), unchecked((uint) (2)));
        }
      }
      else
      {
        ACanvas.Brush.Style = TBrushStyle.bsClear;
        if (Default) { ACanvas.Font.Style = ACanvas.Font.Style | TFontStyles.fsBold; }

        // A disabled, unselected item first gets a clBtnHighlight copy one pixel down and right,
        // with Rect moved back after, then the shadow-colored text on top. A selected item skips
        // the copy and uses clBtnHighlight when the highlight color equals the shadow color, which
        // keeps the text visible against it.
        if (!Enabled)
        {
          if (!Selected)
          {
            Borland.Vcl.Units.Types.OffsetRect(ref Rect, 1, 1);
            ACanvas.Font.Color = Borland.Vcl.Units.Graphics.clBtnHighlight;
            Borland.Vcl.Units.Windows.DrawText(ACanvas.Handle, fixedCaption, (fixedCaption != null ? fixedCaption.Length : 0), ref Rect, unchecked((uint) (Flags)));
            Borland.Vcl.Units.Types.OffsetRect(ref Rect, -1, -1);
          }

          if (Selected && (Borland.Vcl.Units.Graphics.ColorToRGB(Borland.Vcl.Units.Graphics.clHighlight) == Borland.Vcl.Units.Graphics.ColorToRGB(Borland.Vcl.Units.Graphics.clBtnShadow)))
          {
            ACanvas.Font.Color = Borland.Vcl.Units.Graphics.clBtnHighlight;
          }
          else
          {
            ACanvas.Font.Color = Borland.Vcl.Units.Graphics.clBtnShadow;
          }
        }

        Borland.Vcl.Units.Windows.DrawText(ACanvas.Handle, fixedCaption, (fixedCaption != null ? fixedCaption.Length : 0), ref Rect, unchecked((uint) (Flags)));
      }
    }

    /// <summary>
    /// Raises only OnDrawItem; AdvancedDrawItem calls it before OnAdvancedDrawItem.
    /// </summary>
    protected internal virtual void DrawItem(TCanvas ACanvas, TRect ARect, bool Selected)
    {
      if (FOnDrawItem != null) { FOnDrawItem(this, ACanvas, ARect, Selected); }
    }

    /// <summary>
    /// SetAction builds its link through this metaclass's CreateInstance; a descendant can override
    /// it to supply another link type.
    /// </summary>
    protected internal virtual TMenuActionLink.MenuActionLinkMetaclass GetActionLinkClass()
    {
      TMenuActionLink.MenuActionLinkMetaclass Result = TMenuActionLink.MenuActionLinkMetaclass.Instance;
      return Result;
    }

    /// <summary>
    /// Returns the submenu handle, creating it on first use: a popup menu when the owner is a
    /// TPopupMenu, a plain menu otherwise. Creation that returns 0 raises SOutOfResources. A new
    /// menu is filled at once by PopulateMenu, whose AppendTo calls create the children's menus in
    /// turn. Reading Handle anywhere can therefore build a whole subtree.
    /// </summary>
    [return: HMENU]
    protected internal uint GetHandle()
    {
      if (FHandle == null)
        FHandle = new TMenuHandle();
      if (FHandle.Value == 0)
      {
        if (TComponentHelper.get_Owner(this) is TPopupMenu) { FHandle.Value = Borland.Vcl.Units.Windows.CreatePopupMenu(); }
        else
          FHandle.Value = Borland.Vcl.Units.Windows.CreateMenu();
        if (FHandle.Value == 0) { Borland.Vcl.Units.Menus.Error(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SOutOfResources")); }

        PopulateMenu();
      }

      uint Result = FHandle.Value;
      return Result;
    }

    /// <summary>
    /// 0 while no child has ever been inserted.
    /// </summary>
    protected internal int GetCount()
    {
      int Result;
      if (FItems == null) { Result = 0; }
      else
        Result = FItems.Count;
      return Result;
    }

    /// <summary>
    /// Raises SMenuIndexError only when no child list exists; other indexes go straight to FItems.
    /// </summary>
    protected internal TMenuItem GetItem(int Index)
    {
      if (FItems == null) { Borland.Vcl.Units.Menus.Error(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SMenuIndexError")); }

      TMenuItem Result = FItems.get_Items(Index) as TMenuItem;
      return Result;
    }

    /// <summary>
    /// -1 for an item with no parent.
    /// </summary>
    protected internal int GetMenuIndex()
    {
      int Result = -1;
      if (FParent != null)
        Result = FParent.IndexOf(this);
      return Result;
    }

    /// <summary>
    /// A maParent flag on an item with a parent is resolved by asking the parent, recursively, and
    /// mapping the answer back through cBooleanToItemAutoFlag. Any other flag, and a root's flag,
    /// is mapped straight through cItemAutoFlagToBoolean.
    /// </summary>
    protected internal bool GetAutoHotkeys()
    {
      TMenuItemAutoFlag autoFlag = FAutoHotkeys;
      if ((autoFlag == TMenuItemAutoFlag.maParent) && (Parent != null))
      {
        autoFlag = Borland.Vcl.Units.Menus.cBooleanToItemAutoFlag[(Parent.GetAutoHotkeys() ? 1 : 0)];
      }

      bool Result = Borland.Vcl.Units.Menus.cItemAutoFlagToBoolean[(byte) autoFlag];
      return Result;
    }

    /// <summary>
    /// Same resolution as GetAutoHotkeys, applied to AutoLineReduction.
    /// </summary>
    protected internal bool GetAutoLineReduction()
    {
      TMenuItemAutoFlag autoFlag = FAutoLineReduction;
      if ((autoFlag == TMenuItemAutoFlag.maParent) && (Parent != null))
      {
        autoFlag = Borland.Vcl.Units.Menus.cBooleanToItemAutoFlag[(Parent.GetAutoLineReduction() ? 1 : 0)];
      }

      bool Result = Borland.Vcl.Units.Menus.cItemAutoFlagToBoolean[(byte) autoFlag];
      return Result;
    }

    /// <summary>
    /// Makes sure a separator sits just before or after AItem. An adjacent line is reused and made
    /// visible in place of inserting a new one. AItem must be a direct child, or SMenuNotFound is
    /// raised. Before, it returns the line's index; after, it returns AItem's index plus 2, the
    /// slot past the line. Example with AItem at 3: before returns 2 if child 2 is a line and 3
    /// otherwise; after returns 5.
    /// </summary>
    protected internal int InsertNewLine(bool ABefore, TMenuItem AItem)
    {
      if (!object.Equals(AItem.Parent, this))
      {
        Borland.Vcl.Units.Menus.Error(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SMenuNotFound"));
      }

      int Result;
      if (ABefore)
      {
        if ((AItem.MenuIndex > 0) && this[AItem.MenuIndex - 1].IsLine())
        {
          Result = AItem.MenuIndex - 1;
          this[AItem.MenuIndex - 1].Visible = true;
        }
        else
        {
          Result = AItem.MenuIndex;
          Insert(AItem.MenuIndex, Borland.Vcl.Units.Menus.NewLine());
        }
      }
      else
        if ((AItem.MenuIndex < Count - 1) && this[AItem.MenuIndex + 1].IsLine())
      {
        Result = AItem.MenuIndex + 2;
        this[AItem.MenuIndex + 1].Visible = true;
      }
      else
      {
        Result = AItem.MenuIndex + 2;
        Insert(AItem.MenuIndex + 1, Borland.Vcl.Units.Menus.NewLine());
      }

      return Result;
    }

    /// <summary>
    /// Computes the owner-draw size. Top-level items of a main menu start from the system's
    /// menu-bar metrics and keep that height. Other items take the glyph height plus 3 and the
    /// glyph width plus a 15-pixel gutter. Text width plus 7 is added last. Example: a popup
    /// separator gets height 5+3=8 and width -2+0+7=5, since nothing is drawn for "-". A popup item
    /// with 16x16 images gets 31 plus the text width plus 7, by 19.
    /// </summary>
    protected internal virtual void MeasureItem(TCanvas ACanvas, ref int Width, ref int Height)
    {
      bool measuringTop;
      if ((GetParentComponent() is TMainMenu))
      {
        measuringTop = true;
        AdjustFrame(ref Height, ref Width);
      }
      else
      {
        measuringTop = false;
      }

      TMenu parentMenu = GetParentMenu();
      bool wantGutter;
      TPopupAlignment alignment;

      TCustomImageList imageList = GetImageList();
      if (Caption == "-")
      {
        Height = 5;
        Width = -2;
        wantGutter = false;
      }
      else if ((imageList != null) && ((ImageIndex > -1) || !measuringTop))
      {
        Width = imageList.Width;
        if (!measuringTop)
          Height = imageList.Height;
        wantGutter = true;
      }
      else if ((FBitmap != null) && !FBitmap.Empty)
      {
        Width = 16;
        if (!measuringTop)
          Height = 16;
        wantGutter = true;
      }
      else
      {
        // Without a glyph the start value -7 cancels the final +7, so the width is the text width
        // alone.
        Width = -7;
        wantGutter = false;
      }

      if (wantGutter && !measuringTop) { Width = Width + 15; }

      if (!measuringTop)
        Height = Height + 3;
      int flags;
      string text;
      TRect measuringRect = Borland.Vcl.Units.Types.EmptyRect;
      if (parentMenu != null) { alignment = TPopupAlignment.paLeft; }
      else if ((parentMenu is TPopupMenu))
      {
        alignment = (parentMenu as TPopupMenu).Alignment;
      }
      else { alignment = TPopupAlignment.paLeft; }

      // Caption and shortcut text are measured together as one string.
      if ((ushort) ShortCut != 0)
      {
        text = string.Concat(Caption, Borland.Vcl.Units.Menus.ShortCutToText(ShortCut));
      }
      else
      {
        text = Caption;
      }

      // The alignment comes from TextTables. With 1024 in the flags, the width of measuringRect
      // after DoDrawText is what the text adds.
      flags = TextTables.Alignments[(byte) alignment] | 64 | 32 | 256 | 1024;
      DoDrawText(ACanvas, text, ref measuringRect, false, flags);
      Width = Width + (measuringRect.Right - measuringRect.Left + 7);
      // OnMeasureItem runs last and can override the computed size.
      if (FOnMeasureItem != null)
        FOnMeasureItem(this, ACanvas, ref Width, ref Height);
    }

    void IMenuItem.MeasureItem(TCanvas ACanvas, ref int Width, ref int Height)
    {
      MeasureItem(ACanvas, ref Width, ref Height);
    }

    /// <summary>
    /// Raises FOnChange with Source null for a root owned by a TMenu and with this item otherwise.
    /// Rebuild tells the receiver whether the native menu must be rebuilt.
    /// </summary>
    protected internal virtual void MenuChanged(bool Rebuild)
    {
      TMenuItem source;
      if ((Parent == null) && (TComponentHelper.get_Owner(this) is TMenu)) { source = null; }
      else
        source = this;
      if (FOnChange != null)
        FOnChange(this, source, Rebuild);
    }

    /// <summary>
    /// After streaming, the action is applied again with CheckDefaults true, so streamed values on
    /// the item are kept. Any rebuild RebuildHandle put off while reading then runs.
    /// </summary>
    protected internal virtual void Loaded()
    {
      TComponentHelper.Loaded(this);
      if (Action != null)
        ActionChange(Action, true);
      if (FStreamedRebuild)
        RebuildHandle();
    }

    void IComponentHooks.Loaded()
    {
      Loaded();
    }

    /// <summary>
    /// Clears whichever reference points at the removed component: the action, the submenu image
    /// list or the merged item. Each was registered with FreeNotification in this class, and at
    /// most one of them is cleared per notice.
    /// </summary>
    protected internal virtual void Notification(Component AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
      if (Operation == TOperation.opRemove)
      {
        if (object.Equals(AComponent, Action))
        {
          Action = null;
        }
        else if (object.Equals(AComponent, FSubMenuImages))
        {
          SubMenuImages = null;
        }
        else
          if (object.Equals(AComponent, FMerged))
        {
          MergeWith(null);
        }
      }
    }

    void IComponentHooks.Notification(Component AComponent, TOperation Operation)
    {
      Notification(AComponent, Operation);
    }

    /// <summary>
    /// Like most setters here, it acts only on a real change and requests a rebuild, since AppendTo
    /// bakes the break, caption, image, shortcut and visibility into the native item.
    /// </summary>
    protected internal void SetBreak(TMenuBreak Value)
    {
      if (FBreak != Value)
      {
        FBreak = Value;
        MenuChanged(true);
      }
    }

    /// <summary>
    /// null and "" count as equal, so switching between them causes no rebuild.
    /// </summary>
    protected internal void SetCaption([In] string Value)
    {
      if ((FCaption ?? "") != (Value ?? ""))
      {
        FCaption = Value;
        MenuChanged(true);
      }
    }

    /// <summary>
    /// Updates the native check mark in place through the parent's handle, which reading Handle
    /// creates if missing, with no rebuild. While reading, only the field changes. Checking a radio
    /// item unchecks its group siblings.
    /// </summary>
    protected internal void SetChecked(bool Value)
    {
      if (FChecked != Value)
      {
        FChecked = Value;
        if ((FParent != null) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0))
          Borland.Vcl.Units.Windows.CheckMenuItem(FParent.Handle, FCommand, unchecked((uint) (0)) | Borland.Vcl.Units.Menus.Checks[Value ? 1 : 0]);

        if (Value && FRadioItem)
          TurnSiblingsOff();
      }
    }

    /// <summary>
    /// Streaming reorders a child by assigning MenuIndex, which clamps the value and moves the
    /// item.
    /// </summary>
    protected internal virtual void SetChildOrder(Component Child, int Order)
    {
      ((TMenuItem) Child).MenuIndex = Order;
    }

    void IComponentHooks.SetChildOrder(Component Child, int Order)
    {
      SetChildOrder(Child, Order);
    }

    /// <summary>
    /// Only one default per parent: turning this item on clears FDefault on every sibling first,
    /// without notices, and then one rebuild is requested for this item.
    /// </summary>
    protected internal void SetDefault(bool Value)
    {
      if (FDefault != Value)
      {
        if (Value && (FParent != null))
        {
          int index;
          int last = FParent.Count - 1;
          index = 0;
          if (last >= index)
          {
            last++;
            do
            {
              if (FParent[index].Default)
                FParent[index].FDefault = false;
              ++index;
            }
            while (index != last);
          }
        }

        FDefault = Value;
        MenuChanged(true);
      }
    }

    /// <summary>
    /// When Win32Platform is 2 and the item has children, or when the parent is merged into another
    /// item, the item is rebuilt. Otherwise the native item is enabled or disabled in place through
    /// EnableMenuItem on the parent's handle, and the notice carries Rebuild false.
    /// </summary>
    protected internal void SetEnabled(bool Value)
    {
      if (FEnabled != Value)
      {
        FEnabled = Value;
        if (((Borland.Vcl.Units.SysUtils.Win32Platform == 2) && (Count != 0)) || (Parent != null) && (Parent.FMergedWith != null))
        {
          MenuChanged(true);
        }
        else
        {
          if ((FParent != null) && ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0))
            Borland.Vcl.Units.Windows.EnableMenuItem(FParent.Handle, FCommand, unchecked((uint) (0)) | Borland.Vcl.Units.Menus.Enables[Value ? 1 : 0]);
          MenuChanged(false);
        }
      }
    }

    /// <summary>
    /// VerifyGroupIndex runs first and may raise, leaving FGroupIndex unchanged, or lift later
    /// siblings to Value. A checked radio item then unchecks the members of its new group. No
    /// change notice is raised.
    /// </summary>
    protected internal void SetGroupIndex(byte Value)
    {
      if (FGroupIndex != Value)
      {
        if (Parent != null)
          Parent.VerifyGroupIndex(Parent.IndexOf(this), Value);
        FGroupIndex = Value;
        if (FChecked && FRadioItem)
          TurnSiblingsOff();
      }
    }

    protected internal void SetImageIndex([TImageIndex] int Value)
    {
      if (Value != FImageIndex)
      {
        FImageIndex = Value;
        MenuChanged(true);
      }
    }

    /// <summary>
    /// Clamps Value into 0 to Count-1 and moves the item by removing it and inserting it again in
    /// the same parent. Example with 4 siblings: 9 becomes 3 and -2 becomes 0. The parent is held
    /// in a local because Remove clears FParent, and Insert checks the group index again. A root
    /// item ignores the call.
    /// </summary>
    protected internal void SetMenuIndex(int Value)
    {
      if (FParent != null)
      {
        int count = FParent.Count;
        if (Value < 0)
        {
          Value = 0;
        }

        if (Value >= count)
        {
          Value = count - 1;
        }

        if (Value != MenuIndex)
        {
          TMenuItem parent = FParent;
          parent.Remove(this);
          parent.Insert(Value, this);
        }
      }
    }

    /// <summary>
    /// Turning an already checked item into a radio item unchecks its group siblings.
    /// </summary>
    protected internal void SetRadioItem(bool Value)
    {
      if (FRadioItem != Value)
      {
        FRadioItem = Value;
        if (FChecked && FRadioItem)
          TurnSiblingsOff();
        MenuChanged(true);
      }
    }

    protected internal void SetShortCut(TShortCut Value)
    {
      if (FShortCut != Value)
      {
        FShortCut = Value;
        MenuChanged(true);
      }
    }

    protected internal void SetVisible(bool Value)
    {
      if (Value != FVisible)
      {
        FVisible = Value;
        MenuChanged(true);
      }
    }

    /// <summary>
    /// Applies Menus.UpdateItem to this item and FMerged through IterateMenus; it runs when the
    /// submenu image list is set or changes.
    /// </summary>
    protected internal void UpdateItems()
    {
      Borland.Vcl.Units.Menus.IterateMenus(new TIterator(Borland.Vcl.Units.Menus.UpdateItem), FMerged, this);
    }

    /// <summary>
    /// Direct access to the link field. Unlike SetAction, setting it does not bind OnChange or copy
    /// properties.
    /// </summary>
    protected internal TMenuActionLink ActionLink
    {
      get
      {
        TMenuActionLink Value = FActionLink;
        return Value;
      }

      set
      {
        FActionLink = value;
      }
    }

    /// <summary>
    /// New items are visible and enabled, their auto flags follow the parent, and they have no
    /// image. Each gets a fresh command id, and its image change link is bound to ImageListChange.
    /// </summary>
    public TMenuItem(Component AOwner)
    {
      TComponentHelper.Create(this, AOwner);
      FVisible = true;
      FEnabled = true;
      FAutoHotkeys = TMenuItemAutoFlag.maParent;
      FAutoLineReduction = TMenuItemAutoFlag.maParent;
      FCommand = Borland.Vcl.Units.Menus.UniqueCommand();
      FImageIndex = -1;
      FHint = "";
      FImageChangeLink = new TChangeLink();
      FImageChangeLink.set_OnChange(new TNotifyEvent(ImageListChange));
    }

    /// <summary>
    /// Teardown order: drop the shortcut registration, detach from the parent (which rebuilds the
    /// parent's menu), free children, unmerge if a native menu exists, free the owned helpers,
    /// return the command id to CommandPool, and free the bitmap. Disposed_ makes later calls do
    /// nothing.
    /// </summary>
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        Borland.Vcl.Units.Menus.ShortCutItems.ClearItem(this);
        if (FParent != null)
        {
          FParent.Remove(this);
          FParent = null;
        }

        // Each pass frees child 0 and relies on that child's teardown removing it from this item
        // through its FParent, so Count falls each time.
        while (Count > 0)
          this[0].Free();
        if ((FHandle != null) && (FHandle.Value != 0))
        {
          MergeWith(null);
        }

        // FreeAndNil takes an object by ref, so each field goes through an object local and the
        // result is written back to the typed field.
        object handle = FHandle;
        Borland.Vcl.Units.SysUtils.FreeAndNil(ref handle);
        FHandle = handle as TMenuHandle;
        object items = FItems;
        Borland.Vcl.Units.SysUtils.FreeAndNil(ref items);
        FItems = items as TList;
        object actionLink = FActionLink;
        Borland.Vcl.Units.SysUtils.FreeAndNil(ref actionLink);
        FActionLink = actionLink as TMenuActionLink;
        object imageChangeLink = FImageChangeLink;
        Borland.Vcl.Units.SysUtils.FreeAndNil(ref imageChangeLink);
        FImageChangeLink = imageChangeLink as TChangeLink;
        if (FCommand != 0) { Borland.Vcl.Units.Menus.CommandPool.set_Bits((int) FCommand, false); }

        if (FBitmap != null)
          FBitmap.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Lets the action link update the item from its action.
    /// </summary>
    public virtual void InitiateAction()
    {
      if (FActionLink != null) { FActionLink.Update(); }
    }

    /// <summary>
    /// Inserts Item as a child at Index; an item that already has a parent raises SMenuReinserted.
    /// Group indexes are made consistent, the item is wired to SubItemChanged, and an existing
    /// native menu is rebuilt. The notice asks for a rebuild only when this is the first child,
    /// when the item becomes a submenu.
    /// </summary>
    public void Insert(int Index, TMenuItem Item)
    {
      if (Item.FParent != null) { Borland.Vcl.Units.Menus.Error(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SMenuReinserted")); }

      if (FItems == null)
        FItems = new TList();
      // An item whose group index is below its predecessor's takes the predecessor's value.
      // Example: predecessor 2 and Item 0 give Item 2. VerifyGroupIndex then checks earlier
      // children and lifts later ones.
      if ((((Index - 1) >= 0) && ((Index - 1) < FItems.Count)) && (Item.GroupIndex < (FItems.get_Items(Index - 1) as TMenuItem).GroupIndex))
      {
        Item.GroupIndex = (FItems.get_Items(Index - 1) as TMenuItem).GroupIndex;
      }

      VerifyGroupIndex(Index, Item.GroupIndex);
      FItems.Insert(Index, Item);
      Item.FParent = this;
      Item.FOnChange = new TMenuChangeEvent(SubItemChanged);
      if ((FHandle != null) && (FHandle.Value != 0)) { RebuildHandle(); }

      MenuChanged((Count == 1));
    }

    /// <summary>
    /// Detaches the child at Index without freeing it, clearing its parent and change link. Rebuild
    /// is requested only when the last child is gone and the item stops being a submenu.
    /// </summary>
    public void Delete(int Index)
    {
      if ((Index < 0) || (FItems == null) || (Index >= GetCount()))
      {
        Borland.Vcl.Units.Menus.Error(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SMenuIndexError"));
      }

      TMenuItem item = FItems.get_Items(Index) as TMenuItem;
      FItems.Delete(Index);
      item.FParent = null;
      item.FOnChange = null;
      if ((FHandle != null) && (FHandle.Value != 0)) { RebuildHandle(); }

      MenuChanged((Count == 0));
    }

    /// <summary>
    /// Frees children from last to first. Each freed child removes itself from this item.
    /// </summary>
    public void Clear()
    {
      int index = Count - 1;
      if (index >= 0)
      {
        do
        {
          this[index].Free();
          --index;
        }
        while (index != -1);
      }
    }

    /// <summary>
    /// A disabled item does nothing. AutoCheck flips Checked unless the action link controls
    /// AutoCheck. An OnClick set to something other than the action's OnExecute takes priority.
    /// Otherwise the action link executes outside design mode, and failing that OnClick runs.
    /// </summary>
    public virtual void Click()
    {
      if (Enabled)
      {
        if (((ActionLink == null) && AutoCheck) || ((ActionLink != null) && !ActionLink.IsAutoCheckLinked() && AutoCheck))
          Checked = !Checked;
        if ((FOnClick != null) && (Action != null) && !(object.Equals(FOnClick, Action.get_OnExecute())))
          FOnClick(this);
        else
        {
          if (((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) && (ActionLink != null))
            FActionLink.Execute(this);
          else if (FOnClick != null)
            FOnClick(this);
        }
      }
    }

    /// <summary>
    /// Case-insensitive match on direct children, with hotkey ampersands stripped from both sides,
    /// so "open" finds "&amp;Open". Returns the first match, or null.
    /// </summary>
    public TMenuItem Find(string ACaption)
    {
      int index;
      bool same;
      TMenuItem result = null;
      ACaption = Borland.Vcl.Units.Menus.StripHotkey(ACaption);
      int last = Count - 1;
      index = 0;
      if (last >= index)
      {
        last++;
        do
        {
          string menuItemHotkey = Borland.Vcl.Units.Menus.StripHotkey(this[index].Caption);
          same = string.Compare(ACaption, menuItemHotkey, true) == 0;
          if (same)
          {
            result = this[index];
            break;
          }

          ++index;
        }
        while (index != last);
      }

      return result;
    }

    public int IndexOf(TMenuItem Item)
    {
      int Result = -1;
      if (FItems != null) { Result = FItems.IndexOf(Item); }

      return Result;
    }

    /// <summary>
    /// A separator is exactly "-"; a caption holding "-" among other text is not one.
    /// </summary>
    public bool IsLine()
    {
      bool Result = FCaption == "-";
      return Result;
    }

    /// <summary>
    /// Hands each direct child to Proc, in menu order.
    /// </summary>
    public virtual void GetChildren(TGetChildProc Proc, Component Root)
    {
      int count = Count - 1;
      int index = 0;
      if (count >= index)
      {
        count++;
        do
        {
          Proc(this[index]);
          ++index;
        }
        while (index != count);
      }
    }

    public TMenuItemEnumerator GetEnumerator()
    {
      TMenuItemEnumerator Result = new TMenuItemEnumerator(this);
      return Result;
    }

    /// <summary>
    /// The nearest ancestor with SubMenuImages wins, starting at the parent; an item's own list
    /// serves its children, not itself. If no ancestor has one, the root menu's Images is used.
    /// Example: the root menu has list A and the parent has B, so the item uses B.
    /// </summary>
    public TCustomImageList GetImageList()
    {
      TMenuItem item;

      TCustomImageList result = null;
      item = Parent;
      while ((item != null) && (item.SubMenuImages == null))
        item = item.Parent;
      if (item != null) { result = item.SubMenuImages; }
      else
      {
        TMenu parentMenu = GetParentMenu();
        if (parentMenu != null)
          result = parentMenu.Images;
      }

      return result;
    }

    /// <summary>
    /// A top-level item reports the owning menu, a deeper item its parent item, and a root null.
    /// </summary>
    public virtual Component GetParentComponent()
    {
      Component Result;
      if ((FParent != null) && (FParent.FMenu != null))
      {
        Result = FParent.FMenu;
      }
      else
        Result = FParent;
      return Result;
    }

    /// <summary>
    /// Walks up to the topmost ancestor and returns its FMenu, which is null for a detached tree.
    /// </summary>
    public TMenu GetParentMenu()
    {
      TMenuItem item;
      item = this;
      while (item.FParent != null)
        item = item.FParent;
      TMenu Result = item.FMenu;
      return Result;
    }

    public virtual bool HasParent()
    {
      bool Result = true;
      return Result;
    }

    /// <summary>
    /// An empty item gets one line and returns 0. Otherwise a line is made to appear before the
    /// first child, and the index of that line is returned.
    /// </summary>
    public int NewTopLine()
    {
      int Result = 0;
      if (Count == 0)
      {
        Add(Borland.Vcl.Units.Menus.NewLine());
      }
      else
        Result = InsertNewLine(true, this[0]);
      return Result;
    }

    /// <summary>
    /// An empty item gets one line and returns 0. Otherwise a line after the last child is ensured;
    /// for 3 children with no line, it is inserted at 3 and 4 is returned.
    /// </summary>
    public int NewBottomLine()
    {
      int Result = 0;
      if (Count == 0)
      {
        Add(Borland.Vcl.Units.Menus.NewLine());
      }
      else
        Result = InsertNewLine(false, this[Count - 1]);
      return Result;
    }

    public int InsertNewLineBefore(TMenuItem AItem)
    {
      int Result = InsertNewLine(true, AItem);
      return Result;
    }

    public int InsertNewLineAfter(TMenuItem AItem)
    {
      int Result = InsertNewLine(false, AItem);
      return Result;
    }

    public void Add(TMenuItem Item)
    {
      Insert(GetCount(), Item);
    }

    /// <summary>
    /// A null array adds nothing; items are appended in array order.
    /// </summary>
    public void Add([In] params TMenuItem[] AItems)
    {
      int count = (AItems != null ? AItems.Length : 0) - 1;
      int index = 0;
      if (count >= index)
      {
        count++;
        do
        {
          Add(AItems[index]);
          ++index;
        }
        while (index != count);
      }
    }

    /// <summary>
    /// Detaches without freeing; a non-child raises SMenuNotFound.
    /// </summary>
    public void Remove(TMenuItem Item)
    {
      int index = IndexOf(Item);
      if (index == -1)
      {
        Borland.Vcl.Units.Menus.Error(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SMenuNotFound"));
      }

      Delete(index);
    }

    /// <summary>
    /// Public version: runs regardless of design mode and AutoHotkeys, and raises one rebuild
    /// notice when the search produced results.
    /// </summary>
    public bool RethinkHotkeys()
    {
      bool result = InternalRethinkHotkeys(true);
      if (result)
        MenuChanged(true);

      return result;
    }

    /// <summary>
    /// Public version: runs regardless of design mode and AutoLineReduction, and raises one rebuild
    /// notice when any visibility changed.
    /// </summary>
    public bool RethinkLines()
    {
      bool result = InternalRethinkLines(true);
      if (result)
        MenuChanged(true);

      return result;
    }

    /// <summary>
    /// Detaches from the current parent, then appends to a TMenu's Items or to a TMenuItem. Any
    /// other Value, or null, leaves the item detached.
    /// </summary>
    public virtual void SetParentComponent(Component Value)
    {
      if (FParent != null) { FParent.Remove(this); }

      if (Value != null)
      {
        if (Value is TMenu) { (Value as TMenu).Items.Add(this); }
        else if ((Value is TMenuItem))
        {
          (Value as TMenuItem).Add(this);
        }
      }
    }

    [Browsable(false)]
    public ushort Command
    {
      get
      {
        ushort Result = FCommand;
        return Result;
      }
    }

    /// <summary>
    /// Reading Handle may create and fill the native menu.
    /// </summary>
    [Browsable(false)]
    [HMENU]
    public uint Handle
    {
      [return: HMENU]
      get
      {
        uint Result = GetHandle();
        return Result;
      }
    }

    [Browsable(false)]
    public int Count
    {
      get
      {
        int Result = GetCount();
        return Result;
      }
    }

    [Browsable(false)]
    [IndexerName("Items")]
    public TMenuItem this[int Index]
    {
      get
      {
        TMenuItem Result = GetItem(Index);
        return Result;
      }
    }

    [Browsable(false)]
    public int MenuIndex
    {
      get
      {
        int Result = GetMenuIndex();
        return Result;
      }

      set
      {
        SetMenuIndex(value);
      }
    }

    [Browsable(false)]
    public TMenuItem Parent
    {
      get
      {
        TMenuItem Result = GetParent();
        return Result;
      }
    }

    [Browsable(true)]
    public TBasicAction Action
    {
      get
      {
        TBasicAction Result = GetAction();
        return Result;
      }

      set
      {
        SetAction(value);
      }
    }

    /// <summary>
    /// Plain field: Click and ActionChange read it, and setting it needs no rebuild.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short) 0)]
    public bool AutoCheck
    {
      get
      {
        bool Result = FAutoCheck;
        return Result;
      }

      set
      {
        FAutoCheck = value;
      }
    }

    [Browsable(true)]
    [DefaultValue((short) 2)]
    public TMenuItemAutoFlag AutoHotkeys
    {
      get
      {
        TMenuItemAutoFlag Result = FAutoHotkeys;
        return Result;
      }

      [param: In]
      set
      {
        SetAutoHotkeys(value);
      }
    }

    [Browsable(true)]
    [DefaultValue((short) 2)]
    public TMenuItemAutoFlag AutoLineReduction
    {
      get
      {
        TMenuItemAutoFlag Result = FAutoLineReduction;
        return Result;
      }

      [param: In]
      set
      {
        SetAutoLineReduction(value);
      }
    }

    [Browsable(true)]
    public TBitmap Bitmap
    {
      get
      {
        TBitmap Result = GetBitmap();
        return Result;
      }

      set
      {
        SetBitmap(value);
      }
    }

    [Browsable(true)]
    [DefaultValue((short) 0)]
    public TMenuBreak Break
    {
      get
      {
        TMenuBreak Result = FBreak;
        return Result;
      }

      set
      {
        SetBreak(value);
      }
    }

    public string Caption
    {
      get
      {
        string Result = FCaption;
        return Result;
      }

      [param: In]
      set
      {
        SetCaption(value);
      }
    }

    public bool stored_Caption()
    {
      bool Result = IsCaptionStored();
      return Result;
    }

    public bool Checked
    {
      get
      {
        bool Result = FChecked;
        return Result;
      }

      set
      {
        SetChecked(value);
      }
    }

    public bool stored_Checked()
    {
      bool Result = IsCheckedStored();
      return Result;
    }

    [Browsable(true)]
    public TCustomImageList SubMenuImages
    {
      get
      {
        TCustomImageList Result = FSubMenuImages;
        return Result;
      }

      set
      {
        SetSubMenuImages(value);
      }
    }

    [Browsable(true)]
    [DefaultValue((short) 0)]
    public bool Default
    {
      get
      {
        bool Result = FDefault;
        return Result;
      }

      set
      {
        SetDefault(value);
      }
    }

    public bool Enabled
    {
      get
      {
        bool Result = FEnabled;
        return Result;
      }

      set
      {
        SetEnabled(value);
      }
    }

    public bool stored_Enabled()
    {
      bool Result = IsEnabledStored();
      return Result;
    }

    [Browsable(true)]
    [DefaultValue((short) 0)]
    public byte GroupIndex
    {
      get
      {
        byte Result = FGroupIndex;
        return Result;
      }

      set
      {
        SetGroupIndex(value);
      }
    }

    /// <summary>
    /// HelpContext and Hint are plain fields with no change notice; AppendTo does not use either.
    /// </summary>
    public THelpContext HelpContext
    {
      get
      {
        THelpContext Result = FHelpContext;
        return Result;
      }

      set
      {
        FHelpContext = value;
      }
    }

    public bool stored_HelpContext()
    {
      bool Result = IsHelpContextStored();
      return Result;
    }

    public string Hint
    {
      get
      {
        string Result = FHint;
        return Result;
      }

      set
      {
        FHint = value;
      }
    }

    public bool stored_Hint()
    {
      bool Result = IsHintStored();
      return Result;
    }

    [TImageIndex]
    public int ImageIndex
    {
      [return: TImageIndex]
      get
      {
        int Result = FImageIndex;
        return Result;
      }

      [param: TImageIndex]
      set
      {
        SetImageIndex(value);
      }
    }

    public bool stored_ImageIndex()
    {
      bool Result = IsImageIndexStored();
      return Result;
    }

    [Browsable(true)]
    [DefaultValue((short) 0)]
    public bool RadioItem
    {
      get
      {
        bool Result = FRadioItem;
        return Result;
      }

      set
      {
        SetRadioItem(value);
      }
    }

    public TShortCut ShortCut
    {
      get
      {
        TShortCut Result = FShortCut;
        return Result;
      }

      set
      {
        SetShortCut(value);
      }
    }

    public bool stored_ShortCut()
    {
      bool Result = IsShortCutStored();
      return Result;
    }

    public bool Visible
    {
      get
      {
        bool Result = FVisible;
        return Result;
      }

      set
      {
        SetVisible(value);
      }
    }

    public bool stored_Visible()
    {
      bool Result = IsVisibleStored();
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnClick()
    {
      TNotifyEvent Result = FOnClick;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnClick(TNotifyEvent Value)
    {
      FOnClick = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public bool stored_OnClick()
    {
      bool Result = IsOnClickStored();
      return Result;
    }

    /// <summary>
    /// Single-handler event: add replaces the current handler, and remove clears it only when the
    /// given handler is the current one. The Synchronized accessors lock on the instance.
    /// </summary>
    public event TNotifyEvent OnClick
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnClick(value);
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (object.Equals(get_OnClick(), value))
        {
          set_OnClick(null);
        }
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMenuDrawItemEvent get_OnDrawItem()
    {
      TMenuDrawItemEvent Result = FOnDrawItem;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDrawItem(TMenuDrawItemEvent Value)
    {
      FOnDrawItem = Value;
    }

    /// <summary>
    /// Same single-handler pattern as OnClick.
    /// </summary>
    public event TMenuDrawItemEvent OnDrawItem
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnDrawItem(value);
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (object.Equals(get_OnDrawItem(), value))
        {
          set_OnDrawItem(null);
        }
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TAdvancedMenuDrawItemEvent get_OnAdvancedDrawItem()
    {
      TAdvancedMenuDrawItemEvent Result = FOnAdvancedDrawItem;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnAdvancedDrawItem(TAdvancedMenuDrawItemEvent Value)
    {
      FOnAdvancedDrawItem = Value;
    }

    public event TAdvancedMenuDrawItemEvent OnAdvancedDrawItem
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnAdvancedDrawItem(value);
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (object.Equals(get_OnAdvancedDrawItem(), value))
        {
          set_OnAdvancedDrawItem(null);
        }
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMenuMeasureItemEvent get_OnMeasureItem()
    {
      TMenuMeasureItemEvent Result = FOnMeasureItem;
      return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMeasureItem(TMenuMeasureItemEvent Value)
    {
      FOnMeasureItem = Value;
    }

    public event TMenuMeasureItemEvent OnMeasureItem
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        set_OnMeasureItem(value);
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (object.Equals(get_OnMeasureItem(), value))
        {
          set_OnMeasureItem(null);
        }
      }
    }

    /// <summary>
    /// Name and Tag members, and those below, hand their work to the component helpers with this
    /// instance.
    /// </summary>
    [return: TComponentName]
    protected internal string GetName()
    {
      return TComponentHelper.GetName(this);
    }

    [TComponentName]
    public string Name
    {
      [return: TComponentName]
      get
      {
        string Result = GetName();
        return Result;
      }

      [param: In, TComponentName]
      set
      {
        SetName(value);
      }
    }

    protected internal virtual void SetName([In][TComponentName] string NewName)
    {
      TComponentHelper.SetName(this, NewName);
    }

    void IComponentHooks.SetName(string NewName)
    {
      SetName(NewName);
    }

    public bool stored_Name()
    {
      return TComponentHelper.stored_Name(this);
    }

    [Browsable(true)]
    [Variant]
    public object Tag
    {
      [return: Variant]
      get
      {
        object Result = GetTag();
        return Result;
      }

      [param: Variant]
      set
      {
        SetTag(value);
      }
    }

    [return: Variant]
    protected internal object GetTag()
    {
      return TComponentHelper.GetTag(this);
    }

    protected internal void SetTag([Variant] object Value)
    {
      TComponentHelper.SetTag(this, Value);
    }

    // Inherited methods...
    protected internal void ChangeName([In][TComponentName] string NewName)
    {
      TComponentHelper.ChangeName(this, NewName);
    }

    protected internal virtual Component GetChildOwner()
    {
      return TComponentHelper.GetChildOwner(this);
    }

    Component IComponentHooks.GetChildOwner()
    {
      return GetChildOwner();
    }

    protected internal virtual Component GetChildParent()
    {
      return TComponentHelper.GetChildParent(this);
    }

    Component IComponentHooks.GetChildParent()
    {
      return GetChildParent();
    }

    protected internal virtual MarshalByRefObject GetOwner()
    {
      return TComponentHelper.GetOwner(this);
    }

    MarshalByRefObject IPersistent.GetOwner()
    {
      return GetOwner();
    }

    protected internal TComponentSite GetSiteObject()
    {
      return TComponentHelper.GetSiteObject(this);
    }

    protected internal void HandleDisposed(object Sender, EventArgs Args)
    {
      TComponentHelper.HandleDisposed(this, Sender, Args);
    }

    protected internal virtual void PaletteCreated()
    {
      TComponentHelper.PaletteCreated(this);
    }

    void IComponentHooks.PaletteCreated()
    {
      PaletteCreated();
    }

    protected internal virtual void ReadState(TReader Reader)
    {
      TComponentHelper.ReadState(this, Reader);
    }

    void IComponentHooks.ReadState(TReader Reader)
    {
      ReadState(Reader);
    }

    protected internal void SetAncestor(bool Value)
    {
      TComponentHelper.SetAncestor(this, Value);
    }

    protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
    {
      TComponentHelper.SetDesigning(this, Value, SetChildren);
    }

    protected internal void SetInline(bool Value)
    {
      TComponentHelper.SetInline(this, Value);
    }

    protected internal void SetDesignInstance(bool Value)
    {
      TComponentHelper.SetDesignInstance(this, Value);
    }

    protected internal virtual void Updating()
    {
      TComponentHelper.Updating(this);
    }

    void IComponentHooks.Updating()
    {
      Updating();
    }

    protected internal virtual void Updated()
    {
      TComponentHelper.Updated(this);
    }

    void IComponentHooks.Updated()
    {
      Updated();
    }

    protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
    {
      TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    }

    void IComponentHooks.ValidateRename(Component AComponent, string CurName, string NewName)
    {
      ValidateRename(AComponent, CurName, NewName);
    }

    protected internal virtual void ValidateContainer(Component AComponent)
    {
      TComponentHelper.ValidateContainer(this, AComponent);
    }

    void IComponentHooks.ValidateContainer(Component AComponent)
    {
      ValidateContainer(AComponent);
    }

    protected internal virtual void ValidateInsert(Component AComponent)
    {
      TComponentHelper.ValidateInsert(this, AComponent);
    }

    void IComponentHooks.ValidateInsert(Component AComponent)
    {
      ValidateInsert(AComponent);
    }

    protected internal virtual void WriteState(TWriter Writer)
    {
      TComponentHelper.WriteState(this, Writer);
    }

    void IComponentHooks.WriteState(TWriter Writer)
    {
      WriteState(Writer);
    }

    public void DestroyComponents()
    {
      TComponentHelper.DestroyComponents(this);
    }

    public void Destroying()
    {
      TComponentHelper.Destroying(this);
    }

    public virtual bool ExecuteAction(TBasicAction Action)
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

    public virtual string GetNamePath()
    {
      return TComponentHelper.GetNamePath(this);
    }

    public void InsertComponent(Component AComponent)
    {
      TComponentHelper.InsertComponent(this, AComponent);
    }

    public void RemoveComponent(Component AComponent)
    {
      TComponentHelper.RemoveComponent(this, AComponent);
    }

    public void SetSubComponent(bool IsSubComponent)
    {
      TComponentHelper.SetSubComponent(this, IsSubComponent);
    }

    public virtual bool UpdateAction(TBasicAction Action)
    {
      return TComponentHelper.UpdateAction(this, Action);
    }

    public bool IsImplementorOf([In] [IInterface] object I)
    {
      return TComponentHelper.IsImplementorOf(this, I);
    }

    public bool ReferenceInterface([In] [IInterface] object I, TOperation Operation)
    {
      return TComponentHelper.ReferenceInterface(this, I, Operation);
    }

    public static void ChangeComponentName(Component Instance, [In] string NewName)
    {
      TComponentHelper.ChangeComponentName(Instance, NewName);
    }

    public static void SetComponentParent(Component Instance, Component Parent)
    {
      TComponentHelper.SetComponentParent(Instance, Parent);
    }

    public virtual void Assign(MarshalByRefObject Source)
    {
      TPersistentHelper.Assign(this, Source);
    }

    public virtual IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
    public static string ClassName(TMenuItem.MenuItemMetaclass Self)
    {
      return TObjectHelper.ClassName((ClassReference) Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(TMenuItem.MenuItemMetaclass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs((ClassReference) Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TMenuItem.MenuItemMetaclass Self)
    {
      return TObjectHelper.ClassParent((ClassReference) Self);
    }

    [TMethod(4u)]
    public static Type ClassInfo(TMenuItem.MenuItemMetaclass Self)
    {
      return TObjectHelper.ClassInfo((ClassReference) Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(TMenuItem.MenuItemMetaclass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom((ClassReference) Self, AClass);
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(TMenuItem.MenuItemMetaclass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress((ClassReference) Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(TMenuItem.MenuItemMetaclass Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName((ClassReference) Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Forces the Menus unit's static constructor to run before any TMenuItem member runs.
    /// </summary>
    static TMenuItem()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
    }

    /// <summary>
    /// Built-in left-to-right painter. It picks colors for XP flat or themed menus and fills the
    /// background. It then lays out a glyph box at the left: an image-list image, the system check
    /// bitmap, or the item's bitmap, centered. Older systems frame the box with an edge. Finally it
    /// paints the selection, then the caption and the shortcut. draw.ARect and draw.GlyphRect are
    /// changed in place as it goes.
    /// </summary>
    static void DrawLTRItem([In] TMenuItem Self, [In] ref PopupMenuDrawState draw)
    {
      // On XP with flat menus or themes, selected or hot items take the menu highlight colors and
      // top-level items take the menu-bar color.
      if ((draw.WinXP && draw.WinXPFlatMenus) || (draw.WinXP && Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled))
      {
        if (((draw.State & TOwnerDrawState.odSelected) != 0) || ((draw.State & TOwnerDrawState.odHotLight) != 0))
        {
          if (Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
          {
            draw.ACanvas.Brush.Color = Borland.Vcl.Units.Graphics.clMenuHighlight;
          }
          else
          {
            draw.ACanvas.Brush.Color = Borland.Vcl.Units.Graphics.clHighlight;
          }
          draw.ACanvas.Font.Color = Borland.Vcl.Units.Graphics.clHighlightText;
        }
        else if (draw.TopLevel)
        {
          draw.ACanvas.Brush.Color = Borland.Vcl.Units.Graphics.clMenuBar;
        }
      }

      // A selected item before XP is filled only later, from the glyph box's right edge on.
      if (!draw.Selected || draw.WinXP) { draw.ACanvas.FillRect(draw.ARect); }

      if (draw.ParentMenu != null) { draw.Alignment = TPopupAlignment.paLeft; }
      else if ((draw.ParentMenu is TPopupMenu)) { draw.Alignment = (draw.ParentMenu as TPopupMenu).Alignment; }
      else { draw.Alignment = TPopupAlignment.paLeft; }

      draw.GlyphRect.Left = draw.ARect.Left + 1;
      draw.GlyphRect.Top = draw.ARect.Top + 1;
      // A separator collapses the glyph box so the text area starts near the left edge.
      if (Self.Caption == "-")
      {
        draw.ACanvas.FillRect(draw.ARect);
        draw.GlyphRect.Left = 0;
        draw.GlyphRect.Right = -4;
        draw.DrawGlyph = false;
      }
      else
      {
        // The check bitmap stands in for a checked item that has an image list but neither a valid
        // image index nor a bitmap.
        draw.DrawImage = (draw.ImageList != null) && (((Self.ImageIndex > -1) && (Self.ImageIndex < draw.ImageList.Count)) || (Self.Checked && ((Self.FBitmap == null) || Self.FBitmap.Empty)));
        if (draw.DrawImage || ((Self.FBitmap != null) && !Self.FBitmap.Empty))
        {
          draw.DrawGlyph = true;
          if (draw.DrawImage)
          {
            draw.GlyphRect.Right = draw.GlyphRect.Left + draw.ImageList.Width;
            draw.GlyphRect.Bottom = draw.GlyphRect.Top + draw.ImageList.Height;
          }
          else
          {
            draw.GlyphRect.Right = draw.GlyphRect.Left + 16;
            draw.GlyphRect.Bottom = draw.GlyphRect.Top + 16;
          }

          // Before XP, a checked item's box grows by one pixel and is filled with a dithered
          // pattern, or with button face when selected. The glyph then moves one pixel right and
          // down.
          if (Self.Checked && !draw.WinXP)
          {
            draw.GlyphRect.Right = draw.GlyphRect.Right + 1;
            draw.GlyphRect.Bottom = draw.GlyphRect.Bottom + 1;

            draw.OldBrushColor = draw.ACanvas.Brush.Color;
            if ((draw.State & TOwnerDrawState.odSelected) == 0)
            {
              draw.OldBrushColor = draw.ACanvas.Brush.Color;
              draw.ACanvas.Brush.Bitmap = Borland.Vcl.Units.Graphics.AllocPatternBitmap(Borland.Vcl.Units.Graphics.clBtnFace, Borland.Vcl.Units.Graphics.clBtnHighlight);
              draw.ACanvas.FillRect(draw.GlyphRect);
            }
            else
            {
              draw.ACanvas.Brush.Color = Borland.Vcl.Units.Graphics.clBtnFace;
              draw.ACanvas.FillRect(draw.GlyphRect);
            }

            draw.ACanvas.Brush.Color = draw.OldBrushColor;

            draw.GlyphRect.Left = draw.GlyphRect.Left + 1;
            draw.GlyphRect.Top = draw.GlyphRect.Top + 1;
          }

          if (draw.DrawImage)
          {
            if ((Self.ImageIndex > -1) && (Self.ImageIndex < draw.ImageList.Count))
            {
              draw.ImageList.Draw(draw.ACanvas, draw.GlyphRect.Left, draw.GlyphRect.Top, Self.ImageIndex, Self.Enabled);
            }
            else
            {
              draw.Glyph = new TBitmap();
              try
              {
                draw.Glyph.Transparent = true;
                draw.Glyph.Handle = Borland.Vcl.Units.Windows.LoadBitmap(0, Borland.Vcl.Units.Windows.OBM_CHECK);
                draw.OldBrushColor = draw.ACanvas.Font.Color;
                draw.ACanvas.Font.Color = Borland.Vcl.Units.Graphics.clBtnText;
                draw.ACanvas.Draw(draw.GlyphRect.Left + (draw.GlyphRect.Right - draw.GlyphRect.Left - draw.Glyph.Width) / 2 + 1, draw.GlyphRect.Top + (draw.GlyphRect.Bottom - draw.GlyphRect.Top - draw.Glyph.Height) / 2 + 1, draw.Glyph);
                draw.ACanvas.Font.Color = draw.OldBrushColor;
              }
              finally
              {
                draw.Glyph.Free();
              }
            }
          }
          else
          {
            // A bitmap smaller than the box is centered, and a larger one is stretched into it.
            // Example: box 1 to 17 and bitmap 10 wide give 1+(16-10)/2+1=5 to 15. SaveRect
            // restores the box afterwards.
            draw.SaveRect = draw.GlyphRect;
            if (Self.FBitmap.Width < draw.GlyphRect.Right - draw.GlyphRect.Left)
            {
              draw.GlyphRect.Left = draw.GlyphRect.Left + (draw.GlyphRect.Right - draw.GlyphRect.Left - Self.FBitmap.Width) / 2 + 1;
              draw.GlyphRect.Right = draw.GlyphRect.Left + Self.FBitmap.Width;
            }

            if (Self.FBitmap.Height < draw.GlyphRect.Bottom - draw.GlyphRect.Top)
            {
              draw.GlyphRect.Top = draw.GlyphRect.Top + (draw.GlyphRect.Bottom - draw.GlyphRect.Top - Self.FBitmap.Height) / 2 + 1;
              draw.GlyphRect.Bottom = draw.GlyphRect.Top + Self.FBitmap.Height;
            }

            draw.ACanvas.StretchDraw(draw.GlyphRect, Self.FBitmap);
            draw.GlyphRect = draw.SaveRect;
          }

          if (Self.Checked)
          {
            draw.GlyphRect.Right = draw.GlyphRect.Right - 1;
            draw.GlyphRect.Bottom = draw.GlyphRect.Bottom - 1;
          }
        }
        else
        {
          // With no glyph, a popup item that has an image list keeps an empty box of the list's
          // size, so its text lines up with items that have images.
          if ((draw.ImageList != null) && !draw.TopLevel)
          {
            draw.GlyphRect.Right = draw.GlyphRect.Left + draw.ImageList.Width;
            draw.GlyphRect.Bottom = draw.GlyphRect.Top + draw.ImageList.Height;
          }
          else
          {
            draw.GlyphRect.Right = draw.GlyphRect.Left;
            draw.GlyphRect.Bottom = draw.GlyphRect.Top;
          }

          draw.DrawGlyph = false;
        }
      }

      // The box grows one pixel left and up and two right and down; the frame and the text start
      // below both use this larger box.
      draw.GlyphRect.Left = draw.GlyphRect.Left - 1;
      draw.GlyphRect.Top = draw.GlyphRect.Top - 1;
      draw.GlyphRect.Right = draw.GlyphRect.Right + 2;
      draw.GlyphRect.Bottom = draw.GlyphRect.Bottom + 2;
      if (Self.Checked || draw.Selected && draw.DrawGlyph)
      {
        // The edge comes from DrawTables.EdgeStyle, sunken for checked items and raised for
        // selected unchecked items with a glyph.
        if (!draw.WinXP) { Borland.Vcl.Units.Windows.DrawEdge(draw.ACanvas.Handle, ref draw.GlyphRect, (uint) DrawTables.EdgeStyle[(Self.Checked ? 1 : 0)], unchecked((uint) (15))); }
      }

      // With a glyph, the selection fill starts right of the box so the glyph keeps its own
      // background.
      if (draw.Selected)
      {
        if (draw.DrawGlyph)
        {
          draw.ARect.Left = draw.GlyphRect.Right + 1;
        }

        if (!draw.Win98Plus || !draw.TopLevel)
          draw.ACanvas.Brush.Color = Borland.Vcl.Units.Graphics.clHighlight;
        draw.ACanvas.FillRect(draw.ARect);
      }

      // Top-level items on 98 or later without XP flat menus get a sunken edge when selected and a
      // raised one when hot; unselected text then moves up one pixel.
      if (draw.TopLevel && draw.Win98Plus)
      {
        if (!draw.WinXP || !draw.WinXPFlatMenus)
        {
          if (draw.Selected)
          {
            Borland.Vcl.Units.Windows.DrawEdge(draw.ACanvas.Handle, ref draw.ARect, unchecked((uint) (2)), unchecked((uint) (15)));
          }
          else if ((draw.State & TOwnerDrawState.odHotLight) != 0)
          {
            Borland.Vcl.Units.Windows.DrawEdge(draw.ACanvas.Handle, ref draw.ARect, unchecked((uint) (4)), unchecked((uint) (15)));
          }

          if (!draw.Selected)
          {
            Borland.Vcl.Units.Types.OffsetRect(ref draw.ARect, 0, -1);
          }
        }
      }

      if (!draw.Selected || !draw.DrawGlyph)
      {
        draw.ARect.Left = draw.GlyphRect.Right + 1;
      }

      draw.ARect.Left = draw.ARect.Left + 2;
      draw.ARect.Right = draw.ARect.Right - 1;
      // The alignment comes from DrawTables. The 0x100000 bit is added only when Windows reports
      // odNoAccel on Win2K or later.
      draw.DrawStyle = 96 | DrawTables.Alignments[(byte) draw.Alignment];
      if (draw.Win2K && ((draw.State & TOwnerDrawState.odNoAccel) != 0))
      {
        draw.DrawStyle = draw.DrawStyle | 0x100000;
      }

      // The first DoDrawText call includes 1024; its resulting height centers the real pass
      // vertically. Example: a 20-pixel item with 13-pixel text moves down (20-13)/2=3 pixels.
      draw.SaveRect = draw.ARect;
      if ((draw.State & TOwnerDrawState.odDefault) != 0) { draw.ACanvas.Font.Style = TFontStyles.fsBold; }

      Self.DoDrawText(draw.ACanvas, Self.Caption, ref draw.ARect, draw.Selected, draw.DrawStyle | 1024 | 256);
      Borland.Vcl.Units.Types.OffsetRect(ref draw.ARect, 0, (draw.SaveRect.Bottom - draw.SaveRect.Top - (draw.ARect.Bottom - draw.ARect.Top)) / 2);
      if (draw.TopLevel && draw.Selected && draw.Win98Plus && !draw.WinXP)
      {
        Borland.Vcl.Units.Types.OffsetRect(ref draw.ARect, 1, 0);
      }

      Self.DoDrawText(draw.ACanvas, Self.Caption, ref draw.ARect, draw.Selected, draw.DrawStyle);
      // The shortcut runs from the end of the measured caption to 10 pixels short of the item's
      // right edge, right-aligned by 2 (see DrawTables).
      if (((ushort) Self.ShortCut != 0) && !draw.TopLevel)
      {
        draw.ARect.Left = draw.ARect.Right;
        draw.ARect.Right = draw.SaveRect.Right - 10;
        Self.DoDrawText(draw.ACanvas, Borland.Vcl.Units.Menus.ShortCutToText(Self.ShortCut), ref draw.ARect, draw.Selected, 2);
      }
    }

    /// <summary>
    /// Right-to-left mirror of DrawLTRItem: the glyph box hangs from the right edge and the text
    /// sits to its left. A checked item's box grows whatever the Windows version. Checked items are
    /// framed on every system, and selected glyph items only before XP.
    /// </summary>
    static void DrawRTLItem([In] TMenuItem Self, [In] ref PopupMenuDrawState draw)
    {
      if ((draw.WinXP && draw.WinXPFlatMenus) || (draw.WinXP && Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled))
      {
        if (((draw.State & TOwnerDrawState.odSelected) != 0) || ((draw.State & TOwnerDrawState.odHotLight) != 0))
        {
          if (Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
          {
            draw.ACanvas.Brush.Color = Borland.Vcl.Units.Graphics.clMenuHighlight;
          }
          else
          {
            draw.ACanvas.Brush.Color = Borland.Vcl.Units.Graphics.clHighlight;
          }
          draw.ACanvas.Font.Color = Borland.Vcl.Units.Graphics.clHighlightText;
        }
        else if (draw.TopLevel)
        {
          draw.ACanvas.Brush.Color = Borland.Vcl.Units.Graphics.clMenuBar;
        }
      }

      // A selected item on XP is prefilled here only when it is unchecked.
      if (!draw.Selected || draw.WinXP && !(Self.Checked))
        draw.ACanvas.FillRect(draw.ARect);
      if ((draw.ParentMenu != null)) { draw.Alignment = TPopupAlignment.paLeft; }
      else if ((draw.ParentMenu is TPopupMenu)) { draw.Alignment = (draw.ParentMenu as TPopupMenu).Alignment; }
      else { draw.Alignment = TPopupAlignment.paLeft; }

      draw.GlyphRect.Right = draw.ARect.Right - 1;
      draw.GlyphRect.Top = draw.ARect.Top + 1;
      if (Self.Caption == "-")
      {
        draw.ACanvas.FillRect(draw.ARect);
        draw.GlyphRect.Left = draw.GlyphRect.Right + 2;
        draw.GlyphRect.Right = 0;
        draw.DrawGlyph = false;
      }
      else
      {
        draw.DrawImage = (draw.ImageList != null) && (((Self.ImageIndex > -1) && (Self.ImageIndex < draw.ImageList.Count)) || (Self.Checked && ((Self.FBitmap == null) || Self.FBitmap.Empty)));
        if (draw.DrawImage || ((Self.FBitmap != null) && !Self.FBitmap.Empty))
        {
          draw.DrawGlyph = true;
          if (draw.DrawImage)
          {
            draw.GlyphRect.Left = draw.GlyphRect.Right - draw.ImageList.Width;
            draw.GlyphRect.Bottom = draw.GlyphRect.Top + draw.ImageList.Height;
          }
          else
          {
            draw.GlyphRect.Left = draw.GlyphRect.Right - 16;
            draw.GlyphRect.Bottom = draw.GlyphRect.Top + 16;
          }

          if (Self.Checked)
          {
            draw.GlyphRect.Left = draw.GlyphRect.Left - 1;
            draw.GlyphRect.Bottom = draw.GlyphRect.Bottom + 1;

            draw.OldBrushColor = draw.ACanvas.Brush.Color;
            if ((draw.State & TOwnerDrawState.odSelected) == 0)
            {
              draw.OldBrushColor = draw.ACanvas.Brush.Color;
              draw.ACanvas.Brush.Bitmap = Borland.Vcl.Units.Graphics.AllocPatternBitmap(Borland.Vcl.Units.Graphics.clBtnFace, Borland.Vcl.Units.Graphics.clBtnHighlight);
              draw.ACanvas.FillRect(draw.GlyphRect);
            }
            else
            {
              draw.ACanvas.Brush.Color = Borland.Vcl.Units.Graphics.clBtnFace;
              draw.ACanvas.FillRect(draw.GlyphRect);
            }

            draw.ACanvas.Brush.Color = draw.OldBrushColor;

            draw.GlyphRect.Right = draw.GlyphRect.Right - 1;
            draw.GlyphRect.Top = draw.GlyphRect.Top + 1;
          }

          if (draw.DrawImage)
          {
            if ((Self.ImageIndex > -1) && (Self.ImageIndex < draw.ImageList.Count))
            {
              draw.ImageList.Draw(draw.ACanvas, draw.GlyphRect.Left, draw.GlyphRect.Top, Self.ImageIndex, Self.Enabled);
            }
            else
            {
              draw.Glyph = new TBitmap();
              try
              {
                draw.Glyph.Transparent = true;
                draw.Glyph.Handle = Borland.Vcl.Units.Windows.LoadBitmap(0, Borland.Vcl.Units.Windows.OBM_CHECK);
                draw.OldBrushColor = draw.ACanvas.Font.Color;
                draw.ACanvas.Font.Color = Borland.Vcl.Units.Graphics.clBtnText;
                draw.ACanvas.Draw(draw.GlyphRect.Left + (draw.GlyphRect.Right - draw.GlyphRect.Left - draw.Glyph.Width) / 2 + 1, draw.GlyphRect.Top + (draw.GlyphRect.Bottom - draw.GlyphRect.Top - draw.Glyph.Height) / 2 + 1, draw.Glyph);
                draw.ACanvas.Font.Color = draw.OldBrushColor;
              }
              finally
              {
                draw.Glyph.Free();
              }
            }
          }
          else
          {
            draw.SaveRect = draw.GlyphRect;
            if (Self.FBitmap.Width < draw.GlyphRect.Right - draw.GlyphRect.Left)
            {
              // The bitmap is centered measuring from the right edge, mirroring the left-to-right
              // layout; a larger bitmap is stretched into the box.
              draw.GlyphRect.Right = draw.GlyphRect.Right - (draw.GlyphRect.Right - draw.GlyphRect.Left - Self.FBitmap.Width) / 2 + 1;
              draw.GlyphRect.Left = draw.GlyphRect.Right - Self.FBitmap.Width;
            }

            if (Self.FBitmap.Height < draw.GlyphRect.Bottom - draw.GlyphRect.Top)
            {
              draw.GlyphRect.Top = draw.GlyphRect.Top + (draw.GlyphRect.Bottom - draw.GlyphRect.Top - Self.FBitmap.Height) / 2 + 1;
              draw.GlyphRect.Bottom = draw.GlyphRect.Top + Self.FBitmap.Height;
            }

            draw.ACanvas.StretchDraw(draw.GlyphRect, Self.FBitmap);
            draw.GlyphRect = draw.SaveRect;
          }

          if (Self.Checked)
          {
            draw.GlyphRect.Right = draw.GlyphRect.Right - 1;
            draw.GlyphRect.Bottom = draw.GlyphRect.Bottom - 1;
          }
        }
        else
        {
          if ((draw.ImageList != null) && !draw.TopLevel)
          {
            draw.GlyphRect.Left = draw.GlyphRect.Right - draw.ImageList.Width;
            draw.GlyphRect.Bottom = draw.GlyphRect.Top + draw.ImageList.Height;
          }
          else
          {
            draw.GlyphRect.Left = draw.GlyphRect.Right;
            draw.GlyphRect.Bottom = draw.GlyphRect.Top;
          }

          draw.DrawGlyph = false;
        }
      }

      draw.GlyphRect.Left = draw.GlyphRect.Left - 1;
      draw.GlyphRect.Top = draw.GlyphRect.Top - 1;
      draw.GlyphRect.Right = draw.GlyphRect.Right + 2;
      draw.GlyphRect.Bottom = draw.GlyphRect.Bottom + 2;
      if (Self.Checked || draw.Selected && draw.DrawGlyph && !draw.WinXP)
      {
        Borland.Vcl.Units.Windows.DrawEdge(draw.ACanvas.Handle, ref draw.GlyphRect, (uint) DrawTables.EdgeStyle[(Self.Checked ? 1 : 0)], unchecked((uint) (15)));
      }

      if (draw.Selected)
      {
        if (draw.DrawGlyph)
        {
          draw.ARect.Right = draw.GlyphRect.Left - 1;
        }

        if (!draw.Win98Plus || !draw.TopLevel)
          draw.ACanvas.Brush.Color = Borland.Vcl.Units.Graphics.clHighlight;
        draw.ACanvas.FillRect(draw.ARect);
      }

      if (draw.TopLevel && draw.Win98Plus)
      {
        if (!draw.WinXP || !draw.WinXPFlatMenus)
        {
          if (draw.Selected)
          {
            Borland.Vcl.Units.Windows.DrawEdge(draw.ACanvas.Handle, ref draw.ARect, unchecked((uint) (2)), unchecked((uint) (15)));
          }
          else if ((draw.State & TOwnerDrawState.odHotLight) != 0)
          {
            Borland.Vcl.Units.Windows.DrawEdge(draw.ACanvas.Handle, ref draw.ARect, unchecked((uint) (4)), unchecked((uint) (15)));
          }

          if (!draw.Selected)
          {
            Borland.Vcl.Units.Types.OffsetRect(ref draw.ARect, 0, -1);
          }
        }
      }

      if (!draw.Selected || !draw.DrawGlyph)
      {
        draw.ARect.Right = draw.GlyphRect.Left - 1;
      }

      draw.ARect.Left = draw.ARect.Left + 2;
      draw.ARect.Right = draw.ARect.Right - 1;
      draw.DrawStyle = 96 | DrawTables.Alignments[(byte) draw.Alignment];
      if (draw.Win2K && ((draw.State & TOwnerDrawState.odNoAccel) != 0))
      {
        draw.DrawStyle = draw.DrawStyle | 0x100000;
      }

      draw.SaveRect = draw.ARect;
      if ((draw.State & TOwnerDrawState.odDefault) != 0) { draw.ACanvas.Font.Style = TFontStyles.fsBold; }

      // After the pass that includes 1024, only the vertical result is kept. Left and right come
      // back from SaveRect, so the caption keeps the full text area with the alignment flags.
      Self.DoDrawText(draw.ACanvas, Self.Caption, ref draw.ARect, draw.Selected, draw.DrawStyle | 1024 | 256);
      draw.ARect.Left = draw.SaveRect.Left;
      draw.ARect.Right = draw.SaveRect.Right;
      Borland.Vcl.Units.Types.OffsetRect(ref draw.ARect, 0, (draw.SaveRect.Bottom - draw.SaveRect.Top - (draw.ARect.Bottom - draw.ARect.Top)) / 2);
      if (draw.TopLevel && draw.Selected && draw.Win98Plus)
      {
        Borland.Vcl.Units.Types.OffsetRect(ref draw.ARect, 1, 0);
      }

      Self.DoDrawText(draw.ACanvas, Self.Caption, ref draw.ARect, draw.Selected, draw.DrawStyle);
      // The shortcut sits at x = 10, as wide as its text width, on the left side.
      if (((ushort) Self.ShortCut != 0) && !draw.TopLevel)
      {
        string shortCutText = Borland.Vcl.Units.Menus.ShortCutToText(Self.ShortCut);
        draw.ARect.Left = 10;
        draw.ARect.Right = draw.ARect.Left + draw.ACanvas.TextWidth(shortCutText);
        Self.DoDrawText(draw.ACanvas, shortCutText, ref draw.ARect, draw.Selected, 2);
      }
    }

    /// <summary>
    /// Replaces Width and Height with the system's menu-bar button size when GetNonClientMetrics
    /// succeeds; if it fails, the caller's values stay.
    /// </summary>
    static void AdjustFrame([In] ref int Height, [In] ref int Width)
    {
      tagNONCLIENTMETRICS ncm = new tagNONCLIENTMETRICS();
      if (Borland.Vcl.Units.Forms.GetNonClientMetrics(ref ncm))
      {
        Width = ncm.iMenuWidth;
        Height = ncm.iMenuHeight;
      }
    }

    /// <summary>
    /// Tests whether AHotkey is still free and, if so, reserves it by removing its first occurrence
    /// from LAvailable. Pos is 1-based, hence position - 1. Example: with "ABC", "B" returns true
    /// and leaves "AC"; asking for "B" again returns false.
    /// </summary>
    static bool IsAvailable([In] ref LayoutSearchState search, [In] string AHotkey)
    {
      int position = Borland.Delphi.Units.System.Pos(AHotkey, search.LAvailable);
      bool Result = position != 0;
      if ((Result))
      {
        search.LAvailable = search.LAvailable.Remove(position - 1, 1);
      }

      return Result;
    }

    /// <summary>
    /// Records the current pass as the best: first the captions that got a hotkey, then the
    /// unplaced items with their current captions, the success count, and the keys left over.
    /// </summary>
    static void SaveBest([In] ref LayoutSearchState search)
    {
      search.LBest.Assign(search.LDid);
      search.LBestCount = search.LDid.Count;
      int index;
      int last = search.LDoing.Count - 1;
      index = 0;
      if (last >= index)
      {
        last++;
        do
        {
          search.LBest.AddObject((search.LDoing.get_Objects(index) as TMenuItem).FCaption, search.LDoing.get_Objects(index));
          ++index;
        }
        while (index != last);
      }

      search.LBestAvailable = search.LAvailable;
    }

    /// <summary>
    /// Inserts "&amp;" before the 1-based column AColumn; column 0 leaves the caption as it is.
    /// Example: "Save" at column 1 becomes "&amp;Save".
    /// </summary>
    static void AddHotkeyFarEast(ref string ACaption, [In] string AHotKey, int AColumn)
    {
      if (AColumn != 0)
      {
        ACaption = ACaption.Insert(AColumn - 1, "&");
      }
    }

    /// <summary>
    /// Class reference for TMenuItem. The static constructor creates Instance and forces
    /// TMenuItem's own static initialization.
    /// </summary>
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class MenuItemMetaclass : ClassReference
    {
      public static MenuItemMetaclass Instance;

      public MenuItemMetaclass()
      {
        FInstanceTypeHandle = typeof (TMenuItem).TypeHandle;
      }

      static MenuItemMetaclass()
      {
        Instance = new TMenuItem.MenuItemMetaclass();
        RuntimeHelpers.RunClassConstructor(typeof(TMenuItem).TypeHandle);
      }

      /// <summary>
      /// Virtual, so a descendant metaclass can build its own item type for an owner.
      /// </summary>
      public virtual object CreateInstance(Component AOwner)
      {
        object Result = new TMenuItem(AOwner);
        return Result;
      }

      protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
      {
        TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
      }
    }
  }

  // The MENUITEMINFO type (MFT_*) and state (MFS_*) flags AppendTo gives an item.
  internal static class MenuFlags
  {
    /// <summary>
    /// Each table is indexed by a boolean as 0 or 1, or by an enum ordinal; AppendTo ORs the chosen
    /// entries together.
    /// </summary>
    internal static readonly uint[] IBreaks = { 0, 0x40, 0x20 };
    internal static readonly uint[] IChecks = { 0, 0x8 };
    internal static readonly uint[] IDefaults = { 0, 0x1000 };
    /// <summary>
    /// Ordered disabled first: index 0, a disabled item, yields bits and index 1 yields none.
    /// </summary>
    internal static readonly uint[] IEnables = { 0x3, 0 };
    internal static readonly uint[] IRadios = { 0, 0x200 };
    internal static readonly uint[] ISeparators = { 0, 0x800 };
    internal static readonly uint[] IRTL = { 0, 0x2000 | 0x4000 };
    internal static readonly uint[] IOwnerDraw = { 0, 0x100 };
  }

  // The DrawText alignment (DT_LEFT, DT_RIGHT, DT_CENTER) of each TPopupAlignment, for MeasureItem.
  internal static class TextTables
  {
    /// <summary>
    /// Indexed by TPopupAlignment's byte value.
    /// </summary>
    internal static readonly int[] Alignments = { 0, 2, 1 };
  }

  // The DrawText alignment of each TPopupAlignment, and the edge (BDR_RAISEDINNER, BDR_SUNKENOUTER) of the glyph
  // of an unchecked and a checked item, for DrawLTRItem and DrawRTLItem.
  internal static class DrawTables
  {
    internal static readonly int[] Alignments = { 0, 2, 1 };
    internal static readonly int[] EdgeStyle = { 4, 2 };
  }

  // PopulateMenu's iterator: appends each item to the menu FHandle.
  internal class GridHost
  {
    /// <summary>
    /// Handle of the menu being filled, copied from PopulateMenu's Handle.
    /// </summary>
    [HMENU]
    internal uint FHandle;
    internal bool MenuRightToLeft;

    /// <summary>
    /// Appends one item using the stored direction and returns false for every item.
    /// </summary>
    internal bool AddIn(TMenuItem MenuItem)
    {
      MenuItem.AppendTo(FHandle, MenuRightToLeft);
      return false;
    }
  }

  // InternalRethinkHotkeys' search for the captions' hotkeys: the keys still free and the best lists so far.
  internal struct LayoutSearchState
  {
    /// <summary>
    /// Keys still free in the current pass; IsAvailable removes each key it grants.
    /// </summary>
    internal string LAvailable;
    /// <summary>
    /// Successes in LBest's pass; a new pass must beat this to replace LBest.
    /// </summary>
    internal int LBestCount;
    /// <summary>
    /// Captions already given an "&amp;" in this pass, each paired with its TMenuItem.
    /// </summary>
    internal TStringList LDid;
    /// <summary>
    /// Captions still waiting in this pass; whatever is left when the pass ends failed.
    /// </summary>
    internal TStringList LDoing;
    /// <summary>
    /// Best result so far: successful captions followed by the failed items' current captions.
    /// </summary>
    internal TStringList LBest;
    /// <summary>
    /// Keys left unused after the best pass, saved with it.
    /// </summary>
    internal string LBestAvailable;
  }

  // What AdvancedDrawItem draws an item with (DrawLTRItem, DrawRTLItem).
  internal struct PopupMenuDrawState
  {
    /// <summary>
    /// Passed by ref to the painters, which change ARect, GlyphRect and SaveRect in place.
    /// </summary>
    internal TCanvas ACanvas;
    internal TRect ARect;
    internal TOwnerDrawState State;
    internal bool TopLevel;
    internal bool Selected;
    internal TMenu ParentMenu;
    internal TCustomImageList ImageList;
    /// <summary>
    /// Version flags set once per draw in AdvancedDrawItem; the painters read them.
    /// </summary>
    internal bool Win98Plus;
    internal bool Win2K;
    internal bool WinXP;
    internal bool WinXPFlatMenus;
    internal TPopupAlignment Alignment;
    /// <summary>
    /// Box reserved for the image, bitmap or check mark; its right edge, or left edge in
    /// right-to-left menus, sets where text begins.
    /// </summary>
    internal TRect GlyphRect;
    /// <summary>
    /// Saves GlyphRect while a bitmap is centered, then saves ARect before the measuring pass.
    /// </summary>
    internal TRect SaveRect;
    internal bool DrawGlyph;
    internal bool DrawImage;
    internal TBitmap Glyph;
    /// <summary>
    /// Saves the brush color around the checked-box fill, and the font color while the check bitmap
    /// is drawn.
    /// </summary>
    internal TColor OldBrushColor;
    internal int DrawStyle;
  }
}
