// Replaces the Delphi for .NET runtime unit ShlObj (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. The shell's auto-complete interfaces, which the combo box asks for.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl
{
	[ComImport, Guid("00BB2762-6A77-11D0-A535-00C04FD7D062"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAutoComplete
	{
		void Init([HWND] uint hwndEdit, IEnumString punkACL, IntPtr pwszRegKeyPath, IntPtr pwszQuickComplete);
		void Enable(LongBool fEnable);
	}

	[ComImport, Guid("EAC04BC0-3791-11D2-BB95-0060977B464C"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAutoComplete2 : IAutoComplete
	{
		new void Init([HWND] uint hwndEdit, IEnumString punkACL, IntPtr pwszRegKeyPath, IntPtr pwszQuickComplete);
		new void Enable(LongBool fEnable);
		void SetOptions(uint dwFlag);
	}
}
