// Replaces the Delphi for .NET runtime unit Messages (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. The message record, its crackers, the message ids the first commit names
// and the helpers that pass a structure or a string through a message.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
	/// <summary>A window message: its id, its two parameters and the result the handler gives.</summary>
	public class TMessage
	{
		private int FMsg, FWParam, FLParam, FResult;

		public TMessage() { }
		public TMessage(int AMsg, int AWParam, int ALParam) { FMsg = AMsg; FWParam = AWParam; FLParam = ALParam; }
		public TMessage(uint AMsg, int AWParam, int ALParam) : this((int)AMsg, AWParam, ALParam) { }

		public virtual int Msg { get { return FMsg; } set { FMsg = value; } }
		public virtual int WParam { get { return FWParam; } set { FWParam = value; } }
		public virtual int LParam { get { return FLParam; } set { FLParam = value; } }
		public virtual int Result { get { return FResult; } set { FResult = value; } }
	}

	/// <summary>A view of a message that reads its parameters as the fields of one message kind.
	/// Every read and write goes to the original message.</summary>
	public class TMessageCracker : TMessage
	{
		public TMessage OriginalMessage;

		public TMessageCracker() { OriginalMessage = new TMessage(); }
		public TMessageCracker(TMessage Message) { OriginalMessage = Message is TMessageCracker ? ((TMessageCracker)Message).OriginalMessage : Message; }

		public override int Msg { get { return OriginalMessage.Msg; } set { OriginalMessage.Msg = value; } }
		public override int WParam { get { return OriginalMessage.WParam; } set { OriginalMessage.WParam = value; } }
		public override int LParam { get { return OriginalMessage.LParam; } set { OriginalMessage.LParam = value; } }
		public override int Result { get { return OriginalMessage.Result; } set { OriginalMessage.Result = value; } }

		public int GetWParam() { return WParam; }
		public void SetWParam(int Value) { WParam = Value; }
		public int GetLParam() { return LParam; }
		public void SetLParam(int Value) { LParam = Value; }
		public uint GetLParamHWND() { return (uint)LParam; }
		public void SetLParamHWND(uint Value) { LParam = (int)Value; }
		protected short LoWord(int Value) { return (short)(Value & 0xFFFF); }
		protected short HiWord(int Value) { return (short)((Value >> 16) & 0xFFFF); }
		protected T GetLParamStruct<T>() { return (T)Marshal.PtrToStructure((IntPtr)LParam, typeof(T)); }
		protected void SetLParamStruct<T>(T Value) { Marshal.StructureToPtr(Value, (IntPtr)LParam, false); }
		public void Free() { }
	}

	public class TWMNoParams : TMessageCracker
	{
		public TWMNoParams() { }
		public TWMNoParams(TMessage Message) : base(Message) { }
	}

	public class TWMKey : TWMNoParams
	{
		public TWMKey(TMessage Message) : base(Message) { }
		public ushort CharCode { get { return (ushort)WParam; } set { WParam = value; } }
		public int KeyData { get { return LParam; } set { LParam = value; } }
	}

	public class TWMPosition : TWMNoParams
	{
		public TWMPosition(TMessage Message) : base(Message) { }
		public short XPos { get { return LoWord(LParam); } set { LParam = (LParam & unchecked((int)0xFFFF0000)) | (ushort)value; } }
		public short YPos { get { return HiWord(LParam); } set { LParam = (LParam & 0xFFFF) | ((ushort)value << 16); } }
		public TSmallPoint Pos { get { return TSmallPoint.Create((uint)LParam); } set { LParam = (ushort)value.X | ((ushort)value.Y << 16); } }
	}

	public class TWMMouse : TWMPosition
	{
		public TWMMouse(TMessage Message) : base(Message) { }
		public int Keys { get { return WParam; } set { WParam = value; } }
	}

	public class TWMNCHitMessage : TWMPosition
	{
		public TWMNCHitMessage(TMessage Message) : base(Message) { }
		public int HitTest { get { return WParam; } set { WParam = value; } }
	}

	public class TWMContextMenu : TWMPosition
	{
		public TWMContextMenu(TMessage Message) : base(Message) { }
	}

	public class TWMMouseWheel : TWMPosition
	{
		public TWMMouseWheel(TMessage Message) : base(Message) { }
		public short Keys { get { return LoWord(WParam); } set { WParam = (WParam & unchecked((int)0xFFFF0000)) | (ushort)value; } }
	}

	public class TWMScroll : TWMNoParams
	{
		public TWMScroll(TMessage Message) : base(Message) { }
		public short ScrollCode { get { return LoWord(WParam); } set { WParam = (WParam & unchecked((int)0xFFFF0000)) | (ushort)value; } }
		public short Pos { get { return HiWord(WParam); } set { WParam = (WParam & 0xFFFF) | ((ushort)value << 16); } }
		public uint ScrollBar { get { return (uint)LParam; } set { LParam = (int)value; } }
	}

	public class TWMEraseBkgnd : TWMNoParams
	{
		public TWMEraseBkgnd(TMessage Message) : base(Message) { }
		public uint DC { get { return (uint)WParam; } set { WParam = (int)value; } }
	}

	public class TWMPaint : TWMNoParams
	{
		public TWMPaint(TMessage Message) : base(Message) { }
		public uint DC { get { return (uint)WParam; } set { WParam = (int)value; } }
	}

	public class TWMPrint : TWMNoParams
	{
		public TWMPrint(TMessage Message) : base(Message) { }
		public uint DC { get { return (uint)WParam; } set { WParam = (int)value; } }
		public int Flags { get { return LParam; } set { LParam = value; } }
	}

	public class TWMNCPaint : TWMNoParams
	{
		public TWMNCPaint(TMessage Message) : base(Message) { }
		public uint RGN { get { return (uint)WParam; } set { WParam = (int)value; } }
	}

	public class TWMSize : TWMNoParams
	{
		public TWMSize(TMessage Message) : base(Message) { }
		public int SizeType { get { return WParam; } set { WParam = value; } }
	}

	public class TWMSysCommand : TWMNoParams
	{
		public TWMSysCommand(TMessage Message) : base(Message) { }
		public int CmdType { get { return WParam; } set { WParam = value; } }
		public ushort Key { get { return (ushort)LParam; } set { LParam = value; } }
	}

	public class TWMCommand : TWMNoParams
	{
		public TWMCommand(TMessage Message) : base(Message) { }
		public ushort ItemID { get { return (ushort)(WParam & 0xFFFF); } }
		public ushort NotifyCode { get { return (ushort)((WParam >> 16) & 0xFFFF); } }
		public uint Ctl { get { return (uint)LParam; } set { LParam = (int)value; } }
	}

	public class TWMSetFocus : TWMNoParams
	{
		public TWMSetFocus(TMessage Message) : base(Message) { }
		public uint FocusedWnd { get { return (uint)WParam; } set { WParam = (int)value; } }
	}

	public class TWMKillFocus : TWMSetFocus
	{
		public TWMKillFocus(TMessage Message) : base(Message) { }
	}

	public class TWMCtlColor : TWMNoParams
	{
		public TWMCtlColor(TMessage Message) : base(Message) { }
		public uint ChildDC { get { return (uint)WParam; } set { WParam = (int)value; } }
	}

	public class TWMParentNotify : TWMNoParams
	{
		public TWMParentNotify(TMessage Message) : base(Message) { }
		public short Event { get { return LoWord(WParam); } }
		public uint ChildWnd { get { return (uint)LParam; } }
	}

	public class TWMCharToItem : TWMNoParams
	{
		public TWMCharToItem(TMessage Message) : base(Message) { }
		public uint ListBox { get { return (uint)LParam; } }
	}

	public class TWMSetCursor : TWMNoParams
	{
		public TWMSetCursor(TMessage Message) : base(Message) { }
		public uint CursorWnd { get { return (uint)WParam; } }
		public short HitTest { get { return LoWord(LParam); } }
		public short MouseMsg { get { return HiWord(LParam); } }
	}

	public class TWMMenuChar : TWMNoParams
	{
		public TWMMenuChar(TMessage Message) : base(Message) { }
		public ushort User { get { return (ushort)(WParam & 0xFFFF); } }
		public uint Menu { get { return (uint)LParam; } }
	}

	public class TWMMenuSelect : TWMNoParams
	{
		public TWMMenuSelect(TMessage Message) : base(Message) { }
		public ushort IDItem { get { return (ushort)(WParam & 0xFFFF); } }
		public ushort MenuFlag { get { return (ushort)((WParam >> 16) & 0xFFFF); } }
		public uint Menu { get { return (uint)LParam; } }
	}

	public class TWMInitMenuPopup : TWMNoParams
	{
		public TWMInitMenuPopup(TMessage Message) : base(Message) { }
		public uint MenuPopup { get { return (uint)WParam; } }
	}

	public class TWMGetText : TWMNoParams
	{
		public TWMGetText(TMessage Message) : base(Message) { }
		public int TextMax { get { return WParam; } }
		public string Text
		{
			get { return Marshal.PtrToStringUni((IntPtr)LParam); }
			set
			{
				char[] Chars = (value ?? "").ToCharArray();
				int Count = Math.Min(Chars.Length, Math.Max(TextMax - 1, 0));
				Marshal.Copy(Chars, 0, (IntPtr)LParam, Count);
				Marshal.WriteInt16((IntPtr)LParam, Count * 2, 0);
			}
		}
	}

	public class TWMSetText : TWMNoParams
	{
		public TWMSetText(TMessage Message) : base(Message) { }
		public string Text { get { return LParam == 0 ? "" : Marshal.PtrToStringUni((IntPtr)LParam); } }
	}

	public class TWMSetFont : TWMNoParams
	{
		public TWMSetFont(TMessage Message) : base(Message) { }
	}

	public class TWMEndSession : TWMNoParams
	{
		public TWMEndSession(TMessage Message) : base(Message) { }
		public LongBool EndSession { get { return (LongBool)WParam; } }
	}

	public class TWMQueryEndSession : TWMNoParams
	{
		public TWMQueryEndSession(TMessage Message) : base(Message) { }
	}

	public class TWMActivate : TWMNoParams
	{
		public TWMActivate(TMessage Message) : base(Message) { }
		public short Active { get { return LoWord(WParam); } }
	}

	public class TWMActivateApp : TWMNoParams
	{
		public TWMActivateApp(TMessage Message) : base(Message) { }
		public LongBool Active { get { return (LongBool)WParam; } }
	}

	public class TWMMouseActivate : TWMNoParams
	{
		public TWMMouseActivate(TMessage Message) : base(Message) { }
		public uint TopLevel { get { return (uint)WParam; } }
		public short HitTestCode { get { return LoWord(LParam); } }
		public short MouseMsg { get { return HiWord(LParam); } }
	}

	public class TWMEnable : TWMNoParams
	{
		public TWMEnable(TMessage Message) : base(Message) { }
		public LongBool Enabled { get { return (LongBool)WParam; } }
	}

	public class TWMShowWindow : TWMNoParams
	{
		public TWMShowWindow(TMessage Message) : base(Message) { }
		public int Status { get { return LParam; } }
	}

	public class TWMMDIActivate : TWMNoParams
	{
		public TWMMDIActivate(TMessage Message) : base(Message) { }
		public uint ActiveWnd { get { return (uint)LParam; } }
	}

	public class TWMNextDlgCtl : TWMNoParams
	{
		public TWMNextDlgCtl(TMessage Message) : base(Message) { }
		public int CtlFocus { get { return WParam; } }
		public WordBool Handle { get { return (WordBool)LParam; } }
	}

	public class TWMWinIniChange : TWMNoParams
	{
		public TWMWinIniChange(TMessage Message) : base(Message) { }
	}

	public class TWMSettingChange : TWMNoParams
	{
		public TWMSettingChange(TMessage Message) : base(Message) { }
		public int Flag { get { return WParam; } }
		public string Section { get { return LParam == 0 ? "" : Marshal.PtrToStringUni((IntPtr)LParam); } }
	}

	public class TWMTimer : TWMNoParams
	{
		public TWMTimer(TMessage Message) : base(Message) { }
	}

	public class TWMCreate : TWMNoParams
	{
		public TWMCreate(TMessage Message) : base(Message) { }
	}

	public class TWMNCCreate : TWMNoParams
	{
		public TWMNCCreate(TMessage Message) : base(Message) { }
	}

	public class TWMInitDialog : TWMNoParams
	{
		public TWMInitDialog(TMessage Message) : base(Message) { }
	}

	public class TWMNotifyFormat : TWMNoParams
	{
		public TWMNotifyFormat(TMessage Message) : base(Message) { }
		public uint From { get { return (uint)WParam; } }
		public int Command { get { return LParam; } }
	}

	public class TWMWindowPosMsg : TWMNoParams
	{
		public TWMWindowPosMsg(TMessage Message) : base(Message) { }
		public bool WindowPosIsNil { get { return LParam == 0; } }
		public tagWINDOWPOS WindowPos { get { return GetLParamStruct<tagWINDOWPOS>(); } set { SetLParamStruct(value); } }
	}

	public class TWMDrawItem : TWMNoParams
	{
		public TWMDrawItem(TMessage Message) : base(Message) { }
		public tagDRAWITEMSTRUCT DrawItemStruct { get { return GetLParamStruct<tagDRAWITEMSTRUCT>(); } set { SetLParamStruct(value); } }
	}

	public class TWMMeasureItem : TWMNoParams
	{
		public TWMMeasureItem(TMessage Message) : base(Message) { }
		public uint IDCtl { get { return (uint)WParam; } }
		public tagMEASUREITEMSTRUCT MeasureItemStruct { get { return GetLParamStruct<tagMEASUREITEMSTRUCT>(); } set { SetLParamStruct(value); } }
	}

	public class TWMDeleteItem : TWMNoParams
	{
		public TWMDeleteItem(TMessage Message) : base(Message) { }
		public tagDELETEITEMSTRUCT DeleteItemStruct { get { return GetLParamStruct<tagDELETEITEMSTRUCT>(); } }
	}

	public class TWMCompareItem : TWMNoParams
	{
		public TWMCompareItem(TMessage Message) : base(Message) { }
		public tagCOMPAREITEMSTRUCT CompareItemStruct { get { return GetLParamStruct<tagCOMPAREITEMSTRUCT>(); } }
	}

	public class TWMHelp : TWMNoParams
	{
		public TWMHelp(TMessage Message) : base(Message) { }
		public tagHELPINFO HelpInfo { get { return GetLParamStruct<tagHELPINFO>(); } set { SetLParamStruct(value); } }
	}

	public class TWMGetMinMaxInfo : TWMNoParams
	{
		public TWMGetMinMaxInfo(TMessage Message) : base(Message) { }
		public tagMINMAXINFO MinMaxInfo { get { return GetLParamStruct<tagMINMAXINFO>(); } set { SetLParamStruct(value); } }
	}

	public class TWMNCCalcSize : TWMNoParams
	{
		public TWMNCCalcSize(TMessage Message) : base(Message) { }
		public tagNCCALCSIZE_PARAMS CalcSize_Params { get { return GetLParamStruct<tagNCCALCSIZE_PARAMS>(); } set { SetLParamStruct(value); } }
	}

	public class TWMNotify : TWMNoParams
	{
		public TWMNotify(TMessage Message) : base(Message) { }
		public tagNMHDR NMHdr { get { return GetLParamStruct<tagNMHDR>(); } set { SetLParamStruct(value); } }
	}

	public class TWMNotifyLV : TWMNotify
	{
		public TWMNotifyLV(TMessage Message) : base(Message) { }
		public tagNMHEADER HDNotify { get { return GetLParamStruct<tagNMHEADER>(); } set { SetLParamStruct(value); } }
		public tagNMLISTVIEW NMListView { get { return GetLParamStruct<tagNMLISTVIEW>(); } }
		public tagLVDISPINFO LVDispInfo { get { return GetLParamStruct<tagLVDISPINFO>(); } }
	}

	public class TWMNotifyTLB : TWMNotify
	{
		public TWMNotifyTLB(TMessage Message) : base(Message) { }
		public tagNMTOOLBAR NMToolBar { get { return GetLParamStruct<tagNMTOOLBAR>(); } set { SetLParamStruct(value); } }
		public _NMTBCUSTOMDRAW NMTBCustomDraw { get { return GetLParamStruct<_NMTBCUSTOMDRAW>(); } set { SetLParamStruct(value); } }
	}
}

