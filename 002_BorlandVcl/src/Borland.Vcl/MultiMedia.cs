/*
 * Wraps a GDI enhanced-metafile handle in a reference-counted TMetafileImage, so Assign between
 * metafiles shares one image and UniqueImage clones it before any setter writes to it. Sizes are
 * kept in hundredths of a millimetre and turned into pixels in one of two ways: through the ratio
 * of device pixels to millimetres in the metafile header when FInch is 0, or through the screen's
 * pixels per inch otherwise. Before a handle exists, pixel sizes are parked in the image's
 * temporary fields. Streams are read as EMF when TestEMF finds an EMF header at the current
 * position, and as a placeable WMF otherwise. They are written in the format that Enhanced
 * selects, and ReadData and WriteData put a leading int length around the data.
 */
using System;
using System.Text;
using Borland.Vcl;

namespace Borland.Vcl
{
    [Borland.Delphi.TUnitNameAttribute("Borland.Vcl.Graphics")]
    public partial class TMetafile : TGraphic, System.IDisposable
    {
        /// <summary>
        /// Lets Dispose release this object's reference on FImage only once.
        /// </summary>
        internal bool Disposed_;
        /// <summary>
        /// Chooses EMF or placeable WMF output when saving. The constructor and Assign(null) set it
        /// to true.
        /// </summary>
        internal bool FEnhanced;
        /// <summary>
        /// May be shared with other TMetafile instances after Assign, so writes must come after
        /// UniqueImage.
        /// </summary>
        internal TMetafile.TMetafileImage FImage;

        /// <summary>
        /// Key that a placeable WMF header must carry. ReadWMFStream rejects any other value, and
        /// WriteWMFStream writes this one.
        /// </summary>
        private const int WMFKey = unchecked((int)0x9AC6CDD7);
        /// <summary>
        /// 25.4 mm per inch, in hundredths of a millimetre, the unit of FWidth and FHeight.
        /// </summary>
        private const int HundredthMMPerInch = 2540;
        /// <summary>
        /// GDI mapping mode used whenever metafile bits are converted between the WMF and EMF
        /// forms.
        /// </summary>
        private const int MM_ANISOTROPIC = 8;

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class MetafileClassInfo : TGraphic.GraphicClass
        {
            // The class reference of TMetafile.
            public static new TMetafile.MetafileClassInfo Instance;

            public MetafileClassInfo() : base()
            {
                // The class reference creates TMetafile objects and names the GraphicClass
                // instance as its parent.
                FInstanceTypeHandle = typeof(TMetafile).TypeHandle;
                FClassParent = TGraphic.GraphicClass.Instance;
            }

            static MetafileClassInfo()
            {
                // Builds the singleton Instance first, then forces TMetafile's own static
                // constructor to run.
                TMetafile.MetafileClassInfo.Instance = new TMetafile.MetafileClassInfo();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMetafile).TypeHandle);
            }

