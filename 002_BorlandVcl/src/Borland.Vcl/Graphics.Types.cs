// The Graphics unit's types, colour constants and bitmap routines that the first commit uses and does not declare.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	/// <summary>A colour: $00BBGGRR for an RGB value, $FF000000 or a COLOR_xxx index for a system colour.</summary>
	[TUnitName("Borland.Vcl.Graphics")]
	public enum TColor
	{
		clBlack = 0x000000,
		clGray = 0x808080,
		clSilver = 0xC0C0C0,
		clBlue = 0xFF0000,
		clAqua = 0xFFFF00,
		CLFUCHSIA = 0xFF00FF,

		/// <summary>
		/// System colours: high byte 0xFF, low byte the COLOR_xxx index; clBtnFace 0xFF00000F is
		/// index 15. The upper-case names are aliases of the same values.
		/// </summary>
		clMenu = unchecked((int)0xFF000004),
		clWindow = unchecked((int)0xFF000005),
		clWindowFrame = unchecked((int)0xFF000006),
		clMenuText = unchecked((int)0xFF000007),
		clHighlight = unchecked((int)0xFF00000D),
		clHighlightText = unchecked((int)0xFF00000E),
		CLHIGHLIGHTTEXT = clHighlightText,
		clBtnFace = unchecked((int)0xFF00000F),
		CLBTNFACE = clBtnFace,
		clBtnShadow = unchecked((int)0xFF000010),
		clGrayText = unchecked((int)0xFF000011),
		clBtnText = unchecked((int)0xFF000012),
		clBtnHighlight = unchecked((int)0xFF000014),
		CLBTNHIGHLIGHT = clBtnHighlight,
		cl3DDkShadow = unchecked((int)0xFF000015),
		cl3DLight = unchecked((int)0xFF000016),
		clInfoText = unchecked((int)0xFF000017),
		clMenuHighlight = unchecked((int)0xFF00001D),
		clMenuBar = unchecked((int)0xFF00001E)
	}

	/// <summary>A font's character set (a LOGFONT lfCharSet value).</summary>
	[TUnitName("Borland.Vcl.Graphics")]
	public enum TFontCharset : byte
	{
		DEFAULT_CHARSET = 1,
		SHIFTJIS_CHARSET = 128
	}

	/// <summary>Marks a string that names a font.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TFontNameAttribute : Attribute { }

	/// <summary>A GDI object handle held by an object: the system palette, or a font, pen or brush resource
	/// shared by the TGraphicsObjects whose RefCount it keeps.</summary>
	[TUnitName("Borland.Vcl.Graphics")]
	public class TResHandleWrapper
	{
		public int Handle;
		public int RefCount;

		// Drops a resource no graphics object took: its handle, if it made one, is deleted.
		public void Free()
		{
			// Handle is zeroed after deleting, so a second Free deletes nothing.
			if (Handle != 0)
			{
				Borland.Vcl.Units.Windows.DeleteObject((uint)Handle);
				Handle = 0;
			}
		}
	}

	/// <summary>A pen or brush resource: its colour decides whether a palette change must remake its handle.</summary>
	[TUnitName("Borland.Vcl.Graphics")]
	public class TPaletteColoredData : TResHandleWrapper
	{
		public TColor Color;

		public void ClearHandle()
		{
			// Forgets the handle without deleting the GDI object.
			Handle = 0;
		}
	}

	/// <summary>What a TFont draws with. Equal data is one shared resource, so Equals and GetHashCode compare the
	/// values (not the handle or the count).</summary>
	[TUnitName("Borland.Vcl.Graphics")]
	public class TFontData : TResHandleWrapper
	{
		public string Name;
		public int Height;
		public int Orientation;
		public TFontPitch Pitch;
		public TFontStyles Style;
		public TFontCharset Charset;

		[HFONT]
		public uint FontHandle
		{
			get { return (uint)Handle; }
			set { Handle = (int)value; }
		}

		// A copy to change: it has no handle and no users yet.
		public TFontData Clone()
		{
			// MemberwiseClone shares Name and any Bitmap reference. With Handle and RefCount
			// reset, the copy enters the table as a new resource.
			TFontData Result = (TFontData)MemberwiseClone();
			Result.Handle = 0;
			Result.RefCount = 0;
			return Result;
		}

		public override bool Equals(object Obj)
		{
			TFontData Data = Obj as TFontData;
			// Handle and RefCount are left out so the table finds a shared resource by its values.
			// Name is compared ordinally, so case matters.
			return (Data != null) && (Data.Height == Height) && (Data.Orientation == Orientation) && (Data.Pitch == Pitch)
				&& (Data.Style == Style) && (Data.Charset == Charset) && (string.CompareOrdinal(Data.Name, Name) == 0);
		}

		public override int GetHashCode()
		{
			// Built only from fields that Equals compares, so equal data hashes alike, as
			// Hashtable needs.
			return ((Name == null) ? 0 : Name.GetHashCode()) ^ (Height << 8) ^ (Orientation << 20) ^ ((int)Pitch << 4) ^ (int)Style ^ ((int)Charset << 12);
		}
	}

	/// <summary>What a TPen draws with; a shared resource like TFontData.</summary>
	[TUnitName("Borland.Vcl.Graphics")]
	public class TPenData : TPaletteColoredData
	{
		public int Width;
		public TPenStyle Style;

		[HPEN]
		public uint PenHandle
		{
			get { return (uint)Handle; }
			set { Handle = (int)value; }
		}

		public TPenData Clone()
		{
			TPenData Result = (TPenData)MemberwiseClone();
			Result.Handle = 0;
			Result.RefCount = 0;
			return Result;
		}

		public override bool Equals(object Obj)
		{
			TPenData Data = Obj as TPenData;
			return (Data != null) && (Data.Color == Color) && (Data.Width == Width) && (Data.Style == Style);
		}

		public override int GetHashCode()
		{
			return (int)Color ^ (Width << 24) ^ ((int)Style << 28);
		}
	}

	/// <summary>What a TBrush paints with; a shared resource like TFontData.</summary>
	[TUnitName("Borland.Vcl.Graphics")]
	public class TBrushData : TPaletteColoredData
	{
		public TBitmap Bitmap;
		public TBrushStyle Style;

		[HBRUSH]
		public uint BrushHandle
		{
			get { return (uint)Handle; }
			set { Handle = (int)value; }
		}

		public TBrushData Clone()
		{
			TBrushData Result = (TBrushData)MemberwiseClone();
			Result.Handle = 0;
			Result.RefCount = 0;
			return Result;
		}

		public override bool Equals(object Obj)
		{
			TBrushData Data = Obj as TBrushData;
			// The bitmap is compared by reference: brushes share a resource only when they use the
			// same TBitmap object.
			return (Data != null) && (Data.Color == Color) && (Data.Style == Style) && object.ReferenceEquals(Data.Bitmap, Bitmap);
		}

		public override int GetHashCode()
		{
			return (int)Color ^ ((int)Style << 24) ^ ((Bitmap == null) ? 0 : Bitmap.GetHashCode());
		}
	}

	[TUnitName("Borland.Vcl.Graphics")]
	public class EInvalidGraphic : Exception
	{
		// How the caller raises it: Exception.CreateFmt, the message formatted with its arguments.
		public enum GraphicErrorKind
		{
			Create,
			CreateFmt
		}

		public EInvalidGraphic(string Msg) : base(Msg) { }

		public static EInvalidGraphic CreateFmt(GraphicErrorKind Kind, string Msg, object[] Args)
		{
			return new EInvalidGraphic(SysUtils.Format(Msg, Args));
		}
	}

	[TUnitName("Borland.Vcl.Graphics")]
	public class EInvalidGraphicOperation : Exception
	{
		public EInvalidGraphicOperation(string Msg) : base(Msg) { }
	}

	/// <summary>The font, pen or brush resources (Delphi's TResourceManager): equal data is one shared resource,
	/// counted by the graphics objects that use it; the last one to let it go deletes its handle.</summary>
	internal class ResourceManager2
	{
		// The resources, each its own key.
		internal class ResourceTable : Hashtable
		{
			public object GetAtomicValueFromEntry(DictionaryEntry Entry)
			{
				return Entry.Value;
			}
		}

		internal readonly ResourceTable Resources = new ResourceTable();

		/// <summary>
		/// Monitor is re-entrant, so ChangeResource can call EnterResource and ReleaseResource
		/// while holding the lock.
		/// </summary>
		public void Lock()
		{
			Monitor.Enter(this);
		}

		public void Unlock()
		{
			Monitor.Exit(this);
		}

		// The resource equal to ResData with one more user; ResData itself becomes it when there is none yet.
		public TResHandleWrapper EnterResource(TResHandleWrapper ResData)
		{
			Lock();
			try
			{
				// Stored data is its own key. Changing a stored object's fields would change its
				// hash and lose it, so only Clones are changed.
				TResHandleWrapper Result = (TResHandleWrapper)Resources[ResData];
				if (Result == null)
				{
					Result = ResData;
					Resources.Add(Result, Result);
				}
				// A cloned ResData starts at 0, so the first user makes it 1.
				Result.RefCount++;
				return Result;
			}
			finally
			{
				Unlock();
			}
		}

		// One user fewer: the last one drops the resource and deletes its handle.
		public void ReleaseResource(TResHandleWrapper Resource)
		{
			if (Resource == null)
				return;
			Lock();
			try
			{
				Resource.RefCount--;
				if (Resource.RefCount <= 0)
				{
					// Removes the entry only when the table holds this very object. An equal,
					// different object entered under the key stays.
					if (Resources[Resource] == Resource)
						Resources.Remove(Resource);
					Resource.Free();
				}
			}
			finally
			{
				Unlock();
			}
		}

		// GraphicsObject takes the resource equal to ResData and lets its old one go; it is told when that changes it.
		public void ChangeResource(TGraphicsObject GraphicsObject, TResHandleWrapper ResData)
		{
			Lock();
			try
			{
				TResHandleWrapper OldResource = GraphicsObject.FResource;
				// The new resource is entered before the old one is released. When both are equal
				// data, the count rises first, so the shared handle is not deleted and remade.
				// Changed fires only when the object really differs.
				GraphicsObject.FResource = EnterResource(ResData);
				if (GraphicsObject.FResource != OldResource)
					GraphicsObject.Changed();
				ReleaseResource(OldResource);
			}
			finally
			{
				Unlock();
			}
		}
	}

	/// <summary>The 8x8 dither bitmaps of two colours that AllocPatternBitmap hands out (Delphi's TPatternManager).</summary>
	internal class PatternBrushFactory
	{
		internal class TPattern
		{
			public TBitmap Bitmap;
			public uint BkColorRef;
			public uint FgColorRef;
		}

		private readonly ArrayList FList = new ArrayList();

		public TPattern AllocPattern(uint BkColor, uint FgColor)
		{
			// A pattern, once made, is handed out for every later request of the same two colours.
			lock (FList)
			{
				foreach (TPattern Pattern in FList)
				{
					if ((Pattern.BkColorRef == BkColor) && (Pattern.FgColorRef == FgColor))
						return Pattern;
				}
				TPattern Result = new TPattern();
				Result.BkColorRef = BkColor;
				Result.FgColorRef = FgColor;
				Result.Bitmap = CreateBitmap(BkColor, FgColor);
				FList.Add(Result);
				return Result;
			}
		}

		// BkColor with FgColor on every other pixel, in a checkerboard.
		private static TBitmap CreateBitmap(uint BkColor, uint FgColor)
		{
			TBitmap Result = new TBitmap();
			try
			{
				Result.Width = 8;
				Result.Height = 8;
				TCanvas Canvas = Result.Canvas;
				Canvas.Brush.Style = TBrushStyle.bsSolid;
				Canvas.Brush.Color = (TColor)BkColor;
				Canvas.FillRect(new TRect(0, 0, Result.Width, Result.Height));
				for (int Y = 0; Y < 8; Y++)
					for (int X = 0; X < 8; X++)
						if ((Y % 2) == (X % 2))
							Canvas[X, Y] = (TColor)FgColor;
			}
			catch
			{
				// A bitmap that fails to paint is freed before the exception goes on.
				Result.Free();
				throw;
			}
			return Result;
		}
	}

	/// <summary>The graphic classes that the clipboard formats load into (Delphi's TClipboardFormats).</summary>
	internal class ClipboardFormatList
	{
		private class TClipboardFormat
		{
			public ushort Format;
			public TGraphic.GraphicClass GraphicClass;
		}

		private readonly ArrayList FList = new ArrayList();

		public ClipboardFormatList()
		{
			Add(3 /*CF_METAFILEPICT*/, TMetafile.MetafileClassInfo.Instance);
			Add(14 /*CF_ENHMETAFILE*/, TMetafile.MetafileClassInfo.Instance);
			Add(2 /*CF_BITMAP*/, TBitmap.BitmapFactory.Instance);
		}

		// The newest registration of a format comes first.
		public void Add(ushort AFormat, TGraphic.GraphicClass AClass)
		{
			TClipboardFormat Format = new TClipboardFormat();
			Format.Format = AFormat;
			Format.GraphicClass = AClass;
			// Inserting at the front makes FindFormat return the newest registration of a format.
			FList.Insert(0, Format);
		}

		public TGraphic.GraphicClass FindFormat(ushort AFormat)
		{
			foreach (TClipboardFormat Format in FList)
			{
				if (Format.Format == AFormat)
					return Format.GraphicClass;
			}
			return null;
		}

		// Drops the formats of AClass and of its descendants.
		public void Remove(TGraphic.GraphicClass AClass)
		{
			for (int I = FList.Count - 1; I >= 0; I--)
			{
				// IsAssignableFrom matches AClass and every class derived from it. Walking
				// backwards keeps RemoveAt from skipping entries.
				if (AClass.InstanceType().IsAssignableFrom(((TClipboardFormat)FList[I]).GraphicClass.InstanceType()))
					FList.RemoveAt(I);
			}
		}
	}

	/// <summary>The graphic classes that the file extensions load into (Delphi's TFileFormatsList).</summary>
	internal class FileFormatList
	{
		private class TFileFormat
		{
			public string Extension;
			public string Description;
			public string DescResID;
			public TGraphic.GraphicClass GraphicClass;
		}

		private readonly ArrayList FList = new ArrayList();

		public FileFormatList()
		{
			Add("wmf", "", Consts.SVMetafiles, TMetafile.MetafileClassInfo.Instance);
			Add("emf", "", Consts.SVEnhMetafiles, TMetafile.MetafileClassInfo.Instance);
			Add("ico", "", Consts.SVIcons, TIcon.IconFactory.Instance);
			Add("bmp", "", Consts.SVBitmaps, TBitmap.BitmapFactory.Instance);
			// A TBitmap reads and writes the other formats System.Drawing knows.
			Add("jpg", "", Consts.SVJPGImages, TBitmap.BitmapFactory.Instance);
			Add("jpeg", "", Consts.SVJPGImages, TBitmap.BitmapFactory.Instance);
			Add("png", "", Consts.SVPNGImages, TBitmap.BitmapFactory.Instance);
			Add("gif", "", Consts.SVGIFImages, TBitmap.BitmapFactory.Instance);
			Add("tif", "", Consts.SVTIFFImages, TBitmap.BitmapFactory.Instance);
			Add("tiff", "", Consts.SVTIFFImages, TBitmap.BitmapFactory.Instance);
		}

		// ADescription, or else the resource string ADescResID, describes the files of extension AExtension.
		public void Add(string AExtension, string ADescription, string ADescResID, TGraphic.GraphicClass AClass)
		{
			TFileFormat Format = new TFileFormat();
			// Extensions are stored and looked up in lower case, so "BMP" finds "bmp".
			Format.Extension = SysUtils.LowerCase(AExtension);
			Format.Description = ADescription;
			Format.DescResID = ADescResID;
			Format.GraphicClass = AClass;
			FList.Add(Format);
		}

		// The newest registration wins.
		public TGraphic.GraphicClass FindExt(string Ext)
		{
			Ext = SysUtils.LowerCase(Ext);
			// Searching from the end makes a later Add of an extension win over the built-in one.
			for (int I = FList.Count - 1; I >= 0; I--)
			{
				TFileFormat Format = (TFileFormat)FList[I];
				if (string.CompareOrdinal(Format.Extension, Ext) == 0)
					return Format.GraphicClass;
			}
			return null;
		}

		public TGraphic.GraphicClass FindClassName(string ClassName)
		{
			for (int I = FList.Count - 1; I >= 0; I--)
			{
				TGraphic.GraphicClass Result = ((TFileFormat)FList[I]).GraphicClass;
				// Class names compare case-insensitively; the newest registration wins.
				if (SysUtils.CompareText(TObjectHelper.ClassName(Result), ClassName) == 0)
					return Result;
			}
			return null;
		}

		// Drops the formats of AClass and of its descendants.
		public void Remove(TGraphic.GraphicClass AClass)
		{
			for (int I = FList.Count - 1; I >= 0; I--)
			{
				if (AClass.InstanceType().IsAssignableFrom(((TFileFormat)FList[I]).GraphicClass.InstanceType()))
					FList.RemoveAt(I);
			}
		}
	}

	/// <summary>The header of a placeable (Aldus) Windows metafile.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct MetafileHeader
	{
		/// <summary>
		/// With Pack = 1 the fields take 4+2+8+2+4+2 = 22 bytes, with no padding.
		/// </summary>
		public int Key;
		public short Handle;
		public _SMALL_RECT Box;
		public ushort Inch;
		public int Reserved;
		public ushort CheckSum;
	}

	/// <summary>An image that graphics share by assignment, counting them (Delphi's TSharedImage).</summary>
	[TUnitName("Borland.Vcl.Graphics")]
	public abstract class TSharedImage
	{
		internal int FRefCount;

		internal void Reference()
		{
			FRefCount++;
		}

		// The last user frees the image's handles.
		internal void Release()
		{
			// Only the last Release frees the handles. Free frees them whatever the count.
			FRefCount--;
			if (FRefCount == 0)
				FreeHandle();
		}

		protected abstract void FreeHandle();

		public void Free()
		{
			FreeHandle();
		}
	}

	/// <summary>A TBitmap's image: its DDB and DIB handles, mask, palette, and the stream it was read from.</summary>
	[TUnitName("Borland.Vcl.Graphics")]
	public class TBitmapImage : TSharedImage
	{
		[HBITMAP] internal uint FHandle;
		[HBITMAP] internal uint FMaskHandle;
		[HPALETTE] internal uint FPalette;
		[HBITMAP] internal uint FDIBHandle;
		internal tagDIBSECTION FDIB;
		internal TMemoryStream FSaveStream;
		internal bool FHalftone;
		internal System.Drawing.Imaging.ImageFormat FImageFormat;

		public TBitmapImage()
		{
			FDIB.__Initialize__();
		}

		protected override void FreeHandle()
		{
			// When FHandle is the DIB handle itself, it is deleted once, in the DIB step.
			if ((FHandle != 0) && (FHandle != FDIBHandle))
			{
				// A bitmap still selected into a DC cannot be deleted, so it is deselected first.
				Graphics.DeselectBitmap(FHandle);
				Windows.DeleteObject(FHandle);
			}
			if (FMaskHandle != 0)
			{
				Graphics.DeselectBitmap(FMaskHandle);
				Windows.DeleteObject(FMaskHandle);
			}
			if (FDIBHandle != 0)
			{
				Graphics.DeselectBitmap(FDIBHandle);
				Windows.DeleteObject(FDIBHandle);
			}
			Graphics.InternalDeletePalette(FPalette);
			FHandle = 0;
			FMaskHandle = 0;
			FDIBHandle = 0;
			FPalette = 0;
			if (FSaveStream != null)
			{
				FSaveStream.Free();
				FSaveStream = null;
			}
		}
	}

	/// <summary>A TIcon's image: the icon, or the icon file it was read from, and its size.</summary>
	[TUnitName("Borland.Vcl.Graphics")]
	public class TIconImage : TSharedImage
	{
		internal System.Drawing.Icon FIcon;
		internal TMemoryStream FMemoryImage;
		internal TPoint FSize;

		protected override void FreeHandle()
		{
			if (FIcon != null)
			{
				FIcon.Dispose();
				FIcon = null;
			}
			if (FMemoryImage != null)
			{
				FMemoryImage.Free();
				FMemoryImage = null;
			}
		}
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class Graphics
	{
		public const TColor clBlack = TColor.clBlack;
		public const TColor clGray = TColor.clGray;
		public const TColor clSilver = TColor.clSilver;
		public const TColor clWindow = TColor.clWindow;
		public const TColor clMenuText = TColor.clMenuText;
		public const TColor clHighlight = TColor.clHighlight;
		public const TColor clHighlightText = TColor.clHighlightText;
		public const TColor clBtnFace = TColor.clBtnFace;
		public const TColor clBtnShadow = TColor.clBtnShadow;
		public const TColor clGrayText = TColor.clGrayText;
		public const TColor clBtnText = TColor.clBtnText;
		public const TColor clBtnHighlight = TColor.clBtnHighlight;
		public const TColor cl3DDkShadow = TColor.cl3DDkShadow;
		public const TColor cl3DLight = TColor.cl3DLight;
		public const TColor clInfoText = TColor.clInfoText;
		public const TColor clMenuHighlight = TColor.clMenuHighlight;
		public const TColor clMenuBar = TColor.clMenuBar;

		/// <summary>
		/// The COLORREF that CopyBitmapAsMask takes as "no transparent colour".
		/// </summary>
		private const uint ColorRefNone = 0x1FFFFFFF;

		// The Windows CreateDIBSection, given a BITMAPINFO with a whole colour table (Windows.CreateDIBSection's
		// structure holds one colour only).
		[DllImport("gdi32.dll", EntryPoint = "CreateDIBSection", SetLastError = true)]
		private static extern uint CreateDIBSectionPtr([HDC] uint DC, IntPtr BitmapInfo, uint Usage, out IntPtr Bits, int Section, uint Offset);

		// The font data of a font handle (TFont.Handle := Value): the default font changed as the handle's LOGFONT says.
		internal static TFontData GetHandleFontData([HFONT] uint Font)
		{
			// Starting from the default font, a 0 or unreadable handle gives default data with no
			// handle.
			TFontData Result = DefFontData.Clone();
			tagLOGFONT LogFont;
			if ((Font != 0) && (Windows.GetObject(Font, Marshal.SizeOf(typeof(tagLOGFONT)), out LogFont) != 0))
			{
				Result.Height = LogFont.lfHeight;
				// 700 is bold weight; any heavier weight also counts as bold.
				if (LogFont.lfWeight >= 700)
					Result.Style |= TFontStyles.fsBold;
				if (LogFont.lfItalic == 1)
					Result.Style |= TFontStyles.fsItalic;
				if (LogFont.lfUnderline == 1)
					Result.Style |= TFontStyles.fsUnderline;
				if (LogFont.lfStrikeOut == 1)
					Result.Style |= TFontStyles.fsStrikeOut;
				Result.Charset = (TFontCharset)LogFont.lfCharSet;
				Result.Name = LogFont.lfFaceName;
				// The low four bits are the pitch: 1 fixed, 2 variable, anything else default.
				switch (LogFont.lfPitchAndFamily & 15)
				{
					case 2:
						Result.Pitch = TFontPitch.fpVariable;
						break;
					case 1:
						Result.Pitch = TFontPitch.fpFixed;
						break;
					default:
						Result.Pitch = TFontPitch.fpDefault;
						break;
				}
				Result.Orientation = LogFont.lfOrientation;
				// The data now holds Font. Its Free, on the last release, deletes that handle.
				Result.FontHandle = Font;
			}
			return Result;
		}

		// Fills BI for Bitmap, with a colour table of Colors entries (0: the bitmap's own depth).
		internal static void InitializeBitmapInfoHeader([HBITMAP] uint Bitmap, ref tagBITMAPINFOHEADER BI, int Colors)
		{
			tagDIBSECTION DS;
			int Bytes = Windows.GetObject(Bitmap, Marshal.SizeOf(typeof(tagDIBSECTION)), out DS);
			if (Bytes == 0)
				InvalidBitmap();
			else if ((Bytes >= Marshal.SizeOf(typeof(tagBITMAP)) + Marshal.SizeOf(typeof(tagBITMAPINFOHEADER)))
				&& (DS.dsBmih.biSize >= (uint)Marshal.SizeOf(typeof(tagBITMAPINFOHEADER))))
				BI = DS.dsBmih;
			else
			{
				BI = default(tagBITMAPINFOHEADER);
				BI.biSize = (uint)Marshal.SizeOf(typeof(tagBITMAPINFOHEADER));
				BI.biWidth = DS.dsBm.bmWidth;
				BI.biHeight = DS.dsBm.bmHeight;
			}
			// Colors 2 gives 1 bpp; 3..16 gives 4 bpp; 17..256 gives 8 bpp with biClrUsed set. Any
			// other value, 0 included, keeps the bitmap's depth: bits per pixel times planes.
			if (Colors == 2)
				BI.biBitCount = 1;
			else if ((Colors >= 3) && (Colors <= 16))
			{
				BI.biBitCount = 4;
				BI.biClrUsed = (uint)Colors;
			}
			else if ((Colors >= 17) && (Colors <= 256))
			{
				BI.biBitCount = 8;
				BI.biClrUsed = (uint)Colors;
			}
			else
				BI.biBitCount = (ushort)(DS.dsBm.bmBitsPixel * DS.dsBm.bmPlanes);
			BI.biPlanes = 1;
			if (BI.biClrImportant > BI.biClrUsed)
				BI.biClrImportant = BI.biClrUsed;
			if (BI.biSizeImage == 0)
				BI.biSizeImage = (uint)(BytesPerScanline(BI.biWidth, BI.biBitCount, 32) * global::System.Math.Abs(BI.biHeight));
		}

		// A new bitmap holding Handle's picture (or a blank one if Handle is 0) in the format DIB describes: a DDB
		// when DIB.dsBmih.biSize is 0, otherwise a DIB section. It is painted with Canvas's brush and colours first.
		// On return DIB describes the new bitmap.
		[return: HBITMAP]
		internal static uint CopyBitmap([HBITMAP] uint Handle, [HPALETTE] uint OldPalette, [HPALETTE] uint NewPalette, ref tagDIBSECTION DIB, TCanvas Canvas)
		{
			uint Result = 0;
			// A zero width or height yields 0 and makes no bitmap.
			if ((DIB.dsBmih.biSize != 0) && ((DIB.dsBmih.biWidth == 0) || (DIB.dsBmih.biHeight == 0)))
				return Result;
			if ((DIB.dsBmih.biSize == 0) && ((DIB.dsBm.bmWidth == 0) || (DIB.dsBm.bmHeight == 0)))
				return Result;

			// A bitmap can be selected into only one DC, and it is selected into one below.
			DeselectBitmap(Handle);

			tagDIBSECTION SrcDIB = default(tagDIBSECTION);
			SrcDIB.__Initialize__();
			// Fewer bytes than a BITMAP means Handle is not a bitmap.
			if ((Handle != 0) && (Windows.GetObject(Handle, Marshal.SizeOf(typeof(tagDIBSECTION)), out SrcDIB) < Marshal.SizeOf(typeof(tagBITMAP))))
				InvalidBitmap();

			uint ScreenDC = (uint)GDICheck((int)Windows.GetDC(0));
			uint NewImageDC = (uint)GDICheck((int)Windows.CreateCompatibleDC(ScreenDC));
			try
			{
				if (DIB.dsBmih.biSize < (uint)Marshal.SizeOf(typeof(tagBITMAPINFOHEADER)))
				{
					// Planes and bits both 1 (or 0) make a monochrome DDB. A bitmap compatible
					// with the screen DC would take the screen's depth.
					if ((DIB.dsBm.bmPlanes | DIB.dsBm.bmBitsPixel) == 1)
						Result = (uint)GDICheck((int)Windows.CreateBitmap(DIB.dsBm.bmWidth, DIB.dsBm.bmHeight, 1, 1, IntPtr.Zero));
					else
						Result = (uint)GDICheck((int)Windows.CreateCompatibleBitmap(ScreenDC, DIB.dsBm.bmWidth, DIB.dsBm.bmHeight));
				}
				else
				{
					int HeaderSize = Marshal.SizeOf(typeof(tagBITMAPINFOHEADER));
					uint[] ColorTable = new uint[256];
					DIB.dsBmih.biSize = (uint)HeaderSize;
					DIB.dsBmih.biPlanes = 1;
					if (DIB.dsBmih.biBitCount == 0)
						DIB.dsBmih.biBitCount = (ushort)(Windows.GetDeviceCaps(ScreenDC, 12) * Windows.GetDeviceCaps(ScreenDC, 14));
					DIB.dsBm.bmWidth = DIB.dsBmih.biWidth;
					DIB.dsBm.bmHeight = DIB.dsBmih.biHeight;
					if (DIB.dsBmih.biBitCount <= 8)
					{
						if ((DIB.dsBmih.biBitCount == 1) && ((Handle == 0) || (SrcDIB.dsBm.bmBits == IntPtr.Zero)))
						{
							// A mono DIB made from a DDB is black and white.
							ColorTable[0] = 0;
							ColorTable[1] = 0xFFFFFF;
						}
						else if (NewPalette != 0)
							PaletteToDIBColorTable(NewPalette, ref ColorTable);
						else if (Handle != 0)
						{
							uint OldScr = Windows.SelectObject(NewImageDC, Handle);
							// A source DIB section gives its colour table directly. For a DDB,
							// GetDIBits with no bits buffer fills only the table after the header.
							if ((SrcDIB.dsBmih.biSize > 0) && (SrcDIB.dsBm.bmBits != IntPtr.Zero))
								DIB.dsBmih.biClrUsed = Windows.GetDIBColorTable(NewImageDC, 0, 256, ColorTable);
							else
							{
								IntPtr InfoBuffer = Marshal.AllocHGlobal(HeaderSize + 256 * 4);
								try
								{
									Marshal.StructureToPtr(DIB.dsBmih, InfoBuffer, false);
									Windows.GetDIBits(NewImageDC, Handle, 0, (uint)global::System.Math.Abs(DIB.dsBmih.biHeight), null, InfoBuffer, 0);
									int[] Colors = new int[256];
									Marshal.Copy(new IntPtr(InfoBuffer.ToInt64() + HeaderSize), Colors, 0, 256);
									for (int I = 0; I < 256; I++)
										ColorTable[I] = (uint)Colors[I];
								}
								finally
								{
									Marshal.FreeHGlobal(InfoBuffer);
								}
							}
							Windows.SelectObject(NewImageDC, OldScr);
						}
					}
					else if (((DIB.dsBmih.biBitCount == 16) || (DIB.dsBmih.biBitCount == 32)) && ((DIB.dsBmih.biCompression & 3) != 0))
					{
						// The three bit-field masks stand where the colour table begins.
						FixupBitFields(ref DIB);
						Array.Copy(DIB.dsBitfields, ColorTable, 3);
					}

					IntPtr BI = Marshal.AllocHGlobal(HeaderSize + 256 * 4);
					IntPtr BitsMem;
					try
					{
						Marshal.StructureToPtr(DIB.dsBmih, BI, false);
						int[] Table = new int[256];
						for (int I = 0; I < 256; I++)
							Table[I] = (int)ColorTable[I];
						Marshal.Copy(Table, 0, new IntPtr(BI.ToInt64() + HeaderSize), 256);
						// Usage 0 is DIB_RGB_COLORS: the table holds RGB values, not palette
						// indexes.
						Result = (uint)GDICheck((int)CreateDIBSectionPtr(ScreenDC, BI, 0, out BitsMem, 0, 0));
					}
					finally
					{
						Marshal.FreeHGlobal(BI);
					}
					if (BitsMem == IntPtr.Zero)
						GDIError();

					// Fast path for same size and depth with both DIBs. DIB is re-read first so
					// bmBits and biSizeImage describe the new bits. The finally below still runs.
					if ((Handle != 0) && (SrcDIB.dsBm.bmWidth == DIB.dsBmih.biWidth) && (SrcDIB.dsBm.bmHeight == DIB.dsBmih.biHeight)
						&& (SrcDIB.dsBm.bmBits != IntPtr.Zero) && (SrcDIB.dsBmih.biBitCount == DIB.dsBmih.biBitCount))
					{
						// Same size and both DIBs: copy the bits, no blit needed.
						Windows.GetObject(Result, Marshal.SizeOf(typeof(tagDIBSECTION)), out DIB);
						unsafe
						{
							global::System.Buffer.MemoryCopy((void*)SrcDIB.dsBm.bmBits, (void*)DIB.dsBm.bmBits, DIB.dsBmih.biSizeImage, DIB.dsBmih.biSizeImage);
						}
						return Result;
					}
				}

				uint NewScr = (uint)GDICheck((int)Windows.SelectObject(NewImageDC, Result));
				try
				{
					uint Pal1 = 0;
					uint Pal2 = 0;
					if (NewPalette != 0)
					{
						Pal1 = Windows.SelectPalette(NewImageDC, NewPalette, (LongBool)0);
						Windows.RealizePalette(NewImageDC);
					}
					try
					{
						if (Canvas != null)
						{
							TRect R = new TRect(0, 0, DIB.dsBm.bmWidth, DIB.dsBm.bmHeight);
							Windows.FillRect(NewImageDC, ref R, Canvas.Brush.Handle);
							Windows.SetTextColor(NewImageDC, (uint)ColorToRGB(Canvas.Font.Color));
							Windows.SetBkColor(NewImageDC, (uint)ColorToRGB(Canvas.Brush.Color));
							// A mono DIB's table gets the font colour for 0 bits and the brush
							// colour for 1 bits.
							if ((DIB.dsBmih.biBitCount == 1) && (DIB.dsBm.bmBits != IntPtr.Zero))
								Windows.SetDIBColorTable(NewImageDC, 0, 2, (uint)ColorToRGB(Canvas.Font.Color), (uint)ColorToRGB(Canvas.Brush.Color));
						}
						else
							Windows.PatBlt(NewImageDC, 0, 0, DIB.dsBm.bmWidth, DIB.dsBm.bmHeight, 0x00FF0062);

						if (Handle != 0)
						{
							uint OldImageDC = (uint)GDICheck((int)Windows.CreateCompatibleDC(ScreenDC));
							try
							{
								uint OldScr = (uint)GDICheck((int)Windows.SelectObject(OldImageDC, Handle));
								if (OldPalette != 0)
								{
									Pal2 = Windows.SelectPalette(OldImageDC, OldPalette, (LongBool)0);
									Windows.RealizePalette(OldImageDC);
								}
								if (Canvas != null)
								{
									Windows.SetTextColor(OldImageDC, (uint)ColorToRGB(Canvas.Font.Color));
									Windows.SetBkColor(OldImageDC, (uint)ColorToRGB(Canvas.Brush.Color));
								}
								// 0x00CC0020 is SRCCOPY.
								Windows.BitBlt(NewImageDC, 0, 0, DIB.dsBm.bmWidth, DIB.dsBm.bmHeight, OldImageDC, 0, 0, 0x00CC0020);
								if (OldPalette != 0)
									Windows.SelectPalette(OldImageDC, Pal2, unchecked((LongBool)(-1)));
								GDICheck((int)Windows.SelectObject(OldImageDC, OldScr));
							}
							finally
							{
								Windows.DeleteDC(OldImageDC);
							}
						}
					}
					finally
					{
						if (NewPalette != 0)
							Windows.SelectPalette(NewImageDC, Pal1, unchecked((LongBool)(-1)));
					}
				}
				catch
				{
					// A failed copy deletes the new bitmap and zeroes Result, so the finally does
					// not read it.
					Windows.SelectObject(NewImageDC, NewScr);
					Windows.DeleteObject(Result);
					Result = 0;
					throw;
				}
				Windows.SelectObject(NewImageDC, NewScr);
			}
			finally
			{
				Windows.DeleteDC(NewImageDC);
				Windows.ReleaseDC(0, ScreenDC);
				// On success DIB is refreshed to describe the bitmap returned.
				if (Result != 0)
					Windows.GetObject(Result, Marshal.SizeOf(typeof(tagDIBSECTION)), out DIB);
			}
			return Result;
		}

		// A monochrome mask of Handle: white where the bitmap has TransparentColor (a COLORREF), black elsewhere
		// (all black when TransparentColor is clNone).
		[return: HBITMAP]
		internal static uint CopyBitmapAsMask([HBITMAP] uint Handle, [HPALETTE] uint Palette, uint TransparentColor)
		{
			uint Result = 0;
			tagDIBSECTION DIB;
			if ((Handle == 0) || (Windows.GetObject(Handle, Marshal.SizeOf(typeof(tagDIBSECTION)), out DIB) == 0))
				return Result;
			DeselectBitmap(Handle);
			uint ScreenDC = 0;
			uint MonoDC = 0;
			try
			{
				ScreenDC = (uint)GDICheck((int)Windows.GetDC(0));
				MonoDC = (uint)GDICheck((int)Windows.CreateCompatibleDC(ScreenDC));
				int Width = DIB.dsBm.bmWidth;
				int Height = DIB.dsBm.bmHeight;
				Result = Windows.CreateBitmap(Width, Height, 1, 1, IntPtr.Zero);
				if (Result != 0)
				{
					uint SaveMono = Windows.SelectObject(MonoDC, Result);
					if (TransparentColor == ColorRefNone)
						Windows.PatBlt(MonoDC, 0, 0, Width, Height, 0x00000042);
					else
					{
						uint BitmapDC = (uint)GDICheck((int)Windows.CreateCompatibleDC(ScreenDC));
						try
						{
							// A DIB is made a DDB first.
							bool Remove = DIB.dsBm.bmBits != IntPtr.Zero;
							if (Remove)
							{
								DIB.dsBmih.biSize = 0;
								Handle = CopyBitmap(Handle, Palette, Palette, ref DIB, null);
							}
							uint SaveBitmap = Windows.SelectObject(BitmapDC, Handle);
							if (Palette != 0)
							{
								Windows.SelectPalette(BitmapDC, Palette, (LongBool)0);
								Windows.RealizePalette(BitmapDC);
								Windows.SelectPalette(MonoDC, Palette, (LongBool)0);
								Windows.RealizePalette(MonoDC);
							}
							// In a colour-to-monochrome blit, pixels equal to the source DC's
							// background colour turn white and all others black. That makes the
							// mask white where TransparentColor is.
							uint BkColor = Windows.SetBkColor(BitmapDC, TransparentColor);
							Windows.BitBlt(MonoDC, 0, 0, Width, Height, BitmapDC, 0, 0, 0x00CC0020);
							Windows.SetBkColor(BitmapDC, BkColor);
							if (SaveBitmap != 0)
								Windows.SelectObject(BitmapDC, SaveBitmap);
							// Only the temporary DDB made above is deleted; the caller's bitmap is
							// kept.
							if (Remove)
								Windows.DeleteObject(Handle);
						}
						finally
						{
							Windows.DeleteDC(BitmapDC);
						}
					}
					if (SaveMono != 0)
						Windows.SelectObject(MonoDC, SaveMono);
				}
			}
			finally
			{
				if (MonoDC != 0)
					Windows.DeleteDC(MonoDC);
				if (ScreenDC != 0)
					Windows.ReleaseDC(0, ScreenDC);
			}
			return Result;
		}
	}
}
