// The Menus unit's types that the first commit uses and does not declare.
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	/// <summary>
	/// Raised for a change in a menu; Source is the changed item and Rebuild asks for the Windows
	/// menu to be built again.
	/// </summary>
	public delegate void TMenuChangeEvent(object Sender, TMenuItem Source, bool Rebuild);
	public delegate void TMenuDrawItemEvent(object Sender, TCanvas ACanvas, TRect ARect, bool Selected);
	public delegate void TAdvancedMenuDrawItemEvent(object Sender, TCanvas ACanvas, TRect ARect, TOwnerDrawState State);
	public delegate void TMenuMeasureItemEvent(object Sender, TCanvas ACanvas, ref int Width, ref int Height);
	// Called for each menu item by Menus.IterateMenus; true stops the walk.
	public delegate bool TIterator(TMenuItem MenuItem);

	[TUnitName("Borland.Vcl.Menus")]
	public class EMenuError : Exception
	{
		public EMenuError(string Msg) : base(Msg) { }
	}

	/// <summary>What a form asks of an owner-drawn menu item.</summary>
	[TUnitName("Borland.Vcl.Menus")]
	public interface IMenuItem
	{
		void MeasureItem(TCanvas ACanvas, ref int Width, ref int Height);
	}

	/// <summary>The Windows menu (HMENU) of a menu item.</summary>
	[TUnitName("Borland.Vcl.Menus")]
	public class TMenuHandle
	{
		[HMENU]
		public uint Value;
	}

	/// <summary>Walks the sub-items of a menu item (foreach).</summary>
	[TUnitName("Borland.Vcl.Menus")]
	public class TMenuItemEnumerator
	{
		private int FIndex;
		private TMenuItem FMenuItem;

		public TMenuItemEnumerator(TMenuItem AMenuItem)
		{
			// -1: no item is current yet.
			FIndex = -1;
			FMenuItem = AMenuItem;
		}
	}

	/// <summary>The references to menu items (MenuItemHost) that Menus.ShortCutItems holds while a menu looks for a short cut.</summary>
	[TUnitName("Borland.Vcl.Menus")]
	public class TMenuItemStack : TStack
	{
		// A menu item being freed is taken out of the references on the stack (their Value becomes nil).
		public void ClearItem(TMenuItem AItem)
		{
			// Only references to AItem itself are cleared. Other entries, and entries that are not
			// a MenuItemHost, are left as they are.
			for (int I = 0; I < List.Count; I++)
			{
				MenuItemHost Host = List.get_Items(I) as MenuItemHost;
				if ((Host != null) && (Host.Value == AItem))
					Host.Value = null;
			}
		}
	}

	/// <summary>A reference to a menu item that TMenu.IsShortCut pushes on Menus.ShortCutItems, so that it
	/// becomes nil when the item is freed while its short cut runs.</summary>
	public class MenuItemHost
	{
		public TMenuItem Value;

		public MenuItemHost(TMenuItem AValue)
		{
			Value = AValue;
		}
	}

	/// <summary>The secondary short cuts of an action, as their texts ("Ctrl+S").</summary>
	[TUnitName("Borland.Vcl.Menus")]
	public class TShortCutList : TStringList
	{
		public int IndexOfShortCut(TShortCut ShortCut)
		{
			// The first text that converts to ShortCut wins. -1 when no text matches.
			for (int I = 0; I < Count; I++)
				if (Menus.TextToShortCut(get_Strings(I)) == ShortCut)
					return I;
			return -1;
		}
	}

	/// <summary>Links a menu item to its action: the item shows the action's caption, check mark, state, hint,
	/// image and short cut, and clicking it executes the action.</summary>
	[TUnitName("Borland.Vcl.Menus")]
	public class TMenuActionLink : TActionLink
	{
		protected TMenuItem FClient;
		private TNotifyEvent FOnChange;
		private TBasicAction FWatchedAction;

		public TMenuActionLink(object AClient) : base(AClient)
		{
			FClient = AClient as TMenuItem;
		}

		// The client's handler of the action's changes; it is called with the action as Sender, whether the link
		// or the action itself reports the change.
		public new TNotifyEvent OnChange
		{
			get { return FOnChange; }
			set
			{
				// The handler is always taken off first, so setting OnChange twice never hooks
				// ActionChanged twice. A null value leaves both the link and the action unhooked.
				base.OnChange -= ActionChanged;
				Watch(null);
				FOnChange = value;
				if (value != null)
				{
					base.OnChange += ActionChanged;
					// The action's own OnChange is watched as well, so changes made on the action
					// reach the client too.
					Watch(Action);
				}
			}
		}

		private void Watch(TBasicAction AAction)
		{
			if (FWatchedAction != null)
				FWatchedAction.OnChange -= ActionChanged;
			FWatchedAction = AAction;
			if (FWatchedAction != null)
				FWatchedAction.OnChange += ActionChanged;
		}

		private void ActionChanged(object Sender)
		{
			// Nothing is reported while no action is linked.
			if ((FOnChange != null) && (Action != null))
				FOnChange(Action);
		}

		public new void Free()
		{
			// The action is unhooked before the link goes, so it holds no handler to a freed link.
			Watch(null);
			base.Free();
		}

		private TCustomAction CustomAction
		{
			get { return Action as TCustomAction; }
		}

		public bool IsAutoCheckLinked()
		{
			return (CustomAction != null) && (FClient.AutoCheck == CustomAction.AutoCheck);
		}

		public bool IsCaptionLinked()
		{
			return (CustomAction != null) && Menus.SameCaption(FClient.Caption, CustomAction.Caption);
		}

		public bool IsCheckedLinked()
		{
			return (CustomAction != null) && (FClient.Checked == CustomAction.Checked);
		}

		public bool IsEnabledLinked()
		{
			return (CustomAction != null) && (FClient.Enabled == CustomAction.Enabled);
		}

		public bool IsHelpContextLinked()
		{
			return (CustomAction != null) && (FClient.HelpContext == CustomAction.HelpContext);
		}

		public bool IsHintLinked()
		{
			return (CustomAction != null) && (FClient.Hint == CustomAction.Hint);
		}

		public bool IsImageIndexLinked()
		{
			return (CustomAction != null) && (FClient.ImageIndex == CustomAction.ImageIndex);
		}

		public bool IsOnExecuteLinked()
		{
			// Delegate equality compares target and method, so only the action's own OnExecute
			// handler counts as linked.
			return (Action != null) && object.Equals(FClient.get_OnClick(), Action.get_OnExecute());
		}

		public bool IsShortCutLinked()
		{
			return (CustomAction != null) && (FClient.ShortCut == CustomAction.ShortCut);
		}

		public bool IsVisibleLinked()
		{
			return (CustomAction != null) && (FClient.Visible == CustomAction.Visible);
		}

		/// <summary>The class of TMenuActionLink, which TMenuItem.GetActionLinkClass returns.</summary>
		public class MenuActionLinkMetaclass : ClassReference
		{
			public static MenuActionLinkMetaclass Instance = new MenuActionLinkMetaclass();

			public MenuActionLinkMetaclass()
			{
				FInstanceTypeHandle = typeof(TMenuActionLink).TypeHandle;
			}

			public virtual object CreateInstance(object AClient)
			{
				return new TMenuActionLink(AClient);
			}
		}
	}

	/// <summary>A form's menu bar. It can take in the items of another form's main menu (Merge).</summary>
	[TUnitName("Borland.Vcl.Menus")]
	public class TMainMenu : TMenu
	{
		private const int CM_MENUCHANGED = Messages.CM_BASE + 21;

		private bool FAutoMerge;

		public TMainMenu(Component AOwner) : base(AOwner)
		{
		}

		[Browsable(false)]
		public string Name
		{
			get { return TComponentHelper.GetName(this); }
			set { SetName(value); }
		}

		// Whether the form's own menu bar gives way to this menu (an MDI child's or an OLE server's).
		[DefaultValue(false)]
		public bool AutoMerge
		{
			get { return FAutoMerge; }
			set
			{
				if (FAutoMerge != value)
				{
					FAutoMerge = value;
					// With no window handle yet there is no form to tell; the flag is simply
					// stored.
					if (WindowHandle != 0)
						Windows.SendMessage(WindowHandle, CM_MENUCHANGED, 0, 0);
				}
			}
		}

		// A change of the whole menu makes the form set its menu again; the bar is drawn again if its text changed.
		protected internal override void MenuChanged(object Sender, TMenuItem Source, bool Rebuild)
		{
			if (WindowHandle != 0)
			{
				// UpdateImage runs first, so the form sees the new menu when CM_MENUCHANGED
				// arrives.
				bool NeedUpdate = UpdateImage();
				// A null Source means the whole menu changed rather than one item.
				if (Source == null)
					Windows.SendMessage(WindowHandle, CM_MENUCHANGED, 0, 0);
				if (NeedUpdate)
					Windows.DrawMenuBar(WindowHandle);
			}
			base.MenuChanged(Sender, Source, Rebuild);
		}

		internal void ItemChanged()
		{
			MenuChanged(null, null, false);
		}

		public void Merge(TMainMenu Menu)
		{
			// Merge(null) undoes any merge.
			Items.MergeWith((Menu != null) ? Menu.Items : null);
		}

		public void Unmerge(TMainMenu Menu)
		{
			// Only the menu currently merged in can be unmerged; unmerging any other menu leaves
			// the merge as it is.
			if ((Menu != null) && (Items.FMerged == Menu.Items))
				Items.MergeWith(null);
		}
	}

	/// <summary>The popup menus: the window that receives their WM_COMMAND and other menu messages
	/// (TrackPopupMenu's owner) and hands each to the popup menu it belongs to.</summary>
	[TUnitName("Borland.Vcl.Menus")]
	public class TPopupList : TList
	{
		[HWND]
		protected uint FWindow;

		[HWND]
		public uint Window
		{
			get { return FWindow; }
		}

		public void Add(TPopupMenu Popup)
		{
			// The window exists only while at least one popup is listed: it is made for the first
			// and freed after the last.
			if (Count == 0)
				FWindow = WinUtils.AllocateHWnd(new TWndMethod(MainWndProc));
			base.Add(Popup);
		}

		public void Remove(TPopupMenu Popup)
		{
			base.Remove(Popup);
			if ((Count == 0) && (FWindow != 0))
			{
				WinUtils.DeallocateHWnd(FWindow);
				FWindow = 0;
			}
		}

		protected void MainWndProc(ref TMessage Message)
		{
			try
			{
				WndProc(ref Message);
			}
			catch (Exception E)
			{
				// LastException is set for Application.HandleException to read, then cleared, so
				// the exception never escapes into the window procedure.
				Borland.Delphi.Units.System.LastException = E;
				Forms.Application.HandleException(this);
				Borland.Delphi.Units.System.LastException = null;
			}
		}

		protected virtual void WndProc(ref TMessage Message)
		{
			switch (Message.Msg)
			{
				case Messages.WM_COMMAND:
					for (int I = 0; I < Count; I++)
						if (((TPopupMenu)get_Items(I)).DispatchCommand((ushort)(Message.WParam & 0xFFFF)))
							return;
					break;
				case 0x0117: // WM_INITMENUPOPUP
					for (int I = 0; I < Count; I++)
						if (((TPopupMenu)get_Items(I)).DispatchPopup((uint)Message.WParam))
							return;
					break;
				case 0x011F: // WM_MENUSELECT: the selected item's hint
				{
					TWMMenuSelect MenuSelect = new TWMMenuSelect(Message);
					// With MF_POPUP set, IDItem is the index of a submenu, so that submenu's
					// handle is looked up instead of a command.
					bool ByHandle = (MenuSelect.MenuFlag & 0x10) != 0;
					for (int I = 0; I < Count; I++)
					{
						int Item;
						if (ByHandle)
							Item = (MenuSelect.Menu != 0) ? (int)Windows.GetSubMenu(MenuSelect.Menu, MenuSelect.IDItem) : -1;
						else
							Item = MenuSelect.IDItem;
						TMenuItem MenuItem = ((TPopupMenu)get_Items(I)).FindItem(Item, ByHandle ? TFindItemKind.fkHandle : TFindItemKind.fkCommand);
						if (MenuItem != null)
						{
							Forms.Application.Hint = Controls.GetLongHint(MenuItem.Hint);
							return;
						}
					}
					// No popup owns the item, so the hint is cleared rather than left stale.
					Forms.Application.Hint = "";
					break;
				}
				case 0x0120: // WM_MENUCHAR
					for (int I = 0; I < Count; I++)
					{
						TPopupMenu Popup = (TPopupMenu)get_Items(I);
						// LParam is the menu the character was typed in: either the popup itself
						// or one of its submenus.
						if ((Popup.Handle == (uint)Message.LParam) || (Popup.FindItem(Message.LParam, TFindItemKind.fkHandle) != null))
						{
							Popup.ProcessMenuChar(new TWMMenuChar(Message));
							return;
						}
					}
					break;
			}
			// Messages no popup claimed, including unknown ones, go to the default window
			// procedure. Claimed ones return before this.
			Message.Result = Menus.DefWindowProc(FWindow, (uint)Message.Msg, Message.WParam, Message.LParam);
		}
	}
}
