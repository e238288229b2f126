/*
 * Initializes the game preferences unit: its static constructor runs the System and Graphics class
 * constructors, then the empty InitializeGamePrefs.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace GamePrefsUnit.Units {
	public sealed class GamePrefsUnit {
		static GamePrefsUnit()
		{
			// Dependencies 
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
	
			InitializeGamePrefs();
		}
		
		#region Codigo original de Delphi

		#endregion
		public static void InitializeGamePrefs() {
		}

        /// <summary>
        /// Private fields tying TGuiSystem and TGamePrefs to this class; nothing reads them.
        /// </summary>
        private sealed class PrefsTypeReferences {
			private TGuiSystem TGuiSystem;
			private TGamePrefs TGamePrefs;
		}
	}
}
