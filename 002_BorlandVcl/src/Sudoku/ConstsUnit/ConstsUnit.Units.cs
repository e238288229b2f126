using Borland.Delphi;
using Borland.Delphi.Units;

namespace ConstsUnit.Units {
	// The unit of the custom difficulty's techniques (TCustomItems) and their set (TCustomDifficulty).
	public sealed class ConstsUnit {
		/// <summary>
		/// The System unit is initialized before this unit's own initialization runs.
		/// </summary>
		static ConstsUnit()
		{
			// Dependencies 
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
		
			InitializeConsts();
		}
		
		public static void InitializeConsts() {
		}
	}
}
