// Replaces the Delphi for .NET runtime unit Imm (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. Only the members that the first commit uses.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct tagCOMPOSITIONFORM
	{
		public uint dwStyle;
		public TPoint ptCurrentPos;
		public TRect rcArea;
	}
}
