/*
 * Declares winspool.drv printer functions as P/Invoke imports, with printer handles carried as
 * int. OpenPrinter yields a handle that DocumentProperties reads and ClosePrinter later releases.
 * EnumPrinters lists printers into a buffer the caller supplies. The static constructor
 * initializes the System, Windows and Types units before the empty InitializeWinSpool hook.
 */
namespace Borland.Vcl.Units
{
  /// <summary>
  /// <para>
  /// (Summary) Delphi Unit WinSpool for Win32
  /// </para>
  /// </summary>
  internal sealed class WinSpool
  {
      [System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint = "ClosePrinter", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
      internal static extern Borland.Delphi.LongBool ClosePrinter(int hPrinter);

      /// <summary>
      /// Both DEVMODE arguments are raw pointers, so the caller owns the buffers. With fMode 0, the
      /// call returns the buffer size needed instead of filling a buffer.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint = "DocumentProperties", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
      internal static extern int DocumentProperties([Borland.Vcl.HWND()]
                uint hWnd, int hPrinter, string pDeviceName, System.IntPtr
                pDevModeOutput, System.IntPtr pDevModeInput, uint fMode);

      /// <summary>
      /// Writes at most cbBuf bytes of records for the given Level and reports the required size in
      /// pcbNeeded. Callers usually call once with a zero buffer, allocate pcbNeeded bytes, call
      /// again, and then read pcReturned records.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint = "EnumPrinters", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
      internal static extern Borland.Delphi.LongBool EnumPrinters(uint Flags,
                System.IntPtr Name, uint Level, System.IntPtr pPrinterEnum,
                uint cbBuf, out uint pcbNeeded, out uint pcReturned);

      /// <summary>
      /// A nonzero LongBool means phPrinter holds an open handle, which must later go to
      /// ClosePrinter.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("winspool.drv", EntryPoint = "OpenPrinter", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
      internal static extern Borland.Delphi.LongBool OpenPrinter(string pPrinterName, out int phPrinter, System.IntPtr pDefault);

      private sealed class PrinterInfoHolder
      {
          private Borland.Vcl._PRINTER_INFO_4 TPrinterInfo4;
          private Borland.Vcl._PRINTER_INFO_4 PRINTER_INFO_4;
          private Borland.Vcl._PRINTER_INFO_5 TPrinterInfo5;
          private Borland.Vcl._PRINTER_INFO_5 PRINTER_INFO_5;
      }

      static WinSpool()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
          InitializeWinSpool();
      }

      internal static void InitializeWinSpool()
      {
      }
  }
}
