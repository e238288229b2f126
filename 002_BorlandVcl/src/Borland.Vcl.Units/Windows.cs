/*
 * Declares the native entry points that the VCL layer calls in the registry, kernel, GDI,
 * gradient-fill and window-manager libraries, plus three managed helpers built on them. Each
 * extern sends its call straight to the named system DLL. SetLastError makes the runtime save the
 * Win32 error code after every call, so callers can read it with Marshal.GetLastWin32Error.
 * SuppressUnmanagedCodeSecurity skips the per-call permission stack walk. Handles for windows,
 * DCs, GDI objects, menus and modules pass as 32-bit integers tagged with handle attributes. The
 * static constructor makes the System and Types units initialize before this class runs
 * Initialize.
 */
using System.Text;
using System;
using Borland.Vcl;
using Borland.Delphi;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Borland.Vcl.Units
{
	internal sealed partial class Windows
	{
		/// <summary>
		/// Registry functions report failure through their int return, a Win32 error code where 0
		/// means success, not through the saved last error. Each key opened by RegOpenKeyEx needs
		/// exactly one call here.
		/// </summary>
		[DllImport("advapi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int RegCloseKey([Borland.Vcl.HKEY] UInt32 hKey);

		/// <summary>
		/// phkResult is only valid when the return is 0. With CharSet.Auto the runtime binds the
		/// wide (W) export on NT-based Windows, so lpSubKey is marshaled as UTF-16. samDesired is
		/// the access mask the key is opened with.
		/// </summary>
		[DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int RegOpenKeyEx([Borland.Vcl.HKEY] UInt32 hKey, string lpSubKey, UInt32 ulOptions, UInt32 samDesired, [Borland.Vcl.HKEY] out UInt32 phkResult);

		/// <summary>
		/// lpcbData is a byte count in both directions: set it to the buffer's size in bytes before
		/// the call, and afterwards it holds the bytes written, including the terminating null. A
		/// StringBuilder with capacity 260 under the wide export holds 520 bytes, so pass 520. A
		/// too-small buffer returns the more-data error code and sets lpcbData to the size needed.
		/// IntPtr.Zero for lpType skips reporting the value's type.
		/// </summary>
		[DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int RegQueryValueEx([Borland.Vcl.HKEY] UInt32 hKey, string lpValueName, IntPtr lpReserved, IntPtr lpType, [In, Out] StringBuilder lpData, ref int lpcbData);

		/// <summary>
		/// Closes kernel handles such as those from CreateEvent and CreateThread. Closing a thread
		/// handle does not stop the thread; it only ends waiting on it through that handle.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool CloseHandle(int hObject);

		/// <summary>
		/// Returns the event handle as an int, or 0 on failure with the reason in the saved last
		/// error. A nonzero bManualReset keeps the event signaled until it is reset; zero resets it
		/// automatically after one waiter is released. A null lpName makes an unnamed event.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int CreateEvent(IntPtr lpEventAttributes, LongBool bManualReset, LongBool bInitialState, string lpName);

		/// <summary>
		/// The start routine is a delegate marshaled to a native function pointer. That pointer
		/// does not keep the delegate reachable, so the caller must hold a reference until the
		/// thread ends, or the collector can reclaim it while native code still calls it. The
		/// thread id comes back through lpThreadId and the thread handle as the return value.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int CreateThread(IntPtr lpThreadAttributes, UInt32 dwStackSize, Borland.Vcl.TFNThreadStartRoutine lpStartAddress, IntPtr lpParameter, UInt32 dwCreationFlags, out UInt32 lpThreadId);

		/// <summary>
		/// When the allocate flag is not used, nSize is the capacity of lpBuffer in characters, so
		/// the StringBuilder must be created at least that large. The return is the number of
		/// characters written without the null; 0 means failure. Arguments set to IntPtr.Zero
		/// supplies no insert values.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 FormatMessage(UInt32 dwFlags, IntPtr lpSource, UInt32 dwMessageId, UInt32 dwLanguageId, StringBuilder lpBuffer, UInt32 nSize, IntPtr Arguments);

		/// <summary>
		/// Decrements the module's load count. The DLL is unmapped only when the count from
		/// matching LoadLibrary calls reaches zero, and after that any address from GetProcAddress
		/// into it is invalid.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool FreeLibrary([Borland.Vcl.HMODULE] int hLibModule);

		/// <summary>
		/// Compare the result with the process id that GetWindowThreadProcessId reports to tell
		/// whether a window belongs to this process.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetCurrentProcessId();

		/// <summary>
		/// Returns a thread id, not a handle, which is the form EnumThreadWindows and the thread
		/// argument of SetWindowsHookEx expect.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetCurrentThreadId();

		/// <summary>
		/// nSize is the StringBuilder capacity in characters. The return is the length copied
		/// without the null; a return equal to nSize means the path was cut off. An hModule of 0
		/// names the executable of the current process.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetModuleFileName([Borland.Vcl.HINST] int hModule, StringBuilder lpFilename, UInt32 nSize);

		/// <summary>
		/// Does not add to the module's load count, so the handle must not be passed to
		/// FreeLibrary. A null name returns the executable's handle, and 0 means the module is not
		/// loaded.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HMODULE()]
		internal extern static int GetModuleHandle(string lpModuleName);

		/// <summary>
		/// No CharSet is given, so lpProcName marshals as ANSI, which matches this export: it
		/// exists only in ANSI form because export names are stored as ANSI strings. IntPtr.Zero
		/// means no such export exists.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static IntPtr GetProcAddress([Borland.Vcl.HMODULE] int hModule, string lpProcName);

		/// <summary>
		/// The W suffix and explicit Unicode bind the wide export directly. The return is the path
		/// length without the null. If the buffer is too small, the return is instead the size
		/// needed including the null, so any result at or above nBufferLength means retry with a
		/// larger buffer.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetTempPathW(UInt32 nBufferLength, StringBuilder lpBuffer);

		/// <summary>
		/// Milliseconds since the system started, kept in a 32-bit counter that wraps to zero after
		/// 2^32 ms, about 49.7 days. Subtracting two readings as UInt32 still gives the correct
		/// elapsed time across one wrap.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetTickCount();

		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetUserDefaultLCID();

		/// <summary>
		/// The low byte of the result is the major version and the next byte the minor version. A
		/// low word of 0x0105 gives major 5, minor 1. The top bit is set on the older non-NT
		/// platforms.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetVersion();

		/// <summary>
		/// Returns a block handle as an int, or 0 on failure. Movable memory has no fixed address
		/// until GlobalLock is called on it.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GlobalAlloc(UInt32 uFlags, UInt32 dwBytes);

		/// <summary>
		/// Returns 0 on success and the same handle on failure. A block successfully handed to
		/// SetClipboardData belongs to the clipboard and must not be freed here.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GlobalFree(int hMem);

		/// <summary>
		/// Each lock raises the block's lock count and must be matched by GlobalUnlock. The
		/// returned address is valid only while the block stays locked.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static IntPtr GlobalLock(int hMem);

		/// <summary>
		/// Can be larger than the size asked of GlobalAlloc, because allocations are rounded up; 0
		/// means an invalid handle or a discarded block.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GlobalSize(int hMem);

		/// <summary>
		/// Returns zero once the lock count reaches zero. So a zero result with a last error of 0
		/// is the normal final unlock, not a failure.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool GlobalUnlock(int hMem);

		/// <summary>
		/// Loads the DLL or raises its load count; each successful call needs one FreeLibrary. A
		/// return of 0 means failure, with the reason in the saved last error.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HMODULE()]
		internal extern static int LoadLibrary(string lpLibFileName);

		/// <summary>
		/// Multiplies using a 64-bit intermediate, then divides and rounds to the nearest integer.
		/// MulDiv(8, 96, 72) gives 768 / 72 = 10.67, returned as 11. A zero denominator or a result
		/// outside int range returns -1.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int MulDiv(int nNumber, int nNumerator, int nDenominator);

		/// <summary>
		/// Returns the previous mode, which callers keep so they can restore it after the guarded
		/// call. This is commonly done around LoadLibrary so a missing drive or DLL does not raise
		/// a system dialog.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 SetErrorMode(UInt32 uMode);

		/// <summary>
		/// Signals an event from CreateEvent, releasing threads blocked on it in
		/// WaitForSingleObject.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SetEvent(int hEvent);

		/// <summary>
		/// Changes only the calling thread's locale; later locale-dependent calls on that thread
		/// use it. The value can come from GetUserDefaultLCID.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SetThreadLocale(UInt32 Locale);

		/// <summary>
		/// A value of 0 gives up the rest of the time slice to other ready threads without a fixed
		/// delay.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static void Sleep(UInt32 dwMilliseconds);

		/// <summary>
		/// Returns 0 when the object is signaled, 0x102 on timeout and 0xFFFFFFFF on failure. A
		/// dwMilliseconds of 0xFFFFFFFF waits with no timeout.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 WaitForSingleObject(int hHandle, UInt32 dwMilliseconds);

		/// <summary>
		/// Cancels a print job begun with StartDoc and discards its pages; it is used instead of
		/// EndDoc, not after it.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int AbortDoc([Borland.Vcl.HDC] UInt32 DC);

		/// <summary>
		/// Draws along the ellipse bounded by left, top, right and bottom, counterclockwise by
		/// default. The arc runs from the ray through the start point to the ray through the end
		/// point, so those points need not lie on the curve.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool Arc([Borland.Vcl.HDC] UInt32 hDC, int left, int top, int right, int bottom, int startX, int startY, int endX, int endY);

		/// <summary>
		/// Copies a Width by Height block from the bitmap selected into SrcDC to DestDC, combining
		/// source and destination pixels by the raster operation Rop. The return is nonzero on
		/// success.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool BitBlt([Borland.Vcl.HDC] UInt32 DestDC, int X, int Y, int Width, int Height, [Borland.Vcl.HDC] UInt32 SrcDC, int XSrc, int YSrc, UInt32 Rop);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool Chord([Borland.Vcl.HDC] UInt32 DC, int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4);

		/// <summary>
		/// The return is the kind of region produced: 0 for an error, 1 for an empty region, 2 for
		/// a single rectangle and 3 for anything more complex.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int CombineRgn([Borland.Vcl.HRGN] UInt32 p1, [Borland.Vcl.HRGN] UInt32 p2, [Borland.Vcl.HRGN] UInt32 p3, int p4);

		/// <summary>
		/// Returns a new metafile handle that needs its own DeleteEnhMetaFile, separate from the
		/// source handle.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HENHMETAFILE()]
		internal extern static UInt32 CopyEnhMetaFile([Borland.Vcl.HENHMETAFILE] UInt32 Handle, IntPtr p2);

		/// <summary>
		/// Bits may be IntPtr.Zero to leave the pixels uninitialized. Planes 1 with BitCount 1
		/// gives the monochrome form that MaskBlt requires. Free the bitmap with DeleteObject.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HBITMAP()]
		internal extern static UInt32 CreateBitmap(int Width, int Height, int Planes, int BitCount, IntPtr Bits);

		/// <summary>
		/// Builds a brush from the style, color and hatch in the struct. Free it with DeleteObject
		/// once no DC has it selected.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HBRUSH()]
		internal extern static UInt32 CreateBrushIndirect([In] ref Borland.Vcl.tagLOGBRUSH p1);

		/// <summary>
		/// The bitmap takes the color format of the DC passed. A fresh memory DC holds a 1x1
		/// monochrome bitmap, so passing one gives a monochrome result; pass a screen or window DC
		/// for color.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HBITMAP()]
		internal extern static UInt32 CreateCompatibleBitmap([Borland.Vcl.HDC] UInt32 DC, int Width, int Height);

		/// <summary>
		/// The new memory DC starts with a 1x1 monochrome bitmap selected. Select a real bitmap
		/// before drawing, and free the DC with DeleteDC, not ReleaseDC.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HDC()]
		internal extern static UInt32 CreateCompatibleDC([Borland.Vcl.HDC] UInt32 DC);

		/// <summary>
		/// The two CreateDC overloads differ only in the device-mode argument. This one passes a
		/// struct; the IntPtr overload lets a caller pass IntPtr.Zero to use the driver's defaults.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HDC()]
		internal extern static UInt32 CreateDC(string lpszDriver, string lpszDevice, IntPtr lpszOutput, [In] ref Borland.Vcl._devicemode lpdvmInit);

		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HDC()]
		internal extern static UInt32 CreateDC(string lpszDriver, string lpszDevice, IntPtr lpszOutput, IntPtr lpdvmInit);

		/// <summary>
		/// Returns the bitmap handle, or 0 on failure. The pixel memory of the section lives as
		/// long as the bitmap and is released by DeleteObject.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HBITMAP()]
		internal extern static UInt32 CreateDIBSection([Borland.Vcl.HDC] UInt32 DC, [In] ref Borland.Vcl.tagBITMAPINFO p2, UInt32 p3, out IntPtr p4, Int32 p5, UInt32 p6);

		/// <summary>
		/// Creating the font does not choose a physical face; the font mapper picks the closest
		/// match when the font is selected into a DC.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HFONT()]
		internal extern static UInt32 CreateFontIndirect([In] ref Borland.Vcl.tagLOGFONT p1);

		/// <summary>
		/// Used on palette devices with the halftone stretch mode. The palette must be selected and
		/// realized in the target DC before stretching.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HPALETTE()]
		internal extern static UInt32 CreateHalftonePalette([Borland.Vcl.HDC] UInt32 DC);

		/// <summary>
		/// An information context answers queries such as GetDeviceCaps and GetTextMetrics without
		/// producing any output; free it with DeleteDC.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HDC()]
		internal extern static UInt32 CreateIC(string lpszDriver, string lpszDevice, IntPtr lpszOutput, [In] ref Borland.Vcl._devicemode lpdvmInit);

		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HDC()]
		internal extern static UInt32 CreateIC(string lpszDriver, string lpszDevice, IntPtr lpszOutput, IntPtr lpdvmInit);

		/// <summary>
		/// The struct has room for the largest palette. Only as many entries as its count field
		/// states are read.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HPALETTE()]
		internal extern static UInt32 CreatePalette([In] ref Borland.Vcl.TMaxLogPalette LogPalette);

		/// <summary>
		/// With this form, a pen wider than 1 whose style is dashed or dotted is created as a solid
		/// pen; ExtCreatePen makes geometric pens that keep the pattern.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HPEN()]
		internal extern static UInt32 CreatePenIndirect([In] ref Borland.Vcl.tagLOGPEN LogPen);

		/// <summary>
		/// The region covers the rectangle minus its right and bottom edges. It is a GDI object
		/// freed with DeleteObject.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HRGN()]
		internal extern static UInt32 CreateRectRgn(int p1, int p2, int p3, int p4);

		/// <summary>
		/// Takes a COLORREF of the kind the RGB helper further down builds.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HBRUSH()]
		internal extern static UInt32 CreateSolidBrush(UInt32 p1);

		/// <summary>
		/// Only for DCs from CreateDC, CreateIC or CreateCompatibleDC. DCs from GetDC, GetWindowDC
		/// and GetDCEx must go back through ReleaseDC instead.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool DeleteDC([Borland.Vcl.HDC] UInt32 DC);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool DeleteEnhMetaFile([Borland.Vcl.HENHMETAFILE] UInt32 Handle);

		/// <summary>
		/// Fails on an object still selected into a DC, so first reselect the previous object that
		/// SelectObject returned. Stock objects need no deletion.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool DeleteObject([Borland.Vcl.HGDIOBJ] UInt32 p1);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool Ellipse([Borland.Vcl.HDC] UInt32 DC, int X1, int Y1, int X2, int Y2);

		/// <summary>
		/// Closes a job after its last EndPage. Each page is bracketed by StartPage and EndPage
		/// inside StartDoc and EndDoc, and a return of 0 or less means failure.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int EndDoc([Borland.Vcl.HDC] UInt32 DC);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int EndPage([Borland.Vcl.HDC] UInt32 DC);

		/// <summary>
		/// The callback runs synchronously, once for each matching face, before the call returns,
		/// so the delegate only has to live for the call. The return is the value from the
		/// callback's last invocation.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool EnumFontFamiliesEx([Borland.Vcl.HDC] UInt32 DC, [In] ref Borland.Vcl.tagLOGFONT p2, Borland.Vcl.TFNOldFontEnumProc p3, int p4, UInt32 p5);

		/// <summary>
		/// lpszFace as IntPtr.Zero lists one font for each face name. LParam reaches every callback
		/// unchanged.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int EnumFonts([Borland.Vcl.HDC] UInt32 DC, IntPtr lpszFace, Borland.Vcl.TFNOldFontEnumProc fntenmprc, int LParam);

		/// <summary>
		/// Shrinks the clip region and returns the resulting region kind. A SaveDC and RestoreDC
		/// pair around the drawing undoes it.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int ExcludeClipRect([Borland.Vcl.HDC] UInt32 DC, int LeftRect, int TopRect, int RightRect, int BottomRect);

		/// <summary>
		/// StyleCount and Style describe a custom dash pattern only when the user-style flag is in
		/// PenStyle; otherwise pass 0 and IntPtr.Zero.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HPEN()]
		internal extern static UInt32 ExtCreatePen(UInt32 PenStyle, UInt32 Width, [In] ref Borland.Vcl.tagLOGBRUSH Brush, UInt32 StyleCount, IntPtr Style);

		/// <summary>
		/// With FillType 0, the fill spreads until it meets Color as a border. With 1, it fills the
		/// connected area whose color equals Color.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool ExtFloodFill([Borland.Vcl.HDC] UInt32 DC, int X, int Y, UInt32 Color, UInt32 FillType);

		/// <summary>
		/// Count is the number of characters of Str to draw. Dx, when not null, holds one advance
		/// per character, so it needs at least Count entries. The IntPtr overload lets Rect be
		/// IntPtr.Zero when neither clipping nor an opaque fill is requested.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool ExtTextOut([Borland.Vcl.HDC] UInt32 DC, int X, int Y, Int32 Options, [In] ref Borland.Vcl.TRect Rect, string Str, Int32 Count, [In] Int32[] Dx);

		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool ExtTextOut([Borland.Vcl.HDC] UInt32 DC, int X, int Y, Int32 Options, IntPtr Rect, string Str, Int32 Count, [In] Int32[] Dx);

		/// <summary>
		/// Forces batched GDI calls to finish. This is needed before reading a DIB section's pixel
		/// memory directly right after drawing to it.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool GdiFlush();

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool GetBrushOrgEx([Borland.Vcl.HDC] UInt32 DC, out Borland.Vcl.TPoint lppt);

		/// <summary>
		/// Returns the region kind, 0 on error, along with the smallest rectangle around the
		/// visible drawing area in logical units.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetClipBox([Borland.Vcl.HDC] UInt32 DC, [Out] out Borland.Vcl.TRect Rect);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool GetCurrentPositionEx([Borland.Vcl.HDC] UInt32 DC, [Out] out Borland.Vcl.TPoint Point);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool GetDCOrgEx([Borland.Vcl.HDC] UInt32 DC, [Out] out Borland.Vcl.TPoint Origin);

		/// <summary>
		/// Each UInt32 holds one RGBQUAD in its four bytes. The DC must have a DIB section
		/// selected, and the return is the number of entries copied.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetDIBColorTable([Borland.Vcl.HDC] UInt32 DC, UInt32 p2, UInt32 p3, [Out] params UInt32[] RGBQuadStructs);

		/// <summary>
		/// Pixels are written into a managed array, while BitInfo points to a BITMAPINFO in native
		/// memory that describes the wanted format. Bits must hold NumScans rows, each padded to a
		/// multiple of 4 bytes: a 10-pixel row at 24 bits is 30 bytes, stored as 32.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetDIBits([Borland.Vcl.HDC] UInt32 DC, [Borland.Vcl.HBITMAP] UInt32 Bitmap, UInt32 StartScan, UInt32 NumScans, [Out] byte[] Bits, IntPtr BitInfo, UInt32 Usage);

		/// <summary>
		/// Passing IntPtr.Zero for Bits, with the header's size field set, fills the BITMAPINFO
		/// with the bitmap's size and format without copying pixels. This is the usual step before
		/// allocating the buffer. The bitmap must not be selected into a DC during the call.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetDIBits([Borland.Vcl.HDC] UInt32 DC, [Borland.Vcl.HBITMAP] UInt32 Bitmap, UInt32 StartScan, UInt32 NumScans, IntPtr Bits, [In, Out] ref Borland.Vcl.tagBITMAPINFO BitInfo, UInt32 Usage);

		/// <summary>
		/// Index selects the capability. For example, 90 asks for vertical pixels per logical inch,
		/// which MulDiv then uses to turn point sizes into pixels.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetDeviceCaps([Borland.Vcl.HDC] UInt32 DC, int Index);

		/// <summary>
		/// Calling the IntPtr overload with Size 0 and IntPtr.Zero returns the byte count needed,
		/// and that count sizes the array passed here.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetEnhMetaFileBits([Borland.Vcl.HENHMETAFILE] UInt32 Handle, UInt32 Size, [Out] params byte[] p3);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetEnhMetaFileBits([Borland.Vcl.HENHMETAFILE] UInt32 Handle, UInt32 Size, IntPtr p3);

		/// <summary>
		/// The description holds two strings separated by a null. A StringBuilder stops at the
		/// first null and keeps only the first string, while this byte array overload keeps both.
		/// The return counts characters.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetEnhMetaFileDescription([Borland.Vcl.HENHMETAFILE] UInt32 Handle, UInt32 Size, [Out] byte[] p3);

		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetEnhMetaFileDescription([Borland.Vcl.HENHMETAFILE] UInt32 Handle, UInt32 Size, StringBuilder p3);

		/// <summary>
		/// Size should be the size of the header struct. The return is the number of bytes copied,
		/// 0 on failure.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetEnhMetaFileHeader([Borland.Vcl.HENHMETAFILE] UInt32 Handle, UInt32 Size, out Borland.Vcl.tagENHMETAHEADER p3);

		/// <summary>
		/// Each UInt32 holds one PALETTEENTRY. The IntPtr overload with IntPtr.Zero returns how
		/// many entries exist, 0 when the metafile has no palette.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetEnhMetaFilePaletteEntries([Borland.Vcl.HENHMETAFILE] UInt32 Handle, UInt32 Size, [Out] params UInt32[] p3);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetEnhMetaFilePaletteEntries([Borland.Vcl.HENHMETAFILE] UInt32 Handle, UInt32 Size, IntPtr p3);

		/// <summary>
		/// These GetObject overloads differ only in the output type. cbBuffer must equal the
		/// marshaled size of that type, and the return is the number of bytes written, 0 on
		/// failure.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetObject([Borland.Vcl.HGDIOBJ] UInt32 Handle, int cbBuffer, out Borland.Vcl.tagLOGFONT lpvObject);

		/// <summary>
		/// For a DIB section this fills in the section's details, including its pixel address. For
		/// a device-dependent bitmap only the leading bitmap part is filled.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetObject([Borland.Vcl.HGDIOBJ] UInt32 Handle, int cbBuffer, out Borland.Vcl.tagDIBSECTION lpvObject);

		/// <summary>
		/// Suits objects described by one small integer, such as a palette, for which the entry
		/// count is written.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetObject([Borland.Vcl.HGDIOBJ] UInt32 Handle, int cbBuffer, out int lpvObject);

		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetObject([Borland.Vcl.HGDIOBJ] UInt32 Handle, int cbBuffer, out Borland.Vcl.tagLOGPEN lpvObject);

		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetObject([Borland.Vcl.HGDIOBJ] UInt32 Handle, int cbBuffer, out Borland.Vcl.tagEXTLOGPEN lpvObject);

		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetObject([Borland.Vcl.HGDIOBJ] UInt32 Handle, int cbBuffer, out Borland.Vcl.tagLOGBRUSH lpvObject);

		/// <summary>
		/// With IntPtr.Zero the return is the buffer size the object needs, which can then size
		/// native memory for a second call.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetObject([Borland.Vcl.HGDIOBJ] UInt32 Handle, int cbBuffer, IntPtr lpvObject);

		/// <summary>
		/// Each UInt32 holds one PALETTEENTRY as red, green, blue and flag bytes. The return is the
		/// number of entries retrieved.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetPaletteEntries([Borland.Vcl.HPALETTE] UInt32 Palette, UInt32 StartIndex, UInt32 NumEntries, [Out] params UInt32[] PaletteEntries);

		/// <summary>
		/// Returns a COLORREF, or 0xFFFFFFFF when the point lies outside the clip region.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetPixel([Borland.Vcl.HDC] UInt32 DC, int X, int Y);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetRgnBox([Borland.Vcl.HRGN] UInt32 RGN, out Borland.Vcl.TRect p2);

		/// <summary>
		/// Stock objects are shared and need no deletion. Selecting one is a common way to take a
		/// custom object out of a DC before calling DeleteObject on it.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HGDIOBJ()]
		internal extern static UInt32 GetStockObject(int Index);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetSystemPaletteEntries([Borland.Vcl.HDC] UInt32 DC, UInt32 StartIndex, UInt32 NumEntries, [Out] params UInt32[] PaletteEntries);

		/// <summary>
		/// Measures with whichever font is selected into the DC, so select the intended font first.
		/// Count is characters of Str, and the size is in logical units.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool GetTextExtentPoint32([Borland.Vcl.HDC] UInt32 DC, string Str, int Count, out Borland.Vcl.TSize Size);

		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool GetTextExtentPoint([Borland.Vcl.HDC] UInt32 DC, string Str, int Count, [Out] out Borland.Vcl.TSize Size);

		/// <summary>
		/// Reports metrics for the font currently selected into the DC.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool GetTextMetrics([Borland.Vcl.HDC] UInt32 DC, out Borland.Vcl.tagTEXTMETRIC TM);

		/// <summary>
		/// Converts an enhanced metafile to the older format. Calling the IntPtr overload with Size
		/// 0 returns the byte count to allocate for this array.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetWinMetaFileBits([Borland.Vcl.HENHMETAFILE] UInt32 Handle, UInt32 Size, [Out] byte[] p3, Int32 p4, [Borland.Vcl.HDC] UInt32 p5);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetWinMetaFileBits([Borland.Vcl.HENHMETAFILE] UInt32 Handle, UInt32 Size, IntPtr p3, Int32 p4, [Borland.Vcl.HDC] UInt32 p5);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool GetWindowOrgEx([Borland.Vcl.HDC] UInt32 DC, [Out] out Borland.Vcl.TPoint Point);

		/// <summary>
		/// Bound to msimg32.dll, not gdi32. Vertex gives a color for each corner and Mesh passes
		/// one rectangle by reference, so NumMesh is 1. Mode 0 blends horizontally and 1
		/// vertically.
		/// </summary>
		[DllImport("msimg32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool GradientFill([Borland.Vcl.HDC] UInt32 DC, [In] Borland.Vcl._TRIVERTEX[] Vertex, UInt32 NumVertex, [In] ref Borland.Vcl._GRADIENT_RECT Mesh, UInt32 NumMesh, UInt32 Mode);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int IntersectClipRect([Borland.Vcl.HDC] UInt32 DC, int X1, int Y1, int X2, int Y2);

		/// <summary>
		/// Draws from the current position up to, but not including, X,Y, then moves the current
		/// position there. MoveToEx sets the starting point.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool LineTo([Borland.Vcl.HDC] UInt32 DC, int X, int Y);

		/// <summary>
		/// Mask must be a monochrome bitmap. Where a mask bit is 1 the foreground raster operation
		/// in Rop applies; where it is 0 the background one applies.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool MaskBlt([Borland.Vcl.HDC] UInt32 DestDC, int XDest, int YDest, int Width, int Height, [Borland.Vcl.HDC] UInt32 SrcDC, int XScr, int YScr, [Borland.Vcl.HBITMAP] UInt32 Mask, int xMask, int yMask, UInt32 Rop);

		/// <summary>
		/// lpPoint as IntPtr.Zero skips returning the previous position.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool MoveToEx([Borland.Vcl.HDC] UInt32 DC, int X, int Y, IntPtr lpPoint);

		/// <summary>
		/// Paints only with the selected brush combined with the destination; no source DC is
		/// involved.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool PatBlt([Borland.Vcl.HDC] UInt32 DC, int X, int Y, int Width, int Height, UInt32 Rop);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool Pie([Borland.Vcl.HDC] UInt32 DC, int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4);

		/// <summary>
		/// Plays the metafile scaled to fit the given rectangle in logical units.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool PlayEnhMetaFile([Borland.Vcl.HDC] UInt32 DC, [Borland.Vcl.HENHMETAFILE] UInt32 p2, [In] ref Borland.Vcl.TRect p3);

		/// <summary>
		/// Count must be 3n+1: a start point, then three points for each curve. Two joined curves
		/// take 7 points.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool PolyBezier([Borland.Vcl.HDC] UInt32 DC, [In] Borland.Vcl.TPoint[] Points, UInt32 Count);

		/// <summary>
		/// Starts from the current position, so Count is 3n, and afterwards moves the current
		/// position to the last point.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool PolyBezierTo([Borland.Vcl.HDC] UInt32 DC, [In] Borland.Vcl.TPoint[] Points, UInt32 Count);

		/// <summary>
		/// Points holds one vertex count for each polyline, and PointStructs holds all vertices
		/// back to back. Counts of 3 and 2 use the first 3 points for one line and the next 2 for
		/// another.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool PolyPolyline([Borland.Vcl.HDC] UInt32 DC, [In] Borland.Vcl.TPoint[] PointStructs, [In] UInt32[] Points, UInt32 p4);

		/// <summary>
		/// Closes the shape from the last point back to the first, then fills it with the current
		/// brush.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool Polygon([Borland.Vcl.HDC] UInt32 DC, [In] Borland.Vcl.TPoint[] Points, int Count);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool Polyline([Borland.Vcl.HDC] UInt32 DC, [In] Borland.Vcl.TPoint[] Points, int Count);

		/// <summary>
		/// Maps the palette chosen by SelectPalette into the system palette. The return is the
		/// number of entries changed, 0xFFFFFFFF on error.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 RealizePalette([Borland.Vcl.HDC] UInt32 DC);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool RectVisible([Borland.Vcl.HDC] UInt32 DC, [In] ref Borland.Vcl.TRect Rect);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool Rectangle([Borland.Vcl.HDC] UInt32 DC, int X1, int Y1, int X2, int Y2);

		/// <summary>
		/// SavedDC of -1 restores the most recent SaveDC state. Restoring a level also discards
		/// every state saved after it.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool RestoreDC([Borland.Vcl.HDC] UInt32 DC, int SavedDC);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool RoundRect([Borland.Vcl.HDC] UInt32 DC, int X1, int Y1, int X2, int Y2, int X3, int Y3);

		/// <summary>
		/// Returns the level to hand to RestoreDC, or 0 on failure.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int SaveDC([Borland.Vcl.HDC] UInt32 DC);

		/// <summary>
		/// Only a copy of the region is used, so the caller still owns and deletes the handle
		/// passed. A Region of 0 removes clipping.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int SelectClipRgn([Borland.Vcl.HDC] UInt32 DC, [Borland.Vcl.HRGN] UInt32 Region);

		/// <summary>
		/// Returns the object of the same kind that was selected before. Reselect it before the DC
		/// is released or before the new object is deleted.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HGDIOBJ()]
		internal extern static UInt32 SelectObject([Borland.Vcl.HDC] UInt32 DC, [Borland.Vcl.HGDIOBJ] UInt32 p2);

		/// <summary>
		/// A nonzero ForceBackground keeps the palette in the background so it claims no system
		/// colors. RealizePalette must follow for the palette to take effect.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HPALETTE()]
		internal extern static UInt32 SelectPalette([Borland.Vcl.HDC] UInt32 DC, [Borland.Vcl.HPALETTE] UInt32 Palette, LongBool ForceBackground);

		/// <summary>
		/// GDI calls the delegate repeatedly while spooling until EndDoc, so the caller must keep a
		/// reference for the whole job.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int SetAbortProc([Borland.Vcl.HDC] UInt32 DC, Borland.Vcl.TFNAbortProc lpAbortProc);

		/// <summary>
		/// Returns the previous COLORREF. The background color shows behind opaque text and hatched
		/// brushes.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 SetBkColor([Borland.Vcl.HDC] UInt32 DC, UInt32 Color);

		/// <summary>
		/// Mode 1 is transparent and 2 is opaque; the return is the previous mode.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int SetBkMode([Borland.Vcl.HDC] UInt32 DC, int BkMode);

		/// <summary>
		/// Also required right after SetStretchBltMode switches to halftone, to realign the brush
		/// origin.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SetBrushOrgEx([Borland.Vcl.HDC] UInt32 DC, int X, int Y, out Borland.Vcl.TPoint PrevPt);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 SetDIBColorTable([Borland.Vcl.HDC] UInt32 DC, UInt32 p2, UInt32 p3, [In] params UInt32[] RGBQuadStructs);

		/// <summary>
		/// Builds an enhanced metafile from bytes such as those GetEnhMetaFileBits produced. The
		/// handle needs DeleteEnhMetaFile.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HENHMETAFILE()]
		internal extern static UInt32 SetEnhMetaFileBits(UInt32 p1, [In] byte[] p2);

		/// <summary>
		/// Extents set by SetWindowExtEx and SetViewportExtEx only take effect in the isotropic and
		/// anisotropic mapping modes.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int SetMapMode([Borland.Vcl.HDC] UInt32 DC, int p2);

		/// <summary>
		/// Returns the color actually set, which can be the nearest available one, or 0xFFFFFFFF on
		/// failure.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 SetPixel([Borland.Vcl.HDC] UInt32 DC, int X, int Y, UInt32 Color);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int SetROP2([Borland.Vcl.HDC] UInt32 DC, int p2);

		/// <summary>
		/// Halftone mode averages source pixels when shrinking. It requires SetBrushOrgEx
		/// afterwards, or the brush alignment is wrong.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int SetStretchBltMode([Borland.Vcl.HDC] UInt32 DC, int StretchMode);

		/// <summary>
		/// Returns the previous text color as a COLORREF.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 SetTextColor([Borland.Vcl.HDC] UInt32 DC, UInt32 Color);

		/// <summary>
		/// Size as IntPtr.Zero skips returning the previous extents; the same holds for the origin
		/// and window variants below.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SetViewportExtEx([Borland.Vcl.HDC] UInt32 DC, int XExt, int YExt, IntPtr Size);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SetViewportOrgEx([Borland.Vcl.HDC] UInt32 DC, int X, int Y, IntPtr Point);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HENHMETAFILE()]
		internal extern static UInt32 SetWinMetaFileBits(UInt32 p1, [In] byte[] p2, [Borland.Vcl.HDC] UInt32 p3, [In] ref Borland.Vcl.tagMETAFILEPICT p4);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SetWindowExtEx([Borland.Vcl.HDC] UInt32 DC, int XExt, int YExt, IntPtr Size);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SetWindowOrgEx([Borland.Vcl.HDC] UInt32 DC, int X, int Y, IntPtr Point);

		/// <summary>
		/// Returns a job id greater than zero on success. It must come before the first StartPage.
		/// </summary>
		[DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int StartDoc([Borland.Vcl.HDC] UInt32 DC, [In] ref Borland.Vcl._DOCINFO p2);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int StartPage([Borland.Vcl.HDC] UInt32 DC);

		/// <summary>
		/// Scales the source rectangle into the destination using the mode set by
		/// SetStretchBltMode. A negative width or height mirrors the image.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool StretchBlt([Borland.Vcl.HDC] UInt32 DestDC, int X, int Y, int Width, int Height, [Borland.Vcl.HDC] UInt32 SrcDC, int XSrc, int YSrc, int SrcWidth, int SrcHeight, UInt32 Rop);

		/// <summary>
		/// BitsInfo points to a BITMAPINFO describing Bits, and Usage 0 means its color table holds
		/// RGB values. The return is the number of scan lines copied, 0 on failure.
		/// </summary>
		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int StretchDIBits([Borland.Vcl.HDC] UInt32 DC, int DestX, int DestY, int DestWidth, int DestHeight, int SrcX, int SrcY, int SrcWidth, int SrcHeight, [In] byte[] Bits, IntPtr BitsInfo, UInt32 Usage, UInt32 Rop);

		[DllImport("gdi32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool UnrealizeObject([Borland.Vcl.HGDIOBJ] UInt32 hGDIObj);

		/// <summary>
		/// Returns the previous layout handle, or 0 on failure.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HKL()]
		internal extern static UInt32 ActivateKeyboardLayout([Borland.Vcl.HKL] UInt32 hkl, UInt32 Flags);

		/// <summary>
		/// Grows a client rectangle in place to the full window rectangle that the given styles
		/// need, adding borders, caption and menu bar when bMenu is nonzero.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool AdjustWindowRectEx(ref Borland.Vcl.TRect lpRect, UInt32 dwStyle, LongBool bMenu, UInt32 dwExStyle);

		/// <summary>
		/// Must be paired with EndPaint while handling the same paint message. It validates the
		/// update region, so without it the paint message keeps arriving.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HDC()]
		internal extern static UInt32 BeginPaint([Borland.Vcl.HWND] UInt32 hWnd, out Borland.Vcl.tagPAINTSTRUCT lpPaint);

		/// <summary>
		/// Forwards a hook event to the next hook. The two overloads differ only in whether lParam
		/// is typed as int or as a pointer.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int CallNextHookEx([Borland.Vcl.HHOOK] UInt32 hhk, int nCode, int wParam, int lParam);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int CallNextHookEx([Borland.Vcl.HHOOK] UInt32 hhk, int nCode, int wParam, IntPtr lParam);

		/// <summary>
		/// The delegate overload calls a managed procedure. The IntPtr overload calls the native
		/// procedure that SetWindowLong returned when a window was subclassed.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int CallWindowProc(Borland.Vcl.TFNWndProc lpPrevWndFunc, [Borland.Vcl.HWND] UInt32 hWnd, UInt32 Msg, int wParam, int lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int CallWindowProc(IntPtr lpPrevWndFunc, [Borland.Vcl.HWND] UInt32 hWnd, UInt32 Msg, int wParam, int lParam);

		/// <summary>
		/// Returns the item's previous check state, or 0xFFFFFFFF when the item does not exist.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 CheckMenuItem([Borland.Vcl.HMENU] UInt32 hMenu, UInt32 uIDCheckItem, UInt32 uCheck);

		/// <summary>
		/// Point is in the parent's client coordinates and passes by value. The parent itself is
		/// returned when no child lies there, and 0 when the point is outside the parent.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HWND()]
		internal extern static UInt32 ChildWindowFromPoint([Borland.Vcl.HWND] UInt32 hWndParent, Borland.Vcl.TPoint Point);

		/// <summary>
		/// Converts the point in place from client to screen coordinates.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool ClientToScreen([Borland.Vcl.HWND] UInt32 hWnd, ref Borland.Vcl.TPoint lpPoint);

		/// <summary>
		/// Ends the sequence OpenClipboard, EmptyClipboard, SetClipboardData. No other window can
		/// open the clipboard until this runs.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool CloseClipboard();

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HICON()]
		internal extern static UInt32 CopyIcon([Borland.Vcl.HICON] UInt32 hIcon);

		/// <summary>
		/// Count is the number of array entries read. The table lasts until it is destroyed.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HACCEL()]
		internal extern static UInt32 CreateAcceleratorTable([In] Borland.Vcl.tagACCEL[] Accel, Int32 Count);

		/// <summary>
		/// hBitmap 0 gives a solid caret of nWidth by nHeight. A thread owns only one caret at a
		/// time, so DestroyCaret is called when focus leaves.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool CreateCaret([Borland.Vcl.HWND] UInt32 hWnd, [Borland.Vcl.HBITMAP] UInt32 hBitmap, int nWidth, int nHeight);

		/// <summary>
		/// A menu attached to a window with SetMenu is destroyed along with the window; otherwise
		/// it needs DestroyMenu.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HMENU()]
		internal extern static UInt32 CreateMenu();

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HMENU()]
		internal extern static UInt32 CreatePopupMenu();

		/// <summary>
		/// This overload passes a CLIENTCREATESTRUCT, the creation data an MDI client window takes.
		/// The next overload passes any pointer or IntPtr.Zero.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HWND()]
		internal extern static UInt32 CreateWindowEx(UInt32 dwExStyle, string lpClassName, string lpWindowName, UInt32 dwStyle, int X, int Y, int nWidth, int nHeight, [Borland.Vcl.HWND] UInt32 hWndParent, [Borland.Vcl.HMENU] UInt32 hMenu, [Borland.Vcl.HINST] int hInstance, [In] ref Borland.Vcl.tagCLIENTCREATESTRUCT lpParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HWND()]
		internal extern static UInt32 CreateWindowEx(UInt32 dwExStyle, string lpClassName, string lpWindowName, UInt32 dwStyle, int X, int Y, int nWidth, int nHeight, [Borland.Vcl.HWND] UInt32 hWndParent, [Borland.Vcl.HMENU] UInt32 hMenu, [Borland.Vcl.HINST] int hInstance, IntPtr lpParam);

		/// <summary>
		/// Default processing for an MDI frame window. hWndMDIClient lets it forward MDI-related
		/// messages to the client window.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int DefFrameProc([Borland.Vcl.HWND] UInt32 hWnd, [Borland.Vcl.HWND] UInt32 hWndMDIClient, UInt32 uMsg, int wParam, int lParam);

		/// <summary>
		/// Takes the place of DefWindowProc for MDI child windows, so that child menus, sizing and
		/// activation behave as MDI.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int DefMDIChildProc([Borland.Vcl.HWND] UInt32 hWnd, UInt32 uMsg, int wParam, int lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int DefWindowProc([Borland.Vcl.HWND] UInt32 hWnd, UInt32 Msg, int wParam, int lParam);

		/// <summary>
		/// Unlike RemoveMenu, this also destroys a submenu attached to the item.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool DeleteMenu([Borland.Vcl.HMENU] UInt32 hMenu, UInt32 uPosition, UInt32 uFlags);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool DestroyCaret();

		/// <summary>
		/// Only for cursors created at run time. Shared cursors from LoadCursor must not be
		/// destroyed.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool DestroyCursor([Borland.Vcl.HICON] UInt32 hCursor);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool DestroyMenu([Borland.Vcl.HMENU] UInt32 hMenu);

		/// <summary>
		/// Also destroys the window's children and owned windows. It must run on the thread that
		/// created the window.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool DestroyWindow([Borland.Vcl.HWND] UInt32 hWnd);

		/// <summary>
		/// Calls the window procedure for the message, and the return is that procedure's result.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int DispatchMessage([In] ref Borland.Vcl.tagMSG lpMsg);

		/// <summary>
		/// When the adjust flag is in grfFlags, qrc is shrunk to the interior left inside the drawn
		/// edge.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool DrawEdge([Borland.Vcl.HDC] UInt32 hdc, ref Borland.Vcl.TRect qrc, UInt32 edge, UInt32 grfFlags);

		/// <summary>
		/// Draws with XOR, so drawing the same rectangle a second time erases it.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool DrawFocusRect([Borland.Vcl.HDC] UInt32 hDC, [In] ref Borland.Vcl.TRect lprc);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool DrawFrameControl([Borland.Vcl.HDC] UInt32 DC, [In] ref Borland.Vcl.TRect Rect, UInt32 uType, UInt32 uState);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool DrawIcon([Borland.Vcl.HDC] UInt32 hDC, int X, int Y, [Borland.Vcl.HICON] UInt32 hIcon);

		/// <summary>
		/// With cxWidth and cyWidth of 0 and no default-size flag, the icon's own size is used. An
		/// hbrFlickerFreeDraw of 0 draws directly onto the DC.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool DrawIconEx([Borland.Vcl.HDC] UInt32 hdc, int xLeft, int yTop, [Borland.Vcl.HICON] UInt32 hIcon, int cxWidth, int cyWidth, UInt32 istepIfAniCur, [Borland.Vcl.HBRUSH] UInt32 hbrFlickerFreeDraw, UInt32 diFlags);

		/// <summary>
		/// Needed after a window's menu bar changes, so that the change becomes visible.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool DrawMenuBar([Borland.Vcl.HWND] UInt32 hWnd);

		/// <summary>
		/// nCount of -1 treats lpString as null-terminated. With the calc-rect flag, lpRect is
		/// resized to fit the text and nothing is drawn. The return is the text height.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int DrawText([Borland.Vcl.HDC] UInt32 hDC, string lpString, int nCount, ref Borland.Vcl.TRect lpRect, UInt32 uFormat);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int DrawTextEx([Borland.Vcl.HDC] UInt32 DC, string lpchText, int cchText, ref Borland.Vcl.TRect p4, UInt32 dwDTFormat, IntPtr DTParams);

		/// <summary>
		/// The StringBuilder lets the modify-string flag write the shortened text, ellipsis
		/// included, back to the caller. The buffer needs room for 4 extra characters beyond the
		/// text.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int DrawTextEx([Borland.Vcl.HDC] UInt32 DC, [In, Out] StringBuilder lpchText, int cchText, ref Borland.Vcl.TRect p4, UInt32 dwDTFormat, [In] IntPtr DTParams);

		/// <summary>
		/// Must follow OpenClipboard. The window passed there becomes the owner of the data set
		/// afterwards.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool EmptyClipboard();

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool EnableMenuItem([Borland.Vcl.HMENU] UInt32 hMenu, UInt32 uIDEnableItem, UInt32 uEnable);

		/// <summary>
		/// Returns nonzero when the window was disabled before the call; it is not a success flag.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool EnableWindow([Borland.Vcl.HWND] UInt32 hWnd, LongBool bEnable);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool EndPaint([Borland.Vcl.HWND] UInt32 hWnd, [In] ref Borland.Vcl.tagPAINTSTRUCT lpPaint);

		/// <summary>
		/// The callback runs during the call, once for each descendant, until it returns 0. lParam
		/// is passed to it unchanged.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool EnumChildWindows([Borland.Vcl.HWND] UInt32 hWndParent, Borland.Vcl.TFNWndEnumProc lpEnumFunc, int lParam);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool EnumThreadWindows(UInt32 dwThreadId, Borland.Vcl.TFNWndEnumProc lpfn, int lParam);

		/// <summary>
		/// Covers top-level windows only, with the same callback rules as EnumChildWindows.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool EnumWindows(Borland.Vcl.TFNWndEnumProc lpEnumFunc, int lParam);

		/// <summary>
		/// Fills up to, but not including, the right and bottom edges of the rectangle.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int FillRect([Borland.Vcl.HDC] UInt32 hDC, [In] ref Borland.Vcl.TRect lprc, [Borland.Vcl.HBRUSH] UInt32 hbr);

		/// <summary>
		/// Either argument may be null to match any class or any title. The return is 0 when no
		/// top-level window matches.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HWND()]
		internal extern static UInt32 FindWindow(string lpClassName, string lpWindowName);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int FrameRect([Borland.Vcl.HDC] UInt32 hDC, [In] ref Borland.Vcl.TRect lprc, [Borland.Vcl.HBRUSH] UInt32 hbr);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HWND()]
		internal extern static UInt32 GetActiveWindow();

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HWND()]
		internal extern static UInt32 GetCapture();

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool GetCaretPos(out Borland.Vcl.TPoint lpPoint);

		/// <summary>
		/// Returns zero when the class is not registered for that instance. Code uses this to
		/// register a class only once through RegisterClass.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool GetClassInfo([Borland.Vcl.HINST] int hInstance, string lpClassName, out Borland.Vcl.TWndClassInfo lpWndClass);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetClassLong([Borland.Vcl.HWND] UInt32 hWnd, int nIndex);

		/// <summary>
		/// nMaxCount is the buffer capacity in characters including the null; the return is the
		/// length copied.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetClassName([Borland.Vcl.HWND] UInt32 hWnd, StringBuilder lpClassName, int nMaxCount);

		/// <summary>
		/// Left and top are always 0, so right and bottom give the client width and height.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool GetClientRect([Borland.Vcl.HWND] UInt32 hWnd, out Borland.Vcl.TRect lpRect);

		/// <summary>
		/// The handle belongs to the clipboard. Read it between GlobalLock and GlobalUnlock before
		/// CloseClipboard, and never free it.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetClipboardData(UInt32 uFormat);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HICON()]
		internal extern static UInt32 GetCursor();

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool GetCursorPos(out Borland.Vcl.TPoint lpPoint);

		/// <summary>
		/// A DC from here must go back through ReleaseDC. An hWnd of 0 gives a DC for the whole
		/// screen.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HDC()]
		internal extern static UInt32 GetDC([Borland.Vcl.HWND] UInt32 hWnd);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HDC()]
		internal extern static UInt32 GetDCEx([Borland.Vcl.HWND] UInt32 hWnd, [Borland.Vcl.HRGN] UInt32 hrgnClip, UInt32 flags);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HWND()]
		internal extern static UInt32 GetDesktopWindow();

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HWND()]
		internal extern static UInt32 GetDlgItem([Borland.Vcl.HWND] UInt32 hDlg, int nIDDlgItem);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetDoubleClickTime();

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HWND()]
		internal extern static UInt32 GetFocus();

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HWND()]
		internal extern static UInt32 GetForegroundWindow();

		/// <summary>
		/// lParam uses the layout of a keyboard message's lParam, scan code and extended bit
		/// included.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetKeyNameText(int lParam, StringBuilder lpString, int nSize);

		/// <summary>
		/// The high bit makes the value negative while the key is down, and bit 0 holds the toggle
		/// state. -127, which is 0xFF81, means down and toggled on. The state is as of the message
		/// being processed, not the physical key at this moment.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static short GetKeyState(int nVirtKey);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HKL()]
		internal extern static UInt32 GetKeyboardLayout(UInt32 dwLayout);

		/// <summary>
		/// An nBuff of 0 returns the number of installed layouts, which can then size List.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetKeyboardLayoutList(int nBuff, [Out] params UInt32[] List);

		/// <summary>
		/// KeyState must hold 256 bytes, one for each virtual key, each using the same high-bit and
		/// low-bit meaning as GetKeyState.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool GetKeyboardState([Out] byte[] KeyState);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HWND()]
		internal extern static UInt32 GetLastActivePopup([Borland.Vcl.HWND] UInt32 hWnd);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HMENU()]
		internal extern static UInt32 GetMenu([Borland.Vcl.HWND] UInt32 hWnd);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetMenuItemCount([Borland.Vcl.HMENU] UInt32 hMenu);

		/// <summary>
		/// Returns 0xFFFFFFFF for an item that opens a submenu, or when no item is at nPos.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetMenuItemID([Borland.Vcl.HMENU] UInt32 hMenu, int nPos);

		/// <summary>
		/// The struct goes in with its size and mask fields set and comes back with the fields the
		/// mask requested.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool GetMenuItemInfo([Borland.Vcl.HMENU] UInt32 p1, UInt32 p2, LongBool p3, [In, Out] ref Borland.Vcl.tagMENUITEMINFO p4);

		/// <summary>
		/// Returns 0xFFFFFFFF when the item does not exist.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetMenuState([Borland.Vcl.HMENU] UInt32 hMenu, UInt32 uId, UInt32 uFlags);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetMenuString([Borland.Vcl.HMENU] UInt32 hMenu, UInt32 uIDItem, StringBuilder lpString, int nMaxCount, UInt32 uFlag);

		/// <summary>
		/// Packs x in the low word and y in the high word, as signed 16-bit values. 0x00C8FF9C
		/// gives x = -100 and y = 200; reading the words unsigned would turn -100 into 65436.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetMessagePos();

		/// <summary>
		/// Milliseconds on the same clock as GetTickCount, so it wraps the same way; compare two
		/// readings by subtraction.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetMessageTime();

		/// <summary>
		/// EntryPoint binds this name to the GetWindow export, the same function as the GetWindow
		/// declaration further down.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "GetWindow", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HWND()]
		internal extern static UInt32 GetNextWindow([Borland.Vcl.HWND] UInt32 hWnd, UInt32 uCmd);

		/// <summary>
		/// For a top-level window that has an owner, this returns the owner.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HWND()]
		internal extern static UInt32 GetParent([Borland.Vcl.HWND] UInt32 hWnd);

		/// <summary>
		/// cbSize and fMask in the struct must be set before the call; only the fields named in
		/// fMask are filled.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool GetScrollInfo([Borland.Vcl.HWND] UInt32 hWnd, int BarFlag, ref Borland.Vcl.tagSCROLLINFO ScrollInfo);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetScrollPos([Borland.Vcl.HWND] UInt32 hWnd, int nBar);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool GetScrollRange([Borland.Vcl.HWND] UInt32 hWnd, int nBar, out Int32 lpMinPos, out Int32 lpMaxPos);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HMENU()]
		internal extern static UInt32 GetSubMenu([Borland.Vcl.HMENU] UInt32 hMenu, int nPos);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetSysColor(int nIndex);

		/// <summary>
		/// The brush belongs to the system and must not be deleted.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HBRUSH()]
		internal extern static UInt32 GetSysColorBrush(int nIndex);

		/// <summary>
		/// A nonzero bRevert resets the system menu to its default and returns 0.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HMENU()]
		internal extern static UInt32 GetSystemMenu([Borland.Vcl.HWND] UInt32 hWnd, LongBool bRevert);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetSystemMetrics(int nIndex);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HWND()]
		internal extern static UInt32 GetTopWindow([Borland.Vcl.HWND] UInt32 hWnd);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HWND()]
		internal extern static UInt32 GetWindow([Borland.Vcl.HWND] UInt32 hWnd, UInt32 uCmd);

		/// <summary>
		/// Covers the whole window including its non-client area. Return the DC through ReleaseDC.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HDC()]
		internal extern static UInt32 GetWindowDC([Borland.Vcl.HWND] UInt32 hWnd);

		/// <summary>
		/// Negative indices select fixed fields such as style, extended style and window procedure.
		/// Non-negative indices read extra window bytes.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetWindowLong([Borland.Vcl.HWND] UInt32 hWnd, int nIndex);

		/// <summary>
		/// The struct's length field must be set before the call.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool GetWindowPlacement([Borland.Vcl.HWND] UInt32 hWnd, [Out] out Borland.Vcl.tagWINDOWPLACEMENT WindowPlacement);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool GetWindowRect([Borland.Vcl.HWND] UInt32 hWnd, out Borland.Vcl.TRect lpRect);

		/// <summary>
		/// nMaxCount includes room for the null. The return is the length copied, 0 for an empty
		/// title or on failure.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int GetWindowText([Borland.Vcl.HWND] UInt32 hWnd, StringBuilder lpString, int nMaxCount);

		/// <summary>
		/// Pass IntPtr.Zero when only the thread id is wanted; the out overload below also returns
		/// the process id.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetWindowThreadProcessId([Borland.Vcl.HWND] UInt32 hWnd, IntPtr lpdwProcessId);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 GetWindowThreadProcessId([Borland.Vcl.HWND] UInt32 hWnd, out UInt32 dwProcessId);

		/// <summary>
		/// Negative amounts shrink the rectangle. Starting from 10,10,50,50 with dx and dy of -5
		/// gives 15,15,45,45.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool InflateRect(ref Borland.Vcl.TRect lprc, int dx, int dy);

		/// <summary>
		/// uFlags decides whether uPosition is read as a zero-based position or as an item's
		/// command id.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool InsertMenu([Borland.Vcl.HMENU] UInt32 hMenu, UInt32 uPosition, UInt32 uFlags, UInt32 uIDNewItem, string lpNewItem);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool InsertMenuItem([Borland.Vcl.HMENU] UInt32 p1, UInt32 p2, LongBool p3, [In] ref Borland.Vcl.tagMENUITEMINFO p4);

		/// <summary>
		/// Returns zero and sets lprcDst to an empty rectangle when there is no overlap. 0,0,10,10
		/// and 5,5,20,20 give 5,5,10,10.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool IntersectRect(out Borland.Vcl.TRect lprcDst, [In] ref Borland.Vcl.TRect lprcSrc1, [In] ref Borland.Vcl.TRect lprcSrc2);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool IntersectRect(out Borland.Vcl.TRect lprcDst, [In] ref Borland.Vcl.TRect lprcSrc1, IntPtr lprcSrc2);

		/// <summary>
		/// Adds the area to the update region; painting happens later when a paint message arrives.
		/// The IntPtr overload with IntPtr.Zero invalidates the whole client area.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool InvalidateRect([Borland.Vcl.HWND] UInt32 hWnd, [In] ref Borland.Vcl.TRect lpRect, LongBool bErase);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool InvalidateRect([Borland.Vcl.HWND] UInt32 hWnd, IntPtr lpRect, LongBool bErase);

		/// <summary>
		/// CharSet.Auto binds the wide form, so ch is tested as one UTF-16 code unit.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool IsCharAlpha(char ch);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool IsCharAlphaNumeric(char ch);

		/// <summary>
		/// Nonzero when hWnd is a child or deeper descendant of hWndParent.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool IsChild([Borland.Vcl.HWND] UInt32 hWndParent, [Borland.Vcl.HWND] UInt32 hWnd);

		/// <summary>
		/// When this returns nonzero, the message, including keyboard navigation, is already
		/// handled and must not reach TranslateMessage or DispatchMessage.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool IsDialogMessage([Borland.Vcl.HWND] UInt32 hDlg, [In] ref Borland.Vcl.tagMSG lpMsg);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool IsIconic([Borland.Vcl.HWND] UInt32 hWnd);

		/// <summary>
		/// Handle values can be reused after a window is destroyed, so a true result does not prove
		/// it is the same window.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool IsWindow([Borland.Vcl.HWND] UInt32 hWnd);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool IsWindowEnabled([Borland.Vcl.HWND] UInt32 hWnd);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool IsWindowVisible([Borland.Vcl.HWND] UInt32 hWnd);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool IsZoomed([Borland.Vcl.HWND] UInt32 hWnd);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool KillTimer([Borland.Vcl.HWND] UInt32 hWnd, UInt32 uIDEvent);

		/// <summary>
		/// Takes the resource id as an integer where a name pointer would go, the form for ids
		/// below 65536.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HBITMAP()]
		internal extern static UInt32 LoadBitmap([Borland.Vcl.HINST] int hInstance, int lpBitmapID);

		/// <summary>
		/// hInstance 0 with a predefined id loads a shared system cursor.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HICON()]
		internal extern static UInt32 LoadCursor([Borland.Vcl.HINST] int hInstance, int lpCursorId);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HICON()]
		internal extern static UInt32 LoadIcon([Borland.Vcl.HINST] int hInstance, string lpIconName);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HICON()]
		internal extern static UInt32 LoadIcon([Borland.Vcl.HINST] int hInstance, int lpIconId);

		/// <summary>
		/// Returns the image handle as an int, 0 on failure. The two overloads take the image by
		/// name or by integer id.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int LoadImage([Borland.Vcl.HINST] int hInst, string ImageName, UInt32 ImageType, int X, int Y, UInt32 Flags);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int LoadImage([Borland.Vcl.HINST] int hInst, int ImageName, UInt32 ImageType, int X, int Y, UInt32 Flags);

		/// <summary>
		/// pwszKLID is a layout identifier string of eight hexadecimal digits.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HKL()]
		internal extern static UInt32 LoadKeyboardLayout(string pwszKLID, UInt32 Flags);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 MapVirtualKey(UInt32 uCode, UInt32 uMapType);

		/// <summary>
		/// With the TRect overload and cPoints 2, both corners are converted. The return packs the
		/// horizontal offset in its low word and the vertical offset in its high word.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int MapWindowPoints([Borland.Vcl.HWND] UInt32 hWndFrom, [Borland.Vcl.HWND] UInt32 hWndTo, ref Borland.Vcl.TRect lpPoints, UInt32 cPoints);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int MapWindowPoints([Borland.Vcl.HWND] UInt32 hWndFrom, [Borland.Vcl.HWND] UInt32 hWndTo, ref Borland.Vcl.TPoint lpPoints, UInt32 cPoints);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool MessageBeep(UInt32 uType);

		/// <summary>
		/// Blocks in its own modal loop and returns the id of the button pressed, 0 on failure.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int MessageBox([Borland.Vcl.HWND] UInt32 hWnd, string lpText, string lpCaption, UInt32 uType);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool OffsetRect(ref Borland.Vcl.TRect lprc, int dx, int dy);

		/// <summary>
		/// Fails while another window has the clipboard open. With hWndNewOwner of 0, a following
		/// EmptyClipboard leaves no owner, and SetClipboardData then fails.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool OpenClipboard([Borland.Vcl.HWND] UInt32 hWndNewOwner);

		/// <summary>
		/// Returns at once without waiting. A wRemoveMsg of 1 takes the message off the queue;
		/// filters of 0 and 0 accept every message.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool PeekMessage(out Borland.Vcl.tagMSG lpMsg, [Borland.Vcl.HWND] UInt32 hWnd, UInt32 wMsgFilterMin, UInt32 wMsgFilterMax, UInt32 wRemoveMsg);

		/// <summary>
		/// Queues the message and returns at once, so data referenced through lParam must stay
		/// valid until the receiver handles it.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool PostMessage([Borland.Vcl.HWND] UInt32 hWnd, UInt32 Msg, int wParam, int lParam);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static void PostQuitMessage(int nExitCode);

		/// <summary>
		/// The IntPtr overload below allows IntPtr.Zero for the rectangle, meaning the whole window
		/// or the region hrgnUpdate.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool RedrawWindow([Borland.Vcl.HWND] UInt32 hWnd, [In] ref Borland.Vcl.TRect lprcUpdate, [Borland.Vcl.HRGN] UInt32 hrgnUpdate, UInt32 flags);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool RedrawWindow([Borland.Vcl.HWND] UInt32 hWnd, IntPtr lprcUpdate, [Borland.Vcl.HRGN] UInt32 hrgnUpdate, UInt32 flags);

		/// <summary>
		/// Returns the class atom, or 0 on failure, which includes registering the same class name
		/// twice for one instance.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt16 RegisterClass([In] ref Borland.Vcl.tagWNDCLASS lpWndClass);

		/// <summary>
		/// The same string yields the same id throughout the session, in the range 0xC000 to
		/// 0xFFFF, and 0 on failure. HwndMSWheel depends on this to agree on message numbers with
		/// another process.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 RegisterWindowMessage(string lpString);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool ReleaseCapture();

		/// <summary>
		/// Returns 1 when the DC was released and 0 when it was not.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int ReleaseDC([Borland.Vcl.HWND] UInt32 hWnd, [Borland.Vcl.HDC] UInt32 hDC);

		/// <summary>
		/// Unlike DeleteMenu, this leaves an attached submenu alive, so it can be reused or must be
		/// destroyed separately.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool RemoveMenu([Borland.Vcl.HMENU] UInt32 hMenu, UInt32 uPosition, UInt32 uFlags);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool ScreenToClient([Borland.Vcl.HWND] UInt32 hWnd, ref Borland.Vcl.TPoint lpPoint);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool ScrollWindow([Borland.Vcl.HWND] UInt32 hWnd, int XAmount, int YAmount, [In] ref Borland.Vcl.TRect Rect, [In] ref Borland.Vcl.TRect ClipRect);

		/// <summary>
		/// IntPtr.Zero for both rectangles scrolls the whole client area.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool ScrollWindow([Borland.Vcl.HWND] UInt32 hWnd, int XAmount, int YAmount, IntPtr Rect, IntPtr ClipRect);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool ScrollWindowEx([Borland.Vcl.HWND] UInt32 hWnd, int dx, int dy, [In] ref Borland.Vcl.TRect prcScroll, [In] ref Borland.Vcl.TRect prcClip, [Borland.Vcl.HRGN] UInt32 hrgnUpdate, IntPtr prcUpdate, UInt32 flags);

		/// <summary>
		/// Waits until the target window procedure returns, even when the window belongs to another
		/// thread, and returns its result.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int SendMessage([Borland.Vcl.HWND] UInt32 hWnd, UInt32 Msg, int wParam, int lParam);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HWND()]
		internal extern static UInt32 SetActiveWindow([Borland.Vcl.HWND] UInt32 hWnd);

		/// <summary>
		/// Returns the window that held capture before. Capture lasts until ReleaseCapture is
		/// called or another window takes it.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HWND()]
		internal extern static UInt32 SetCapture([Borland.Vcl.HWND] UInt32 hWnd);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SetCaretPos(int X, int Y);

		/// <summary>
		/// Changes the class itself, so every window of the class is affected, including existing
		/// ones.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 SetClassLong([Borland.Vcl.HWND] UInt32 hWnd, int nIndex, int dwNewLong);

		/// <summary>
		/// On success the clipboard owns hMem, and the caller must neither lock nor free it
		/// afterwards. Unlock the block before calling.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int SetClipboardData(UInt32 uFormat, int hMem);

		/// <summary>
		/// Returns the previous cursor. On each mouse move the window's class cursor is set again
		/// unless that class cursor is 0.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HICON()]
		internal extern static UInt32 SetCursor([Borland.Vcl.HICON] UInt32 hCursor);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SetCursorPos(int X, int Y);

		/// <summary>
		/// Returns the window that had focus before, or 0.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HWND()]
		internal extern static UInt32 SetFocus([Borland.Vcl.HWND] UInt32 hWnd);

		/// <summary>
		/// The system may refuse the request, and the return then is zero.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SetForegroundWindow([Borland.Vcl.HWND] UInt32 hWnd);

		/// <summary>
		/// KeyState must hold 256 bytes. It changes only the calling thread's key state.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SetKeyboardState([In] byte[] KeyState);

		/// <summary>
		/// Declared with a C# bool return and an int handle. bool marshals as a 4-byte Win32 BOOL
		/// by default. The window needs the layered extended style. bAlpha runs from 0, fully
		/// transparent, to 255, opaque; dwFlags 1 makes crKey the transparent color and 2 applies
		/// bAlpha.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal static extern bool SetLayeredWindowAttributes(int Hwnd, uint crKey, byte bAlpha, uint dwFlags);

		/// <summary>
		/// The menu that was there before is detached but not destroyed.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SetMenu([Borland.Vcl.HWND] UInt32 hWnd, [Borland.Vcl.HMENU] UInt32 hMenu);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SetMenuItemInfo([Borland.Vcl.HMENU] UInt32 p1, UInt32 p2, LongBool p3, [In] ref Borland.Vcl.tagMENUITEMINFO p4);

		/// <summary>
		/// Returns the previous parent, or 0 on failure.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HWND()]
		internal extern static UInt32 SetParent([Borland.Vcl.HWND] UInt32 hWndChild, [Borland.Vcl.HWND] UInt32 hWndNewParent);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SetRect(out Borland.Vcl.TRect lprc, int xLeft, int yTop, int xRight, int yBottom);

		/// <summary>
		/// Returns the scroll box position after the change.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int SetScrollInfo([Borland.Vcl.HWND] UInt32 hWnd, int BarFlag, [In] ref Borland.Vcl.tagSCROLLINFO ScrollInfo, LongBool Redraw);

		/// <summary>
		/// Returns the previous position of the scroll box.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int SetScrollPos([Borland.Vcl.HWND] UInt32 hWnd, int nBar, int nPos, LongBool bRedraw);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SetScrollRange([Borland.Vcl.HWND] UInt32 hWnd, int nBar, int nMinPos, int nMaxPos, LongBool bRedraw);

		/// <summary>
		/// Only a native pointer to the delegate is kept, so the caller must keep a reference until
		/// KillTimer. With hWnd 0, nIDEvent is ignored and the return is a new timer id.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static UInt32 SetTimer([Borland.Vcl.HWND] UInt32 hWnd, UInt32 nIDEvent, UInt32 uElapse, Borland.Vcl.TFNTimerProc lpTimerFunc);

		/// <summary>
		/// Returns the previous value. Because 0 can be a valid previous value, failure is told
		/// apart by the saved last error.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static int SetWindowLong([Borland.Vcl.HWND] UInt32 hWnd, int nIndex, int dwNewLong);

		/// <summary>
		/// Subclasses a window. The returned IntPtr is the previous procedure, which goes to the
		/// IntPtr CallWindowProc overload for unhandled messages. The delegate must stay referenced
		/// while it is installed.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static IntPtr SetWindowLong([Borland.Vcl.HWND] UInt32 hWnd, int nIndex, Borland.Vcl.TFNWndProc dwNewLong);

		/// <summary>
		/// As with GetWindowPlacement, the struct's length field must be set.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SetWindowPlacement([Borland.Vcl.HWND] UInt32 hWnd, [In] ref Borland.Vcl.tagWINDOWPLACEMENT WindowPlacement);

		/// <summary>
		/// Flags in uFlags tell it to ignore the position, the size or the Z-order arguments.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SetWindowPos([Borland.Vcl.HWND] UInt32 hWnd, [Borland.Vcl.HWND] UInt32 hWndInsertAfter, int X, int Y, int cx, int cy, UInt32 uFlags);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SetWindowText([Borland.Vcl.HWND] UInt32 hWnd, string lpString);

		/// <summary>
		/// Returns the handle needed by CallNextHookEx and UnhookWindowsHookEx, or 0 on failure.
		/// The delegate must stay referenced until unhooked; the overload below takes the other
		/// hook delegate type.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HHOOK()]
		internal extern static UInt32 SetWindowsHookEx(int idHook, Borland.Vcl.TFNHookProc lpfn, [Borland.Vcl.HINST] int hmod, UInt32 dwThreadId);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HHOOK()]
		internal extern static UInt32 SetWindowsHookEx(int idHook, Borland.Vcl.TFNMsgHookProc lpfn, [Borland.Vcl.HINST] int hmod, UInt32 dwThreadId);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool ShowOwnedPopups([Borland.Vcl.HWND] UInt32 hWnd, LongBool fShow);

		/// <summary>
		/// Returns nonzero when the window was visible before the call; it is not a success flag.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool ShowWindow([Borland.Vcl.HWND] UInt32 hWnd, int nCmdShow);

		/// <summary>
		/// dwTime is the animation length in milliseconds. The flags choose the effect and whether
		/// the window is shown or hidden.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool AnimateWindow([Borland.Vcl.HWND] UInt32 hWnd, UInt32 dwTime, UInt32 dwFlags);

		/// <summary>
		/// The overloads differ only in the shape of pvParam, which each uiAction reads or writes.
		/// fWinIni 0 applies a change without saving it.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SystemParametersInfo(UInt32 uiAction, UInt32 uiParam, IntPtr pvParam, UInt32 fWinIni);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SystemParametersInfo(UInt32 uiAction, UInt32 uiParam, ref Borland.Vcl.TRect pvParam, UInt32 fWinIni);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SystemParametersInfo(UInt32 uiAction, UInt32 uiParam, ref Borland.Vcl.tagLOGFONT pvParam, UInt32 fWinIni);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SystemParametersInfo(UInt32 uiAction, UInt32 uiParam, ref Borland.Vcl.tagANIMATIONINFO pvParam, UInt32 fWinIni);

		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool SystemParametersInfo(UInt32 uiAction, UInt32 uiParam, ref Int32 pvParam, UInt32 fWinIni);

		/// <summary>
		/// cbSize must be set. A leave request is cancelled after one leave notification, so it has
		/// to be requested again.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool TrackMouseEvent(ref Borland.Vcl.tagTRACKMOUSEEVENT EventTrack);

		/// <summary>
		/// Runs modally until the menu closes. Pass 0 for nReserved and IntPtr.Zero for prcRect.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool TrackPopupMenu([Borland.Vcl.HMENU] UInt32 hMenu, UInt32 uFlags, int x, int y, int nReserved, [Borland.Vcl.HWND] UInt32 hWnd, IntPtr prcRect);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool TranslateMDISysAccel([Borland.Vcl.HWND] UInt32 hWndClient, [In] ref Borland.Vcl.tagMSG lpMsg);

		/// <summary>
		/// Posts character messages generated from key messages. It goes between PeekMessage and
		/// DispatchMessage so the characters arrive after their key message.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool TranslateMessage([In] ref Borland.Vcl.tagMSG lpMsg);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool UnhookWindowsHookEx([Borland.Vcl.HHOOK] UInt32 hhk);

		/// <summary>
		/// Fails while windows of the class still exist.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool UnregisterClass(string lpClassName, [Borland.Vcl.HINST] int hInstance);

		/// <summary>
		/// Sends a paint message directly, bypassing the queue, but only when the update region is
		/// not empty.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool UpdateWindow([Borland.Vcl.HWND] UInt32 hWnd);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool ValidateRect([Borland.Vcl.HWND] UInt32 hWnd, [In] ref Borland.Vcl.TRect lpRect);

		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool ValidateRect([Borland.Vcl.HWND] UInt32 hWnd, IntPtr lpRect);

		/// <summary>
		/// Blocks the thread until a new message enters its queue.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		internal extern static LongBool WaitMessage();

		/// <summary>
		/// Point is in screen coordinates and passes by value. Hidden and disabled windows are
		/// skipped.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		[SuppressUnmanagedCodeSecurity]
		[return: Borland.Vcl.HWND()]
		internal extern static UInt32 WindowFromPoint(Borland.Vcl.TPoint Point);

		/// <summary>
		/// The static constructor makes other units initialize before any member of this class is
		/// used.
		/// </summary>
		static Windows()
		{
			// RunClassConstructor runs a type's static constructor unless it has already run, so
			// the System unit and Types are always ready before Initialize is called on the next
			// lines.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			Initialize();
		}

		/// <summary>
		/// Packs red into the low byte, green into the next and blue into the third, the COLORREF
		/// layout 0x00BBGGRR. RGB(0x12, 0x34, 0x56) gives 0x00563412, and since each input is a
		/// byte the top byte stays 0.
		/// </summary>
		internal static UInt32 RGB(byte r, byte g, byte b)
		{
			UInt32 result = (UInt32)((int)r | (int)g << 8 | (int)b << 16);
			return result;
		}

		/// <summary>
		/// Calls CreateWindowEx with an extended style of 0 and the pointer form of the creation
		/// data.
		/// </summary>
		[return: Borland.Vcl.HWND()]
		internal static UInt32 CreateWindow(string lpClassName, string lpWindowName, UInt32 dwStyle, int X, int Y, int nWidth, int nHeight, [Borland.Vcl.HWND] UInt32 hWndParent, [Borland.Vcl.HMENU] UInt32 hMenu, [Borland.Vcl.HINST] int hInstance, IntPtr lpParam)
		{
			UInt32 result = CreateWindowEx(0, lpClassName, lpWindowName, dwStyle, X, Y, nWidth, nHeight, hWndParent, hMenu, hInstance, lpParam);
			return result;
		}

		/// <summary>
		/// Finds the helper window that serves wheel messages by its fixed class name and title,
		/// registers three message ids, and fills all five ref arguments on every path. The return
		/// is the window handle, or 0 when no such window exists.
		/// </summary>
		[return: Borland.Vcl.HWND()]
		internal static UInt32 HwndMSWheel(ref UInt32 puiMsh_MsgMouseWheel, ref UInt32 puiMsh_Msg3DSupport, ref UInt32 puiMsh_MsgScrollLines, ref LongBool pf3DSupport, ref Int32 piScrollLines)
		{
			UInt32 result = FindWindow("MouseZ", "Magellan MSWHEEL");
			// The message ids are registered whether or not the window was found, so callers can
			// still compare incoming messages with them.
			puiMsh_MsgMouseWheel = RegisterWindowMessage("MSWHEEL_ROLLMSG");
			puiMsh_Msg3DSupport = RegisterWindowMessage("MSH_WHEELSUPPORT_MSG");
			puiMsh_MsgScrollLines = RegisterWindowMessage("MSH_SCROLL_LINES_MSG");
			// & evaluates both sides. A query is sent only when the id is nonzero and the window
			// exists, because a zero id or a zero handle leaves nothing to ask.
			if (((puiMsh_Msg3DSupport != 0) & (result != 0)))
			{
				// A nonzero reply becomes 1 and is negated to -1, so the LongBool conversion
				// receives -1 for true and 0 for false; for example, a reply of 5 stores -1.
				pf3DSupport = (LongBool)(-(((SendMessage(result, puiMsh_Msg3DSupport, 0, 0) != 0) ? 1 : 0)));
			}
			else
			{
				pf3DSupport = (LongBool)0;
			}
			if (((puiMsh_MsgScrollLines != 0) & (result != 0)))
			{
				// The window's reply is used directly as the number of lines per wheel step.
				piScrollLines = SendMessage(result, puiMsh_MsgScrollLines, 0, 0);
			}
			else
			{
				// Falls back to 3 lines per wheel step when the window or the scroll-lines message
				// is missing.
				piScrollLines = 3;
			}
			return result;
		}

		internal static void Initialize()
		{
		}

		/// <summary>
		/// Private and abstract, so it is never instantiated. Each field's type records which
		/// managed struct, delegate or IntPtr stands for a native or Delphi type name, often
		/// listing both the tag form and the T-prefixed form.
		/// </summary>
		private abstract class NativeTypeAliases
		{
			/// <summary>
			/// The native BOOL name maps to LongBool, the type the externs above return for success
			/// flags.
			/// </summary>
			private LongBool BOOL;
			/// <summary>
			/// Pointer, security descriptor and procedure-address names all map to IntPtr.
			/// </summary>
			private IntPtr PSID;
			private IntPtr PSECURITY_DESCRIPTOR;
			private IntPtr FARPROC;
			private IntPtr TFarProc;
			private IntPtr PROC_22;
			private Borland.Vcl.TPoint TPoint;
			private Borland.Vcl.TRect TRect;
			private Borland.Vcl.TSize TSize;
			/// <summary>
			/// Several point names, including the long-point form, share the single TPoint struct.
			/// </summary>
			private Borland.Vcl.TPoint tagPoint;
			private Borland.Vcl.TPoint _POINTL;
			private Borland.Vcl.TPoint TPointL;
			private Borland.Vcl.TSize tagSIZE;
			private Borland.Vcl.TSize SIZE;
			private IntPtr ENUMRESTYPEPROC;
			private IntPtr ENUMRESNAMEPROC;
			private IntPtr ENUMRESLANGPROC;
			private IntPtr TWinTrustSubject;
			private Borland.Vcl.tagBITMAP TBitmap;
			private Borland.Vcl.tagBITMAP BITMAP;
			private Borland.Vcl.tagRGBQUAD TRGBQuad;
			private Borland.Vcl.tagRGBQUAD RGBQUAD;
			private Borland.Vcl.tagBITMAPINFOHEADER TBitmapInfoHeader;
			private Borland.Vcl.tagBITMAPINFOHEADER BITMAPINFOHEADER;
			private Borland.Vcl.tagBITMAPINFO TBitmapInfo;
			private Borland.Vcl.tagBITMAPINFO BITMAPINFO;
			private Borland.Vcl.tagMETAFILEPICT TMetafilePict;
			private Borland.Vcl.tagMETAFILEPICT METAFILEPICT;
			private Borland.Vcl.tagENHMETAHEADER TEnhMetaHeader;
			private Borland.Vcl.tagENHMETAHEADER ENHMETAHEADER;
			private Borland.Vcl.tagTEXTMETRIC TTextMetric;
			private Borland.Vcl.tagTEXTMETRIC TEXTMETRIC;
			private Borland.Vcl.tagLOGBRUSH TLogBrush;
			private Borland.Vcl.tagLOGBRUSH LOGBRUSH;
			/// <summary>
			/// TPattern shares the brush struct with TLogBrush and LOGBRUSH.
			/// </summary>
			private Borland.Vcl.tagLOGBRUSH TPattern;
			private Borland.Vcl.tagLOGPEN TLogPen;
			private Borland.Vcl.tagLOGPEN LOGPEN;
			private Borland.Vcl.tagEXTLOGPEN TExtLogPen;
			private Borland.Vcl.tagEXTLOGPEN EXTLOGPEN;
			private Borland.Vcl.tagLOGFONT TLogFont;
			private Borland.Vcl.tagLOGFONT LOGFONT;
			/// <summary>
			/// Three device-mode names map to one struct, the same one CreateDC and CreateIC take
			/// by reference.
			/// </summary>
			private Borland.Vcl._devicemode TDeviceMode;
			private Borland.Vcl._devicemode DEVMODE;
			private Borland.Vcl._devicemode TDevMode;
			/// <summary>
			/// The font enumeration callback name maps to the delegate type that EnumFonts and
			/// EnumFontFamiliesEx accept.
			/// </summary>
			private Borland.Vcl.TFNOldFontEnumProc TFNFontEnumProc;
			private Borland.Vcl._TRIVERTEX TTriVertex;
			private Borland.Vcl._TRIVERTEX TRIVERTEX;
			private Borland.Vcl._GRADIENT_RECT TGradientRect;
			private Borland.Vcl._GRADIENT_RECT GRADIENT_RECT;
			private Borland.Vcl.tagDIBSECTION TDIBSection;
			private Borland.Vcl.tagDIBSECTION DIBSECTION;
			private Borland.Vcl._DOCINFO TDocInfo;
			private Borland.Vcl._DOCINFO DOCINFO;
			private Borland.Vcl.tagWNDCLASS TWndClass;
			private Borland.Vcl.tagWNDCLASS WNDCLASS;
			private Borland.Vcl.tagMSG TMsg;
			private Borland.Vcl.tagMSG MSG;
			private Borland.Vcl.tagMINMAXINFO TMinMaxInfo;
			private Borland.Vcl.tagMINMAXINFO MINMAXINFO;
			private Borland.Vcl.tagWINDOWPOS TWindowPos;
			private Borland.Vcl.tagWINDOWPOS WINDOWPOS;
			private Borland.Vcl.tagNCCALCSIZE_PARAMS TNCCalcSizeParams;
			private Borland.Vcl.tagNCCALCSIZE_PARAMS NCCALCSIZE_PARAMS;
			private Borland.Vcl.tagTRACKMOUSEEVENT TTrackMouseEvent;
			private Borland.Vcl.tagACCEL TAccel;
			private Borland.Vcl.tagACCEL ACCEL;
			private Borland.Vcl.tagPAINTSTRUCT TPaintStruct;
			private Borland.Vcl.tagPAINTSTRUCT PAINTSTRUCT;
			private Borland.Vcl.tagWINDOWPLACEMENT TWindowPlacement;
			private Borland.Vcl.tagWINDOWPLACEMENT WINDOWPLACEMENT;
			private Borland.Vcl.tagNMHDR TNMHdr;
			private Borland.Vcl.tagNMHDR NMHDR;
			private Borland.Vcl.tagMEASUREITEMSTRUCT TMeasureItemStruct;
			private Borland.Vcl.tagMEASUREITEMSTRUCT MEASUREITEMSTRUCT;
			private Borland.Vcl.tagDRAWITEMSTRUCT TDrawItemStruct;
			private Borland.Vcl.tagDRAWITEMSTRUCT DRAWITEMSTRUCT;
			private Borland.Vcl.tagDELETEITEMSTRUCT TDeleteItemStruct;
			private Borland.Vcl.tagDELETEITEMSTRUCT DELETEITEMSTRUCT;
			private Borland.Vcl.tagCOMPAREITEMSTRUCT TCompareItemStruct;
			private Borland.Vcl.tagCOMPAREITEMSTRUCT COMPAREITEMSTRUCT;
			/// <summary>
			/// The device-notification handle maps to IntPtr, not to one of the 32-bit integer
			/// handle forms used in the externs.
			/// </summary>
			private IntPtr HDEVNOTIFY;
			private Borland.Vcl.tagCLIENTCREATESTRUCT TClientCreateStruct;
			private Borland.Vcl.tagCLIENTCREATESTRUCT CLIENTCREATESTRUCT;
			private Borland.Vcl.tagMENUITEMINFO TMenuItemInfo;
			private Borland.Vcl.tagMENUITEMINFO MENUITEMINFO;
			private Borland.Vcl.tagHELPINFO THelpInfo;
			private Borland.Vcl.tagHELPINFO HELPINFO;
			private Borland.Vcl.tagSCROLLINFO TScrollInfo;
			private Borland.Vcl.tagSCROLLINFO SCROLLINFO;
			private Borland.Vcl.tagMDICREATESTRUCT TMDICreateStruct;
			private Borland.Vcl.tagMDICREATESTRUCT MDICREATESTRUCT;
			private Borland.Vcl.tagNONCLIENTMETRICS TNonClientMetrics;
			private Borland.Vcl.tagNONCLIENTMETRICS NONCLIENTMETRICS;
			private Borland.Vcl.tagANIMATIONINFO TAnimationInfo;
			private Borland.Vcl.tagANIMATIONINFO ANIMATIONINFO;
			private Borland.Vcl._SMALL_RECT TSmallRect;
			private Borland.Vcl._SMALL_RECT SMALL_RECT;
		}
	}
}
