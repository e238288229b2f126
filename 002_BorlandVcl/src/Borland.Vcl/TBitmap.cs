/*
 * Wraps a GDI bitmap whose handles, palette, DIB description and, optionally, its encoded bytes
 * live in a reference-counted TBitmapImage that several TBitmap objects can share. Assign shares
 * an image by bumping its count, and NewImage and Assign swap FImage under BitmapImageLock. Edits
 * are copy-on-write: Changing, also wired to the canvas's OnChanging, calls FreeImage to give this
 * bitmap its own image, then discards the kept encoded bytes. An image may hold a device-dependent
 * bitmap (FHandle), a DIB section (FDIBHandle), both, or only saved bytes that HandleNeeded
 * decodes on first use. Stream loading decodes through System.Drawing into 24- or 32-bit DIB
 * sections, and saving replays the kept bytes or re-encodes the DIB section.
 */
namespace Borland.Vcl
{
    using System;
    
    
    /// <summary>
    /// Represents the Borland.Vcl.Graphics.TBitmap type.
    /// </summary>
    [Borland.Delphi.TUnitName("Borland.Vcl.Graphics")]
    public partial class TBitmap : TGraphic, System.IDisposable
    {
        /// <summary>
        /// Set by Dispose so a second Dispose call does nothing.
        /// </summary>
        internal bool Disposed_;
        /// <summary>
        /// Created lazily by GetCanvas; FreeContext is called on it before handles are replaced so
        /// no handle stays selected in its device context.
        /// </summary>
        internal TCanvas FCanvas;
        /// <summary>
        /// The image this bitmap currently uses, possibly shared with other TBitmap objects;
        /// FRefCount above 1 means it is shared and must be copied before any change.
        /// </summary>
        internal TBitmapImage FImage;
        /// <summary>
        /// When true, PaletteNeeded skips palette creation; PaletteNeeded also sets it itself once
        /// it finds no palette can be made.
        /// </summary>
        internal bool FIgnorePalette;
        /// <summary>
        /// Cleared by Changed when pixels change; together with FMaskValid it tells
        /// MaskHandleNeeded whether the mask must be rebuilt.
        /// </summary>
        internal bool FMaskBitsValid;
        /// <summary>
        /// Cleared by NewImage when a different image is installed; MaskHandleNeeded rebuilds the
        /// mask unless both this and FMaskBitsValid are true.
        /// </summary>
        internal bool FMaskValid;
        /// <summary>
        /// Holds TransparentColorDefault while the mode is automatic; any other value is a fixed
        /// colour.
        /// </summary>
        internal TColor FTransparentColor;
        internal TTransparentMode FTransparentMode;

        /// <summary>
        /// Sentinel held in FTransparentColor for automatic mode, in which GetTransparentColor
        /// picks the colour from the pixels.
        /// </summary>
        private const TColor TransparentColorDefault = (TColor)0x20000000;
        private const TColor TransparentColorWhite = (TColor)0x00FFFFFF;
        /// <summary>
        /// ORed onto every colour GetTransparentColor returns, both automatic and fixed.
        /// </summary>
        private const TColor PaletteRelativeFlag = (TColor)0x02000000;
        /// <summary>
        /// Index passed to GetDeviceCaps; Draw and PaletteNeeded multiply its result by the
        /// PlanesIndex result to get a device's colour depth.
        /// </summary>
        private const int BitsPixelIndex = 12;
        private const int PlanesIndex = 14;
        private const int HalftoneStretchMode = 4;
        private const int ColorOnColorStretchMode = 3;
        private const ushort ClipboardBitmapFormat = 2;
        /// <summary>
        /// Flags passed to LoadImage by both resource loaders.
        /// </summary>
        private const uint LoadImageFlags = 0x2040u;