namespace Borland.Vcl.Units
{
	/// <summary>The Messages unit: message ids and the helpers that send a structure or a string.</summary>
	public static class Messages
	{
		public const int WM_ENABLE = 0x000A;
		public const int WM_SETTEXT = 0x000C;
		public const int WM_GETTEXT = 0x000D;
		public const int WM_GETTEXTLENGTH = 0x000E;
		public const int WM_PAINT = 0x000F;
		public const int WM_QUERYENDSESSION = 0x0011;
		public const int WM_ENDSESSION = 0x0016;
		public const int WM_SIZE = 0x0005;
		public const int WM_SETFOCUS = 0x0007;
		public const int WM_KILLFOCUS = 0x0008;
		public const int WM_ERASEBKGND = 0x0014;
		public const int WM_WINDOWPOSCHANGED = 0x0047;
		public const int WM_CONTEXTMENU = 0x007B;
		public const int WM_SETICON = 0x0080;
		public const int WM_NCHITTEST = 0x0084;
		public const int WM_NCLBUTTONDOWN = 0x00A1;
		public const int WM_NCLBUTTONUP = 0x00A2;
		public const int WM_GETDLGCODE = 0x0087;
		public const int WM_SETFONT = 0x0030;
		public const int WM_COMMAND = 0x0111;
		public const int WM_HSCROLL = 0x0114;
		public const int WM_VSCROLL = 0x0115;
		public const int WM_CTLCOLORMSGBOX = 0x0132;
		public const int WM_CTLCOLOREDIT = 0x0133;
		public const int WM_CTLCOLORLISTBOX = 0x0134;
		public const int WM_CTLCOLORBTN = 0x0135;
		public const int WM_CTLCOLORDLG = 0x0136;
		public const int WM_CTLCOLORSCROLLBAR = 0x0137;
		public const int WM_CTLCOLORSTATIC = 0x0138;
		public const int WM_DRAWITEM = 0x002B;
		public const int WM_MEASUREITEM = 0x002C;
		public const int WM_MOUSEMOVE = 0x0200;
		public const int WM_LBUTTONDOWN = 0x0201;
		public const int WM_LBUTTONUP = 0x0202;
		public const int WM_LBUTTONDBLCLK = 0x0203;
		public const int WM_RBUTTONDOWN = 0x0204;
		public const int WM_RBUTTONUP = 0x0205;
		public const int WM_RBUTTONDBLCLK = 0x0206;
		public const int WM_MBUTTONDOWN = 0x0207;
		public const int WM_MBUTTONUP = 0x0208;
		public const int WM_MBUTTONDBLCLK = 0x0209;
		public const int WM_MOUSEWHEEL = 0x020A;
		public const int WM_MDITILE = 0x0226;
		public const int WM_MDICASCADE = 0x0227;
		public const int WM_MDIICONARRANGE = 0x0228;
		public const int WM_MDINEXT = 0x0224;
		public const int WM_CUT = 0x0300;
		public const int WM_COPY = 0x0301;
		public const int WM_PASTE = 0x0302;
		public const int WM_CLEAR = 0x0303;
		public const int WM_UNDO = 0x0304;
		public const int WM_PRINT = 0x0317;
		public const int WM_USER = 0x0400;

