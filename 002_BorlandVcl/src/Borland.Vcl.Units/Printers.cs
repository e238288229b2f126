/*
 * Keeps one lazily created TPrinter that all callers share, plus an abort callback for the
 * printing layer. The callback pumps pending messages and reports whether FPrinter has been
 * aborted. FetchStr is a helper that splits a comma-separated string using 1-based positions. The
 * static constructor builds the callback delegate and runs the class constructors of the units
 * this one depends on.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Borland.Vcl.Units
{
	public sealed class Printers /* : unit */
	{
		#region Variables
		// variables
		internal static TPrinter FPrinter;
		/// <summary>
		/// Stored in a static field so the delegate stays reachable for as long as native code may
		/// still call it.
		/// </summary>
		internal static TFNAbortProc AbortProcDelegate;
		#endregion
		#region Types
		private sealed class PrinterTypeReferences
		{
			private EPrinter EPrinter;
			private TPrinterState TPrinterState;
			private TPrinterOrientation TPrinterOrientation;
			private TPrinterCapability TPrinterCapability;
			private TPrinterCapabilities TPrinterCapabilities;
			private TPrinter TPrinter;
		}
		#endregion
		#region Static Methods
		/// <summary>
		/// Skips leading spaces from CurPos, returns the text up to the next comma in OutStr, and
		/// returns the position just past that comma. For example, "a, b" from 1 gives "a" and
		/// returns 3, and from 3 gives "b" and returns 6. A position outside 1..Length, or a null
		/// Str, returns 0 and leaves OutStr null.
		/// </summary>
		internal static int FetchStr(string Str, int CurPos, out string OutStr)
		{
			int Result;
			int StrLen;
			OutStr = null;
			StrLen = (Str == null) ? 0 : Str.Length;
			Result = 0;
			if (CurPos > 0 && CurPos <= StrLen)
			{
				while (CurPos <= StrLen && Str[CurPos - 1] == ' ')
				{
					CurPos = CurPos + 1;
				}
				Result = CurPos;
				while (Result <= StrLen && Str[Result - 1] != ',')
				{
					Result = Result + 1;
				}
				OutStr = Borland.Delphi.Units.System.Copy(Str, CurPos, Result - CurPos);
				Result = Result + 1;
			}
			return Result;
		}
		
		internal static void RaiseError([In] string Msg)
		{
			throw new EPrinter(Msg);
		}
		
		/// <summary>
		/// Pumps messages first so that user input can set Aborted. It returns -1 (true) to keep
		/// printing and 0 to stop. It reads FPrinter directly, so Printer() must have created the
		/// instance before this runs.
		/// </summary>
		internal static LongBool AbortProc([HDC] uint Prn, int Error)
		{
			LongBool Result;
			Forms.Application.ProcessMessages();
			Result = (LongBool)(-(FPrinter.Aborted == false ? 1 : 0));
			return Result;
		}
		
		public static TPrinter Printer()
		{
			TPrinter Result;
			if (FPrinter == null)
			{
				FPrinter = new TPrinter();
			}
			Result = FPrinter;
			return Result;
		}

		public static void RunPrinterInitializers()
		{
		}
		#endregion
		#region Initialization

		/// <summary>
		/// Creates the abort delegate, then runs the dependent units' class constructors in a fixed
		/// order, and finally calls the empty initializer hook.
		/// </summary>
		static Printers()
		{
			// initializing variables
			AbortProcDelegate = new TFNAbortProc(AbortProc);
			// Initialization of imported units
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(WinSpool).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Consts).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			RunPrinterInitializers();
		}
		#endregion
	}
}
