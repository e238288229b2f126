// The ComCtrls unit's functions and variables that the first commit uses and does not declare.
using System;
using System.Runtime.InteropServices;
using System.Security;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
	[TUnitName("Borland.Vcl.ComCtrls")]
	public sealed class ComCtrls
	{
		// TBSTATE_* by TToolButtonState: tbsChecked, tbsPressed, tbsEnabled, tbsHidden, tbsIndeterminate, tbsWrap, tbsEllipses, tbsMarked
		public static readonly ushort[] ButtonStates = { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40, 0x80 };
		// TBSTYLE_* by TToolButtonStyle: button, check, drop-down, separator, divider (a separator), text button (BTNS_SHOWTEXT)
		public static readonly ushort[] ButtonStyles = { 0x00, 0x02, 0x08, 0x01, 0x01, 0x40 };

		// The text messages in the character set the platform marshals strings in (the A form when it is one byte).
		public static readonly int _TB_INSERTBUTTON = Marshal.SystemDefaultCharSize == 2 ? 1091 : 1045;
		public static readonly int _TB_ADDSTRING = Marshal.SystemDefaultCharSize == 2 ? 1101 : 1052;
		public static readonly int _TB_SETBUTTONINFO = Marshal.SystemDefaultCharSize == 2 ? 1088 : 1090;
		public static readonly int _TB_SAVERESTORE = Marshal.SystemDefaultCharSize == 2 ? 1100 : 1050;
		/// <summary>
		/// _SB_SETTEXT and _CBEM_INSERTITEM have the same numbers. Messages in this range are read
		/// by the window class that receives them, so a status bar and an extended combo box each
		/// give the number its own meaning.
		/// </summary>
		public static readonly int _SB_SETTEXT = Marshal.SystemDefaultCharSize == 2 ? 1035 : 1025;
		public static readonly int _CBEM_INSERTITEM = Marshal.SystemDefaultCharSize == 2 ? 1035 : 1025;
		public static readonly int _CBEM_SETITEM = Marshal.SystemDefaultCharSize == 2 ? 1036 : 1029;
		public static readonly int _CBEM_GETITEM = Marshal.SystemDefaultCharSize == 2 ? 1037 : 1028;

		/// <summary>
		/// The tool bar whose drop-down menu is open. ToolMenuGetMsgHook and FindButton read it
		/// whenever a menu message arrives, so it must be set before InitToolMenuHooks installs the
		/// filter hook. ReleaseToolMenuHooks clears it.
		/// </summary>
		public static TToolBar MenuToolBar;
		/// <summary>
		/// The tool bar that ToolMenuKeyMsgHook cancels when the window deactivates or a command
		/// arrives. It is set before InitToolMenuKeyHooks and cleared by ReleaseToolMenuKeyHooks.
		/// </summary>
		public static TToolBar MenuToolBar2;
		/// <summary>
		/// Index of the button whose menu is down. FindButton starts its wrap-around search here,
		/// the filter hook ignores mouse moves onto this same button, and both Release methods
		/// reset it to -1.
		/// </summary>
		public static int MenuButtonIndex;
		/// <summary>
		/// Set by Escape or by a switch to another button. While it is set, the menu-closed
		/// notification does not cancel the tool bar's menu mode. The next real menu selection
		/// clears it.
		/// </summary>
		public static bool StillModal;
		public static IntPtr CoInitializeExProc;
		public static bool CoInitExProcLoaded;

		private const int WH_MSGFILTER = -1;
		private const int WH_GETMESSAGE = 3;
		private const int HC_ACTION = 0;
		private const int MSGF_MENU = 2;
		private const int MF_POPUP = 0x10;
		private const int WM_KEYDOWN = 0x100;
		private const int WM_KEYUP = 0x101;
		private const int WM_SYSKEYDOWN = 0x104;
		private const int WM_SYSKEYUP = 0x105;
		private const int WM_COMMAND = 0x111;
		private const int WM_MENUSELECT = 0x11F;
		private const int WM_MOUSEMOVE = 0x200;
		private const int CM_DEACTIVATE = 0xB001;
		private const int VK_RETURN = 0x0D;
		private const int VK_MENU = 0x12;
		private const int VK_ESCAPE = 0x1B;
		private const int VK_LEFT = 0x25;
		private const int VK_RIGHT = 0x27;
		private const int VK_DOWN = 0x28;

		/// <summary>
		/// Cache for GetComCtlVersion. Zero means the version is not read yet or is unknown, so a
		/// failed query is tried again on the next call.
		/// </summary>
		private static int ComCtlVersion;
		/// <summary>
		/// Hook handles from SetWindowsHookEx, or 0 when that hook is not installed. The Init
		/// methods install a hook only while its handle is 0, so a second call keeps the existing
		/// hook.
		/// </summary>
		private static uint ToolMenuHook;
		private static uint ToolMenuKeyHook;
		/// <summary>
		/// Starts false after each Release. The first menu message the filter hook sees sets it and
		/// posts a single Down key to the menu window.
		/// </summary>
		private static bool InitDone;
		/// <summary>
		/// The menu item last highlighted, found from WM_MENUSELECT. It decides whether Left and
		/// Right are swapped and whether they may move to a neighbouring button.
		/// </summary>
		private static TMenuItem LastMenuItem;
		/// <summary>
		/// Mouse moves that report the same point as this field are ignored. InitToolMenuHooks sets
		/// it to the cursor position, so a move message at the starting point does nothing.
		/// </summary>
		private static TPoint LastMousePos;
		/// <summary>
		/// The delegates are kept in static fields so they stay reachable while the native hooks
		/// that call them are installed.
		/// </summary>
		private static readonly TFNMsgHookProc ToolMenuHookDelegate = new TFNMsgHookProc(ToolMenuGetMsgHook);
		private static readonly TFNMsgHookProc ToolMenuKeyHookDelegate = new TFNMsgHookProc(ToolMenuKeyMsgHook);

		/// <summary>
		/// Matches the native DLLVERSIONINFO layout. The caller fills cbSize so the library knows
		/// which structure size it was given.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct DLLVERSIONINFO
		{
			public uint cbSize;
			public uint dwMajorVersion;
			public uint dwMinorVersion;
			public uint dwBuildNumber;
			public uint dwPlatformID;
		}

		[DllImport("comctl32.dll", EntryPoint = "DllGetVersion")]
		[SuppressUnmanagedCodeSecurity]
		private static extern int DllGetVersion(ref DLLVERSIONINFO pdvi);

		public static int SendMessage([HWND] uint hWnd, uint Msg, int WParam, int LParam)
		{
			return Windows.SendMessage(hWnd, Msg, WParam, LParam);
		}

		public static int DefWindowProc([HWND] uint hWnd, uint Msg, int WParam, int LParam)
		{
			return Windows.DefWindowProc(hWnd, Msg, WParam, LParam);
		}

		// TMessage.Msg is an int.
		public static int DefWindowProc([HWND] uint hWnd, int Msg, int WParam, int LParam)
		{
			return Windows.DefWindowProc(hWnd, (uint)Msg, WParam, LParam);
		}

		// The comctl32 version as major shl 16 or minor (0x40047 = 4.71); 0 when the library does not tell it.
		public static int GetComCtlVersion()
		{
			if (ComCtlVersion == 0)
			{
				DLLVERSIONINFO Info = new DLLVERSIONINFO();
				Info.cbSize = (uint)Marshal.SizeOf(typeof(DLLVERSIONINFO));
				try
				{
					// A failing HRESULT, or a missing DllGetVersion entry point or missing
					// library, leaves the cache at 0.
					if (DllGetVersion(ref Info) == 0)
						ComCtlVersion = (int)((Info.dwMajorVersion << 16) | (Info.dwMinorVersion & 0xFFFF));
				}
				catch (EntryPointNotFoundException)
				{
				}
				catch (DllNotFoundException)
				{
				}
			}
			return ComCtlVersion;
		}

		/// <summary>
		/// Registers the control classes chosen by the ICC_ bits in CC. If InitCommonControlsEx
		/// fails, it calls InitCommonControls for the basic classes but still returns false, which
		/// is how CheckCommonControl decides to raise.
		/// </summary>
		public static bool InitCommonControl(int CC)
		{
			tagINITCOMMONCONTROLSEX ICC = new tagINITCOMMONCONTROLSEX();
			ICC.dwSize = (uint)Marshal.SizeOf(typeof(tagINITCOMMONCONTROLSEX));
			ICC.dwICC = (uint)CC;
			bool Result = CommCtrl.InitCommonControlsEx(ref ICC);
			if (!Result)
				CommCtrl.InitCommonControls();
			return Result;
		}

		public static void CheckCommonControl(int CC)
		{
			if (!InitCommonControl(CC))
				throw new EComponentError("This control requires version 4.70 or greater of COMCTL32.DLL"); // ComStrs.SInvalidComCtl32
		}

		// Calls the next hook with the message in native memory and takes back what it changed.
		private static int CallNextMsgHook(uint Hook, int Code, int WParam, ref tagMSG Msg)
		{
			IntPtr P = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(tagMSG)));
			try
			{
				// The hook chain expects a pointer to a MSG. The struct is copied into native
				// memory first and read back after the call, so any change a later hook makes
				// reaches the caller's Msg.
				Marshal.StructureToPtr(Msg, P, false);
				int Result = Windows.CallNextHookEx(Hook, Code, WParam, P);
				Msg = (tagMSG)Marshal.PtrToStructure(P, typeof(tagMSG));
				return Result;
			}
			finally
			{
				// The native buffer is freed even when CallNextHookEx throws.
				Marshal.FreeHGlobal(P);
			}
		}

		// The next or previous grouped button of the tool bar whose menu is down.
		private static TToolButton FindButton(bool Forward)
		{
			TToolBar ToolBar = MenuToolBar;
			if (ToolBar != null)
			{
				// The search wraps around the button list. With Count 4 and MenuButtonIndex 3, a
				// forward search tries 0, 1, 2 and then 3, so the current button is returned only
				// when no other visible, enabled, grouped button qualifies.
				int J = MenuButtonIndex;
				int I = J;
				int Count = ToolBar.ButtonCount;
				do
				{
					if (Forward)
						I = I == Count - 1 ? 0 : I + 1;
					else
						I = I == 0 ? Count - 1 : I - 1;
					TToolButton Result = ToolBar[I];
					if (Result.Visible && Result.Enabled && Result.Grouped)
						return Result;
				}
				while (I != J);
			}
			return null;
		}

		// While a tool bar button's menu is down: arrow keys and the mouse move to the neighbouring grouped buttons.
		private static int ToolMenuGetMsgHook(int Code, int WParam, ref tagMSG Msg)
		{
			// For a right-to-left menu, the Left and Right codes are swapped before the rest of
			// the chain sees them, so the arrows move the way the menu is drawn.
			if (LastMenuItem != null)
			{
				TMenu ParentMenu = LastMenuItem.GetParentMenu();
				if (ParentMenu != null && ParentMenu.IsRightToLeft())
				{
					if (Msg.wParam == VK_LEFT)
						Msg.wParam = VK_RIGHT;
					else if (Msg.wParam == VK_RIGHT)
						Msg.wParam = VK_LEFT;
				}
			}
			// The rest of the hook chain sees the message first. A nonzero result means one of
			// those hooks handled it, and this hook does nothing more.
			int Result = CallNextMsgHook(ToolMenuHook, Code, WParam, ref Msg);
			if (Result != 0)
				return Result;
			if (Code == MSGF_MENU)
			{
				TControl Target = null;
				if (!InitDone)
				{
					InitDone = true;
					Windows.PostMessage(Msg.hwnd, WM_KEYDOWN, VK_DOWN, 0);
				}
				switch ((int)Msg.message)
				{
					case WM_MENUSELECT:
						// A high word of 0xFFFF with no menu handle means the menu has closed.
						// Unless Escape or a button switch set StillModal, the tool bar then
						// leaves menu mode.
						if (((Msg.wParam >> 16) & 0xFFFF) == 0xFFFF && Msg.lParam == 0)
						{
							if (!StillModal)
								MenuToolBar.CancelMenu();
							return Result;
						}
						StillModal = false;
						TFindItemKind FindKind = TFindItemKind.fkCommand;
						// For a popup item, the low word is the item's position, so its submenu
						// handle identifies it. For any other item, the low word is the command
						// id.
						if ((((Msg.wParam >> 16) & 0xFFFF) & MF_POPUP) != 0)
							FindKind = TFindItemKind.fkHandle;
						int Item;
						if (FindKind == TFindItemKind.fkHandle)
							Item = (int)Windows.GetSubMenu((uint)Msg.lParam, Msg.wParam & 0xFFFF);
						else
							Item = Msg.wParam & 0xFFFF;
						LastMenuItem = MenuToolBar.FTempMenu.FindItem(Item, FindKind);
						break;
					case WM_SYSKEYDOWN:
						if (Msg.wParam == VK_MENU)
						{
							MenuToolBar.CancelMenu();
							return Result;
						}
						break;
					case WM_KEYDOWN:
						// Return records that a command was chosen, in FMenuResult. Escape sets
						// StillModal so that the coming close notification does not cancel the
						// menu mode.
						if (Msg.wParam == VK_RETURN)
							MenuToolBar.FMenuResult = true;
						else if (Msg.wParam == VK_ESCAPE)
							StillModal = true;
						else if (LastMenuItem != null)
						{
							// Right moves to the next button only from an item without a submenu,
							// since otherwise it opens the submenu. Left moves to the previous
							// button only from an item whose parent component is the popup menu
							// itself.
							if (Msg.wParam == VK_RIGHT && LastMenuItem.Count == 0)
								Target = FindButton(true);
							else if (Msg.wParam == VK_LEFT && LastMenuItem.GetParentComponent() is TPopupMenu)
								Target = FindButton(false);
						}
						break;
					case WM_MOUSEMOVE:
						TPoint P = Msg.pt;
						if (P.X != LastMousePos.X || P.Y != LastMousePos.Y)
						{
							Target = Controls.FindDragTarget(P, false);
							LastMousePos = P;
						}
						break;
				}
				TToolButton Button = Target as TToolButton;
				// A switch happens only to a different grouped button whose parent window exists.
				// StillModal stops the closing of the current menu from cancelling, and
				// FCaptureChangeCancels is cleared before ClickButton opens the new button's menu.
				if (Button != null && Button.Index != MenuButtonIndex && Button.Grouped && Button.Parent != null
					&& Button.Parent.HandleAllocated())
				{
					StillModal = true;
					MenuToolBar.FCaptureChangeCancels = false;
					MenuToolBar.ClickButton(Button);
				}
			}
			return Result;
		}

		// While a tool bar menu is entered by keyboard: only keys reach the application; deactivation or a command ends it.
		private static int ToolMenuKeyMsgHook(int Code, int WParam, ref tagMSG Msg)
		{
			// HC_ACTION means the message was taken from the queue and may be changed. Setting
			// message to 0 (WM_NULL) discards every non-key message while the keyboard menu is
			// active.
			if (Code == HC_ACTION)
			{
				if (Msg.message == CM_DEACTIVATE || Msg.message == WM_COMMAND)
					MenuToolBar2.CancelMenu();
				else if (!(Msg.message == WM_SYSKEYDOWN || Msg.message == WM_KEYDOWN || Msg.message == WM_SYSKEYUP
					|| Msg.message == WM_KEYUP))
					Msg.message = 0;
			}
			return CallNextMsgHook(ToolMenuKeyHook, Code, WParam, ref Msg);
		}

		public static void InitToolMenuHooks()
		{
			StillModal = false;
			// The cursor position is taken now so that a mouse move at the starting point does not
			// count as a move.
			Windows.GetCursorPos(out LastMousePos);
			if (ToolMenuHook == 0)
				ToolMenuHook = Windows.SetWindowsHookEx(WH_MSGFILTER, ToolMenuHookDelegate, 0, Windows.GetCurrentThreadId());
		}

		/// <summary>
		/// Unhooks the filter hook and resets the menu state it uses. LastMenuItem, MenuButtonIndex
		/// and InitDone are shared with the key hook's release, which resets them as well.
		/// </summary>
		public static void ReleaseToolMenuHooks()
		{
			if (ToolMenuHook != 0)
				Windows.UnhookWindowsHookEx(ToolMenuHook);
			ToolMenuHook = 0;
			LastMenuItem = null;
			MenuToolBar = null;
			MenuButtonIndex = -1;
			InitDone = false;
		}

		public static void InitToolMenuKeyHooks()
		{
			if (ToolMenuKeyHook == 0)
				ToolMenuKeyHook = Windows.SetWindowsHookEx(WH_GETMESSAGE, ToolMenuKeyHookDelegate, 0, Windows.GetCurrentThreadId());
		}

		/// <summary>
		/// Unhooks the key hook and clears MenuToolBar2, along with the state shared with the
		/// filter hook (LastMenuItem, MenuButtonIndex, InitDone).
		/// </summary>
		public static void ReleaseToolMenuKeyHooks()
		{
			if (ToolMenuKeyHook != 0)
				Windows.UnhookWindowsHookEx(ToolMenuKeyHook);
			ToolMenuKeyHook = 0;
			LastMenuItem = null;
			MenuToolBar2 = null;
			MenuButtonIndex = -1;
			InitDone = false;
		}
	}
}