		public const int BM_SETSTYLE = 0x00F4;
		public const int EM_GETSEL = 0x00B0;
		public const int EM_SETSEL = 0x00B1;
		public const int EM_SCROLLCARET = 0x00B7;
		public const int EM_GETMODIFY = 0x00B8;
		public const int EM_SETMODIFY = 0x00B9;
		public const int EM_REPLACESEL = 0x00C2;
		public const int EM_LIMITTEXT = 0x00C5;
		public const int EM_CANUNDO = 0x00C6;
		public const int EM_SETPASSWORDCHAR = 0x00CC;
		public const int EM_EMPTYUNDOBUFFER = 0x00CD;
		public const int EM_SETMARGINS = 0x00D3;
		public const int EM_SETREADONLY = 0x00CF;
		public const int CB_SETEDITSEL = 0x0142;
		public const int CB_FINDSTRING = 0x014C;
		public const int CB_SETCURSEL = 0x014E;
		public const int CB_SHOWDROPDOWN = 0x014F;
		public const int CB_GETITEMHEIGHT = 0x0154;

		// The VCL's own control messages.
		public const int CM_BASE = 0xB000;
		public const int CM_DIALOGKEY = CM_BASE + 5;
		public const int CM_DIALOGCHAR = CM_BASE + 6;
		public const int CM_PARENTCOLORCHANGED = CM_BASE + 9;
		public const int CM_ENABLEDCHANGED = CM_BASE + 12;
		public const int CM_FONTCHANGED = CM_BASE + 14;
		public const int CM_TEXTCHANGED = CM_BASE + 18;
		public const int CM_MOUSEENTER = CM_BASE + 19;
		public const int CM_MOUSELEAVE = CM_BASE + 20;
		public const int CM_SYSCOLORCHANGE = CM_BASE + 36;
		public const int CM_RECREATEWND = CM_BASE + 51;
		public const int CM_BIDIMODECHANGED = CM_BASE + 60;
		public const int CM_ALLCHILDRENFLIPPED = CM_BASE + 62;

