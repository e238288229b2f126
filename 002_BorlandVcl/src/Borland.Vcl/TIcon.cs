/*
 * An icon graphic whose data sits in a TIconImage that several TIcon objects can share through
 * Reference and Release. The image holds a System.Drawing.Icon, a memory stream of the stored icon
 * bytes, or both; HandleNeeded builds the Icon from the stream, and ImageNeeded builds the stream
 * from the Icon, each only when it is missing. Any operation that replaces the data goes through
 * NewImage. NewImage builds a fresh image and moves this icon's reference to it, so other TIcons
 * that share the old image are not affected. Size can be changed only while no Icon object exists.
 */
using System.ComponentModel;
using System.Globalization;
using System.Runtime.InteropServices;
using Borland.Delphi;

using Consts = Borland.Vcl.Units.Consts;
using Windows = Borland.Vcl.Units.Windows;
using Graphics = Borland.Vcl.Units.Graphics;

namespace Borland.Vcl
{
    [TUnitName("Borland.Vcl.Graphics")]
    public partial class TIcon : TGraphic, System.IDisposable
    {
        internal bool Disposed_;
        /// <summary>
        /// Always set and referenced once by this icon; it may also be shared with other icons
        /// after Assign.
        /// </summary>
        internal TIconImage FImage;
        /// <summary>
        /// Holds the size asked for through SetWidth, SetHeight or SetSize while no Icon object
        /// exists.
        /// </summary>
        internal TPoint FRequestedSize;

        static TIcon()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
        }

        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class IconFactory : TGraphic.GraphicClass
        {
            public static new TIcon.IconFactory Instance;

            public IconFactory()
            {
                FInstanceTypeHandle = typeof(TIcon).TypeHandle;
                FClassParent = TGraphic.GraphicClass.Instance;
            }

            static IconFactory()
            {
                TIcon.IconFactory.Instance = new TIcon.IconFactory();
                // Runs TIcon's static constructor, which sets up the Graphics unit first.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TIcon).TypeHandle);
            }

            public override object CreateInstance()
            {
                object __result = (new TIcon());
                return __result;
            }
        }

        /// <summary>
        /// private
        /// </summary>
        [return: HICON]
        internal uint GetHandle()
        {
            {
                uint result;
                // Builds the Icon from the stored bytes if needed, so a stream-only icon still
                // yields a handle; an empty icon yields 0.
                HandleNeeded();
                if (FImage.FIcon != null)
                    result = unchecked((uint)(long)FImage.FIcon.Handle);
                else
                    result = 0;
                return result;
            }
        }

        /// <summary>
        /// private
        /// </summary>
        internal void HandleNeeded()
        {
            TIconImage Image;
            System.Drawing.Icon Handle;
            Handle = null;
            Image = FImage;
            // Does nothing if an Icon already exists or there are no stored bytes.
            if ((Image.FIcon == null) && (Image.FMemoryImage != null))
            {
                {
                    // The type check and the Icon constructor both read from the start of the
                    // stream.
                    Image.FMemoryImage.Position = 0;
                    // GetStoredIconType classifies the stored bytes: 0 stands for the stock icon,
                    // 1 for an icon file, and anything else goes to InvalidIcon.
                    switch (Graphics.GetStoredIconType(Image.FMemoryImage))
                    {
                        case 0:
                            Handle = System.Drawing.Icon.FromHandle(new System.IntPtr(unchecked((int)(Graphics.StockIcon))));
                            break;
                        case 1:
                            Handle = new System.Drawing.Icon((System.IO.Stream)(TStream)Image.FMemoryImage);
                            break;
                        default:
                            Graphics.InvalidIcon();
                            break;
                    }
                    // This is the only place shown that sets FSize, so width and height are known
                    // only after a handle has been built.
                    Image.FSize.X = Handle.Size.Width;
                    Image.FSize.Y = Handle.Size.Height;
                    // The image is shared, so every icon that refers to it gets the new Icon.
                    Image.FIcon = Handle;
                }
            }
        }

