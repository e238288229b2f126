/*
 * Wraps a native common-controls image list as a VCL component, holding its handle in FHandle and
 * creating it lazily through HandleNeeded when Handle is read or an image is added. Each add,
 * delete, replace or setting change ends in Change, which notifies the registered TChangeLink
 * clients and OnChange. Inside a BeginUpdate/EndUpdate bracket that notice is held back, and
 * EndUpdate sends it. Insert and move work by copying the list into a temporary TCustomImageList,
 * clearing this one and re-adding the images in the new order. Streaming uses one binary "Bitmap"
 * property: ReadData chooses between a native stream reader and a reader that slices a grid of
 * cells, and WriteData uses the native writer.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	[System.ComponentModel.Design.Serialization.RootDesignerSerializerAttribute("", "", false), Borland.Delphi.TUnitNameAttribute("Borland.Vcl.ImgList")]
	public partial class TCustomImageList 
		: Component, IDisposable, IComponentHooks, IPersistent
	{
		/// <summary>
		/// Set once Dispose has run, so a second Dispose call does nothing.
		/// </summary>
		internal bool Disposed_;
		internal int FAllocBy;
		/// <summary>
		/// A blank bitmap the size of one cell, rebuilt by InitBitmap. GetImageHandle and
		/// GetBitmapHandle use it in place of a missing image or mask.
		/// </summary>
		internal TBitmap FBitmap;
		/// <summary>
		/// Holds the background color only while no native handle exists. CreateImageList copies it
		/// to the native list unless it is still the sentinel 536870911.
		/// </summary>
		internal TColor FBkColor;
		internal TColor FBlendColor;
		/// <summary>
		/// Set by every Change call, even one made inside an update bracket, so EndUpdate can tell
		/// that a notice was held back.
		/// </summary>
		internal bool FChanged;
		/// <summary>
		/// TChangeLink objects notified by Change, in the order they were registered. It is null
		/// after Dispose, and RegisterChanges and UnRegisterChanges check for that.
		/// </summary>
		internal TList FClients;
		internal TDrawingStyle FDrawingStyle;
		/// <summary>
		/// Wrapper for the native handle; a Handle of 0 means no native list exists. Its
		/// ShareImages flag follows FShareImages.
		/// </summary>
		internal TImageListHandle FHandle;
		internal int FHeight;
		internal TImageType FImageType;
		internal bool FMasked;
		/// <summary>
		/// Cached monochrome work bitmap for drawing a disabled image. InitBitmap frees it so
		/// DoDraw rebuilds it at the new size.
		/// </summary>
		internal TBitmap FMonoBitmap;
		internal TNotifyEvent FOnChange;
		/// <summary>
		/// When true, FreeHandle forgets the native list without destroying it.
		/// </summary>
		internal bool FShareImages;
		internal int FWidth;
		/// <summary>
		/// Depth of nested BeginUpdate calls. Change notifies only while it is zero or less.
		/// </summary>
		internal int FUpdateCount;

		/// <summary>
		/// Always pair this with EndUpdate in a finally block, as CopyImages and InsertImage do, so
		/// the counter returns to its level.
		/// </summary>
		internal void BeginUpdate()
		{
			this.FUpdateCount++;
		}

		/// <summary>
		/// Example with two nested brackets and one Add: the inner EndUpdate drops the count to 1,
		/// clears FChanged and calls Change. That Change sets FChanged again but stays silent. The
		/// outer EndUpdate drops the count to 0 and its Change notifies the clients.
		/// </summary>
		internal void EndUpdate()
		{
			// This guard keeps an extra EndUpdate from driving the counter below zero.
			if (this.FUpdateCount > 0)
				this.FUpdateCount--;
			if (this.FChanged)
			{
				this.FChanged = false;
				this.Change();
			}
		}

		/// <summary>
		/// Rebuilds FBitmap at the current Width and Height and fills it with color 0. It also
		/// drops the cached disabled-drawing bitmap. Clients call it after any size change.
		/// </summary>
		internal void InitBitmap()
		{
			uint ScreenDC = Windows.GetDC(0);
			try
			{
				TBitmap Bitmap = this.FBitmap;
				// A bitmap made compatible with the screen DC is device-dependent, so its handle
				// can go to ImageList_Add without conversion.
				Bitmap.Handle = Windows.CreateCompatibleBitmap(ScreenDC, this.Width, this.Height);
				Bitmap.Canvas.Brush.Color = (TColor)0;
				Bitmap.Canvas.FillRect(Types.Rect(0, 0, Bitmap.Width, Bitmap.Height));
			}
			finally
			{
				// The screen DC is released in finally, so it is released even if bitmap creation
				// throws.
				Windows.ReleaseDC(0, ScreenDC);
			}
			if (this.FMonoBitmap != null)
			{
				this.FMonoBitmap.Free();
				this.FMonoBitmap = null;
			}
		}

		/// <summary>
		/// Throws only when the image is smaller than one cell in either direction. Larger images
		/// and null pass.
		/// </summary>
		internal void CheckImage(TGraphic Image)
		{
			if (Image != null)
			{
				if ((Image.Height < this.FHeight) || (Image.Width < this.FWidth))
					throw new EInvalidOperation(Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SInvalidImageSize"));
			}
		}

		/// <summary>
		/// Appends images from another native list, given by handle in Value. An Index of -1 copies
		/// every image; any other value copies only that index, and an index out of range copies
		/// nothing.
		/// </summary>
		internal void CopyImages(int Value, [DefaultParameterValue(-1)] int Index)
		{
			TRect ARect = Types.Rect(0, 0, this.Width, this.Height);
			// The bracket folds the Change from each Add into one notice when EndUpdate runs.
			this.BeginUpdate();
			try
			{
				TBitmap Image = new TBitmap();
				try
				{
					Image.Height = this.FHeight;
					Image.Width = this.FWidth;
					TBitmap Mask = new TBitmap();
					try
					{
						Mask.Monochrome = true;
						Mask.Height = this.FHeight;
						Mask.Width = this.FWidth;
						// A source list with no images gives LastIndex -1, so the loop does not
						// run.
						int LastIndex = CommCtrl.ImageList_GetImageCount(Value) - 1;
						for (int I = 0; I <= LastIndex; I++)
						{
							if ((Index == -1) || (Index == I))
							{
								TCanvas ImageCanvas = Image.Canvas;
								// Clearing with the canvas's current brush removes the previous
								// cell before the next image is drawn over it.
								ImageCanvas.FillRect(ARect);
								CommCtrl.ImageList_Draw(Value, I, ImageCanvas.Handle, 0, 0, 0);
								TCanvas MaskCanvas = Mask.Canvas;
								MaskCanvas.FillRect(ARect);
								// Draw style 16 renders the source image into the monochrome Mask
								// bitmap. Draw style 0 above renders the image itself.
								CommCtrl.ImageList_Draw(Value, I, MaskCanvas.Handle, 0, 0, 16);
								// Add passes both bitmaps to the native list, so the same Image
								// and Mask objects are reused on the next pass.
								this.Add(Image, Mask);
							}
						}
					}
					finally
					{
						Mask.Free();
					}
				}
				finally
				{
					Image.Free();
				}
			}
			finally
			{
				this.EndUpdate();
			}
		}

		internal void CreateImageList()
		{
			// Creates the list with the current cell size. The flags are 254 ORed with the
			// ImageMaskTable entry chosen by Masked. AllocBy is used as both the initial size and
			// the growth step.
			this.FHandle.Handle = CommCtrl.ImageList_Create(this.Width, this.Height, (uint)(254 | ImageMaskTable.Mask[this.Masked ? 1 : 0]), this.AllocBy, this.AllocBy);
			if (!this.HandleAllocated())
				throw new EInvalidOperation(Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SInvalidImageList"));
			// The cached background color is reapplied through the BkColor setter. The handle now
			// exists, so the setter sends it to the native list.
			if (this.FBkColor != (TColor)536870911)
				this.BkColor = this.FBkColor;
		}

		/// <summary>
		/// Compares two lists by serializing both with WriteData and comparing the bytes.
		/// HasBitmapData uses the result to decide whether to stream the images.
		/// </summary>
		internal bool Equal(TCustomImageList IL)
		{
			bool result;
			// A null argument or different counts give false without any serializing. Two empty
			// lists count as equal.
			if ((IL == null) || (this.Count != IL.Count))
				result = false;
			else if ((this.Count == 0) && (IL.Count == 0))
				result = true;
			else
			{
				TMemoryStream MyImage = new TMemoryStream();
				try
				{
					this.WriteData(MyImage);
					TMemoryStream OtherImage = new TMemoryStream();
					try
					{
						IL.WriteData(OtherImage);
						// The comparison is byte by byte, so any difference in the written stream
						// makes the lists unequal.
						result = StreamEqual(MyImage, OtherImage);
					}
					finally
					{
						OtherImage.Free();
					}
				}
				finally
				{
					MyImage.Free();
				}
			}
			return result;
		}

		/// <summary>
		/// Releases the native list and zeroes the handle, then signals Change. Clients see the
		/// list become empty.
		/// </summary>
		internal void FreeHandle()
		{
			// A shared handle is only forgotten here, not destroyed.
			if (this.HandleAllocated() && !this.ShareImages)
				CommCtrl.ImageList_Destroy(this.Handle);
			this.FHandle.Handle = 0;
			this.Change();
		}

		/// <summary>
		/// Returns 0 when no handle exists. Reading Count never creates the native list.
		/// </summary>
		internal int GetCount()
		{
			if (this.HandleAllocated())
				return CommCtrl.ImageList_GetImageCount(this.Handle);
			else
				return 0;
		}

		/// <summary>
		/// Returns Bitmap when it is not 0 and FBitmap's handle otherwise. AddMasked uses it when
		/// the mask source yields no mask handle.
		/// </summary>
		[return: HBITMAP]
		internal uint GetBitmapHandle([HBITMAP] uint Bitmap)
		{
			if (Bitmap != 0)
				return Bitmap;
			else
				return this.FBitmap.Handle;
		}

		/// <summary>
		/// Reads the color from the native list when one exists and from FBkColor otherwise. A
		/// color set before creation is therefore visible in both states.
		/// </summary>
		internal TColor GetBkColor()
		{
			if (this.HandleAllocated())
				return ImgList.GetColor(CommCtrl.ImageList_GetBkColor(this.Handle));
			else
				return this.FBkColor;
		}

		/// <summary>
		/// Backs the Handle getter. Reading Handle creates the native list if it is missing.
		/// </summary>
		internal int GetHandle()
		{
			this.HandleNeeded();
			return this.FHandle.Handle;
		}

		/// <summary>
		/// Gives a device-dependent bitmap handle to pass to native list calls. CheckImage runs
		/// first, so an undersized image throws here.
		/// </summary>
		[return: HBITMAP]
		internal uint GetImageHandle(TBitmap Image, TBitmap ImageDDB)
		{
			this.CheckImage(Image);
			uint result;
			if (Image != null)
			{
				// A bitmap that is already device-dependent is passed through unchanged.
				if (Image.HandleType == TBitmapHandleType.bmDDB)
					result = Image.Handle;
				else
				{
					// The copy lives in ImageDDB, which the caller owns, so the returned handle is
					// valid only until the caller frees ImageDDB. Add and Replace free it after
					// the native call.
					ImageDDB.Assign(Image);
					ImageDDB.HandleType = TBitmapHandleType.bmDDB;
					result = ImageDDB.Handle;
				}
			}
			else
				result = this.FBitmap.Handle;
			return result;
		}

		/// <summary>
		/// Example: with images A, B and C and Index 1, the list is rebuilt as A, new, B, C. An
		/// Index equal to Count appends, and a larger Index throws.
		/// </summary>
		internal void InsertImage(int Index, TBitmap Image, TBitmap Mask, TColor MaskColor)
		{
			this.BeginUpdate();
			try
			{
				TBitmap TempImage = new TBitmap();
				try
				{
					TempImage.Height = this.FHeight;
					TempImage.Width = this.FWidth;
					TBitmap TempMask = new TBitmap();
					try
					{
						TempMask.Monochrome = true;
						TempMask.Height = this.FHeight;
						TempMask.Width = this.FWidth;
						// The 5 by 5 size is replaced at once, because Assign takes its dimensions
						// from this list's handle.
						TCustomImageList TempList = new TCustomImageList(5, 5, default(ImageListFlag));
						try
						{
							TempList.Assign(this);
							// The list is cleared after the copy, so the re-adds below start from
							// an empty list.
							this.Clear();
							if (Index > TempList.Count)
								throw new EInvalidOperation(Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SImageIndexError"));
							// Re-adds the images before the insertion point from the copy.
							for (int I = 0; I <= Index - 1; I++)
							{
								TempList.GetImages(I, TempImage, TempMask);
								this.Add(TempImage, TempMask);
							}
							// A MaskColor of -1 means an explicit Mask was given; any other color
							// builds the mask from that color through AddMasked.
							if (MaskColor != (TColor)(-1))
								this.AddMasked(Image, MaskColor);
							else
								this.Add(Image, Mask);
							int LastIndex = TempList.Count - 1;
							// Re-adds the images from Index onward, which moves each of them up by
							// one position.
							for (int I = Index; I <= LastIndex; I++)
							{
								TempList.GetImages(I, TempImage, TempMask);
								this.Add(TempImage, TempMask);
							}
						}
						finally
						{
							TempList.Free();
						}
					}
					finally
					{
						TempMask.Free();
					}
				}
				finally
				{
					TempImage.Free();
				}
			}
			finally
			{
				this.EndUpdate();
			}
		}

		/// <summary>
		/// Loads images from a module resource or a file into a temporary native list, then appends
		/// them to this list. It returns true only if the native load gave a handle.
		/// </summary>
		internal bool InternalGetInstRes(int Instance, TResType ResType, string Name, uint ResID, int Width, TLoadResources LoadFlags, TColor MaskColor)
		{
			// Each TLoadResources flag adds a fixed bit to the load flags; lrDefaultColor adds 0.
			int Flags = 0;
			if ((LoadFlags & TLoadResources.lrDefaultColor) != 0)
				Flags |= 0;
			if ((LoadFlags & TLoadResources.lrDefaultSize) != 0)
				Flags |= 64;
			if ((LoadFlags & TLoadResources.lrFromFile) != 0)
				Flags |= 16;
			if ((LoadFlags & TLoadResources.lrMap3DColors) != 0)
				Flags |= 4096;
			if ((LoadFlags & TLoadResources.lrTransparent) != 0)
				Flags |= 32;
			if ((LoadFlags & TLoadResources.lrMonoChrome) != 0)
				Flags |= 1;
			int NewHandle;
			// A non-empty Name selects loading by name. Otherwise the numeric ResID is used, as
			// the ResID overload of GetInstRes passes an empty name.
			if (Borland.Delphi.Units.System.CompareStrings(Name, "") != 0)
				NewHandle = CommCtrl.ImageList_LoadImage(Instance, Name, Width, this.AllocBy, (uint)(int)MaskColor, (uint)ResourceMap.ResMap[(int)ResType], (uint)Flags);
			else
				NewHandle = CommCtrl.ImageList_LoadImage(Instance, ResID, Width, this.AllocBy, (uint)(int)MaskColor, (uint)ResourceMap.ResMap[(int)ResType], (uint)Flags);
			if (NewHandle != 0)
			{
				// The loaded images are appended after any existing ones, and the temporary list
				// is destroyed once it is copied.
				this.CopyImages(NewHandle, -1);
				CommCtrl.ImageList_Destroy(NewHandle);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Writes the color to the native list when one exists and caches it in FBkColor otherwise.
		/// Change fires even if the color did not change.
		/// </summary>
		internal void SetBkColor(TColor Value)
		{
			if (this.HandleAllocated())
				CommCtrl.ImageList_SetBkColor(this.FHandle.Handle, ImgList.GetRGBColor(Value));
			else
				this.FBkColor = Value;
			this.Change();
		}

		internal void SetDrawingStyle(TDrawingStyle Value)
		{
			if (Value != this.DrawingStyle)
			{
				this.FDrawingStyle = Value;
				this.Change();
			}
		}

		/// <summary>
		/// Adopts an outside native list. The current one is freed first, and it is destroyed only
		/// if ShareImages is false. Passing 0 leaves the component with no handle.
		/// </summary>
		internal void SetHandle(int Value)
		{
			this.FreeHandle();
			if (Value != 0)
			{
				// The cell size comes from the new handle before it is stored, and InitBitmap
				// resizes FBitmap to match.
				this.SetNewDimensions(Value);
				this.FHandle.Handle = Value;
				this.Change();
			}
		}

		/// <summary>
		/// Changing the height removes every image, because existing cells cannot be rescaled.
		/// Setting the same value does nothing.
		/// </summary>
		internal void SetHeight(int Value)
		{
			if (Value != this.Height)
			{
				this.FHeight = Value;
				if (this.HandleAllocated())
					CommCtrl.ImageList_SetIconSize(this.FHandle.Handle, this.Width, this.Height);
				// The list is cleared before InitBitmap, so FBitmap and the cleared native list
				// share the new size.
				this.Clear();
				this.InitBitmap();
				this.Change();
			}
		}

		/// <summary>
		/// Takes Width and Height from the native list given by Value and rebuilds FBitmap. It does
		/// not resize this component's own native list; callers do that with ImageList_SetIconSize.
		/// </summary>
		internal void SetNewDimensions(int Value)
		{
			int AWidth;
			int AHeight;
			CommCtrl.ImageList_GetIconSize(Value, out AWidth, out AHeight);
			this.FWidth = AWidth;
			this.FHeight = AHeight;
			this.InitBitmap();
		}

		/// <summary>
		/// Copies the flag to FHandle as well, so the wrapper and FreeHandle agree on whether the
		/// list is shared.
		/// </summary>
		internal void SetShareImages(bool Value)
		{
			if (Value != this.FShareImages)
			{
				this.FShareImages = Value;
				this.FHandle.ShareImages = Value;
			}
		}

		internal void SetWidth(int Value)
		{
			if (Value != this.Width)
			{
				this.FWidth = Value;
				if (this.HandleAllocated())
					CommCtrl.ImageList_SetIconSize(this.FHandle.Handle, this.Width, this.Height);
				this.Clear();
				this.InitBitmap();
				this.Change();
			}
		}

		/// <summary>
		/// Reads the older stream layout: a 4-byte bitmap size, a 4-byte image count, a strip
		/// bitmap holding every image, then a mask bitmap of the same layout.
		/// </summary>
		internal void ReadD2Stream(TStream Stream)
		{
			int BitmapSize = 0;
			Stream.ReadBuffer(ref BitmapSize, 4);
			int ImageCount = 0;
			Stream.ReadBuffer(ref ImageCount, 4);
			TBitmap FullImage = new TBitmap();
			try
			{
				int StartPos = (int)Stream.Position;
				FullImage.LoadFromStream(Stream);
				// Moves to the mask by the stored size, whatever number of bytes LoadFromStream
				// consumed for the image.
				Stream.Position = StartPos + BitmapSize;
				TBitmap FullMask = new TBitmap();
				try
				{
					FullMask.LoadFromStream(Stream);
					TBitmap Image = new TBitmap();
					Image.Width = this.Width;
					Image.Height = this.Height;
					TBitmap Mask = new TBitmap();
					Mask.Monochrome = true;
					Mask.Width = this.Width;
					Mask.Height = this.Height;
					TRect DestRect = Types.Rect(0, 0, this.Width, this.Height);
					this.BeginUpdate();
					try
					{
						// Example: a 64 by 32 strip with 16 by 16 cells gives LastRow 1 and
						// LastColumn 3. An ImageCount of 6 reads four cells from row 0 and two
						// from row 1, in row-major order.
						int LastRow = FullImage.Height / this.Height - 1;
						for (int Row = 0; Row <= LastRow; Row++)
						{
							// Reading stops once ImageCount images have been added, so any cells
							// past the count are ignored.
							if (ImageCount == 0)
								break;
							int LastColumn = FullImage.Width / this.Width - 1;
							for (int Column = 0; Column <= LastColumn; Column++)
							{
								if (ImageCount == 0)
									break;
								Image.Canvas.CopyRect(DestRect, FullImage.Canvas, TRect.Bounds(Column * this.Width, Row * this.Height, this.Width, this.Height));
								Mask.Canvas.CopyRect(DestRect, FullMask.Canvas, TRect.Bounds(Column * this.Width, Row * this.Height, this.Width, this.Height));
								this.Add(Image, Mask);
								ImageCount--;
							}
						}
					}
					finally
					{
						// Image and Mask are freed in the same finally that ends the update
						// bracket.
						Image.Free();
						Mask.Free();
						this.EndUpdate();
					}
				}
				finally
				{
					FullMask.Free();
				}
			}
			finally
			{
				FullImage.Free();
			}
		}

		/// <summary>
		/// Reads the native image list stream format through a stream adapter. If the first read
		/// fails, it patches one header byte and tries again.
		/// </summary>
		internal void ReadD3Stream(TStream Stream)
		{
			// soReference leaves ownership of Stream with the caller, so freeing the adapter does
			// not free Stream.
			TStreamAdapter Adapter = new TStreamAdapter(Stream, TStreamOwnership.soReference);
			try
			{
				// Assigning Handle goes through SetHandle, which frees the current list and takes
				// its cell size from the new one.
				this.Handle = CommCtrl.ImageList_Read(Adapter);
			}
			finally
			{
				Adapter.Free();
			}
			// Reached only when the native read returned no list.
			if (!this.HandleAllocated())
			{
				bool Patched = false;
				byte Flags = 0;
				byte ExtraFlags = 0;
				TMemoryStream Data = new TMemoryStream();
				try
				{
					// Copies the whole stream from position 0 into memory, so the header can be
					// patched without writing to Stream.
					Stream.Position = 0;
					Data.LoadFromStream(Stream);
					Data.Position = 18;
					// If the byte at offset 18 equals 1, the byte at offset 56 is ORed into it and
					// written back. The second read runs only if that write succeeded.
					if ((Data.Read(ref Flags, 1) == 1) && (Flags == 1))
					{
						Data.Position = 56;
						if (Data.Read(ref ExtraFlags, 1) == 1)
						{
							Flags = (byte)(Flags | ExtraFlags);
							Data.Position = 18;
							Patched = Data.Write((int)Flags, 1) == 1;
						}
					}
					if (Patched)
					{
						Data.Position = 0;
						Adapter = new TStreamAdapter(Data, TStreamOwnership.soReference);
						try
						{
							this.Handle = CommCtrl.ImageList_Read(Adapter);
						}
						finally
						{
							Adapter.Free();
						}
					}
				}
				finally
				{
					Data.Free();
				}
				// EReadError is raised only after both the plain read and the patched read have
				// failed.
				if (!this.HandleAllocated())
					throw new EReadError(Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SImageReadFail"));
			}
		}

		/// <summary>
		/// Copies this list's settings, cell size, background color and images into Dest when Dest
		/// is an image list. Any other destination goes to the standard persistence helper.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			if ((Dest is TCustomImageList))
			{
				TCustomImageList temp0 = (Dest as TCustomImageList);
				temp0.Masked = this.Masked;
				temp0.ImageType = this.ImageType;
				temp0.DrawingStyle = this.DrawingStyle;
				temp0.ShareImages = this.ShareImages;
				temp0.BlendColor = this.BlendColor;
				temp0.Clear();
				// Reading this.Handle creates this list's native handle if it was missing, so the
				// size can always be read.
				temp0.SetNewDimensions(this.Handle);
				if (!temp0.HandleAllocated())
					temp0.HandleNeeded();
				else
					CommCtrl.ImageList_SetIconSize(temp0.Handle, temp0.Width, temp0.Height);
				// The background color is read from this list's native handle, not from FBkColor.
				temp0.BkColor /* set BkColor to ImgList.GetColor(CommCtrl.ImageList_GetBkColor(this.Handle)) */ = ImgList.GetColor(CommCtrl.ImageList_GetBkColor(this.Handle));
				temp0.AddImages(this);
			}
			else
				TPersistentHelper.AssignTo(this, Dest);
		}

		void IPersistent.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		/// <summary>
		/// FChanged is set before the update check, so a change made inside a bracket is replayed
		/// by EndUpdate.
		/// </summary>
		protected internal virtual void Change()
		{
			this.FChanged = true;
			if (this.FUpdateCount <= 0)
			{
				if (this.FClients != null)
				{
					int temp1 = 0;
					int temp2 = this.FClients.Count - 1;
					int temp3 = temp1;
					if (temp2 >= temp3)
					{
						// Calls each client's Change by index, from the first registered to the
						// last, then raises OnChange.
						temp2++;
						do
						{
							((TChangeLink) (this.FClients[temp3])).Change();
							temp3++;
						}
						while (temp3 != temp2);
					}
				}
				if (this.FOnChange != null)
					this.FOnChange(this);
			}
		}

		/// <summary>
		/// Registers the single binary "Bitmap" property. ReadData and WriteData do the work, and
		/// HasBitmapData decides whether anything is written.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			PropertyFilerHolder vars = new PropertyFilerHolder();
			vars.Filer = Filer;
			TComponentHelper.DefineProperties(this, vars.Filer);
			// The filer is wrapped in a PropertyFilerHolder and passed by reference to
			// HasBitmapData.
			vars.Filer.DefineBinaryProperty("Bitmap", new TStreamProc(ReadData), new TStreamProc(WriteData), HasBitmapData(this, ref vars));
		}

		void IPersistent.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		/// <summary>
		/// Does nothing without a native handle. An enabled image is drawn directly with the
		/// background and blend colors. A disabled image is rendered into a monochrome bitmap and
		/// blitted twice.
		/// </summary>
		protected internal virtual void DoDraw(int Index, TCanvas Canvas, int X, int Y, uint Style, [DefaultParameterValue(true)] bool Enabled)
		{
			if (this.HandleAllocated())
			{
				if (Enabled)
				{
					CommCtrl.ImageList_DrawEx(this.Handle, Index, Canvas.Handle, X, Y, 0, 0, ImgList.GetRGBColor(this.BkColor), ImgList.GetRGBColor(this.BlendColor), Style);
					return;
				}
				// The monochrome bitmap is created on first use and kept. InitBitmap frees it when
				// the size changes.
				if (this.FMonoBitmap == null)
				{
					this.FMonoBitmap = new TBitmap();
					this.FMonoBitmap.Monochrome = true;
					this.FMonoBitmap.Width = this.Width;
					this.FMonoBitmap.Height = this.Height;
				}
				// The bitmap is filled with 16777215 before the image is drawn into it, so each
				// call starts from a cleared cell.
				this.FMonoBitmap.Canvas.Brush.Color = (TColor)16777215;
				this.FMonoBitmap.Canvas.FillRect(Types.Rect(0, 0, this.Width, this.Height));
				CommCtrl.ImageList_DrawEx(this.Handle, Index, this.FMonoBitmap.Canvas.Handle, 0, 0, 0, 0, uint.MaxValue, 0, 0);
				// Two blits follow, each with its own brush color. The first is offset one pixel
				// right and down, and the second is at X, Y, so the second layer sits over the
				// first.
				TRect XDest = Types.Rect(X, Y, X + this.Width, Y + this.Height);
				uint data = this.FMonoBitmap.Canvas.Handle;
				Canvas.Brush.Color = (TColor)(-16777196);
				uint DC = Canvas.Handle;
				Windows.SetTextColor(DC, 16777215);
				Windows.SetBkColor(DC, 0);
				Windows.BitBlt(DC, X + 1, Y + 1, this.Width, this.Height, data, 0, 0, 14812998);
				Canvas.Brush.Color = (TColor)(-16777200);
				DC = Canvas.Handle;
				Windows.SetTextColor(DC, 16777215);
				Windows.SetBkColor(DC, 0);
				Windows.BitBlt(DC, X, Y, this.Width, this.Height, data, 0, 0, 14812998);
			}
		}

		/// <summary>
		/// Draws the image and its mask into caller-supplied bitmaps, with draw style 0 and 16.
		/// Each canvas is first filled with 16777215. The caller sets the bitmaps' size beforehand.
		/// </summary>
		protected internal void GetImages(int Index, TBitmap Image, TBitmap Mask)
		{
			TRect R = Types.Rect(0, 0, this.Width, this.Height);
			TCanvas temp0 = Image.Canvas;
			temp0.Brush.Color /* set Brush.Color to new TColor(16777215) */ = (TColor)16777215;
			temp0.FillRect(R);
			CommCtrl.ImageList_Draw(this.Handle, Index, temp0.Handle, 0, 0, 0);
			TCanvas temp1 = Mask.Canvas;
			temp1.Brush.Color /* set Brush.Color to new TColor(16777215) */ = (TColor)16777215;
			temp1.FillRect(R);
			CommCtrl.ImageList_Draw(this.Handle, Index, temp1.Handle, 0, 0, 16);
		}

		/// <summary>
		/// Creates the native list only when the handle is 0, so repeated calls are cheap.
		/// </summary>
		protected internal void HandleNeeded()
		{
			if (this.FHandle.Handle == 0)
				this.CreateImageList();
		}

		/// <summary>
		/// Shared by both constructors, which set FWidth and FHeight first. Height must lie in 1 to
		/// 32768 and Width must be at least 1, or EInvalidOperation is thrown.
		/// </summary>
		protected internal virtual void Initialize()
		{
			this.FClients = new TList();
			if (((this.Height < 1) || (this.Height > 32768)) || (this.Width < 1))
				throw new EInvalidOperation(Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SInvalidImageSize"));
			this.AllocBy = 4;
			this.Masked = true;
			this.DrawingStyle = TDrawingStyle.dsNormal;
			this.ImageType = TImageType.itImage;
			// The sentinel is written straight to the fields. No handle exists yet, so nothing
			// needs to reach the native list.
			this.FBkColor = (TColor)536870911;
			this.FBlendColor = (TColor)536870911;
			this.FBitmap = new TBitmap();
			// FBitmap must exist before InitBitmap, which assigns its handle.
			this.InitBitmap();
		}

		/// <summary>
		/// Drops the current native list, looks at the first two 4-byte values and rewinds, then
		/// hands the stream to the matching reader.
		/// </summary>
		protected internal virtual void ReadData(TStream Stream)
		{
			this.FreeHandle();
			int Start = (int)Stream.Position;
			int Version = 0;
			Stream.Read(ref Version, 4);
			int Header = 0;
			Stream.Read(ref Header, 4);
			byte Byte1 = (byte) (Version & 0xFF);
			byte Byte2 = (byte) ((Version & 0xFF00) >> 8);
			Stream.Position = Start;
			// The native format is chosen when the two values differ and the first two bytes are
			// 73 and 76. Any other header goes to the older layout.
			if (((Version != Header) && (Byte1 == 73)) && (Byte2 == 76))
				this.ReadD3Stream(Stream);
			else
				this.ReadD2Stream(Stream);
		}

		/// <summary>
		/// Writes the native image list stream through an adapter. WriteEx or Write is chosen from
		/// the comctl32.dll file version.
		/// </summary>
		protected internal virtual void WriteData(TStream Stream)
		{
			// The version is read once and kept in ImgList's static fields, so later writes skip
			// the file lookup.
			if (ImgList.CachedComCtrlVer == 0)
			{
				ImgList.CachedComCtrlVer = SysUtils.GetFileVersion("comctl32.dll");
				ImgList.UseImageListWriteEx = ImgList.CachedComCtrlVer >= 393216;
			}
			TStreamAdapter Adapter = new TStreamAdapter(Stream, TStreamOwnership.soReference);
			try
			{
				if (ImgList.UseImageListWriteEx)
				{
					// A nonzero result from WriteEx is treated as failure, while for Write a zero
					// result is. The two checks therefore test opposite values.
					if (CommCtrl.ImageList_WriteEx(this.Handle, 1, Adapter) != 0)
						throw new EWriteError(Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SImageWriteFail"));
				}
				else
				{
					if (CommCtrl.ImageList_Write(this.Handle, Adapter) == 0)
						throw new EWriteError(Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SImageWriteFail"));
				}
			}
			finally
			{
				Adapter.Free();
			}
		}

		/// <summary>
		/// The default cell size is 16 by 16. It is set before Initialize, which checks it.
		/// </summary>
		public TCustomImageList(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			this.FHandle = new TImageListHandle();
			this.FWidth = 16;
			this.FHeight = 16;
			this.Initialize();
		}

		[Borland.Delphi.TIdentifierAttribute("CreateSize")]
		public TCustomImageList(int AWidth, int AHeight, [In, DefaultParameterValue(default(ImageListFlag))] ImageListFlag Flag)
		{
			TComponentHelper.Create(this, null);
			this.FHandle = new TImageListHandle();
			this.FWidth = AWidth;
			this.FHeight = AHeight;
			this.Initialize();
		}

		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				// Each client is unregistered from the end of the list, which also clears its
				// Sender.
				while (this.FClients.Count > 0)
					this.UnRegisterChanges(this.FClients.Last() as TChangeLink);
				this.FBitmap.Free();
				this.FreeHandle();
				// The wrapper's finalizer is suppressed once FreeHandle has zeroed the handle.
				GC.SuppressFinalize(this.FHandle);
				this.FClients.Free();
				this.FClients = null;
				if (this.FMonoBitmap != null)
					this.FMonoBitmap.Free();
				base.Dispose();
				this.Disposed_ = true;
			}
		}

		/// <summary>
		/// Copies another image list's settings, cell size, background color, blend color and
		/// images into this one. A null Source releases the native list.
		/// </summary>
		public virtual void Assign(MarshalByRefObject Source)
		{
			if (Source == null)
			{
				this.FreeHandle();
				return;
			}
			if ((Source is TCustomImageList))
			{
				// Existing images are removed first, so the source's images replace them rather
				// than follow them.
				this.Clear();
				
				TCustomImageList temp0 = (Source as TCustomImageList);
				this.Masked /* set Masked to temp0.Masked */ = temp0.Masked;
				this.ImageType /* set ImageType to temp0.ImageType */ = temp0.ImageType;
				this.DrawingStyle /* set DrawingStyle to temp0.DrawingStyle */ = temp0.DrawingStyle;
				this.ShareImages /* set ShareImages to temp0.ShareImages */ = temp0.ShareImages;
				// Reading temp0.Handle creates the source's native list if it had none.
				this.SetNewDimensions(temp0.Handle);
				if (!this.HandleAllocated())
					this.HandleNeeded();
				else
					CommCtrl.ImageList_SetIconSize(this.Handle, this.Width, this.Height);
				this.BkColor /* set BkColor to ImgList.GetColor(CommCtrl.ImageList_GetBkColor(temp0.Handle)) */ = ImgList.GetColor(CommCtrl.ImageList_GetBkColor(temp0.Handle));
				this.BlendColor /* set BlendColor to temp0.BlendColor */ = temp0.BlendColor;
				this.AddImages(temp0);
			}
			else
			{
				TPersistentHelper.Assign(this, Source);
			}
		}

		/// <summary>
		/// Returns the index that the native list assigned to the new image. A null Image or Mask
		/// is replaced by the blank FBitmap.
		/// </summary>
		public int Add(TBitmap Image, TBitmap Mask)
		{
			int result;
			TBitmap ImageDDB = new TBitmap();
			try
			{
				TBitmap MaskDDB = new TBitmap();
				try
				{
					// The native list must exist before GetImageHandle handles are passed to it.
					this.HandleNeeded();
					result = CommCtrl.ImageList_Add(this.FHandle.Handle, this.GetImageHandle(Image, ImageDDB), this.GetImageHandle(Mask, MaskDDB));
				}
				finally
				{
					MaskDDB.Free();
				}
			}
			finally
			{
				ImageDDB.Free();
			}
			this.Change();
			return result;
		}

		/// <summary>
		/// A null icon adds a blank cell through Add. Otherwise the icon is size-checked and added
		/// as an icon.
		/// </summary>
		public int AddIcon(TIcon Image)
		{
			int result;
			if (Image == null)
				result = this.Add(null, null);
			else
			{
				this.CheckImage(Image);
				result = CommCtrl.ImageList_AddIcon(this.Handle, Image.Handle);
			}
			this.Change();
			return result;
		}

		/// <summary>
		/// Returns the index the first copied image will have, which is the old Count. Example:
		/// with 3 images, the new image lands at 3. A null Value returns -1 and adds nothing.
		/// </summary>
		public int AddImage(TCustomImageList Value, int Index)
		{
			if (Value != null)
			{
				int result = this.Count;
				this.CopyImages(Value.Handle, Index);
				return result;
			}
			return -1;
		}

		public void AddImages(TCustomImageList Value)
		{
			if (Value != null)
				this.CopyImages(Value.Handle, -1);
		}

		/// <summary>
		/// Builds the mask from the pixels of MaskColor when the list is masked and MaskColor is
		/// not -1. Otherwise it adds the image with mask handle 0.
		/// </summary>
		public int AddMasked(TBitmap Image, TColor MaskColor)
		{
			int result;
			TBitmap ImageDDB = new TBitmap();
			try
			{
				if (this.Masked && (MaskColor != (TColor)(-1)))
				{
					TBitmap MaskSource = new TBitmap();
					try
					{
						MaskSource.Assign(Image);
						MaskSource.set_TransparentColor(MaskColor);
						this.HandleNeeded();
						// If MaskSource yields a mask handle of 0, GetBitmapHandle uses FBitmap
						// instead.
						result = CommCtrl.ImageList_Add(this.FHandle.Handle, this.GetImageHandle(Image, ImageDDB), this.GetBitmapHandle(MaskSource.MaskHandle));
					}
					finally
					{
						MaskSource.Free();
					}
				}
				else
					result = CommCtrl.ImageList_Add(this.Handle, this.GetImageHandle(Image, ImageDDB), 0);
			}
			finally
			{
				ImageDDB.Free();
			}
			this.Change();
			return result;
		}

		public void Clear()
		{
			this.Delete(-1);
		}

		/// <summary>
		/// Delete(-1) passes -1 to ImageList_Remove, which removes every image. Clear relies on
		/// this. An index at or past Count throws; -1 never does, even on an empty list.
		/// </summary>
		public void Delete(int Index)
		{
			if (Index >= this.Count)
				throw new EInvalidOperation(Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SImageIndexError"));
			if (this.HandleAllocated())
				CommCtrl.ImageList_Remove(this.Handle, Index);
			this.Change();
		}

		/// <summary>
		/// Uses the list's own DrawingStyle and ImageType.
		/// </summary>
		public void Draw(TCanvas Canvas, int X, int Y, int Index, [DefaultParameterValue(true)] bool Enabled)
		{
			this.Draw(Canvas, X, Y, Index, this.DrawingStyle, this.ImageType, Enabled);
		}

		public void Draw(TCanvas Canvas, int X, int Y, int Index, TDrawingStyle ADrawingStyle, TImageType AImageType, [DefaultParameterValue(true)] bool Enabled)
		{
			if (this.HandleAllocated())
				this.DoDraw(Index, Canvas, X, Y, (uint)(ImgList.DrawingStyles[(int)ADrawingStyle] | ImgList.Images[(int)AImageType]), Enabled);
		}

		/// <summary>
		/// Always draws with dsNormal and itImage, whatever the list's own settings are.
		/// </summary>
		public void DrawOverlay(TCanvas Canvas, int X, int Y, int ImageIndex, TOverlay Overlay, [DefaultParameterValue(true)] bool Enabled)
		{
			this.DrawOverlay(Canvas, X, Y, ImageIndex, Overlay, TDrawingStyle.dsNormal, TImageType.itImage, Enabled);
		}

		public void DrawOverlay(TCanvas Canvas, int X, int Y, int ImageIndex, TOverlay Overlay, TDrawingStyle ADrawingStyle, TImageType AImageType, [DefaultParameterValue(true)] bool Enabled)
		{
			if (this.HandleAllocated())
			{
				// TOverlay values are zero-based and the native overlay index is one-based, hence
				// the +1.
				int OverlayMask = CommCtrl.IndexToOverlayMask((byte)Overlay + 1);
				// & binds tighter than |, so only OverlayMask is ANDed with 3840 before being ORed
				// into the style.
				this.DoDraw(ImageIndex, Canvas, X, Y, (uint)(ImgList.DrawingStyles[(int)ADrawingStyle] | ImgList.Images[(int)AImageType] | 3840 & OverlayMask), Enabled);
			}
		}

		/// <summary>
		/// Loads from a file at the list's current Width.
		/// </summary>
		public bool FileLoad(TResType ResType, [In] string Name, TColor MaskColor)
		{
			return this.GetResource(ResType, Name, this.Width, TLoadResources.lrFromFile, MaskColor);
		}

		/// <summary>
		/// Returns false for a null bitmap, a missing handle or an index out of range. Otherwise it
		/// sizes Image to one cell and draws into it with the list's current drawing style.
		/// </summary>
		public bool GetBitmap(int Index, TBitmap Image)
		{
			bool result = !((Image == null) || !this.HandleAllocated() || (Index <= -1) || (Index >= this.Count));
			if (result)
			{
				Image.Height = this.FHeight;
				Image.Width = this.FWidth;
				this.Draw(Image.Canvas, 0, 0, Index, true);
			}
			return result;
		}

		/// <summary>
		/// The base class always returns an empty point; subclasses can override it.
		/// </summary>
		public virtual TPoint GetHotSpot()
		{
			return TPoint.Empty();
		}

		public void GetIcon(int Index, TIcon Image)
		{
			this.GetIcon(Index, Image, this.DrawingStyle, this.ImageType);
		}

		/// <summary>
		/// Does nothing for a null icon or a list with no handle. Otherwise it replaces Image's
		/// handle with a new icon built from the given image.
		/// </summary>
		public void GetIcon(int Index, TIcon Image, TDrawingStyle ADrawingStyle, TImageType AImageType)
		{
			if ((Image != null) && this.HandleAllocated())
				Image.Handle = CommCtrl.ImageList_GetIcon(this.Handle, Index, (uint)(ImgList.DrawingStyles[(int)ADrawingStyle] | ImgList.Images[(int)AImageType]));
		}

		/// <summary>
		/// Reads the image bitmap of image 0 and deletes the mask handle from the same info.
		/// Returns 0 when the list is empty or the info call fails.
		/// </summary>
		[return: HBITMAP]
		public uint GetImageBitmap()
		{
			uint result;
			_IMAGEINFO Info;
			if ((this.Count > 0) && (CommCtrl.ImageList_GetImageInfo(this.Handle, 0, out Info) != 0))
			{
				result = Info.hbmImage;
				Windows.DeleteObject(Info.hbmMask);
			}
			else
				result = 0;
			return result;
		}

		/// <summary>
		/// Returns the mask bitmap of image 0, deleting the image handle from the same info.
		/// Returns 0 when the list is empty or the info call fails.
		/// </summary>
		[return: HBITMAP]
		public uint GetMaskBitmap()
		{
			uint result;
			_IMAGEINFO Info;
			if ((this.Count > 0) && (CommCtrl.ImageList_GetImageInfo(this.Handle, 0, out Info) != 0))
			{
				result = Info.hbmMask;
				Windows.DeleteObject(Info.hbmImage);
			}
			else
				result = 0;
			return result;
		}

		/// <summary>
		/// Loads from the main instance.
		/// </summary>
		public bool GetResource(TResType ResType, [In] string Name, int Width, TLoadResources LoadFlags, TColor MaskColor)
		{
			return this.GetInstRes(WinUtils.MainInstance(), ResType, Name, Width, LoadFlags, MaskColor);
		}

		public bool GetInstRes(int Instance, TResType ResType, [In] string Name, int Width, TLoadResources LoadFlags, TColor MaskColor)
		{
			return this.InternalGetInstRes(Instance, ResType, Name, 0, Width, LoadFlags, MaskColor);
		}

		public bool GetInstRes(int Instance, TResType ResType, uint ResID, int Width, TLoadResources LoadFlags, TColor MaskColor)
		{
			return this.InternalGetInstRes(Instance, ResType, "", ResID, Width, LoadFlags, MaskColor);
		}

		/// <summary>
		/// True only while the native handle is nonzero. Unlike Handle, it never creates the list.
		/// </summary>
		public bool HandleAllocated()
		{
			return this.FHandle.Handle != 0;
		}

		public void Insert(int Index, TBitmap Image, TBitmap Mask)
		{
			this.InsertImage(Index, Image, Mask, (TColor)(-1));
		}

		/// <summary>
		/// Works like InsertImage but copies icons through GetIcon and AddIcon. One Icon object is
		/// reused for every copy.
		/// </summary>
		public void InsertIcon(int Index, TIcon Image)
		{
			TIcon Icon = null;
			TCustomImageList TempList = null;
			this.BeginUpdate();
			try
			{
				TempList = new TCustomImageList(5, 5, default(ImageListFlag));
				TempList.Assign(this);
				this.Clear();
				// Index may equal the old Count, which appends. A larger Index throws.
				if (Index > TempList.Count)
					throw new EInvalidOperation(Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SImageIndexError"));
				Icon = new TIcon();
				for (int I = 0; I <= Index - 1; I++)
				{
					TempList.GetIcon(I, Icon);
					this.AddIcon(Icon);
				}
				this.AddIcon(Image);
				int LastIndex = TempList.Count - 1;
				for (int I = Index; I <= LastIndex; I++)
				{
					TempList.GetIcon(I, Icon);
					this.AddIcon(Icon);
				}
			}
			finally
			{
				this.EndUpdate();
				Icon.Free();
				TempList.Free();
			}
		}

		public void InsertMasked(int Index, TBitmap Image, TColor MaskColor)
		{
			this.InsertImage(Index, Image, null, MaskColor);
		}

		/// <summary>
		/// Example: with 4 images, Move(0, 2) deletes image 0, leaving 3, then inserts at 2.
		/// NewIndex therefore counts positions in the shortened list.
		/// </summary>
		public void Move(int CurIndex, int NewIndex)
		{
			if (CurIndex != NewIndex)
			{
				TBitmap Image = new TBitmap();
				try
				{
					Image.Height = this.FHeight;
					Image.Width = this.FWidth;
					TBitmap Mask = new TBitmap();
					try
					{
						Mask.Height = this.FHeight;
						Mask.Width = this.FWidth;
						this.GetImages(CurIndex, Image, Mask);
						this.Delete(CurIndex);
						this.Insert(NewIndex, Image, Mask);
					}
					finally
					{
						Mask.Free();
					}
				}
				finally
				{
					Image.Free();
				}
			}
		}

		/// <summary>
		/// Registers ImageIndex as overlay Overlay, converted to the one-based native index.
		/// Returns false when the list has no handle.
		/// </summary>
		public bool Overlay(int ImageIndex, TOverlay Overlay)
		{
			if (this.HandleAllocated())
				return CommCtrl.ImageList_SetOverlayImage(this.Handle, ImageIndex, (byte)Overlay + 1) != 0;
			return false;
		}

		/// <summary>
		/// Sets Sender even when FClients is null. The list does not reject duplicates.
		/// </summary>
		public void RegisterChanges(TChangeLink Value)
		{
			Value.Sender = this;
			if (this.FClients != null)
				this.FClients.Add(Value);
		}

		/// <summary>
		/// Tries the main instance when the current instance is the main one. Otherwise it tries
		/// the first module of each loaded assembly in turn and stops at the first load that
		/// succeeds. Returns false if none loads.
		/// </summary>
		public bool ResourceLoad(TResType ResType, [In] string Name, TColor MaskColor)
		{
			bool result = false;
			if (WinUtils.HInstance() == WinUtils.MainInstance())
				result = this.GetInstRes(WinUtils.MainInstance(), ResType, Name, this.Width, 0, MaskColor);
			else
			{
				System.Reflection.Assembly[] Assemblies = AppDomain.CurrentDomain.GetAssemblies();
				int LastIndex = (Assemblies != null ? Assemblies.Length : 0) - 1;
				for (int I = 0; I <= LastIndex; I++)
				{
					int ModuleInstance = Marshal.GetHINSTANCE(Assemblies[I].GetModules()[0]).ToInt32();
					result = this.GetInstRes(ModuleInstance, ResType, Name, this.Width, 0, MaskColor);
					if (result)
						break;
				}
			}
			return result;
		}

		public bool ResInstLoad(int Instance, TResType ResType, [In] string Name, TColor MaskColor)
		{
			return this.GetInstRes(Instance, ResType, Name, this.Width, 0, MaskColor);
		}

		/// <summary>
		/// Does nothing native when no handle exists but still calls Change. A failed native
		/// replace throws.
		/// </summary>
		public void Replace(int Index, TBitmap Image, TBitmap Mask)
		{
			TBitmap ImageDDB = new TBitmap();
			try
			{
				TBitmap MaskDDB = new TBitmap();
				try
				{
					if (this.HandleAllocated() && (CommCtrl.ImageList_Replace(this.Handle, Index, this.GetImageHandle(Image, ImageDDB), this.GetImageHandle(Mask, MaskDDB)) == 0))
						throw new EInvalidOperation(Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SReplaceImage"));
				}
				finally
				{
					MaskDDB.Free();
				}
			}
			finally
			{
				ImageDDB.Free();
			}
			this.Change();
		}

		/// <summary>
		/// A null icon replaces the cell with the blank bitmap. A native result of -1 counts as
		/// failure and throws.
		/// </summary>
		public void ReplaceIcon(int Index, TIcon Image)
		{
			if (this.HandleAllocated())
			{
				if (Image == null)
					this.Replace(Index, null, null);
				else
				{
					this.CheckImage(Image);
					if (CommCtrl.ImageList_ReplaceIcon(this.Handle, Index, Image.Handle) == -1)
						throw new EInvalidOperation(Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SReplaceImage"));
				}
			}
			this.Change();
		}

		/// <summary>
		/// Appends the new image with a color mask and copies it out as a plain image and mask.
		/// Those replace the cell at Index, and the temporary image is removed afterwards.
		/// </summary>
		public void ReplaceMasked(int Index, TBitmap NewImage, TColor MaskColor)
		{
			if (this.HandleAllocated())
			{
				this.CheckImage(NewImage);
				int TempIndex = this.AddMasked(NewImage, MaskColor);
				if (TempIndex != -1)
				{
					try
					{
						TBitmap Image = new TBitmap();
						try
						{
							Image.Height = this.FHeight;
							Image.Width = this.FWidth;
							TBitmap Mask = new TBitmap();
							try
							{
								Mask.Monochrome = true;
								Mask.Height = this.FHeight;
								Mask.Width = this.FWidth;
								CommCtrl.ImageList_Draw(this.Handle, TempIndex, Image.Canvas.Handle, 0, 0, 0);
								CommCtrl.ImageList_Draw(this.Handle, TempIndex, Mask.Canvas.Handle, 0, 0, 16);
								if (CommCtrl.ImageList_Replace(this.Handle, Index, Image.Handle, Mask.Handle) == 0)
									throw new EInvalidOperation(Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SReplaceImage"));
							}
							finally
							{
								Mask.Free();
							}
						}
						finally
						{
							Image.Free();
						}
					}
					finally
					{
						// The temporary image is the last one, so deleting it in finally does not
						// shift Index, even when the replace throws.
						this.Delete(TempIndex);
					}
				}
				else
					throw new EInvalidOperation(Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SReplaceImage"));
			}
			this.Change();
		}

		/// <summary>
		/// Removes only the first matching link and clears its Sender. An unknown link is ignored.
		/// </summary>
		public void UnRegisterChanges(TChangeLink Value)
		{
			if (this.FClients != null)
			{
				int LastIndex = this.FClients.Count - 1;
				for (int I = 0; I <= LastIndex; I++)
				{
					if (object.Equals(this.FClients[I], Value))
					{
						Value.Sender = null;
						this.FClients.Delete(I);
						break;
					}
				}
			}
		}

		[BrowsableAttribute(false)]
		public int Count
		{
			// Never creates the native list.
			get { return GetCount(); }
		}

		[BrowsableAttribute(false)]
		public int Handle
		{
			// Reading Handle creates the native list if it is missing; use HandleAllocated to test
			// without creating it.
			get { return GetHandle(); }
			set { SetHandle(value); }
		}

		[BrowsableAttribute(false)]
		public int AllocBy
		{
			// Read only when the native list is created or loaded, so a change has no effect on an
			// existing handle.
			get { return this.FAllocBy; }
			set { this.FAllocBy = value; }
		}

		[BrowsableAttribute(false)]
		public TColor BlendColor
		{
			get { return this.FBlendColor; }
			// Used by DoDraw as the blend color for enabled drawing.
			set { this.FBlendColor = value; }
		}

		[BrowsableAttribute(false)]
		public TColor BkColor
		{
			get { return GetBkColor(); }
			set { SetBkColor(value); }
		}

		[BrowsableAttribute(false)]
		public TDrawingStyle DrawingStyle
		{
			get { return this.FDrawingStyle; }
			set { SetDrawingStyle(value); }
		}

		[BrowsableAttribute(false)]
		public int Height
		{
			get { return this.FHeight; }
			set { SetHeight(value); }
		}

		[BrowsableAttribute(false)]
		public TImageType ImageType
		{
			get { return this.FImageType; }
			// A plain field, read when the native draw style is built.
			set { this.FImageType = value; }
		}

		[BrowsableAttribute(false)]
		public bool Masked
		{
			get { return this.FMasked; }
			// Read only by CreateImageList and AddMasked, so changing it after creation does not
			// change an existing native list.
			set { this.FMasked = value; }
		}

		[BrowsableAttribute(false)]
		public bool ShareImages
		{
			get { return this.FShareImages; }
			set { SetShareImages(value); }
		}

		[BrowsableAttribute(false)]
		public int Width
		{
			get { return this.FWidth; }
			set { SetWidth(value); }
		}

		/// <summary>
		/// Here and below to GetRootDesigner, each method passes this instance to TComponentHelper
		/// or TPersistentHelper. The explicit IComponentHooks and IPersistent members call the
		/// protected virtual versions, so overrides in subclasses take effect.
		/// </summary>
		[return: TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}

		[System.Runtime.CompilerServices.SpecialName]
		[return: TComponentName]
		public string get_Name()
		{
			string result = GetName();
			return result;
		}

		protected internal virtual void SetName([In, TComponentName] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}

		void IComponentHooks.SetName(string NewName)
		{
			this.SetName(NewName);
		}

		[System.Runtime.CompilerServices.SpecialName]
		public void set_Name([In, TComponentName] string NewName)
		{
			SetName(NewName);
		}

		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}

		[return: Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}

		[BrowsableAttribute(true), Variant]
		public object Tag
		{
			[return: Variant]
			get
			{
				object result = GetTag();
				return result;
			}
			[param: Variant]
			set { SetTag(value); }
		}

		protected internal void SetTag([Variant] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}

		protected internal void ChangeName([In, TComponentName] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}

		protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}

		void IComponentHooks.GetChildren(TGetChildProc Proc, Component Root)
		{
			this.GetChildren(Proc, Root);
		}

		protected internal virtual Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}

		Component IComponentHooks.GetChildOwner()
		{
			return this.GetChildOwner();
		}

		protected internal virtual Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}

		Component IComponentHooks.GetChildParent()
		{
			return this.GetChildParent();
		}

		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}

		MarshalByRefObject IPersistent.GetOwner()
		{
			return this.GetOwner();
		}

		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}

		protected internal void HandleDisposed(object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}

		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}

		void IComponentHooks.Loaded()
		{
			this.Loaded();
		}

		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}

		void IComponentHooks.Notification(Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}

		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}

		void IComponentHooks.PaletteCreated()
		{
			this.PaletteCreated();
		}

		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}

		void IComponentHooks.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}

		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}

		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}

		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this, Value);
		}

		protected internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		}

		protected internal virtual void SetChildOrder(Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}

		void IComponentHooks.SetChildOrder(Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}

		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}

		void IComponentHooks.Updating()
		{
			this.Updating();
		}

		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}

		void IComponentHooks.Updated()
		{
			this.Updated();
		}

		protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}

		void IComponentHooks.ValidateRename(Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}

		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}

		void IComponentHooks.ValidateContainer(Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}

		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}

		void IComponentHooks.ValidateInsert(Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}

		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}

		void IComponentHooks.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}

		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}

		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}

		public virtual bool ExecuteAction(TBasicAction Action)
		{
			return TComponentHelper.ExecuteAction(this, Action);
		}

		public Component FindComponent([In] string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}

		public void FreeNotification(Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}

		public void RemoveFreeNotification(Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}

		public TComponentEnumerator GetEnumerator()
		{
			return TComponentHelper.GetEnumerator(this);
		}

		public virtual Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(this);
		}

		public virtual string GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		}

		public virtual bool HasParent()
		{
			return TComponentHelper.HasParent(this);
		}

		public void InsertComponent(Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}

		public void RemoveComponent(Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}

		public virtual void SetParentComponent(Component Value)
		{
			TComponentHelper.SetParentComponent(this, Value);
		}

		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}

		public virtual bool UpdateAction(TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this, Action);
		}

		public bool IsImplementorOf([In, IInterface] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}

		public bool ReferenceInterface([In, IInterface] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}

		public static void ChangeComponentName(Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}

		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}

		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}

		/// <summary>
		/// The OnChange accessors lock on this instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange()
		{
			TNotifyEvent result = this.FOnChange;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value)
		{
			this.FOnChange = Value;
		}

		/// <summary>
		/// Holds only one handler: adding replaces the current one, and removing clears it only if
		/// the given delegate is the current one.
		/// </summary>
		[BrowsableAttribute(false)]
		public event TNotifyEvent OnChange
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (this.get_OnChange() == value)
				{
					this.set_OnChange(null);
				}
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(Borland.Delphi.ClassReference))]
		public Borland.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class ClassReference : Borland.Delphi.ClassReference
		{
			/// <summary>
			/// The shared metaclass instance, created by the static constructor below.
			/// </summary>
			public static TCustomImageList.ClassReference Instance2;

			public ClassReference()
			{
				this.FInstanceTypeHandle = typeof(TCustomImageList).TypeHandle;
			}

			/// <summary>
			/// Also forces the static constructor of TCustomImageList, so ImgList is set up before
			/// the metaclass is used.
			/// </summary>
			static ClassReference()
			{
				Instance2 = new TCustomImageList.ClassReference();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomImageList).TypeHandle);
			}

			/// <summary>
			/// Factory for owner-based construction, which uses 16 by 16 cells.
			/// </summary>
			public virtual object NewComponent(Component AOwner)
			{
				object result = new TCustomImageList(AOwner);
				return result;
			}

			/// <summary>
			/// Factory for sized construction. A size that fails the checks in Initialize throws.
			/// </summary>
			public virtual object NewWithSize(int AWidth, int AHeight, [In, DefaultParameterValue(default(ImageListFlag))] ImageListFlag Flag)
			{
				object result = new TCustomImageList(AWidth, AHeight, Flag);
				return result;
			}

			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}

		/// <summary>
		/// Class-level helpers that take the metaclass as Self and pass it to TObjectHelper.
		/// </summary>
		[Borland.Delphi.TMethodAttribute(4)]
		public static string ClassName(ClassReference Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[Borland.Delphi.TMethodAttribute(4)]
		public static bool ClassNameIs(ClassReference Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[Borland.Delphi.TMethodAttribute(4)]
		[return: TAliasType(typeof(Borland.Delphi.ClassReference))]
		public static Borland.Delphi.ClassReference ClassParent(ClassReference Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[Borland.Delphi.TMethodAttribute(4)]
		public static Type ClassInfo(ClassReference Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[Borland.Delphi.TMethodAttribute(4)]
		public static bool InheritsFrom(ClassReference Self, Borland.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[Borland.Delphi.TMethodAttribute(4)]
		public static System.Reflection.MemberInfo MethodAddress(ClassReference Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[Borland.Delphi.TMethodAttribute(4)]
		public static string MethodName(ClassReference Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Runs ImgList's static initialization before any member here reads its tables or version
		/// cache.
		/// </summary>
		static TCustomImageList()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ImgList).TypeHandle);
		}

		/// <summary>
		/// Compares sizes first, then each byte of the backing memory up to Size.
		/// </summary>
		private static bool StreamEqual(TMemoryStream S1, TMemoryStream S2)
		{
			if (S1.Size != S2.Size)
				return false;
			byte[] B1 = S1.Memory;
			byte[] B2 = S2.Memory;
			for (long I = 0; I < S1.Size; I++)
			{
				if (B1[I] != B2[I])
					return false;
			}
			return true;
		}

		/// <summary>
		/// With an ancestor, writes unless the ancestor is an image list equal to this one. Without
		/// one, writes only when there is at least one image.
		/// </summary>
		private static bool HasBitmapData([In] TCustomImageList Self, [In] ref PropertyFilerHolder vars)
		{
			bool result;
			if (vars.Filer.Ancestor != null)
			{
				result = !((vars.Filer.Ancestor is TCustomImageList) && Self.Equal(vars.Filer.Ancestor as TCustomImageList));
			}
			else
			{
				result = Self.Count > 0;
			}
			return result;
		}
	}

	// The image list flag of the Masked property: ILC_MASK when masked.
	internal static class ImageMaskTable
	{
		/// <summary>
		/// Indexed by Masked ? 1 : 0 in CreateImageList and ORed into the creation flags.
		/// </summary>
		internal static readonly int[] Mask = new int[] { 0, 1 /*ILC_MASK*/ };
	}

	// The LoadImage image type of each TResType.
	internal static class ResourceMap
	{
		/// <summary>
		/// Indexed by (int)ResType, so its order must match the order of TResType's values.
		/// </summary>
		internal static readonly int[] ResMap = new int[] { 0 /*IMAGE_BITMAP*/, 2 /*IMAGE_CURSOR*/, 1 /*IMAGE_ICON*/ };
	}

	// The filer that TCustomImageList.DefineProperties hands to HasBitmapData.
	internal struct PropertyFilerHolder
	{
		/// <summary>
		/// HasBitmapData only reads this field.
		/// </summary>
		public TFiler Filer;
	}
}