		// Notifications reflected back to the control that sent them.
		public const int CN_BASE = 0xBC00;
		public const int CN_DRAWITEM = CN_BASE + WM_DRAWITEM;
		public const int CN_MEASUREITEM = CN_BASE + WM_MEASUREITEM;
		public const int CN_COMMAND = CN_BASE + WM_COMMAND;
		public const int CN_CTLCOLORMSGBOX = CN_BASE + WM_CTLCOLORMSGBOX;
		public const int CN_CTLCOLOREDIT = CN_BASE + WM_CTLCOLOREDIT;
		public const int CN_CTLCOLORLISTBOX = CN_BASE + WM_CTLCOLORLISTBOX;
		public const int CN_CTLCOLORBTN = CN_BASE + WM_CTLCOLORBTN;
		public const int CN_CTLCOLORDLG = CN_BASE + WM_CTLCOLORDLG;
		public const int CN_CTLCOLORSCROLLBAR = CN_BASE + WM_CTLCOLORSCROLLBAR;
		public const int CN_CTLCOLORSTATIC = CN_BASE + WM_CTLCOLORSTATIC;

		/// <summary>The message itself, when a message handler was handed a cracker or a boxed message.</summary>
		public static TMessage UnwrapMessage(object Message)
		{
			if (Message is TMessageCracker) return ((TMessageCracker)Message).OriginalMessage;
			return (TMessage)Message;
		}

