/*
 * An empty struct whose static constructor forces the ComCtrls unit's class constructor to run
 * before the struct is first used.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.Runtime.CompilerServices;
using System.ComponentModel.Design;

namespace Borland.Vcl
{
	[StructLayout(LayoutKind.Auto)]
	[TUnitNameAttribute("Borland.Vcl.ComCtrls")]
	public struct TConversionFormat	{
		static TConversionFormat  ()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.ComCtrls).TypeHandle);
		}
	}
}
