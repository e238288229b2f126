/*
 * Initializes the spin unit. Its static constructor forces the class constructors of the listed
 * units, Buttons among them, to run in a fixed order, then calls InitializeSpin, which is empty.
 * The class keeps no other state, and SpinTypeReferences only holds private fields of two
 * spin-related types that nothing reads.
 */
namespace Borland.Vcl.Units {
	using Borland.Vcl;
	
	public sealed class Spin {
		static Spin()
		{
			// Dependencies 
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
			// Running Buttons here fills its name, modal-result and glyph tables before this
			// constructor returns.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Themes).TypeHandle);
		
			InitializeSpin();
		}
		
		#region Codigo original de Delphi


		#endregion
        public static void InitializeSpin() {
        }
        /// <summary>
        /// Private fields tying TNumGlyphs and TTimeBtnState to this class.
        /// </summary>
        private sealed class SpinTypeReferences {
            private Borland.Vcl.TNumGlyphs TNumGlyphs;
            private Borland.Vcl.TTimeBtnState TTimeBtnState;
        }
	}
}
