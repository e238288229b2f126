/*
 * Republishes the members TCheckBox inherits from TCustomCheckBox and adds a nested factory object
 * that can build TCheckBox instances. Every property, stored_ predicate and event accessor here
 * only forwards to the base member of the same name, so all behavior stays in TCustomCheckBox and
 * this class adds only attributes such as Browsable and DefaultValue. Each event appears twice,
 * once as a get_/set_ method pair and once as a C# event, and every one of those accessors is
 * synchronized on the instance. The static constructor forces the StdCtrls unit's class
 * constructor to run first. CheckBoxFactory records TCheckBox's type handle and its parent class
 * info, and creates TCheckBox objects through CreateInstance.
 */
namespace Borland.Vcl
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Runtime.CompilerServices;
  using Borland.Delphi;

  [TUnitNameAttribute("Borland.Vcl.StdCtrls")]
  public partial class TCheckBox : TCustomCheckBox
  {
    #region Base Repeaters

    /// <summary>
    /// Browsable(true) makes designers that use System.ComponentModel list this property. Both
    /// accessors pass straight through to the base, so any validation or side effect on assignment
    /// comes from TCustomCheckBox.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public TBasicAction Action
    {
      get { return base.Action; }
      set { base.Action = value; }
    }

    /// <summary>
    /// The DefaultValue attribute stores the enum member cast to short, as a boxed short and not as
    /// a TAlign. Code that compares this default with the property's value has to convert between
    /// the two types first.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)(TAlign.alNone))]
    public TAlign Align
    {
      get { return base.Align; }
      set { base.Align = value; }
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)(TLeftRight.taRightJustify))]
    public TLeftRight Alignment
    {
      get { return base.Alignment; }
      set { base.Alignment = value; }
    }

    /// <summary>
    /// For bool properties the default is also written as a short. It is 0 here and for WordWrap,
    /// and -1 for the Parent* properties and TabStop.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)0)]
    public bool AllowGrayed
    {
      get { return base.AllowGrayed; }
      set { base.AllowGrayed = value; }
    }

    /// <summary>
    /// Anchors has no Browsable or DefaultValue attribute. The same is true of BiDiMode, Caption,
    /// Checked, Color, Ctl3D, Enabled, Font, ShowHint and Visible. Each of those has a public
    /// stored_ method instead.
    /// </summary>
    public TAnchors Anchors
    {
      get { return base.Anchors; }
      set { base.Anchors = value; }
    }

    /// <summary>
    /// Returns the base predicate's result unchanged. Every stored_ method in this region has this
    /// same shape and adds no logic of its own.
    /// </summary>
    public bool stored_Anchors()
    {
      return base.stored_Anchors();
    }

    public TBiDiMode BiDiMode
    {
      get { return base.BiDiMode; }
      set { base.BiDiMode = value; }
    }

    public bool stored_BiDiMode()
    {
      return base.stored_BiDiMode();
    }

    /// <summary>
    /// The TCaption attribute is placed on both the getter's return value and the setter's
    /// parameter. Both accessor signatures therefore carry the same marker on the plain string.
    /// </summary>
    public string Caption
    {
      [return: TCaption]
      get { return base.Caption; }
      // [In] marks the value parameter as input-only for interop marshaling. The Constraints and
      // WordWrap setters carry the same marker.
      [param: System.Runtime.InteropServices.In]
      [param: TCaption]
      set { base.Caption = value; }
    }

    public bool stored_Caption()
    {
      return base.stored_Caption();
    }

    public bool Checked
    {
      get { return base.Checked; }
      set { base.Checked = value; }
    }

    public bool stored_Checked()
    {
      return base.stored_Checked();
    }

    public TColor Color
    {
      get { return base.Color; }
      set { base.Color = value; }
    }

    public bool stored_Color()
    {
      return base.stored_Color();
    }

    /// <summary>
    /// The setter hands the TSizeConstraints reference to the base. Whether that reference is kept
    /// or its contents copied is decided by the base setter.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public TSizeConstraints Constraints
    {
      get { return base.Constraints; }
      [param: System.Runtime.InteropServices.In]
      set { base.Constraints = value; }
    }

    public bool Ctl3D
    {
      get { return base.Ctl3D; }
      set { base.Ctl3D = value; }
    }

    public bool stored_Ctl3D()
    {
      return base.stored_Ctl3D();
    }

    /// <summary>
    /// The -12 default is passed through as a short. Change it only together with the base
    /// DragCursor's real initial value, or a designer will treat the wrong value as the default
    /// when resetting or saving the property.
    /// </summary>
    [System.ComponentModel.DefaultValue((short)(-12))]
    [System.ComponentModel.Browsable(true)]
    public TCursor DragCursor
    {
      get { return base.DragCursor; }
      set { base.DragCursor = value; }
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)(TDragKind.dkDrag))]
    public TDragKind DragKind
    {
      get { return base.DragKind; }
      set { base.DragKind = value; }
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)(TDragMode.dmManual))]
    public TDragMode DragMode
    {
      get { return base.DragMode; }
      set { base.DragMode = value; }
    }

    public bool Enabled
    {
      get { return base.Enabled; }
      set { base.Enabled = value; }
    }

    public bool stored_Enabled()
    {
      return base.stored_Enabled();
    }

    public TFont Font
    {
      get { return base.Font; }
      set { base.Font = value; }
    }

    public bool stored_Font()
    {
      return base.stored_Font();
    }

    /// <summary>
    /// Same short -1 default as ParentColor, ParentCtl3D, ParentFont, ParentShowHint and TabStop.
    /// Changing one of these attributes does not change the base's real initial value.
    /// </summary>
    [System.ComponentModel.DefaultValue((short)(-1))]
    [System.ComponentModel.Browsable(true)]
    public bool ParentBiDiMode
    {
      get { return base.ParentBiDiMode; }
      set { base.ParentBiDiMode = value; }
    }

    [System.ComponentModel.DefaultValue((short)(-1))]
    [System.ComponentModel.Browsable(true)]
    public bool ParentColor
    {
      get { return base.ParentColor; }
      set { base.ParentColor = value; }
    }

    [System.ComponentModel.DefaultValue((short)(-1))]
    [System.ComponentModel.Browsable(true)]
    public bool ParentCtl3D
    {
      get { return base.ParentCtl3D; }
      set { base.ParentCtl3D = value; }
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)(-1))]
    public bool ParentFont
    {
      get { return base.ParentFont; }
      set { base.ParentFont = value; }
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)(-1))]
    public bool ParentShowHint
    {
      get { return base.ParentShowHint; }
      set { base.ParentShowHint = value; }
    }

    [System.ComponentModel.Browsable(true)]
    public TPopupMenu PopupMenu
    {
      get { return base.PopupMenu; }
      set { base.PopupMenu = value; }
    }

    public bool ShowHint
    {
      get { return base.ShowHint; }
      set { base.ShowHint = value; }
    }

    public bool stored_ShowHint()
    {
      return base.stored_ShowHint();
    }

    /// <summary>
    /// State defaults to cbUnchecked, while Checked carries no DefaultValue. Both forward to the
    /// base, so TCustomCheckBox alone keeps them consistent with each other and with AllowGrayed.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)(TCheckBoxState.cbUnchecked))]
    public TCheckBoxState State
    {
      get { return base.State; }
      set { base.State = value; }
    }

    /// <summary>
    /// TabOrder is a TTabOrder, but its default is still given as the short -1, like the bool
    /// defaults.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)(-1))]
    public TTabOrder TabOrder
    {
      get { return base.TabOrder; }
      set { base.TabOrder = value; }
    }

    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)(-1))]
    public bool TabStop
    {
      get { return base.TabStop; }
      set { base.TabStop = value; }
    }

    public bool Visible
    {
      get { return base.Visible; }
      set { base.Visible = value; }
    }

    public bool stored_Visible()
    {
      return base.stored_Visible();
    }

    /// <summary>
    /// WordWrap defaults to the short 0, and its setter parameter is marked [In] like the setters
    /// of Caption and Constraints.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue((short)0)]
    public bool WordWrap
    {
      get { return base.WordWrap; }
      [param: System.Runtime.InteropServices.In]
      set { base.WordWrap = value; }
    }

    /// <summary>
    /// MethodImplOptions.Synchronized locks this instance for the whole call. Two threads therefore
    /// cannot run these forwarding accessors on one TCheckBox at the same time, and any other code
    /// that locks the same object will wait on them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnClick()
    {
      return base.get_OnClick();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnClick(TNotifyEvent Value)
    {
      base.set_OnClick(Value);
    }

    /// <summary>
    /// OnClick is the only event here with a stored_ predicate. Like the other stored_ methods, it
    /// returns the base result and also takes the instance lock.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public bool stored_OnClick()
    {
      return base.stored_OnClick();
    }

    /// <summary>
    /// add and remove pass the handler to the base event's own accessors. Any combining or removal
    /// of delegates happens there, and each call holds the instance lock.
    /// </summary>
    public event TNotifyEvent OnClick
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnClick += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnClick -= value; }
    }

    /// <summary>
    /// Same pattern as OnClick: the getter, setter, add and remove each forward to the base member
    /// and each lock the instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TContextPopupEvent get_OnContextPopup()
    {
      return base.get_OnContextPopup();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnContextPopup(TContextPopupEvent Value)
    {
      base.set_OnContextPopup(Value);
    }

    public event TContextPopupEvent OnContextPopup
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnContextPopup += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnContextPopup -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDragDropEvent get_OnDragDrop()
    {
      return base.get_OnDragDrop();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragDrop(TDragDropEvent Value)
    {
      base.set_OnDragDrop(Value);
    }

    public event TDragDropEvent OnDragDrop
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnDragDrop += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnDragDrop -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDragOverEvent get_OnDragOver()
    {
      return base.get_OnDragOver();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragOver(TDragOverEvent Value)
    {
      base.set_OnDragOver(Value);
    }

    public event TDragOverEvent OnDragOver
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnDragOver += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnDragOver -= value; }
    }

    /// <summary>
    /// OnEndDock uses the TEndDragEvent delegate type, the same type as OnEndDrag below, so one
    /// handler method can be attached to both.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDock()
    {
      return base.get_OnEndDock();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEndDock(TEndDragEvent Value)
    {
      base.set_OnEndDock(Value);
    }

    public event TEndDragEvent OnEndDock
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnEndDock += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnEndDock -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDrag()
    {
      return base.get_OnEndDrag();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEndDrag(TEndDragEvent Value)
    {
      base.set_OnEndDrag(Value);
    }

    public event TEndDragEvent OnEndDrag
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnEndDrag += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnEndDrag -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnEnter()
    {
      return base.get_OnEnter();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEnter(TNotifyEvent Value)
    {
      base.set_OnEnter(Value);
    }

    public event TNotifyEvent OnEnter
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnEnter += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnEnter -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnExit()
    {
      return base.get_OnExit();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnExit(TNotifyEvent Value)
    {
      base.set_OnExit(Value);
    }

    public event TNotifyEvent OnExit
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnExit += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnExit -= value; }
    }

    /// <summary>
    /// OnKeyDown and OnKeyUp share the TKeyEvent delegate type, while OnKeyPress uses
    /// TKeyPressEvent.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TKeyEvent get_OnKeyDown()
    {
      return base.get_OnKeyDown();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnKeyDown(TKeyEvent Value)
    {
      base.set_OnKeyDown(Value);
    }

    public event TKeyEvent OnKeyDown
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnKeyDown += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnKeyDown -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TKeyPressEvent get_OnKeyPress()
    {
      return base.get_OnKeyPress();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnKeyPress(TKeyPressEvent Value)
    {
      base.set_OnKeyPress(Value);
    }

    public event TKeyPressEvent OnKeyPress
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnKeyPress += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnKeyPress -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TKeyEvent get_OnKeyUp()
    {
      return base.get_OnKeyUp();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnKeyUp(TKeyEvent Value)
    {
      base.set_OnKeyUp(Value);
    }

    public event TKeyEvent OnKeyUp
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnKeyUp += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnKeyUp -= value; }
    }

    /// <summary>
    /// Forwarded the same way as the other events. Its delegate type TMouseActivateEvent is used
    /// only here.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseActivateEvent get_OnMouseActivate()
    {
      return base.get_OnMouseActivate();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseActivate(TMouseActivateEvent Value)
    {
      base.set_OnMouseActivate(Value);
    }

    public event TMouseActivateEvent OnMouseActivate
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnMouseActivate += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnMouseActivate -= value; }
    }

    /// <summary>
    /// OnMouseDown and OnMouseUp share TMouseEvent, OnMouseMove uses TMouseMoveEvent, and
    /// OnMouseEnter and OnMouseLeave use TNotifyEvent.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseEvent get_OnMouseDown()
    {
      return base.get_OnMouseDown();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseDown(TMouseEvent Value)
    {
      base.set_OnMouseDown(Value);
    }

    public event TMouseEvent OnMouseDown
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnMouseDown += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnMouseDown -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnMouseEnter()
    {
      return base.get_OnMouseEnter();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseEnter(TNotifyEvent Value)
    {
      base.set_OnMouseEnter(Value);
    }

    public event TNotifyEvent OnMouseEnter
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnMouseEnter += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnMouseEnter -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnMouseLeave()
    {
      return base.get_OnMouseLeave();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseLeave(TNotifyEvent Value)
    {
      base.set_OnMouseLeave(Value);
    }

    public event TNotifyEvent OnMouseLeave
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnMouseLeave += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnMouseLeave -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseMoveEvent get_OnMouseMove()
    {
      return base.get_OnMouseMove();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseMove(TMouseMoveEvent Value)
    {
      base.set_OnMouseMove(Value);
    }

    public event TMouseMoveEvent OnMouseMove
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnMouseMove += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnMouseMove -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseEvent get_OnMouseUp()
    {
      return base.get_OnMouseUp();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseUp(TMouseEvent Value)
    {
      base.set_OnMouseUp(Value);
    }

    public event TMouseEvent OnMouseUp
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnMouseUp += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnMouseUp -= value; }
    }

    /// <summary>
    /// The last two events, OnStartDock and OnStartDrag, follow the same forwarding and locking
    /// pattern.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TStartDockEvent get_OnStartDock()
    {
      return base.get_OnStartDock();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnStartDock(TStartDockEvent Value)
    {
      base.set_OnStartDock(Value);
    }

    public event TStartDockEvent OnStartDock
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnStartDock += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnStartDock -= value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TStartDragEvent get_OnStartDrag()
    {
      return base.get_OnStartDrag();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnStartDrag(TStartDragEvent Value)
    {
      base.set_OnStartDrag(Value);
    }

    public event TStartDragEvent OnStartDrag
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { base.OnStartDrag += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { base.OnStartDrag -= value; }
    }

    #endregion


    /// <summary>
    /// The owner goes straight to the base constructor, and no member is set here.
    /// </summary>
    public TCheckBox(System.ComponentModel.Component AOwner) : base(AOwner) { }
    /// <summary>
    /// Runs the class constructor of Borland.Vcl.Units.StdCtrls before TCheckBox is first used.
    /// RunClassConstructor does not run a type initializer a second time once it has run, so later
    /// calls cost nothing extra.
    /// </summary>
    static TCheckBox() { RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle); }

    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class CheckBoxFactory : TCustomCheckBox.CheckBoxClassInfo
    {
      /// <summary>
      /// Reading this field from outside first triggers the static constructor below, which assigns
      /// it.
      /// </summary>
      public static CheckBoxFactory Instance2; // the TCheckBox metaclass instance

      /// <summary>
      /// The type handle names the class this factory builds. FClassParent links it to the
      /// TCustomCheckBox class info, so the class-info objects form a parent chain that mirrors the
      /// inheritance.
      /// </summary>
      public CheckBoxFactory()
      {
        FInstanceTypeHandle = typeof(TCheckBox).TypeHandle;
        // Reading CheckBoxClassInfo.Instance can run that class's own type initializer. When that
        // happens, it runs while Instance2 is being constructed.
        FClassParent = TCustomCheckBox.CheckBoxClassInfo.Instance;
      }

      static CheckBoxFactory()
      {
        // Instance2 is assigned before TCheckBox's class constructor is forced. Code reached from
        // that constructor chain therefore already finds the factory set.
        Instance2 = new TCheckBox.CheckBoxFactory();
        // Forcing TCheckBox's class constructor also runs the StdCtrls class constructor through
        // TCheckBox's static constructor. Touching the factory therefore readies the whole unit.
        RuntimeHelpers.RunClassConstructor(typeof(TCheckBox).TypeHandle);
      }

      /// <summary>
      /// Lets code that holds only the class-info object build a TCheckBox for a given owner. Each
      /// call returns a new object, and AOwner is passed to the TCheckBox constructor unchanged.
      /// </summary>
      public override object CreateInstance(System.ComponentModel.Component AOwner)
      {
        return new TCheckBox(AOwner);
      }
    }
  }
}
