/*
 * Initializes the version information unit. The static constructor runs the System, Windows,
 * TypInfo and SysUtils class constructors in that order, then calls the empty
 * InitializeVersionInfo. VersionInfoTypeReferences only holds a private TVersionInfo field that
 * nothing reads.
 */
using Borland.Delphi;
using Borland.Vcl.Units;
using Borland.Vcl;


namespace GetVersionInfoUnit.Units {
	
	public sealed class GetVersionInfoUnit {
		static GetVersionInfoUnit()
		{
			// Dependencies 
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
		
			InitializeVersionInfo();
		}
		
		#region Codigo original de Delphi

		#endregion
		public static void InitializeVersionInfo() {
		}
        private sealed class VersionInfoTypeReferences {
            private TVersionInfo TVersionInfo;
        }
	}
}
