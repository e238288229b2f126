/*
 * Wraps comctl32 image-list entry points and builds list-view helpers that turn each operation
 * into a window message sent to a control handle. Image-list imports are called directly. The
 * ListView_ helpers go through Windows.SendMessage, through SendLVSortMessage, or through the
 * struct, text and array senders in Messages and in this class. Helpers whose message carries text
 * pick an ANSI or a wide message number from Marshal.SystemDefaultCharSize. BOOL-style results
 * become LongBool as -1 for nonzero and 0 for zero. The static constructor runs the class
 * constructors of the units this code depends on before any member is used.
 */
namespace Borland.Vcl.Units {
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.IO;
    /// <summary>
    /// All members are static. Window, device-context, bitmap and icon handles travel as uint
    /// tagged with marker attributes, while image-list handles travel as plain int.
    /// </summary>
    internal sealed class CommCtrl {
        /// <summary>
        /// Every import in this class suppresses the unmanaged code security check and sets
        /// SetLastError, so Marshal.GetLastWin32Error reports the native error right after the call
        /// returns.
        /// </summary>
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="InitCommonControls", SetLastError=true)]
        internal static extern unsafe void InitCommonControls();
        /// <summary>
        /// Raw import with no exception handling; callers in this class reach it through
        /// InitCommonControlsEx, which turns a thrown exception into a false result.
        /// </summary>
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="InitCommonControlsEx", SetLastError=true)]
        internal static extern unsafe LongBool _InitCommonControlsEx(ref tagINITCOMMONCONTROLSEX ICC);
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_Create", SetLastError=true)]
        internal static extern unsafe int ImageList_Create(int CX, int CY, uint Flags, int Initial, int Grow);
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_Destroy", SetLastError=true)]
        internal static extern unsafe LongBool ImageList_Destroy(int ImageList);
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_GetImageCount", SetLastError=true)]
        internal static extern unsafe int ImageList_GetImageCount(int ImageList);
        /// <summary>
        /// Returns the index given to the new image, or -1 when comctl32 cannot add it.
        /// </summary>
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_Add", SetLastError=true)]
        internal static extern unsafe int ImageList_Add(int ImageList, [HBITMAP()] uint Image, [HBITMAP()] uint Mask);
        /// <summary>
        /// An Index of -1 appends the icon instead of replacing one; ImageList_AddIcon relies on
        /// this.
        /// </summary>
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_ReplaceIcon", SetLastError=true)]
        internal static extern unsafe int ImageList_ReplaceIcon(int ImageList, int Index, [HICON()] uint Icon);
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_SetBkColor", SetLastError=true)]
        internal static extern unsafe uint ImageList_SetBkColor(int ImageList, uint ClrBk);
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_GetBkColor", SetLastError=true)]
        internal static extern unsafe uint ImageList_GetBkColor(int ImageList);
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_SetOverlayImage", SetLastError=true)]
        internal static extern unsafe LongBool ImageList_SetOverlayImage(int ImageList, int Image, int Overlay);
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_Draw", SetLastError=true)]
        internal static extern unsafe LongBool ImageList_Draw(int ImageList, int Index, [HDC()] uint Dest, int X, int Y, uint Style);
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_Replace", SetLastError=true)]
        internal static extern unsafe LongBool ImageList_Replace(int ImageList, int Index, [HBITMAP()] uint Image, [HBITMAP()] uint Mask);
        /// <summary>
        /// Unlike ImageList_Draw, this takes an explicit drawing size plus background and
        /// foreground colours that blend with the image according to Style.
        /// </summary>
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_DrawEx", SetLastError=true)]
        internal static extern unsafe LongBool ImageList_DrawEx(int ImageList, int Index, [HDC()] uint Dest, int X, int Y, int DX, int DY, uint Bk, uint Fg, uint Style);
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_Remove", SetLastError=true)]
        internal static extern unsafe LongBool ImageList_Remove(int ImageList, int Index);
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_GetIcon", SetLastError=true)]
        [return: HICON()]
        internal static extern unsafe uint ImageList_GetIcon(int ImageList, int Index, uint Flags);
        /// <summary>
        /// Two overloads share this entry point: this one takes a resource name as a string, and
        /// the next takes an integer resource identifier as uint. CharSet.Auto resolves both to the
        /// ANSI or wide export to match the platform.
        /// </summary>
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Auto, EntryPoint="ImageList_LoadImage", SetLastError=true)]
        internal static extern unsafe int ImageList_LoadImage(int Instance, string Bmp, int CX, int Grow, uint Mask, uint pType, uint Flags);
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Auto, EntryPoint="ImageList_LoadImage", SetLastError=true)]
        internal static extern unsafe int ImageList_LoadImage(int Instance, uint BmpID, int CX, int Grow, uint Mask, uint pType, uint Flags);
        /// <summary>
        /// Drag calls form a sequence: BeginDrag first, then DragEnter, DragMove and DragLeave
        /// while the image is over a window, and EndDrag last.
        /// </summary>
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_BeginDrag", SetLastError=true)]
        internal static extern unsafe LongBool ImageList_BeginDrag(int ImageList, int Track, int XHotSpot, int YHotSpot);
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_EndDrag", SetLastError=true)]
        internal static extern unsafe LongBool ImageList_EndDrag();
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_DragEnter", SetLastError=true)]
        internal static extern unsafe LongBool ImageList_DragEnter([HWND()] uint LockWnd, int X, int Y);
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_DragLeave", SetLastError=true)]
        internal static extern unsafe LongBool ImageList_DragLeave([HWND()] uint LockWnd);
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_DragMove", SetLastError=true)]
        internal static extern unsafe LongBool ImageList_DragMove(int X, int Y);
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_DragShowNolock", SetLastError=true)]
        internal static extern unsafe LongBool ImageList_DragShowNolock(LongBool Show);
        /// <summary>
        /// Returns the handle of the temporary drag image list and fills the current drag position
        /// and the image hot spot.
        /// </summary>
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_GetDragImage", SetLastError=true)]
        internal static extern unsafe int ImageList_GetDragImage(out TPoint Point, out TPoint HotSpot);
        /// <summary>
        /// The result is marked as an HRESULT, whereas ImageList_Write reports success as a
        /// LongBool. ImageList_Read returns a new image-list handle built from the stream.
        /// </summary>
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_WriteEx", SetLastError=true)]
        [return: HRESULT()]
        internal static extern unsafe int ImageList_WriteEx(int ImageList, uint Flags, IStream Stream);
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_Read", SetLastError=true)]
        internal static extern unsafe int ImageList_Read(IStream Stream);
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_Write", SetLastError=true)]
        internal static extern unsafe LongBool ImageList_Write(int ImageList, IStream Stream);
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_GetIconSize", SetLastError=true)]
        internal static extern unsafe LongBool ImageList_GetIconSize(int ImageList, out int CX, out int CY);
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_SetIconSize", SetLastError=true)]
        internal static extern unsafe LongBool ImageList_SetIconSize(int ImageList, int CX, int CY);
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("comctl32.dll", CharSet=CharSet.Ansi, EntryPoint="ImageList_GetImageInfo", SetLastError=true)]
        internal static extern unsafe LongBool ImageList_GetImageInfo(int ImageList, int Index, out _IMAGEINFO ImageInfo);
        /// <summary>
        /// The lParam is a PFNLVCOMPARE delegate, so the marshaller passes a native function
        /// pointer. SendMessage is synchronous, so the delegate only has to live for the length of
        /// the call. ListView_SortItems is the only caller here.
        /// </summary>
        [SuppressUnmanagedCodeSecurity()]
        [DllImport("user32.dll", CharSet=CharSet.Auto, EntryPoint="SendMessage", SetLastError=true)]
        internal static extern unsafe int SendLVSortMessage([HWND()] uint hWnd, uint Msg, int wParam, PFNLVCOMPARE lParam);
        /// <summary>
        /// Calls the native initializer and returns its LongBool. Any exception, including a
        /// non-CLS exception that arrives as RuntimeWrappedException, is caught and reported as a
        /// zero (false) result.
        /// </summary>
        internal static LongBool InitCommonControlsEx(ref tagINITCOMMONCONTROLSEX ICC) {
            LongBool Result;
            try {
                Result = _InitCommonControlsEx(ref ICC);
            }
            catch (Exception e) {
                // A non-Exception object thrown by unmanaged or non-CLS code is unwrapped, so the
                // original thrown object is what gets stored.
                object ReportedException = (e is RuntimeWrappedException ? ((RuntimeWrappedException)e).WrappedException : e);
                // LastException holds the exception only between this statement and the one that
                // sets it back to null. After the catch, LastException is null again.
                Borland.Delphi.Units.System.LastException = ReportedException;
                Result = ((LongBool)0);
                Borland.Delphi.Units.System.LastException = null;
            }
            return Result;
        }
        /// <summary>
        /// Appends an icon by calling ImageList_ReplaceIcon with index -1. It returns the new
        /// image's index, or -1 on failure.
        /// </summary>
        internal static int ImageList_AddIcon(int ImageList, [HICON()] uint Icon) {
            int Result = ImageList_ReplaceIcon(ImageList, -1, Icon);
            return Result;
        }
        /// <summary>
        /// Copies LParam into a native buffer from WinUtils.ArrayToNativeBuf and sends that
        /// buffer's address as lParam. The message result is returned unchanged; nothing is read
        /// back from the buffer.
        /// </summary>
        internal static int SendArrayMessage([HWND()] uint Handle, uint Msg, int WParam, Array LParam) {
            int Result;
            unsafe {
                IntPtr PLParam;
                PLParam = WinUtils.ArrayToNativeBuf(LParam, IntPtr.Zero);
                try  {
                    // The pointer is narrowed to int to fit this SendMessage signature.
                    Result = Windows.SendMessage(Handle, Msg, WParam, ((int)(PLParam)));
                }
                finally {
                    // The buffer is released in finally, so it is freed even when SendMessage
                    // throws.
                    Marshal.FreeHGlobal(PLParam);
                }
            }
            return Result;
        }
        /// <summary>
        /// Sends a native buffer and copies its contents back into a new array shaped like LParam.
        /// MsgResult receives the raw message result, and the return value is the array read back.
        /// LParam must not be null, because its length and element type size the buffer.
        /// </summary>
        internal static Array SendGetArrayMessage([HWND()] uint Handle, uint Msg, int WParam, Array LParam, ref int MsgResult, [DefaultParameterValue(false)] bool InitFromLParam) {
            Array Result;
            unsafe {
                IntPtr PLParam = default(IntPtr);
                try  {
                    if (InitFromLParam) {
                        PLParam = WinUtils.ArrayToNativeBuf(LParam, IntPtr.Zero);
                    }
                    else {
                        // When the buffer is not initialized from LParam, it is allocated
                        // uninitialized at Length times the element size. For example, an int[4]
                        // gives 4 * 4 = 16 bytes.
                        PLParam = Marshal.AllocHGlobal((LParam.Length * Marshal.SizeOf(LParam.GetType().GetElementType())));
                    }
                    MsgResult = Windows.SendMessage(Handle, Msg, WParam, ((int)(PLParam)));
                    // The read-back happens before the finally block frees the buffer, so the copy
                    // sees what the control wrote.
                    Result = WinUtils.NativeBufToArray(PLParam, LParam);
                }
                finally {
                    Marshal.FreeHGlobal(PLParam);
                }
            }
            return Result;
        }
        /// <summary>
        /// Moves an overlay index into the bits above the low byte. For example, index 2 gives 2
        /// &lt;&lt; 8 = 512, which is then combined into an item state.
        /// </summary>
        internal static int IndexToOverlayMask(int Index) {
            int Result = (Index << 8);
            return Result;
        }
        /// <summary>
        /// The colour goes in lParam and wParam is 0.
        /// </summary>
        internal static LongBool ListView_SetBkColor([HWND()] uint hWnd, uint clrBk) {
            LongBool Result;
            int m;
            m = Windows.SendMessage(hWnd, 4097u, 0, ((int)(clrBk)));
            // A nonzero message result maps to -1 and zero maps to 0, giving the LongBool
            // true/false convention used throughout this class.
            Result = ((LongBool)(-((m != 0) ? 1 : 0)));
            return Result;
        }
        /// <summary>
        /// wParam selects which of the control's image lists to set, and lParam carries the
        /// image-list handle. The message result is returned as an int handle value.
        /// </summary>
        internal static int ListView_SetImageList([HWND()] uint hWnd, int himl, int iImageList) {
            int Result = Windows.SendMessage(hWnd, 4099u, iImageList, himl);
            return Result;
        }
        internal static int ListView_GetItemCount([HWND()] uint hWnd) {
            int Result = Windows.SendMessage(hWnd, 4100u, 0, 0);
            return Result;
        }
        /// <summary>
        /// Shifts a state-image index into bits 12 and up. For example, I = 2 gives 8192.
        /// ListView_GetCheckState and ListView_SetCheckState read and write the same four bits
        /// through the mask 61440, which is 15 &lt;&lt; 12.
        /// </summary>
        internal static int IndexToStateImageMask(int I) {
            int Result = (I << 12);
            return Result;
        }
        /// <summary>
        /// The caller fills pItem's input fields; the control writes the requested fields back into
        /// the same struct.
        /// </summary>
        internal static LongBool ListView_GetItem([HWND()] uint hWnd, ref tagLVITEM pItem) {
            LongBool Result;
            int d;
            int g;
            // A one-byte default character size selects the ANSI message; otherwise the wide
            // message is sent so the struct's text matches the platform encoding.
            if ((Marshal.SystemDefaultCharSize == 1)) {
                // The struct is boxed so SendGetStructMessage can replace it by reference.
                // Unboxing back into pItem is what makes the returned fields visible to the
                // caller.
                object TmpV = pItem;
                d = Messages.SendGetStructMessage(hWnd, 4101u, 0, ref TmpV, true);
                pItem = ((tagLVITEM)(TmpV));
                Result = ((LongBool)(-((d != 0) ? 1 : 0)));
            }
            else {
                object TmpV1 = pItem;
                g = Messages.SendGetStructMessage(hWnd, 4171u, 0, ref TmpV1, true);
                pItem = ((tagLVITEM)(TmpV1));
                Result = ((LongBool)(-((g != 0) ? 1 : 0)));
            }
            return Result;
        }
        /// <summary>
        /// The struct is sent as input only, and nothing is copied back into it.
        /// </summary>
        internal static LongBool ListView_SetItem([HWND()] uint hWnd, [In()] tagLVITEM pItem) {
            LongBool Result;
            if ((Marshal.SystemDefaultCharSize == 1)) {
                Result = ((LongBool)(-((Messages.SendStructMessage(hWnd, 4102u, 0, pItem) != 0) ? 1 : 0)));
            }
            else {
                Result = ((LongBool)(-((Messages.SendStructMessage(hWnd, 4172u, 0, pItem) != 0) ? 1 : 0)));
            }
            return Result;
        }
        /// <summary>
        /// Returns the control's message result unchanged; the result is not converted to a
        /// LongBool here.
        /// </summary>
        internal static int ListView_InsertItem([HWND()] uint hWnd, [In()] tagLVITEM pItem) {
            int Result;
            if ((Marshal.SystemDefaultCharSize == 1)) {
                Result = Messages.SendStructMessage(hWnd, 4103u, 0, pItem);
            }
            else {
                Result = Messages.SendStructMessage(hWnd, 4173u, 0, pItem);
            }
            return Result;
        }
        internal static LongBool ListView_DeleteItem([HWND()] uint hWnd, int i) {
            LongBool Result;
            int m;
            m = Windows.SendMessage(hWnd, 4104u, i, 0);
            Result = ((LongBool)(-((m != 0) ? 1 : 0)));
            return Result;
        }
        internal static LongBool ListView_DeleteAllItems([HWND()] uint hWnd) {
            LongBool Result;
            int m;
            m = Windows.SendMessage(hWnd, 4105u, 0, 0);
            Result = ((LongBool)(-((m != 0) ? 1 : 0)));
            return Result;
        }
        /// <summary>
        /// Only the low 16 bits of Flags reach lParam because of the ushort cast. iStart goes in
        /// wParam.
        /// </summary>
        internal static int ListView_GetNextItem([HWND()] uint hWnd, int iStart, uint Flags) {
            int Result = Windows.SendMessage(hWnd, 4108u, iStart, ((ushort)(Flags)));
            return Result;
        }
        /// <summary>
        /// Searching starts after the item at iStart. The matching index, or the control's failure
        /// value, is returned unchanged.
        /// </summary>
        internal static int ListView_FindItem([HWND()] uint hWnd, int iStart, [In()] tagLVFINDINFO plvfi) {
            int Result;
            if ((Marshal.SystemDefaultCharSize == 1)) {
                Result = Messages.SendStructMessage(hWnd, 4109u, iStart, plvfi);
            }
            else {
                Result = Messages.SendStructMessage(hWnd, 4179u, iStart, plvfi);
            }
            return Result;
        }
        /// <summary>
        /// The final true argument is used where the struct carries input to the control. Here the
        /// input is the Left field holding Code.
        /// </summary>
        internal static LongBool ListView_GetItemRect([HWND()] uint hWnd, int i, ref TRect prc, int Code) {
            LongBool Result;
            int m;
            // Code must be stored in Left before sending, because the control reads the rectangle
            // kind from that field and then overwrites the whole rectangle.
            prc.Left = Code;
            object TmpV = prc;
            m = Messages.SendGetStructMessage(hWnd, 4110u, i, ref TmpV, true);
            prc = ((TRect)(TmpV));
            Result = ((LongBool)(-((m != 0) ? 1 : 0)));
            return Result;
        }
        /// <summary>
        /// The point is pure output, so false is passed and the struct's prior contents do not
        /// matter.
        /// </summary>
        internal static LongBool ListView_GetItemPosition([HWND()] uint hwndLV, int i, ref TPoint ppt) {
            LongBool Result;
            int m;
            object TmpV = ppt;
            m = Messages.SendGetStructMessage(hwndLV, 4112u, i, ref TmpV, false);
            ppt = ((TPoint)(TmpV));
            Result = ((LongBool)(-((m != 0) ? 1 : 0)));
            return Result;
        }
        /// <summary>
        /// The string goes through Messages.SendTextMessage. The width in pixels is returned as the
        /// message result, with the ANSI or wide message chosen as in the struct helpers.
        /// </summary>
        internal static int ListView_GetStringWidth([HWND()] uint hwndLV, string psz) {
            int Result;
            if ((Marshal.SystemDefaultCharSize == 1)) {
                Result = Messages.SendTextMessage(hwndLV, 4113u, 0, psz);
            }
            else {
                Result = Messages.SendTextMessage(hwndLV, 4183u, 0, psz);
            }
            return Result;
        }
        /// <summary>
        /// The caller fills the point in pinfo. The control writes back the hit flags and item
        /// indices, and the returned index is the message result.
        /// </summary>
        internal static int ListView_HitTest([HWND()] uint hwndLV, ref tagLVHITTESTINFO pinfo) {
            object TmpV = pinfo;
            int Result = Messages.SendGetStructMessage(hwndLV, 4114u, 0, ref TmpV, true);
            pinfo = ((tagLVHITTESTINFO)(TmpV));
            return Result;
        }
        /// <summary>
        /// fPartialOK is converted to int, then to ushort, before it goes into lParam, so only its
        /// low 16 bits are sent.
        /// </summary>
        internal static LongBool ListView_EnsureVisible([HWND()] uint hwndLV, int i, LongBool fPartialOK) {
            LongBool Result;
            int m;
            int TmpS;
            TmpS = (int)fPartialOK;
            m = Windows.SendMessage(hwndLV, 4115u, i, ((ushort)(TmpS)));
            // Comparing m != 0 against false gives the same truth value as m != 0, and it maps to
            // -1 or 0 as in the other helpers.
            Result = ((LongBool)(-(((m != 0) != false) ? 1 : 0)));
            return Result;
        }
        internal static LongBool ListView_Scroll([HWND()] uint hwndLV, int DX, int DY) {
            LongBool Result;
            int m;
            m = Windows.SendMessage(hwndLV, 4116u, DX, DY);
            Result = ((LongBool)(-((m != 0) ? 1 : 0)));
            return Result;
        }
        internal static LongBool ListView_RedrawItems([HWND()] uint hwndLV, int iFirst, int iLast) {
            LongBool Result;
            int m;
            m = Windows.SendMessage(hwndLV, 4117u, iFirst, iLast);
            Result = ((LongBool)(-((m != 0) ? 1 : 0)));
            return Result;
        }
        internal static LongBool ListView_Arrange([HWND()] uint hwndLV, uint Code) {
            LongBool Result;
            int m;
            m = Windows.SendMessage(hwndLV, 4118u, (int)Code, 0);
            Result = ((LongBool)(-((m != 0) ? 1 : 0)));
            return Result;
        }
        /// <summary>
        /// Returns the edit control's window handle as uint. The message number follows the ANSI or
        /// wide split by character size.
        /// </summary>
        [return: HWND()]
        internal static uint ListView_EditLabel([HWND()] uint hwndLV, int i) {
            uint Result;
            if ((Marshal.SystemDefaultCharSize == 1)) {
                Result = ((uint)(Windows.SendMessage(hwndLV, 4119u, i, 0)));
            }
            else {
                Result = ((uint)(Windows.SendMessage(hwndLV, 4214u, i, 0)));
            }
            return Result;
        }
        [return: HWND()]
        internal static uint ListView_GetEditControl([HWND()] uint hwndLV) {
            uint Result = ((uint)(Windows.SendMessage(hwndLV, 4120u, 0, 0)));
            return Result;
        }
        /// <summary>
        /// iCol goes in wParam and the column struct is sent as input only.
        /// </summary>
        internal static LongBool ListView_SetColumn([HWND()] uint hwnd, int iCol, [In()] tagLVCOLUMN pcol) {
            LongBool Result;
            if ((Marshal.SystemDefaultCharSize == 1)) {
                Result = ((LongBool)(-((Messages.SendStructMessage(hwnd, 4122u, iCol, pcol) != 0) ? 1 : 0)));
            }
            else {
                Result = ((LongBool)(-((Messages.SendStructMessage(hwnd, 4192u, iCol, pcol) != 0) ? 1 : 0)));
            }
            return Result;
        }
        internal static int ListView_InsertColumn([HWND()] uint hwnd, int iCol, [In()] tagLVCOLUMN pcol) {
            int Result;
            if ((Marshal.SystemDefaultCharSize == 1)) {
                Result = Messages.SendStructMessage(hwnd, 4123u, iCol, pcol);
            }
            else {
                Result = Messages.SendStructMessage(hwnd, 4193u, iCol, pcol);
            }
            return Result;
        }
        internal static LongBool ListView_DeleteColumn([HWND()] uint hwnd, int iCol) {
            LongBool Result;
            int m;
            m = Windows.SendMessage(hwnd, 4124u, iCol, 0);
            Result = ((LongBool)(-((m != 0) ? 1 : 0)));
            return Result;
        }
        internal static int ListView_GetColumnWidth([HWND()] uint hwnd, int iCol) {
            int Result = Windows.SendMessage(hwnd, 4125u, iCol, 0);
            return Result;
        }
        /// <summary>
        /// cx is cast to ushort, so only its low 16 bits reach lParam.
        /// </summary>
        internal static LongBool ListView_SetColumnWidth([HWND()] uint hwnd, int iCol, int cx) {
            LongBool Result;
            int m;
            m = Windows.SendMessage(hwnd, 4126u, iCol, ((ushort)(cx)));
            Result = ((LongBool)(-((m != 0) ? 1 : 0)));
            return Result;
        }
        /// <summary>
        /// Sends the point as output. The control fills lpptUpLeft, and the message result is
        /// returned as an image-list handle.
        /// </summary>
        internal static int ListView_CreateDragImage([HWND()] uint hwnd, int i, ref TPoint lpptUpLeft) {
            int Result;
            int m;
            int n;
            object o;
            object TmpV = lpptUpLeft;
            m = Messages.SendGetStructMessage(hwnd, 4129u, i, ref TmpV, false);
            lpptUpLeft = ((TPoint)(TmpV));
            // Passing the value through n and the boxed object o leaves it unchanged, so Result
            // equals m.
            n = m;
            o = n;
            Result = ((int)(o));
            return Result;
        }
        internal static LongBool ListView_GetViewRect([HWND()] uint hwnd, ref TRect prc) {
            LongBool Result;
            int m;
            object TmpV = prc;
            m = Messages.SendGetStructMessage(hwnd, 4130u, 0, ref TmpV, false);
            prc = ((TRect)(TmpV));
            Result = ((LongBool)(-((m != 0) ? 1 : 0)));
            return Result;
        }
        internal static LongBool ListView_SetTextColor([HWND()] uint hwnd, uint clrText) {
            LongBool Result;
            int m;
            m = Windows.SendMessage(hwnd, 4132u, 0, ((int)(clrText)));
            Result = ((LongBool)(-((m != 0) ? 1 : 0)));
            return Result;
        }
        internal static LongBool ListView_SetTextBkColor([HWND()] uint hwnd, uint clrTextBk) {
            LongBool Result;
            int m;
            m = Windows.SendMessage(hwnd, 4134u, 0, ((int)(clrTextBk)));
            Result = ((LongBool)(-((m != 0) ? 1 : 0)));
            return Result;
        }
        internal static int ListView_GetTopIndex([HWND()] uint hwndLV) {
            int Result = Windows.SendMessage(hwndLV, 4135u, 0, 0);
            return Result;
        }
        internal static int ListView_GetCountPerPage([HWND()] uint hwndLV) {
            int Result = Windows.SendMessage(hwndLV, 4136u, 0, 0);
            return Result;
        }
        internal static LongBool ListView_GetOrigin([HWND()] uint hwndLV, ref TPoint ppt) {
            LongBool Result;
            int m;
            object TmpV = ppt;
            m = Messages.SendGetStructMessage(hwndLV, 4137u, 0, ref TmpV, false);
            ppt = ((TPoint)(TmpV));
            Result = ((LongBool)(-((m != 0) ? 1 : 0)));
            return Result;
        }
        /// <summary>
        /// The index goes in wParam. A nonzero result maps to -1 through the same double comparison
        /// used in ListView_EnsureVisible.
        /// </summary>
        internal static LongBool ListView_Update([HWND()] uint hwndLV, int i) {
            LongBool Result;
            int TmpS;
            TmpS = Windows.SendMessage(hwndLV, 4138u, i, 0);
            Result = ((LongBool)(-(((TmpS != 0) != false) ? 1 : 0)));
            return Result;
        }
        /// <summary>
        /// Builds a fresh LVITEM with only state and stateMask set; every other field stays zero.
        /// The item index goes in wParam, so only the bits named in mask are changed.
        /// </summary>
        internal static LongBool ListView_SetItemState([HWND()] uint hwndLV, int i, uint data, uint mask) {
            LongBool Result;
            int TmpS;
            tagLVITEM LItem = default(tagLVITEM);
            LItem.stateMask = mask;
            LItem.state = data;
            TmpS = Messages.SendStructMessage(hwndLV, 4139u, i, LItem);
            Result = ((LongBool)(-((TmpS != 0) ? 1 : 0)));
            return Result;
        }
        /// <summary>
        /// Returns only the state bits selected by mask, as the raw message result.
        /// </summary>
        internal static int ListView_GetItemState([HWND()] uint hwndLV, int i, int mask) {
            int Result = Windows.SendMessage(hwndLV, 4140u, i, mask);
            return Result;
        }
        /// <summary>
        /// Reads the state-image bits and subtracts one. For example, a state of 8192 gives 8192
        /// &gt;&gt; 12 = 2, and 2 - 1 = 1 means checked; 4096 gives 0, unchecked. An item whose
        /// state-image bits are 0 gives -1, which the uint cast turns into 4294967295.
        /// </summary>
        internal static uint ListView_GetCheckState([HWND()] uint hwndLV, int i) {
            uint Result = ((uint)(((Windows.SendMessage(hwndLV, 4140u, i, 61440) >> 12) - 1)));
            return Result;
        }
        /// <summary>
        /// Writes state-image index 2 for checked and 1 for unchecked, so a checked item gets state
        /// 2 &lt;&lt; 12 = 8192 and an unchecked item gets 1 &lt;&lt; 12 = 4096. The stateMask
        /// 61440 limits the change to those four bits.
        /// </summary>
        internal static void ListView_SetCheckState([HWND()] uint hwndLV, int i, bool Checked) {
            bool Num = true;
            tagLVITEM LItem;
            LItem = new tagLVITEM();
            LItem.stateMask = 61440;
            // Num is always true, so Checked & Num equals Checked.
            LItem.state = ((uint)((Checked & Num) ? 1 : 0) + 1) << 12;
            Messages.SendStructMessage(hwndLV, 4139u, i, LItem);
        }
        /// <summary>
        /// pszText is passed as a raw pointer with no copy made here, so the caller owns that
        /// memory and must keep it valid until the call returns.
        /// </summary>
        unsafe internal static LongBool _ListView_SetItemText([HWND()] uint hwndLV, int i, int iSubItem, IntPtr pszText) {
            LongBool Result;
            tagLVITEM LItem = default(tagLVITEM);
            LItem.iSubItem = iSubItem;
            LItem.pszText = pszText;
            if ((Marshal.SystemDefaultCharSize == 1)) {
                Result = ((LongBool)(-((Messages.SendStructMessage(hwndLV, 4142u, i, LItem) != 0) ? 1 : 0)));
            }
            else {
                Result = ((LongBool)(-((Messages.SendStructMessage(hwndLV, 4212u, i, LItem) != 0) ? 1 : 0)));
            }
            return Result;
        }
        /// <summary>
        /// Forwards unchanged to _ListView_SetItemText; the IntPtr cast does not alter the pointer.
        /// </summary>
        internal static LongBool ListView_SetItemText([HWND()] uint hwndLV, int i, int iSubItem, IntPtr pszText) {
            LongBool Result = _ListView_SetItemText(hwndLV, i, iSubItem, ((IntPtr)(pszText)));
            return Result;
        }
        /// <summary>
        /// Sends the item count in wParam with lParam 0, the same message as
        /// ListView_SetItemCountEx with no flags.
        /// </summary>
        internal static void ListView_SetItemCount([HWND()] uint hwndLV, int cItems) {
            Windows.SendMessage(hwndLV, 4143u, cItems, 0);
        }
        /// <summary>
        /// Same message as ListView_SetItemCount, with dwFlags passed in lParam.
        /// </summary>
        internal static void ListView_SetItemCountEx([HWND()] uint hwndLV, int cItems, uint dwFlags) {
            Windows.SendMessage(hwndLV, 4143u, cItems, ((int)(dwFlags)));
        }
        /// <summary>
        /// lPrm goes in wParam and is passed through to each comparison. The compare delegate goes
        /// in lParam through SendLVSortMessage.
        /// </summary>
        internal static LongBool ListView_SortItems([HWND()] uint hwndLV, PFNLVCOMPARE pfnCompare, int lPrm) {
            LongBool Result;
            int m;
            m = SendLVSortMessage(hwndLV, 4144u, lPrm, pfnCompare);
            Result = ((LongBool)(-((m != 0) ? 1 : 0)));
            return Result;
        }
        /// <summary>
        /// Packs x and y into a TPoint and sends it as a struct, with the item index in wParam. The
        /// message result is discarded.
        /// </summary>
        internal static void ListView_SetItemPosition32([HWND()] uint hwndLV, int i, int x, int y) {
            TPoint TmpPt;
            TmpPt.X = x;
            TmpPt.Y = y;
            Messages.SendStructMessage(hwndLV, 4145u, i, TmpPt);
        }
        /// <summary>
        /// The count comes back as the raw message result, cast to uint.
        /// </summary>
        internal static uint ListView_GetSelectedCount([HWND()] uint hwndLV) {
            uint Result = ((uint)(Windows.SendMessage(hwndLV, 4146u, 0, 0)));
            return Result;
        }
        /// <summary>
        /// The incremental search text is read into lpsz through a text buffer with a capacity
        /// argument of 1024. A nonzero message result becomes true.
        /// </summary>
        unsafe internal static LongBool ListView_GetISearchString([HWND()] uint hwndLV, ref string lpsz) {
            LongBool Result;
            if ((Marshal.SystemDefaultCharSize == 1)) {
                Result = ((LongBool)(-((Messages.SendGetTextMessage(hwndLV, 4148u, 0, ref lpsz, 1024, false) != 0) ? 1 : 0)));
            }
            else {
                Result = ((LongBool)(-((Messages.SendGetTextMessage(hwndLV, 4213u, 0, ref lpsz, 1024, false) != 0) ? 1 : 0)));
            }
            return Result;
        }
        internal static LongBool ListView_SetExtendedListViewStyle([HWND()] uint hwndLV, uint dw) {
            LongBool Result;
            int m;
            m = Windows.SendMessage(hwndLV, 4150u, 0, ((int)(dw)));
            Result = ((LongBool)(-((m != 0) ? 1 : 0)));
            return Result;
        }
        /// <summary>
        /// iCount goes in wParam and the array's contents are sent in a native buffer that is freed
        /// afterwards.
        /// </summary>
        internal static LongBool ListView_SetColumnOrderArray([HWND()] uint hwndLV, int iCount, int[] pi) {
            LongBool Result;
            int TmpS;
            TmpS = SendArrayMessage(hwndLV, 4154u, iCount, pi);
            Result = ((LongBool)(-((TmpS != 0) ? 1 : 0)));
            return Result;
        }
        /// <summary>
        /// The buffer is sized from pi.Length rather than iCount, so pi must already be allocated.
        /// On return, pi is replaced by a new array read back from the buffer.
        /// </summary>
        internal static LongBool ListView_GetColumnOrderArray([HWND()] uint hwndLV, int iCount, ref int[] pi) {
            LongBool Result;
            int TmpS = 0;
            object TmpV = SendGetArrayMessage(hwndLV, 4155u, iCount, pi, ref TmpS, false);
            pi = TmpV as int[];
            Result = ((LongBool)(-((TmpS != 0) ? 1 : 0)));
            return Result;
        }
        /// <summary>
        /// nWorkAreas goes in wParam and the rectangles are sent through SendArrayMessage.
        /// </summary>
        internal static LongBool ListView_SetWorkAreas([HWND()] uint hwndLV, int nWorkAreas, TRect[] prc) {
            LongBool Result;
            int TmpS;
            TmpS = SendArrayMessage(hwndLV, 4161u, nWorkAreas, prc);
            Result = ((LongBool)(-((TmpS != 0) ? 1 : 0)));
            return Result;
        }
        /// <summary>
        /// The time in milliseconds goes in lParam, and the message result is returned as uint.
        /// </summary>
        internal static uint ListView_SetHoverTime([HWND()] uint hwndLV, uint dwHoverTimeMs) {
            uint Result = ((uint)(Windows.SendMessage(hwndLV, 4167u, 0, ((int)(dwHoverTimeMs)))));
            return Result;
        }
        internal static int ListView_GetHoverTime([HWND()] uint hwndLV) {
            int Result = Windows.SendMessage(hwndLV, 4168u, 0, 0);
            return Result;
        }
        /// <summary>
        /// RunClassConstructor runs each listed unit's static constructor, if it has not already
        /// run, in the order written. Those units are initialized before InitializeUnits and before
        /// any member of this class is used.
        /// </summary>
        static CommCtrl() {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(WinUtils).TypeHandle);
            InitializeUnits();
        }
        /// <summary>
        /// Called last from the static constructor; its body is empty.
        /// </summary>
        internal static void InitializeUnits() {
        }
            /// <summary>
            /// Declares a private field of each common-control struct type, several of them under
            /// more than one name of the same type. Nothing in this class reads or writes these
            /// fields.
            /// </summary>
            private sealed class CommonControlStructs {
                private IntPtr HPropSheetPage;
                private tagINITCOMMONCONTROLSEX TInitCommonControlsEx;
                private tagNMCUSTOMDRAWINFO TNMCustomDraw;
                private _IMAGEINFO TImageInfo;
                private _IMAGEINFO IMAGEINFO;
                private _HD_ITEM THDItem;
                private _HD_ITEM HD_ITEM;
                private _HD_HITTESTINFO THDHitTestInfo;
                private _HD_HITTESTINFO HD_HITTESTINFO;
                private tagNMHEADER HD_NOTIFY;
                private tagNMHEADER THDNotify;
                private _TBBUTTON TTBButton;
                private _NMTBCUSTOMDRAW TNMTBCustomDraw;
                private tagTBADDBITMAP TTBAddBitmap;
                private tagTBADDBITMAP TBADDBITMAP;
                private tagTBSAVEPARAMS TTBSaveParams;
                private tagTBSAVEPARAMS TBSAVEPARAMS;
                private TBREPLACEBITMAP TTBReplaceBitmap;
                private TBBUTTONINFO TTBButtonInfo;
                private tagNMTOOLBAR TNMToolBar;
                private tagLVITEM _LV_ITEM;
                private tagLVITEM TLVItem;
                private tagLVITEM LV_ITEM;
                private tagLVFINDINFO _LV_FINDINFO;
                private tagLVFINDINFO TLVFindInfo;
                private tagLVFINDINFO LV_FINDINFO;
                private tagLVHITTESTINFO TLVHitTestInfo;
                private tagLVHITTESTINFO LV_HITTESTINFO;
                private tagLVHITTESTINFO _LV_HITTESTINFO;
                private tagLVCOLUMN _LV_COLUMN;
                private tagLVCOLUMN TLVColumn;
                private tagLVCOLUMN LV_COLUMN;
                private PFNLVCOMPARE TLVCompare;
                private tagNMLISTVIEW _NM_LISTVIEW;
                private tagNMLISTVIEW NM_LISTVIEW;
                private tagNMLISTVIEW TNMListView;
                private tagNMLVCUSTOMDRAW TNMLVCustomDraw;
                private tagNMLVCACHEHINT TNMLVCacheHint;
                private tagNMLVCACHEHINT TNMCacheHint;
                private tagNMLVFINDITEM TNMLVFinditem;
                private tagNMLVFINDITEM TNMFinditem;
                private tagNMLVODSTATECHANGE TNMLVODStateChange;
                private tagLVDISPINFO _LV_DISPINFO;
                private tagLVDISPINFO TLVDispInfo;
                private tagLVDISPINFO LV_DISPINFO;
                private IntPtr HTREEITEM;
                private tagCOMBOBOXEXITEM TComboBoxExItem;
            }
    }
}
