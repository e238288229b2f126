// The Windows unit's structures (the first commit's Windows.cs uses them and does not declare them).
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
	// ---- user32: messages, windows, painting ----

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagMSG
	{
		/// <summary>
		/// Sequential layout keeps the fields in declaration order so the struct lines up with the
		/// native MSG that GetMessage and PeekMessage fill; the window handle travels as a uint, as
		/// the handle markers in Windows.Types describe.
		/// </summary>
		public uint hwnd;
		public uint message;
		public int wParam;
		public int lParam;
		public uint time;
		public TPoint pt;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagWNDCLASS
	{
		public uint style;
		/// <summary>
		/// The marshaller turns this delegate into a native function pointer when the struct goes
		/// to RegisterClass, so the delegate object must stay referenced for as long as the class
		/// is registered, or garbage collection may free it while the window still calls it.
		/// </summary>
		public TFNWndProc lpfnWndProc;
		public int cbClsExtra;
		public int cbWndExtra;
		public int hInstance;
		public uint hIcon;
		public uint hCursor;
		public uint hbrBackground;
		/// <summary>
		/// With CharSet.Auto these strings go to native code as character pointers of the
		/// platform's default width, matching the W or A form of the call the same setting chooses.
		/// </summary>
		public string lpszMenuName;
		public string lpszClassName;
	}

	// WNDCLASS as GetClassInfo fills it: the window procedure and the names stay native pointers.
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct TWndClassInfo
	{
		public uint style;
		public IntPtr lpfnWndProc;
		public int cbClsExtra;
		public int cbWndExtra;
		public int hInstance;
		public uint hIcon;
		public uint hCursor;
		public uint hbrBackground;
		/// <summary>
		/// Both names come back as raw pointers; read them with Marshal.PtrToStringAuto, which
		/// matches the CharSet.Auto width of the call that filled the struct.
		/// </summary>
		public IntPtr lpszMenuName;
		public IntPtr lpszClassName;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagCLIENTCREATESTRUCT
	{
		public int hWindowMenu;
		public uint idFirstChild;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagMDICREATESTRUCT
	{
		public int szClass;
		public int szTitle;
		public int hOwner;
		public int x;
		public int y;
		public int cx;
		public int cy;
		public uint style;
		public int lParam;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagWINDOWPLACEMENT
	{
		/// <summary>
		/// Set length to Marshal.SizeOf of this struct before GetWindowPlacement or
		/// SetWindowPlacement; Windows checks it before using the rest.
		/// </summary>
		public uint length;
		public uint flags;
		public uint showCmd;
		public TPoint ptMinPosition;
		public TPoint ptMaxPosition;
		public TRect rcNormalPosition;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagWINDOWPOS
	{
		public uint hwnd;
		public uint hwndInsertAfter;
		public int x;
		public int y;
		public int cx;
		public int cy;
		public uint flags;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagNCCALCSIZE_PARAMS
	{
		/// <summary>
		/// rgrc0 comes first, so a pointer to this struct is also a pointer to one TRect;
		/// TToolWindow.WMNCCalcSize relies on that when it reads lParam as a TRect whatever wParam
		/// says.
		/// </summary>
		public TRect rgrc0;
		public TRect rgrc1;
		public TRect rgrc2;
		/// <summary>
		/// lppos holds the address of a tagWINDOWPOS as an int; turn it into an IntPtr and read it
		/// with Marshal.PtrToStructure.
		/// </summary>
		public int lppos;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagMINMAXINFO
	{
		public TPoint ptReserved;
		public TPoint ptMaxSize;
		public TPoint ptMaxPosition;
		public TPoint ptMinTrackSize;
		public TPoint ptMaxTrackSize;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagPAINTSTRUCT
	{
		public uint hdc;
		/// <summary>
		/// LongBool keeps the native four-byte BOOL width, so rcPaint and the later fields stay at
		/// their native offsets.
		/// </summary>
		public LongBool fErase;
		public TRect rcPaint;
		public LongBool fRestore;
		public LongBool fIncUpdate;
		/// <summary>
		/// The native struct holds these 32 bytes inline; ByValArray copies exactly SizeConst
		/// elements in and out.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		public byte[] rgbReserved;

		public void __Initialize__()
		{
			// A default struct has no array, so call __Initialize__ before handing the struct to
			// native code; it gives rgbReserved exactly the 32 elements the layout declares.
			rgbReserved = new byte[32];
		}
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagSCROLLINFO
	{
		/// <summary>
		/// Set cbSize to the struct's size; fMask then chooses which of the fields below are read
		/// or filled.
		/// </summary>
		public uint cbSize;
		public uint fMask;
		public int nMin;
		public int nMax;
		public uint nPage;
		public int nPos;
		public int nTrackPos;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagNONCLIENTMETRICS
	{
		/// <summary>
		/// The five tagLOGFONT fields each hold a face name of 32 characters whose byte width
		/// follows CharSet.Auto, so take cbSize from Marshal.SizeOf of this struct rather than from
		/// a fixed number.
		/// </summary>
		public uint cbSize;
		public int iBorderWidth;
		public int iScrollWidth;
		public int iScrollHeight;
		public int iCaptionWidth;
		public int iCaptionHeight;
		/// <summary>
		/// The LOGFONT is embedded inline, not as a pointer, so the whole font description is
		/// copied with the struct.
		/// </summary>
		public tagLOGFONT lfCaptionFont;
		public int iSmCaptionWidth;
		public int iSmCaptionHeight;
		public tagLOGFONT lfSmCaptionFont;
		public int iMenuWidth;
		public int iMenuHeight;
		public tagLOGFONT lfMenuFont;
		public tagLOGFONT lfStatusFont;
		public tagLOGFONT lfMessageFont;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagANIMATIONINFO
	{
		public uint cbSize;
		public int iMinAnimate;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagTRACKMOUSEEVENT
	{
		/// <summary>
		/// cbSize must hold this struct's size before TrackMouseEvent reads it; dwFlags chooses
		/// which kind of tracking to start or cancel.
		/// </summary>
		public uint cbSize;
		public uint dwFlags;
		public uint hwndTrack;
		public uint dwHoverTime;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagACCEL
	{
		/// <summary>
		/// Sequential layout puts one byte of padding after fVirt so key starts at offset 2 and cmd
		/// at 4, for a six-byte struct like the native ACCEL.
		/// </summary>
		public byte fVirt;
		public ushort key;
		public ushort cmd;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagHELPINFO
	{
		public uint cbSize;
		public int iContextType;
		public int iCtrlId;
		public int hItemHandle;
		public int dwContextId;
		public TPoint MousePos;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagNMHDR
	{
		/// <summary>
		/// Every WM_NOTIFY block begins with this header: read it from lParam first, then use code
		/// to choose the larger struct to read from the same address.
		/// </summary>
		public uint hwndFrom;
		public int idFrom;
		public int code;
	}

	// ---- user32: menus and owner-drawn controls ----

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagMENUITEMINFO
	{
		/// <summary>
		/// cbSize must be set to this struct's size, and fMask chooses which members
		/// GetMenuItemInfo or SetMenuItemInfo read or fill.
		/// </summary>
		public uint cbSize;
		public uint fMask;
		public uint fType;
		public uint fState;
		public uint wID;
		public uint hSubMenu;
		public uint hbmpChecked;
		public uint hbmpUnchecked;
		public int dwItemData;
		/// <summary>
		/// dwTypeData is a raw pointer, so the caller allocates the text buffer, sets cch to its
		/// length in characters, and frees it after the call.
		/// </summary>
		public IntPtr dwTypeData;
		public uint cch;
		public uint hbmpItem;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagMEASUREITEMSTRUCT
	{
		public uint CtlType;
		public uint CtlID;
		public uint itemID;
		public uint itemWidth;
		public uint itemHeight;
		/// <summary>
		/// itemData carries the value the application stored with the item, passed through
		/// unchanged.
		/// </summary>
		public int itemData;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagDRAWITEMSTRUCT
	{
		public uint CtlType;
		public uint CtlID;
		public uint itemID;
		public uint itemAction;
		public uint itemState;
		public uint hwndItem;
		public uint hDC;
		public TRect rcItem;
		public int itemData;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagDELETEITEMSTRUCT
	{
		public uint CtlType;
		public uint CtlID;
		public uint itemID;
		public uint hwndItem;
		public int itemData;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagCOMPAREITEMSTRUCT
	{
		public uint CtlType;
		public uint CtlID;
		public uint hwndItem;
		public uint itemID1;
		public int itemData1;
		public uint itemID2;
		public int itemData2;
		public uint dwLocaleId;
	}

	// ---- gdi32: fonts, pens, brushes ----

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagLOGFONT
	{
		public int lfHeight;
		public int lfWidth;
		public int lfEscapement;
		public int lfOrientation;
		public int lfWeight;
		public byte lfItalic;
		public byte lfUnderline;
		public byte lfStrikeOut;
		public byte lfCharSet;
		public byte lfOutPrecision;
		public byte lfClipPrecision;
		public byte lfQuality;
		public byte lfPitchAndFamily;
		/// <summary>
		/// ByValTStr stores the face name inline in 32 characters, the terminating null included,
		/// so at most 31 characters fit.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string lfFaceName;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagTEXTMETRIC
	{
		public int tmHeight;
		public int tmAscent;
		public int tmDescent;
		public int tmInternalLeading;
		public int tmExternalLeading;
		public int tmAveCharWidth;
		public int tmMaxCharWidth;
		public int tmWeight;
		public int tmOverhang;
		public int tmDigitizedAspectX;
		public int tmDigitizedAspectY;
		/// <summary>
		/// These char fields follow CharSet.Auto, so their width matches the W or A TEXTMETRIC
		/// chosen by the same setting.
		/// </summary>
		public char tmFirstChar;
		public char tmLastChar;
		public char tmDefaultChar;
		public char tmBreakChar;
		public byte tmItalic;
		public byte tmUnderlined;
		public byte tmStruckOut;
		public byte tmPitchAndFamily;
		public byte tmCharSet;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagLOGBRUSH
	{
		public uint lbStyle;
		public uint lbColor;
		public uint lbHatch;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagLOGPEN
	{
		public uint lopnStyle;
		/// <summary>
		/// Only lopnWidth.X carries the pen width; Y is not used by GDI.
		/// </summary>
		public TPoint lopnWidth;
		public uint lopnColor;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagEXTLOGPEN
	{
		public uint elpPenStyle;
		public uint elpWidth;
		public uint elpBrushStyle;
		public uint elpColor;
		public int elpHatch;
		public uint elpNumEntries;
		/// <summary>
		/// The native style array runs on past this struct; elpNumEntries counts its entries, and
		/// only the first is held here.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
		public uint[] elpStyleEntry;

		public void __Initialize__()
		{
			// Gives elpStyleEntry the single element its SizeConst declares before the struct is
			// passed to native code.
			elpStyleEntry = new uint[1];
		}

		public void FixupAfterMarshal()
		{
			// Nothing to mend: Marshal.PtrToStructure has already made elpStyleEntry a new array of its
			// SizeConst length, and the style entries past the first are not read by the code.
		}
	}

	// ---- gdi32: bitmaps and metafiles ----

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagBITMAP
	{
		public int bmType;
		public int bmWidth;
		public int bmHeight;
		public int bmWidthBytes;
		public ushort bmPlanes;
		public ushort bmBitsPixel;
		/// <summary>
		/// bmBits is a pointer, so marshalling the struct copies only the address and never the
		/// pixel memory.
		/// </summary>
		public IntPtr bmBits;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagBITMAPINFOHEADER
	{
		/// <summary>
		/// Set biSize to Marshal.SizeOf of this struct: 4+4+4+2+2+4+4+4+4+4+4 = 40 bytes.
		/// </summary>
		public uint biSize;
		public int biWidth;
		/// <summary>
		/// A positive biHeight describes a bottom-up bitmap; a negative one describes a top-down
		/// bitmap of the same height.
		/// </summary>
		public int biHeight;
		public ushort biPlanes;
		public ushort biBitCount;
		public uint biCompression;
		public uint biSizeImage;
		public int biXPelsPerMeter;
		public int biYPelsPerMeter;
		public uint biClrUsed;
		public uint biClrImportant;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagRGBQUAD
	{
		/// <summary>
		/// The fields run blue, green, red, reserved, the byte order RGBQUAD has in memory.
		/// </summary>
		public byte rgbBlue;
		public byte rgbGreen;
		public byte rgbRed;
		public byte rgbReserved;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagBITMAPINFO
	{
		public tagBITMAPINFOHEADER bmiHeader;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
		public tagRGBQUAD[] bmiColors;

		public void __Initialize__()
		{
			// Gives bmiColors its one declared element before the struct goes to native code.
			bmiColors = new tagRGBQUAD[1];
		}

		public void FixupAfterMarshal()
		{
			// Nothing to mend: Marshal.PtrToStructure has already made bmiColors a new array of its
			// SizeConst length; the colour table past it is reached through the pointer, not this field.
		}
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagDIBSECTION
	{
		public tagBITMAP dsBm;
		public tagBITMAPINFOHEADER dsBmih;
		/// <summary>
		/// These three values are the colour masks GDI fills when the section uses bit fields.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
		public uint[] dsBitfields;
		public uint dshSection;
		public uint dsOffset;

		public void __Initialize__()
		{
			// Gives dsBitfields its three declared elements before the struct is marshalled.
			dsBitfields = new uint[3];
		}

		// Delphi for .NET's copy of a record that holds a static array: the code calls it on a copy just
		// made by value (a local or a value parameter), which must not share dsBitfields with the original.
		public void CloneArrays()
		{
			// A null array gets a fresh one of its three declared elements, so the copy always
			// owns an array; after Clone, writing dsBitfields[0] on the copy leaves the original's
			// unchanged.
			if (dsBitfields != null)
				dsBitfields = (uint[])dsBitfields.Clone();
			else
				dsBitfields = new uint[3];
		}
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagMETAFILEPICT
	{
		/// <summary>
		/// mm is the mapping mode in which xExt and yExt are read.
		/// </summary>
		public int mm;
		public int xExt;
		public int yExt;
		public uint hMF;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagENHMETAHEADER
	{
		public uint iType;
		/// <summary>
		/// nSize is the byte size of this header record and nBytes the size of the whole metafile;
		/// nDescription and offDescription locate the optional description text inside it.
		/// </summary>
		public uint nSize;
		public TRect rclBounds;
		public TRect rclFrame;
		public uint dSignature;
		public uint nVersion;
		public uint nBytes;
		public uint nRecords;
		public ushort nHandles;
		public ushort sReserved;
		public uint nDescription;
		public uint offDescription;
		public uint nPalEntries;
		public TSize szlDevice;
		public TSize szlMillimeters;
		public uint cbPixelFormat;
		public uint offPixelFormat;
		public LongBool bOpenGL;
		public TSize szlMicrometers;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _TRIVERTEX
	{
		public int x;
		public int y;
		/// <summary>
		/// GradientFill reads 16 bits per colour channel; a byte value b goes in as b shifted left
		/// by 8, so 255 becomes 0xFF00.
		/// </summary>
		public ushort Red;
		public ushort Green;
		public ushort Blue;
		public ushort Alpha;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _GRADIENT_RECT
	{
		/// <summary>
		/// Both fields are indexes into the _TRIVERTEX array passed with this rectangle.
		/// </summary>
		public uint UpperLeft;
		public uint LowerRight;
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TMaxLogPalette
	{
		/// <summary>
		/// With room for 256 entries inline, any palette up to that size fits; palNumEntries says
		/// how many are in use.
		/// </summary>
		public ushort palVersion;
		public ushort palNumEntries;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public uint[] palPalEntry;

		public void __Initialize__()
		{
			// Gives palPalEntry its 256 declared entries before the struct is marshalled.
			palPalEntry = new uint[256];
		}
	}

	// ---- printing ----

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _devicemode
	{
		/// <summary>
		/// The device name is stored inline in 32 characters, the terminator included.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string dmDeviceName;
		public ushort dmSpecVersion;
		public ushort dmDriverVersion;
		public ushort dmSize;
		/// <summary>
		/// dmSize is this struct's size and dmDriverExtra counts the driver's private bytes that
		/// follow it natively, which this struct does not hold.
		/// </summary>
		public ushort dmDriverExtra;
		/// <summary>
		/// Bits in dmFields say which of the following members carry values.
		/// </summary>
		public uint dmFields;
		public short dmOrientation;
		public short dmPaperSize;
		public short dmPaperLength;
		public short dmPaperWidth;
		public short dmScale;
		public short dmCopies;
		public short dmDefaultSource;
		public short dmPrintQuality;
		public short dmColor;
		public short dmDuplex;
		public short dmYResolution;
		public short dmTTOption;
		public short dmCollate;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string dmFormName;
		public ushort dmLogPixels;
		public uint dmBitsPerPel;
		public uint dmPelsWidth;
		public uint dmPelsHeight;
		public uint dmDisplayFlags;
		public uint dmDisplayFrequency;
		public uint dmICMMethod;
		public uint dmICMIntent;
		public uint dmMediaType;
		public uint dmDitherType;
		public uint dmReserved1;
		public uint dmReserved2;
		public uint dmPanningWidth;
		public uint dmPanningHeight;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _DOCINFO
	{
		/// <summary>
		/// cbSize must hold this struct's size before StartDoc reads it.
		/// </summary>
		public int cbSize;
		public string lpszDocName;
		/// <summary>
		/// A null lpszOutput sends the job to the printer's own port.
		/// </summary>
		public string lpszOutput;
		public string lpszDatatype;
		public uint fwType;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _PRINTER_INFO_4
	{
		/// <summary>
		/// These ints are addresses of strings inside the buffer EnumPrinters fills; read them with
		/// Marshal.PtrToStringAuto on (IntPtr) while that buffer is still allocated.
		/// </summary>
		public int pPrinterName;
		public int pServerName;
		public uint Attributes;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _PRINTER_INFO_5
	{
		public int pPrinterName;
		public int pPortName;
		public uint Attributes;
		public uint DeviceNotSelectedTimeout;
		public uint TransmissionRetryTimeout;
	}

	// ---- kernel32 (console) ----

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _SMALL_RECT
	{
		public short Left;
		public short Top;
		public short Right;
		public short Bottom;
	}

}
