/*
 * Holds the global field for the preferences form and fixes the unit's start-up order. The static
 * constructor runs the platform units' class constructors, including GamePrefsUnit and Spin, then
 * MainUnit, and last the empty InitializeSetupPrefs. frmPrefs starts null, and nothing in this
 * file assigns it.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using GamePrefsUnit.Units;
using Borland.Delphi.Units;
using MainUnit.Units;

namespace SetupPrefsUnit.Units {
	public sealed class SetupPrefsUnit {
		/// <summary>
		/// One static reference shared by the whole program.
		/// </summary>
		public static global::SetupPrefsUnit.TfrmPrefs frmPrefs;

		static SetupPrefsUnit()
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
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActnList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			// RunClassConstructor does nothing for a type already initialized, so this order holds
			// only for units not yet started.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GamePrefsUnit.Units.GamePrefsUnit).TypeHandle);
			// Spin in turn runs Buttons, so the button tables are filled by the time this line
			// returns.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Spin).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
			// MainUnit is the last dependency started before InitializeSetupPrefs runs.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainUnit.Units.MainUnit).TypeHandle);
		
			InitializeSetupPrefs();
		}
		
		#region Codigo original de Delphi

		#endregion
		public static void InitializeSetupPrefs() {
		}
	}
}
