// The ActiveX unit's IEnumString, which the first commit's ComCtrls.cs uses and no file declares.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
	/// <summary>The COM enumerator of strings, as the shell's auto-complete reads a list through it.</summary>
	[TUnitName("Borland.Vcl.ActiveX")]
	[ComImport, Guid("00000101-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumString
	{
		/// <summary>
		/// With PreserveSig, each method returns its HRESULT as an int instead of throwing, so Next
		/// can report S_FALSE when fewer than celt strings remain.
		/// </summary>
		[PreserveSig]
		int Next(int celt, [Out, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 0)] string[] elt, IntPtr pceltFetched);
		[PreserveSig]
		int Skip(int celt);
		[PreserveSig]
		int Reset();
		[PreserveSig]
		int Clone(out IEnumString enm);
	}
}
