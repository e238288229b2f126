// Replaces the Delphi for .NET runtime unit ShellAPI (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. Only the members that the first commit uses.
using System;
using System.Runtime.InteropServices;
using System.Security;
using Borland.Delphi;

namespace Borland.Vcl
{
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct _NOTIFYICONDATA
	{
		public uint cbSize;
		public uint Wnd;
		public uint uID;
		public uint uFlags;
		public uint uCallbackMessage;
		public uint hIcon;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
		public string szTip;
		public uint dwState;
		public uint dwStateMask;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
		public string szInfo;
		public uint uTimeout;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string szInfoTitle;
		public uint dwInfoFlags;
	}
}

namespace Borland.Vcl.Units
{
	public static class ShellAPI
	{
		public const int NIM_ADD = 0x00000000;
		public const int NIM_MODIFY = 0x00000001;
		public const int NIM_DELETE = 0x00000002;

		public const uint NIF_MESSAGE = 0x00000001;
		public const uint NIF_ICON = 0x00000002;
		public const uint NIF_TIP = 0x00000004;
		public const uint NIF_INFO = 0x00000010;

		[DllImport("shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: HINST()]
		public extern static int ShellExecute([HWND] uint hWnd, string Operation, string FileName, string Parameters, string Directory, int ShowCmd);

		[DllImport("shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		public extern static LongBool Shell_NotifyIcon(uint dwMessage, ref _NOTIFYICONDATA lpData);
	}
}