            public override object CreateInstance()
            {
                object Result = new TMetafile();
                return Result;
            }
        }

        /// <summary>
        /// Drops this object's reference on the current image and starts a new empty image that
        /// holds one reference, so other metafiles sharing the old image keep it.
        /// </summary>
        internal void NewImage()
        {
            FImage.Release();
            FImage = new TMetafile.TMetafileImage();
            FImage.Reference();
        }

        internal string GetAuthor()
        {
            int BufSize = 0;
            string Result = "";
            if (FImage != null && FImage.FHandle != 0)
            {
                // With a null buffer, the call returns the description length in characters. The
                // second call fills a buffer of that capacity.
                BufSize = (int)Units.Windows.GetEnhMetaFileDescription((uint)FImage.FHandle, 0, (byte[])null);
                if (BufSize > 0)
                {
                    System.Text.StringBuilder Buffer = new System.Text.StringBuilder(BufSize);
                    Units.Windows.GetEnhMetaFileDescription((uint)FImage.FHandle, (uint)BufSize, Buffer);
                    Result = Buffer.ToString();
                }
            }
            return Result;
        }

        internal string GetDesc()
        {
            int BufSize = 0;
            int p = 0;
            int i = 0;
            string tmp = "";
            string Result = "";
            if (FImage != null && FImage.FHandle != 0)
            {
                BufSize = (int)Units.Windows.GetEnhMetaFileDescription((uint)FImage.FHandle, 0, (byte[])null);
                if (BufSize > 0)
                {
                    // The length is counted in characters, so the byte buffer is multiplied by the
                    // platform character size.
                    byte[] buf = new byte[BufSize * System.Runtime.InteropServices.Marshal.SystemDefaultCharSize];
                    Units.Windows.GetEnhMetaFileDescription((uint)FImage.FHandle, (uint)BufSize, buf);
                    tmp = Borland.Delphi.Units.System.PlatformStringOf(buf);
                    // Pos is 1-based, which makes p the 0-based index just past the first null.
                    // For "App\0Title\0\0", p is 4, IndexOf finds index 9, i is 10, and
                    // Substring(4, 5) returns "Title". With no second null, i is 0 and the result
                    // stays empty.
                    p = Borland.Delphi.Units.System.Pos("\0", tmp);
                    if (p > 0)
                    {
                        i = tmp.IndexOf('\0', p) + 1;
                        if (i > 0)
                        {
                            Result = tmp.Substring(p, i - p - 1);
                        }
                    }
                }
            }
            return Result;
        }

        internal int GetHandle()
        {
            int Result;
            if (FImage != null)
            {
                Result = FImage.FHandle;
            }
            else
            {
                Result = 0;
            }
            return Result;
        }

        /// <summary>
        /// Returns 0 both when there is no image and when the image has no units-per-inch value.
        /// </summary>
        internal ushort GetInch()
        {
            ushort Result = 0;
            if (FImage != null)
            {
                Result = FImage.FInch;
            }
            return Result;
        }

        internal int GetMMHeight()
        {
            // Creates an empty image on demand, so the property always returns a value.
            if (FImage == null)
                NewImage();
            int Result = FImage.FHeight;
            return Result;
        }

        internal int GetMMWidth()
        {
            if (FImage == null)
                NewImage();
            int Result = FImage.FWidth;
            return Result;
        }

        internal void SetInch(ushort Value)
        {
            if (FImage == null)
                NewImage();
            // An unchanged value neither clones a shared image nor raises Changed. A changed value
            // is written only after UniqueImage, so sharers keep their own value.
            if (FImage.FInch != Value)
            {
                UniqueImage();
                FImage.FInch = Value;
                Changed(this);
            }
        }

        internal void SetMMHeight(int Value)
        {
            if (FImage == null)
                NewImage();
            // Cleared even when the value is unchanged, so an explicit millimetre height replaces
            // any pixel height parked before a handle existed.
            FImage.FTempHeight = 0;
            if (FImage.FHeight != Value)
            {
                UniqueImage();
                FImage.FHeight = Value;
                Changed(this);
            }
        }

        internal void SetMMWidth(int Value)
        {
            if (FImage == null)
                NewImage();
            // Cleared even when the value is unchanged, so an explicit millimetre width replaces
            // any parked pixel width.
            FImage.FTempWidth = 0;
            if (FImage.FWidth != Value)
            {
                UniqueImage();
                FImage.FWidth = Value;
                Changed(this);
            }
        }

        /// <summary>
        /// Copy-on-write step. When another TMetafile also holds the image, this copies the handle
        /// and the size fields into a private image and releases the shared one. FPalette is not
        /// copied, so GetPalette rebuilds it for the copy when first asked.
        /// </summary>
        internal void UniqueImage()
        {
            if (FImage == null)
                NewImage();
            else
                if (FImage.FRefCount > 1)
            {
                TMetafile.TMetafileImage newimage = new TMetafile.TMetafileImage();
                if (FImage.FHandle != 0)
                {
                    // A zero handle stays zero instead of being passed to CopyEnhMetaFile.
                    newimage.FHandle = (int)Units.Windows.CopyEnhMetaFile((uint)FImage.FHandle, IntPtr.Zero);
                }
                newimage.FHeight = FImage.FHeight;
                newimage.FWidth = FImage.FWidth;
                newimage.FInch = FImage.FInch;
                newimage.FTempWidth = FImage.FTempWidth;
                newimage.FTempHeight = FImage.FTempHeight;
                FImage.Release();
                FImage = newimage;
                FImage.Reference();
            }
        }

        protected internal override bool GetEmpty()
        {
            // Reports empty only when there is no image object. An image whose handle is 0 still
            // counts as present.
            bool Result = FImage == null;
            return Result;
        }

        /// <summary>
        /// Returns the height in pixels. Example: FHeight 5000 (50 mm) with a header of 1080 device
        /// pixels over 300 mm gives MulDiv(5000, 1080, 30000) = 180. With FInch nonzero, 2540 (one
        /// inch) on a 96-dpi screen gives 96.
        /// </summary>
        protected internal override unsafe int GetHeight()
        {
            int Result = 0;
            TMetafile.TMetafileImage image;
            tagENHMETAHEADER Header;
            if (FImage == null)
                NewImage();
            image = FImage;
            if (image.FInch == 0)
            {
                // With no handle yet, returns the pixel height parked by SetHeight or SetSize.
                if (image.FHandle == 0)
                    Result = image.FTempHeight;
                else
                {
                    Units.Windows.GetEnhMetaFileHeader((uint)image.FHandle, (uint)sizeof(tagENHMETAHEADER), out Header);
                    Result = Units.Windows.MulDiv(image.FHeight, Header.szlDevice.cy, Header.szlMillimeters.cy * 100);
                }
            }
            else
                Result = Units.Windows.MulDiv(image.FHeight, Units.Graphics.ScreenLogPixels, 2540);
            return Result;
        }

        /// <summary>
        /// Builds an HPALETTE from the metafile's palette entries the first time it is asked,
        /// caches it in FImage.FPalette and returns the cached handle on later calls. Returns 0
        /// when there is no handle.
        /// </summary>
        [return: HPALETTE]
        protected internal override uint GetPalette()
        {
            uint Result = 0;
            TMaxLogPalette Pal = new TMaxLogPalette();
            Pal.__Initialize__();
            int numcolors;
            if (FImage != null && FImage.FHandle != 0)
            {
                if (FImage.FPalette == 0)
                {
                    // A count of 0 means the metafile has no palette, and the cache stays 0.
                    numcolors = (int)Units.Windows.GetEnhMetaFilePaletteEntries((uint)FImage.FHandle, 0, IntPtr.Zero);
                    if (numcolors != 0)
                    {
                        if (numcolors > 256)
                            numcolors &= 0xFF;
                        Units.Graphics.InternalDeletePalette(FImage.FPalette);
                        // 0x300 is the LOGPALETTE version number that CreatePalette expects.
                        Pal.palVersion = 768;
                        Pal.palNumEntries = (ushort)numcolors;
                        Units.Windows.GetEnhMetaFilePaletteEntries((uint)FImage.FHandle, (uint)numcolors, Pal.palPalEntry);
                        FImage.FPalette = Units.Windows.CreatePalette(ref Pal);
                    }
                }
                Result = FImage.FPalette;
            }
            return Result;
        }

        /// <summary>
        /// Returns the width in pixels. Same three cases as GetHeight, using the x components of
        /// the header.
        /// </summary>
        protected internal override unsafe int GetWidth()
        {
            int Result = 0;
            TMetafile.TMetafileImage image;
            tagENHMETAHEADER Header;
            if (FImage == null)
                NewImage();
            image = FImage;
            if (image.FInch == 0)
            {
                if (image.FHandle == 0)
                    Result = image.FTempWidth;
                else
                {
                    Units.Windows.GetEnhMetaFileHeader((uint)image.FHandle, (uint)sizeof(tagENHMETAHEADER), out Header);
                    Result = Units.Windows.MulDiv(image.FWidth, Header.szlDevice.cx, Header.szlMillimeters.cx * 100);
                }
            }
            else
                Result = Units.Windows.MulDiv(image.FWidth, Units.Graphics.ScreenLogPixels, 2540);
            return Result;
        }

        /// <summary>
        /// Selects and realizes the metafile's palette in the canvas before playback and selects
        /// the previous palette again afterwards. Right and Bottom are each reduced by one pixel
        /// before playback, so a 0..100 rectangle is passed as 0..99.
        /// </summary>
        protected internal override void Draw(TCanvas ACanvas, [System.Runtime.InteropServices.In] TRect Rect)
        {
            if (FImage != null)
            {
                uint SaveMetafilePalette = 0;
                uint Palette = this.Palette;
                if (Palette != 0)
                {
                    // The true flag selects the palette as a background palette.
                    SaveMetafilePalette = Units.Windows.SelectPalette(ACanvas.Handle, Palette, (Borland.Delphi.LongBool)(-1));
                    Units.Windows.RealizePalette(ACanvas.Handle);
                }
                TRect GdiSafeRect = Rect;
                GdiSafeRect.Right = GdiSafeRect.Right - 1;
                GdiSafeRect.Bottom = GdiSafeRect.Bottom - 1;
                Units.Windows.PlayEnhMetaFile(ACanvas.Handle, (uint)FImage.FHandle, ref GdiSafeRect);
                if (Palette != 0)
                {
                    Units.Windows.SelectPalette(ACanvas.Handle, SaveMetafilePalette, (Borland.Delphi.LongBool)(-1));
                }
            }
        }

        protected internal override void ReadData(TStream Stream)
        {
            int pos = 0;
            // The leading int is the total byte count, including the int itself, as written by
            // WriteData.
            Stream.Read(ref pos, sizeof(int));
            // A count of 4 or less means no metafile follows, and the object resets to an empty
            // image. Otherwise a count of 1000 gives the WMF reader 996 bytes.
            if (pos <= sizeof(int))
                Assign(null);
            else
                if (TestEMF(Stream))
                ReadEMFStream(Stream);
            else
                ReadWMFStream(Stream, pos - sizeof(int));
            // Flags PaletteModified whenever the loaded picture has a palette.
            PaletteModified = Palette != 0;
            Changed(this);
        }

        /// <summary>
        /// Inverse of GetHeight. Goes through MMHeight, which clones a shared image and raises
        /// Changed. Example: 96 pixels with FInch nonzero on a 96-dpi screen gives MulDiv(96, 2540,
        /// 96) = 2540.
        /// </summary>
        protected internal override unsafe void SetHeight(int Value)
        {
            tagENHMETAHEADER Header;
            if (FImage == null)
                NewImage();
            TMetafile.TMetafileImage image = FImage;
            if (image.FInch == 0)
            {
                // With no handle, only the temporary height is stored. GetHeight returns it until
                // a handle or a millimetre height replaces it.
                if (image.FHandle == 0)
                    image.FTempHeight = Value;
                else
                {
                    Units.Windows.GetEnhMetaFileHeader((uint)image.FHandle, (uint)sizeof(tagENHMETAHEADER), out Header);
                    MMHeight = Units.Windows.MulDiv(Value, Header.szlMillimeters.cy * 100, Header.szlDevice.cy);
                }
            }
            else
                MMHeight = Units.Windows.MulDiv(Value, 2540, Units.Graphics.ScreenLogPixels);
        }

        protected internal override void SetTransparent(bool Value)
        {
        }

        /// <summary>
        /// Inverse of GetWidth, with the same cases as SetHeight.
        /// </summary>
        protected internal override unsafe void SetWidth(int Value)
        {
            tagENHMETAHEADER Header;
            if (FImage == null)
                NewImage();
            TMetafile.TMetafileImage image = FImage;
            if (image.FInch == 0)
            {
                if (image.FHandle == 0)
                    image.FTempWidth = Value;
                else
                {
                    Units.Windows.GetEnhMetaFileHeader((uint)image.FHandle, (uint)sizeof(tagENHMETAHEADER), out Header);
                    MMWidth = Units.Windows.MulDiv(Value, Header.szlMillimeters.cx * 100, Header.szlDevice.cx);
                }
            }
            else
                MMWidth = Units.Windows.MulDiv(Value, 2540, Units.Graphics.ScreenLogPixels);
        }

        /// <summary>
        /// Checks for an EMF header without using up the stream: the bytes are read, the stream
        /// seeks back, and then iType and dSignature are checked. When no more than a header's
        /// worth of bytes remains, nothing is read and the result is false.
        /// </summary>
        protected internal unsafe bool TestEMF(TStream Stream)
        {
            const uint EMR_HEADER = 1;
            const uint ENHMETA_SIGNATURE = 0x464D4520;
            bool Result = false;
            int size = 0;
            int headersize = 0;
            byte[] buf = null;
            tagENHMETAHEADER Header = new tagENHMETAHEADER();
            size = (int)(Stream.Size - Stream.Position);
            headersize = sizeof(tagENHMETAHEADER);
            if (size > headersize)
            {
                buf = new byte[headersize];
                Stream.Read(ref buf, headersize);
                Stream.Seek(-headersize, TSeekOrigin.soCurrent);
                Header = (tagENHMETAHEADER)(Units.WinUtils.BytesToStructure(buf, typeof(tagENHMETAHEADER)));
            }
            Result = size > sizeof(tagENHMETAHEADER) && Header.iType == EMR_HEADER && Header.dSignature ==
              ENHMETA_SIGNATURE;
            return Result;
        }

        /// <summary>
        /// Writes a placeholder int, then the body, then seeks back and stores the length measured
        /// from the placeholder to the end of the stream. Example: placeholder at offset 10 and a
        /// 500-byte body give a stream size of 514 and a stored value of 504, which is 4 + 500.
        /// Nothing is written when there is no image.
        /// </summary>
        protected internal override void WriteData(TStream Stream)
        {
            int pos = 0;
            if (FImage != null)
            {
                pos = 0;
                Stream.Write(pos, sizeof(int));
                pos = (int)(Stream.Position - sizeof(int));
                if (Enhanced)
                    WriteEMFStream(Stream);
                else
                    WriteWMFStream(Stream);
                Stream.Seek(pos, TSeekOrigin.soBeginning);
                pos = (int)(Stream.Size - pos);
                Stream.Write(pos, sizeof(int));
                // Returns to the end so later writes append after the metafile.
                Stream.Seek(0, TSeekOrigin.soEnd);
            }
        }

        protected internal void WriteEMFStream(TStream Stream)
        {
            int len = 0;
            byte[] buf = null;
            if (FImage != null)
            {
                // The first call asks for the size. A size of 0 writes nothing.
                len = (int)Units.Windows.GetEnhMetaFileBits((uint)FImage.FHandle, 0, IntPtr.Zero);
                if (len != 0)
                {
                    buf = new byte[len];
                    Units.Windows.GetEnhMetaFileBits((uint)FImage.FHandle, (uint)len, buf);
                    Stream.WriteBuffer(buf, len);
                }
            }
        }

        /// <summary>
        /// Takes ownership of Value: the old handle and palette are deleted, and the new handle is
        /// later deleted by FreeHandle. A nonzero handle whose header can't be read goes to
        /// InvalidMetafile.
        /// </summary>
        internal void SetHandle(int Value)
        {
            tagENHMETAHEADER EnhHeader = new tagENHMETAHEADER();
            if ((Value != 0) && (Units.Windows.GetEnhMetaFileHeader((uint)Value, (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagENHMETAHEADER)), out EnhHeader) == 0))
                Units.Graphics.InvalidMetafile();
            // Makes the image private first, so deleting the old handle doesn't affect other
            // metafiles that shared it.
            UniqueImage();
            if (FImage.FHandle != 0)
                Units.Windows.DeleteEnhMetaFile((uint)FImage.FHandle);
            Units.Graphics.InternalDeletePalette(FImage.FPalette);
            FImage.FPalette = 0;
            FImage.FHandle = Value;
            FImage.FTempWidth = 0;
            FImage.FTempHeight = 0;
            // rclFrame is in hundredths of a millimetre, the unit FWidth and FHeight use. A zero
            // Value leaves the old sizes in place.
            if (Value != 0)
            {
                FImage.FWidth = EnhHeader.rclFrame.Right - EnhHeader.rclFrame.Left;
                FImage.FHeight = EnhHeader.rclFrame.Bottom - EnhHeader.rclFrame.Top;
            }
            PaletteModified = Palette != 0;
            Changed(this);
        }

        /// <summary>
        /// Reads nBytes in total, taking the size from the header itself. Rejects a wrong signature
        /// or an nBytes smaller than the header. Sets FInch to 0, so pixel sizes come from the
        /// header's device ratio.
        /// </summary>
        protected internal void ReadEMFStream(TStream Stream)
        {
            const uint ENHMETA_SIGNATURE = 0x464D4520;
            int HeaderSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagENHMETAHEADER));
            byte[] HeaderBytes = new byte[HeaderSize];
            // Replaces the image instead of writing into one that may be shared.
            NewImage();
            Stream.ReadBuffer(HeaderBytes, HeaderSize);
            tagENHMETAHEADER EnhHeader = (tagENHMETAHEADER)Units.WinUtils.BytesToStructure(HeaderBytes, typeof(tagENHMETAHEADER));
            if ((EnhHeader.dSignature != ENHMETA_SIGNATURE) || (EnhHeader.nBytes < (uint)HeaderSize))
                Units.Graphics.InvalidMetafile();
            byte[] Buf = new byte[EnhHeader.nBytes];
            Array.Copy(HeaderBytes, Buf, HeaderSize);
            byte[] Rest = new byte[EnhHeader.nBytes - HeaderSize];
            Stream.ReadBuffer(Rest, Rest.Length);
            Array.Copy(Rest, 0, Buf, HeaderSize, Rest.Length);
            FImage.FHandle = (int)Units.Windows.SetEnhMetaFileBits(EnhHeader.nBytes, Buf);
            if (FImage.FHandle == 0)
                Units.Graphics.InvalidMetafile();
            FImage.FInch = 0;
            FImage.FWidth = EnhHeader.rclFrame.Right - EnhHeader.rclFrame.Left;
            FImage.FHeight = EnhHeader.rclFrame.Bottom - EnhHeader.rclFrame.Top;
            Enhanced = true;
        }

        // A placeable WMF of Length bytes, header included.
        protected internal void ReadWMFStream(TStream Stream, int Length)
        {
            int HeaderSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(MetafileHeader));
            byte[] HeaderBytes = new byte[HeaderSize];
            NewImage();
            Stream.ReadBuffer(HeaderBytes, HeaderSize);
            MetafileHeader WMF = (MetafileHeader)Units.WinUtils.BytesToStructure(HeaderBytes, typeof(MetafileHeader));
            // The Key and the Aldus checksum must both match.
            if ((WMF.Key != WMFKey) || (Units.Graphics.ComputeAldusChecksum(ref WMF) != WMF.CheckSum))
                Units.Graphics.InvalidMetafile();
            // From here on, Length counts only the metafile bits after the placeable header.
            Length -= HeaderSize;
            if (Length <= 0)
                Units.Graphics.InvalidMetafile();
            byte[] BitMem = new byte[Length];
            Stream.ReadBuffer(BitMem, Length);
            // FInch keeps the header's value, 0 included. The 96 fallback applies only to the size
            // arithmetic below.
            FImage.FInch = WMF.Inch;
            if (WMF.Inch == 0)
                WMF.Inch = 96;
            // Example: a box 1440 units wide at Inch 1440 gives MulDiv(1440, 2540, 1440) = 2540,
            // which is one inch.
            FImage.FWidth = Units.Windows.MulDiv(WMF.Box.Right - WMF.Box.Left, HundredthMMPerInch, WMF.Inch);
            FImage.FHeight = Units.Windows.MulDiv(WMF.Box.Bottom - WMF.Box.Top, HundredthMMPerInch, WMF.Inch);
            tagMETAFILEPICT MFP = new tagMETAFILEPICT();
            MFP.mm = MM_ANISOTROPIC;
            // First conversion, with the picture extents left at zero.
            FImage.FHandle = (int)Units.Windows.SetWinMetaFileBits((uint)Length, BitMem, 0, ref MFP);
            if (FImage.FHandle == 0)
                Units.Graphics.InvalidMetafile();
            // Made again with the extent the metafile really draws in, which keeps its margins.
            tagENHMETAHEADER EMFHeader;
            Units.Windows.GetEnhMetaFileHeader((uint)FImage.FHandle, (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagENHMETAHEADER)), out EMFHeader);
            MFP.mm = MM_ANISOTROPIC;
            // The frame of the first result is in hundredths of a millimetre, the extent unit that
            // MM_ANISOTROPIC uses here.
            MFP.xExt = EMFHeader.rclFrame.Right;
            MFP.yExt = EMFHeader.rclFrame.Bottom;
            MFP.hMF = 0;
            // The first handle is deleted before it is replaced, so it is not leaked.
            Units.Windows.DeleteEnhMetaFile((uint)FImage.FHandle);
            FImage.FHandle = (int)Units.Windows.SetWinMetaFileBits((uint)Length, BitMem, 0, ref MFP);
            if (FImage.FHandle == 0)
                Units.Graphics.InvalidMetafile();
            // Marks the picture as WMF, so saves keep that format.
            Enhanced = false;
        }

        // A placeable WMF: the Aldus header, then the Windows metafile bits.
        protected internal void WriteWMFStream(TStream Stream)
        {
            if (FImage == null)
                return;
            MetafileHeader WMF = new MetafileHeader();
            WMF.Key = WMFKey;
            // The box starts at 0,0, and its right and bottom edges are the millimetre size in
            // header units. Example: FWidth 2540 at 96 gives 96. The fields are 16-bit, so the
            // casts keep only the low 16 bits of larger values.
            WMF.Inch = (FImage.FInch == 0) ? (ushort)96 : FImage.FInch;
            WMF.Box.Right = (short)Units.Windows.MulDiv(FImage.FWidth, WMF.Inch, HundredthMMPerInch);
            WMF.Box.Bottom = (short)Units.Windows.MulDiv(FImage.FHeight, WMF.Inch, HundredthMMPerInch);
            // Computed after every other header field is set, because the checksum covers them.
            WMF.CheckSum = Units.Graphics.ComputeAldusChecksum(ref WMF);
            // A screen DC is used as the reference device and released in finally, even when
            // GDIError is raised.
            uint RefDC = Units.Windows.GetDC(0);
            try
            {
                // The first call gets the byte count. A second call that returns fewer bytes goes
                // to GDIError.
                uint Length = Units.Windows.GetWinMetaFileBits((uint)FImage.FHandle, 0, IntPtr.Zero, MM_ANISOTROPIC, RefDC);
                byte[] Bits = new byte[Length];
                if (Units.Windows.GetWinMetaFileBits((uint)FImage.FHandle, Length, Bits, MM_ANISOTROPIC, RefDC) < Length)
                    Units.Graphics.GDIError();
                byte[] Header = Units.WinUtils.StructureToBytes(WMF);
                Stream.WriteBuffer(Header, Header.Length);
                Stream.WriteBuffer(Bits, (int)Length);
            }
            finally
            {
                Units.Windows.ReleaseDC(0, RefDC);
            }
        }

        /// <summary>
        /// AData is an enhanced-metafile handle. It is copied, so the clipboard keeps its own
        /// handle, and SetHandle takes ownership of the copy. AFormat and APalette are not read.
        /// </summary>
        public override void LoadFromClipboardFormat(ushort AFormat, int AData, [HPALETTE] uint APalette)
        {
            if (AData == 0)
                Units.Graphics.InvalidGraphic(Borland.Delphi.Units.System.LoadResString(typeof(Units.Consts), "Borland.Vcl.Consts:SUnknownClipboardFormat"));
            uint EnhMF = Units.Windows.CopyEnhMetaFile((uint)AData, IntPtr.Zero);
            if (EnhMF == 0)
                Units.Graphics.GDIError();
            Enhanced = true;
            SetHandle((int)EnhMF);
        }

        public TMetafile() : base()
        { 
			// New metafiles default to EMF output and transparent drawing. Assign(null) then gives
			// them a fresh image with one reference.
			FEnhanced = true;
            FTransparent = true;
            Assign(null);
        }
		
		/// <summary>
		/// Releases only this object's reference. Other metafiles sharing the image keep it.
		/// </summary>
		public virtual void Dispose() {
			if (!Disposed_)
			{
				FImage.Release();
				Disposed_ = true;
			}
		}

        /// <summary>
        /// Starts an empty image without changing Enhanced. A shared old image stays with its other
        /// holders.
        /// </summary>
        public void Clear()
        {
            NewImage();
        }

        public bool HandleAllocated()
        {
            bool Result;
            if (FImage != null && FImage.FHandle != 0)
            {
                Result = true;
            }
            else
            {
                Result = false;
            }
            return Result;
        }

        /// <summary>
        /// Reads from the current position with no length prefix, unlike ReadData. A WMF is given
        /// every byte left in the stream.
        /// </summary>
        public override void LoadFromStream(TStream Stream)
        {
            if (TestEMF(Stream))
                ReadEMFStream(Stream);
            else
                ReadWMFStream(Stream, (int)(Stream.Size - Stream.Position));
            PaletteModified = Palette != 0;
            Changed(this);
        }

        /// <summary>
        /// A .wmf extension, in any letter case, forces WMF output for this save only. finally
        /// restores Enhanced even when saving throws.
        /// </summary>
        public override void SaveToFile([System.Runtime.InteropServices.In] string Filename)
        {
            bool Saved_Enhanced = Enhanced;
            try
            {
                string ext = System.IO.Path.GetExtension(Filename);
                string lwrext = (ext != null) ? ext.ToLower() : "";
                if (string.CompareOrdinal(lwrext, ".wmf") == 0)
                    Enhanced = false;
                base.SaveToFile(Filename);
            }
            finally
            {
                Enhanced = Saved_Enhanced;
            }
        }

        /// <summary>
        /// Writes the raw metafile with no length prefix, unlike WriteData. Nothing is written when
        /// there is no image.
        /// </summary>
        public override void SaveToStream(TStream Stream)
        {
            if (FImage != null)
            {
                if (Enhanced)
                    WriteEMFStream(Stream);
                else
                    WriteWMFStream(Stream);
            }
        }

        public override void SaveToClipboardFormat(ref ushort AFormat, ref int AData, [HPALETTE] ref uint APalette)
		{
            if (FImage != null)
            {
                // 14 is CF_ENHMETAFILE. The clipboard receives its own copy of the handle, and no
                // palette.
                AFormat = 14;
                APalette = 0;
                AData = (int)Units.Windows.CopyEnhMetaFile((uint)FImage.FHandle, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Null and TMetafile sources share an image instead of copying it. Null gives a new empty
        /// image, and a TMetafile source passes on its image and Enhanced setting. The old palette
        /// handle is kept so PaletteModified is set only when a nonzero palette differs from it.
        /// Any other source goes to the base class.
        /// </summary>
        public override void Assign(System.MarshalByRefObject Source)
        {
            if (Source == null || Source is TMetafile)
            {
                uint pal = 0;
                if (FImage != null)
                {
                    pal = FImage.FPalette;
                    FImage.Release();
                }
                if (Source != null)
                {
                    FImage = (Source as TMetafile).FImage;
                    FEnhanced = (Source as TMetafile).Enhanced;
                }
                else
                {
                    FImage = new TMetafile.TMetafileImage();
                    FEnhanced = true;
                }
                FImage.Reference();
                PaletteModified = (pal != Palette) && (Palette != 0);
                Changed(this);
            }
            else
                base.Assign(Source);
        }

        /// <summary>
        /// Detaches the handle and returns it. The caller then owns it and must delete it, while
        /// the image keeps its sizes with a zero handle. UniqueImage runs first, so sharers keep
        /// their handle. Changed is not raised.
        /// </summary>
        public int ReleaseHandle()
        {
            int Result;
            UniqueImage();
            Result = FImage.FHandle;
            FImage.FHandle = 0;
            return Result;
        }

        /// <summary>
        /// Sets both pixel dimensions, following the same three cases as SetWidth and SetHeight.
        /// </summary>
        public override unsafe void SetSize(int AWidth, int AHeight)
        {
            tagENHMETAHEADER Header;
            if (FImage == null)
                NewImage();
            TMetafile.TMetafileImage image = FImage;
            if (image.FInch == 0)
            {
                if (image.FHandle == 0)
                {
                    image.FTempWidth = AWidth;
                    image.FTempHeight = AHeight;
                }
                else
                {
                    Units.Windows.GetEnhMetaFileHeader((uint)image.FHandle, (uint)sizeof(tagENHMETAHEADER), out Header);
                    MMWidth = Units.Windows.MulDiv(AWidth, Header.szlMillimeters.cx * 100, Header.szlDevice.cx);
                    MMHeight = Units.Windows.MulDiv(AHeight, Header.szlMillimeters.cy * 100, Header.szlDevice.cy);
                }
            }
            else
            {
                MMWidth = Units.Windows.MulDiv(AWidth, 2540, Units.Graphics.ScreenLogPixels);
                MMHeight = Units.Windows.MulDiv(AHeight, 2540, Units.Graphics.ScreenLogPixels);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string CreatedBy
        {
            get
            {
                string Result = GetAuthor();
                return Result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string Description
        {
            get
            {
                string Result = GetDesc();
                return Result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool Enhanced
        {
            get
            {
                bool Result = FEnhanced;
                return Result;
            }

            set
            {
                FEnhanced = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int Handle
        {
            get
            {
                int Result = GetHandle();
                return Result;
            }

            set
            {
                SetHandle(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int MMWidth
        {
            get
            {
                int Result = GetMMWidth();
                return Result;
            }

            set
            {
                SetMMWidth(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int MMHeight
        {
            get
            {
                int Result = GetMMHeight();
                return Result;
            }

            set
            {
                SetMMHeight(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public ushort Inch
        {
            get
            {
                ushort Result = GetInch();
                return Result;
            }

            set
            {
                SetInch(value);
            }
        }

        static TMetafile()
        {
            // Forces Units.Graphics to initialise its static state, such as ScreenLogPixels,
            // before TMetafile uses it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
        }

        /// <summary>A TMetafile's image: its enhanced metafile, its size in 0.01 mm and its units per inch.</summary>
        public class TMetafileImage : TSharedImage
        {
            /// <summary>
            /// Enhanced-metafile handle owned by this image and deleted by FreeHandle.
            /// </summary>
            internal int FHandle;
            internal int FWidth;
            internal int FHeight;
            /// <summary>
            /// Palette cache built by GetPalette. 0 means not built yet.
            /// </summary>
            [HPALETTE] internal uint FPalette;
            internal ushort FInch;
            /// <summary>
            /// Pixel sizes parked while there is no handle. SetHandle and the millimetre setters
            /// clear them.
            /// </summary>
            internal int FTempWidth;
            internal int FTempHeight;

            /// <summary>
            /// Deletes the handle and the palette, then zeroes both, so a repeated call deletes
            /// nothing.
            /// </summary>
            protected override void FreeHandle()
            {
                if (FHandle != 0)
                    Units.Windows.DeleteEnhMetaFile((uint)FHandle);
                Units.Graphics.InternalDeletePalette(FPalette);
                FHandle = 0;
                FPalette = 0;
            }
        }
    }
}
