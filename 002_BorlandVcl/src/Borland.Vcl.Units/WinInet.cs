namespace Borland.Vcl.Units
{
  /// <summary>
  /// <para>
  /// (Summary) Delphi Unit WinInet for Win32
  /// </para>
  /// </summary>
  internal sealed class WinInet
  {
      /// <summary>
      /// Makes System and Windows initialize before InitializeWinInet; each class constructor runs
      /// at most once.
      /// </summary>
      static WinInet()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
          InitializeWinInet();
      }

      internal static void InitializeWinInet()
      {
      }
  }
}