		// Sends Msg with lParam pointing at a copy of AStruct in native memory.
		public static int SendStructMessage(uint Handle, uint Msg, int WParam, object AStruct)
		{
			return SendGetStructMessage(Handle, Msg, WParam, ref AStruct, true);
		}

		// Sends Msg with lParam pointing at native memory for a structure of AStruct's type and reads the
		// structure back; CopyIn copies AStruct there first.
		public static int SendGetStructMessage(uint Handle, uint Msg, int WParam, ref object AStruct, bool CopyIn)
		{
			IntPtr Buffer = Marshal.AllocHGlobal(Marshal.SizeOf(AStruct.GetType()));
			try
			{
				if (CopyIn) Marshal.StructureToPtr(AStruct, Buffer, false);
				else ZeroMemory(Buffer, Marshal.SizeOf(AStruct.GetType()));
				int Result = Windows.SendMessage(Handle, Msg, WParam, Buffer.ToInt32());
				AStruct = Marshal.PtrToStructure(Buffer, AStruct.GetType());
				return Result;
			}
			finally { Marshal.FreeHGlobal(Buffer); }
		}

		// Sends Msg with lParam pointing at a copy of Text, null-terminated, in the characters CharSet.Auto passes
		// (UTF-16 on Windows, UTF-8 under Mono on Linux, as the Win32 stand-in reads them).
		public static int SendTextMessage(uint Handle, uint Msg, int WParam, string Text)
		{
			IntPtr Buffer = Marshal.StringToHGlobalAuto(Text ?? "");
			try { return Windows.SendMessage(Handle, Msg, WParam, Buffer.ToInt32()); }
			finally { Marshal.FreeHGlobal(Buffer); }
		}

