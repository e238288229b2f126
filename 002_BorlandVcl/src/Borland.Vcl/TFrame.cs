/*
 * Re-exposes properties and events inherited from TCustomFrame as public members of TFrame, each
 * passing straight through to the base member of the same name without adding state, checks or
 * conversions. Some values are C# properties carrying designer attributes, some are
 * get_/set_/stored_ method trios, and each event has synchronized get_/set_ accessors plus a C#
 * event whose add/remove forward to the base event. The nested FrameMetaclass serves as a class
 * reference: its static constructor builds one SharedInstance holding TFrame's type handle and its
 * parent class info, and CreateInstance turns an owner into a new TFrame. Type initialization is
 * chained: FrameMetaclass's static constructor runs TFrame's, and TFrame's runs the one on
 * Borland.Vcl.Units.Forms, so touching either type first initializes that unit.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace Borland.Vcl
{
  /// <summary>Unit: Borland.Vcl.Forms</summary>
  [Borland.Delphi.TUnitName("Borland.Vcl.Forms")]
  public partial class TFrame : Borland.Vcl.TCustomFrame
  {
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public partial class FrameMetaclass : Borland.Vcl.TCustomFrame.FrameClassInfo
    {
      // The class reference of TFrame.
      public static FrameMetaclass SharedInstance;

      /// <summary>
      /// Fills the two inherited fields that describe the class this object stands for: the runtime
      /// handle of TFrame, which matches the type CreateInstance builds, and the class info of its
      /// parent. The static constructor runs this once for SharedInstance, and nothing here stops
      /// other code from building more instances.
      /// </summary>
      public FrameMetaclass ()
      {
        // typeof(TFrame).TypeHandle only names the type and does not run TFrame's static
        // constructor, which is why the static constructor below forces that step itself.
        FInstanceTypeHandle = typeof(TFrame).TypeHandle;
        // Links this class info to the one exposed by TCustomFrame.FrameClassInfo, mirroring the
        // C# inheritance of TFrame from TCustomFrame, so a walk through FClassParent climbs from
        // TFrame to its base class.
        FClassParent = TCustomFrame.FrameClassInfo.FrameClass;
      }

      /// <summary>
      /// The CLR runs this once, before FrameMetaclass's static members are first used or its first
      /// instance is built. Its steps run in a set order: first create and publish SharedInstance,
      /// then run TFrame's type initializer, which in turn runs the initializer for the Forms unit.
      /// </summary>
      static FrameMetaclass ()
      {
        // Assigned before TFrame's class constructor is forced, so code reached through that chain
        // on the same thread that reads FrameMetaclass.SharedInstance gets this object and not
        // null. Building the instance here also runs the instance constructor above, which reads
        // TCustomFrame's class info at this moment.
        SharedInstance = new TFrame.FrameMetaclass();
        // RunClassConstructor runs TFrame's static constructor if it has not run yet and does
        // nothing otherwise, so calling it again is harmless. Its result is that holding the class
        // reference is enough to have TFrame and the Forms unit initialized before any frame is
        // built.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFrame).TypeHandle);
      }

      /// <summary>
      /// Factory used through the class reference: each call builds a new TFrame and hands it back
      /// typed as object, so callers cast it to TFrame or a base type. AOwner goes unchanged to the
      /// TFrame constructor and from there to TCustomFrame's, and a null owner is passed on as is,
      /// with no check here.
      /// </summary>
      public override object CreateInstance(System.ComponentModel.Component AOwner)
      {
        // The override must return object, so the new frame is returned under that type. Since
        // nothing is cached, two calls with the same owner produce two distinct frames.
        object tempResult24 = (new TFrame(AOwner));
        return tempResult24;
      }

    }

    #region Property Redirects

    /// <summary>
    /// Browsable(true) makes the designer property grid list Align, and DefaultValue gives the
    /// designer its reference value, written as the short 0. The property itself keeps nothing and
    /// reads and writes the inherited Align.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((short)0)]
    public TAlign Align
    {
      get
      {
        // The base qualifier is required: it reaches the inherited Align rather than this property
        // of the same name, and without it the getter would call itself until the stack overflows.
        TAlign tempResult0 = base.Align;
        return tempResult0;
      }

      set
      {
        // The value goes to the inherited setter unchecked, so any range check, relayout or side
        // effect is whatever the base setter does.
        base.Align = value;
      }

    }

    /// <summary>
    /// Anchors is exposed as a pair of plain methods rather than a C# property, so C# callers write
    /// get_Anchors() and set_Anchors(value). The read goes to the inherited Anchors property
    /// through base, since TFrame declares no Anchors property of its own.
    /// </summary>
    public TAnchors get_Anchors()
    {
      TAnchors tempResult1 = base.Anchors;
      return tempResult1;
    }

    /// <summary>
    /// Writes the inherited Anchors, so a later get_Anchors returns whatever the base property then
    /// reports, not a copy kept here.
    /// </summary>
    public void set_Anchors(TAnchors Value)
    {
      base.Anchors = Value;
    }

    /// <summary>
    /// Third member of the Anchors trio: it returns the base stored_Anchors answer unchanged and
    /// adds no rule of its own. The same shape repeats for BiDiMode, Enabled, Color, Ctl3D, Font,
    /// ShowHint and Visible.
    /// </summary>
    public bool stored_Anchors()
    {
      bool tempResult2 = base.stored_Anchors();
      return tempResult2;
    }

    /// <summary>
    /// Same redirect pattern as Align: browsable in the designer, default written as the short 0,
    /// with both accessors going to the inherited AutoScroll.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((short)0)]
    public bool AutoScroll
    {
      get
      {
        bool tempResult3 = base.AutoScroll;
        return tempResult3;
      }

      set
      {
        base.AutoScroll = value;
      }

    }

    /// <summary>
    /// AutoSize follows the same pattern; setting it here has exactly the effect of setting the
    /// inherited AutoSize, since the setter only forwards.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((short)0)]
    public bool AutoSize
    {
      get
      {
        bool tempResult6 = base.AutoSize;
        return tempResult6;
      }

      set
      {
        base.AutoSize = value;
      }

    }

    /// <summary>
    /// BiDiMode is a method trio rather than a property. ParentBiDiMode below is a separate
    /// redirect, and any link between the two values comes from the base members, not from this
    /// code.
    /// </summary>
    public TBiDiMode get_BiDiMode()
    {
      TBiDiMode tempResult7 = base.BiDiMode;
      return tempResult7;
    }

    /// <summary>
    /// Passes the new mode to the inherited BiDiMode setter unchanged.
    /// </summary>
    public void set_BiDiMode(TBiDiMode Value)
    {
      base.BiDiMode = Value;
    }

    public bool stored_BiDiMode()
    {
      bool tempResult8 = base.stored_BiDiMode();
      return tempResult8;
    }

    /// <summary>
    /// Unlike most properties here, Constraints carries Browsable(true) but no DefaultValue
    /// attribute. Both accessors go to the inherited member.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true)]
    public TSizeConstraints Constraints
    {
      get
      {
        TSizeConstraints tempResult9 = base.Constraints;
        return tempResult9;
      }

      set
      {
        // The object reference, null included, is handed to the inherited setter as is. Whether it
        // is stored or its values taken over is decided there.
        base.Constraints = value;
      }

    }

    /// <summary>
    /// DockSite is browsable, with its default written as the short 0, and is forwarded to the
    /// inherited property.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((short)0)]
    public bool DockSite
    {
      get
      {
        bool tempResult10 = base.DockSite;
        return tempResult10;
      }

      set
      {
        base.DockSite = value;
      }

    }

    /// <summary>
    /// DragCursor carries the short -12 as its designer default. The value is passed to
    /// DefaultValueAttribute exactly as written, and both accessors reach the inherited DragCursor.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((short)-12)]
    public TCursor DragCursor
    {
      get
      {
        TCursor tempResult11 = base.DragCursor;
        return tempResult11;
      }

      set
      {
        base.DragCursor = value;
      }

    }

    /// <summary>
    /// DragKind and DragMode below share one shape: browsable, default written as the short 0,
    /// forwarded to the base.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((short)0)]
    public TDragKind DragKind
    {
      get
      {
        TDragKind tempResult12 = base.DragKind;
        return tempResult12;
      }

      set
      {
        base.DragKind = value;
      }

    }

    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((short)0)]
    public TDragMode DragMode
    {
      get
      {
        TDragMode tempResult13 = base.DragMode;
        return tempResult13;
      }

      set
      {
        base.DragMode = value;
      }

    }

    /// <summary>
    /// Enabled is exposed as get_/set_/stored_ methods. Each goes to the matching inherited member,
    /// so reading right after a write returns what the base property reports.
    /// </summary>
    public bool get_Enabled()
    {
      bool tempResult14 = base.Enabled;
      return tempResult14;
    }

    public void set_Enabled(bool Value)
    {
      base.Enabled = Value;
    }

    /// <summary>
    /// Returns the base decision for Enabled unchanged.
    /// </summary>
    public bool stored_Enabled()
    {
      bool tempResult15 = base.stored_Enabled();
      return tempResult15;
    }

    /// <summary>
    /// Color trio: the read goes to the inherited Color. ParentColor further down is a separate
    /// redirect to its own base property.
    /// </summary>
    public TColor get_Color()
    {
      TColor tempResult16 = base.Color;
      return tempResult16;
    }

    public void set_Color(TColor Value)
    {
      base.Color = Value;
    }

    public bool stored_Color()
    {
      bool tempResult17 = base.stored_Color();
      return tempResult17;
    }

    /// <summary>
    /// Ctl3D trio, forwarding like the others. It pairs by name with the ParentCtl3D property
    /// below, but both only pass through.
    /// </summary>
    public bool get_Ctl3D()
    {
      bool tempResult18 = base.Ctl3D;
      return tempResult18;
    }

    public void set_Ctl3D(bool Value)
    {
      base.Ctl3D = Value;
    }

    public bool stored_Ctl3D()
    {
      bool tempResult19 = base.stored_Ctl3D();
      return tempResult19;
    }

    /// <summary>
    /// Returns the TFont object the base property exposes, with nothing wrapped or cached here.
    /// </summary>
    public TFont get_Font()
    {
      TFont tempResult20 = base.Font;
      return tempResult20;
    }

    /// <summary>
    /// Passes the font reference, null included, straight to the inherited setter.
    /// </summary>
    public void set_Font(TFont Value)
    {
      base.Font = Value;
    }

    public bool stored_Font()
    {
      bool tempResult21 = base.stored_Font();
      return tempResult21;
    }

    /// <summary>
    /// Padding, like Constraints, is browsable with no DefaultValue attribute and forwards both
    /// ways.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true)]
    public TPadding Padding
    {
      get
      {
        TPadding tempResult22 = base.Padding;
        return tempResult22;
      }

      set
      {
        base.Padding = value;
      }

    }

    /// <summary>
    /// The Parent* properties in this stretch all carry the short -1 as their designer default and
    /// all forward to inherited members of the same name.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((short)-1)]
    public bool ParentBackground
    {
      get
      {
        bool tempResult23 = base.ParentBackground;
        return tempResult23;
      }

      set
      {
        base.ParentBackground = value;
      }

    }

    /// <summary>
    /// Both accessors reach the inherited ParentBiDiMode. This redirect keeps nothing that ties it
    /// to the BiDiMode trio above.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((short)-1)]
    public bool ParentBiDiMode
    {
      get
      {
        bool tempResult27 = base.ParentBiDiMode;
        return tempResult27;
      }

      set
      {
        base.ParentBiDiMode = value;
      }

    }

    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((short)-1)]
    public bool ParentColor
    {
      get
      {
        bool tempResult28 = base.ParentColor;
        return tempResult28;
      }

      set
      {
        base.ParentColor = value;
      }

    }

    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((short)-1)]
    public bool ParentCtl3D
    {
      get
      {
        bool tempResult29 = base.ParentCtl3D;
        return tempResult29;
      }

      set
      {
        base.ParentCtl3D = value;
      }

    }

    /// <summary>
    /// ParentFont forwards like its neighbours, and the setter writes only the inherited member.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((short)-1)]
    public bool ParentFont
    {
      get
      {
        bool tempResult30 = base.ParentFont;
        return tempResult30;
      }

      set
      {
        base.ParentFont = value;
      }

    }

    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((short)-1)]
    public bool ParentShowHint
    {
      get
      {
        bool tempResult31 = base.ParentShowHint;
        return tempResult31;
      }

      set
      {
        base.ParentShowHint = value;
      }

    }

    /// <summary>
    /// PopupMenu is browsable with no DefaultValue attribute. The setter hands any reference, null
    /// included, to the base without a check.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true)]
    public TPopupMenu PopupMenu
    {
      get
      {
        TPopupMenu tempResult32 = base.PopupMenu;
        return tempResult32;
      }

      set
      {
        base.PopupMenu = value;
      }

    }

    /// <summary>
    /// ShowHint trio: get_, set_ and stored_ each call the inherited member of the same name.
    /// </summary>
    public bool get_ShowHint()
    {
      bool tempResult33 = base.ShowHint;
      return tempResult33;
    }

    public void set_ShowHint(bool Value)
    {
      base.ShowHint = Value;
    }

    public bool stored_ShowHint()
    {
      bool tempResult34 = base.stored_ShowHint();
      return tempResult34;
    }

    /// <summary>
    /// TabOrder has the short -1 as its designer default and forwards to the inherited TabOrder.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((short)-1)]
    public TTabOrder TabOrder
    {
      get
      {
        TTabOrder tempResult35 = base.TabOrder;
        return tempResult35;
      }

      set
      {
        base.TabOrder = value;
      }

    }

    /// <summary>
    /// TabStop is browsable, with its default written as the short 0, and forwarded.
    /// </summary>
    [System.ComponentModel.BrowsableAttribute(true)]
    [System.ComponentModel.DefaultValueAttribute((short)0)]
    public bool TabStop
    {
      get
      {
        bool tempResult36 = base.TabStop;
        return tempResult36;
      }

      set
      {
        base.TabStop = value;
      }

    }

    /// <summary>
    /// Visible trio closes the property redirects. None of these property members is synchronized,
    /// unlike every event accessor that follows.
    /// </summary>
    public bool get_Visible()
    {
      bool tempResult37 = base.Visible;
      return tempResult37;
    }

    public void set_Visible(bool Value)
    {
      base.Visible = Value;
    }

    /// <summary>
    /// Returns the base stored_Visible result unchanged.
    /// </summary>
    public bool stored_Visible()
    {
      bool tempResult38 = base.stored_Visible();
      return tempResult38;
    }

    #endregion Property Redirects

    #region Event Redirects

    /// <summary>
    /// MethodImplOptions.Synchronized on an instance method holds a lock on the TFrame instance for
    /// the whole call. Every event get_, set_, add and remove below therefore runs one at a time
    /// per frame, and also waits on any other code holding lock(frame). Different frames do not
    /// block each other.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TAlignInsertBeforeEvent get_OnAlignInsertBefore()
    {
      TAlignInsertBeforeEvent tempResult40 = base.get_OnAlignInsertBefore();
      return tempResult40;
    }

    /// <summary>
    /// Replaces the handler through the base setter while holding the frame's lock.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnAlignInsertBefore(TAlignInsertBeforeEvent Value)
    {
      base.set_OnAlignInsertBefore(Value);
    }

    /// <summary>
    /// Custom add and remove make C# += and -= on a TFrame go to the inherited event. TFrame holds
    /// no delegate field of its own, so handlers attached here and through set_OnAlignInsertBefore
    /// both reach base members.
    /// </summary>
    public event TAlignInsertBeforeEvent OnAlignInsertBefore
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        // Runs under the same instance lock as get_ and set_, so adding a handler cannot
        // interleave with a set_ call on the same frame.
        base.OnAlignInsertBefore += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnAlignInsertBefore -= value;
      }

    }

    /// <summary>
    /// OnAlignPosition repeats the synchronized get_/set_/add/remove shape, each accessor passing
    /// through to the base.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TAlignPositionEvent get_OnAlignPosition()
    {
      TAlignPositionEvent tempResult41 = base.get_OnAlignPosition();
      return tempResult41;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnAlignPosition(TAlignPositionEvent Value)
    {
      base.set_OnAlignPosition(Value);
    }

    public event TAlignPositionEvent OnAlignPosition
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnAlignPosition += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnAlignPosition -= value;
      }

    }

    /// <summary>
    /// OnCanResize, like every event here, exists both as accessor methods and as a C# event, and
    /// both routes reach the base.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TCanResizeEvent get_OnCanResize()
    {
      TCanResizeEvent tempResult42 = base.get_OnCanResize();
      return tempResult42;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnCanResize(TCanResizeEvent Value)
    {
      base.set_OnCanResize(Value);
    }

    public event TCanResizeEvent OnCanResize
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnCanResize += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnCanResize -= value;
      }

    }

    /// <summary>
    /// OnClick is a TNotifyEvent, like OnDblClick, OnEnter, OnExit, OnMouseEnter, OnMouseLeave and
    /// OnResize, so one handler method of that delegate type can be attached to any of them.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnClick()
    {
      TNotifyEvent tempResult43 = base.get_OnClick();
      return tempResult43;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnClick(TNotifyEvent Value)
    {
      base.set_OnClick(Value);
    }

    /// <summary>
    /// The only event in this file with a stored_ companion. It is synchronized like the OnClick
    /// accessors and returns the base answer unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public bool stored_OnClick()
    {
      bool tempResult44 = base.stored_OnClick();
      return tempResult44;
    }

    public event TNotifyEvent OnClick
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        // Forwards the handler to the inherited OnClick event while holding the frame lock.
        base.OnClick += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnClick -= value;
      }

    }

    /// <summary>
    /// OnConstrainedResize uses the same synchronized redirects, with no logic beyond the call to
    /// the base.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TConstrainedResizeEvent get_OnConstrainedResize()
    {
      TConstrainedResizeEvent tempResult45 = base.get_OnConstrainedResize();
      return tempResult45;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnConstrainedResize(TConstrainedResizeEvent Value)
    {
      base.set_OnConstrainedResize(Value);
    }

    public event TConstrainedResizeEvent OnConstrainedResize
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnConstrainedResize += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnConstrainedResize -= value;
      }

    }

    /// <summary>
    /// OnContextPopup accessors pass through under the instance lock.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TContextPopupEvent get_OnContextPopup()
    {
      TContextPopupEvent tempResult46 = base.get_OnContextPopup();
      return tempResult46;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnContextPopup(TContextPopupEvent Value)
    {
      base.set_OnContextPopup(Value);
    }

    public event TContextPopupEvent OnContextPopup
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnContextPopup += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnContextPopup -= value;
      }

    }

    /// <summary>
    /// OnDblClick shares the TNotifyEvent type with OnClick, but the two are separate base members,
    /// so setting one leaves the other as it was.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnDblClick()
    {
      TNotifyEvent tempResult47 = base.get_OnDblClick();
      return tempResult47;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnDblClick(TNotifyEvent Value)
    {
      base.set_OnDblClick(Value);
    }

    public event TNotifyEvent OnDblClick
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnDblClick += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDblClick -= value;
      }

    }

    /// <summary>
    /// OnDockDrop and OnDockOver below forward their docking events unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDockDropEvent get_OnDockDrop()
    {
      TDockDropEvent tempResult48 = base.get_OnDockDrop();
      return tempResult48;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnDockDrop(TDockDropEvent Value)
    {
      base.set_OnDockDrop(Value);
    }

    public event TDockDropEvent OnDockDrop
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnDockDrop += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDockDrop -= value;
      }

    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDockOverEvent get_OnDockOver()
    {
      TDockOverEvent tempResult49 = base.get_OnDockOver();
      return tempResult49;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnDockOver(TDockOverEvent Value)
    {
      base.set_OnDockOver(Value);
    }

    public event TDockOverEvent OnDockOver
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnDockOver += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDockOver -= value;
      }

    }

    /// <summary>
    /// OnDragDrop and OnDragOver use their own delegate types, and every accessor reaches the base
    /// member of the same name.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDragDropEvent get_OnDragDrop()
    {
      TDragDropEvent tempResult50 = base.get_OnDragDrop();
      return tempResult50;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnDragDrop(TDragDropEvent Value)
    {
      base.set_OnDragDrop(Value);
    }

    public event TDragDropEvent OnDragDrop
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnDragDrop += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDragDrop -= value;
      }

    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TDragOverEvent get_OnDragOver()
    {
      TDragOverEvent tempResult51 = base.get_OnDragOver();
      return tempResult51;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnDragOver(TDragOverEvent Value)
    {
      base.set_OnDragOver(Value);
    }

    public event TDragOverEvent OnDragOver
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnDragOver += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDragOver -= value;
      }

    }

    /// <summary>
    /// OnEndDock and OnEndDrag both use TEndDragEvent, so one handler can be attached to both,
    /// while each remains its own base event.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDock()
    {
      TEndDragEvent tempResult52 = base.get_OnEndDock();
      return tempResult52;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnEndDock(TEndDragEvent Value)
    {
      base.set_OnEndDock(Value);
    }

    public event TEndDragEvent OnEndDock
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnEndDock += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEndDock -= value;
      }

    }

    /// <summary>
    /// Reads the inherited OnEndDrag handler while holding the frame lock.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDrag()
    {
      TEndDragEvent tempResult53 = base.get_OnEndDrag();
      return tempResult53;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnEndDrag(TEndDragEvent Value)
    {
      base.set_OnEndDrag(Value);
    }

    public event TEndDragEvent OnEndDrag
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnEndDrag += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEndDrag -= value;
      }

    }

    /// <summary>
    /// OnEnter and OnExit are TNotifyEvent redirects with the same synchronized shape.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnEnter()
    {
      TNotifyEvent tempResult54 = base.get_OnEnter();
      return tempResult54;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnEnter(TNotifyEvent Value)
    {
      base.set_OnEnter(Value);
    }

    public event TNotifyEvent OnEnter
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnEnter += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEnter -= value;
      }

    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnExit()
    {
      TNotifyEvent tempResult55 = base.get_OnExit();
      return tempResult55;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnExit(TNotifyEvent Value)
    {
      base.set_OnExit(Value);
    }

    public event TNotifyEvent OnExit
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnExit += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnExit -= value;
      }

    }

    /// <summary>
    /// OnGetSiteInfo forwards like the other docking-related events.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TGetSiteInfoEvent get_OnGetSiteInfo()
    {
      TGetSiteInfoEvent tempResult56 = base.get_OnGetSiteInfo();
      return tempResult56;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnGetSiteInfo(TGetSiteInfoEvent Value)
    {
      base.set_OnGetSiteInfo(Value);
    }

    public event TGetSiteInfoEvent OnGetSiteInfo
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnGetSiteInfo += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnGetSiteInfo -= value;
      }

    }

    /// <summary>
    /// OnMouseActivate accessors forward under the lock.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TMouseActivateEvent get_OnMouseActivate()
    {
      TMouseActivateEvent tempResult57 = base.get_OnMouseActivate();
      return tempResult57;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnMouseActivate(TMouseActivateEvent Value)
    {
      base.set_OnMouseActivate(Value);
    }

    public event TMouseActivateEvent OnMouseActivate
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseActivate += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseActivate -= value;
      }

    }

    /// <summary>
    /// OnMouseDown and OnMouseUp share the TMouseEvent type and are forwarded independently of each
    /// other.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TMouseEvent get_OnMouseDown()
    {
      TMouseEvent tempResult58 = base.get_OnMouseDown();
      return tempResult58;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnMouseDown(TMouseEvent Value)
    {
      base.set_OnMouseDown(Value);
    }

    public event TMouseEvent OnMouseDown
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseDown += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseDown -= value;
      }

    }

    /// <summary>
    /// OnMouseEnter and OnMouseLeave are TNotifyEvent redirects.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnMouseEnter()
    {
      TNotifyEvent tempResult59 = base.get_OnMouseEnter();
      return tempResult59;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnMouseEnter(TNotifyEvent Value)
    {
      base.set_OnMouseEnter(Value);
    }

    public event TNotifyEvent OnMouseEnter
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseEnter += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseEnter -= value;
      }

    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnMouseLeave()
    {
      TNotifyEvent tempResult60 = base.get_OnMouseLeave();
      return tempResult60;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnMouseLeave(TNotifyEvent Value)
    {
      base.set_OnMouseLeave(Value);
    }

    public event TNotifyEvent OnMouseLeave
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseLeave += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseLeave -= value;
      }

    }

    /// <summary>
    /// OnMouseMove uses TMouseMoveEvent, a separate type from OnMouseDown and OnMouseUp.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TMouseMoveEvent get_OnMouseMove()
    {
      TMouseMoveEvent tempResult61 = base.get_OnMouseMove();
      return tempResult61;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnMouseMove(TMouseMoveEvent Value)
    {
      base.set_OnMouseMove(Value);
    }

    public event TMouseMoveEvent OnMouseMove
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseMove += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseMove -= value;
      }

    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TMouseEvent get_OnMouseUp()
    {
      TMouseEvent tempResult62 = base.get_OnMouseUp();
      return tempResult62;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnMouseUp(TMouseEvent Value)
    {
      base.set_OnMouseUp(Value);
    }

    public event TMouseEvent OnMouseUp
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseUp += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseUp -= value;
      }

    }

    /// <summary>
    /// OnMouseWheel uses its own delegate type, while OnMouseWheelDown and OnMouseWheelUp below
    /// share TMouseWheelUpDownEvent.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TMouseWheelEvent get_OnMouseWheel()
    {
      TMouseWheelEvent tempResult63 = base.get_OnMouseWheel();
      return tempResult63;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnMouseWheel(TMouseWheelEvent Value)
    {
      base.set_OnMouseWheel(Value);
    }

    public event TMouseWheelEvent OnMouseWheel
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseWheel += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseWheel -= value;
      }

    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TMouseWheelUpDownEvent get_OnMouseWheelDown()
    {
      TMouseWheelUpDownEvent tempResult64 = base.get_OnMouseWheelDown();
      return tempResult64;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value)
    {
      base.set_OnMouseWheelDown(Value);
    }

    public event TMouseWheelUpDownEvent OnMouseWheelDown
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        // Adds to the inherited OnMouseWheelDown event. OnMouseWheelUp has its own base member
        // even though the delegate type is the same.
        base.OnMouseWheelDown += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseWheelDown -= value;
      }

    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TMouseWheelUpDownEvent get_OnMouseWheelUp()
    {
      TMouseWheelUpDownEvent tempResult65 = base.get_OnMouseWheelUp();
      return tempResult65;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value)
    {
      base.set_OnMouseWheelUp(Value);
    }

    public event TMouseWheelUpDownEvent OnMouseWheelUp
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnMouseWheelUp += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseWheelUp -= value;
      }

    }

    /// <summary>
    /// OnResize is another TNotifyEvent redirect with the same synchronized accessors.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnResize()
    {
      TNotifyEvent tempResult66 = base.get_OnResize();
      return tempResult66;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnResize(TNotifyEvent Value)
    {
      base.set_OnResize(Value);
    }

    public event TNotifyEvent OnResize
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnResize += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnResize -= value;
      }

    }

    /// <summary>
    /// OnStartDock and OnStartDrag below forward start-of-operation events with their own delegate
    /// types.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TStartDockEvent get_OnStartDock()
    {
      TStartDockEvent tempResult67 = base.get_OnStartDock();
      return tempResult67;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnStartDock(TStartDockEvent Value)
    {
      base.set_OnStartDock(Value);
    }

    public event TStartDockEvent OnStartDock
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnStartDock += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnStartDock -= value;
      }

    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TStartDragEvent get_OnStartDrag()
    {
      TStartDragEvent tempResult68 = base.get_OnStartDrag();
      return tempResult68;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnStartDrag(TStartDragEvent Value)
    {
      base.set_OnStartDrag(Value);
    }

    public event TStartDragEvent OnStartDrag
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnStartDrag += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        base.OnStartDrag -= value;
      }

    }

    /// <summary>
    /// OnUnDock is the last event redirect. As with the others, all four accessors lock the frame
    /// and call the base.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public TUnDockEvent get_OnUnDock()
    {
      TUnDockEvent tempResult69 = base.get_OnUnDock();
      return tempResult69;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void set_OnUnDock(TUnDockEvent Value)
    {
      base.set_OnUnDock(Value);
    }

    public event TUnDockEvent OnUnDock
    {
      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        base.OnUnDock += value;
      }

      [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        // Removal also goes through the base event, so whether an unknown handler is ignored is
        // decided there.
        base.OnUnDock -= value;
      }

    }

    #endregion Event Redirects

    /// <summary>
    /// The owner goes straight to the TCustomFrame constructor, and this body adds no setup.
    /// Because TFrame has an explicit static constructor, the CLR runs it before this instance
    /// constructor, so the Forms unit is already initialized when any frame is built.
    /// </summary>
    public TFrame (System.ComponentModel.Component AOwner) : 
        base(AOwner)
    {
    }

    /// <summary>
    /// An explicit static constructor means the type initializer runs exactly at the first use of
    /// TFrame, whether to create an instance or to touch a static member. FrameMetaclass's static
    /// constructor also forces it, through RunClassConstructor.
    /// </summary>
    static TFrame ()
    {
      // Forces the type initializer of Borland.Vcl.Units.Forms to run if it has not yet. Calls
      // after the first do nothing, so reaching this line through FrameMetaclass and again through
      // TFrame is harmless.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
    }

  }
}
