/*
 * Provides edge-style lookup tables and type declarations for tool windows. The static constructor
 * fills the tables, runs the class constructors of the units this one depends on, and then calls
 * InitializeToolWin.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi.Units;
namespace Borland.Vcl.Units
{
	/// <summary>
	/// ToolWin.pas
	/// </summary>
	public sealed class ToolWin
	{
		internal static readonly int[] InnerStyles;
		internal static readonly int[] OuterStyles;
		internal static readonly int[] Ctl3DStyles;
		
		static ToolWin()
		{
			// Index 0 selects no edge bits, and indexes 1 and 2 select the raised and sunken
			// variants, with the inner and outer flags kept in parallel tables.
			InnerStyles = new int[]{0, Windows.BDR_RAISEDINNER, Windows.BDR_SUNKENINNER};
			OuterStyles = new int[]{0, Windows.BDR_RAISEDOUTER, Windows.BDR_SUNKENOUTER};
			// Index 0 gives BF_MONO and index 1 adds no flag.
			Ctl3DStyles = new int[]{Windows.BF_MONO, 0};
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Types).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			InitializeToolWin();
		}
		
		public static void InitializeToolWin()
		{
		}
		
		private sealed class ToolWinTypeHolder
		{
			private TEdgeBorder TEdgeBorder;
			private TEdgeBorders TEdgeBorders;
			private TEdgeStyle TEdgeStyle;
			private TSizingOrientation TSizingOrientation;
		}
	}
}
