/*
 * Wraps uxtheme.dll visual-style calls behind the static ThemeLibraryAvailable flag. While the
 * flag is off, each wrapper returns a fixed fallback: a negative failure code, zero, or a zero
 * LongBool. Otherwise it forwards its arguments to an underscore-prefixed DllImport of the same
 * export. InitThemeLibrary sets the flag once by probing for the DLL, and ThemeLibraryChecked
 * records that the probe has run. Neither the static constructor nor InitializeUxTheme calls it,
 * so every wrapper takes the fallback path until some caller does. UseThemes combines the flag,
 * IsAppThemed and IsThemeActive into one answer.
 */
namespace Borland.Vcl.Units
{
  /// <summary>
  /// <para>
  /// (Summary) Delphi Unit UxTheme for Win32
  /// </para>
  /// </summary>
  internal sealed class UxTheme
  {
      // Whether uxtheme.dll loads (set by InitThemeLibrary).
      internal static bool ThemeLibraryAvailable;
      // Whether InitThemeLibrary has looked for uxtheme.dll.
      internal static bool ThemeLibraryChecked;

      /// <summary>
      /// Returns the theme handle as an int. While the library is not marked available, it returns
      /// the same negative constant the HRESULT wrappers use and does not touch the DLL, so callers
      /// must read that value as a failed open.
      /// </summary>
      internal static int OpenThemeData([Borland.Vcl.HWND()] uint hwnd, string
                pszClassList)
      {
          int result;
          // The flag check matters because the runtime binds a DllImport on its first call.
          // Calling the import when uxtheme.dll cannot be loaded would throw DllNotFoundException
          // instead of returning a code.
          if (!ThemeLibraryAvailable)
          {
              result = -2147467263;
              return result;
          }

          result = _OpenThemeData(hwnd, pszClassList);
          return result;
      }

      /// <summary>
      /// SetLastError lets callers read the Win32 error through Marshal.GetLastWin32Error right
      /// after a failed call. CharSet.Auto marshals pszClassList as a UTF-16 string on Unicode
      /// Windows, and the same attributes repeat on every import here.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("uxtheme.dll", EntryPoint = "OpenThemeData", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
      internal static extern int _OpenThemeData([Borland.Vcl.HWND()] uint
                hwnd, string pszClassList);

      /// <summary>
      /// Releases a handle from OpenThemeData. With the library unavailable it returns the negative
      /// failure code and leaves the handle untouched.
      /// </summary>
      [return: Borland.Vcl.HRESULT()]
      internal static int CloseThemeData(int hTheme)
      {
          int result;
          if (!ThemeLibraryAvailable)
          {
              result = -2147467263;
              return result;
          }

          result = _CloseThemeData(hTheme);
          return result;
      }

