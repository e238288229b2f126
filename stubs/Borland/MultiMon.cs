// Replaces the Delphi for .NET runtime unit MultiMon (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. Only the members that the first commit uses.
using System;
using System.Runtime.InteropServices;
using System.Security;
using Borland.Delphi;

namespace Borland.Vcl
{
	public delegate LongBool TMonitorEnumProc([HMONITOR] int hm, [HDC] uint dc, ref TRect r, int l);

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagMONITORINFO
	{
		public uint cbSize;
		public TRect rcMonitor;
		public TRect rcWork;
		public uint dwFlags;
	}
}

namespace Borland.Vcl.Units
{
	// Monitor handles (HMONITOR) are int.
	public static class MultiMon
	{
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		public extern static int GetSystemMetrics(int nIndex);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: HMONITOR()]
		public extern static int MonitorFromWindow([HWND] uint hWnd, uint dwFlags);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: HMONITOR()]
		public extern static int MonitorFromPoint(TPoint pt, uint dwFlags);

		[DllImport("user32.dll", EntryPoint = "MonitorFromRect", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: HMONITOR()]
		private extern static int MonitorFromRectRef([In] ref TRect lprc, uint dwFlags);

		// The callers pass the rectangle by value; user32 takes a pointer to it.
		public static int MonitorFromRect(TRect lprc, uint dwFlags)
		{
			return MonitorFromRectRef(ref lprc, dwFlags);
		}

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		public extern static LongBool GetMonitorInfo([HMONITOR] int hMonitor, ref tagMONITORINFO lpmi);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		public extern static LongBool EnumDisplayMonitors([HDC] uint hdc, IntPtr lprcClip, TMonitorEnumProc lpfnEnum, int dwData);
	}
}
