/*
 * Holds the shared reference to the player scores window and runs this unit's start-up code once,
 * when the class is first used.
 */
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Delphi;

namespace PlayerScoresUnit.Units {
	public sealed class PlayerScoresUnit {
		/// <summary>
		/// Not assigned in this class, so as a static field it is null until something sets it.
		/// </summary>
		public static global::PlayerScoresUnit.TfrmPlayerScores frmPlayerScores;

		/// <summary>
		/// Before InitializePlayerScores runs, RunClassConstructor makes each listed runtime and
		/// VCL unit run its static constructor at most once, in the order given.
		/// </summary>
		static PlayerScoresUnit()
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
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
		
			InitializePlayerScores();
		}
		
		#region Codigo original de Delphi

		#endregion
		public static void InitializePlayerScores() {
		}
	}
}