        /// <summary>
        /// private
        /// </summary>
        internal void ImageNeeded()
        {
            TIconImage Image;
            Image = FImage;
            // Does nothing if the bytes are already stored.
            if (Image.FMemoryImage == null)
            {
                // An image with no Icon, or one with a zero handle, cannot be saved.
                if (Image.FIcon == null || (Image.FIcon != null && Image.FIcon.Handle.ToInt64() == 0))
                    Graphics.InvalidIcon();
                {
                    TMemoryStream ImageStream = new TMemoryStream();
                    try
                    {
                        // The stock icon is written as three zero writes instead of being saved
                        // through Icon.Save.
                        if (GetHandle() == Graphics.StockIcon)
                        {
                            ImageStream.WriteBuffer((sbyte)0, 2);
                            ImageStream.WriteBuffer((sbyte)0, 2);
                            ImageStream.WriteBuffer((sbyte)0, 2);
                        }
                        else
                            Image.FIcon.Save((System.IO.Stream)(TStream)ImageStream);
                    }
                    catch (System.Exception _Ex)
                    {
                        // Records the underlying exception object and frees the half-written
                        // stream before the exception is rethrown.
                        object _Os = _Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)_Ex).WrappedException : _Ex;
                        Borland.Delphi.Units.System.LastException = _Os;
                        ImageStream.Free();
                        throw;
                    }
                    // The stream is stored only after it has been written in full.
                    Image.FMemoryImage = ImageStream;
                }
            }
        }

        /// <summary>
        /// private
        /// </summary>
        internal void NewImage(System.Drawing.Icon NewIcon, TMemoryStream NewImage)
        {
            TIconImage Image;
            // Builds a fresh image instead of changing the current one, which other icons may
            // share.
            Image = new TIconImage();
            try
            {
                Image.FIcon = NewIcon;
                Image.FMemoryImage = NewImage;
            }
            catch (System.Exception _Ex)
            {
                object _Os = _Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)_Ex).WrappedException : _Ex;
                Borland.Delphi.Units.System.LastException = _Os;
                Image.Free();
                throw;
            }
            // The new image is referenced before the old one is released, and only then does this
            // icon switch to it.
            Image.Reference();
            FImage.Release();
            FImage = Image;
        }

        /// <summary>
        /// private
        /// </summary>
        internal void SetHandle([HICON] uint Value)
        {
            // A zero handle leaves the icon empty.
            if (Value == 0)
                NewImage(null, null);
            else
                NewImage(System.Drawing.Icon.FromHandle(new System.IntPtr(unchecked((int)(Value)))), null);
            Changed(this);
        }

        /// <summary>
        /// protected
        /// </summary>
        /// <param name="Rect">
        /// const
        /// </param>
        protected internal override void Draw(TCanvas ACanvas, [In] TRect Rect)
        {
            // Makes sure the canvas has a valid handle before it is passed to the drawing call.
            ACanvas.RequiredState(TCanvasState.csHandleValid);
            // Only Rect's top-left corner is used, with 0 passed as the width and height.
            Windows.DrawIconEx(ACanvas.FHandle, Rect.Left, Rect.Top, Handle, 0, 0, 0, 0, 3);
        }

        /// <summary>
        /// protected
        /// </summary>
        protected internal override bool GetEmpty()
        {
            TIconImage Image;
            bool result;
            Image = FImage;
            // The icon counts as empty only when it has neither an Icon object nor stored bytes.
            if ((Image.FIcon != null) || (Image.FMemoryImage != null))
                result = false;
            else
                result = true;
            return result;
        }

        /// <summary>
        /// protected
        /// </summary>
        protected internal override int GetHeight()
        {
            int result;
            result = FImage.FSize.Y;
            // A size of 0, meaning no handle has been built yet or the icon is empty, falls back
            // to a system metric.
            if (result == 0)
                result = Windows.GetSystemMetrics(12);
            return result;
        }

        /// <summary>
        /// protected
        /// </summary>
        protected internal override int GetWidth()
        {
            int result;
            result = FImage.FSize.X;
            if (result == 0)
                result = Windows.GetSystemMetrics(11);
            return result;
        }

        /// <summary>
        /// protected
        /// </summary>
        protected internal override void SetHeight(int Value)
        {
            // Only records the requested height while no Icon exists; once an Icon exists,
            // resizing raises an error.
            if (FImage.FIcon == null)
                FRequestedSize.Y = Value;
            else
                Graphics.InvalidOperation(Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SChangeIconSize"));
        }

        /// <summary>
        /// protected
        /// </summary>
        protected internal override void SetTransparent(bool Value)
        {
        }

        /// <summary>
        /// protected
        /// </summary>
        protected internal override void SetWidth(int Value)
        {
            if (FImage.FIcon == null)
                FRequestedSize.X = Value;
            else
                Graphics.InvalidOperation(Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SChangeIconSize"));
        }

        public TIcon()
        {
            // Icons are transparent by default.
            FTransparent = true;
            FImage = new TIconImage();
            // The starting image is empty and is referenced by this icon only.
            FImage.Reference();
        }
        
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // Gives up this icon's share of the image once; the guard makes further Dispose
                // calls do nothing.
                FImage.Release();
                Disposed_ = true;
            }
        }

        public override void Assign(System.MarshalByRefObject Source)
        {
            if ((Source == null) || (Source is TIcon))
            {
                if (Source != null)
                {
                    ((Source as TIcon)).FImage.Reference();
                    FImage.Release();
                    FImage = (Source as TIcon).FImage;
                }
                else
                    NewImage(null, null);
                Changed(this);
            }
            else
                base.Assign(Source);
        }

        public bool HandleAllocated()
        {
            bool result;
            // Checks without calling HandleNeeded, so an icon that holds only stored bytes reports
            // false.
            if (FImage == null || (FImage.FIcon == null) || (FImage.FIcon.Handle.ToInt64() == 0))
                result = false;
            else
                result = true;
            return result;
        }

        public override void LoadFromClipboardFormat(ushort AFormat, int AData, [HPALETTE] uint APalette)
        {
            // Icons cannot be read from the clipboard; this always raises an error.
            Graphics.InvalidOperation(Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SIconToClipboard"));
        }

        public void LoadFromResourceName([In] string ResName, [In] string BaseName, System.Reflection.Assembly ResourceAssembly, [DefaultParameterValue(null)] CultureInfo Culture)
        {
            System.Resources.ResourceManager Manager;
            Manager = new System.Resources.ResourceManager(BaseName, ResourceAssembly);
            // A resource that is missing or is not an Icon comes back as null, and the icon
            // becomes empty.
            NewImage(Manager.GetObject(ResName, Culture) as System.Drawing.Icon, null);
        }

        public void LoadFromResourceName([In] string ResName, [In] string BaseName, System.Reflection.Assembly ResourceAssembly, System.Type ResourceSet, [DefaultParameterValue(null)] CultureInfo Culture)
        {
            System.Resources.ResourceManager Manager;
            Manager = new System.Resources.ResourceManager(BaseName, ResourceAssembly, ResourceSet);
            NewImage(Manager.GetObject(ResName, Culture) as System.Drawing.Icon, null);
        }

        public void LoadFromResourceName([In] string ResName, System.Type AType, [DefaultParameterValue(null)] CultureInfo Culture)
        {
            System.Resources.ResourceManager Manager;
            Manager = new System.Resources.ResourceManager(AType);
            NewImage(Manager.GetObject(ResName, Culture) as System.Drawing.Icon, null);
        }

        public void LoadFromResourceName(int Instance, [In] string ResName)
        {
            // The icon is loaded from the module given by Instance and passed through SetHandle,
            // which also signals the change.
            SetHandle(Windows.LoadIcon(Instance, ResName));
        }

        public void LoadFromResourceID(int Instance, int ResID)
        {
            SetHandle(Windows.LoadIcon(Instance, ResID));
        }

        public override void LoadFromStream(TStream Stream)
        {
            ushort Value;
            TMemoryStream Image;
            Image = new TMemoryStream();
            try
            {
                {
                    // Copies only the bytes from the stream's current position to its end; for
                    // example, a 100-byte stream at position 20 gives an 80-byte image.
                    Image.SetSize(Stream.Size - Stream.Position);
                    Stream.ReadBuffer(((TCustomMemoryStream)(Image)).Memory, unchecked((int)(((TStream)(Image)).Size)));
                    Value = Graphics.GetStoredIconType(Image);
                    // Only the stock marker and icon-file data are accepted, and any other stored
                    // type is rejected before the image is replaced.
                    if (Value >= 2)
                        Graphics.InvalidIcon();
                    // Keeps the bytes only; the Icon is built from them the first time a handle is
                    // needed.
                    NewImage(null, Image);
                }
            }
            catch (System.Exception _Ex)
            {
                object _Os = _Ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)_Ex).WrappedException : _Ex;
                Borland.Delphi.Units.System.LastException = _Os;
                ((TStream)(Image)).Free();
                throw;
            }
            Changed(this);
        }

        [return: HICON]
        public uint ReleaseHandle()
        {
            uint result;
            TIconImage Image;
            HandleNeeded();
            Image = FImage;
            if (Image.FIcon == null)
                return 0;
            // When other icons share the image, this icon first moves to its own clone, so their
            // Icon object stays intact.
            if (Image.FRefCount > 1)
            {
                NewImage((System.Drawing.Icon)(Image.FIcon.Clone()), null);
                Image = FImage;
            }
            // The caller gets its own copy of the handle, after which this icon's Icon object is
            // freed and cleared.
            result = Windows.CopyIcon(unchecked((uint)(long)Image.FIcon.Handle));
            TObjectHelper.Free(Image.FIcon);
            Image.FIcon = null;
            Changed(this);
            return result;
        }

        public override void SaveToClipboardFormat(ref ushort AFormat, ref int AData, [HPALETTE] ref uint APalette)
        {
            Graphics.InvalidOperation(Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SIconToClipboard"));
        }

        public override void SaveToStream(TStream Stream)
        {
            TCustomMemoryStream Image;
            // Builds the stored bytes from the Icon if they do not yet exist.
            ImageNeeded();
            Image = FImage.FMemoryImage;
            // Writes the whole stored image, whatever the memory stream's current position.
            Stream.WriteBuffer(((TCustomMemoryStream)(Image)).Memory, unchecked((int)(((TStream)(Image)).Size)));
        }

        public override void SetSize(int AWidth, int AHeight)
        {
            // Both sizes are recorded only while no Icon exists; once an Icon exists, resizing
            // raises an error.
            if (FImage.FIcon == null)
            {
                {
                    FRequestedSize.X = AWidth;
                    FRequestedSize.Y = AHeight;
                }
            }
            else
                Graphics.InvalidOperation(Borland.Delphi.Units.System.LoadResourceString(typeof(Consts), "Borland.Vcl.Consts:SChangeIconSize"));
        }

        [HICON]
        [Browsable(false)]
        public uint Handle
        {
            [return: HICON]
            get
            {
                {
                    uint result = GetHandle();
                    return result;
                }
            }
            [param: HICON]
            set
            {
                SetHandle(value);
            }
        }
    }
}
