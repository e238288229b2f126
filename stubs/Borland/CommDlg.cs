// Replaces the Delphi for .NET runtime unit CommDlg (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. Only the members that the first commit uses.
using System;
using System.Runtime.InteropServices;
using System.Security;
using Borland.Delphi;

namespace Borland.Vcl
{
	public delegate uint TFNCommDlgHook([HWND] uint Wnd, uint Msg, int WParam, int LParam);

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagOFN
	{
		public uint lStructSize;
		public uint hWndOwner;
		public int hInstance;
		public string lpstrFilter;
		public IntPtr lpstrCustomFilter;
		public uint nMaxCustFilter;
		public uint nFilterIndex;
		public IntPtr lpstrFile;
		public uint nMaxFile;
		public IntPtr lpstrFileTitle;
		public uint nMaxFileTitle;
		public string lpstrInitialDir;
		public string lpstrTitle;
		public uint Flags;
		public ushort nFileOffset;
		public ushort nFileExtension;
		public string lpstrDefExt;
		public int lCustData;
		public TFNCommDlgHook lpfnHook;
		public string lpTemplateName;
		public int pvReserved;
		public uint dwReserved;
		public uint FlagsEx;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _OFNOTIFY
	{
		public tagNMHDR hdr;
		public IntPtr lpOFN;
		public IntPtr pszFile;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _OFNOTIFYEX
	{
		public tagNMHDR hdr;
		public IntPtr lpOFN;
		public IntPtr psf;
		public IntPtr pidl;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagCHOOSECOLOR
	{
		public uint lStructSize;
		public uint hWndOwner;
		public uint hInstance;
		public uint rgbResult;
		public IntPtr lpCustColors;
		public uint Flags;
		public int lCustData;
		public TFNCommDlgHook lpfnHook;
		public string lpTemplateName;
	}

	// commdlg.h packs its structures to 1 byte on 32-bit Windows; PRINTDLG is the only one where this
	// matters (no gap after nCopies), and PrintDlg rejects a lStructSize other than 66.
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
	public struct tagPD
	{
		public uint lStructSize;
		public uint hWndOwner;
		public int hDevMode;
		public int hDevNames;
		public uint hDC;
		public uint Flags;
		public ushort nFromPage;
		public ushort nToPage;
		public ushort nMinPage;
		public ushort nMaxPage;
		public ushort nCopies;
		public int hInstance;
		public int lCustData;
		public TFNCommDlgHook lpfnPrintHook;
		public TFNCommDlgHook lpfnSetupHook;
		public string lpPrintTemplateName;
		public string lpSetupTemplateName;
		public int hPrintTemplate;
		public int hSetupTemplate;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagDEVNAMES
	{
		public ushort wDriverOffset;
		public ushort wDeviceOffset;
		public ushort wOutputOffset;
		public ushort wDefault;
	}
}

namespace Borland.Vcl.Units
{
	// The dialog functions take their structure as a pointer: the dialog classes marshal it themselves.
	public static class CommDlg
	{
		public const uint CC_ENABLETEMPLATE = 0x00000020;

		[DllImport("comdlg32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		public extern static LongBool GetOpenFileName(IntPtr lpofn);

		[DllImport("comdlg32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		public extern static LongBool GetSaveFileName(IntPtr lpofn);

		[DllImport("comdlg32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		public extern static LongBool ChooseColor(IntPtr lpcc);

		[DllImport("comdlg32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		public extern static LongBool PrintDlg(IntPtr lppd);
	}
}
