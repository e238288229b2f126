// Replaces the Delphi for .NET runtime unit MultiMon (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. Only the members that the first commit uses.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagMONITORINFO
	{
		public uint cbSize;
		public TRect rcMonitor;
		public TRect rcWork;
		public uint dwFlags;
	}
}
