/*
 * TGraphic is the base for image types. It keeps the modified and transparent flags and the
 * OnChange and OnProgress handlers, and it persists its image as a binary "Data" property.
 * DefineProperties registers ReadData and WriteData for that property, and they call
 * LoadFromStream and SaveToStream, which throw EAbstractError here, so a descendant must supply
 * the real format. Equals compares two graphics by the bytes WriteData produces. DoWrite uses
 * Equals to decide whether Data is written at all. Persistence and object-model calls are
 * forwarded to TPersistentHelper and TObjectHelper, and GraphicClass holds the singleton class
 * reference.
 */
namespace Borland.Vcl
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    [TUnitNameAttribute("Borland.Vcl.Graphics")]
    public partial class TGraphic: System.MarshalByRefObject, Borland.Vcl.IStreamPersist, Borland.Vcl.IPersistent
    {
        /// <summary>
        /// Set to true by Changed and cleared only by SetModified(false) within this class, so
        /// reading Modified never raises events.
        /// </summary>
        internal bool FModified;
        internal TNotifyEvent FOnChange;
        internal TProgressEvent FOnProgress;
        /// <summary>
        /// Only stored and returned through the PaletteModified property here; nothing in this
        /// class sets it on its own.
        /// </summary>
        internal bool FPaletteModified;
        /// <summary>
        /// Backing value for GetTransparent; SetTransparent writes it only when the new value
        /// differs.
        /// </summary>
        internal bool FTransparent;

        /// <summary>
        /// Open mode handed to TFileStream by LoadFromFile.
        /// </summary>
        private const System.UInt16 OpenReadShareDenyWrite = 0x0020;
        /// <summary>
        /// Mode handed to TFileStream by SaveToFile, so the target file is created for writing.
        /// </summary>
        private const System.UInt16 CreateMode = 0xFFFF;
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public partial class GraphicClass: Borland.Delphi.ClassReference
        {
            // The class reference of TGraphic.
            public static TGraphic.GraphicClass Instance;

            /// <summary>
            /// Always builds a plain TGraphic, whose size, drawing and stream members throw
            /// EAbstractError, so the instance is of little use until a descendant's class
            /// reference is used.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result = new TGraphic();
                return result;
            }
            public GraphicClass()
            {
                // Binding the TGraphic type handle is what makes this class reference describe
                // TGraphic for the TObjectHelper lookups below.
                FInstanceTypeHandle = typeof(TGraphic).TypeHandle;
            }
            /// Static Constructor for VCL.Graphics.TGraphic.GraphicClass
            static GraphicClass()
            {
                // Creating the singleton first and then forcing TGraphic's static constructor
                // chains initialization: GraphicClass, then TGraphic, then Units.Graphics.
                Instance = new TGraphic.GraphicClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGraphic).TypeHandle);
            }
        }
        /// Property Setter - VCL.Graphics.TGraphic.SetModified
        internal void SetModified(bool Value)
        {
            // Setting true goes through Changed, so OnChange fires even if the graphic was already
            // modified; setting false only clears the flag and notifies nobody.
            if (Value)
            {
                this.Changed(this);
            }
            else
            {
                FModified = false;
            }
        }
        /// VCL.Graphics.TGraphic.Changed
        protected internal virtual void Changed(System.Object Sender)
        {
            // The flag is set before the handler runs, so a handler reading Modified sees true;
            // the Sender argument is ignored and the handler always receives this.
            FModified = true;
            if ((object)FOnChange != null)
            {
                FOnChange.Invoke(this);
            }
        }
        /// VCL.Graphics.TGraphic.DefineProperties
        protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
        {
            // The filer is wrapped in a struct so it can be passed by reference to the static
            // DoWrite helper.
            FilerHolder h0;
            h0.Filer = Filer;
            // DoWrite is evaluated right here, and its result tells the filer whether to stream
            // Data; reading always goes through ReadData.
            h0.Filer.DefineBinaryProperty("Data", new TStreamProc(this.ReadData), new TStreamProc(this.WriteData), DoWrite(this, ref h0));
        }
        void Borland.Vcl.IPersistent.DefineProperties(Borland.Vcl.TFiler Filer)
        {
            this.DefineProperties(Filer);
        }
        /// VCL.Graphics.TGraphic.Equals
        protected internal virtual bool Equals(Borland.Vcl.TGraphic Graphic)
        {
            // Starts true only for a non-null graphic of exactly the same class reference; a
            // descendant and its parent do not match.
            bool result = ((object)Graphic != null) && object.Equals((object)this.ClassType(), (object)Graphic.ClassType());
            // If either side is empty, the class check is overridden: two empty graphics compare
            // equal even when their classes differ.
            if (this.Empty || Graphic.Empty)
            {
                result = ((this.Empty) && (Graphic.Empty));
            }
            else if (result)
            {
                // Both graphics hold data and share a class, so each is serialized with WriteData
                // into its own memory stream and the bytes are compared; the nested finally blocks
                // free both streams even if a WriteData call throws.
                TMemoryStream ms1 = new TMemoryStream();
                ///try for ms1
                try
                {
                    this.WriteData(ms1);
                    TMemoryStream ms2 = new TMemoryStream();
                    ///try for ms2
                    try
                    {
                        Graphic.WriteData(ms2);
                        // The size test runs first and && short-circuits, so CompareBuffer reads
                        // ms1.Size bytes from both buffers only when both lengths match; for
                        // example, 120 and 124 bytes give false without any buffer scan.
                        result = ((ms1.Size == ms2.Size) && (Borland.Vcl.Units.Graphics.CompareBuffer(ms1.Memory, ms2.Memory, (int)ms1.Size)));
                    } ///finally for ms2
                    finally
                    {
                        ms2.Free();
                    }
                } ///finally for ms1
                finally
                {
                    ms1.Free();
                }
            }
            return result;
        }
        // The abstract methods of Delphi's TGraphic: each descendant (TBitmap, TIcon, TMetafile) overrides them.
        protected internal virtual void Draw(Borland.Vcl.TCanvas ACanvas, [In]Borland.Vcl.TRect Rect)
        {
            throw new EAbstractError();
        }
        protected internal virtual bool GetEmpty()
        {
            throw new EAbstractError();
        }
        protected internal virtual System.Int32 GetHeight()
        {
            throw new EAbstractError();
        }
        protected internal virtual System.Int32 GetWidth()
        {
            throw new EAbstractError();
        }
        protected internal virtual void SetHeight(System.Int32 Value)
        {
            throw new EAbstractError();
        }
        protected internal virtual void SetWidth(System.Int32 Value)
        {
            throw new EAbstractError();
        }
        public virtual void LoadFromStream(Borland.Vcl.TStream Stream)
        {
            throw new EAbstractError();
        }
        public virtual void SaveToStream(Borland.Vcl.TStream Stream)
        {
            throw new EAbstractError();
        }
        public virtual void LoadFromClipboardFormat(System.UInt16 AFormat, System.Int32 AData, [HPALETTE] System.UInt32 APalette)
        {
            throw new EAbstractError();
        }
        public virtual void SaveToClipboardFormat(ref System.UInt16 AFormat, ref System.Int32 AData, [HPALETTE] ref System.UInt32 APalette)
        {
            throw new EAbstractError();
        }
        /// VCL.Graphics.TGraphic.GetPalette
        [return: HPALETTE]
        protected internal virtual System.UInt32 GetPalette()
        {
            // A new UInt32 is zero, so the base graphic reports no palette handle.
            System.UInt32 result = new System.UInt32();
            return result;
        }
        /// VCL.Graphics.TGraphic.GetTransparent
        protected internal virtual bool GetTransparent()
        {
            bool result = FTransparent;
            return result;
        }
        /// VCL.Graphics.TGraphic.Progress
        protected internal virtual void Progress(System.Object Sender, Borland.Vcl.TProgressStage Stage, System.Byte PercentDone, bool RedrawNow, [In]Borland.Vcl.TRect R, [In]string Msg)
        {
            // The caller's Sender is passed through unchanged, unlike Changed, which always passes
            // this.
            if (FOnProgress != null)
            {
                FOnProgress.Invoke(Sender, Stage, PercentDone, RedrawNow, R, Msg);
            }
        }
        /// VCL.Graphics.TGraphic.ReadData
        protected internal virtual void ReadData(Borland.Vcl.TStream Stream)
        {
            // Registered as the reader for the "Data" property, so the streamed bytes must be in
            // the format LoadFromStream expects.
            this.LoadFromStream(Stream);
        }
        /// Property Setter - VCL.Graphics.TGraphic.SetPalette
        protected internal virtual void SetPalette([HPALETTE] System.UInt32 Value)
        {
        }
        /// Property Setter - VCL.Graphics.TGraphic.SetTransparent
        protected internal virtual void SetTransparent(bool Value)
        {
            // The guard keeps OnChange quiet when nothing changes; for example, setting
            // Transparent to false on a new graphic does not mark it modified.
            if (Value != FTransparent)
            {
                FTransparent = Value;
                this.Changed(this);
            }
        }
        /// VCL.Graphics.TGraphic.WriteData
        protected internal virtual void WriteData(Borland.Vcl.TStream Stream)
        {
            // Serves both as the "Data" writer and as the byte source for Equals, so any override
            // changes both persistence and equality.
            this.SaveToStream(Stream);
        }
        public TGraphic()
            : base()
        {
            TPersistentHelper.Create(this);
        }
        /// VCL.Graphics.TGraphic.LoadFromFile
        public virtual void LoadFromFile([In]string Filename)
        {
            // The stream is freed in the finally block even when LoadFromStream throws on bad
            // data.
            Borland.Vcl.TStream F = new TFileStream(Filename, OpenReadShareDenyWrite);
            ///try for F
            try
            {
                this.LoadFromStream(F);
            } ///finally for F
            finally
            {
                F.Free();
            }
        }
        /// VCL.Graphics.TGraphic.SaveToFile
        public virtual void SaveToFile([In]string Filename)
        {
            // The stream is freed even if SaveToStream fails, though the partly written file is
            // left as is.
            Borland.Vcl.TStream F = new Borland.Vcl.TFileStream(Filename, CreateMode);
            ///try for F
            try
            {
                this.SaveToStream(F);
            } ///finally for F
            finally
            {
                F.Free();
            }
        }
        /// VCL.Graphics.TGraphic.SetSize
        public virtual void SetSize(System.Int32 AWidth, System.Int32 AHeight)
        {
            // Width is assigned before Height, each through the virtual setter, so on a plain
            // TGraphic the first assignment already throws EAbstractError.
            this.Width = AWidth;
            this.Height = AHeight;
        }
        /// Property Getter - VCL.Graphics.TGraphic.GetEmpty
        [BrowsableAttribute(false)]
        public bool Empty { get { return this.GetEmpty(); } }
        /// Property Getter - VCL.Graphics.TGraphic.GetHeight
        /// Property Setter - VCL.Graphics.TGraphic.SetHeight
        [BrowsableAttribute(false)]
        public System.Int32 Height { get { return this.GetHeight(); } set { this.SetHeight(value); } }
        /// Property Getter - VCL.Graphics.TGraphic.FModified
        /// Property Setter - VCL.Graphics.TGraphic.SetModified
        [BrowsableAttribute(false)]
        public bool Modified { get { return FModified; } set { this.SetModified(value); } }
        /// Property Getter - VCL.Graphics.TGraphic.GetPalette
        /// Property Setter - VCL.Graphics.TGraphic.SetPalette
        [HPALETTE]
        [BrowsableAttribute(false)]
        public System.UInt32 Palette { [return: HPALETTE] get { return this.GetPalette(); } [param: HPALETTE] set { this.SetPalette(value); } }
        /// Property Getter - VCL.Graphics.TGraphic.PaletteModified
        /// Property Setter - VCL.Graphics.TGraphic.PaletteModified
        [BrowsableAttribute(false)]
        public bool PaletteModified { get { return FPaletteModified; } set { FPaletteModified = value; } }
        /// Property Getter - VCL.Graphics.TGraphic.GetTransparent
        /// Property Setter - VCL.Graphics.TGraphic.SetTransparent
        [BrowsableAttribute(false)]
        public bool Transparent { get { return this.GetTransparent(); } set { this.SetTransparent(value); } }
        /// Property Getter - VCL.Graphics.TGraphic.GetWidth
        /// Property Setter - VCL.Graphics.TGraphic.SetWidth
        [BrowsableAttribute(false)]
        public System.Int32 Width { get { return this.GetWidth(); } set { this.SetWidth(value); } }
        /// Property Accessor - VCL.Graphics.TGraphic.OnChange - GET
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChange()
        {
            // Synchronized on an instance method locks the object itself, so reads and writes of
            // the single stored handler are serialized.
            return FOnChange;
        }
        /// Property Accessor - VCL.Graphics.TGraphic.OnChange - SET
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChange(TNotifyEvent Value)
        {
            {
                FOnChange = Value;
            }
        }
        /// Property Accessor - VCL.Graphics.TGraphic.OnChange - CODE
        [BrowsableAttribute(false)]
        public event TNotifyEvent OnChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Adding replaces rather than combines, so a second subscriber silently displaces
                // the first and only one handler is ever called.
                this.set_OnChange(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // The handler is cleared only when the delegate passed in equals the stored one;
                // removing a different delegate does nothing.
                if (this.get_OnChange() == value)
                {
                    this.set_OnChange(null);
                }
            }
        }
        /// Property Accessor - VCL.Graphics.TGraphic.OnProgress - GET
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TProgressEvent get_OnProgress()
        {
            // Same single-handler scheme as OnChange, guarded by the same instance lock.
            return FOnProgress;
        }
        /// Property Accessor - VCL.Graphics.TGraphic.OnProgress - SET
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnProgress(TProgressEvent Value)
        {
            {
                FOnProgress = Value;
            }
        }
        /// Property Accessor - VCL.Graphics.TGraphic.OnProgress - CODE
        [BrowsableAttribute(false)]
        public event TProgressEvent OnProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Like OnChange, adding overwrites any earlier progress handler.
                this.set_OnProgress(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Only the currently stored handler can be removed; other delegates are ignored.
                if (this.get_OnProgress() == value)
                {
                    this.set_OnProgress(null);
                }
            }
        }
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
        {
            // Copying is delegated to TPersistentHelper, and descendants can override this to
            // handle their own destination types.
            TPersistentHelper.AssignTo(this, Dest);
        }
        /// <summary>
        /// The explicit interface member forwards to the virtual method, so overrides also apply
        /// when TGraphic is used as IPersistent.
        /// </summary>
        void Borland.Vcl.IPersistent.AssignTo(System.MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }
        protected internal virtual System.MarshalByRefObject GetOwner()
        {
            // The owner lookup is delegated to TPersistentHelper; GetNamePath and GetRootDesigner
            // below follow the same pattern.
            return TPersistentHelper.GetOwner(this);
        }
        System.MarshalByRefObject Borland.Vcl.IPersistent.GetOwner()
        {
            return this.GetOwner();
        }
        public virtual void Assign(System.MarshalByRefObject Source)
        {
            // Assign is delegated to TPersistentHelper, which receives this as the target.
            TPersistentHelper.Assign(this, Source);
        }
        public virtual System.String GetNamePath()
        {
            return TPersistentHelper.GetNamePath(this);
        }
        public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }
        public void Free()
        {
            // Release goes through TObjectHelper, which is how LoadFromFile, SaveToFile and Equals
            // dispose of their streams.
            TObjectHelper.Free(this);
        }
        [return: TAliasTypeAttribute(typeof(Borland.Delphi.ClassReference))]
        public Borland.Delphi.ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        /// <summary>
        /// These static members take the class reference explicitly as Self and pass it to
        /// TObjectHelper, so they work without an instance.
        /// </summary>
        [TMethodAttribute(0x4)]
        public static System.String ClassName(TGraphic.GraphicClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethodAttribute(0x4)]
        public static bool ClassNameIs(TGraphic.GraphicClass Self, [In]System.String Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethodAttribute(0x4)]
        [return: TAliasTypeAttribute(typeof(Borland.Delphi.ClassReference))]
        public static Borland.Delphi.ClassReference ClassParent(TGraphic.GraphicClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethodAttribute(0x4)]
        public static System.Type ClassInfo(TGraphic.GraphicClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethodAttribute(0x4)]
        public static bool InheritsFrom(TGraphic.GraphicClass Self, Borland.Delphi.ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethodAttribute(0x4)]
        public static System.Reflection.MemberInfo MethodAddress(TGraphic.GraphicClass Self, [In]System.String AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethodAttribute(0x4)]
        public static System.String MethodName(TGraphic.GraphicClass Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        /// <summary>
        /// Instance-level reflection lookups are also forwarded to TObjectHelper with this as the
        /// target.
        /// </summary>
        public System.Object FieldAddress([In]System.String AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref System.Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        static TGraphic()
        {
            // Running the Units.Graphics class constructor first ensures that unit, which provides
            // the CompareBuffer used by Equals, is initialized before any TGraphic use.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
        }
        /// <summary>
        /// Returns whether Data must be written. With an ancestor, data is skipped only when the
        /// ancestor is a TGraphic equal to this one; for example, an inherited image with identical
        /// bytes is not written again. Without an ancestor, only a non-empty graphic is written.
        /// </summary>
        private static bool DoWrite([In]TGraphic Self, [In]ref FilerHolder b)
        {
            bool result;
            if ((object)b.Filer.Ancestor != null)
            {
                // If the ancestor is not a TGraphic, the as cast is never evaluated, because &&
                // stops at the is test, and the result is true.
                result = !((b.Filer.Ancestor is TGraphic) && (Self.Equals(b.Filer.Ancestor as TGraphic)));
            }
            else
            {
                result = !Self.Empty;
            }
            return result;
        }
    }

    // The filer that TGraphic.DefineProperties hands to DoWrite.
    internal struct FilerHolder
    {
        /// <summary>
        /// The filer whose Ancestor DoWrite inspects.
        /// </summary>
        public Borland.Vcl.TFiler Filer;
    }
}