      [System.Runtime.InteropServices.DllImport("uxtheme.dll", EntryPoint = "CloseThemeData", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
      [return: Borland.Vcl.HRESULT()]
      internal static extern int _CloseThemeData(int hTheme);

      /// <summary>
      /// Draws pszText in the theme's font and colors for the given part and state inside pRect.
      /// The rectangle arrives by value and goes to the import by ref, which the marshaler passes
      /// to native code as a pointer.
      /// </summary>
      [return: Borland.Vcl.HRESULT()]
      internal static int DrawThemeText(int hTheme, [Borland.Vcl.HDC()] uint
                hdc, int iPartId, int iStateId, string pszText, int
                iCharCount, uint dwTextFlags, uint dwTextFlags2,
                [System.Runtime.InteropServices.In()]
                Borland.Vcl.TRect pRect)
      {
          int result;
          if (!ThemeLibraryAvailable)
          {
              result = -2147467263;
              return result;
          }

          result = _DrawThemeText(hTheme, hdc, iPartId, iStateId, pszText,
                    iCharCount, dwTextFlags, dwTextFlags2, ref pRect);
          return result;
      }

      [System.Runtime.InteropServices.DllImport("uxtheme.dll", EntryPoint = "DrawThemeText", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
      [return: Borland.Vcl.HRESULT()]
      internal static extern int _DrawThemeText(int hTheme, [Borland.Vcl.HDC()]
                uint hdc, int iPartId, int iStateId, string pszText, int
                iCharCount, uint dwTextFlags, uint dwTextFlags2,
                [System.Runtime.InteropServices.In()] ref
                Borland.Vcl.TRect pRect);

      /// <summary>
      /// Asks the theme for the inner area left for content once the part's borders are removed
      /// from pBoundingRect, and returns it through pContentRect.
      /// </summary>
      [return: Borland.Vcl.HRESULT()]
      internal static int GetThemeBackgroundContentRect(int hTheme, [Borland.Vcl.HDC()] uint hdc, int iPartId, int iStateId, [System.Runtime.InteropServices.In()] Borland.Vcl.TRect pBoundingRect, out Borland.Vcl.TRect pContentRect)
      {
          int result;
          if (!ThemeLibraryAvailable)
          {
              // C# requires an out parameter to be assigned on every return path, so the fallback
              // returns a default rectangle; callers should check the result code before using it.
              pContentRect = default(Borland.Vcl.TRect);
              result = -2147467263;
              return result;
          }

          result = _GetThemeBackgroundContentRect(hTheme, hdc, iPartId,
                    iStateId, ref pBoundingRect, out pContentRect);
          return result;
      }

      [System.Runtime.InteropServices.DllImport("uxtheme.dll", EntryPoint = "GetThemeBackgroundContentRect", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
      [return: Borland.Vcl.HRESULT()]
      internal static extern int _GetThemeBackgroundContentRect(int hTheme,
                [Borland.Vcl.HDC()] uint hdc, int iPartId, int iStateId,
                [System.Runtime.InteropServices.In()] ref
                Borland.Vcl.TRect pBoundingRect, out Borland.Vcl.TRect
                pContentRect);

      /// <summary>
      /// Draws the part's background into pRect, clipped to pClipRect; this overload always passes
      /// a real clip rectangle.
      /// </summary>
      [return: Borland.Vcl.HRESULT()]
      internal static int DrawThemeBackground(int hTheme, [Borland.Vcl.HDC()] uint hdc, int iPartId, int iStateId, [System.Runtime.InteropServices.In()] Borland.Vcl.TRect pRect, [System.Runtime.InteropServices.In()] Borland.Vcl.TRect pClipRect)
      {
          int result;
          if (!ThemeLibraryAvailable)
          {
              result = -2147467263;
              return result;
          }

          result = _DrawThemeBackground(hTheme, hdc, iPartId, iStateId, ref
                    pRect, ref pClipRect);
          return result;
      }

      [System.Runtime.InteropServices.DllImport("uxtheme.dll", EntryPoint = "DrawThemeBackground", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
      [return: Borland.Vcl.HRESULT()]
      internal static extern int _DrawThemeBackground(int hTheme, [Borland.Vcl.HDC()] uint hdc, int iPartId, int iStateId, [System.Runtime.InteropServices.In()] ref Borland.Vcl.TRect pRect, [System.Runtime.InteropServices.In()] ref Borland.Vcl.TRect pClipRect);

      /// <summary>
      /// Takes the clip rectangle as a raw pointer, so a caller can pass IntPtr.Zero to draw
      /// without clipping. The type of the last argument decides which overload is chosen.
      /// </summary>
      [return: Borland.Vcl.HRESULT()]
      internal static int DrawThemeBackground(int hTheme, [Borland.Vcl.HDC()] uint hdc, int iPartId, int iStateId, [System.Runtime.InteropServices.In()] Borland.Vcl.TRect pRect, System.IntPtr pClipRect)
      {
          int result;
          if (!ThemeLibraryAvailable)
          {
              result = -2147467263;
              return result;
          }

          result = _DrawThemeBackground(hTheme, hdc, iPartId, iStateId, ref
                    pRect, pClipRect);
          return result;
      }

      /// <summary>
      /// Binds the same DrawThemeBackground export a second time, differing only in marshaling the
      /// clip rectangle as a raw pointer.
      /// </summary>
      [System.Runtime.InteropServices.DllImport("uxtheme.dll", EntryPoint = "DrawThemeBackground", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
      [return: Borland.Vcl.HRESULT()]
      internal static extern int _DrawThemeBackground(int hTheme, [Borland.Vcl.HDC()] uint hdc, int iPartId, int iStateId, [System.Runtime.InteropServices.In()] ref Borland.Vcl.TRect pRect, System.IntPtr pClipRect);

      /// <summary>
      /// Draws image iImageIndex from the image-list handle himl into pRect, using the theme's part
      /// and state. The image-list handle is carried as a plain int.
      /// </summary>
      [return: Borland.Vcl.HRESULT()]
      internal static int DrawThemeIcon(int hTheme, [Borland.Vcl.HDC()] uint
                hdc, int iPartId, int iStateId,
                [System.Runtime.InteropServices.In()]
                Borland.Vcl.TRect pRect, int himl, int iImageIndex)
      {
          int result;
          if (!ThemeLibraryAvailable)
          {
              result = -2147467263;
              return result;
          }

          result = _DrawThemeIcon(hTheme, hdc, iPartId, iStateId, ref pRect,
                    himl, iImageIndex);
          return result;
      }

      [System.Runtime.InteropServices.DllImport("uxtheme.dll", EntryPoint = "DrawThemeIcon", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
      [return: Borland.Vcl.HRESULT()]
      internal static extern int _DrawThemeIcon(int hTheme, [Borland.Vcl.HDC()]
                uint hdc, int iPartId, int iStateId,
                [System.Runtime.InteropServices.In()] ref
                Borland.Vcl.TRect pRect, int himl, int iImageIndex);

      /// <summary>
      /// A nonzero result means the part's background has transparent or blended areas, so the
      /// parent should be painted first, for example with DrawThemeParentBackground. The fallback
      /// zero LongBool reads as false.
      /// </summary>
      internal static Borland.Delphi.LongBool IsThemeBackgroundPartiallyTransparent(int hTheme, int iPartId, int iStateId)
      {
          Borland.Delphi.LongBool result;
          if (!ThemeLibraryAvailable)
          {
              result = ((Borland.Delphi.LongBool)(0));
              return result;
          }

          result = _IsThemeBackgroundPartiallyTransparent(hTheme, iPartId,
                    iStateId);
          return result;
      }

      [System.Runtime.InteropServices.DllImport("uxtheme.dll", EntryPoint = "IsThemeBackgroundPartiallyTransparent", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
      internal static extern Borland.Delphi.LongBool
                _IsThemeBackgroundPartiallyTransparent(int hTheme, int
                iPartId, int iStateId);

      /// <summary>
      /// Draws edge style uEdge with flags uFlags around pDestRect and returns the area left inside
      /// through pContentRect. Like GetThemeBackgroundContentRect, it must assign the out rectangle
      /// on the fallback path too.
      /// </summary>
      [return: Borland.Vcl.HRESULT()]
      internal static int DrawThemeEdge(int hTheme, [Borland.Vcl.HDC()] uint hdc, int iPartId, int iStateId, [System.Runtime.InteropServices.In()] Borland.Vcl.TRect pDestRect, uint uEdge, uint uFlags, out Borland.Vcl.TRect pContentRect)
      {
          int result;
          if (!ThemeLibraryAvailable)
          {
              pContentRect = default(Borland.Vcl.TRect);
              result = -2147467263;
              return result;
          }

          result = _DrawThemeEdge(hTheme, hdc, iPartId, iStateId, ref
                    pDestRect, uEdge, uFlags, out pContentRect);
          return result;
      }

      [System.Runtime.InteropServices.DllImport("uxtheme.dll", EntryPoint = "DrawThemeEdge", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
      [return: Borland.Vcl.HRESULT()]
      internal static extern int _DrawThemeEdge(int hTheme, [Borland.Vcl.HDC()] uint hdc, int iPartId, int iStateId, [System.Runtime.InteropServices.In()] ref Borland.Vcl.TRect pDestRect, uint uEdge, uint uFlags, out Borland.Vcl.TRect pContentRect);

      /// <summary>
      /// Serves callers that do not want the content rectangle: they pass IntPtr.Zero, which binds
      /// to the pointer-typed import below.
      /// </summary>
      [return: Borland.Vcl.HRESULT()]
      internal static int DrawThemeEdge(int hTheme, [Borland.Vcl.HDC()] uint
                hdc, int iPartId, int iStateId,
                [System.Runtime.InteropServices.In()]
                Borland.Vcl.TRect pDestRect, uint uEdge, uint uFlags,
                System.IntPtr pContentRect)
      {
          int result;
          if (!ThemeLibraryAvailable)
          {
              result = -2147467263;
              return result;
          }

          result = _DrawThemeEdge(hTheme, hdc, iPartId, iStateId, ref
                    pDestRect, uEdge, uFlags, pContentRect);
          return result;
      }

      [System.Runtime.InteropServices.DllImport("uxtheme.dll", EntryPoint = "DrawThemeEdge", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
      [return: Borland.Vcl.HRESULT()]
      internal static extern int _DrawThemeEdge(int hTheme, [Borland.Vcl.HDC()] uint hdc, int iPartId, int iStateId, [System.Runtime.InteropServices.In()] ref Borland.Vcl.TRect pDestRect, uint uEdge, uint uFlags, System.IntPtr pContentRect);

      /// <summary>
      /// Looks up iColorId in the theme's system colors; the fallback returns 0 without calling the
      /// DLL.
      /// </summary>
      internal static uint GetThemeSysColor(int hTheme, int iColorId)
      {
          uint result;
          if (!ThemeLibraryAvailable)
          {
              result = 0;
              return result;
          }

          result = _GetThemeSysColor(hTheme, iColorId);
          return result;
      }

      [System.Runtime.InteropServices.DllImport("uxtheme.dll", EntryPoint = "GetThemeSysColor", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
      internal static extern uint _GetThemeSysColor(int hTheme, int iColorId);

      /// <summary>
      /// Reads a system boolean from the theme; a zero LongBool means false, both from the DLL and
      /// from the fallback.
      /// </summary>
      internal static Borland.Delphi.LongBool GetThemeSysBool(int hTheme, int iBoolId)
      {
          Borland.Delphi.LongBool result;
          if (!ThemeLibraryAvailable)
          {
              result = ((Borland.Delphi.LongBool)(0));
              return result;
          }

          result = _GetThemeSysBool(hTheme, iBoolId);
          return result;
      }

      [System.Runtime.InteropServices.DllImport("uxtheme.dll", EntryPoint = "GetThemeSysBool", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
      internal static extern Borland.Delphi.LongBool _GetThemeSysBool(int
                hTheme, int iBoolId);

      /// <summary>
      /// Reports whether a visual style is active for the session; UseThemes calls it only after
      /// IsAppThemed returned nonzero.
      /// </summary>
      internal static Borland.Delphi.LongBool IsThemeActive()
      {
          Borland.Delphi.LongBool result;
          if (!ThemeLibraryAvailable)
          {
              result = ((Borland.Delphi.LongBool)(0));
              return result;
          }

          result = _IsThemeActive();
          return result;
      }

      [System.Runtime.InteropServices.DllImport("uxtheme.dll", EntryPoint = "IsThemeActive", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
      internal static extern Borland.Delphi.LongBool _IsThemeActive();

      /// <summary>
      /// Reports whether this application is drawn with visual styles; UseThemes checks it first.
      /// </summary>
      internal static Borland.Delphi.LongBool IsAppThemed()
      {
          Borland.Delphi.LongBool result;
          if (!ThemeLibraryAvailable)
          {
              result = ((Borland.Delphi.LongBool)(0));
              return result;
          }

          result = _IsAppThemed();
          return result;
      }

      [System.Runtime.InteropServices.DllImport("uxtheme.dll", EntryPoint = "IsAppThemed", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
      internal static extern Borland.Delphi.LongBool _IsAppThemed();

      /// <summary>
      /// Paints the parent window's background into hdc over the area prc covers, before a
      /// partially transparent part is drawn on top of it.
      /// </summary>
      [return: Borland.Vcl.HRESULT()]
      internal static int DrawThemeParentBackground([Borland.Vcl.HWND()] uint
                hwnd, [Borland.Vcl.HDC()] uint hdc,
                [System.Runtime.InteropServices.In()] Borland.Vcl.TRect prc)
      {
          int result;
          if (!ThemeLibraryAvailable)
          {
              result = -2147467263;
              return result;
          }

          result = _DrawThemeParentBackground(hwnd, hdc, ref prc);
          return result;
      }

      [System.Runtime.InteropServices.DllImport("uxtheme.dll", EntryPoint = "DrawThemeParentBackground", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
      [return: Borland.Vcl.HRESULT()]
      internal static extern int _DrawThemeParentBackground([Borland.Vcl.HWND()] uint hwnd, [Borland.Vcl.HDC()] uint hdc, [System.Runtime.InteropServices.In()] ref Borland.Vcl.TRect prc);

      /// <summary>
      /// Pointer form of the same call: IntPtr.Zero as prc asks for the whole area of hwnd rather
      /// than a sub-rectangle.
      /// </summary>
      [return: Borland.Vcl.HRESULT()]
      internal static int DrawThemeParentBackground([Borland.Vcl.HWND()] uint
                hwnd, [Borland.Vcl.HDC()] uint hdc, System.IntPtr prc)
      {
          int result;
          if (!ThemeLibraryAvailable)
          {
              result = -2147467263;
              return result;
          }

          result = _DrawThemeParentBackground(hwnd, hdc, prc);
          return result;
      }

      [System.Runtime.InteropServices.DllImport("uxtheme.dll", EntryPoint = "DrawThemeParentBackground", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true), System.Security.SuppressUnmanagedCodeSecurity]
      [return: Borland.Vcl.HRESULT()]
      internal static extern int _DrawThemeParentBackground([Borland.Vcl.HWND()]
                uint hwnd, [Borland.Vcl.HDC()] uint hdc, System.IntPtr prc);

      /// <summary>
      /// Probes for uxtheme.dll once and caches the answer. The first call loads the library,
      /// records whether a nonzero module handle came back, and frees it in the finally block. The
      /// DllImports load the DLL on their own at first use. Later calls skip the probe and return
      /// ThemeLibraryAvailable.
      /// </summary>
      internal static bool InitThemeLibrary()
      {
          bool result;
          int hModTheme = 0;
          if (ThemeLibraryChecked)
          {
              result = ThemeLibraryAvailable;
              return result;
          }

          // The checked flag is set before the load attempt, so even if LoadLibrary throws, later
          // calls return the cached value instead of retrying.
          ThemeLibraryChecked = true;

          try
          {
              hModTheme = Windows.LoadLibrary("uxtheme.dll");
              ThemeLibraryAvailable = hModTheme !=
                        0;
          }
          finally
          {
              // Runs even when LoadLibrary throws, and releases the reference that a successful
              // load took.
              Windows.FreeLibrary(hModTheme);
          }

          result = ThemeLibraryAvailable;
          return result;
      }

      /// <summary>
      /// Returns true only when the library is marked available and both IsAppThemed and
      /// IsThemeActive return nonzero. It does not call InitThemeLibrary, so it answers false until
      /// that has run. Example: the library is available and the app is themed, but styles are
      /// switched off, so IsThemeActive returns 0 and the result is false.
      /// </summary>
      internal static bool UseThemes()
      {
          bool result;
          if (ThemeLibraryAvailable)
          {
              int MyTemp1;
              // The || short-circuits, so IsThemeActive is not called when IsAppThemed returns
              // zero. Comparing against a zero LongBool treats any nonzero value as true.
              if (IsAppThemed() == ((Borland.Delphi.LongBool)(0)) || IsThemeActive() == ((Borland.Delphi.LongBool)(0)))
              {
                  MyTemp1 = 0;
              }
              else
              {
                  MyTemp1 = 1;
              }

              result = MyTemp1 != 0;
              return result;
          }
          else
          {
              result = false;
              return result;
          }
      }

      /// <summary>
      /// Forces the System, Windows and CommCtrl static constructors to run, in that order, before
      /// InitializeUxTheme. RunClassConstructor does nothing for a type already initialized.
      /// </summary>
      static UxTheme()
      {
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
          System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CommCtrl).TypeHandle);
          InitializeUxTheme();
      }

      internal static void InitializeUxTheme()
      {
      }
  }
}
