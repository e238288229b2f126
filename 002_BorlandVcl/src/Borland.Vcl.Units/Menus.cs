/*
 * Converts between packed keyboard shortcuts, their display text and key messages, and holds the
 * static menu state and helpers that the menu classes share. A shortcut keeps a virtual-key code
 * in the low byte and adds Shift, Ctrl and Alt as 0x2000, 0x4000 and 0x8000. ShortCut and
 * ShortCutFromMessage build that value, ShortCutToText renders it from the MenuKeyCaps captions,
 * and TextToShortCut parses text back by comparing it with ShortCutToText output. IterateMenus
 * walks two child lists in GroupIndex order, and UpdateItem uses it recursively. The static
 * constructor runs InitializeMenus, which creates the command pool, popup list and shortcut stack.
 */
using Borland.Delphi.Units;
using Borland.Vcl;
using System;

using HWND_PTR=System.UInt32;

namespace Borland.Vcl.Units
{

	public sealed class Menus
	{
		public static Borland.Vcl.TPopupList PopupList;
		public static Borland.Vcl.TMenuItemStack ShortCutItems;
		/// <summary>
		/// Characters that can serve as hotkeys: the ten digits followed by the 26 upper-case
		/// letters.
		/// </summary>
		public static string ValidMenuHotkeys = "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		/// <summary>
		/// Ordinal lookup tables: each array is indexed by an enum or boolean ordinal and holds the
		/// converted value. cItemAutoFlagToMenu and cItemAutoFlagToBoolean have three entries, and
		/// their first and third entries are equal.
		/// </summary>
		internal static readonly Borland.Vcl.TMenuItemAutoFlag[] cMenuAutoFlagToItem = new Borland.Vcl.TMenuItemAutoFlag[] {
			Borland.Vcl.TMenuItemAutoFlag.maAutomatic, Borland.Vcl.TMenuItemAutoFlag.maManual};
		internal static readonly Borland.Vcl.TMenuAutoFlag[] cItemAutoFlagToMenu = new Borland.Vcl.TMenuAutoFlag[] {
			Borland.Vcl.TMenuAutoFlag.maAutomatic, Borland.Vcl.TMenuAutoFlag.maManual, Borland.Vcl.TMenuAutoFlag.maAutomatic};
		internal static readonly Borland.Vcl.TMenuItemAutoFlag[] cBooleanToItemAutoFlag = new Borland.Vcl.TMenuItemAutoFlag[] {
			Borland.Vcl.TMenuItemAutoFlag.maManual, Borland.Vcl.TMenuItemAutoFlag.maAutomatic};
		internal static readonly bool[] cItemAutoFlagToBoolean = new bool[] {true, false, true};
		/// <summary>
		/// The order of these captions is fixed: 0 BkSp, 1 Tab, 2 Esc, 3 Enter, 4 to 12 Space
		/// through Down, 13 Ins, 14 Del, 15 Shift, 16 Ctrl, 17 Alt. ShortCutToText and
		/// TextToShortCut index this array directly, so reordering it changes both the text and the
		/// parsing. As a static field initializer it is loaded before the static constructor body
		/// runs.
		/// </summary>
		internal static string[] MenuKeyCaps = new string[] {
			Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SmkcBkSp"), 
			Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SmkcTab"), 
			Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SmkcEsc"), 
			Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SmkcEnter"), 
			Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SmkcSpace"), 
			Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SmkcPgUp"), 
			Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SmkcPgDn"), 
			Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SmkcEnd"), 
			Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SmkcHome"), 
			Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SmkcLeft"), 
			Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SmkcUp"), 
			Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SmkcRight"), 
			Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SmkcDown"), 
			Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SmkcIns"), 
			Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SmkcDel"), 
			Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SmkcShift"), 
			Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SmkcCtrl"), 
			Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SmkcAlt")};
		/// <summary>
		/// Bit set of the command numbers that UniqueCommand has handed out. It is created by
		/// InitializeMenus.
		/// </summary>
		internal static Borland.Vcl.TBits CommandPool;
		internal static readonly uint[] Checks = new uint[] {0u, 8u};
		internal static readonly uint[] Enables = new uint[] {3u, 0u};
		internal static readonly uint[] Breaks = new uint[] {0u, 64u, 32u};
		internal static readonly uint[] Separators = new uint[] {0u, 2048u};

		/// <summary>
		/// The window handle is passed as a 32-bit unsigned value through the HWND_PTR alias.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", 
			EntryPoint="SendMessage", 
			CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		[System.Security.SuppressUnmanagedCodeSecurityAttribute()]
		internal static extern int SendMessage([Borland.Vcl.HWND] HWND_PTR hWnd, uint Msg, int wParam, int lParam);

		[System.Runtime.InteropServices.DllImport("user32.dll", 
			EntryPoint="DefWindowProc", 
			CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		[System.Security.SuppressUnmanagedCodeSecurityAttribute()]
		internal static extern int DefWindowProc([Borland.Vcl.HWND] HWND_PTR hWnd, uint Msg, int wParam, int lParam);

		/// <summary>
		/// Runs before any static member is first used, so PopupList, ShortCutItems and CommandPool
		/// are non-null once callers reach them.
		/// </summary>
		static Menus()
		{
			InitializeMenus();
		}

		/// <summary>
		/// Returns the innermost control at a screen point. It finds the VCL window under Pos, then
		/// asks that window for a child at the point converted to client coordinates. If no child
		/// is there it falls back to the window itself, and it returns null when no VCL window lies
		/// under the point.
		/// </summary>
		internal static Borland.Vcl.TControl FindPopupControl([System.Runtime.InteropServices.In()] Borland.Vcl.TPoint Pos
			)
		{
			Borland.Vcl.TWinControl LWin;
			Borland.Vcl.TControl result = null;

			LWin = Borland.Vcl.Units.Controls.FindVCLWindow(Pos);
			if (LWin != null)
			{
				result = LWin.ControlAtPos(LWin.ScreenToClient(Pos), false, false, false);
				if (result == null)
				{
					result = LWin;
				}
			}
			return result;
		}

		internal static void Error([System.Runtime.InteropServices.In()] string Value)
		{
			throw new Borland.Vcl.EMenuError(Value);
		}

		/// <summary>
		/// Any key with a non-zero high byte yields 0, because there is no room for it beside the
		/// modifier bits. For example, Key 65 with ssCtrl gives 65 + 16384 = 16449, and adding
		/// ssShift makes it 24641.
		/// </summary>
		public static Borland.Vcl.TShortCut ShortCut(ushort Key, Borland.Vcl.TShiftState Shift)
		{
			Borland.Vcl.TShortCut result = (Borland.Vcl.TShortCut)0;

			if ((Key & 0xFF00) == 0)
			{
				result = (Borland.Vcl.TShortCut)Key;
				if ((Shift & Borland.Vcl.TShiftState.ssShift) != 0)
				{
					result = (Borland.Vcl.TShortCut)unchecked((ushort)((ushort)result + 8192));
				}
				if ((Shift & Borland.Vcl.TShiftState.ssCtrl) != 0)
				{
					result = (Borland.Vcl.TShortCut)unchecked((ushort)((ushort)result + 16384));
				}
				if ((Shift & Borland.Vcl.TShiftState.ssAlt) != 0)
				{
					result = (Borland.Vcl.TShortCut)unchecked((ushort)((ushort)result + 32768));
				}
			}
			return result;
		}

		/// <summary>
		/// MapVirtualKey with map type 0 turns the virtual key into a scan code. It is shifted into
		/// bits 16 to 23 because GetKeyNameText reads the scan code from that position. A key with
		/// no scan code yields an empty string.
		/// </summary>
		internal static string GetSpecialName(Borland.Vcl.TShortCut ShortCut)
		{
			int Scan;
			System.Text.StringBuilder S;
			string result = "";

			Scan = (int)Borland.Vcl.Units.Windows.MapVirtualKey((uint)((ushort)ShortCut & 255), 0u) << 16;
			if (Scan != 0)
			{
				S = new System.Text.StringBuilder(256);
				Borland.Vcl.Units.Windows.GetKeyNameText(Scan, S, S.Capacity);
				result = S.ToString();
			}
			return result;
		}

		/// <summary>
		/// Only the low byte picks the key name. Modifier captions are then prefixed in the fixed
		/// order Shift, Ctrl, Alt. If the key has no name the result is empty, even when modifier
		/// bits are set.
		/// </summary>
		public static string ShortCutToText(Borland.Vcl.TShortCut ShortCut)
		{
			byte Key;
			string SpecialName;
			string result;

			Key = (byte)((ushort)ShortCut & 255);
			switch (Key)
			{
				case 8:
				case 9:
					// Keys 8 and 9 map to captions 0 and 1.
					SpecialName = MenuKeyCaps[unchecked((byte)(0 + Key - 8))];
					break;
				case 13:
					SpecialName = MenuKeyCaps[3];
					break;
				case 27:
					SpecialName = MenuKeyCaps[2];
					break;
				case 32:
				case 33:
				case 34:
				case 35:
				case 36:
				case 37:
				case 38:
				case 39:
				case 40:
					// Keys 32 to 40 map to captions 4 to 12. For example, key 33 uses index 4 + 33
					// - 32 = 5.
					SpecialName = MenuKeyCaps[unchecked((byte)(4 + Key - 32))];
					break;
				case 45:
				case 46:
					SpecialName = MenuKeyCaps[unchecked((byte)(13 + Key - 45))];
					break;
				case 48:
				case 49:
				case 50:
				case 51:
				case 52:
				case 53:
				case 54:
				case 55:
				case 56:
				case 57:
					SpecialName = ((char)Key).ToString();
					break;
				case 65:
				case 66:
				case 67:
				case 68:
				case 69:
				case 70:
				case 71:
				case 72:
				case 73:
				case 74:
				case 75:
				case 76:
				case 77:
				case 78:
				case 79:
				case 80:
				case 81:
				case 82:
				case 83:
				case 84:
				case 85:
				case 86:
				case 87:
				case 88:
				case 89:
				case 90:
					SpecialName = ((char)Key).ToString();
					break;
				case 96:
				case 97:
				case 98:
				case 99:
				case 100:
				case 101:
				case 102:
				case 103:
				case 104:
				case 105:
					// Numeric keypad keys 96 to 105 render as the digit characters 0 to 9. For
					// example, 99 becomes '3'.
					SpecialName = ((char)(Key - 96 + 48)).ToString();
					break;
				case 112:
				case 113:
				case 114:
				case 115:
				case 116:
				case 117:
				case 118:
				case 119:
				case 120:
				case 121:
				case 122:
				case 123:
				case 124:
				case 125:
				case 126:
				case 127:
				case 128:
				case 129:
				case 130:
				case 131:
				case 132:
				case 133:
				case 134:
				case 135:
					// Keys 112 to 135 render as F1 to F24. For example, 123 - 112 + 1 gives F12.
					SpecialName = "F" + System.Convert.ToString(Key - 112 + 1);
					break;
				default:
					SpecialName = GetSpecialName(ShortCut);
					break;
			}
			if (!string.IsNullOrEmpty(SpecialName))
			{
				result = "";
				if (((ushort)ShortCut & 8192) != 0)
				{
					result = result + MenuKeyCaps[15];
				}
				if (((ushort)ShortCut & 16384) != 0)
				{
					result = result + MenuKeyCaps[16];
				}
				if (((ushort)ShortCut & 32768) != 0)
				{
					result = result + MenuKeyCaps[17];
				}
				result = result + SpecialName;
			}
			else
			{
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Removes Front from the start of Text and returns true when Text begins with it, ignoring
		/// case. The length test runs before StartsText. Text is shortened in place through the
		/// 1-based Delete.
		/// </summary>
		internal static bool TryConsumePrefix(ref string Text, [System.Runtime.InteropServices.In()] string Front)
		{
			bool result = false;
			string temp1 = Text;

			if (((temp1 != null ? temp1.Length : 0) >= (Front != null ? Front.Length : 0)) && Borland.Vcl.Units.StrUtils.StartsText(Front, Text))
			{
				result = true;
				Borland.Delphi.Units.System.Delete(ref Text, 1, Front != null ? Front.Length : 0);
			}
			return result;
		}

		/// <summary>
		/// Strips modifier prefixes in any order and repeats them freely, since each only ORs in
		/// its bit. It then tries key values 8 to 597, rendering each with ShortCutToText and
		/// comparing it with the rest of the text, ignoring case. The first match wins. Example:
		/// "^A" has "^" consumed as Ctrl (16384), then "A" matches key 65, giving 16449. If no
		/// match is found, or nothing is left after the prefixes, the result is 0.
		/// </summary>
		public static Borland.Vcl.TShortCut TextToShortCut(string Text)
		{
			Borland.Vcl.TShortCut key;
			int n;
			Borland.Vcl.TShortCut ShiftState = (Borland.Vcl.TShortCut)0;
			Borland.Vcl.TShortCut result = (Borland.Vcl.TShortCut)0;

			ShiftState = (Borland.Vcl.TShortCut)0;
			for (;;)
			{
				if (TryConsumePrefix(ref Text, MenuKeyCaps[15]))
				{
					ShiftState = (Borland.Vcl.TShortCut)unchecked((ushort)((ushort)ShiftState | 8192));
				}
				else if (TryConsumePrefix(ref Text, "^"))
				{
					ShiftState = (Borland.Vcl.TShortCut)unchecked((ushort)((ushort)ShiftState | 16384));
				}
				else if (TryConsumePrefix(ref Text, MenuKeyCaps[16]))
				{
					ShiftState = (Borland.Vcl.TShortCut)unchecked((ushort)((ushort)ShiftState | 16384));
				}
				else if (TryConsumePrefix(ref Text, MenuKeyCaps[17]))
				{
					ShiftState = (Borland.Vcl.TShortCut)unchecked((ushort)((ushort)ShiftState | 32768));
				}
				else
				{
					break;
				}
			}
			if (!string.IsNullOrEmpty(Text))
			{
				key = (Borland.Vcl.TShortCut)8;
				do
				{
					string n2 = ShortCutToText(key);
					n = Borland.Vcl.Units.SysUtils.WideCompareText(Text, n2);
					if (n == 0)
					{
						result = (Borland.Vcl.TShortCut)unchecked((ushort)((ushort)key | (ushort)ShiftState));
						break;
					}
					key = (Borland.Vcl.TShortCut)unchecked((ushort)((ushort)key + 1));
				} while (key != (Borland.Vcl.TShortCut)598);
			}
			return result;
		}

		/// <summary>
		/// Takes the lowest clear bit in CommandPool and marks it set, so each call returns a
		/// number that differs from every earlier result still set in the pool. The index is
		/// truncated to 16 bits.
		/// </summary>
		internal static ushort UniqueCommand()
		{
			ushort result = (ushort)CommandPool.OpenBit();
			CommandPool.set_Bits(result, true);
			return result;
		}

		internal static bool IterateGroupItems([System.Runtime.InteropServices.In()] ref Borland.Vcl.IndexHolder _params
			, ref int I, Borland.Vcl.TMenuItem MenuItem, Borland.Vcl.TIterator AFunc)
		{
			Borland.Vcl.TMenuItem ChildItem;
			bool result = false;

			if (MenuItem != null)
			{
				while (!result && (I < MenuItem.Count))
				{
					ChildItem = MenuItem[I];
					if (ChildItem.GroupIndex > _params.IIndex)
					{
						break;
					}
					result = _params.Func(ChildItem);
					I++;
				}
			}
			return result;
		}

		/// <summary>
		/// Merges the children of Menu1 and Menu2 by GroupIndex, taking one group per pass. An
		/// exhausted list counts as group 255. When Menu1's current group is lower or equal, its
		/// items of that group are visited, and Menu2 items with a group up to that index are
		/// skipped, so Menu1 replaces them. Example: Menu1 groups [0,1,1] and Menu2 groups [1,2]
		/// visit Menu1's three items and then Menu2's group-2 item. Iteration ends early once the
		/// iterator returns true.
		/// </summary>
		internal static void IterateMenus(Borland.Vcl.TIterator Func, Borland.Vcl.TMenuItem Menu1, Borland.Vcl.TMenuItem Menu2)
		{
			Borland.Vcl.IndexHolder _params = new Borland.Vcl.IndexHolder();
			int J1, J2;
			int I2;
			int I1;
			bool Result;
			byte ChildGroup;
			_params.Func = Func;
			I1 = 0;
			I2 = 0;
			J1 = 0;
			J2 = 0;
			if (Menu1 != null)
			{
				J1 = Menu1.Count;
			}
			if (Menu2 != null)
			{
				J2 = Menu2.Count;
			}
			Result = false;
			while (!Result && ((I1 < J1) || (I2 < J2)))
			{
				_params.IIndex = (byte)255;
				ChildGroup = (byte)255;
				if (I1 < J1)
				{
					_params.IIndex = Menu1[I1].GroupIndex;
				}
				if (I2 < J2)
				{
					ChildGroup = Menu2[I2].GroupIndex;
				}
				if (_params.IIndex <= ChildGroup)
				{
					Result = IterateGroupItems(ref _params, ref I1, Menu1, _params.Func);
					// Steps past any Menu1 items of the current group left unvisited when the
					// iterator stopped early.
					while ((I1 < J1) && (Menu1[I1].GroupIndex <= _params.IIndex))
					{
						I1++;
					}
				}
				else
				{
					_params.IIndex = ChildGroup;
					Result = IterateGroupItems(ref _params, ref I2, Menu2, _params.Func);
				}
				while ((I2 < J2) && (Menu2[I2].GroupIndex <= _params.IIndex))
				{
					I2++;
				}
			}
		}

		/// <summary>
		/// Walks the merged items and the item's own children through IterateMenus, passing itself
		/// as the iterator so that the walk recurses down the tree. Merged items come first for
		/// shared groups. It always returns false, so no walk stops early, and it reports the
		/// change with SubItemChanged afterwards.
		/// </summary>
		internal static bool UpdateItem(Borland.Vcl.TMenuItem MenuItem)
		{
			bool result = false;

			IterateMenus(new Borland.Vcl.TIterator(UpdateItem), MenuItem.FMerged, MenuItem);
			MenuItem.SubItemChanged(MenuItem, MenuItem, true);
			return result;
		}

		/// <summary>
		/// A zero character code returns 0 without checking any modifiers. GetKeyState is negative
		/// while a key is down, which sets the Shift and Ctrl bits. Alt comes from bit 29 of the
		/// key data, the key message's context-code bit.
		/// </summary>
		public static Borland.Vcl.TShortCut ShortCutFromMessage(Borland.Vcl.TWMKey Message)
		{
			Borland.Vcl.TShortCut result = (Borland.Vcl.TShortCut)(byte)Message.CharCode;

			if ((ushort)result != 0)
			{
				if (Borland.Vcl.Units.Windows.GetKeyState(Borland.Vcl.Units.Windows.VK_SHIFT) < 0)
				{
					result = (Borland.Vcl.TShortCut)unchecked((ushort)((ushort)result + 8192));
				}
				if (Borland.Vcl.Units.Windows.GetKeyState(Borland.Vcl.Units.Windows.VK_CONTROL) < 0)
				{
					result = (Borland.Vcl.TShortCut)unchecked((ushort)((ushort)result + 16384));
				}
				if ((Message.KeyData & 0x20000000) != 0)
				{
					result = (Borland.Vcl.TShortCut)unchecked((ushort)((ushort)result + 32768));
				}
			}
			return result;
		}

		/// <summary>
		/// Returns true when both arrays have the same length and equal bytes. A null array counts
		/// as length 0, so two nulls, or null and an empty array, compare equal.
		/// </summary>
		internal static bool ImageEqual([System.Runtime.InteropServices.In()] byte[] OldImage, [System.Runtime.InteropServices.In()] byte[] NewImage
			)
		{
			bool result = false;

			if (((OldImage != null ? OldImage.Length : 0) - 1) == ((NewImage != null ? NewImage.Length : 0) - 1))
			{
				result = true;
				for (int LCV = 0 ; LCV <= (OldImage != null ? OldImage.Length : 0) - 1 ; ++LCV)
				{
					if (OldImage[LCV] != NewImage[LCV])
					{
						result = false;
						break;
					}
				}
			}
			return result;
		}

		public static Borland.Vcl.TMenuItem NewLine()
		{
			// The item is created with no owner and the caption "-".
			Borland.Vcl.TMenuItem result = new Borland.Vcl.TMenuItem(null);

			result.Caption = "-";
			return result;
		}

		public static void DrawMenuItem(Borland.Vcl.TMenuItem MenuItem, Borland.Vcl.TCanvas ACanvas, Borland.Vcl.TRect ARect
			, Borland.Vcl.TOwnerDrawState State)
		{
			bool FlatMenus;
			bool IsTop;

			// Flat menus are assumed on Windows versions above 4.0. For example, 5.1 gives flat
			// menus and 4.0 does not.
			if ((Borland.Vcl.Units.SysUtils.Win32MajorVersion > 4) || ((Borland.Vcl.Units.SysUtils.Win32MajorVersion 
				== 4) && (Borland.Vcl.Units.SysUtils.Win32MinorVersion > 0)))
			{
				FlatMenus = true;
			}
			else
			{
				FlatMenus = false;
			}
			IsTop = MenuItem.GetParentComponent() is Borland.Vcl.TMainMenu;
			// A selected item is highlighted unless it is a top-level main-menu item while flat
			// menus are on. In that case it falls through to the normal or inactive colours, and
			// the final drawing is left to AdvancedDrawItem with IsTop.
			if (((State & Borland.Vcl.TOwnerDrawState.odSelected) != 0) && (!IsTop || (IsTop && !FlatMenus)))
			{
				ACanvas.Brush.Color = Borland.Vcl.TColor.clHighlight;
				ACanvas.Font.Color = Borland.Vcl.TColor.clHighlightText;
			}
			else if (FlatMenus && ((State & Borland.Vcl.TOwnerDrawState.odInactive) != 0))
			{
				ACanvas.Brush.Color = Borland.Vcl.TColor.clMenu;
				ACanvas.Font.Color = Borland.Vcl.TColor.clGrayText;
			}
			else
			{
				ACanvas.Brush.Color = Borland.Vcl.TColor.clMenu;
				ACanvas.Font.Color = Borland.Vcl.TColor.clMenuText;
			}
			MenuItem.AdvancedDrawItem(ACanvas, ARect, State, IsTop);
		}

		/// <summary>
		/// Deleting an ampersand shifts the next character into position I, and the increment then
		/// skips it. So "&amp;&amp;Save" becomes "&amp;Save", with the escaped ampersand kept as a
		/// literal.
		/// </summary>
		public static string StripHotkey([System.Runtime.InteropServices.In()] string Text)
		{
			int I;
			string result = Text;

			{
				I = 1;
				while (I <= (result != null ? result.Length : 0))
				{
					if (result[I - 1] == '&')
					{
						if (Borland.Vcl.Units.SysUtils.SysLocale.FarEast && (I > 1))
						{
							// In Far East locales the "(&X)" form is removed whole. For example,
							// "File(&F)" becomes "File". The length test makes sure the character
							// two places after the ampersand exists before it is read.
							if (((result != null ? result.Length : 0) - I >= 2) && (result[(I - 1) - 1] == '(') && (result[(I + 2) - 1] == ')'))

							{
								Borland.Delphi.Units.System.Delete(ref result, I - 1, 4);
							}
							else
							{
								Borland.Delphi.Units.System.Delete(ref result, I, 1);
							}
						}
						else
						{
							Borland.Delphi.Units.System.Delete(ref result, I, 1);
						}
					}
					I++;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the character after an unpaired ampersand, keeping its case. The scan continues
		/// past each hotkey, so the last one wins: "&amp;A&amp;B" gives "B". A pair "&amp;&amp;" is
		/// skipped as a literal, so "A&amp;&amp;B" gives "", and a trailing ampersand is ignored.
		/// </summary>
		public static string GetHotkey([System.Runtime.InteropServices.In()] string Text)
		{
			int I;
			int L;
			string result = "";

			I = 1;
			L = Text != null ? Text.Length : 0;
			if (I <= L)
			{
				{
					do
					{
						if ((Text[I - 1] == '&') && ((L - I) >= 1))
						{
							I++;
							if (Text[I - 1] != '&')
							{
								result = Text[I - 1].ToString();
							}
						}
						I++;
					} while (I <= L);
				}
			}
			return result;
		}

		/// <summary>
		/// Compares the captions with hotkey markers removed, ignoring case under the current
		/// culture. For example, "&amp;File" and "file" are equal.
		/// </summary>
		public static bool SameCaption([System.Runtime.InteropServices.In()] string Text1, [System.Runtime.InteropServices.In()] string Text2)
		{
			bool temp1;

			temp1 = string.Compare(StripHotkey(Text1) , StripHotkey(Text2) , true) == 0;
			return temp1;
		}

		/// <summary>
		/// Registers the menu item class, then creates fresh shared objects. Calling it again
		/// replaces them, discarding any command numbers already taken from the pool.
		/// </summary>
		public static void InitializeMenus()
		{
			Borland.Vcl.Units.Classes.RegisterClass(Borland.Vcl.TMenuItem.MenuItemMetaclass.Instance);
			CommandPool = new Borland.Vcl.TBits();
			PopupList = new Borland.Vcl.TPopupList();
			ShortCutItems = new Borland.Vcl.TMenuItemStack();
		}

		private static class MenuTypeRefs
		{
			private static Borland.Vcl.EMenuError EMenuError;
			private static Borland.Vcl.TMenuBreak TMenuBreak;
			private static Borland.Vcl.TMenuItemAutoFlag TMenuItemAutoFlag;
			private static Borland.Vcl.TMenuAutoFlag TMenuAutoFlag;
			private static Borland.Vcl.TMenuActionLink TMenuActionLink;
			private static Borland.Vcl.TMenuHandle TMenuHandle;
			private static Borland.Vcl.TMenuItemEnumerator TMenuItemEnumerator;
			private static Borland.Vcl.IMenuItem IMenuItem;
			private static Borland.Vcl.TFindItemKind TFindItemKind;
			private static Borland.Vcl.TPopupAlignment TPopupAlignment;
			private static Borland.Vcl.TTrackButton TTrackButton;
			private static Borland.Vcl.TMenuAnimations TMenuAnimations;
			private static Borland.Vcl.TMenuAnimation TMenuAnimation;
			private static Borland.Vcl.TPopupList TPopupList;
			private static Borland.Vcl.TMenuItemStack TMenuItemStack;
		}

	}

}

namespace Borland.Vcl
{
	// IterateMenus' parameters for IterateGroupItems: the group index being walked and the iterator.
	internal struct IndexHolder
	{
		internal byte IIndex;
		internal TIterator Func;
	}
}
