/*
 * Builds and runs the standard message and input dialogs, and moves printer settings between the
 * Printer object and global memory blocks. CreateMessageDialog measures text with GetAveCharSize,
 * lays out an icon, a label and buttons from the static tables, and returns the form without
 * showing it. MessageDlg and MessageDlgPosHelp hand that form to DoMessageDlgPosHelp, which
 * positions it, shows it modally and frees it. GetPrinter packs the current printer into a
 * device-mode block and a device-names block, and SetPrinter reads such a pair back into the
 * printer and frees both. ButtonWidths is shared by all dialogs as a cache of measured caption
 * widths.
 */
namespace Borland.Vcl.Units
{
	#pragma warning disable 465
	public sealed class Dialogs
	{
		public static bool ForceCurrentDirectory;
		internal static readonly uint[] FindOptions;
		internal static string[] Captions;
		internal static int[] IconIDs;
		internal static string[] ButtonNames;
		internal static string[] ButtonCaptions;
		internal static int[] ModalResults;
		internal static int[] ButtonWidths;

		static Dialogs()
		{
			FindOptions = new uint[] { 1, 8, 0x00008000, 0x00010000, 0x00004000, 0x00000004, 0x00000800, 0x00000400, 0x00001000, 16, 32, 2, 128 };
			// Captions and IconIDs have five entries each and are indexed by the TMsgDlgType
			// ordinal; the last entry of each belongs to mtCustom, which gets neither a caption
			// from this table nor an icon.
			Captions = new string[] { Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SMsgDlgWarning"), Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SMsgDlgError"), Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SMsgDlgInformation"), Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SMsgDlgConfirm"), "" };
			IconIDs = new int[] { 32515, 32513, 32516, 32514, -1 };
			// ButtonNames, ButtonCaptions, ModalResults and ButtonWidths are parallel arrays of
			// eleven entries, indexed by the TMsgDlgBtn ordinal from mbYes to mbHelp.
			ButtonNames = new string[] { "Yes", "No", "OK", "Cancel", "Abort", "Retry", "Ignore", "All", "NoToAll", "YesToAll", "Help" };
			ButtonCaptions = new string[] { Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SMsgDlgYes"), Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SMsgDlgNo"), Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SMsgDlgOK"), Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SMsgDlgCancel"), Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SMsgDlgAbort"), Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SMsgDlgRetry"), Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SMsgDlgIgnore"), Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SMsgDlgAll"), Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SMsgDlgNoToAll"), Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SMsgDlgYesToAll"), Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SMsgDlgHelp") };
			ModalResults = new int[] { 6, 7, 1, 2, 3, 4, 5, 8, 9, 10, 0 };
			// A zero entry means that button's caption has not been measured yet;
			// CreateMessageDialog fills entries the first time each button is used.
			ButtonWidths = new int[11];
			InitializeUnit();
		}

		/// <summary>
		/// Moves the window without changing its size: centred horizontally and placed one third of
		/// the way down the chosen monitor.
		/// </summary>
		internal static void CenterWindow([Borland.Vcl.HWND] uint Wnd)
		{
			Borland.Vcl.TMonitor Monitor;
			Borland.Vcl.TRect R;
			Windows.GetWindowRect(Wnd, out R);
			// The monitor is the active form's when a main form and an active form both exist,
			// otherwise the main form's, and the first monitor when there is no main form.
			if (Forms.Application.MainForm != null)
			{
				if (Forms.Screen.ActiveForm != null)
				{
					Monitor = Forms.Screen.ActiveForm.Monitor;
				}
				else
				{
					Monitor = Forms.Application.MainForm.Monitor;
				}
			}
			else
			{
				Monitor = Forms.Screen.get_Monitors(0);
			}
			// Example: a 400x300 window on a 1920x1080 monitor at 0,0 goes to x = (1920 - 400) / 2
			// = 760 and y = (1080 - 300) / 3 = 260.
			Windows.SetWindowPos(Wnd, 0, Monitor.Left + (Monitor.Width - R.Right + R.Left) / 2, Monitor.Top + (Monitor.Height - R.Bottom + R.Top) / 3, 0, 0, 0x0001 | 0x0004 | 0x0010);
		}

		/// <summary>
		/// Fills DeviceMode and DeviceNames with two new global memory handles that describe the
		/// current printer; if the printer reports no device mode, both arguments are left
		/// unchanged. The caller owns the new handles, and SetPrinter frees such a pair.
		/// </summary>
		internal unsafe static void GetPrinter(ref int DeviceMode, ref int DeviceNames)
		{
			System.IntPtr DevNames;
			System.IntPtr DevMode;
			Borland.Vcl.tagDEVNAMES DevNamesRec;
			string Device;
			string Driver;
			string Port;
			int Len;
			Device = null;
			Driver = null;
			Port = null;
			DevMode = System.IntPtr.Zero;
			Printers.Printer().GetPrinter(ref Device, ref Driver, ref Port, ref DevMode);
			if (DevMode != System.IntPtr.Zero)
			{
				// HGlobal
				DeviceMode = Windows.GlobalAlloc(2 | 0x0040, (uint)(sizeof(Borland.Vcl._devicemode) + 64 * System.Runtime.InteropServices.Marshal.SystemDefaultCharSize));
				// Fill the DevMode
				DevNames = Windows.GlobalLock(DeviceMode);
				try
				{
					Borland.Vcl._devicemode devMode_Struct = (Borland.Vcl._devicemode)System.Runtime.InteropServices.Marshal.PtrToStructure(DevMode, typeof(Borland.Vcl._devicemode));
					// The structure is copied from the printer's own buffer into the new block, so
					// the printer's buffer is not handed out.
					System.Runtime.InteropServices.Marshal.StructureToPtr(devMode_Struct, DevNames, false);
				}
				finally
				{
					Windows.GlobalUnlock(DeviceMode);
				}
				// Each string is lengthened by one character and that last character set to '\0',
				// so every name ends with a terminator in the packed data; for example "abc"
				// becomes "abc" followed by '\0', four characters.
				Len = (Driver?.Length ?? 0) + 1;
				Driver = (Driver ?? string.Empty).PadRight(Len);
				Borland.Delphi.Units.System.SetStringChar(ref Driver, Len - 1, '\0');
				Len = (Device?.Length ?? 0) + 1;
				Device = (Device ?? string.Empty).PadRight(Len);
				Borland.Delphi.Units.System.SetStringChar(ref Device, Len - 1, '\0');
				Len = (Port?.Length ?? 0) + 1;
				Port = (Port ?? string.Empty).PadRight(Len);
				Borland.Delphi.Units.System.SetStringChar(ref Port, Len - 1, '\0');
				int devNames_Size = ((Device?.Length ?? 0) + (Driver?.Length ?? 0) + (Port?.Length ?? 0)) * System.Runtime.InteropServices.Marshal.SystemDefaultCharSize;
				byte[] devNames_Data = new byte[devNames_Size];
				byte[] Bytes;
				ushort wOffset;
				ushort CharOffset;
				wOffset = 0;
				// Offsets stored in the record count characters from the start of the whole block,
				// header included, so the first one starts at the header size in characters;
				// wOffset, by contrast, counts bytes within devNames_Data only.
				CharOffset = (ushort)(sizeof(Borland.Vcl.tagDEVNAMES) / System.Runtime.InteropServices.Marshal.SystemDefaultCharSize);
				DevNamesRec = new Borland.Vcl.tagDEVNAMES();
				DevNamesRec.wDriverOffset = CharOffset;
				Bytes = Borland.Delphi.Units.System.PlatformBytesOf(Driver);
				Len = Bytes != null ? Bytes.Length : 0;
				System.Array.Copy(Bytes, 0, devNames_Data, (int)wOffset, Len);
				wOffset += (ushort)Len;
				// Each string's byte length, divided by the character size, moves the next offset
				// past the previous string and its terminator.
				CharOffset += (ushort)(Len / System.Runtime.InteropServices.Marshal.SystemDefaultCharSize);
				DevNamesRec.wDeviceOffset = CharOffset;
				Bytes = Borland.Delphi.Units.System.PlatformBytesOf(Device);
				Len = Bytes != null ? Bytes.Length : 0;
				System.Array.Copy(Bytes, 0, devNames_Data, (int)wOffset, Len);
				wOffset += (ushort)Len;
				CharOffset += (ushort)(Len / System.Runtime.InteropServices.Marshal.SystemDefaultCharSize);
				DevNamesRec.wOutputOffset = CharOffset;
				Bytes = Borland.Delphi.Units.System.PlatformBytesOf(Port);
				System.Array.Copy(Bytes, 0, devNames_Data, (int)wOffset, Bytes != null ? Bytes.Length : 0);
				DeviceNames = Windows.GlobalAlloc(2 | 0x0040, (uint)(devNames_Size + System.Runtime.InteropServices.Marshal.SizeOf(typeof(Borland.Vcl.tagDEVNAMES))));
				DevNames = Windows.GlobalLock(DeviceNames);
				try
				{
					// Move info into position
					System.Runtime.InteropServices.Marshal.StructureToPtr(DevNamesRec, DevNames, false);
					// The strings go directly after the header, which matches the character
					// offsets computed above.
					DevNames = (System.IntPtr)((int)(System.IntPtr)DevNames + System.Runtime.InteropServices.Marshal.SizeOf(typeof(Borland.Vcl.tagDEVNAMES)));
					System.Runtime.InteropServices.Marshal.Copy(devNames_Data, 0, DevNames, devNames_Size);
				}
				finally
				{
					Windows.GlobalUnlock(DeviceNames);
				}
			}
		}

		/// <summary>
		/// Applies a device-mode block and a device-names block, such as those from GetPrinter, to
		/// the printer. Both handles are freed in the finally block whether or not this succeeds,
		/// so the caller must not use them afterwards.
		/// </summary>
		internal static void SetPrinter(int DeviceMode, int DeviceNames)
		{
			System.IntPtr P;
			System.IntPtr DevNames;
			Borland.Vcl.tagDEVNAMES DevNamesRec;
			string Device;
			string Driver;
			string Port;
			System.IntPtr DevMode;
			try
			{
				// Copy DeviceMode into local memory
				DevMode = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)Windows.GlobalSize(DeviceMode));
				try
				{
					P = Windows.GlobalLock(DeviceMode);
					try
					{
						Borland.Vcl._devicemode devMode_Struct = (Borland.Vcl._devicemode)System.Runtime.InteropServices.Marshal.PtrToStructure(P, typeof(Borland.Vcl._devicemode));
						System.Runtime.InteropServices.Marshal.StructureToPtr(devMode_Struct, DevMode, false);
					}
					finally
					{
						Windows.GlobalUnlock(DeviceMode);
					}
				}
				catch (System.Exception e)
				{
					Borland.Delphi.Units.System.LastException = e is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e;
					System.Runtime.InteropServices.Marshal.FreeHGlobal(DevMode);
					DevMode = System.IntPtr.Zero;
					Borland.Delphi.Units.System.LastException = null;
				}
				// Get Printer Context from DeviceNames
				DevNames = Windows.GlobalLock(DeviceNames);
				try
				{
					DevNamesRec = (Borland.Vcl.tagDEVNAMES)System.Runtime.InteropServices.Marshal.PtrToStructure(DevNames, typeof(Borland.Vcl.tagDEVNAMES));
					// Each stored offset is in characters, so it is multiplied by the character
					// size and added to the block's address to find the start of that terminated
					// string.
					P = new System.IntPtr(DevNamesRec.wDriverOffset * System.Runtime.InteropServices.Marshal.SystemDefaultCharSize + (int)(System.IntPtr)DevNames);
					Driver = System.Runtime.InteropServices.Marshal.PtrToStringAuto(P);
					P = new System.IntPtr(DevNamesRec.wDeviceOffset * System.Runtime.InteropServices.Marshal.SystemDefaultCharSize + (int)(System.IntPtr)DevNames);
					Device = System.Runtime.InteropServices.Marshal.PtrToStringAuto(P);
					P = new System.IntPtr(DevNamesRec.wOutputOffset * System.Runtime.InteropServices.Marshal.SystemDefaultCharSize + (int)(System.IntPtr)DevNames);
					Port = System.Runtime.InteropServices.Marshal.PtrToStringAuto(P);
				}
				finally
				{
					Windows.GlobalUnlock(DeviceNames);
				}
				Printers.Printer().SetPrinter(Device, Driver, Port, DevMode);
			}
			finally
			{
				Windows.GlobalFree(DeviceNames);
				Windows.GlobalFree(DeviceMode);
			}
		}

		/// <summary>
		/// Returns a new global block of the same size as Src holding a copy of its device-mode
		/// structure, or 0 when Src is 0; the caller owns the returned handle.
		/// </summary>
		internal static int CopyDeviceMode(int Src)
		{
			int result;
			int Dest;
			Borland.Vcl._devicemode DeviceMode;
			System.IntPtr SrcMode;
			System.IntPtr DestMode;
			SrcMode = System.IntPtr.Zero;
			if (Src != 0)
			{
				Dest = Windows.GlobalAlloc(2 | 0x0040, Windows.GlobalSize(Src));
				if (Dest != 0)
				{
					SrcMode = Windows.GlobalLock(Src);
				}
				try
				{
					DestMode = Windows.GlobalLock(Dest);
					try
					{
						DeviceMode = (Borland.Vcl._devicemode)System.Runtime.InteropServices.Marshal.PtrToStructure(SrcMode, typeof(Borland.Vcl._devicemode));
						System.Runtime.InteropServices.Marshal.StructureToPtr(DeviceMode, DestMode, false);
					}
					finally
					{
						Windows.GlobalUnlock(Dest);
					}
				}
				finally
				{
					Windows.GlobalUnlock(Src);
				}
			}
			else
			{
				Dest = 0;
			}
			result = Dest;
			return result;
		}

		/// <summary>
		/// Measures the string A–Z followed by a–z on the canvas and divides the width by 52 to get
		/// the average character width; Y is the text height. Example: an extent of 312 pixels
		/// gives X = 6.
		/// </summary>
		internal static Borland.Vcl.TPoint GetAveCharSize(Borland.Vcl.TCanvas Canvas)
		{
			Borland.Vcl.TPoint result;
			int I;
			string Buffer;
			Buffer = string.Empty.PadRight(52);
			I = 0;
			do
			{
				Borland.Delphi.Units.System.SetStringChar(ref Buffer, I, (char)(I + 65));
				I++;
			} while (!(I == 26));
			I = 0;
			do
			{
				Borland.Delphi.Units.System.SetStringChar(ref Buffer, I + 26, (char)(I + 97));
				I++;
			} while (!(I == 26));
			Borland.Vcl.TSize Size;
			Windows.GetTextExtentPoint(Canvas.Handle, Buffer, 52, out Size);
			result.X = Size.cx / 52;
			result.Y = Size.cy;
			return result;
		}

		/// <summary>
		/// Sizes are scaled from the average character size, with widths in quarters of a character
		/// and heights in eighths. With X = 6 and Y = 13, HorzMargin is 12, VertMargin is 13,
		/// HorzSpacing is 15, VertSpacing is 16 and the minimum button width is 75.
		/// </summary>
		public static Borland.Vcl.TForm CreateMessageDialog([System.Runtime.InteropServices.In]string Msg, Borland.Vcl.TMsgDlgType DlgType, Borland.Vcl.TMsgDlgButtons Buttons, Borland.Vcl.TMsgDlgBtn DefaultButton)
		{
			Borland.Vcl.TRect sizeTextRect;
			Borland.Vcl.TMsgDlgBtn B;
			Borland.Vcl.TForm result = new Borland.Vcl.ClipboardCopyForm(Forms.Application, 0, 0);
			result.BiDiMode = Forms.Application.BiDiMode;
			result.BorderStyle = Borland.Vcl.TFormBorderStyle.bsDialog;
			result.Canvas.Font = result.Font;
			result.KeyPreview = true;
			result.Position = Borland.Vcl.TPosition.poDesigned;
			result.set_OnKeyDown(new Borland.Vcl.TKeyEvent(((Borland.Vcl.ClipboardCopyForm)result).CustomKeyDown));
			Borland.Vcl.TPoint AveCharSize = Dialogs.GetAveCharSize(result.Canvas);
			int HorzMargin = Windows.MulDiv(8, AveCharSize.X, 4);
			int VertMargin = Windows.MulDiv(8, AveCharSize.Y, 8);
			int HorzSpacing = Windows.MulDiv(10, AveCharSize.X, 4);
			int VertSpacing = Windows.MulDiv(10, AveCharSize.Y, 8);
			int ButtonWidth = Windows.MulDiv(50, AveCharSize.X, 4);
			for (B = Borland.Vcl.TMsgDlgBtn.mbYes; B <= Borland.Vcl.TMsgDlgBtn.mbHelp; B++)
			{
				// Bit n of Buttons stands for the button whose TMsgDlgBtn ordinal is n.
				if (((ushort)Buttons & (1 << (byte)B)) != 0)
				{
					if (Dialogs.ButtonWidths[(int)(byte)B] == 0)
					{
						sizeTextRect = Types.EmptyRect;
						Windows.DrawText(result.Canvas.Handle, Dialogs.ButtonCaptions[(int)(byte)B], -1, ref sizeTextRect, (uint)(0x0400 | 32 | result.DrawTextBiDiModeFlagsReadingOnly()));
						// A caption is measured only on its first use and kept in the shared cache
						// plus 8 pixels; the widest selected caption raises ButtonWidth, so all
						// buttons share one width.
						Dialogs.ButtonWidths[(int)(byte)B] = sizeTextRect.Right - sizeTextRect.Left + 8;
					}
					if (Dialogs.ButtonWidths[(int)(byte)B] > ButtonWidth)
					{
						ButtonWidth = Dialogs.ButtonWidths[(int)(byte)B];
					}
				}
			}
			int ButtonHeight = Windows.MulDiv(14, AveCharSize.Y, 8);
			int ButtonSpacing = Windows.MulDiv(4, AveCharSize.X, 4);
			// The message is measured inside a rectangle half the screen wide; afterwards its
			// Right and Bottom give the wrapped text's width and height.
			Windows.SetRect(out sizeTextRect, 0, 0, Forms.Screen.Width / 2, 0);
			Windows.DrawText(result.Canvas.Handle, Msg, (Msg?.Length ?? 0) + 1, ref sizeTextRect, (uint)(0x0400 | 0x0040 | 0x0010 | result.DrawTextBiDiModeFlagsReadingOnly()));
			int IconID = Dialogs.IconIDs[(int)(byte)DlgType];
			int DialogUnits = sizeTextRect.Right;
			int TextHeight = sizeTextRect.Bottom;
			if (DlgType != Borland.Vcl.TMsgDlgType.mtCustom)
			{
				// When there is an icon, room is added for it (32 pixels) and the spacing after
				// it, and the text area is made at least 32 pixels high so the icon fits.
				DialogUnits += 32 + HorzSpacing;
				if (TextHeight < 32)
				{
					TextHeight = 32;
				}
			}
			int ButtonCount = 0;
			for (B = Borland.Vcl.TMsgDlgBtn.mbYes; B <= Borland.Vcl.TMsgDlgBtn.mbHelp; B++)
			{
				if (((ushort)Buttons & (1 << (byte)B)) != 0)
				{
					ButtonCount++;
				}
			}
			int ButtonGroupWidth = 0;
			if (ButtonCount != 0)
			{
				// Example: two buttons 75 wide with 6 pixels of spacing take 75 * 2 + 6 = 156.
				ButtonGroupWidth = ButtonWidth * ButtonCount + ButtonSpacing * (ButtonCount - 1);
			}
			// The client area is the wider of the content and the button row, plus a margin on
			// each side; the height adds the text, one button row, the spacing between them and
			// top and bottom margins.
			result.ClientWidth = System.Math.Max(DialogUnits, ButtonGroupWidth) + (HorzMargin << 1);
			result.ClientHeight = TextHeight + ButtonHeight + VertSpacing + (VertMargin << 1);
			result.Left = Forms.Screen.Width / 2 - result.Width / 2;
			result.Top = Forms.Screen.Height / 2 - result.Height / 2;
			// Sets Dlg.Caption
			if (DlgType != Borland.Vcl.TMsgDlgType.mtCustom)
			{
				result.Caption = Dialogs.Captions[(int)(byte)DlgType];
			}
			else
			{
				result.Caption = Forms.Application.Title;
			}
			if (DlgType != Borland.Vcl.TMsgDlgType.mtCustom)
			{
				Borland.Vcl.TImage Dlg = new Borland.Vcl.TImage(result);
				Dlg.Name = "Image";
				Dlg.Parent = result;
				Dlg.Picture.Icon.Handle = Windows.LoadIcon(0, IconID);
				Dlg.SetBounds(HorzMargin, VertMargin, 32, 32);
			}
			// Sets Dlg.Message
			((Borland.Vcl.ClipboardCopyForm)result).Message = new Borland.Vcl.TLabel(result);
			Borland.Vcl.TLabel MessageLabel = ((Borland.Vcl.ClipboardCopyForm)result).Message;
			MessageLabel.Name = "Message";
			MessageLabel.Parent = result;
			MessageLabel.WordWrap = true;
			MessageLabel.Caption = Msg;
			MessageLabel.BoundsRect = sizeTextRect;
			MessageLabel.BiDiMode = result.BiDiMode;
			// With an icon this places the label at HorzMargin + 32 + HorzSpacing, otherwise at
			// HorzMargin; for right-to-left reading the position is mirrored across the client
			// area.
			int i = DialogUnits - sizeTextRect.Right + HorzMargin;
			if (MessageLabel.UseRightToLeftAlignment())
			{
				i = result.ClientWidth - i - MessageLabel.Width;
			}
			MessageLabel.SetBounds(i, VertMargin, sizeTextRect.Right, sizeTextRect.Bottom);
			Borland.Vcl.TMsgDlgBtn DefButton;
			// The button that receives Cancel is mbCancel if present, else mbNo, else mbOK,
			// independent of which button is the default.
			if ((Buttons & Borland.Vcl.TMsgDlgButtons.mbCancel) != 0)
			{
				DefButton = Borland.Vcl.TMsgDlgBtn.mbCancel;
			}
			else if ((Buttons & Borland.Vcl.TMsgDlgButtons.mbNo) != 0)
			{
				DefButton = Borland.Vcl.TMsgDlgBtn.mbNo;
			}
			else
			{
				DefButton = Borland.Vcl.TMsgDlgBtn.mbOK;
			}
			// Buttons are placed left to right in ordinal order, with the row centred in the
			// client area and drawn below the text area.
			int x = (result.ClientWidth - ButtonGroupWidth) / 2;
			for (B = Borland.Vcl.TMsgDlgBtn.mbYes; B <= Borland.Vcl.TMsgDlgBtn.mbHelp; B++)
			{
				if (((ushort)Buttons & (1 << (byte)B)) != 0)
				{
					Borland.Vcl.TButton Dlg = new Borland.Vcl.TButton(result);
					Dlg.Name = Dialogs.ButtonNames[(int)(byte)B];
					Dlg.Parent = result;
					Dlg.Caption = Dialogs.ButtonCaptions[(int)(byte)B];
					Dlg.ModalResult = (Borland.Vcl.TModalResult)Dialogs.ModalResults[(int)(byte)B];
					// The default button also receives focus as the active control.
					if (B == DefaultButton)
					{
						Dlg.Default = true;
						result.ActiveControl = Dlg;
					}
					if (B == DefButton)
					{
						Dlg.Cancel = true;
					}
					((Borland.Vcl.TWinControl)Dlg).SetBounds(x, TextHeight + VertSpacing + VertMargin, ButtonWidth, ButtonHeight);
					x += ButtonWidth + ButtonSpacing;
					// Only the Help button gets a click handler; every other button closes the
					// modal form through its ModalResult.
					if (B == Borland.Vcl.TMsgDlgBtn.mbHelp)
					{
						Dlg.set_OnClick(new Borland.Vcl.TNotifyEvent(((Borland.Vcl.ClipboardCopyForm)result).HelpButtonClick));
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Picks mbOK as the default button when it is present, else mbYes, else mbRetry, even if
		/// mbRetry is not among Buttons.
		/// </summary>
		public static Borland.Vcl.TForm CreateMessageDialog([System.Runtime.InteropServices.In]string Msg, Borland.Vcl.TMsgDlgType DlgType, Borland.Vcl.TMsgDlgButtons Buttons)
		{
			Borland.Vcl.TMsgDlgBtn DefaultButton;
			if ((Buttons & Borland.Vcl.TMsgDlgButtons.mbOK) != 0)
			{
				DefaultButton = Borland.Vcl.TMsgDlgBtn.mbOK;
			}
			else if ((Buttons & Borland.Vcl.TMsgDlgButtons.mbYes) != 0)
			{
				DefaultButton = Borland.Vcl.TMsgDlgBtn.mbYes;
			}
			else
			{
				DefaultButton = Borland.Vcl.TMsgDlgBtn.mbRetry;
			}
			Borland.Vcl.TForm result = Dialogs.CreateMessageDialog(Msg, DlgType, Buttons, DefaultButton);
			return result;
		}

		public static int MessageDlg([System.Runtime.InteropServices.In]string Msg, Borland.Vcl.TMsgDlgType DlgType, Borland.Vcl.TMsgDlgButtons Buttons, int HelpCtx)
		{
			int result;
			// Passing -1 for both coordinates centres the dialog on the screen, and no help file
			// is set.
			result = Dialogs.MessageDlgPosHelp(Msg, DlgType, Buttons, HelpCtx, -1, -1, string.Empty);
			return result;
		}

		/// <summary>
		/// Shows the given form modally and returns its modal result; the form is freed in every
		/// case, even when ShowModal raises, so callers must not use it afterwards.
		/// </summary>
		internal static int DoMessageDlgPosHelp(Borland.Vcl.TForm MessageDialog, int HelpCtx, int X, int Y, [System.Runtime.InteropServices.In]string HelpFileName)
		{
			int result;
			try
			{
				MessageDialog.HelpContext = (Borland.Vcl.THelpContext)HelpCtx;
				MessageDialog.HelpFile = HelpFileName;
				// A negative coordinate leaves that axis where CreateMessageDialog put it; only
				// when both are negative is the form centred on the screen.
				if (X >= 0)
				{
					MessageDialog.Left = X;
				}
				if (Y >= 0)
				{
					MessageDialog.Top = Y;
				}
				if (Y < 0 && X < 0)
				{
					MessageDialog.Position = Borland.Vcl.TPosition.poScreenCenter;
				}
				result = MessageDialog.ShowModal();
			}
			finally
			{
				MessageDialog.Free();
			}
			return result;
		}

		public static int MessageDlgPosHelp([System.Runtime.InteropServices.In]string Msg, Borland.Vcl.TMsgDlgType DlgType, Borland.Vcl.TMsgDlgButtons Buttons, int HelpCtx, int X, int Y, [System.Runtime.InteropServices.In]string HelpFileName)
		{
			int result;
			result = Dialogs.DoMessageDlgPosHelp(Dialogs.CreateMessageDialog(Msg, DlgType, Buttons), HelpCtx, X, Y, HelpFileName);
			return result;
		}

		/// <summary>
		/// Returns true and writes the edited text to Value only when the dialog closes with modal
		/// result 1, the OK button's; otherwise Value is left as it was.
		/// </summary>
		public static bool InputQuery([System.Runtime.InteropServices.In]string ACaption, [System.Runtime.InteropServices.In]string APrompt, ref string Value)
		{
			bool result;
			result = false;
			Borland.Vcl.TForm Form = new Borland.Vcl.TForm(Forms.Application);
			try
			{
				Form.Canvas.Font = Form.Font;
				Borland.Vcl.TPoint AveCharSize = Dialogs.GetAveCharSize(Form.Canvas);
				Form.BorderStyle = Borland.Vcl.TFormBorderStyle.bsDialog;
				Form.Caption = ACaption;
				// The form is 45 average characters wide; the prompt wraps at 41 characters and
				// the edit box is the same width.
				Form.ClientWidth = Windows.MulDiv(180, AveCharSize.X, 4);
				Form.Position = Borland.Vcl.TPosition.poScreenCenter;
				Borland.Vcl.TLabel Prompt = new Borland.Vcl.TLabel(Form);
				Prompt.Parent = Form;
				Prompt.Caption = APrompt;
				Prompt.Left = Windows.MulDiv(8, AveCharSize.X, 4);
				Prompt.Top = Windows.MulDiv(8, AveCharSize.Y, 8);
				Prompt.Constraints.MaxWidth = (Borland.Vcl.TConstraintSize)(uint)Windows.MulDiv(164, AveCharSize.X, 4);
				Prompt.WordWrap = true;
				Borland.Vcl.TEdit Edit = new Borland.Vcl.TEdit(Form);
				Edit.Parent = Form;
				Edit.Left = Prompt.Left;
				Edit.Top = Prompt.Top + Prompt.Height + 5;
				Edit.Width = Windows.MulDiv(164, AveCharSize.X, 4);
				Edit.MaxLength = 255;
				Edit.Text = Value;
				Edit.SelectAll();
				int DialogUnits = Edit.Top + Edit.Height + 15;
				// ButtonTop is passed as the buttons' width and ButtonWidth as their height in the
				// SetBounds calls below.
				int ButtonTop = Windows.MulDiv(50, AveCharSize.X, 4);
				int ButtonWidth = Windows.MulDiv(14, AveCharSize.Y, 8);
				Borland.Vcl.TButton OkButton = new Borland.Vcl.TButton(Form);
				OkButton.Parent = Form;
				OkButton.Caption = Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SMsgDlgOK");
				OkButton.ModalResult = (Borland.Vcl.TModalResult)1;
				OkButton.Default = true;
				((Borland.Vcl.TWinControl)OkButton).SetBounds(Windows.MulDiv(38, AveCharSize.X, 4), DialogUnits, ButtonTop, ButtonWidth);
				Borland.Vcl.TButton CancelButton = new Borland.Vcl.TButton(Form);
				CancelButton.Parent = Form;
				CancelButton.Caption = Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SMsgDlgCancel");
				CancelButton.ModalResult = (Borland.Vcl.TModalResult)2;
				CancelButton.Cancel = true;
				((Borland.Vcl.TWinControl)CancelButton).SetBounds(Windows.MulDiv(92, AveCharSize.X, 4), Edit.Top + Edit.Height + 15, ButtonTop, ButtonWidth);
				// The form's height follows from the buttons' bottom edge, which depends on how
				// many lines the wrapped prompt takes.
				Form.ClientHeight = CancelButton.Top + CancelButton.Height + 13;
				if (Form.ShowModal() == 1)
				{
					Value = Edit.Text;
					result = true;
				}
			}
			finally
			{
				Form.Free();
			}
			return result;
		}

		public static void InitializeUnit()
		{
		}
	}

	#pragma warning restore 465
}
