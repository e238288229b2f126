/*
 * Wraps GDI fonts and pens as persistent graphics objects whose drawing attributes live in shared
 * data records held in FResource. Getters cast FResource to TFontData or TPenData and read from it
 * directly. Setters clone the record, change one field, and pass the clone to the font or pen
 * manager's ChangeResource under the owner lock. They free the clone if its RefCount is still zero
 * afterwards. GDI handles are built the first time Handle is read, inside the manager's lock, and
 * are cached on the shared record. Font color and pen mode live on the object itself, and changing
 * them raises OnChange through Changed.
 */
using Borland.Delphi;
using Borland.Vcl.Units;
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Threading;
namespace Borland.Vcl
{
  [TUnitName("Borland.Vcl.Graphics")]
  public partial class TGraphicsObject : MarshalByRefObject, IPersistent
  {
    /// <summary>
    /// Holds one handler only: adding to OnChange replaces this field instead of chaining
    /// delegates.
    /// </summary>
    internal TNotifyEvent FOnChange;
    /// <summary>
    /// Shared resource record that subclasses cast to their own data type; attribute getters read
    /// straight from it without copying.
    /// </summary>
    internal TResHandleWrapper FResource;
    /// <summary>
    /// Monitor object used by Lock and Unlock; while it is null both calls do nothing.
    /// </summary>
    internal object FOwnerLock;

    /// <summary>
    /// TFont overrides this to also tell its change notifier after the OnChange handler runs.
    /// </summary>
    protected internal virtual void Changed()
    {
      if (this.FOnChange != null)
      {
        this.FOnChange((object)this);
      }
    }

    /// <summary>
    /// Lock and Unlock must be paired, as the try/finally blocks in SetFontData and SetPenData do,
    /// because Monitor.Exit throws when the thread does not hold the lock.
    /// </summary>
    protected internal void Lock()
    {
      if (this.FOwnerLock != null)
      {
        Monitor.Enter(this.FOwnerLock);
      }
    }

    /// <summary>
    /// Exits whatever object FOwnerLock holds at this moment, so the pair only balances if
    /// OwnerLock is not reassigned between Lock and Unlock.
    /// </summary>
    protected internal void Unlock()
    {
      if (this.FOwnerLock != null)
      {
        Monitor.Exit(this.FOwnerLock);
      }
    }

    public bool HandleAllocated()
    {
      int num;
      // True only when a resource exists and its Handle is already nonzero; unlike reading Handle
      // on TFont or TPen, this never creates a handle.
      if (this.FResource == null || this.FResource.Handle == 0)
      {
        num = 0;
      }
      else
      {
        num = 1;
      }
      return num != 0;
    }

    public override int GetHashCode()
    {
      int num1 = base.GetHashCode();
      if (this.FResource != null)
        num1 ^= this.FResource.GetHashCode() << 1;
      return num1;
    }

