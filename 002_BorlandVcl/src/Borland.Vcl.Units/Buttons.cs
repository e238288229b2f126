/*
 * Holds the static tables and shared glyph state for bitmap buttons, filled once when the class is
 * first touched. The static constructor fills the parallel name and modal-result arrays, sizes the
 * glyph array, and resets the cache and counter. It then forces the class constructors of the
 * listed units to run in a fixed order before calling InitializeButtons, which is empty. The
 * nested ButtonTypeReferences class only declares private fields of button-related types, and
 * nothing reads them.
 */
namespace Borland.Vcl.Units {
	using Borland.Vcl;
	
	public sealed partial class Buttons {
		/// <summary>
		/// Indexed in step with BitBtnModalResults and BitBtnGlyphs; all three hold 11 entries, so
		/// a position picks a name, a result and a glyph slot together.
		/// </summary>
		internal static string[] BitBtnResNames;
		/// <summary>
		/// Modal result for each position of BitBtnResNames; BBHELP and BBCLOSE map to mrNone
		/// rather than a result of their own.
		/// </summary>
		internal static TModalResult[] BitBtnModalResults;
		
		/// <summary>
		/// Set to null in the static constructor; nothing in this file assigns it again.
		/// </summary>
		internal static InstanceFactoryHost GlyphCache;
		/// <summary>
		/// Eleven slots to match the two tables above; every slot starts null.
		/// </summary>
		internal static TBitmap[] BitBtnGlyphs;
		
		/// <summary>
		/// Reset to zero in the static constructor and not changed elsewhere in this file.
		/// </summary>
		internal static int ButtonCount;
		
		internal static readonly int[] DownStyles;
		internal static readonly int[] FillStyles;
		
		/// <summary>
		/// RunClassConstructor runs each listed type's static constructor only if it has not run
		/// yet, so the order below holds only for units not already initialized.
		/// </summary>
		static Buttons()
		{
			BitBtnResNames = new string[]{"", "BBOK", "BBCANCEL", "BBHELP", "BBYES", "BBNO", "BBCLOSE", "BBABORT", "BBRETRY", "BBIGNORE", "BBALL"};
			BitBtnModalResults = new TModalResult[]{TModalResult.mrNone, TModalResult.mrOk, TModalResult.mrCancel, TModalResult.mrNone, TModalResult.mrYes, TModalResult.mrNo, TModalResult.mrNone, TModalResult.mrAbort, TModalResult.mrRetry, TModalResult.mrIgnore, TModalResult.mrAll};
			BitBtnGlyphs = new TBitmap[11];
			
			GlyphCache = null;
			
			ButtonCount = 0;

			DownStyles = new int[]{4, 2};
			FillStyles = new int[]{2048, 0};

			// Dependencies 
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
			
			
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Themes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
		
			// Empty, so the constructor's work ends with the dependency list.
			InitializeButtons();
		}
		
		#region Codigo original de Delphi
		#endregion

        public static void InitializeButtons() {
        }
        /// <summary>
        /// Private fields that tie the button types to this class; nothing reads them.
        /// </summary>
        private sealed class ButtonTypeReferences
        {
            private Borland.Vcl.TButtonLayout TButtonLayout;
            private Borland.Vcl.TButtonState TButtonState;
            private Borland.Vcl.TNumGlyphs TNumGlyphs;
            private Borland.Vcl.TSpeedButtonActionLink TSpeedButtonActionLink;
        }
	}
}
