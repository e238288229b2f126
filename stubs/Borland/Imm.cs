// Replaces the Delphi for .NET runtime unit Imm (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. Only the members that the first commit uses.
using System;
using System.Runtime.InteropServices;
using System.Security;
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

namespace Borland.Vcl.Units
{
	// Input contexts (HIMC) are int, like the other 32-bit handles that are not windows.
	public static class Imm
	{
		[DllImport("imm32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		public extern static int ImmGetContext([HWND] uint hWnd);

		[DllImport("imm32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		public extern static LongBool ImmReleaseContext([HWND] uint hWnd, int hImc);

		[DllImport("imm32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		public extern static LongBool ImmSetOpenStatus(int hImc, LongBool fOpen);

		[DllImport("imm32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		public extern static LongBool ImmGetConversionStatus(int hImc, out uint lpfdwConversion, out uint lpfdwSentence);

		[DllImport("imm32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		public extern static LongBool ImmSetConversionStatus(int hImc, uint fdwConversion, uint fdwSentence);

		[DllImport("imm32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		public extern static LongBool ImmIsIME([HKL] uint hKl);

		[DllImport("imm32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		public extern static LongBool ImmNotifyIME(int hImc, uint dwAction, uint dwIndex, uint dwValue);

		[DllImport("imm32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		public extern static LongBool ImmSetCompositionFont(int hImc, ref tagLOGFONT lpLogfont);

		[DllImport("imm32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		public extern static LongBool ImmSetCompositionWindow(int hImc, ref tagCOMPOSITIONFORM lpCompForm);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		public extern static LongBool WINNLSEnableIME([HWND] uint hWnd, LongBool bEnable);
	}
}