		// Sends Msg with lParam pointing at a buffer of BufferSize characters and returns the text put there;
		// CopyIn copies Text there first. The characters are those of SendTextMessage.
		public static int SendGetTextMessage(uint Handle, uint Msg, int WParam, ref string Text, int BufferSize, bool CopyIn)
		{
			int Size = (BufferSize + 1) * 4;   // BufferSize characters in UTF-16 or UTF-8
			IntPtr Buffer = Marshal.AllocHGlobal(Size);
			try
			{
				ZeroMemory(Buffer, Size);
				if (CopyIn && Text != null)
				{
					string S = Text.Substring(0, global::System.Math.Min(Text.Length, BufferSize));
					byte[] Bytes = Marshal.SystemDefaultCharSize == 2 ? global::System.Text.Encoding.Unicode.GetBytes(S) : global::System.Text.Encoding.UTF8.GetBytes(S);
					Marshal.Copy(Bytes, 0, Buffer, Bytes.Length);
				}
				int Result = Windows.SendMessage(Handle, Msg, WParam, Buffer.ToInt32());
				Text = Marshal.PtrToStringAuto(Buffer);
				return Result;
			}
			finally { Marshal.FreeHGlobal(Buffer); }
		}

		private static void ZeroMemory(IntPtr Buffer, int Size)
		{
			Marshal.Copy(new byte[Size], 0, Buffer, Size);
		}
	}
}