    /// <summary>
    /// Synchronized instance methods lock on this object, so reads and writes of the handler are
    /// serialized with the event accessors.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnChange() { return this.FOnChange; }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnChange(TNotifyEvent Value) { this.FOnChange = Value; }
    [Browsable(false)]
    public event TNotifyEvent OnChange
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add { this.set_OnChange(value);  }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        // Clears only when the given delegate equals the stored one, so removing a handler that
        // was already displaced leaves the current handler in place.
        if (this.get_OnChange() == value)
        {
          this.set_OnChange(null);
        }
      }
    }

    [Browsable(false)]
    public object OwnerLock
    {
      get
      {
        return this.FOwnerLock;
      }
      set
      {
        this.FOwnerLock = value;
      }
    }

    protected internal virtual void AssignTo(MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }

    /// <summary>
    /// The explicit IPersistent members forward to the virtual ones, so subclass overrides are also
    /// reached through the interface.
    /// </summary>
    void Borland.Vcl.IPersistent.AssignTo(MarshalByRefObject Dest)
    {
      this.AssignTo(Dest);
    }

    protected internal virtual void DefineProperties(TFiler Filer)
    {
      TPersistentHelper.DefineProperties(this, Filer);
    }

    void Borland.Vcl.IPersistent.DefineProperties(TFiler Filer)
    {
      this.DefineProperties(Filer);
    }

    protected internal virtual MarshalByRefObject GetOwner()
    {
      return TPersistentHelper.GetOwner(this);
    }

    MarshalByRefObject Borland.Vcl.IPersistent.GetOwner()
    {
      return this.GetOwner();
    }

    public TGraphicsObject()
    {
      TPersistentHelper.Create(this);
    }

    /// <summary>
    /// Subclasses handle their own types first and fall back here for any other source.
    /// </summary>
    public virtual void Assign(MarshalByRefObject Source)
    {
      TPersistentHelper.Assign(this, Source);
    }

    public virtual string GetNamePath()
    {
      return TPersistentHelper.GetNamePath(this);
    }

    public virtual IDesignerNotify GetRootDesigner()
    {
      return TPersistentHelper.GetRootDesigner(this);
    }

    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof (ClassReference))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(MethodFlags.StaticMethod)]
    public static string ClassName(TGraphicsObject.GraphicsObjectMetaclass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(MethodFlags.StaticMethod)]
    public static bool ClassNameIs(TGraphicsObject.GraphicsObjectMetaclass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(MethodFlags.StaticMethod)]
    [return: TAliasType(typeof (ClassReference))]
    public static ClassReference ClassParent(TGraphicsObject.GraphicsObjectMetaclass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(MethodFlags.StaticMethod)]
    public static Type ClassInfo(TGraphicsObject.GraphicsObjectMetaclass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(MethodFlags.StaticMethod)]
    public static bool InheritsFrom(TGraphicsObject.GraphicsObjectMetaclass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(MethodFlags.StaticMethod)]
    public static System.Reflection.MemberInfo MethodAddress(TGraphicsObject.GraphicsObjectMetaclass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(MethodFlags.StaticMethod)]
    public static string MethodName(TGraphicsObject.GraphicsObjectMetaclass Self, System.Reflection.MemberInfo ACode)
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
    static TGraphicsObject()
    {
      // Runs the Graphics unit's static initialization first, which the font and pen code relies
      // on for FontManager, PenManager and the default data.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.Graphics).TypeHandle);
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class GraphicsObjectMetaclass : ClassReference
    {
      /// <summary>
      /// Singleton class reference, created by the static constructor below.
      /// </summary>
      public static TGraphicsObject.GraphicsObjectMetaclass Instance;

      public GraphicsObjectMetaclass()
      {
        this.FInstanceTypeHandle = typeof (TGraphicsObject).TypeHandle;
      }

      static GraphicsObjectMetaclass()
      {
        // Instance is assigned before TGraphicsObject's class constructor runs, so code reached
        // from there can already read it.
        TGraphicsObject.GraphicsObjectMetaclass.Instance = new TGraphicsObject.GraphicsObjectMetaclass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (TGraphicsObject).TypeHandle);
      }

      public virtual object CreateInstance()
      {
        // Builds a plain TGraphicsObject; the font and pen metaclasses override this to build
        // their own types.
        object obj = (object) new TGraphicsObject();
        return obj;
      }
    }
  }



    [TUnitName("Borland.Vcl.Graphics")]
  public partial class TFont : TGraphicsObject
  {
    /// <summary>
    /// Kept on the font rather than in the shared font data, so changing it never involves
    /// FontManager.
    /// </summary>
    internal TColor FColor;
    /// <summary>
    /// Optional notifier that Changed calls after the OnChange handler.
    /// </summary>
    internal IChangeNotifier FNotify;
    /// <summary>
    /// Resolution used to convert between Size in points and Height in pixels.
    /// </summary>
    internal int FPixelsPerInch;

    internal TFontData GetFontData()
        {
          // Works on a copy so edits do not reach other fonts sharing the same record until the
          // copy passes through SetFontData.
          TFontData TFontData = ((TFontData) this.FResource).Clone();
          return TFontData;
        }

    internal void SetFontData(TFontData FontData)
        {
          this.Lock();
          try
          {
            // Hands the new data to FontManager for this font; the setters then check the clone's
            // RefCount to decide whether to free it.
            Units.Graphics.FontManager.ChangeResource(this, FontData);
          }
          finally
          {
            this.Unlock();
          }
        }

    protected internal override void Changed()
        {
          base.Changed();
          if (this.FNotify != null)
          {
            this.FNotify.Changed();
          }
        }

    [return: HFONT]
    protected internal uint GetHandle()
        {
          TFontData fontData = (TFontData) this.FResource;
          uint num;
          bool flag;
          tagLOGFONT logFont = default(tagLOGFONT);
          // Double-checked: a cheap test outside the lock, repeated inside, because another thread
          // may have created the handle in the meantime. Without the second test, one record could
          // get two GDI fonts.
          if (fontData.Handle == 0)
          {
            Units.Graphics.FontManager.Lock();
            try
            {
              if (fontData.Handle == 0)
              {
                // Height is copied unchanged; a negative value selects by character height and a
                // positive one by cell height. A width of 0 lets GDI choose.
                logFont.lfHeight = fontData.Height;
                logFont.lfWidth = 0;
                // Escapement and orientation both take Orientation, in tenths of a degree, so the
                // baseline and the glyphs rotate together.
                logFont.lfEscapement = fontData.Orientation;
                logFont.lfOrientation = fontData.Orientation;
                // Bold gives weight 700; anything else gives 400, so no other weights can be
                // expressed.
                if ((fontData.Style & TFontStyles.fsBold) != 0)
                    logFont.lfWeight = 700;
                else
                    logFont.lfWeight = 400;
                logFont.lfItalic = (byte) ((fontData.Style & TFontStyles.fsItalic) != 0 ? 1 : 0);
                logFont.lfUnderline = (byte) ((fontData.Style & TFontStyles.fsUnderline) != 0 ? 1 : 0);
                logFont.lfStrikeOut = (byte) ((fontData.Style & TFontStyles.fsStrikeOut) != 0 ? 1 : 0);
                logFont.lfCharSet = (byte) fontData.Charset;
                string name = fontData.Name;
                // CompareText ignores case, so "default" or "DEFAULT" also resolve to the face
                // name of DefFontData.
                flag = Units.SysUtils.CompareText(name, "Default") == 0;
                if (flag)
                  logFont.lfFaceName = Units.Graphics.DefFontData.Name;
                else
                  logFont.lfFaceName = fontData.Name;
                // When Win32Platform is 1, the default charset is SHIFTJIS and this record is the
                // default font data, the charset is forced to SHIFTJIS regardless of Charset.
                if (Units.SysUtils.Win32Platform == 1 && Units.Graphics.GetDefFontCharSet() == TFontCharset.SHIFTJIS_CHARSET && Units.Graphics.IsDefaultFont((TFontData) this.FResource))
                    logFont.lfCharSet = (byte) TFontCharset.SHIFTJIS_CHARSET;
                logFont.lfQuality = 0;
                // Rotated fonts request output precision 7; unrotated fonts use 0.
                if (logFont.lfOrientation != 0)
                    logFont.lfOutPrecision = 7;
                else
                    logFont.lfOutPrecision = 0;
                logFont.lfClipPrecision = 0;
                // Variable pitch maps to 2, fixed to 1 and any other value to 0; the family bits
                // stay zero.
                switch (fontData.Pitch)
                {
                  case TFontPitch.fpVariable:
                    logFont.lfPitchAndFamily = 2;
                    break;
                  case TFontPitch.fpFixed:
                    logFont.lfPitchAndFamily = 1;
                    break;
                  default:
                    logFont.lfPitchAndFamily = 0;
                    break;
                }
                // Stored on the shared record, so every font referring to it reuses this one GDI
                // object.
                fontData.FontHandle = Units.Windows.CreateFontIndirect(ref logFont);
              }
            }
            finally
            {
              Units.Graphics.FontManager.Unlock();
            }
          }
          // Read after the lock is released; once the handle is set it is not cleared here.
          num = (uint) fontData.Handle;
          return num;
        }

    protected internal int GetHeight()
        {
          int num = ((TFontData) this.FResource).Height;
          return num;
        }

    [return: TFontName]
    protected internal string GetName()
        {
          string str = ((TFontData) this.FResource).Name;
          return str;
        }

    protected internal int GetOrientation()
        {
          int num = ((TFontData) this.FResource).Orientation;
          return num;
        }

    protected internal TFontPitch GetPitch()
        {
          TFontPitch fontPitch = ((TFontData) this.FResource).Pitch;
          return fontPitch;
        }

    protected internal int GetSize()
        {
          // Converts pixels to points: Height -16 at 96 PPI gives MulDiv(-16, 72, 96) = -12,
          // negated to 12. A positive Height yields a negative Size.
          int Value = -Units.Windows.MulDiv(this.Height, 72, this.FPixelsPerInch);
          return Value;
        }

    protected internal TFontStyles GetStyle()
        {
          TFontStyles fontStyles = ((TFontData) this.FResource).Style;
          return fontStyles;
        }

    protected internal TFontCharset GetCharset()
        {
          TFontCharset fontCharset = ((TFontData) this.FResource).Charset;
          return fontCharset;
        }

    protected internal void SetColor([In] TColor Value)
        {
          // Changed fires only when the color actually differs.
          if (this.FColor != Value)
          {
            this.FColor = Value;
            this.Changed();
          }
        }

    protected internal void SetHandle([In] [HFONT] uint Value)
        {
          // Reading Handle first may create the current GDI font. The new record is derived from
          // the given handle by GetHandleFontData.
          if ((long) this.Handle != (long) Value)
          {
            uint Handle = Value;
            TFontData handleFontdata = Units.Graphics.GetHandleFontData(Handle);
            this.SetFontData(handleFontdata);
          }
        }

    protected internal void SetHeight([In] int Value)
        {
          // Each setter follows the same steps: skip if unchanged, clone, set one field, submit,
          // then free the clone if nothing took it.
          if (Value != this.Height)
          {
            TFontData fontData = this.GetFontData();
            fontData.Height = Value;
            this.SetFontData(fontData);
            // A nonzero RefCount after submission means the clone is now referenced and must stay
            // alive.
            if (fontData.RefCount == 0)
            {
              fontData.Free();
            }
          }
        }

    protected internal void SetOrientation([In] int Value)
        {
          if (Value != this.Orientation)
          {
            TFontData fontData = this.GetFontData();
            fontData.Orientation = Value;
            this.SetFontData(fontData);
            if (fontData.RefCount == 0)
            {
              fontData.Free();
            }
          }
        }

    protected internal void SetName([In] [TFontName] string Value)
        {
          // An empty name is ignored. Any other name is submitted even when it equals the current
          // one, unlike the other setters.
          if (Borland.Delphi.Units.System.CompareStr(Value, "") == 0)
            return;
          TFontData fontData = this.GetFontData();
          fontData.Name = Value;
          this.SetFontData(fontData);
          if (fontData.RefCount != 0)
            return;
          fontData.Free();
        }

    protected internal void SetPitch([In] TFontPitch Value)
        {
          if (Value != this.Pitch)
          {
            TFontData fontData = this.GetFontData();
            fontData.Pitch = Value;
            this.SetFontData(fontData);
            if (fontData.RefCount == 0)
            {
              fontData.Free();
            }
          }
        }

    protected internal void SetSize([In] int Value)
        {
          // Size 12 at 96 PPI gives Height -MulDiv(12, 96, 72) = -16. Going through the Height
          // setter means an unchanged result does nothing.
          this.Height = -Units.Windows.MulDiv(Value, this.FPixelsPerInch, 72);
        }

    protected internal void SetStyle([In] TFontStyles Value)
        {
          if (Value != this.Style)
          {
            TFontData fontData = this.GetFontData();
            fontData.Style = Value;
            this.SetFontData(fontData);
            if (fontData.RefCount == 0)
            {
              fontData.Free();
            }
          }
        }

    protected internal void SetCharset([In] TFontCharset Value)
        {
          if (Value != this.Charset)
          {
            TFontData fontData = this.GetFontData();
            fontData.Charset = Value;
            this.SetFontData(fontData);
            if (fontData.RefCount == 0)
            {
              fontData.Free();
            }
          }
        }

    public TFont()
        {
          // A new font starts on the shared default font data, entered through FontManager.
          this.FResource = Units.Graphics.FontManager.EnterResource(Units.Graphics.DefFontData);
          this.FColor = (TColor) (-16777208);
          this.FPixelsPerInch = Units.Graphics.ScreenLogPixels;
        }

    public override void Assign(MarshalByRefObject Source)
        {
          if (Source is TFont)
          {
            // Takes this font's lock before the source's, and holds both while copying.
            this.Lock();
            try
            {
              TFont tFont = (TFont) Source;
              tFont.Lock();
              try
              {
                // The source's record is passed directly rather than a clone, so there is nothing
                // to free afterwards.
                this.SetFontData((TFontData) tFont.FResource);
                this.Color = tFont.Color;
                // When resolutions differ, Size is reapplied so the point size is kept: source
                // Height -16 at 96 PPI is 12 pt, which becomes Height -20 at 120 PPI.
                if (this.PixelsPerInch != tFont.PixelsPerInch)
                    this.Size = tFont.Size;
              }
              finally
              {
                tFont.Unlock();
              }
            }
            finally
            {
              this.Unlock();
            }
          }
          else
            base.Assign(Source);
        }

    [Browsable(false)]
    public IChangeNotifier FontAdapter
        {
          get
          {
            IChangeNotifier notifier = this.FNotify;
            return notifier;
          }
          set
          {
            this.FNotify = value;
          }
        }

    [Browsable(false)]
    [HFONT]
    public uint Handle
    {
      [return: HFONT]
      get
      {
        // The first read creates the GDI font; see GetHandle.
        uint Value = this.GetHandle();
        return Value;
      }
      [param: In]
      [param: HFONT]
      set
      {
        this.SetHandle(value);
      }
    }

    [Browsable(false)]
    public int PixelsPerInch
    {
      get
      {
        int pixelsPerInch = this.FPixelsPerInch;
        return pixelsPerInch;
      }
      set
      {
        // Changes only the conversion factor, not Height: Height -16 read at 120 PPI reports Size
        // MulDiv(-16, 72, 120), rounded to -10, so Size 10.
        this.FPixelsPerInch = value;
      }
    }

    [Browsable(true)]
    public TFontCharset Charset
    {
      get
      {
        TFontCharset Value = this.GetCharset();
        return Value;
      }
      [param: In]
      set
      {
        this.SetCharset(value);
      }
    }

    [Browsable(true)]
    public TColor Color
    {
      get
      {
        TColor color = this.FColor;
        return color;
      }
      [param: In]
      set
      {
        this.SetColor(value);
      }
    }

    [Browsable(true)]
    public int Height
    {
      get
      {
        int Value = this.GetHeight();
        return Value;
      }
      [param: In]
      set
      {
        this.SetHeight(value);
      }
    }

    [TFontName]
    [Browsable(true)]
    public string Name
    {
      [return: TFontName]
      get
      {
        string Value = this.GetName();
        return Value;
      }
      [param: In]
      [param: TFontName]
      set
      {
        this.SetName(value);
      }
    }

        [Browsable(true)]
        [DefaultValue(0)]
        public int Orientation
    {
      get
      {
        int Value = this.GetOrientation();
        return Value;
      }
      [param: In]
      set
      {
        this.SetOrientation(value);
      }
    }

    [DefaultValue((short) 0)]
    [Browsable(true)]
    public TFontPitch Pitch
    {
      get
      {
        TFontPitch Value = this.GetPitch();
        return Value;
      }
      [param: In]
      set
      {
        this.SetPitch(value);
      }
    }

    [Browsable(true)]

    public int Size
    {
      get
      {
        int Value = this.GetSize();
        return Value;
      }
      [param: In]
      set
      {
        this.SetSize(value);
      }
    }

    /// <summary>
    /// Always returns false.
    /// </summary>
    public bool stored_Size()
    {
      bool flag = false;
      return flag;
    }

    [Browsable(true)]
        public TFontStyles Style
    {
      get
      {
        TFontStyles Value = this.GetStyle();
        return Value;
      }
      [param: In]
      set
      {
        this.SetStyle(value);
      }
    }

    static TFont()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.Graphics).TypeHandle);
    }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class FontMetaclass : TGraphicsObject.GraphicsObjectMetaclass
        {
            public static new TFont.FontMetaclass Instance;

            public FontMetaclass()
            {
                this.FInstanceTypeHandle = typeof(TFont).TypeHandle;
                // Links to the base metaclass, so ClassParent walks from fonts up to
                // TGraphicsObject.
                this.FClassParent = (ClassReference)TGraphicsObject.GraphicsObjectMetaclass.Instance;
            }

            static FontMetaclass()
            {
                TFont.FontMetaclass.Instance = new TFont.FontMetaclass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFont).TypeHandle);
            }

            public override object CreateInstance()
            {
                // Builds a TFont, which starts on the default font data.
                object obj = (object)new TFont();
                return obj;
            }
        }
    }





  [TUnitName("Borland.Vcl.Graphics")]
  public partial class TPen : TGraphicsObject
  {
    /// <summary>
    /// Kept on the pen rather than in shared pen data, so changing it bypasses PenManager.
    /// </summary>
    internal TPenMode FMode;

    internal TPenData GetPenData()
        {
          // Works on a copy so other pens sharing the record are unaffected until SetPenData runs.
          TPenData TPenData = ((TPenData) this.FResource).Clone();
          return TPenData;
        }

    internal void SetPenData(TPenData PenData)
        {
          this.Lock();
          try
          {
            // The setters check the clone's RefCount afterwards to decide whether to free it.
            Units.Graphics.PenManager.ChangeResource(this, PenData);
          }
          finally
          {
            this.Unlock();
          }
        }

    protected internal TColor GetColor()
        {
          TColor color = ((TPenData) this.FResource).Color;
          return color;
        }

    protected internal void SetColor(TColor Value)
        {
          // Same clone, submit and conditional free pattern as the TFont setters.
          if (this.Color != Value)
          {
            TPenData penData = this.GetPenData();
            penData.Color = Value;
            this.SetPenData(penData);
            if (penData.RefCount == 0)
            {
              penData.Free();
            }
          }
        }

    [return: HPEN]
    protected internal uint GetHandle()
        {
          TPenData penData = (TPenData) this.FResource;
          uint num;
          tagLOGPEN logPen = default(tagLOGPEN);
          // Double-checked under PenManager's lock so that only one GDI pen is created per shared
          // record.
          if (penData.PenHandle == 0u)
          {
            Units.Graphics.PenManager.Lock();
            try
            {
              if (penData.PenHandle == 0u)
              {
                // The style's ordinal indexes PenStyleTable, so an ordinal above 8 would throw
                // IndexOutOfRangeException.
                logPen.lopnStyle = PenStyleTable.PenStyles[(int) (byte) penData.Style];
                // LOGPEN takes the width from the X member of its point; Y is left at zero.
                logPen.lopnWidth.X = penData.Width;
                // ColorToRGB turns the TColor into a plain RGB value before it reaches GDI.
                logPen.lopnColor = (uint) Units.Graphics.ColorToRGB(penData.Color);
                penData.PenHandle = Units.Windows.CreatePenIndirect(ref logPen);
              }
            }
            finally
            {
              Units.Graphics.PenManager.Unlock();
            }
          }
          // Read after the lock is released; the handle is cached on the shared record for all
          // pens using it.
          num = (uint) penData.Handle;
          return num;
        }

    protected internal void SetHandle([HPEN] uint Value)
        {
          // Reading Handle may create the current GDI pen before the comparison.
          if ((long) this.Handle == (long) Value)
            return;
          uint Handle = Value;
          TPenData handleDataPen = Units.Graphics.GetHandlePenData(Handle);
          this.SetPenData(handleDataPen);
        }

    protected internal void SetMode(TPenMode Value)
        {
          // Changed fires only when the mode differs.
          if (this.FMode == Value)
            return;
          this.FMode = Value;
          this.Changed();
        }

    protected internal TPenStyle GetStyle()
        {
          TPenStyle penStyle = ((TPenData) this.FResource).Style;
          return penStyle;
        }

    protected internal void SetStyle(TPenStyle Value)
        {
          if (this.Style != Value)
          {
            TPenData penData = this.GetPenData();
            penData.Style = Value;
            this.SetPenData(penData);
            if (penData.RefCount == 0)
            {
              penData.Free();
            }
          }
        }

    protected internal int GetWidth()
        {
          int num = ((TPenData) this.FResource).Width;
          return num;
        }

    protected internal void SetWidth(int Value)
        {
          // Negative and unchanged widths are ignored; zero is accepted.
          if (Value < 0 || Value == this.Width)
            return;
          TPenData penData = this.GetPenData();
          penData.Width = Value;
          this.SetPenData(penData);
          if (penData.RefCount != 0)
            return;
          penData.Free();
        }

    public TPen()
        {
          // A new pen shares the default pen data and starts in pmCopy mode.
          this.FResource = Units.Graphics.PenManager.EnterResource(Units.Graphics.DefPenData());
          this.FMode = TPenMode.pmCopy;
        }

    public override void Assign(MarshalByRefObject Source)
        {
          if (Source is TPen)
          {
            TPen tpen = (TPen) Source;
            this.Lock();
            try
            {
              tpen.Lock();
              try
              {
                // Copies the source's record by reference; SetMode raises Changed only if the mode
                // differs.
                this.SetPenData((TPenData) tpen.FResource);
                this.SetMode(tpen.FMode);
              }
              finally
              {
                tpen.Unlock();
              }
            }
            finally
            {
              this.Unlock();
            }
          }
          else
            base.Assign(Source);
        }

    [Browsable(false)]
    [HPEN]
    public uint Handle
    {
      [return: HPEN]
      get
      {
        uint Value = this.GetHandle();
        return Value;
      }
      [param: HPEN]
      set
      {
        this.SetHandle(value);
      }
    }

    [DefaultValue(0)]
    [Browsable(true)]
    public TColor Color
    {
      get
      {
        TColor Value = this.GetColor();
        return Value;
      }
      set
      {
        this.SetColor(value);
      }
    }

    [DefaultValue((short) 4)]
    [Browsable(true)]
    public TPenMode Mode
    {
      get
      {
        TPenMode mode = this.FMode;
        return mode;
      }
      set
      {
        this.SetMode(value);
      }
    }

    [Browsable(true)]
    [DefaultValue((short) 0)]
    public TPenStyle Style
    {
      get
      {
        TPenStyle Value = this.GetStyle();
        return Value;
      }
      set
      {
        this.SetStyle(value);
      }
    }

        [Browsable(true)]
        [DefaultValue(1)]
        public int Width
    {
      get
      {
        int Value = this.GetWidth();
        return Value;
      }
      set
      {
        this.SetWidth(value);
      }
    }

    static TPen()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (Borland.Vcl.Units.Graphics).TypeHandle);
    }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class PenMetaclass : TGraphicsObject.GraphicsObjectMetaclass
        {
            public static new TPen.PenMetaclass Instance;

            public PenMetaclass()
            {
                this.FInstanceTypeHandle = typeof(TPen).TypeHandle;
                // Parent is the base metaclass, so ClassParent walks from pens up to
                // TGraphicsObject.
                this.FClassParent = (ClassReference)TGraphicsObject.GraphicsObjectMetaclass.Instance;
            }

            static PenMetaclass()
            {
                TPen.PenMetaclass.Instance = new TPen.PenMetaclass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPen).TypeHandle);
            }

            public override object CreateInstance()
            {
                // Builds a TPen on the default pen data.
                object obj = (object)new TPen();
                return obj;
            }
        }
    }

  // The LOGPEN style of each TPenStyle.
  internal static class PenStyleTable
  {
    /// <summary>
    /// Position i holds the value for the TPenStyle whose ordinal is i, so the order must match the
    /// enum's declaration order.
    /// </summary>
    internal static readonly uint[] PenStyles = new uint[] {
      0 /*PS_SOLID*/, 1 /*PS_DASH*/, 2 /*PS_DOT*/, 3 /*PS_DASHDOT*/, 4 /*PS_DASHDOTDOT*/, 5 /*PS_NULL*/,
      6 /*PS_INSIDEFRAME*/, 7 /*PS_USERSTYLE*/, 8 /*PS_ALTERNATE*/ };
  }
}
