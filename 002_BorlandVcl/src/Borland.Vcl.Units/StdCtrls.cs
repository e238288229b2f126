/*
 * Holds unit-level data and helpers for the standard controls. These are a two-entry BorderStyles
 * table, a direct import of the user32 SendMessage call, and HasPopup, which walks a control's
 * parent chain. The static constructor fills the table first. It then forces the class
 * constructors of the units this one depends on, in a fixed order, and ends by calling the empty
 * RunStaticInitializers hook.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Borland.Vcl.Units
{
	public sealed class StdCtrls /* : unit */
	{
		#region Variables
		// variables
		internal static readonly uint[] BorderStyles;
		#endregion
		#region Types
		private sealed class UnitTypeReferences
		{
			private TTextLayout TTextLayout;
			private TEllipsisPosition TEllipsisPosition;
			private TEditCharCase TEditCharCase;
			private TScrollStyle TScrollStyle;
			private TOwnerDrawState TOwnerDrawState;
			private TCustomComboBoxStrings TCustomComboBoxStrings;
			private TComboChildren TComboChildren;
			private TComboBoxStyle TComboBoxStyle;
			private TButtonActionLink TButtonActionLink;
			private TCheckBoxState TCheckBoxState;
			private TSelection TSelection;
		}
		#endregion
		#region Imports
		/// <summary>
		/// CharSet.Auto lets the runtime choose the ANSI or Unicode entry point.
		/// SuppressUnmanagedCodeSecurity skips the runtime permission stack walk on each call. The
		/// handle is passed as a uint marked with HWND.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern int SendMessage([HWND] uint hWnd, uint Msg, int wParam, int lParam);
		#endregion
		#region Static Methods
		/// <summary>
		/// Checks the control itself first, then each ancestor through Parent. It returns true at
		/// the first one with a PopupMenu. It returns false if it reaches the top of the chain
		/// without finding one, and also when Control is null.
		/// </summary>
		internal static bool HasPopup(TControl Control)
		{
			bool Result;
			Result = false;
			while (Control != null)
			{
				if (Control.PopupMenu != null)
				{
					Result = true;
					break;
				}
				Control = Control.Parent;
			}
			return Result;
		}

		public static void RunStaticInitializers()
		{
		}
		#endregion
		#region Initialization

		/// <summary>
		/// BorderStyles is assigned before any other unit's class constructor runs.
		/// RunClassConstructor runs each type's class constructor at most once, so units that are
		/// already initialized are not initialized again.
		/// </summary>
		static StdCtrls()
		{
			// initializing variables
			BorderStyles = new uint[] { 0u, 8388608u };
			// Initialization of imported units
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Menus).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Themes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(RTLConsts).TypeHandle);
			RunStaticInitializers();
		}
		#endregion
	}
}
