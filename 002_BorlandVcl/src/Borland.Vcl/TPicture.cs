/*
 * TPicture keeps at most one TGraphic in FGraphic and replaces it when loading from a stream,
 * file, clipboard format or assignment. ReadData, LoadFromFile and LoadFromClipboardFormat build
 * the new graphic first and free it if loading throws; only then do they free the old graphic and
 * install the new one, so a failed load leaves the previous content in place. The typed accessors
 * (Bitmap, Icon, Metafile) go through ForceType, which swaps in an empty graphic of the requested
 * class when the held one does not match. Changes are reported through Changed, which raises
 * OnChange and then notifies the FNotify adapter. Progress from the held graphic is passed on to
 * OnProgress. Static members add file and clipboard formats to the Graphics unit's registries or
 * remove them.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Vcl {
  [TUnitName("Borland.Vcl.Graphics")]
  public partial class TPicture : MarshalByRefObject, IStreamPersist, System.IDisposable, Borland.Vcl.IPersistent {
    /// <summary>
    /// Set by Dispose so that later calls do not free FGraphic again.
    /// </summary>
    internal bool Disposed_;
    /// <summary>
    /// The held graphic, or null when the picture is empty. The picture owns it and frees it
    /// whenever it is replaced or disposed.
    /// </summary>
    internal TGraphic FGraphic;
    /// <summary>
    /// Receives Changed() after OnChange has run. It is read and written through PictureAdapter.
    /// </summary>
    internal IChangeNotifier FNotify;
    internal TNotifyEvent FOnChange;
    internal TProgressEvent FOnProgress;

    /// <summary>
    /// The test uses IsInstanceOfType, so a subclass of the requested type is kept as it is. A null
    /// Graphic fails the test, so an empty picture always gets a new instance. A mismatched graphic
    /// is freed and its content is lost. FGraphic is set to null before creation so it never refers
    /// to the freed object if CreateInstance throws.
    /// </summary>
    internal void ForceType(TGraphic.GraphicClass GraphicType) {
      if (!GraphicType.InstanceType().IsInstanceOfType(Graphic)) {
        FGraphic?.Free();
        FGraphic = null;
        FGraphic = GraphicType.CreateInstance() as TGraphic;
        // Routes the new graphic's change and progress events back through this picture.
        FGraphic.set_OnChange(new TNotifyEvent(Changed));
        FGraphic.set_OnProgress(new TProgressEvent(Progress));
        // Reported even though the new graphic is empty, because the previous content is gone.
        Changed(this);
      }
    }
    internal TBitmap GetBitmap() {
      TBitmap Result = default(TBitmap);
      // Returns the held graphic when it is already a TBitmap. Otherwise it discards that graphic
      // and returns a new, empty bitmap.
      ForceType(TBitmap.BitmapFactory.Instance);
      Result = Graphic as TBitmap;
      return Result;
    }
    /// <summary>
    /// Returns 0 when no graphic is held. GetWidth follows the same rule.
    /// </summary>
    internal int GetHeight() {
      int Result = 0;
      if (FGraphic != null) {
        Result = FGraphic.Height;
      }
      return Result;
    }
    internal TIcon GetIcon() {
      TIcon Result = default(TIcon);
      ForceType(TIcon.IconFactory.Instance);
      Result = Graphic as TIcon;
      return Result;
    }
    internal TMetafile GetMetafile() {
      TMetafile Result = default(TMetafile);
      ForceType(TMetafile.MetafileClassInfo.Instance);
      Result = Graphic as TMetafile;
      return Result;
    }
    internal int GetWidth() {
      int Result = 0;
      if (FGraphic != null) {
        Result = FGraphic.Width;
      }
      return Result;
    }
    /// <summary>
    /// The stream layout is one length byte, that many bytes of graphic class name, then the
    /// graphic's own data. If the name is not found in FileFormats, nothing more is read: the old
    /// graphic is freed and the picture becomes empty.
    /// </summary>
    internal void ReadData(TStream Stream) {
      TGraphic NewGraphic = default(TGraphic);
      TGraphic.GraphicClass GraphicClass = default(TGraphic.GraphicClass);
      string ClassName = null;
      byte[] Buffer = null;
      byte Size = default(byte);
      // Reads the single length byte, so the stored class name can be at most 255 bytes.
      Stream.Read(ref Size, 1);
      Buffer = new byte[Size];
      Stream.Read(ref Buffer, Size);
      ClassName = Borland.Delphi.Units.System.StringOf(Buffer);
      GraphicClass = Borland.Vcl.Units.Graphics.FileFormats.FindClassName(ClassName);
      NewGraphic = null;
      if (GraphicClass != null) {
        NewGraphic = GraphicClass.CreateInstance() as TGraphic;
        // If the graphic's own read throws, the new instance is freed and the exception is
        // rethrown before FGraphic is touched, so the old graphic survives.
        try {
          NewGraphic.ReadData(Stream);
        }
        catch (System.Exception E) {
          // The exception is unwrapped to its thrown object and stored in LastException before
          // rethrow. The other catch blocks in this class do the same.
          object System_exceptions_ = E is System.Runtime.CompilerServices.RuntimeWrappedException ? (E as System.Runtime.CompilerServices.RuntimeWrappedException).WrappedException : E;
          Borland.Delphi.Units.System.LastException = System_exceptions_;
          NewGraphic.Free();
          throw;
        }
      }
      FGraphic?.Free();
      FGraphic = NewGraphic;
      if (NewGraphic != null) {
        // Handlers are attached only after ReadData has finished, so changes and progress raised
        // during the read are not forwarded.
        NewGraphic.set_OnChange(new TNotifyEvent(Changed));
        NewGraphic.set_OnProgress(new TProgressEvent(Progress));
      }
      Changed(this);
    }
    internal void SetBitmap(TBitmap Value) {
      SetGraphic(Value);
    }
    /// <summary>
    /// Stores a copy, not Value itself. It creates a new instance of Value's own class and
    /// Assign-copies into it, so the caller keeps ownership of Value. For example, passing a
    /// TBitmap leaves FGraphic holding a separate TBitmap. A null Value clears the picture.
    /// </summary>
    internal void SetGraphic(TGraphic Value) {
      TGraphic NewGraphic = default(TGraphic);
      NewGraphic = null;
      if (Value != null) {
        NewGraphic = (Value.ClassType() as TGraphic.GraphicClass).CreateInstance() as TGraphic;
        NewGraphic.Assign(Value);
        NewGraphic.set_OnChange(new TNotifyEvent(Changed));
        NewGraphic.set_OnProgress(new TProgressEvent(Progress));
      }
      // If swapping in the copy or raising Changed throws, the copy is freed and the exception is
      // rethrown.
      try {
        FGraphic?.Free();
        FGraphic = NewGraphic;
        Changed(this);
      }
      catch (System.Exception E) {
        object System_exceptions_ = E is System.Runtime.CompilerServices.RuntimeWrappedException ? (E as System.Runtime.CompilerServices.RuntimeWrappedException).WrappedException : E;
        Borland.Delphi.Units.System.LastException = System_exceptions_;
        NewGraphic.Free();
        throw;
      }
    }
    internal void SetIcon(TIcon Value) {
      SetGraphic(Value);
    }
    internal void SetMetafile(TMetafile Value) {
      SetGraphic(Value);
    }
    /// <summary>
    /// Mirrors ReadData: a one-byte name length, the name bytes, then the graphic's own data. When
    /// there is no graphic, an empty name is written and no graphic data follows.
    /// </summary>
    internal void WriteData(TStream Stream) {
      byte[] Buffer = null;
      System.Int32 l;
      string ClassName = null;
      if (Graphic != null) {
        ClassName = TGraphic.ClassName(Graphic.ClassType() as TGraphic.GraphicClass);
      } else {
        ClassName = "";
      }
      Buffer = Borland.Delphi.Units.System.BytesOf(ClassName);
      l = Buffer != null ? Buffer.Length : 0;
      // Writes only one byte of the count, which matches the single length byte ReadData reads.
      Stream.Write(l, 1);
      Stream.Write(Buffer, l);
      if (Graphic != null) {
        Graphic.WriteData(Stream);
      }
    }
    /// <summary>
    /// If the held graphic is an instance of Dest's class, the graphic is copied into Dest. For
    /// example, a picture holding a TBitmap can be assigned to a TBitmap. A null graphic fails the
    /// test and falls back to the default persistent assignment.
    /// </summary>
    protected internal virtual void AssignTo(MarshalByRefObject Dest) {
      if (TObjectHelper.ClassType(Dest).InstanceType().IsInstanceOfType(Graphic)) {
        (Dest as IPersistent).Assign(Graphic);
      } else TPersistentHelper.AssignTo(this, Dest);
    }
    void IPersistent.AssignTo(MarshalByRefObject Dest) {
      this.AssignTo(Dest);
    }
    /// <summary>
    /// Sender is ignored: OnChange always receives this picture, even when the change came from the
    /// held graphic. OnChange runs before FNotify is notified.
    /// </summary>
    protected internal virtual void Changed(object Sender) {
      if (FOnChange != null) {
        FOnChange(this);
      }
      if (FNotify != null) {
        FNotify.Changed();
      }
    }
    /// <summary>
    /// Registers the binary "Data" property with ReadData and WriteData. DoWrite decides whether it
    /// is written.
    /// </summary>
    protected internal virtual void DefineProperties(TFiler Filer) {
      var Holder = new ReaderFilerHolder();
      Holder.Filer = Filer;
      Holder.Filer.DefineBinaryProperty("Data", new TStreamProc(ReadData), new TStreamProc(WriteData), DoWrite(this, ref Holder));
    }
    void IPersistent.DefineProperties(TFiler Filer) {
      this.DefineProperties(Filer);
    }
    /// <summary>
    /// Unlike Changed, the original Sender (normally the graphic) is passed through unchanged.
    /// </summary>
    protected internal virtual void Progress(object Sender, TProgressStage Stage, byte PercentDone, bool RedrawNow, TRect R, string Msg) {
      if (FOnProgress != null) {
        FOnProgress(Sender, Stage, PercentDone, RedrawNow, R, Msg);
      }
    }
    /// <summary>
    /// Always reads the stream as a bitmap. Any non-bitmap graphic is discarded first by ForceType.
    /// </summary>
    protected internal void LoadFromStream(TStream Stream) {
      Bitmap.LoadFromStream(Stream);
    }
    void IStreamPersist.LoadFromStream(TStream Stream) {
      this.LoadFromStream(Stream);
    }
    /// <summary>
    /// Also goes through Bitmap, so a held icon or metafile is replaced by an empty bitmap before
    /// saving.
    /// </summary>
    protected internal void SaveToStream(TStream Stream) {
      Bitmap.SaveToStream(Stream);
    }
    void IStreamPersist.SaveToStream(TStream Stream) {
      this.SaveToStream(Stream);
    }
    /// <summary>
    /// The registry getters are called here, while ReadData, LoadFromFile and
    /// LoadFromClipboardFormat read the FileFormats and ClipboardFormats fields directly.
    /// </summary>
    public TPicture() : base() {
      TPersistentHelper.Create(this);
      Borland.Vcl.Units.Graphics.GetFileFormats();
      Borland.Vcl.Units.Graphics.GetClipboardFormats();
    }
    /// <summary>
    /// Disposed_ makes repeated calls do nothing after the first one.
    /// </summary>
    public virtual void Dispose() {
      if (!Disposed_) {
        FGraphic?.Free();
        Disposed_ = true;
      }
    }
    /// <summary>
    /// Path.GetExtension keeps the leading dot, and Delete removes the first character. For
    /// example, "photo.bmp" gives ".bmp", which becomes "bmp" and is looked up in FileFormats. An
    /// unknown extension raises EInvalidGraphic naming that extension.
    /// </summary>
    public void LoadFromFile(string Filename) {
      TGraphic NewGraphic = default(TGraphic);
      TGraphic.GraphicClass GraphicClass = default(TGraphic.GraphicClass);
      string Ext = null;
      Ext = System.IO.Path.GetExtension(Filename);
      Borland.Delphi.Units.System.Delete(ref Ext, 1, 1);
      GraphicClass = Borland.Vcl.Units.Graphics.FileFormats.FindExt(Ext);
      if (GraphicClass == null) {
        throw EInvalidGraphic.CreateFmt(EInvalidGraphic.GraphicErrorKind.CreateFmt, Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SUnknownExtension"), new object[] { Ext });
      }
      NewGraphic = GraphicClass.CreateInstance() as TGraphic;
      try {
        // Only OnProgress is attached before loading, so progress is reported during the load but
        // changes are not. OnChange is attached after the swap.
        NewGraphic.set_OnProgress(new TProgressEvent(Progress));
        NewGraphic.LoadFromFile(Filename);
      }
      catch (System.Exception E) {
        object System_exceptions_ = E is System.Runtime.CompilerServices.RuntimeWrappedException ? (E as System.Runtime.CompilerServices.RuntimeWrappedException).WrappedException : E;
        Borland.Delphi.Units.System.LastException = System_exceptions_;
        NewGraphic.Free();
        throw;
      }
      FGraphic?.Free();
      FGraphic = NewGraphic;
      FGraphic.set_OnChange(new TNotifyEvent(Changed));
      Changed(this);
    }
    public void SaveToFile(string Filename) {
      if (FGraphic != null) {
        FGraphic.SaveToFile(Filename);
      }
    }
    /// <summary>
    /// Looks up the graphic class registered for AFormat. An unknown format goes to InvalidGraphic.
    /// Loading then follows the same create, load, free-on-error and swap sequence as LoadFromFile.
    /// </summary>
    public void LoadFromClipboardFormat(ushort AFormat, int AData, [HPALETTE] uint APalette) {
      TGraphic NewGraphic = default(TGraphic);
      TGraphic.GraphicClass GraphicClass = default(TGraphic.GraphicClass);
      GraphicClass = Borland.Vcl.Units.Graphics.ClipboardFormats.FindFormat(AFormat);
      if (GraphicClass == null) {
        Borland.Vcl.Units.Graphics.InvalidGraphic(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.Consts), "Borland.Vcl.Consts:SUnknownClipboardFormat"));
      }
      NewGraphic = GraphicClass.CreateInstance() as TGraphic;
      try {
        NewGraphic.set_OnProgress(new TProgressEvent(Progress));
        NewGraphic.LoadFromClipboardFormat(AFormat, AData, APalette);
      }
      catch (System.Exception E) {
        object System_exceptions_ = E is System.Runtime.CompilerServices.RuntimeWrappedException ? (E as System.Runtime.CompilerServices.RuntimeWrappedException).WrappedException : E;
        Borland.Delphi.Units.System.LastException = System_exceptions_;
        NewGraphic.Free();
        throw;
      }
      FGraphic?.Free();
      FGraphic = NewGraphic;
      FGraphic.set_OnChange(new TNotifyEvent(Changed));
      Changed(this);
    }
    /// <summary>
    /// With no graphic held, the ref arguments are left unchanged.
    /// </summary>
    public void SaveToClipboardFormat(ref ushort AFormat, ref int AData, [HPALETTE] ref uint APalette) {
      if (FGraphic != null) {
        FGraphic.SaveToClipboardFormat(ref AFormat, ref AData, ref APalette);
      }
    }
    [TMethod(4u)]
    public static bool SupportsClipboardFormat(PictureClass Self, ushort AFormat) {
      bool Result = default(bool);
      // True when some graphic class is registered for AFormat in the clipboard registry.
      Result = Borland.Vcl.Units.Graphics.GetClipboardFormats().FindFormat(AFormat) != null;
      return Result;
    }
    /// <summary>
    /// A null Source or a source picture with no graphic clears this picture. A TPicture or
    /// TGraphic source is copied through SetGraphic. Any other source goes to the default
    /// persistent assignment.
    /// </summary>
    public virtual void Assign(MarshalByRefObject Source) {
      if (Source == null) {
        SetGraphic(null);
      } else if (Source is TPicture) {
        SetGraphic(((TPicture)Source).Graphic);
      } else if (Source is TGraphic) {
        SetGraphic(Source as TGraphic);
      } else {
        TPersistentHelper.Assign(this, Source);
      }
    }
    [TMethod(4u)]
    public static void RegisterFileFormat(PictureClass Self, string AExtension, string ADescription, TGraphic.GraphicClass AGraphicClass) {
      // Stores a literal description. RegisterFileFormatRes stores a resource id in the other slot
      // instead.
      Borland.Vcl.Units.Graphics.GetFileFormats().Add(AExtension, ADescription, "", AGraphicClass);
    }
    [TMethod(4u)]
    public static void RegisterFileFormatRes(PictureClass Self, string AExtension, string ADescriptionResID, TGraphic.GraphicClass AGraphicClass) {
      Borland.Vcl.Units.Graphics.GetFileFormats().Add(AExtension, "", ADescriptionResID, AGraphicClass);
    }
    [TMethod(4u)]
    public static void RegisterClipboardFormat(PictureClass Self, ushort AFormat, TGraphic.GraphicClass AGraphicClass) {
      Borland.Vcl.Units.Graphics.GetClipboardFormats().Add(AFormat, AGraphicClass);
    }
    [TMethod(4u)]
    public static void UnregisterGraphicClass(PictureClass Self, TGraphic.GraphicClass AClass) {
      // The null checks allow this to be called when the registries have not been created,
      // removing the class only from those that exist.
      if (Borland.Vcl.Units.Graphics.FileFormats != null) {
        Borland.Vcl.Units.Graphics.FileFormats.Remove(AClass);
      }
      if (Borland.Vcl.Units.Graphics.ClipboardFormats != null) {
        Borland.Vcl.Units.Graphics.ClipboardFormats.Remove(AClass);
      }
    }
    /// <summary>
    /// Forces the Graphics unit's class constructor to run before TPicture is first used.
    /// </summary>
    static TPicture() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
    }
    [Browsable(false)]
    public TBitmap Bitmap {
      get {
        TBitmap Result = default(TBitmap);
        Result = GetBitmap();
        return Result;
      }
      set {
        SetBitmap(value);
      }
    }
    [Browsable(false)]
    public TGraphic Graphic {
      get {
        TGraphic Result = default(TGraphic);
        Result = FGraphic;
        return Result;
      }
      set {
        SetGraphic(value);
      }
    }
    [Browsable(false)]
    public IChangeNotifier PictureAdapter {
      get {
        IChangeNotifier Result = default(IChangeNotifier);
        Result = FNotify;
        return Result;
      }
      set {
        FNotify = value;
      }
    }
    [Browsable(false)]
    public int Height {
      get {
        int Result = default(int);
        Result = GetHeight();
        return Result;
      }
    }
    [Browsable(false)]
    public TIcon Icon {
      get {
        TIcon Result = default(TIcon);
        Result = GetIcon();
        return Result;
      }
      set {
        SetIcon(value);
      }
    }
    [Browsable(false)]
    public TMetafile Metafile {
      get {
        TMetafile Result = default(TMetafile);
        Result = GetMetafile();
        return Result;
      }
      set {
        SetMetafile(value);
      }
    }
    [Browsable(false)]
    public int Width {
      get {
        int Result = default(int);
        Result = GetWidth();
        return Result;
      }
    }
    [Browsable(false)]
    public event TNotifyEvent OnChange {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        set_OnChange(value);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        if (get_OnChange() == value) set_OnChange(null);
      }
    }
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TNotifyEvent get_OnChange() {
	  var Result = FOnChange;
	  return Result;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnChange(TNotifyEvent Value) {
	  FOnChange = Value;
	}
    [Browsable(false)]
    public event TProgressEvent OnProgress {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        set_OnProgress(value);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        if (get_OnProgress() == value) set_OnProgress(null);
      }
    }
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TProgressEvent get_OnProgress() {
	  var Result = FOnProgress;
	  return Result;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnProgress(TProgressEvent Value) {
	  FOnProgress = Value;
	}
    protected internal virtual MarshalByRefObject GetOwner() {
      return TPersistentHelper.GetOwner(this);
    }
    MarshalByRefObject IPersistent.GetOwner() {
      return this.GetOwner();
    }
    public virtual string GetNamePath() {
      return TPersistentHelper.GetNamePath(this);
    }
    public virtual IDesignerNotify GetRootDesigner() {
      return TPersistentHelper.GetRootDesigner(this);
    }
    public void Free() {
      TObjectHelper.Free(this);
    }
    [return: TAliasType(typeof(ClassReference))]
    public ClassReference ClassType() {
      return TObjectHelper.ClassType(this);
    }
    [TMethod(4u)]
    public static string ClassName(PictureClass Self) {
      return TObjectHelper.ClassName(Self);
    }
    [TMethod(4u)]
    public static bool ClassNameIs(PictureClass Self, string Name) {
      return TObjectHelper.ClassNameIs(Self, Name);
    }
    [TMethod(4u)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(PictureClass Self) {
      return TObjectHelper.ClassParent(Self);
    }
    [TMethod(4u)]
    public static System.Type ClassInfo(PictureClass Self) {
      return TObjectHelper.ClassInfo(Self);
    }
    [TMethod(4u)]
    public static bool InheritsFrom(PictureClass Self, ClassReference AClass) {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }
    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(PictureClass Self, string AName) {
      return TObjectHelper.MethodAddress(Self, AName);
    }
    [TMethod(4u)]
    public static string MethodName(PictureClass Self, System.Reflection.MemberInfo ACode) {
      return TObjectHelper.MethodName(Self, ACode);
    }
	public object FieldAddress(string AName) {
	  return TObjectHelper.FieldAddress(this, AName);
	}
    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
    /// <summary>
    /// When an ancestor is being compared (inherited streaming), the property is written unless the
    /// graphics are equal, and always when the ancestor is not a TPicture. Without an ancestor it
    /// is written only if a graphic is held. For example, when both graphics are null,
    /// object.Equals is true, so the result is false and nothing is written.
    /// </summary>
    private static bool DoWrite(TPicture Self, ref ReaderFilerHolder Holder) {
      bool Result = default(bool);
      if (Holder.Filer.Ancestor != null) {
        Result = true;
        if (Holder.Filer.Ancestor is TPicture) {
          TPicture Ancestor = Holder.Filer.Ancestor as TPicture;
          Result = !(object.Equals(Self.Graphic, Ancestor.Graphic) || (Self.Graphic != null && Ancestor.Graphic != null && Self.Graphic.Equals(Ancestor.Graphic)));
        }
      } else {
        Result = Self.Graphic != null;
      }
      return Result;
    }
    [CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class PictureClass : Borland.Delphi.ClassReference {
      /// <summary>
      /// Created in the static constructor, which also runs TPicture's class constructor.
      /// </summary>
      public static TPicture.PictureClass Instance2;
      static PictureClass() {
        Instance2 = new TPicture.PictureClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPicture).TypeHandle);
      }
      public PictureClass() : base() {
        this.FInstanceTypeHandle = typeof(TPicture).TypeHandle;
      }
      /// <summary>
      /// Builds a TPicture through its public constructor, so the format registries are prepared as
      /// usual.
      /// </summary>
      public virtual object CreateInstance() {
        object Result = null;
        Result = new TPicture();
        return Result;
      }
    }
  }

  // The filer that TPicture.DefineProperties hands to DoWrite.
  internal struct ReaderFilerHolder {
    public TFiler Filer;
  }
}
