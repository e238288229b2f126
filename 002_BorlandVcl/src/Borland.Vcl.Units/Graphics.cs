/*
 * Static helpers behind the VCL graphics layer: shared GDI state, colour and charset name lookups,
 * reading pen and brush settings back from GDI handles, building and converting palettes, DIB size
 * and bit extraction, and transparent blitting. The static constructor runs InitializeUnit once,
 * which fills the screen resolution, the shared 16-colour palette, the stock objects, the default
 * font, the resource caches and the canvas lists. Canvases registered in CanvasList and
 * BitmapCanvasList are walked under the list lock whenever cached handles or memory contexts must
 * be released. Palette code moves colours between logical-palette order and DIB colour-table order
 * with ByteSwapColors.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;
namespace Borland.Vcl.Units
{
    public sealed partial class Graphics
    {
        /// <summary>
        /// Default font description built by InitDefFontData; IsDefaultFont compares other font
        /// data against its charset and name.
        /// </summary>
        public static TFontData DefFontData;
        public static bool DDBsOnly = false;
        /// <summary>
        /// Screen resolution value read once in InitScreenLogPixels and used to turn the default
        /// point size into a font height.
        /// </summary>
        internal static int ScreenLogPixels;
        /// <summary>
        /// Stock GDI handles fetched once in InitializeUnit; GetDefFontCharSet selects StockFont,
        /// so it must be assigned before InitDefFontData runs.
        /// </summary>
        internal static uint StockPen;
        internal static uint StockBrush;
        internal static uint StockFont;
        internal static uint StockIcon;
        internal static object BitmapImageLock;
        /// <summary>
        /// Shared 16-colour palette built from Palette16Colors; InternalDeletePalette refuses to
        /// delete its handle, and SystemPaletteOverride and TransparentStretchBlt select or read
        /// it.
        /// </summary>
        internal static TResHandleWrapper SystemPalette16;
        /// <summary>
        /// Caches of font, pen and brush data; PaletteChanged clears the pen and brush caches'
        /// system-colour handles through DeleteResourceHandles.
        /// </summary>
        internal static ResourceManager2 FontManager;
        internal static ResourceManager2 PenManager;
        internal static ResourceManager2 BrushManager;
        /// <summary>
        /// Every canvas that PaletteChanged must lock and deselect; access goes through LockList
        /// and UnlockList.
        /// </summary>
        internal static TThreadList CanvasList;
        /// <summary>
        /// Name table for TColor values used by ColorToIdent and IdentToColor. Non-negative entries
        /// are literal RGB values; negative entries are system colours whose low byte ColorToRGB
        /// passes to GetSysColor, and clDefault and clNone are positive values above the 24-bit RGB
        /// range.
        /// </summary>
        internal static readonly TIdentMapEntry[] Colors = new TIdentMapEntry[] {
            new TIdentMapEntry(0, "clBlack"),
            new TIdentMapEntry(128, "clMaroon"),
            new TIdentMapEntry(32768, "clGreen"),
            new TIdentMapEntry(32896, "clOlive"),
            new TIdentMapEntry(8388608, "clNavy"),
            new TIdentMapEntry(8388736, "clPurple"),
            new TIdentMapEntry(8421376, "clTeal"),
            new TIdentMapEntry(8421504, "clGray"), new TIdentMapEntry(12632256, "clSilver"),
            new TIdentMapEntry(255, "clRed"),
            new TIdentMapEntry(65280, "clLime"),
            new TIdentMapEntry(65535, "clYellow"),
            new TIdentMapEntry(16711680, "clBlue"),
            new TIdentMapEntry(16711935, "clFuchsia"),
            new TIdentMapEntry(16776960, "clAqua"), new TIdentMapEntry(16777215, "clWhite"), new TIdentMapEntry(12639424, "clMoneyGreen"), new TIdentMapEntry(15780518, "clSkyBlue"), new TIdentMapEntry(15793151, "clCream"), new TIdentMapEntry(10789024, "clMedGray"), new TIdentMapEntry(-16777206, "clActiveBorder"), new TIdentMapEntry(-16777214, "clActiveCaption"), new TIdentMapEntry(-16777204, "clAppWorkSpace"), new TIdentMapEntry(-16777215, "clBackground"), new TIdentMapEntry(-16777201, "clBtnFace"), new TIdentMapEntry(-16777196, "clBtnHighlight"), new TIdentMapEntry(-16777200, "clBtnShadow"), new TIdentMapEntry(-16777198, "clBtnText"), new TIdentMapEntry(-16777207, "clCaptionText"), new TIdentMapEntry(536870912, "clDefault"), new TIdentMapEntry(-16777189, "clGradientActiveCaption"), new TIdentMapEntry(-16777188, "clGradientInactiveCaption"), new TIdentMapEntry(-16777199, "clGrayText"), new TIdentMapEntry(-16777203, "clHighlight"), new TIdentMapEntry(-16777202, "clHighlightText"), new TIdentMapEntry(-16777190, "clHotLight"), new TIdentMapEntry(-16777205, "clInactiveBorder"), new TIdentMapEntry(-16777213, "clInactiveCaption"), new TIdentMapEntry(-16777197, "clInactiveCaptionText"), new TIdentMapEntry(-16777192, "clInfoBk"), new TIdentMapEntry(-16777193, "clInfoText"), new TIdentMapEntry(-16777212, "clMenu"), new TIdentMapEntry(-16777186, "clMenuBar"), new TIdentMapEntry(-16777187, "clMenuHighlight"), new TIdentMapEntry(-16777209, "clMenuText"), new TIdentMapEntry(536870911, "clNone"), new TIdentMapEntry(-16777216, "clScrollBar"), new TIdentMapEntry(-16777195, "cl3DDkShadow"), new TIdentMapEntry(-16777194, "cl3DLight"), new TIdentMapEntry(-16777211, "clWindow"), new TIdentMapEntry(-16777210, "clWindowFrame"), new TIdentMapEntry(-16777208, "clWindowText")
        };
        /// <summary>
        /// Name table for font charset numbers, used by CharsetToIdent and IdentToCharset.
        /// </summary>
        internal static readonly TIdentMapEntry[] FontCharsets = new TIdentMapEntry[] { new TIdentMapEntry(0, "ANSI_CHARSET"), new TIdentMapEntry(1, "DEFAULT_CHARSET"), new TIdentMapEntry(2, "SYMBOL_CHARSET"), new TIdentMapEntry(77, "MAC_CHARSET"), new TIdentMapEntry(128, "SHIFTJIS_CHARSET"), new TIdentMapEntry(129, "HANGEUL_CHARSET"), new TIdentMapEntry(130, "JOHAB_CHARSET"), new TIdentMapEntry(134, "GB2312_CHARSET"), new TIdentMapEntry(136, "CHINESEBIG5_CHARSET"), new TIdentMapEntry(161, "GREEK_CHARSET"), new TIdentMapEntry(162, "TURKISH_CHARSET"), new TIdentMapEntry(177, "HEBREW_CHARSET"), new TIdentMapEntry(178, "ARABIC_CHARSET"), new TIdentMapEntry(186, "BALTIC_CHARSET"), new TIdentMapEntry(204, "RUSSIAN_CHARSET"), new TIdentMapEntry(222, "THAI_CHARSET"), new TIdentMapEntry(238, "EASTEUROPE_CHARSET"), new TIdentMapEntry(255, "OEM_CHARSET") };
        /// <summary>
        /// Indexed by the numeric pen style read from a GDI pen in GetHandlePenData, so the order
        /// of the entries is significant.
        /// </summary>
        internal static readonly TPenStyle[] PenStyles = new TPenStyle[] { TPenStyle.psSolid, TPenStyle.psDash, TPenStyle.psDot, TPenStyle.psDashDot, TPenStyle.psDashDotDot, TPenStyle.psClear, TPenStyle.psInsideFrame, TPenStyle.psUserStyle, TPenStyle.psAlternate };
        /// <summary>
        /// Created lazily by GetClipboardFormats and GetFileFormats on first request.
        /// </summary>
        internal static ClipboardFormatList ClipboardFormats = null;
        internal static FileFormatList FileFormats = null;
        /// <summary>
        /// Bitmap canvases whose memory contexts FreeMemoryContexts and DeselectBitmap can release;
        /// it starts null and InitializeUnit replaces it with a real list.
        /// </summary>
        internal static TThreadList BitmapCanvasList = null;
        /// <summary>
        /// The 16 base colours, the same values as the first 16 entries of Colors, passed to
        /// CreateSystemPalette to build SystemPalette16.
        /// </summary>
        internal static readonly TColor[] Palette16Colors = new TColor[] { (TColor)0, (TColor)128, (TColor)32768, (TColor)32896, (TColor)8388608, (TColor)8388736, (TColor)8421376, (TColor)8421504, (TColor)12632256, (TColor)255, (TColor)65280, (TColor)65535, (TColor)16711680, (TColor)16711935, (TColor)16776960, (TColor)16777215 };
        /// <summary>
        /// Source of pattern bitmaps for AllocPatternBitmap, which returns null while this is
        /// unset.
        /// </summary>
        internal static PatternBrushFactory PatternManager;

        /// <summary>
        /// Runs InitializeUnit before the first use of any static member, so the shared handles and
        /// lists exist by then.
        /// </summary>
        static Graphics()
        {
            InitializeUnit();
        }
    }



    public partial class Graphics
    {
        /// <summary>
        /// Deletes a palette handle unless it is zero or the shared SystemPalette16 handle, so
        /// callers can hand any palette here without destroying the shared one.
        /// </summary>
        internal static void InternalDeletePalette([Borland.Vcl.HPALETTE] uint Pal)
        {
            if ((Pal != 0) && (SystemPalette16 != null) && (((int)Pal) != SystemPalette16.Handle))
            {
                Windows.DeleteObject(Pal);
            }
        }

        /// <summary>
        /// Returns true only if the first Size bytes of both arrays match, stopping at the first
        /// difference. For Size 3 it compares indices 0, 1 and 2; a Size of zero or less leaves
        /// Result false and touches neither array.
        /// </summary>
        internal static bool CompareBuffer(byte[] P1, byte[] P2, int Size)
        {
            int Temp1;
            int Temp2;
            bool Result = false;
            int i = 0;
            Temp2 = Size - 1;
            Temp1 = i;
            if (Temp2 >= Temp1)
            {
                // Temp2 becomes one past the last index, so the loop ends after index Size - 1.
                Temp2++;
                do
                {
                    Result = P1[Temp1] == P2[Temp1];
                    if (!Result)
                    {
                        break;
                    }
                    else
                    {
                        Temp1++;
                    }
                } while (Temp1 != Temp2);
            }
            return Result;
        }

        /// <summary>
        /// Deletes cached GDI handles only for entries whose colour is a system colour (negative
        /// TColor), then clears the handle in the entry. The manager lock is held throughout so no
        /// other thread reads an entry while its handle is going away.
        /// </summary>
        internal static void DeleteResourceHandles(ResourceManager2 ResMan)
        {
            ResMan.Lock();
            try
            {
                foreach (DictionaryEntry e in ResMan.Resources)
                {
                    TPaletteColoredData cd = (TPaletteColoredData)(object)ResMan.Resources.GetAtomicValueFromEntry(e);
                    if ((cd != null) && (cd.Handle != 0) && (((int)cd.Color) < 0))
                    {
                        Windows.DeleteObject(((uint)cd.Handle));
                        cd.ClearHandle();
                    }
                }
            }
            finally
            {
                ResMan.Unlock();
            }
        }

        /// <summary>
        /// Locks and deselects every registered canvas before deleting the pen and brush handles,
        /// since a GDI object should not be deleted while it is still selected into a DC.
        /// </summary>
        public static void PaletteChanged()
        {
            int i = 0;
            TList list = CanvasList.LockList();
            try
            {
                while (i < list.Count)
                {
                    TCanvas canvas = (TCanvas)(object)(list.get_Items(i));
                    canvas.Lock();
                    // i is advanced right after Lock succeeds, so if anything throws, the finally
                    // block unlocks exactly the canvases locked so far.
                    i++;
                    canvas.DeselectHandles();
                }
                // Only after every canvas has let go of its handles are the system-colour pens and
                // brushes deleted.
                DeleteResourceHandles(PenManager);
                DeleteResourceHandles(BrushManager);
            }
            finally
            {
                for (int index2 = 0; index2 < i; index2++)
                {
                    ((TCanvas)(object)(list.get_Items(index2))).Unlock();
                }
                CanvasList.UnlockList();
            }
        }

        /// <summary>
        /// Turns a TColor into a plain RGB value. A negative colour is a system colour: clBtnFace,
        /// -16777201, has low byte 15, so the result is GetSysColor(15). Non-negative values,
        /// including clDefault and clNone, come back unchanged.
        /// </summary>
        public static int ColorToRGB(Borland.Vcl.TColor Color)
        {
            int result;
            if (((int)Color) < 0)
            {
                result = unchecked((int)Windows.GetSysColor(((int)Color) & 255));
            }
            else
            {
                result = (int)Color;
            }
            return result;
        }

        /// <summary>
        /// The ident converters share the Colors and FontCharsets tables with Classes.IntToIdent
        /// and IdentToInt; each returns false when the value or name is not in the table.
        /// </summary>
        public static bool ColorToIdent(int Color, ref string Ident)
        {
            bool result = Classes.IntToIdent(Color, ref Ident, Graphics.Colors);
            return result;
        }

        public static bool IdentToColor([System.Runtime.InteropServices.In] string Ident, ref int Color)
        {
            bool result = Classes.IdentToInt(Ident, ref Color, Graphics.Colors);
            return result;
        }

        public static bool CharsetToIdent(int Charset, ref string Ident)
        {
            bool result = Classes.IntToIdent(Charset, ref Ident, Graphics.FontCharsets);
            return result;
        }

        public static bool IdentToCharset([System.Runtime.InteropServices.In] string Ident, ref int Charset)
        {
            bool result = Classes.IdentToInt(Ident, ref Charset, Graphics.FontCharsets);
            return result;
        }

        /// <summary>
        /// True when the font data has the same charset as DefFontData and CompareStr finds the
        /// names equal; height, pitch and style are ignored.
        /// </summary>
        internal static bool IsDefaultFont(TFontData FontData)
        {
            int Num;
            if (((DefFontData.Charset != FontData.Charset) || (Borland.Delphi.Units.System.CompareStr(DefFontData.Name, FontData.Name) != 0)))
            {
                Num = 0;
            }
            else
            {
                Num = 1;
            }
            bool result = (Num != 0);
            return result;
        }

        /// <summary>
        /// Baseline pen settings (black, width 1, solid) that GetHandlePenData returns unchanged
        /// for a zero handle or a failed query.
        /// </summary>
        internal static TPenData DefPenData()
        {
            TPenData result = new TPenData();
            result.Color = (TColor)0;
            result.Width = 1;
            result.Style = TPenStyle.psSolid;
            return result;
        }

        /// <summary>
        /// Reads a pen's settings back from its GDI handle. It first calls GetObject with no buffer
        /// to learn the object's size, which tells a plain LOGPEN pen from an extended pen.
        /// </summary>
        internal static TPenData GetHandlePenData([Borland.Vcl.HPEN] uint Pen)
        {
            TPenData result;
            int num;
            int num2;
            tagLOGPEN LogPen;
            tagEXTLOGPEN elp;

            elp = default(tagEXTLOGPEN);
            elp.__Initialize__();

            result = Graphics.DefPenData();
            if (Pen != 0)
            {
                num = Windows.GetObject(Pen, 0, IntPtr.Zero);
                // An exact LOGPEN size means a plain pen; its width is taken from the X member of
                // lopnWidth.
                if (num == Marshal.SizeOf(typeof(tagLOGPEN)))
                {
                    if (Windows.GetObject(Pen, Marshal.SizeOf(typeof(tagLOGPEN)), out LogPen) != 0)
                    {
                        result.Style = Graphics.PenStyles[(int)LogPen.lopnStyle];
                        result.Width = LogPen.lopnWidth.X;
                        result.Color = (TColor)((int)LogPen.lopnColor);
                        result.PenHandle = Pen;
                    }
                }
                else
                {
                    num2 = Marshal.SizeOf(typeof(tagEXTLOGPEN));
                    // Any size of at least the EXTLOGPEN structure minus 4 bytes is read as an
                    // extended pen; anything smaller is left at the defaults.
                    if (num >= (num2 - 4))
                    {
                        // A size larger than the structure means the pen carries extra style
                        // entries, so the whole object is read into an unmanaged buffer of the
                        // reported size and only the leading structure is marshalled out.
                        if (num > num2)
                        {
                            IntPtr dest = Marshal.AllocHGlobal(num);
                            try
                            {
                                if (Windows.GetObject(Pen, num, dest) != 0)
                                {
                                    elp = (tagEXTLOGPEN)Marshal.PtrToStructure(dest, typeof(tagEXTLOGPEN));
                                    elp.FixupAfterMarshal();
                                    // Only the low four bits of the extended style choose the
                                    // PenStyles entry; the higher bits are dropped.
                                    result.Style = Graphics.PenStyles[((int)elp.elpPenStyle) & 15];
                                    result.Width = (int)elp.elpWidth;
                                    result.Color = (TColor)((int)elp.elpColor);
                                    result.PenHandle = Pen;
                                }
                            }
                            finally
                            {
                                // The buffer is freed in finally so a failed read or a marshal
                                // error does not leak it.
                                Marshal.FreeHGlobal(dest);
                            }
                        }
                        else if (Windows.GetObject(Pen, Marshal.SizeOf(typeof(tagEXTLOGPEN)), out elp) != 0)
                        {
                            result.Style = Graphics.PenStyles[((int)elp.elpPenStyle) & 15];
                            result.Width = (int)elp.elpWidth;
                            result.Color = (TColor)((int)elp.elpColor);
                            result.PenHandle = Pen;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Baseline brush settings (white, solid) that GetHandleBrushData returns for a zero handle
        /// or a failed query.
        /// </summary>
        internal static TBrushData DefBrushData()
        {
            TBrushData result = new TBrushData();

            result.Color = (TColor)16777215;
            result.Style = TBrushStyle.bsSolid;
            return result;
        }

        /// <summary>
        /// Reads a brush's style and colour back from its GDI handle into a fresh TBrushData.
        /// </summary>
        internal static TBrushData GetHandleBrushData([Borland.Vcl.HBRUSH] uint Brush)
        {
            TBrushData result = Graphics.DefBrushData();
            tagLOGBRUSH LogBrush;

            if ((Brush != 0) && (Windows.GetObject(Brush, Marshal.SizeOf(typeof(tagLOGBRUSH)), out LogBrush) != 0))
            {
                switch (LogBrush.lbStyle)
                {
                    case 0:
                        result.Style = TBrushStyle.bsSolid;
                        break;

                    case 1:
                        result.Style = TBrushStyle.bsClear;
                        break;

                    // Style 3 stores a bitmap handle in lbHatch; it is wrapped in a new TBitmap,
                    // and Style stays at the bsSolid default.
                    case 3:
                        if (result.Bitmap == null)
                        {
                            result.Bitmap = new TBitmap();
                        }
                        result.Bitmap.Handle = LogBrush.lbHatch;
                        break;

                    default:
                        // Every other style is taken as a hatch brush, with the hatch index
                        // shifted by 2 to give the matching TBrushStyle value.
                        result.Style = (TBrushStyle)(((byte)(LogBrush.lbHatch + 2)));
                        break;
                }
                result.Color = (TColor)((int)LogBrush.lbColor);
                result.BrushHandle = Brush;
            }
            return result;
        }

        /// <summary>
        /// These helpers always throw; the resource-string variants load their message from Consts.
        /// </summary>
        internal static void InvalidOperation([System.Runtime.InteropServices.In] string Str)
        {
            throw new EInvalidGraphicOperation(Str);
        }

        internal static void InvalidGraphic([System.Runtime.InteropServices.In] string Str)
        {
            throw new EInvalidGraphic(Str);
        }

        internal static void InvalidBitmap()
        {
            Graphics.InvalidGraphic(Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SInvalidBitmap"));
        }

        internal static void InvalidIcon()
        {
            Graphics.InvalidGraphic(Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SInvalidIcon"));
        }

        internal static void InvalidMetafile()
        {
            Graphics.InvalidGraphic(Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SInvalidMetafile"));
        }

        internal static void OutOfResources()
        {
            throw new EOutOfResources(Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SOutOfResources"));
        }

        /// <summary>
        /// Always throws EOutOfResources, using the system text for GetLastError when there is an
        /// error code and FormatMessage can produce one, and the generic out-of-resources text
        /// otherwise.
        /// </summary>
        internal static void GDIError()
        {
            int ErrorCode;
            StringBuilder Buffer = new StringBuilder(256);

            ErrorCode = Borland.Delphi.Units.System.GetLastError();
            if ((ErrorCode != 0) && (Windows.FormatMessage(4096, IntPtr.Zero, (uint)ErrorCode, 1024, Buffer, 256, IntPtr.Zero) != 0))
            {
                throw new EOutOfResources(Buffer.ToString());
            }
            Graphics.OutOfResources();
        }

        /// <summary>
        /// Passes a non-zero GDI result through unchanged and turns zero into an exception through
        /// GDIError, so creation calls can be wrapped inline.
        /// </summary>
        internal static int GDICheck(int Value)
        {
            if (Value == 0)
            {
                Graphics.GDIError();
            }
            int result = Value;
            return result;
        }

        /// <summary>
        /// Rounds the bit count of one row up to the alignment in bits, then converts to bytes, so
        /// Alignment must be a power of two. For 10 pixels at 24 bits with alignment 32: 240 + 31 =
        /// 271, masked with ~31 gives 256, and 256 / 8 = 32 bytes.
        /// </summary>
        public static int BytesPerScanline(int PixelsPerScanline, int BitsPerPixel, int Alignment)
        {
            Alignment--;
            int result = ((((PixelsPerScanline * BitsPerPixel) + Alignment) & ~Alignment));
            result = result / 8;
            return result;
        }

        /// <summary>
        /// Draws the source onto the destination, leaving transparent the pixels marked by the mask
        /// selected in MaskDC. It always returns true; a failed GDI creation throws through
        /// GDICheck instead.
        /// </summary>
        public static bool TransparentStretchBlt([Borland.Vcl.HDC] uint DstDC, int DstX, int DstY, int DstW, int DstH, [Borland.Vcl.HDC] uint SrcDC, int SrcX, int SrcY, int SrcW, int SrcH, [Borland.Vcl.HDC] uint MaskDC, int MaskX, int MaskY)
        {
            uint MemBmp;
            uint MemDC;
            uint MaskBmp;
            int OldMemBmp;
            bool result = true;
            // This branch is used only when the platform check matches and the size does not
            // change. MaskBlt needs the mask as a bitmap handle, so a 1x1 bitmap is swapped into
            // MaskDC to pull the mask bitmap out, and MaskBmp then holds the mask.
            if (((SysUtils.Win32Platform == 2) && (((SrcW == DstW) && (SrcH == DstH)))))
            {
                MaskBmp = ((uint)Graphics.GDICheck((int)(Windows.CreateCompatibleBitmap(SrcDC, 1, 1))));
                MaskBmp = Windows.SelectObject(MaskDC, MaskBmp);
                try
                {
                    Windows.MaskBlt(DstDC, DstX, DstY, DstW, DstH, SrcDC, SrcX, SrcY, MaskBmp, MaskX, MaskY, 3433693225u);
                }
                finally
                {
                    // The swap is reversed: the mask goes back into MaskDC and the temporary 1x1
                    // bitmap, now returned, is deleted.
                    MaskBmp = Windows.SelectObject(MaskDC, MaskBmp);
                    Windows.DeleteObject(MaskBmp);
                }
            }
            else
            {
                uint SavePal = 0;
                MemDC = ((uint)Graphics.GDICheck((int)(Windows.CreateCompatibleDC(((uint)0)))));
                try
                {
                    MemBmp = ((uint)Graphics.GDICheck((int)(Windows.CreateCompatibleBitmap(SrcDC, SrcW, SrcH))));
                    OldMemBmp = ((int)Windows.SelectObject(MemDC, MemBmp));
                    // Selecting the shared palette into SrcDC returns the source's current
                    // palette, which is put straight back. That palette, or the shared one if
                    // there was none, is then realized in the memory DC so its bitmap matches the
                    // source colours.
                    SavePal = (uint)Windows.SelectPalette(SrcDC, ((uint)Graphics.SystemPalette16.Handle), ((Borland.Delphi.LongBool)0));
                    Windows.SelectPalette(SrcDC, SavePal, ((Borland.Delphi.LongBool)0));
                    if (SavePal != 0)
                    {
                        SavePal = (uint)Windows.SelectPalette(MemDC, SavePal, unchecked((Borland.Delphi.LongBool)(-1)));
                    }
                    else
                    {
                        SavePal = (uint)Windows.SelectPalette(MemDC, ((uint)Graphics.SystemPalette16.Handle), unchecked((Borland.Delphi.LongBool)(-1)));
                    }
                    Windows.RealizePalette(MemDC);
                    // The memory bitmap is built from the mask and the source at the source size;
                    // the two later calls stretch the mask and that image onto the destination.
                    Windows.StretchBlt(MemDC, 0, 0, SrcW, SrcH, MaskDC, MaskX, MaskY, SrcW, SrcH, 13369376u);
                    Windows.StretchBlt(MemDC, 0, 0, SrcW, SrcH, SrcDC, SrcX, SrcY, SrcW, SrcH, 4457256u);
                    // Text and background colours on DstDC are set to black and white while the
                    // mask is drawn, and their old values are put back right after.
                    uint save1 = (uint)Windows.SetTextColor(DstDC, ((uint)0));
                    uint save2 = (uint)Windows.SetBkColor(DstDC, 16777215u);
                    Windows.StretchBlt(DstDC, DstX, DstY, DstW, DstH, MaskDC, MaskX, MaskY, SrcW, SrcH, 8913094u);
                    Windows.StretchBlt(DstDC, DstX, DstY, DstW, DstH, MemDC, 0, 0, SrcW, SrcH, 6684742u);
                    Windows.SetTextColor(DstDC, save1);
                    Windows.SetBkColor(DstDC, save2);
                    if (OldMemBmp != 0)
                    {
                        Windows.SelectObject(MemDC, ((uint)OldMemBmp));
                    }
                    Windows.DeleteObject(MemBmp);
                }
                finally
                {
                    // The finally block restores the memory DC's palette before deleting the DC,
                    // even when a GDICheck throws part way.
                    if (SavePal != 0)
                    {
                        Windows.SelectPalette(MemDC, SavePal, ((Borland.Delphi.LongBool)0));
                    }
                    Windows.DeleteDC(MemDC);
                }
            }
            return result;
        }

        /// <summary>
        /// Swaps byte 0 and byte 2 of each of the first Count colours and keeps bytes 1 and 3,
        /// turning RGBQUAD order into palette-entry order and back. For example 0x44332211 becomes
        /// 0x44112233. A Count of zero or less changes nothing.
        /// </summary>
        internal static void ByteSwapColors(ref uint[] Colors, int Count)
        {
            int i = 0;
            uint C;
            int Temp1;
            int Temp2;
            Temp2 = Count - 1;
            Temp1 = i;
            if (Temp2 >= Temp1)
            {
                Temp2++;
                do
                {
                    C = Colors[Temp1];
                    Colors[Temp1] = ((uint)(((byte)(C >> 16)) | ((((uint)((ushort)C)) >> 8) << 8) | ((((byte)C) | ((C >> 24) << 8)) << 16)));
                    Temp1++;
                } while (Temp1 != Temp2);
            }
        }

        /// <summary>
        /// Builds a 16-entry palette from the first 16 values of Entries, so callers must pass at
        /// least 16 colours. When the device capability queried reports 16 or more colours, the
        /// first 8 and last 8 entries are replaced with the screen's own system palette entries.
        /// </summary>
        [return: Borland.Vcl.HPALETTE]
        internal static uint CreateSystemPalette([System.Runtime.InteropServices.In] params Borland.Vcl.TColor[] Entries)
        {
            int i;
            uint DC;
            int Colors;
            uint result;
            TMaxLogPalette MaxPal;
            uint[] SysPalEntries = null;

            MaxPal = default(TMaxLogPalette);
            MaxPal.__Initialize__();

            MaxPal.palVersion = 768;
            MaxPal.palNumEntries = 16;
            i = 0;
            do
            {
                MaxPal.palPalEntry[i] = (uint)((int)Entries[i]);
                i++;
            } while (i != 16);
            DC = Windows.GetDC(0);
            try
            {
                Colors = Windows.GetDeviceCaps(DC, 104);
                if (Colors >= 16)
                {
                    SysPalEntries = new uint[8];
                    Windows.GetSystemPaletteEntries(DC, 0, 8, SysPalEntries);
                    Array.Copy(SysPalEntries, MaxPal.palPalEntry, 8);
                    // If entry 7 of the system palette is silver (0xC0C0C0, clSilver in Colors),
                    // the entries are arranged differently. The top 7 system entries fill slots 9
                    // to 15, slot 7 takes system entry Colors - 8, and slot 8 takes system entry
                    // 7.
                    if (MaxPal.palPalEntry[7] == 0xc0c0c0)
                    {
                        Windows.GetSystemPaletteEntries(DC, ((uint)Colors) - 7, 7, SysPalEntries);
                        Array.Copy(SysPalEntries, 0, MaxPal.palPalEntry, MaxPal.palNumEntries - 7, 7);
                        // The scratch array is cut down to one element so that single system
                        // entries can be fetched one at a time.
                        uint[] sourceArray = SysPalEntries;
                        uint[] array3 = new uint[1];
                        Array.Copy(sourceArray, array3, Math.Min(1, sourceArray.Length));
                        SysPalEntries = array3;
                        Windows.GetSystemPaletteEntries(DC, ((uint)Colors) - 8, 1, SysPalEntries);
                        MaxPal.palPalEntry[7] = SysPalEntries[0];
                        Windows.GetSystemPaletteEntries(DC, 7, 1, SysPalEntries);
                        MaxPal.palPalEntry[8] = SysPalEntries[0];
                    }
                    else
                    {
                        Windows.GetSystemPaletteEntries(DC, ((uint)Colors) - 8, 8, SysPalEntries);
                        Array.Copy(SysPalEntries, 0, MaxPal.palPalEntry, MaxPal.palNumEntries - 8, 8);
                    }
                }
            }
            finally
            {
                // The screen DC is released before the palette is created, whichever branch ran.
                Windows.ReleaseDC(0, DC);
            }
            result = Windows.CreatePalette(ref MaxPal);
            return result;
        }

        /// <summary>
        /// Copies the shared palette's first 8 entries to the front of Pal and its last 8 entries
        /// to the last 8 slots, based on Pal.palNumEntries. It returns true only when the shared
        /// palette exists and the device reports at least 16 colours; otherwise Pal is left
        /// untouched.
        /// </summary>
        internal static bool SystemPaletteOverride(ref TMaxLogPalette Pal)
        {
            uint DC;
            bool Result = false;
            int Colors;
            uint[] SysPalEntries;
            if (Graphics.SystemPalette16.Handle != 0)
            {
                DC = Windows.GetDC(0);
                try
                {
                    Colors = Windows.GetDeviceCaps(DC, 104);
                    if (Colors >= 16)
                    {
                        SysPalEntries = new uint[8];
                        Windows.GetPaletteEntries((uint)Graphics.SystemPalette16.Handle, 0, 8, SysPalEntries);
                        Array.Copy(SysPalEntries, Pal.palPalEntry, 8);
                        Windows.GetPaletteEntries((uint)Graphics.SystemPalette16.Handle, 8, 8, SysPalEntries);
                        Array.Copy(SysPalEntries, 0, Pal.palPalEntry, Pal.palNumEntries - 8, 8);
                        Result = true;
                    }
                }
                finally
                {
                    Windows.ReleaseDC(0, DC);
                }
            }
            return Result;
        }

        /// <summary>
        /// Creates a logical palette either from the colour table of a DIB section (when DIBHandle
        /// is non-zero) or from the first ColorCount entries of ColorTable. It returns 0 when no
        /// entries are found.
        /// </summary>
        [return: Borland.Vcl.HPALETTE]
        internal static uint PaletteFromDIBColorTable(int DIBHandle, [System.Runtime.InteropServices.In] uint[] ColorTable, int ColorCount)
        {
            int i;
            int Temp1;
            uint ResultHandle;
            uint DC;
            int SaveBitmap;


            TMaxLogPalette Pal = default(TMaxLogPalette);
            Pal.__Initialize__();

            ResultHandle = 0;
            Pal.palVersion = 768;
            if (DIBHandle != 0)
            {
                DC = Windows.CreateCompatibleDC(0);
                SaveBitmap = ((int)Windows.SelectObject(DC, ((uint)DIBHandle)));
                // GetDIBColorTable needs the DIB selected into a DC; the number of entries it
                // copies, up to 256, becomes the palette size.
                Pal.palNumEntries = ((ushort)Windows.GetDIBColorTable(DC, 0, 256, Pal.palPalEntry));
                Windows.SelectObject(DC, ((uint)SaveBitmap));
                Windows.DeleteDC(DC);
            }
            else
            {
                Pal.palNumEntries = ((ushort)ColorCount);
                if ((ColorTable == null ? 0 : ColorTable.Length) > 0)
                {
                    i = 0;
                    Temp1 = ColorCount - 1;
                    if (Temp1 >= i)
                    {
                        Temp1++;
                        do
                        {
                            Pal.palPalEntry[i] = ColorTable[i];
                            i++;
                        } while (i != Temp1);
                    }
                }
            }
            if (Pal.palNumEntries != 0)
            {
                // DIB colour tables are in RGBQUAD order and need ByteSwapColors. A 16-entry table
                // that SystemPaletteOverride has replaced already holds palette-order entries from
                // the shared palette, so it skips the swap.
                if ((Pal.palNumEntries != 16) || !Graphics.SystemPaletteOverride(ref Pal))
                {
                    Graphics.ByteSwapColors(ref Pal.palPalEntry, Pal.palNumEntries);
                }
                ResultHandle = Windows.CreatePalette(ref Pal);
            }
            return ResultHandle;
        }

        /// <summary>
        /// Copies a palette into ColorTable in DIB order and returns how many entries were written.
        /// A GetObject call with a 4-byte buffer yields the palette's entry count. The count is
        /// clamped to the array length, so a null array yields 0, and a zero or unreadable palette
        /// returns 0.
        /// </summary>
        internal static int PaletteToDIBColorTable([Borland.Vcl.HPALETTE] uint Pal, ref uint[] ColorTable)
        {
            int Colors = 0;
            if (((Pal != 0) && (Windows.GetObject(Pal, 4, out Colors) != 0)) && (Colors != 0))
            {
                int num = Colors;
                uint[] numArray = ColorTable;
                if (num > (((((numArray == null) ? 0 : numArray.Length)) - 1) + 1))
                {
                    uint[] numArray2 = ColorTable;
                    Colors = ((((numArray2 == null) ? 0 : numArray2.Length)) - 1) + 1;
                }
                Windows.GetPaletteEntries(Pal, 0, ((uint)Colors), ColorTable);
                Graphics.ByteSwapColors(ref ColorTable, Colors);
            }
            return Colors;
        }

        /// <summary>
        /// XORs the 16-bit words of the placeable metafile header fields in order: Key as low then
        /// high word, Handle, the four Box coordinates, Inch, and Reserved as low then high word.
        /// </summary>
        internal static ushort ComputeAldusChecksum(ref MetafileHeader WMF)
        {
            unsafe
            {
                ushort result = 0;
                // Box is pinned so its fields can be read through a pointer inside the unsafe
                // block.
                fixed (_SMALL_RECT* __box_0 = &WMF.Box)
                {
                    result = (ushort)(result ^ ((ushort)WMF.Key));
                    uint w = (uint)WMF.Key;
                    ushort tmp = (ushort)(w >> 16);
                    result = ((ushort)(result ^ tmp));
                    result = (ushort)(result ^ ((ushort)WMF.Handle));
                    result = (ushort)(result ^ ((ushort)(*__box_0).Left));
                    result = (ushort)(result ^ ((ushort)(*__box_0).Top));
                    result = (ushort)(result ^ ((ushort)(*__box_0).Right));
                    result = (ushort)(result ^ ((ushort)(*__box_0).Bottom));
                    result = (ushort)(result ^ WMF.Inch);
                    result = (ushort)(result ^ ((ushort)WMF.Reserved));
                    uint w2 = (uint)WMF.Reserved;
                    ushort tmp2 = (ushort)(w2 >> 16);
                    result = ((ushort)(result ^ tmp2));
                }
                return result;
            }
        }

        /// <summary>
        /// Works out the bitmap-info size and the image size for a bitmap from the header that
        /// InitializeBitmapInfoHeader fills in. Colors is passed on to that call to bound the
        /// colour table.
        /// </summary>
        internal static void InternalGetDIBSizes([Borland.Vcl.HBITMAP] uint Bitmap, ref uint InfoHeaderSize, ref uint ImageSize, int Colors)
        {
            unsafe
            {
                tagBITMAPINFOHEADER BI = default(Borland.Vcl.tagBITMAPINFOHEADER);
                Graphics.InitializeBitmapInfoHeader(Bitmap, ref BI, Colors);
                if (BI.biBitCount > 8)
                {
                    InfoHeaderSize = (uint)(sizeof(tagBITMAPINFOHEADER));
                    // Bitmaps deeper than 8 bits have no colour table, but bit-field compression
                    // adds three 4-byte colour masks, hence 12 extra bytes.
                    if ((BI.biCompression & 3) != 0)
                    {
                        InfoHeaderSize = InfoHeaderSize + 12;
                    }
                }
                else if (BI.biClrUsed == 0)
                {
                    // With biClrUsed 0 the table holds 1 << biBitCount entries; for a 4-bit bitmap
                    // that is 16 RGBQUADs after the header.
                    InfoHeaderSize = (uint)((sizeof(tagBITMAPINFOHEADER) + ((sizeof(Borland.Vcl.tagRGBQUAD) * (((uint)1) << BI.biBitCount)))));
                }
                else
                {
                    InfoHeaderSize = (uint)((sizeof(Borland.Vcl.tagBITMAPINFOHEADER) + ((sizeof(Borland.Vcl.tagRGBQUAD) * BI.biClrUsed))));
                }
                ImageSize = BI.biSizeImage;
            }
        }

        public static void GetDIBSizes([Borland.Vcl.HBITMAP] uint Bitmap, ref uint InfoHeaderSize, ref uint ImageSize)
        {
            Graphics.InternalGetDIBSizes(Bitmap, ref InfoHeaderSize, ref ImageSize, 0);
        }

        /// <summary>
        /// Fills Bits and the unmanaged BITMAPINFO at BitmapInfoPtr with the bitmap's pixels. The
        /// block at BitmapInfoPtr must be large enough for the header and colour table, and Bits
        /// large enough for the image, as InternalGetDIBSizes reports.
        /// </summary>
        internal static bool InternalGetDIB([Borland.Vcl.HBITMAP] uint Bitmap, [Borland.Vcl.HPALETTE] uint Palette, IntPtr BitmapInfoPtr, ref byte[] Bits, int Colors)
        {
            uint MemDC;
            bool result;
            uint OldPal;

            tagBITMAPINFO BitmapInfo = default(tagBITMAPINFO);
            BitmapInfo.__Initialize__();

            BitmapInfo = (tagBITMAPINFO)Marshal.PtrToStructure(BitmapInfoPtr, typeof(Borland.Vcl.tagBITMAPINFO));
            BitmapInfo.FixupAfterMarshal();
            // The header is rebuilt for this bitmap and written back to unmanaged memory before
            // GetDIBits reads it, and every scanline from 0 to biHeight is requested.
            Graphics.InitializeBitmapInfoHeader(Bitmap, ref BitmapInfo.bmiHeader, Colors);
            OldPal = 0;
            MemDC = Windows.CreateCompatibleDC(0);
            try
            {
                if (Palette != 0)
                {
                    // A given palette is selected and realized in the memory DC so GetDIBits maps
                    // colours through it; finally restores the old palette before the DC is
                    // deleted.
                    OldPal = (uint)Windows.SelectPalette(MemDC, Palette, ((Borland.Delphi.LongBool)0));
                    Windows.RealizePalette(MemDC);
                }
                Marshal.StructureToPtr(BitmapInfo, BitmapInfoPtr, true);
                result = Windows.GetDIBits(MemDC, Bitmap, 0, ((uint)BitmapInfo.bmiHeader.biHeight), Bits, BitmapInfoPtr, 0) != 0;
            }
            finally
            {
                if (OldPal != 0)
                {
                    Windows.SelectPalette(MemDC, OldPal, ((Borland.Delphi.LongBool)0));
                }
                Windows.DeleteDC(MemDC);
            }
            return result;
        }

        public static bool GetDIB([Borland.Vcl.HBITMAP] uint Bitmap, [Borland.Vcl.HPALETTE] uint Palette, IntPtr BitmapInfo, ref byte[] Bits)
        {
            bool result = Graphics.InternalGetDIB(Bitmap, Palette, BitmapInfo, ref Bits, 0);
            return result;
        }

        /// <summary>
        /// Reads the first 4 bytes of the stream and returns the upper 16 bits, the second
        /// little-endian word. It then seeks back by 4, so the stream position is unchanged for the
        /// caller.
        /// </summary>
        internal static ushort GetStoredIconType(TStream Stream)
        {
            uint p = 0;
            ushort result;
            int size = 4;
            Stream.ReadBuffer(ref p, size);
            result = (ushort)(p >> 16);
            Stream.Seek(((long)(0 - size)), TSeekOrigin.soCurrent);
            return result;
        }

        /// <summary>
        /// The list is created on first request and the same instance is returned from then on.
        /// </summary>
        internal static FileFormatList GetFileFormats()
        {
            if (Graphics.FileFormats == null)
            {
                Graphics.FileFormats = new FileFormatList();
            }
            FileFormatList result = Graphics.FileFormats;
            return result;
        }

        internal static ClipboardFormatList GetClipboardFormats()
        {
            if (Graphics.ClipboardFormats == null)
            {
                Graphics.ClipboardFormats = new ClipboardFormatList();
            }
            ClipboardFormatList result = Graphics.ClipboardFormats;
            return result;
        }

        /// <summary>
        /// Walks the bitmap canvas list from the end and frees the memory context of every canvas
        /// that TryLock can lock, skipping canvases that are in use.
        /// </summary>
        public static void FreeMemoryContexts()
        {
            int Count;
            BitmapCanvas bc;

            TList localList = Graphics.BitmapCanvasList.LockList();
            try
            {
                Count = localList.Count - 1;
                if (Count >= 0)
                {
                    do
                    {
                        bc = localList.get_Items(Count) as BitmapCanvas;
                        if (bc.TryLock())
                        {
                            try
                            {
                                bc.FreeContext();
                            }
                            finally
                            {
                                bc.Unlock();
                            }
                        }
                        Count--;
                    } while (Count != -1);
                }
            }
            finally
            {
                Graphics.BitmapCanvasList.UnlockList();
            }
        }

        /// <summary>
        /// Frees the memory context of every bitmap canvas whose bitmap image holds AHandle, so the
        /// bitmap is no longer selected into a memory DC. A zero handle does nothing.
        /// </summary>
        internal static void DeselectBitmap([Borland.Vcl.HBITMAP] uint AHandle)
        {
            if (AHandle != 0)
            {
                int i;

                TList localList = Graphics.BitmapCanvasList.LockList();
                try
                {
                    i = localList.Count - 1;
                    if (i >= 0)
                    {
                        do
                        {
                            BitmapCanvas cs = localList.get_Items(i) as BitmapCanvas;
                            if (cs.FBitmap != null && cs.FBitmap.FImage.FHandle == AHandle)
                            {
                                cs.FreeContext();
                            }
                            i--;
                        } while (i != -1);
                    }
                }
                finally
                {
                    Graphics.BitmapCanvasList.UnlockList();
                }
            }
        }

        /// <summary>
        /// Writes the palette's colours into the colour table of a DIB section of 8 bits or fewer.
        /// PaletteToDIBColorTable does the conversion to RGBQUAD order, and the DIB is selected
        /// into a memory DC because SetDIBColorTable works on a DC. Nothing happens for deeper DIBs
        /// or an empty palette.
        /// </summary>
        internal static void UpdateDIBColorTable([Borland.Vcl.HBITMAP] uint DIBHandle, [Borland.Vcl.HPALETTE] uint Pal, [System.Runtime.InteropServices.In] tagDIBSECTION DIB)
        {
            uint MemDC;
            uint DC;
            int i;
            uint OldBitmap;
            uint[] SysPalEntries = new uint[256];
            if ((DIBHandle != 0) && (DIB.dsBmih.biBitCount <= 8))
            {
                i = Graphics.PaletteToDIBColorTable(Pal, ref SysPalEntries);
                if (i != 0)
                {
                    DC = Windows.GetDC(0);
                    MemDC = Windows.CreateCompatibleDC(DC);
                    OldBitmap = Windows.SelectObject(MemDC, DIBHandle);
                    try
                    {
                        Windows.SetDIBColorTable(MemDC, 0, ((uint)i), SysPalEntries);
                    }
                    finally
                    {
                        Windows.SelectObject(MemDC, OldBitmap);
                        Windows.DeleteDC(MemDC);
                        Windows.ReleaseDC(0, DC);
                    }
                }
            }
        }

        /// <summary>
        /// When bit-field compression is set but the first mask is zero, standard masks are filled
        /// in. For 16 bits these are 5-6-5 masks (0xF800, 0x07E0, 0x1F); for 32 bits they are one
        /// byte each for red, green and blue. Other bit depths are left unchanged.
        /// </summary>
        internal static void FixupBitFields(ref tagDIBSECTION DIB)
        {
            if (((DIB.dsBmih.biCompression & 3) != 0) && (DIB.dsBitfields[0] == 0))
            {
                if (DIB.dsBmih.biBitCount == 16)
                {
                    DIB.dsBitfields[0] = 63488;
                    DIB.dsBitfields[1] = 2016;
                    DIB.dsBitfields[2] = 0x1f;
                }
                else if (DIB.dsBmih.biBitCount == 32)
                {
                    DIB.dsBitfields[0] = 16711680;
                    DIB.dsBitfields[1] = 65280;
                    DIB.dsBitfields[2] = 0xff;
                }
            }
        }

        /// <summary>
        /// Creates a new palette with the same entries as Palette, read through a 4-byte GetObject
        /// call for the count. It returns 0 for a zero handle, an unreadable palette or an empty
        /// palette.
        /// </summary>
        [return: Borland.Vcl.HPALETTE]
        public static uint CopyPalette([Borland.Vcl.HPALETTE] uint Palette)
        {
            uint ResultHandle;
            int Colors;

            TMaxLogPalette LogPal = default(TMaxLogPalette);
            LogPal.__Initialize__();

            ResultHandle = 0;
            if (Palette != 0)
            {
                Colors = 0;
                if ((Windows.GetObject(Palette, 4, out Colors) != 0) && (Colors != 0))
                {
                    LogPal.palVersion = 768;
                    LogPal.palNumEntries = ((ushort)Colors);
                    Windows.GetPaletteEntries(Palette, 0, ((uint)Colors), LogPal.palPalEntry);
                    ResultHandle = Windows.CreatePalette(ref LogPal);
                }
            }
            return ResultHandle;
        }

        /// <summary>
        /// Must run before InitDefFontData, which uses ScreenLogPixels, and before anything that
        /// selects or reads SystemPalette16.
        /// </summary>
        internal static void InitScreenLogPixels()
        {
            uint ScreenDC = Windows.GetDC(0);
            Graphics.ScreenLogPixels = Windows.GetDeviceCaps(ScreenDC, 90);
            Windows.ReleaseDC(0, ScreenDC);
            Graphics.SystemPalette16 = new TResHandleWrapper();
            Graphics.SystemPalette16.Handle = (int)CreateSystemPalette(Palette16Colors);
        }

        /// <summary>
        /// Reads the charset of the stock font from the screen DC's text metrics, or returns
        /// DEFAULT_CHARSET when the DC, the selection or the metrics call fails.
        /// </summary>
        public static TFontCharset GetDefFontCharSet()
        {
            uint DC;
            tagTEXTMETRIC TextMetrics;
            TFontCharset Result = TFontCharset.DEFAULT_CHARSET;
            DC = Windows.GetDC(0);
            if (DC != 0)
            {
                if (((Windows.SelectObject(DC, Graphics.StockFont) != 0) && (Windows.GetTextMetrics(DC, out TextMetrics) != (Borland.Delphi.LongBool)0)))
                {
                    Result = (TFontCharset)TextMetrics.tmCharSet;
                }
                Windows.ReleaseDC(0, DC);
            }
            return Result;
        }

        /// <summary>
        /// Fills DefFontData with default pitch and charset, a face name and a height computed for
        /// 8 points at the screen resolution.
        /// </summary>
        internal static void InitDefFontData()
        {
            RegistryKey SubstKey;
            DefFontData = new TFontData();
            DefFontData.Pitch = TFontPitch.fpDefault;
            DefFontData.Charset = TFontCharset.DEFAULT_CHARSET;
            string SubstName = null;
            if ((SysUtils.Win32Platform == 1) && (Graphics.GetDefFontCharSet() == TFontCharset.SHIFTJIS_CHARSET))
            {
                SubstName = "Tahoma";
            }
            // When the FontSubstitutes key opens, its "MS Shell Dlg 2" value replaces any name
            // chosen above.
            SubstKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\FontSubstitutes");
            if (SubstKey != null)
            {
                SubstName = SubstKey.GetValue("MS Shell Dlg 2") as string;
            }
            // A found substitute name is used; otherwise the face falls back to "MS Sans Serif".
            if (Borland.Delphi.Units.System.CompareStr(SubstName, "") != 0)
            {
                DefFontData.Name = SubstName;
            }
            else
            {
                DefFontData.Name = "MS Sans Serif";
            }
            // A negative height asks GDI for character height rather than cell height. At 96
            // pixels per inch MulDiv(8, 96, 72) rounds 10.67 to 11, giving -11.
            DefFontData.Height = -Windows.MulDiv(8, Graphics.ScreenLogPixels, 72);
            DefFontData.Orientation = 0;
        }

        /// <summary>
        /// Both colours go through ColorToRGB first, so system colours reach the pattern factory as
        /// actual RGB values.
        /// </summary>
        public static TBitmap AllocPatternBitmap(Borland.Vcl.TColor BkColor, Borland.Vcl.TColor FgColor)
        {
            TBitmap result;
            if (Graphics.PatternManager != null)
            {
                result = Graphics.PatternManager.AllocPattern(((uint)Graphics.ColorToRGB(BkColor)), ((uint)Graphics.ColorToRGB(FgColor))).Bitmap;
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// The order matters. InitScreenLogPixels comes first, and StockFont is fetched before
        /// InitDefFontData, whose charset check selects StockFont and whose height uses
        /// ScreenLogPixels. The lists and managers must exist before any canvas registers itself,
        /// and the last two calls register the name converters for TColor and TFontCharset.
        /// </summary>
        public static void InitializeUnit()
        {
            InitScreenLogPixels();
            BitmapImageLock = new object();
            StockPen = (uint)Windows.GetStockObject(7);
            StockBrush = (uint)Windows.GetStockObject(5);
            StockFont = (uint)Windows.GetStockObject(13);
            StockIcon = (uint)Windows.LoadIcon(0, 32512);
            InitDefFontData();
            FontManager = new ResourceManager2();
            PenManager = new ResourceManager2();
            BrushManager = new ResourceManager2();
            PatternManager = new PatternBrushFactory();
            BitmapCanvasList = new TThreadList();
            CanvasList = new TThreadList();
            Classes.RegisterIntegerConsts(typeof(TColor), new TIdentToInt(IdentToColor), new TIntToIdent(ColorToIdent));
            Classes.RegisterIntegerConsts(typeof(TFontCharset), new TIdentToInt(IdentToCharset), new TIntToIdent(CharsetToIdent));
        }
    }
}
