/*
 * Holds the shared reference to the print window and runs this unit's one-time start-up when the
 * class is first used, after making sure the units it relies on are initialised.
 */
using Borland.Delphi;
using Borland.Delphi.Units;

namespace PrintUnit.Units {
	public sealed class PrintUnit {
		public static global::PrintUnit.TfrmPrint frmPrint;

		/// <summary>
		/// RunClassConstructor runs each listed type's static constructor at most once. Reaching
		/// this class therefore first initialises the runtime, the VCL units (spin controls and
		/// printers included), the string constants and the main unit, in the order given, before
		/// InitializePrint.
		/// </summary>
		static PrintUnit()
		{
			// Dependencies 
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Spin).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Printers).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StringConstsUnit.Units.StringConstsUnit).TypeHandle);
			// MainUnit is a dependency, so its static state exists before anything in this unit
			// can reach the main form.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainUnit.Units.MainUnit).TypeHandle);
		
			InitializePrint();
		}
		
		public static void InitializePrint() {
		}
	}
}
