using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Delphi;
using StringConstsUnit.Units;
using MainUnit.Units;

namespace DailySudokuCopyrightUnit.Units {
	public sealed class DailySudokuCopyrightUnit {
		/// <summary>
		/// Static, so the whole program shares this one form reference.
		/// </summary>
		public static global::DailySudokuCopyrightUnit.TfrmDailySudoku frmDailySudoku;

		static DailySudokuCopyrightUnit()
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
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ShellAPI).TypeHandle);
			// The two application units are initialized after all the platform units above;
			// RunClassConstructor skips any type already initialized.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StringConstsUnit.Units.StringConstsUnit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainUnit.Units.MainUnit).TypeHandle);
		
			InitializeCopyright();
		}
		
		#region Codigo original de Delphi

		#endregion
		/// <summary>
		/// Empty; it is the last step of the static constructor.
		/// </summary>
		public static void InitializeCopyright() {
		}
	}
}
