/*
 * Declares ole32's CoInitialize, CoInitializeEx and CoUninitialize as P/Invoke imports. The static
 * constructor first forces the System, Messages, Windows and Types units to initialize, then calls
 * the empty InitializeActiveX hook.
 */
namespace Borland.Vcl.Units
{
  /// <summary>
  /// <para>
  /// (Summary) Delphi Unit ActiveX for Win32
  /// </para>
  /// </summary>
  internal sealed class ActiveX
  {
      /// <summary>
      /// Under COM rules, each successful call on a thread needs a matching CoUninitialize on that
      /// same thread, including a call that reports the apartment was already set up.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("ole32.dll", EntryPoint = "CoInitialize", CharSet = System.Runtime.InteropServices.CharSet.Unicode), System.Security.SuppressUnmanagedCodeSecurity]
      [return: Borland.Vcl.HRESULT()]
      internal static extern int CoInitialize(System.IntPtr pvReserved);

      [System.Runtime.InteropServices.DllImport("ole32.dll", EntryPoint = "CoInitializeEx", CharSet = System.Runtime.InteropServices.CharSet.Unicode), System.Security.SuppressUnmanagedCodeSecurity]
      [return: Borland.Vcl.HRESULT()]
      internal static extern int CoInitializeEx(System.IntPtr pvReserved, int
                coInit);

      [System.Runtime.InteropServices.DllImport("ole32.dll", EntryPoint = "CoUninitialize", CharSet = System.Runtime.InteropServices.CharSet.Unicode), System.Security.SuppressUnmanagedCodeSecurity]
      internal static extern void CoUninitialize();

      private sealed class SafeArrayHolder
      {
          private System.IntPtr PSafeArray;
      }

      static ActiveX()
      {
          // RunClassConstructor runs a type's static constructor at most once, so these lines fix
          // the order in which units initialize before InitializeActiveX.
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
          InitializeActiveX();
      }

      internal static void InitializeActiveX()
      {
      }
  }
}