        /// <summary>
        /// Called in each catch block before rethrowing so LastException holds the thrown object
        /// itself: a RuntimeWrappedException is unwrapped to the non-Exception object it carries.
        /// </summary>
        private static void StoreLastException(System.Exception e)
        {
            Borland.Delphi.Units.System.LastException = e is System.Runtime.CompilerServices.RuntimeWrappedException
                ? ((System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException
                : e;
        }

        /// <summary>
        /// Runs before pixels are modified, both directly and as the canvas's OnChanging handler.
        /// FreeImage unshares the image first, so the clearing below never touches another bitmap's
        /// image.
        /// </summary>
        internal void Changing(object Sender)
        {
            // After this FImage may be a new object, so the fields below are read from FImage
            // again rather than from a captured local.
            FreeImage();
            FImage.FDIB.dsBmih.biClrUsed = 0u;
            FImage.FDIB.dsBmih.biClrImportant = 0u;
            // Dropping the kept encoded bytes matters because WriteStream prefers them over the
            // pixels; left in place, an edited bitmap would save its old contents. FreeAndNil
            // takes an object by reference, hence the round trip through a local.
            object saveStream = FImage.FSaveStream;
            Borland.Vcl.Units.SysUtils.FreeAndNil(ref saveStream);
            FImage.FSaveStream = saveStream as TMemoryStream;
        }

        /// <summary>
        /// Builds a fresh image from a copy of AHandle rendered to the format DIB describes, and
        /// makes it this bitmap's own image; every unshare, resize, format change and palette
        /// change goes through here.
        /// </summary>
        internal void CopyImage([HBITMAP] uint AHandle, [HPALETTE] uint APalette, tagDIBSECTION DIB)
        {
            DIB.CloneArrays();
            FreeContext();
            uint handle = 0u;
            uint palette = 0u;
            try
            {
                // The shared 16-colour system palette is reused as is; any other palette is
                // duplicated so the new image owns its own.
                if ((int)APalette == Borland.Vcl.Units.Graphics.SystemPalette16.Handle)
                {
                    palette = APalette;
                }
                else
                {
                    palette = Borland.Vcl.Units.Graphics.CopyPalette(APalette);
                }
                // APalette is the source's palette and palette the copy's, so the bitmap is
                // converted against both.
                handle = Borland.Vcl.Units.Graphics.CopyBitmap(AHandle, APalette, palette, ref DIB, FCanvas);
                NewImage(handle, palette, DIB, FImage.FImageFormat, null);
            }
            catch (System.Exception e)
            {
                // On failure the palette and any bitmap made here are deleted before the exception
                // propagates, so nothing leaks.
                StoreLastException(e);
                Borland.Vcl.Units.Graphics.InternalDeletePalette(palette);
                if (handle != 0u)
                {
                    Borland.Vcl.Units.Windows.DeleteObject(handle);
                }
                throw;
            }
        }

        internal void FreeContext()
        {
            if (FCanvas != null)
            {
                (FCanvas as BitmapCanvas).FreeContext();
            }
        }

        /// <summary>
        /// Ensures a handle exists before the canvas is built, and hooks the canvas's change events
        /// so drawing on a shared image unshares it first and raises Changed afterwards.
        /// </summary>
        internal TCanvas GetCanvas()
        {
            if (FCanvas == null)
            {
                HandleNeeded();
                if (FCanvas == null)
                {
                    FCanvas = new BitmapCanvas(this);
                    FCanvas.set_OnChange(new TNotifyEvent(this.Changed));
                    FCanvas.set_OnChanging(new TNotifyEvent(this.Changing));
                }
            }
            return FCanvas;
        }

        /// <summary>
        /// Handing out the raw handle counts as a change: HandleNeeded runs before Changing so an
        /// image held only as saved bytes is decoded before Changing discards those bytes, and
        /// Changing then unshares it so writes through the handle affect no other bitmap.
        /// </summary>
        [return: HBITMAP]
        internal virtual uint GetHandle()
        {
            FreeContext();
            HandleNeeded();
            Changing(this);
            return FImage.FHandle;
        }

        /// <summary>
        /// bmDIB when the main handle is the DIB section, or when there are no handles at all but
        /// biSize is non-zero, which is how SetHandleType records the wanted type on an empty
        /// bitmap; a separate device-dependent FHandle, or biSize 0 with no handles, gives bmDDB.
        /// </summary>
        internal TBitmapHandleType GetHandleType()
        {
            TBitmapImage image = FImage;
            if (image.FHandle == 0u || image.FHandle == image.FDIBHandle)
            {
                if (image.FDIBHandle == 0u)
                {
                    if (image.FDIB.dsBmih.biSize == 0u)
                    {
                        return TBitmapHandleType.bmDDB;
                    }
                    return TBitmapHandleType.bmDIB;
                }
                return TBitmapHandleType.bmDIB;
            }
            return TBitmapHandleType.bmDDB;
        }

        internal System.Drawing.Imaging.ImageFormat GetImageFormat()
        {
            return FImage.FImageFormat;
        }

        [return: HBITMAP]
        internal virtual uint GetMaskHandle()
        {
            MaskHandleNeeded();
            return FImage.FMaskHandle;
        }

        /// <summary>
        /// Monochrome means exactly one plane of one bit per pixel; 1×4 or 4×1 layouts are not
        /// monochrome.
        /// </summary>
        internal bool GetMonochrome()
        {
            return FImage.FDIB.dsBm.bmPlanes == 1 && FImage.FDIB.dsBm.bmBitsPixel == 1;
        }

        /// <summary>
        /// Returns a pointer into the DIB section's bits for Row, counted from the top. Changing
        /// first unshares the image so writes through the pointer stay in this bitmap, which is
        /// also why FImage is read afterwards.
        /// </summary>
        internal System.IntPtr GetScanline(int Row)
        {
            Changing(this);
            TBitmapImage image = FImage;
            // Out-of-range rows go to InvalidOperation with the SScanLine message before any
            // pointer is computed.
            if (Row < 0 || Row >= image.FDIB.dsBm.bmHeight)
            {
                Borland.Vcl.Units.Graphics.InvalidOperation(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SScanLine"));
            }
            // A bitmap held only as a device-dependent bitmap gets a DIB section here; GdiFlush
            // makes pending GDI drawing land in the bits before the caller reads them.
            DIBNeeded();
            Borland.Vcl.Units.Windows.GdiFlush();
            // Rows are stored bottom up, so the visible row is mirrored: with bmHeight 100, Row 0
            // maps to stored row 99 and Row 99 to stored row 0. Each stored row spans
            // BytesPerScanline bytes for a 32-bit boundary.
            Row = image.FDIB.dsBm.bmHeight - Row - 1;
            return new System.IntPtr(image.FDIB.dsBm.bmBits.ToInt64() + (long)Row * Borland.Vcl.Units.Graphics.BytesPerScanline(image.FDIB.dsBm.bmWidth, image.FDIB.dsBm.bmBitsPixel, 32));
        }

        /// <summary>
        /// In automatic mode a monochrome bitmap uses white and any other uses its bottom-left
        /// pixel, read through Canvas at x 0, y Height-1; a fixed colour is converted to RGB.
        /// Either way PaletteRelativeFlag is ORed in.
        /// </summary>
        internal TColor GetTransparentColor()
        {
            TColor result;
            if (FTransparentColor == TransparentColorDefault)
            {
                if (Monochrome)
                {
                    result = TransparentColorWhite;
                }
                else
                {
                    result = Canvas[0, Height - 1];
                }
            }
            else
            {
                result = (TColor)Borland.Vcl.Units.Graphics.ColorToRGB(FTransparentColor);
            }
            result |= PaletteRelativeFlag;
            return result;
        }

        /// <summary>
        /// A Size of 0 installs an empty image.
        /// </summary>
        internal void ReadStream(TStream Stream, int Size)
        {
            tagDIBSECTION dib = default(tagDIBSECTION);
            dib.__Initialize__();
            FreeContext();
            if (Size == 0)
            {
                NewImage(0u, 0u, dib, null, null);
            }
            else if (Stream.Position == 0L)
            {
                ReadDIB(Stream, (uint)Size);
            }
            else
            {
                TMemoryStream buffer = new TMemoryStream();
                buffer.SetSize((long)Size);
                buffer.CopyFrom(Stream, (long)Size);
                buffer.Position = 0L;
                ReadDIB(buffer, (uint)Size);
            }
        }

        /// <summary>
        /// Decodes the stream with System.Drawing into a DIB section, keeps its raw format, and
        /// keeps a copy of the raw bytes as the save stream so WriteStream can write them back byte
        /// for byte.
        /// </summary>
        internal void ReadDIB(TStream Stream, uint ImageSize)
        {
            uint handle = 0u;
            uint palette = 0u;
            tagDIBSECTION dib = default(tagDIBSECTION);
            dib.__Initialize__();
            System.Drawing.Bitmap bitmap = System.Drawing.Image.FromStream((System.IO.Stream)Stream) as System.Drawing.Bitmap;
            InternalLoadFromBitmap(bitmap, ref handle, ref palette, ref dib);
            System.Drawing.Imaging.ImageFormat format = bitmap.RawFormat;
            // The System.Drawing bitmap is only needed for the copy and the format, so it is
            // disposed before the bytes are kept.
            bitmap.Dispose();
            TMemoryStream saveStream = new TMemoryStream();
            // The last ImageSize bytes of the stream are taken as the encoded image; ReadStream
            // arranges a stream whose end is the image's end.
            Stream.Position = Stream.Size - (long)ImageSize;
            saveStream.SetSize((long)ImageSize);
            saveStream.CopyFrom(Stream, (long)ImageSize);
            NewImage(handle, palette, dib, format, saveStream);
            Changed(this);
        }

        /// <summary>
        /// Adopts Value as the image's bitmap, reading its size and layout with GetObject; a zero
        /// Value leaves the description empty. Nothing happens when Value is already the handle.
        /// </summary>
        internal void SetHandle([HBITMAP] uint Value)
        {
            tagDIBSECTION dib = default(tagDIBSECTION);
            dib.__Initialize__();
            TBitmapImage image = FImage;
            if (image.FHandle != Value)
            {
                FreeContext();
                if (Value != 0u)
                {
                    Borland.Vcl.Units.Windows.GetObject(Value, System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagDIBSECTION)), out dib);
                }
                uint palette;
                // Sole owner: the palette moves to the new image and is zeroed in the old one, so
                // releasing the old image does not delete it. Shared: the system palette is reused
                // and any other one is copied.
                if (image.FRefCount == 1)
                {
                    palette = image.FPalette;
                    image.FPalette = 0u;
                }
                else if ((int)image.FPalette == Borland.Vcl.Units.Graphics.SystemPalette16.Handle)
                {
                    palette = (uint)Borland.Vcl.Units.Graphics.SystemPalette16.Handle;
                }
                else
                {
                    palette = Borland.Vcl.Units.Graphics.CopyPalette(image.FPalette);
                }
                try
                {
                    NewImage(Value, palette, dib, null, null);
                }
                catch (System.Exception e)
                {
                    StoreLastException(e);
                    Borland.Vcl.Units.Graphics.InternalDeletePalette(palette);
                    throw;
                }
                Changed(this);
            }
        }

        /// <summary>
        /// With no handles yet, only the biSize flag that GetHandleType reads is set: 0 for bmDDB,
        /// the header size for bmDIB.
        /// </summary>
        internal virtual void SetHandleType(TBitmapHandleType Value)
        {
            if (Value == GetHandleType())
            {
                return;
            }
            TBitmapImage image = FImage;
            if (image.FHandle == 0u && image.FDIBHandle == 0u)
            {
                if (Value == TBitmapHandleType.bmDDB)
                {
                    image.FDIB.dsBmih.biSize = 0u;
                }
                else
                {
                    image.FDIB.dsBmih.biSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagBITMAPINFOHEADER));
                }
                return;
            }
            uint palette;
            uint handle;
            // Switching to a DIB makes the DIB section the main handle. A sole owner moves the DIB
            // handle and palette into a new image, zeroing them in the old one so its release
            // leaves them alive; a shared image is copied instead.
            if (Value == TBitmapHandleType.bmDIB)
            {
                if (image.FDIBHandle != 0u && image.FDIBHandle == image.FHandle)
                {
                    return;
                }
                FreeContext();
                PaletteNeeded();
                DIBNeeded();
                if (image.FRefCount == 1)
                {
                    handle = image.FDIBHandle;
                    image.FDIBHandle = 0u;
                    palette = image.FPalette;
                    image.FPalette = 0u;
                    NewImage(handle, palette, image.FDIB, image.FImageFormat, null);
                }
                else
                {
                    CopyImage(image.FDIBHandle, image.FPalette, image.FDIB);
                }
            }
            else
            {
                // Switching to a DDB copies the DIB section with biSize 0, giving a
                // device-dependent bitmap. A sole owner just points FHandle at it and keeps the
                // DIB section as FDIBHandle; a shared image gets a new image with a copied
                // palette.
                if (image.FHandle != 0u && image.FHandle != image.FDIBHandle)
                {
                    return;
                }
                FreeContext();
                PaletteNeeded();
                tagDIBSECTION dib = image.FDIB;
                dib.CloneArrays();
                dib.dsBmih.biSize = 0u;
                bool exclusive = image.FRefCount == 1;
                if (exclusive)
                {
                    palette = image.FPalette;
                }
                else
                {
                    palette = Borland.Vcl.Units.Graphics.CopyPalette(image.FPalette);
                }
                handle = Borland.Vcl.Units.Graphics.CopyBitmap(image.FDIBHandle, image.FPalette, palette, ref dib, null);
                if (exclusive)
                {
                    image.FHandle = handle;
                }
                else
                {
                    NewImage(handle, palette, dib, image.FImageFormat, null);
                }
            }
            Changed(this);
        }

