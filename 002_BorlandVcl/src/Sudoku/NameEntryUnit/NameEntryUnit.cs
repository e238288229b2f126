/*
 * Holds the global field for the name-entry form and fixes the unit's start-up order. The static
 * constructor runs the listed platform units' class constructors, then StringConstsUnit and
 * MainUnit, and last the empty InitializeNameEntry. frmEnterName starts null, and nothing in this
 * file assigns it.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using StringConstsUnit.Units;
using MainUnit.Units;


namespace NameEntryUnit.Units {
	public sealed class NameEntryUnit {
		/// <summary>
		/// Static, so every part of the program shares one reference to the form.
		/// </summary>
		public static global::NameEntryUnit.TfrmEnterName frmEnterName;

		static NameEntryUnit()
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
			// The application units come after all platform units; any unit already initialized is
			// skipped, so the order holds only for first-time starts.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StringConstsUnit.Units.StringConstsUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainUnit.Units.MainUnit).TypeHandle);
		
			InitializeNameEntry();
		}
		
		#region Codigo original de Delphi

		#endregion
		/// <summary>
		/// Empty; it runs last in the static constructor.
		/// </summary>
		public static void InitializeNameEntry() {
		}
	}
}
