using Borland.Delphi;
using Borland.Delphi.Units;

namespace TypesUnit.Units {
	// The unit of the game's shared types (TSaveType, TGameMode, TNetGameType, TDifficulty).
	public sealed class TypesUnit {
		/// <summary>
		/// Runs the System unit's class constructor first, so that unit initializes before this
		/// one.
		/// </summary>
		static TypesUnit()
		{
			// Dependencies 
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
		
			InitializeTypes();
		}
		
		public static void InitializeTypes() {
		}
	}
}
