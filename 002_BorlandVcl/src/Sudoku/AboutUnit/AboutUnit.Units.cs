/*
 * Holds the about form in the static frmAbout field and, the first time the class is used,
 * initialises the units it depends on before running InitializeAbout, whose body is empty.
 */
using Borland.Delphi;
using Borland.Delphi.Units;

namespace AboutUnit.Units {
	
	public sealed class AboutUnit {
		public static global::AboutUnit.TfrmAbout frmAbout;

		/// <summary>
		/// RunClassConstructor runs each type's static constructor at most once per application
		/// domain, so these calls fix the order of unit initialisation, from System through
		/// ExtCtrls, before anything here runs.
		/// </summary>
		static AboutUnit()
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
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
		
			// Called last, so it runs only after every listed unit has been initialised.
			InitializeAbout();
		}
		
		#region Codigo original de Delphi

		#endregion
		public static void InitializeAbout() {
		}
	}
}