        /// <summary>
        /// object.Equals handles a null format on either side. A new format drops the kept bytes,
        /// so the next save re-encodes in the new format instead of replaying the old bytes.
        /// </summary>
        internal void SetImageFormat(System.Drawing.Imaging.ImageFormat Value)
        {
            TBitmapImage image = FImage;
            if (!object.Equals(Value, image.FImageFormat))
            {
                image.FImageFormat = Value;
                object saveStream = FImage.FSaveStream;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref saveStream);
                FImage.FSaveStream = saveStream as TMemoryStream;
            }
        }

        /// <summary>
        /// Marks the mask valid so MaskHandleNeeded keeps the supplied handle until the next image
        /// swap or Changed; the previous mask handle is not deleted here.
        /// </summary>
        internal void SetMaskHandle([HBITMAP] uint Value)
        {
            TBitmapImage image = FImage;
            if (image.FMaskHandle != Value)
            {
                image.FMaskHandle = Value;
                FMaskValid = true;
                FMaskBitsValid = true;
            }
        }

        /// <summary>
        /// Setting TransparentColorDefault selects automatic mode and any other colour fixed mode.
        /// A shared image is copied because the mask is stored on the image, and NewImage then
        /// marks the mask invalid so Draw rebuilds it for the new colour.
        /// </summary>
        internal void SetTransparentColor(TColor Value)
        {
            if (Value != FTransparentColor)
            {
                if (Value == TransparentColorDefault)
                {
                    FTransparentMode = TTransparentMode.tmAuto;
                }
                else
                {
                    FTransparentMode = TTransparentMode.tmFixed;
                }
                FTransparentColor = Value;
                if (FImage.FRefCount > 1)
                {
                    TBitmapImage image = FImage;
                    HandleNeeded();
                    CopyImage(image.FHandle, image.FPalette, image.FDIB);
                }
                Changed(this);
            }
        }

        /// <summary>
        /// Switching to fixed freezes the colour automatic mode would pick now, such as the
        /// bottom-left pixel, with PaletteRelativeFlag already ORed in.
        /// </summary>
        internal void SetTransparentMode(TTransparentMode Value)
        {
            if (Value != FTransparentMode)
            {
                if (Value == TTransparentMode.tmAuto)
                {
                    SetTransparentColor(TransparentColorDefault);
                }
                else
                {
                    SetTransparentColor(GetTransparentColor());
                }
            }
        }

        /// <summary>
        /// Only a fixed colour is written out; automatic mode is recovered from the sentinel
        /// default.
        /// </summary>
        internal bool TransparentColorStored()
        {
            return FTransparentMode == TTransparentMode.tmFixed;
        }

        /// <summary>
        /// Kept encoded bytes are written verbatim. Otherwise the DIB section is encoded in the
        /// kept format or as BMP when there is none. WriteSize prefixes a 4-byte length, the form
        /// ReadData expects.
        /// </summary>
        internal void WriteStream(TStream Stream, bool WriteSize)
        {
            uint size;
            if (FImage.FSaveStream != null)
            {
                size = (uint)FImage.FSaveStream.Size;
                if (WriteSize)
                {
                    Stream.WriteBuffer(size, 4);
                }
                Stream.Write(FImage.FSaveStream.Memory, (int)FImage.FSaveStream.Size);
            }
            else
            {
                // An empty bitmap has no DIB section even after this, and then nothing at all is
                // written.
                DIBNeeded();
                if (FImage.FDIBHandle != 0u)
                {
                    System.Drawing.Imaging.ImageFormat format;
                    System.Drawing.Bitmap bitmap = InternalSaveToBitmap();
                    if (FImage.FImageFormat == null)
                    {
                        format = System.Drawing.Imaging.ImageFormat.Bmp;
                    }
                    else
                    {
                        format = FImage.FImageFormat;
                    }
                    // The length must precede the data, so the image is encoded into a buffer
                    // first to learn its size.
                    if (WriteSize)
                    {
                        TMemoryStream buffer = new TMemoryStream();
                        bitmap.Save((System.IO.Stream)buffer, format);
                        size = (uint)buffer.Size;
                        Stream.WriteBuffer(size, 4);
                        Stream.Write(buffer.Memory, (int)buffer.Size);
                    }
                    else
                    {
                        bitmap.Save((System.IO.Stream)Stream, format);
                    }
                }
            }
        }

        // Gives the bitmap a DIB section of its DDB when it has none.
        internal void DIBNeeded()
        {
            // Returns when there is no device-dependent bitmap to copy from, or a DIB section
            // already exists.
            TBitmapImage image = FImage;
            if (image.FHandle == 0u || image.FDIBHandle != 0u)
            {
                return;
            }
            PaletteNeeded();
            // biSize 0 means FDIB only describes a device-dependent bitmap, so a DIB header is
            // built from GetObject's BITMAP: one plane and bit count planes × bits per pixel, for
            // example 1 × 32 gives 32.
            if (image.FDIB.dsBmih.biSize == 0u)
            {
                tagDIBSECTION ddb;
                Borland.Vcl.Units.Windows.GetObject(image.FHandle, System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagDIBSECTION)), out ddb);
                image.FDIB = default(tagDIBSECTION);
                image.FDIB.__Initialize__();
                image.FDIB.dsBm = ddb.dsBm;
                image.FDIB.dsBmih.biSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagBITMAPINFOHEADER));
                image.FDIB.dsBmih.biWidth = ddb.dsBm.bmWidth;
                image.FDIB.dsBmih.biHeight = ddb.dsBm.bmHeight;
                image.FDIB.dsBmih.biPlanes = 1;
                image.FDIB.dsBmih.biBitCount = (ushort)(ddb.dsBm.bmPlanes * ddb.dsBm.bmBitsPixel);
            }
            // The same palette is passed as source and target, so colours are kept; CopyBitmap
            // fills FDIB, including its bits pointer, through the ref parameter. FImage is changed
            // in place, not replaced.
            image.FDIBHandle = Borland.Vcl.Units.Graphics.CopyBitmap(image.FHandle, image.FPalette, image.FPalette, ref image.FDIB, null);
        }

        // A DIB section holding Bitmap's pixels: 32 bits when it has alpha, else 24. DIB describes it.
        internal void InternalLoadFromBitmap(System.Drawing.Bitmap Bitmap, ref uint AHandle, ref uint APalette, ref tagDIBSECTION DIB)
        {
            // All outputs are reset first, so a null or zero-sized bitmap yields no handle, no
            // palette and an empty description.
            DIB = default(tagDIBSECTION);
            DIB.__Initialize__();
            AHandle = 0u;
            APalette = 0u;
            if (Bitmap == null || Bitmap.Width == 0 || Bitmap.Height == 0)
            {
                return;
            }
            int width = Bitmap.Width;
            int height = Bitmap.Height;
            bool alpha = System.Drawing.Image.IsAlphaPixelFormat(Bitmap.PixelFormat);
            ushort bitCount = (ushort)(alpha ? 32 : 24);
            DIB.dsBmih.biSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagBITMAPINFOHEADER));
            DIB.dsBmih.biWidth = width;
            DIB.dsBmih.biHeight = height;
            DIB.dsBmih.biPlanes = 1;
            DIB.dsBmih.biBitCount = bitCount;
            // With no source handle, CopyBitmap creates a blank DIB section of the described
            // format and fills in its bits pointer; if either is missing, the handle is returned
            // without pixels copied.
            AHandle = Borland.Vcl.Units.Graphics.CopyBitmap(0u, 0u, 0u, ref DIB, null);
            if (AHandle == 0u || DIB.dsBm.bmBits == System.IntPtr.Zero)
            {
                return;
            }
            // Pending GDI work is flushed before writing into the section's bits directly.
            Borland.Vcl.Units.Windows.GdiFlush();
            // Asking LockBits for 32-bit ARGB or 24-bit RGB makes System.Drawing convert any
            // source format to the DIB's byte layout.
            System.Drawing.Imaging.BitmapData data = Bitmap.LockBits(new System.Drawing.Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.ReadOnly,
                alpha ? System.Drawing.Imaging.PixelFormat.Format32bppArgb : System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            try
            {
                // A DIB's rows run bottom up.
                byte[] row = new byte[width * bitCount / 8];
                // Only width × bytes per pixel are copied per row, since source stride and DIB
                // scanline may both include padding: width 10 at 24 bits copies 30 bytes. Source
                // row y lands in DIB row height-1-y.
                int scanline = Borland.Vcl.Units.Graphics.BytesPerScanline(width, bitCount, 32);
                for (int y = 0; y < height; y++)
                {
                    System.Runtime.InteropServices.Marshal.Copy(new System.IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row, 0, row.Length);
                    System.Runtime.InteropServices.Marshal.Copy(row, 0, new System.IntPtr(DIB.dsBm.bmBits.ToInt64() + (long)(height - 1 - y) * scanline), row.Length);
                }
            }
            finally
            {
                // Unlocking in finally releases the source bitmap even if a copy fails.
                Bitmap.UnlockBits(data);
            }
        }

        // The DIB section as a System.Drawing bitmap, read from a .bmp of its header, colour table and pixels:
        // System.Drawing's FromHbitmap takes no GDI handle under Mono.
        internal System.Drawing.Bitmap InternalSaveToBitmap()
        {
            // Bit depths above 8 have no colour table; otherwise biClrUsed entries, or 2 to the
            // bit count when it is 0: an 8-bit DIB with biClrUsed 0 gets 256 entries.
            tagBITMAPINFOHEADER header = FImage.FDIB.dsBmih;
            int colors = header.biBitCount > 8 ? 0 : header.biClrUsed != 0u ? (int)header.biClrUsed : 1 << header.biBitCount;
            // Pixel bytes are scanline bytes times the absolute height, so top-down DIBs with
            // negative heights are sized correctly.
            int size = Borland.Vcl.Units.Graphics.BytesPerScanline(header.biWidth, header.biBitCount, 32) * Math.Abs(header.biHeight);
            uint[] table = new uint[colors];
            if (colors > 0)
            {
                // The colour table is read by selecting the DIB section into a temporary memory
                // DC; it is first deselected from any other DC holding it, and the old object is
                // reselected before the DC is deleted.
                Borland.Vcl.Units.Graphics.DeselectBitmap(FImage.FDIBHandle);
                uint dc = Borland.Vcl.Units.Windows.CreateCompatibleDC(0u);
                uint old = Borland.Vcl.Units.Windows.SelectObject(dc, FImage.FDIBHandle);
                Borland.Vcl.Units.Windows.GetDIBColorTable(dc, 0u, (uint)colors, table);
                Borland.Vcl.Units.Windows.SelectObject(dc, old);
                Borland.Vcl.Units.Windows.DeleteDC(dc);
            }
            byte[] pixels = new byte[size];
            System.Runtime.InteropServices.Marshal.Copy(FImage.FDIB.dsBm.bmBits, pixels, 0, size);
            System.IO.MemoryStream bmp = new System.IO.MemoryStream();
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(bmp);
            // The written file header takes 14 bytes and the info header 40; BI_BITFIELDS adds
            // three 4-byte masks and each colour 4 bytes. An 8-bit DIB with 256 colours gets
            // pixels at 14+40+0+1024 = 1078, and the file size is that plus the pixel bytes.
            int masks = header.biCompression == 3u /*BI_BITFIELDS*/ ? 12 : 0;
            int offset = 14 + 40 + masks + colors * 4;
            writer.Write((ushort)0x4D42); writer.Write(offset + size); writer.Write(0); writer.Write(offset);
            writer.Write(40); writer.Write(header.biWidth); writer.Write(header.biHeight); writer.Write((ushort)1);
            writer.Write(header.biBitCount); writer.Write(header.biCompression); writer.Write(size); writer.Write(header.biXPelsPerMeter);
            // The colour count is written as the used-colour count and the important-colour count
            // as 0.
            writer.Write(header.biYPelsPerMeter); writer.Write(colors); writer.Write(0);
            if (masks != 0) { writer.Write(FImage.FDIB.dsBitfields[0]); writer.Write(FImage.FDIB.dsBitfields[1]); writer.Write(FImage.FDIB.dsBitfields[2]); }
            foreach (uint color in table) writer.Write(color);
            writer.Write(pixels);
            bmp.Position = 0L;
            // The stream is rewound and handed to the Bitmap constructor without being closed.
            return new System.Drawing.Bitmap(bmp);
        }

        // The bitmap takes a new image of its own, made of these handles and data.
        internal void NewImage([HBITMAP] uint NewHandle, [HPALETTE] uint NewPalette, tagDIBSECTION NewDIB, System.Drawing.Imaging.ImageFormat NewImageFormat, TMemoryStream NewSaveStream)
        {
            // The new image starts with its own reference; the old one loses this bitmap's
            // reference only while BitmapImageLock is held, the same lock Assign uses when
            // sharing.
            NewDIB.CloneArrays();
            TBitmapImage image = new TBitmapImage();
            image.FHandle = NewHandle;
            image.FPalette = NewPalette;
            image.FDIB = NewDIB;
            image.FImageFormat = NewImageFormat;
            // NewHandle counts as a DIB section only when the description carries a bits pointer;
            // otherwise FDIBHandle stays 0 and it is a device-dependent bitmap.
            if (NewDIB.dsBm.bmBits != System.IntPtr.Zero)
            {
                image.FDIBHandle = NewHandle;
            }
            image.FSaveStream = NewSaveStream;
            System.Threading.Monitor.Enter(Borland.Vcl.Units.Graphics.BitmapImageLock);
            try
            {
                FImage.Release();
                FImage = image;
                FImage.Reference();
            }
            finally
            {
                System.Threading.Monitor.Exit(Borland.Vcl.Units.Graphics.BitmapImageLock);
            }
            // A different image invalidates the mask; Changed is left to the callers, which raise
            // it after this returns.
            FMaskValid = false;
        }

        /// <summary>
        /// HandleNeeded ensures a handle exists to copy from; CopyImage then renders it at the new
        /// depth into an image of this bitmap's own.
        /// </summary>
        internal void SetMonochrome(bool Value)
        {
            if (Value != GetMonochrome())
            {
                HandleNeeded();
                TBitmapImage image = FImage;
                tagDIBSECTION dib = image.FDIB;
                dib.CloneArrays();
                // A DDB: monochrome, or else of the screen's format.
                dib.dsBmih.biSize = 0u;
                dib.dsBmih.biPlanes = (ushort)(Value ? 1 : 0);
                dib.dsBmih.biBitCount = (ushort)(Value ? 1 : 0);
                dib.dsBm.bmPlanes = (ushort)(Value ? 1 : 0);
                dib.dsBm.bmBitsPixel = (ushort)(Value ? 1 : 0);
                CopyImage(image.FHandle, image.FPalette, dib);
                Changed(this);
            }
        }

        /// <summary>
        /// Device-dependent bitmaps report pfDevice. For DIBs the bit count decides, with 16 bits
        /// split by compression: BI_RGB is pf15bit, while BI_BITFIELDS is pf16bit only with the
        /// 0x7E0 green mask that SetPixelFormat writes. Other 16- or 32-bit layouts and unknown
        /// counts stay pfCustom.
        /// </summary>
        internal TPixelFormat GetPixelFormat()
        {
            TPixelFormat result = TPixelFormat.pfCustom;
            if (HandleType == TBitmapHandleType.bmDDB)
            {
                result = TPixelFormat.pfDevice;
            }
            else
            {
                tagDIBSECTION dib = FImage.FDIB;
                switch (dib.dsBmih.biBitCount)
                {
                    case 1:
                        result = TPixelFormat.pf1bit;
                        break;
                    case 4:
                        result = TPixelFormat.pf4bit;
                        break;
                    case 8:
                        result = TPixelFormat.pf8bit;
                        break;
                    case 16:
                        if (dib.dsBmih.biCompression == 0u /*BI_RGB*/)
                        {
                            result = TPixelFormat.pf15bit;
                        }
                        else if (dib.dsBmih.biCompression == 3u /*BI_BITFIELDS*/ && dib.dsBitfields != null && dib.dsBitfields[1] == 0x7E0u)
                        {
                            result = TPixelFormat.pf16bit;
                        }
                        break;
                    case 24:
                        result = TPixelFormat.pf24bit;
                        break;
                    case 32:
                        if (dib.dsBmih.biCompression == 0u)
                        {
                            result = TPixelFormat.pf32bit;
                        }
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// pfDevice only switches the handle type, and pfCustom goes to InvalidGraphic with
        /// SInvalidPixelFormat. Other formats copy the bitmap through a fresh DIB description
        /// keeping the current size.
        /// </summary>
        internal void SetPixelFormat(TPixelFormat Value)
        {
            if (Value == GetPixelFormat())
            {
                return;
            }
            if (Value == TPixelFormat.pfDevice)
            {
                HandleType = TBitmapHandleType.bmDDB;
                return;
            }
            if (Value == TPixelFormat.pfCustom)
            {
                Borland.Vcl.Units.Graphics.InvalidGraphic(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SInvalidPixelFormat"));
            }
            // Looked up by the numeric value of Value; pf15bit and pf16bit both map to 16 bits and
            // are told apart by the compression set below.
            ushort[] bitCounts = new ushort[] { 0, 1, 4, 8, 16, 16, 24, 32 };
            tagDIBSECTION dib = default(tagDIBSECTION);
            dib.__Initialize__();
            dib.dsBm = FImage.FDIB.dsBm;
            // The bits pointer is cleared since the copy gets its own bits from CopyBitmap.
            dib.dsBm.bmBits = System.IntPtr.Zero;
            dib.dsBmih.biSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagBITMAPINFOHEADER));
            dib.dsBmih.biWidth = dib.dsBm.bmWidth;
            dib.dsBmih.biHeight = dib.dsBm.bmHeight;
            dib.dsBmih.biPlanes = 1;
            dib.dsBmih.biBitCount = bitCounts[(int)Value];
            uint palette = FImage.FPalette;
            bool killPalette = false;
            switch (Value)
            {
                // 4-bit uses the shared system palette, which CopyImage reuses without copying.
                // 8-bit uses a halftone palette of the screen; CopyImage stores a copy of it, so
                // the one created here is deleted in finally.
                case TPixelFormat.pf4bit:
                    palette = (uint)Borland.Vcl.Units.Graphics.SystemPalette16.Handle;
                    break;
                case TPixelFormat.pf8bit:
                    uint dc = (uint)Borland.Vcl.Units.Graphics.GDICheck((int)Borland.Vcl.Units.Windows.GetDC(0u));
                    palette = Borland.Vcl.Units.Windows.CreateHalftonePalette(dc);
                    killPalette = true;
                    Borland.Vcl.Units.Windows.ReleaseDC(0u, dc);
                    break;
                case TPixelFormat.pf16bit:
                    dib.dsBmih.biCompression = 3u /*BI_BITFIELDS*/;
                    dib.dsBitfields[0] = 0xF800u;
                    dib.dsBitfields[1] = 0x07E0u;
                    dib.dsBitfields[2] = 0x001Fu;
                    break;
            }
            try
            {
                // Reading Handle runs HandleNeeded and Changing, so the source exists and is
                // unshared before the copy.
                CopyImage(Handle, palette, dib);
                PaletteModified = palette != 0u;
            }
            finally
            {
                if (killPalette)
                {
                    Borland.Vcl.Units.Windows.DeleteObject(palette);
                }
            }
            Changed(this);
        }

        /// <summary>
        /// Changed pixels invalidate the mask bits so the next transparent draw rebuilds the mask.
        /// </summary>
        protected internal override void Changed(object Sender)
        {
            FMaskBitsValid = false;
            base.Changed(Sender);
        }

        /// <summary>
        /// Stretches the whole bitmap into Rect on ACanvas, using this bitmap's own Canvas as
        /// source DC and, when Transparent, the mask.
        /// </summary>
        protected internal override void Draw(TCanvas ACanvas, TRect Rect)
        {
            TBitmapImage image = FImage;
            ACanvas.RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
            PaletteNeeded();
            uint oldPalette = 0u;
            bool restorePalette = false;
            // The bitmap's palette is selected in background mode and realized on the target, then
            // restored in finally.
            if (image.FPalette != 0u)
            {
                oldPalette = Borland.Vcl.Units.Windows.SelectPalette(ACanvas.FHandle, image.FPalette, unchecked((Borland.Delphi.LongBool)(-1)));
                Borland.Vcl.Units.Windows.RealizePalette(ACanvas.FHandle);
                restorePalette = true;
            }
            int deviceBits = Borland.Vcl.Units.Windows.GetDeviceCaps(ACanvas.FHandle, BitsPixelIndex) * Borland.Vcl.Units.Windows.GetDeviceCaps(ACanvas.FHandle, PlanesIndex);
            // Halftoning is used only for targets of 8 bits or fewer that are shallower than the
            // bitmap: an 8-bit display drawing a 24-bit image halftones, while a 32-bit display
            // does not. The brush origin is read and set back after choosing halftone mode.
            bool halftone = deviceBits <= 8 && deviceBits < image.FDIB.dsBm.bmBitsPixel * image.FDIB.dsBm.bmPlanes;
            if (halftone)
            {
                TPoint origin;
                Borland.Vcl.Units.Windows.GetBrushOrgEx(ACanvas.FHandle, out origin);
                Borland.Vcl.Units.Windows.SetStretchBltMode(ACanvas.FHandle, HalftoneStretchMode);
                Borland.Vcl.Units.Windows.SetBrushOrgEx(ACanvas.FHandle, origin.X, origin.Y, out origin);
            }
            else if (!Monochrome)
            {
                Borland.Vcl.Units.Windows.SetStretchBltMode(ACanvas.Handle, ColorOnColorStretchMode);
            }
            try
            {
                if (Transparent)
                {
                    // The mask is built before the source canvas gets its handle, since
                    // MaskHandleNeeded frees the canvas context.
                    MaskHandleNeeded();
                }
                Canvas.RequiredState(TCanvasState.csHandleValid | TCanvasState.csFontValid | TCanvasState.csPenValid | TCanvasState.csBrushValid);
                if (Transparent)
                {
                    int oldMask = 0;
                    uint maskDC = 0u;
                    try
                    {
                        // The mask is selected into a temporary memory DC; finally reselects its
                        // old object and deletes the DC, and each cleanup step is skipped when its
                        // setup step did not happen.
                        maskDC = (uint)Borland.Vcl.Units.Graphics.GDICheck((int)Borland.Vcl.Units.Windows.CreateCompatibleDC(0u));
                        oldMask = (int)Borland.Vcl.Units.Windows.SelectObject(maskDC, image.FMaskHandle);
                        Borland.Vcl.Units.Graphics.TransparentStretchBlt(ACanvas.FHandle, Rect.Left, Rect.Top, Rect.Right - Rect.Left, Rect.Bottom - Rect.Top, Canvas.FHandle, 0, 0, image.FDIB.dsBm.bmWidth, image.FDIB.dsBm.bmHeight, maskDC, 0, 0);
                    }
                    finally
                    {
                        if (oldMask != 0)
                        {
                            Borland.Vcl.Units.Windows.SelectObject(maskDC, (uint)oldMask);
                        }
                        if (maskDC != 0u)
                        {
                            Borland.Vcl.Units.Windows.DeleteDC(maskDC);
                        }
                    }
                }
                else
                {
                    Borland.Vcl.Units.Windows.StretchBlt(ACanvas.FHandle, Rect.Left, Rect.Top, Rect.Right - Rect.Left, Rect.Bottom - Rect.Top, Canvas.FHandle, 0, 0, image.FDIB.dsBm.bmWidth, image.FDIB.dsBm.bmHeight, (uint)ACanvas.CopyMode);
                }
            }
            finally
            {
                if (restorePalette)
                {
                    Borland.Vcl.Units.Windows.SelectPalette(ACanvas.FHandle, oldPalette, unchecked((Borland.Delphi.LongBool)(-1)));
                }
            }
        }

        /// <summary>
        /// Empty only with no device-dependent bitmap, no DIB section and no kept bytes; a dormant
        /// bitmap holding just its saved stream is not empty.
        /// </summary>
        protected internal override bool GetEmpty()
        {
            TBitmapImage image = FImage;
            return image.FHandle == 0u && image.FDIBHandle == 0u && image.FSaveStream == null;
        }

        /// <summary>
        /// Absolute value, because a top-down DIB stores a negative height.
        /// </summary>
        protected internal override int GetHeight()
        {
            return System.Math.Abs(FImage.FDIB.dsBm.bmHeight);
        }

        [return: HPALETTE]
        protected internal override uint GetPalette()
        {
            PaletteNeeded();
            return FImage.FPalette;
        }

        protected internal override int GetWidth()
        {
            return FImage.FDIB.dsBm.bmWidth;
        }

        /// <summary>
        /// A bitmap held only as saved bytes is decoded here, with OnChange detached so this lazy
        /// reload raises no change event; the handler is restored in finally. Afterwards FHandle
        /// falls back to the DIB section when it is 0.
        /// </summary>
        protected internal void HandleNeeded()
        {
            if (FImage.FHandle == 0u && FImage.FDIBHandle == 0u && FImage.FSaveStream != null)
            {
                FImage.FSaveStream.Position = 0L;
                TNotifyEvent oldOnChange = get_OnChange();
                try
                {
                    set_OnChange(null);
                    LoadFromStream(FImage.FSaveStream);
                }
                finally
                {
                    set_OnChange(oldOnChange);
                }
            }
            // FImage is read after loading because LoadFromStream installs a new image.
            TBitmapImage image = FImage;
            if (image.FHandle == 0u)
            {
                image.FHandle = image.FDIBHandle;
            }
        }

        /// <summary>
        /// Rebuilds the mask when the image was replaced or its pixels changed. The old mask is
        /// deselected and deleted first, and FImage is reread after HandleNeeded because decoding
        /// saved bytes may replace it. The mask is built from the transparent colour
        /// GetTransparentColor currently gives.
        /// </summary>
        protected internal void MaskHandleNeeded()
        {
            if (!FMaskValid || !FMaskBitsValid)
            {
                TBitmapImage image = FImage;
                if (image.FMaskHandle != 0u)
                {
                    Borland.Vcl.Units.Graphics.DeselectBitmap(image.FMaskHandle);
                    Borland.Vcl.Units.Windows.DeleteObject(image.FMaskHandle);
                    image.FMaskHandle = 0u;
                }
                FreeContext();
                HandleNeeded();
                image = FImage;
                image.FMaskHandle = Borland.Vcl.Units.Graphics.CopyBitmapAsMask(image.FHandle, image.FPalette, (uint)(int)GetTransparentColor());
                FMaskValid = true;
                FMaskBitsValid = true;
            }
        }

        /// <summary>
        /// Builds a palette lazily only for a DIB section when none exists and palettes are not
        /// ignored. The section is deselected first if it is the main handle, as it may sit in the
        /// canvas's DC.
        /// </summary>
        protected internal void PaletteNeeded()
        {
            TBitmapImage image = FImage;
            if (!FIgnorePalette && image.FPalette == 0u && image.FDIBHandle != 0u)
            {
                if (image.FHandle == image.FDIBHandle)
                {
                    Borland.Vcl.Units.Graphics.DeselectBitmap(image.FDIBHandle);
                }
                // Asks for 2 to the bit count colour-table entries, 256 for an 8-bit DIB.
                image.FPalette = Borland.Vcl.Units.Graphics.PaletteFromDIBColorTable((int)image.FDIBHandle, new uint[0], 1 << image.FDIB.dsBmih.biBitCount);
                if (image.FPalette == 0u)
                {
                    uint screenDC = (uint)Borland.Vcl.Units.Graphics.GDICheck((int)Borland.Vcl.Units.Windows.GetDC(0u));
                    // With no colour table, a halftone palette is used when the screen is
                    // shallower than the image, for example an 8-bit screen and a 24-bit image.
                    // FHalftone is sticky: once set it stays set.
                    image.FHalftone = image.FHalftone
                        || Borland.Vcl.Units.Windows.GetDeviceCaps(screenDC, BitsPixelIndex) * Borland.Vcl.Units.Windows.GetDeviceCaps(screenDC, PlanesIndex) < image.FDIB.dsBm.bmBitsPixel * image.FDIB.dsBm.bmPlanes;
                    if (image.FHalftone)
                    {
                        image.FPalette = Borland.Vcl.Units.Windows.CreateHalftonePalette(screenDC);
                    }
                    Borland.Vcl.Units.Windows.ReleaseDC(0u, screenDC);
                    // When no palette can be made, IgnorePalette is set so later calls skip this
                    // work.
                    if (image.FPalette == 0u)
                    {
                        IgnorePalette = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the 4-byte length that WriteData writes, then that many bytes of image.
        /// </summary>
        protected internal override void ReadData(TStream Stream)
        {
            int size = 0;
            Stream.Read(ref size, 4);
            ReadStream(Stream, size);
        }

        protected internal override void SetHeight(int Value)
        {
            SetSize(FImage.FDIB.dsBm.bmWidth, Value);
        }

        /// <summary>
        /// Clearing the palette of an unshared image deletes it in place. Any other change copies
        /// the bitmap rendered against Value into a new image that takes Value itself, not a copy;
        /// the copy is deleted if installing fails.
        /// </summary>
        protected internal override void SetPalette([HPALETTE] uint Value)
        {
            if (FImage.FPalette != Value)
            {
                TBitmapImage image = FImage;
                if (Value == 0u && image.FRefCount == 1)
                {
                    Borland.Vcl.Units.Graphics.InternalDeletePalette(image.FPalette);
                    image.FPalette = 0u;
                }
                else
                {
                    FreeContext();
                    HandleNeeded();
                    tagDIBSECTION dib = image.FDIB;
                    dib.CloneArrays();
                    uint handle = Borland.Vcl.Units.Graphics.CopyBitmap(image.FHandle, image.FPalette, Value, ref dib, null);
                    try
                    {
                        NewImage(handle, Value, dib, null, null);
                    }
                    catch (System.Exception e)
                    {
                        StoreLastException(e);
                        Borland.Vcl.Units.Windows.DeleteObject(handle);
                        throw;
                    }
                }
                // Runs on FImage after any replacement, bringing the DIB section's colour table in
                // line with Value.
                Borland.Vcl.Units.Graphics.UpdateDIBColorTable(FImage.FDIBHandle, Value, FImage.FDIB);
                PaletteModified = true;
                Changed(this);
            }
        }

        /// <summary>
        /// Keeps the current height: SetWidth(50) on a 100 × 80 bitmap calls SetSize(50, 80).
        /// </summary>
        protected internal override void SetWidth(int Value)
        {
            SetSize(Value, FImage.FDIB.dsBm.bmHeight);
        }

        protected internal override void WriteData(TStream Stream)
        {
            WriteStream(Stream, true);
        }

        /// <summary>
        /// A new bitmap starts with an empty image of its own and an automatic transparent colour.
        /// Under DDBsOnly the empty image is flagged as a device-dependent bitmap, which only
        /// clears biSize.
        /// </summary>
        public TBitmap()
        {
            FTransparentColor = TransparentColorDefault;
            FImage = new TBitmapImage();
            FImage.Reference();
            if (Borland.Vcl.Units.Graphics.DDBsOnly)
            {
                HandleType = TBitmapHandleType.bmDDB;
            }
        }

        /// <summary>
        /// Drops this bitmap's reference to the image and frees the canvas.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FreeContext();
                FImage.Release();
                FCanvas?.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Another TBitmap is shared, not copied: its image gains a reference before this one's is
        /// released, so assigning a bitmap to itself never drops the image's count to zero midway.
        /// Transparency settings are copied with it. null installs an empty image, and a
        /// System.Drawing bitmap is converted into a DIB section.
        /// </summary>
        public override void Assign(System.MarshalByRefObject Source)
        {
            uint handle = 0u;
            uint palette = 0u;
            tagDIBSECTION dib = default(tagDIBSECTION);
            dib.__Initialize__();
            if (Source == null || Source is TBitmap)
            {
                FreeContext();
                System.Threading.Monitor.Enter(Borland.Vcl.Units.Graphics.BitmapImageLock);
                try
                {
                    if (Source != null)
                    {
                        TBitmap sourceBitmap = Source as TBitmap;
                        sourceBitmap.FImage.Reference();
                        FImage.Release();
                        FImage = sourceBitmap.FImage;
                        FTransparent = sourceBitmap.FTransparent;
                        FTransparentColor = sourceBitmap.FTransparentColor;
                        FTransparentMode = sourceBitmap.FTransparentMode;
                    }
                    else
                    {
                        NewImage(0u, 0u, dib, null, null);
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(Borland.Vcl.Units.Graphics.BitmapImageLock);
                }
                PaletteModified = Palette != 0u;
                Changed(this);
            }
            else if (Source is System.Drawing.Bitmap)
            {
                System.Drawing.Bitmap sourceBitmap = Source as System.Drawing.Bitmap;
                FreeContext();
                InternalLoadFromBitmap(sourceBitmap, ref handle, ref palette, ref dib);
                NewImage(handle, palette, dib, sourceBitmap.RawFormat, null);
                PaletteModified = Palette != 0u;
                Changed(this);
            }
            else
            {
                base.Assign(Source);
            }
        }

        /// <summary>
        /// Encodes the image into a stream and replaces the image with one holding only those bytes
        /// and the DIB description with a zero bits pointer, freeing the GDI handles and canvas.
        /// Width and height still come from FDIB, and HandleNeeded decodes the bytes on next use.
        /// </summary>
        public void Dormant()
        {
            TMemoryStream stream = new TMemoryStream();
            SaveToStream(stream);
            stream.Size = stream.Size;
            tagDIBSECTION dib = FImage.FDIB;
            dib.CloneArrays();
            dib.dsBm.bmBits = System.IntPtr.Zero;
            FreeContext();
            object canvas = FCanvas;
            Borland.Vcl.Units.SysUtils.FreeAndNil(ref canvas);
            FCanvas = canvas as TCanvas;
            NewImage(0u, 0u, dib, FImage.FImageFormat, stream);
        }

        /// <summary>
        /// A shared image is copied so this bitmap owns one, leaving a halftone palette out of the
        /// copy. A sole owner holding a separate device-dependent bitmap drops its DIB section, and
        /// a failed delete goes to GDIError.
        /// </summary>
        public void FreeImage()
        {
            TBitmapImage image = FImage;
            if (image.FRefCount > 1)
            {
                HandleNeeded();
                uint palette;
                if (image.FHalftone)
                {
                    palette = 0u;
                }
                else
                {
                    palette = image.FPalette;
                }
                CopyImage(image.FHandle, palette, image.FDIB);
            }
            else if (image.FHandle != 0u && image.FHandle != image.FDIBHandle)
            {
                if (image.FDIBHandle != 0u && Borland.Vcl.Units.Windows.DeleteObject(image.FDIBHandle) == (Borland.Delphi.LongBool)0)
                {
                    Borland.Vcl.Units.Graphics.GDIError();
                }
                image.FDIBHandle = 0u;
                image.FDIB.dsBm.bmBits = System.IntPtr.Zero;
            }
        }

        public override int GetHashCode()
        {
            int hash = base.GetHashCode() ^ FImage.GetHashCode() << 1;
            if (FCanvas != null)
            {
                hash ^= FCanvas.GetHashCode() << 2;
            }
            return hash;
        }

        /// <summary>
        /// True only when FHandle is set; an image holding just a DIB section or saved bytes
        /// reports false until HandleNeeded fills FHandle.
        /// </summary>
        public bool HandleAllocated()
        {
            return FImage != null && FImage.FHandle != 0u;
        }

        /// <summary>
        /// The source's RawFormat is kept but no bytes, so a later save re-encodes the pixels in
        /// that format.
        /// </summary>
        public void LoadFromBitmap(System.Drawing.Bitmap Bitmap)
        {
            tagDIBSECTION dib = default(tagDIBSECTION);
            dib.__Initialize__();
            uint handle = 0u;
            uint palette = 0u;
            InternalLoadFromBitmap(Bitmap, ref handle, ref palette, ref dib);
            NewImage(handle, palette, dib, Bitmap.RawFormat, null);
            Changed(this);
        }

        /// <summary>
        /// Only the clipboard bitmap format with a non-zero handle is accepted. The handle is
        /// copied, never adopted, and a handle without a bits pointer is flagged with biSize 0 so
        /// the copy is device-dependent.
        /// </summary>
        public override void LoadFromClipboardFormat(ushort AFormat, int AData, [HPALETTE] uint APalette)
        {
            tagDIBSECTION dib = default(tagDIBSECTION);
            dib.__Initialize__();
            if (AFormat != ClipboardBitmapFormat || AData == 0)
            {
                Borland.Vcl.Units.Graphics.InvalidGraphic(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SUnknownClipboardFormat"));
            }
            FreeContext();
            Borland.Vcl.Units.Windows.GetObject((uint)AData, System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagDIBSECTION)), out dib);
            if (dib.dsBm.bmBits == System.IntPtr.Zero)
            {
                dib.dsBmih.biSize = 0u;
            }
            CopyImage((uint)AData, APalette, dib);
            PaletteModified = Palette != 0u;
            Changed(this);
        }

        /// <summary>
        /// Looks up the named object in a ResourceManager for the base name and assembly; a null
        /// culture uses the current UI culture, and the result goes to LoadFromBitmap through an
        /// as-cast to Bitmap.
        /// </summary>
        public void LoadFromResourceName(string ResName, string BaseName, System.Reflection.Assembly ResourceAssembly, System.Globalization.CultureInfo Culture = null)
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(BaseName, ResourceAssembly);
            LoadFromBitmap(resources.GetObject(ResName, Culture) as System.Drawing.Bitmap);
        }

        public void LoadFromResourceName(string ResName, string BaseName, System.Reflection.Assembly ResourceAssembly, System.Type ResourceSet, System.Globalization.CultureInfo Culture = null)
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(BaseName, ResourceAssembly, ResourceSet);
            LoadFromBitmap(resources.GetObject(ResName, Culture) as System.Drawing.Bitmap);
        }

        public void LoadFromResourceName(string ResName, System.Type AType, System.Globalization.CultureInfo Culture = null)
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(AType);
            LoadFromBitmap(resources.GetObject(ResName, Culture) as System.Drawing.Bitmap);
        }

        /// <summary>
        /// The handle from LoadImage becomes the image with no palette; it is treated as a DIB
        /// section too when GetObject reports a bits pointer.
        /// </summary>
        public void LoadFromResourceName(int Instance, string ResName)
        {
            tagDIBSECTION dib = default(tagDIBSECTION);
            dib.__Initialize__();
            uint handle = (uint)Borland.Vcl.Units.Windows.LoadImage(Instance, ResName, 0u, 0, 0, LoadImageFlags);
            Borland.Vcl.Units.Windows.GetObject(handle, System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagDIBSECTION)), out dib);
            NewImage(handle, 0u, dib, null, null);
            Changed(this);
        }

        public void LoadFromResourceID(int Instance, int ResID)
        {
            tagDIBSECTION dib = default(tagDIBSECTION);
            dib.__Initialize__();
            uint handle = (uint)Borland.Vcl.Units.Windows.LoadImage(Instance, ResID, 0u, 0, 0, LoadImageFlags);
            Borland.Vcl.Units.Windows.GetObject(handle, System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagDIBSECTION)), out dib);
            NewImage(handle, 0u, dib, null, null);
            Changed(this);
        }

        /// <summary>
        /// Reads everything from the current position to the end of the stream.
        /// </summary>
        public override void LoadFromStream(TStream Stream)
        {
            ReadStream(Stream, (int)(Stream.Size - Stream.Position));
        }

        /// <summary>
        /// Replaces the image with a mask that CopyBitmapAsMask builds for TransparentColor,
        /// keeping the current palette, copied unless it is the system palette. On failure both the
        /// mask and palette copy are deleted.
        /// </summary>
        public void Mask(TColor TransparentColor)
        {
            tagDIBSECTION dib = default(tagDIBSECTION);
            dib.__Initialize__();
            uint handle = 0u;
            uint palette = 0u;
            try
            {
                FreeContext();
                HandleNeeded();
                handle = Borland.Vcl.Units.Graphics.CopyBitmapAsMask(FImage.FHandle, FImage.FPalette, (uint)Borland.Vcl.Units.Graphics.ColorToRGB(TransparentColor));
                Borland.Vcl.Units.Windows.GetObject(handle, System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagDIBSECTION)), out dib);
                if ((int)FImage.FPalette == Borland.Vcl.Units.Graphics.SystemPalette16.Handle)
                {
                    palette = FImage.FPalette;
                }
                else
                {
                    palette = Borland.Vcl.Units.Graphics.CopyPalette(FImage.FPalette);
                }
                NewImage(handle, palette, dib, null, null);
            }
            catch (System.Exception e)
            {
                StoreLastException(e);
                Borland.Vcl.Units.Graphics.InternalDeletePalette(palette);
                if (handle != 0u)
                {
                    Borland.Vcl.Units.Windows.DeleteObject(handle);
                }
                throw;
            }
            Changed(this);
        }

        /// <summary>
        /// Hands FHandle to the caller after unsharing. When it is the DIB section, the DIB handle
        /// and bits pointer are cleared too, so the image no longer refers to them; the
        /// description's size stays.
        /// </summary>
        [return: HBITMAP]
        public uint ReleaseHandle()
        {
            HandleNeeded();
            Changing(this);
            TBitmapImage image = FImage;
            uint handle = image.FHandle;
            if (image.FHandle == image.FDIBHandle)
            {
                image.FDIBHandle = 0u;
                image.FDIB.dsBm.bmBits = System.IntPtr.Zero;
            }
            image.FHandle = 0u;
            return handle;
        }

        /// <summary>
        /// Builds the mask if needed, then detaches it, leaving ownership with the caller.
        /// </summary>
        [return: HBITMAP]
        public uint ReleaseMaskHandle()
        {
            uint handle = GetMaskHandle();
            FImage.FMaskHandle = 0u;
            return handle;
        }

        /// <summary>
        /// Detaches the palette after unsharing, so the caller owns it and it leaves only this
        /// bitmap's image.
        /// </summary>
        [return: HPALETTE]
        public uint ReleasePalette()
        {
            HandleNeeded();
            Changing(this);
            uint palette = FImage.FPalette;
            FImage.FPalette = 0u;
            return palette;
        }

        /// <summary>
        /// Hands out a new device-dependent copy, with biSize and bits pointer cleared, and a
        /// copied palette, so the clipboard owns copies, never this bitmap's handles. If copying
        /// the palette fails, the bitmap copy is deleted.
        /// </summary>
        public override void SaveToClipboardFormat(ref ushort AFormat, ref int AData, [HPALETTE] ref uint APalette)
        {
            AFormat = ClipboardBitmapFormat;
            HandleNeeded();
            TBitmapImage image = FImage;
            tagDIBSECTION dib = image.FDIB;
            dib.CloneArrays();
            dib.dsBmih.biSize = 0u;
            dib.dsBm.bmBits = System.IntPtr.Zero;
            AData = (int)Borland.Vcl.Units.Graphics.CopyBitmap(image.FHandle, image.FPalette, image.FPalette, ref dib, FCanvas);
            try
            {
                APalette = Borland.Vcl.Units.Graphics.CopyPalette(FImage.FPalette);
            }
            catch (System.Exception e)
            {
                StoreLastException(e);
                Borland.Vcl.Units.Windows.DeleteObject((uint)AData);
                throw;
            }
        }

        /// <summary>
        /// Writes without the length prefix that WriteData adds.
        /// </summary>
        public override void SaveToStream(TStream Stream)
        {
            WriteStream(Stream, false);
        }

        /// <summary>
        /// Both the BITMAP and header dimensions change, and CopyImage renders the old pixels into
        /// a new bitmap of that size owned by this bitmap alone.
        /// </summary>
        public override void SetSize(int AWidth, int AHeight)
        {
            TBitmapImage image = FImage;
            if (image.FDIB.dsBm.bmWidth != AWidth || image.FDIB.dsBm.bmHeight != AHeight)
            {
                HandleNeeded();
                tagDIBSECTION dib = image.FDIB;
                dib.CloneArrays();
                dib.dsBm.bmWidth = AWidth;
                dib.dsBm.bmHeight = AHeight;
                dib.dsBmih.biWidth = AWidth;
                dib.dsBmih.biHeight = AHeight;
                CopyImage(image.FHandle, image.FPalette, dib);
                Changed(this);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TCanvas Canvas
        {
            get
            {
                return GetCanvas();
            }
        }

        [System.ComponentModel.Browsable(false)]
        [HBITMAP]
        public uint Handle
        {
            [return: HBITMAP]
            get
            {
                return GetHandle();
            }
            [param: HBITMAP]
            set
            {
                SetHandle(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TBitmapHandleType HandleType
        {
            get
            {
                return GetHandleType();
            }
            set
            {
                SetHandleType(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool IgnorePalette
        {
            get
            {
                return FIgnorePalette;
            }
            set
            {
                FIgnorePalette = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public System.Drawing.Imaging.ImageFormat ImageFormat
        {
            get
            {
                return GetImageFormat();
            }
            set
            {
                SetImageFormat(value);
            }
        }

        [HBITMAP]
        [System.ComponentModel.Browsable(false)]
        public uint MaskHandle
        {
            [return: HBITMAP]
            get
            {
                return GetMaskHandle();
            }
            [param: HBITMAP]
            set
            {
                SetMaskHandle(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool Monochrome
        {
            get
            {
                return GetMonochrome();
            }
            set
            {
                SetMonochrome(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TPixelFormat PixelFormat
        {
            get
            {
                return GetPixelFormat();
            }
            set
            {
                SetPixelFormat(value);
            }
        }

        /// <summary>
        /// IndexerName exposes this indexer as ScanLine to other .NET languages; each read goes
        /// through GetScanline and so unshares the image.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("ScanLine")]
        [System.ComponentModel.Browsable(false)]
        public System.IntPtr this[int Row]
        {
            get
            {
                return GetScanline(Row);
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public TColor get_TransparentColor()
        {
            return GetTransparentColor();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_TransparentColor(TColor Value)
        {
            SetTransparentColor(Value);
        }

        public bool stored_TransparentColor()
        {
            return TransparentColorStored();
        }

        /// <summary>
        /// The getter returns the field as is; the setter goes through SetTransparentMode, which
        /// also changes the colour.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TTransparentMode TransparentMode
        {
            get
            {
                return FTransparentMode;
            }
            set
            {
                SetTransparentMode(value);
            }
        }

        /// <summary>
        /// Forces the Graphics unit's static constructor to run so BitmapImageLock, SystemPalette16
        /// and DDBsOnly are set up before any bitmap uses them.
        /// </summary>
        static TBitmap()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
        }

        /// <summary>
        /// Class-reference object for TBitmap: it records TBitmap's type handle, names TGraphic's
        /// factory as parent, and creates bitmaps through CreateInstance.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class BitmapFactory : TGraphic.GraphicClass
        {
            private static BitmapFactory instance;

            public static new BitmapFactory Instance
            {
                get
                {
                    return instance;
                }
            }
            
            public BitmapFactory()
            {
                this.FInstanceTypeHandle = typeof(TBitmap).TypeHandle;
                this.FClassParent = TGraphic.GraphicClass.Instance;
            }
            
            /// <summary>
            /// Creates the single instance returned by Instance, then makes sure TBitmap's own
            /// static constructor has run.
            /// </summary>
            static BitmapFactory()
            {
                instance = new BitmapFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBitmap).TypeHandle);
            }
            
            public override object CreateInstance()
            {
                object Result;
                Result = new TBitmap();
                return Result;
            }
        }
    }
}
