// The CommCtrl unit's structures and callbacks (the first commit's CommCtrl.cs uses them and does not declare them).
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
	/// <summary>
	/// Sequential layout sends the fields to native code in declaration order, so adding, removing
	/// or retyping one shifts every field after it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct tagINITCOMMONCONTROLSEX
	{
		/// <summary>
		/// dwSize must hold the size of this struct before InitCommonControlsEx is called; dwICC is
		/// a set of ICC_ flag bits naming the control classes to register.
		/// </summary>
		public uint dwSize;
		public uint dwICC;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct tagNMCUSTOMDRAWINFO
	{
		/// <summary>
		/// Like every notification, it starts with the NMHDR header, so a pointer to it can first
		/// be read as tagNMHDR to learn the code.
		/// </summary>
		public tagNMHDR hdr;
		/// <summary>
		/// dwDrawStage is the CDDS_ stage of the paint cycle; the handler's CDRF_ return value
		/// tells the control which stages to send next.
		/// </summary>
		public uint dwDrawStage;
		public uint hdc;
		public TRect rc;
		public uint dwItemSpec;
		public uint uItemState;
		public int lItemlParam;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct _IMAGEINFO
	{
		public uint hbmImage;
		public uint hbmMask;
		/// <summary>
		/// Unused1 and Unused2 keep rcImage at its native offset, after the two bitmap handles.
		/// </summary>
		public int Unused1;
		public int Unused2;
		public TRect rcImage;
	}

	// The header structures take Delphi's field names, as the code does (Mask, Item, PItem, Point). HDITEM stops at
	// iOrder: the code writes it back into the buffer of the control's notification.
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct _HD_ITEM
	{
		/// <summary>
		/// Mask holds HDI_ bits; the control reads or fills only the fields those bits name.
		/// </summary>
		public uint Mask;
		public int cxy;
		public int pszText;
		public uint hbm;
		public int cchTextMax;
		public int fmt;
		public int lParam;
		public int iImage;
		public int iOrder;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct _HD_HITTESTINFO
	{
		/// <summary>
		/// Point is in the header's client coordinates; HDM_HITTEST fills Flags with HHT_ bits and
		/// Item with the index found, or -1.
		/// </summary>
		public TPoint Point;
		public uint Flags;
		public int Item;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct tagNMHEADER
	{
		public tagNMHDR Hdr;
		public int Item;
		public int Button;
		/// <summary>
		/// PItem is a native pointer to an _HD_ITEM, not an embedded copy, so the item is read with
		/// Marshal through it.
		/// </summary>
		public IntPtr PItem;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct _TBBUTTON
	{
		public int iBitmap;
		public int idCommand;
		/// <summary>
		/// fsState and fsStyle are single bytes; the two reserved bytes pad dwData to a 4-byte
		/// boundary.
		/// </summary>
		public byte fsState;
		public byte fsStyle;
		public byte bReserved1;
		public byte bReserved2;
		public int dwData;
		public int iString;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct _NMTBCUSTOMDRAW
	{
		/// <summary>
		/// The general custom-draw record is embedded whole at the start, so a pointer to this
		/// struct also reads as tagNMCUSTOMDRAWINFO.
		/// </summary>
		public tagNMCUSTOMDRAWINFO nmcd;
		public uint hbrMonoDither;
		public uint hbrLines;
		public uint hpenLines;
		public uint clrText;
		public uint clrMark;
		public uint clrTextHighlight;
		public uint clrBtnFace;
		public uint clrBtnHighlight;
		public uint clrHighlightHotTrack;
		public TRect rcText;
		public int nStringBkMode;
		public int nHLStringBkMode;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct tagTBADDBITMAP
	{
		public int hInst;
		/// <summary>
		/// nID is a bitmap resource ID within hInst, or a bitmap handle when hInst is zero.
		/// </summary>
		public uint nID;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct TBREPLACEBITMAP
	{
		public int hInstOld;
		public uint nIDOld;
		public int hInstNew;
		public uint nIDNew;
		public int nButtons;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct tagTBSAVEPARAMS
	{
		public int hkr;
		/// <summary>
		/// Both strings are marshalled as pointers to wide strings, naming the registry key and
		/// value under hkr.
		/// </summary>
		[MarshalAs(UnmanagedType.LPTStr)] public string pszSubKey;
		[MarshalAs(UnmanagedType.LPTStr)] public string pszValueName;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct TBBUTTONINFO
	{
		/// <summary>
		/// cbSize must hold the struct's size; dwMask's TBIF_ bits choose which fields are read or
		/// written.
		/// </summary>
		public uint cbSize;
		public uint dwMask;
		public int idCommand;
		public int iImage;
		public byte fsState;
		public byte fsStyle;
		/// <summary>
		/// cx is 16 bits wide, so a button width cannot exceed 65535.
		/// </summary>
		public ushort cx;
		public uint lParam;
		public IntPtr pszText;
		public int cchText;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct tagNMTOOLBAR
	{
		public tagNMHDR hdr;
		public int iItem;
		/// <summary>
		/// tbButton is embedded by value, so its size decides where cchText falls.
		/// </summary>
		public _TBBUTTON tbButton;
		public int cchText;
		public IntPtr pszText;
		public TRect rcButton;
	}

	// LVITEM, LVCOLUMN and LVHITTESTINFO stop before the XP and Vista fields: no mask the code uses asks for them.
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct tagLVITEM
	{
		public uint mask;
		public int iItem;
		public int iSubItem;
		/// <summary>
		/// Only the bits set in stateMask are read or changed: stateMask LVIS_SELECTED with state 0
		/// deselects the item and leaves its focus as it was.
		/// </summary>
		public uint state;
		public uint stateMask;
		/// <summary>
		/// To get text, the caller points pszText at its own buffer and puts that buffer's length,
		/// in characters, in cchTextMax.
		/// </summary>
		public IntPtr pszText;
		public int cchTextMax;
		public int iImage;
		public int lParam;
		public int iIndent;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct tagLVCOLUMN
	{
		public uint mask;
		public int fmt;
		public int cx;
		public IntPtr pszText;
		public int cchTextMax;
		public int iSubItem;
		public int iImage;
		public int iOrder;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct tagLVHITTESTINFO
	{
		public TPoint pt;
		public uint flags;
		public int iItem;
		public int iSubItem;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct tagLVFINDINFO
	{
		/// <summary>
		/// flags holds LVFI_ bits choosing which of psz, lParam and pt the search compares.
		/// </summary>
		public uint flags;
		public IntPtr psz;
		public int lParam;
		public TPoint pt;
		public uint vkDirection;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct tagNMLISTVIEW
	{
		public tagNMHDR hdr;
		/// <summary>
		/// iItem is -1 when the notification concerns no single item; uChanged holds LVIF_ bits
		/// naming what changed.
		/// </summary>
		public int iItem;
		public int iSubItem;
		public uint uNewState;
		public uint uOldState;
		public uint uChanged;
		public TPoint ptAction;
		public int lParam;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct tagLVDISPINFO
	{
		public tagNMHDR hdr;
		/// <summary>
		/// The item is embedded, so a LVN_GETDISPINFO handler fills its fields in place in the
		/// notification's memory.
		/// </summary>
		public tagLVITEM item;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct tagNMLVFINDITEM
	{
		public tagNMHDR hdr;
		public int iStart;
		public tagLVFINDINFO lvfi;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct tagNMLVCACHEHINT
	{
		public tagNMHDR hdr;
		/// <summary>
		/// iFrom and iTo bound an inclusive range of item indexes.
		/// </summary>
		public int iFrom;
		public int iTo;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct tagNMLVODSTATECHANGE
	{
		public tagNMHDR hdr;
		public int iFrom;
		public int iTo;
		public uint uNewState;
		public uint uOldState;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct tagNMLVCUSTOMDRAW
	{
		public tagNMCUSTOMDRAWINFO nmcd;
		/// <summary>
		/// The handler sets clrText and clrTextBk to change the item's colours.
		/// </summary>
		public uint clrText;
		public uint clrTextBk;
		public int iSubItem;
	}

	/// <summary>
	/// Returns a negative value when the first item sorts before the second, zero when they are
	/// equal, positive after.
	/// </summary>
	public delegate int PFNLVCOMPARE(int lParam1, int lParam2, int lParamSort);

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct tagCOMBOBOXEXITEM
	{
		public uint mask;
		public int iItem;
		[MarshalAs(UnmanagedType.LPTStr)] public string pszText;
		public int cchTextMax;
		public int iImage;
		public int iSelectedImage;
		public int iOverlay;
		public int iIndent;
		public int lParam;
	}
}
