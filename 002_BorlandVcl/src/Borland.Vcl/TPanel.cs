/*
 * Exposes the members of TCustomPanel as public, designer-visible members of TPanel, and adds a
 * class factory that builds TPanel instances. Each property, stored_ query, handler accessor and
 * event is redeclared with new and forwards straight to the base member, so all behaviour stays in
 * TCustomPanel. This class adds only metadata such as DefaultValue and Browsable and, on handler
 * accessors and events, a per-instance lock. Static setup is chained: first use of PanelFactory
 * creates its singleton and then runs TPanel's type initializer, which in turn runs the one for
 * ExtCtrls, so that unit's setup comes before either type is used.
 */
namespace Borland.Vcl;

using Borland.Delphi;
using Borland.Vcl.Units;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Holds no state of its own. Every member below hides a TCustomPanel member of the same name, so
/// code holding a TCustomPanel reference calls the base members directly and skips the locks taken
/// on the event accessors here.
/// </summary>
[TUnitName("Borland.Vcl.ExtCtrls")]
public class TPanel : TCustomPanel {
    /// <summary>
    /// Runs the static initialization of ExtCtrls before any TPanel member is used.
    /// RunClassConstructor does nothing if that initializer has already run, so repeated or nested
    /// triggering is harmless.
    /// </summary>
    static TPanel() => RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
    /// <summary>
    /// Factory object for TPanel. It records TPanel's type handle, links to the TCustomPanel
    /// factory as its parent, and builds a TPanel for a given owner on request.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class PanelFactory : TCustomPanel.PanelClassFactory {
        // The class reference of TPanel.
        public static new PanelFactory Instance;
        /// <summary>
        /// The static Instance field declared above hides the base factory's Instance. The
        /// PanelClassFactory.Instance read here therefore still means the TCustomPanel factory, and
        /// it becomes this factory's parent, linking TPanel's factory to its base class's factory.
        /// </summary>
        public PanelFactory() {
            // The type handle and CreateInstance must name the same class. If one of them changes,
            // the other has to change with it.
            FInstanceTypeHandle = typeof(TPanel).TypeHandle;
            FClassParent = PanelClassFactory.Instance;
        }
        /// <summary>
        /// Instance is assigned before TPanel's type initializer is forced. By the time TPanel, and
        /// through it ExtCtrls, initializes, PanelFactory.Instance already holds the singleton. The
        /// constructor's read of PanelClassFactory.Instance may itself start the base factory's
        /// static initialization first.
        /// </summary>
        static PanelFactory() {
            Instance = new PanelFactory();
            RuntimeHelpers.RunClassConstructor(typeof(TPanel).TypeHandle);
        }
        /// <summary>
        /// Hands AOwner unchanged to the TPanel constructor and returns the panel typed as object.
        /// A null owner is passed on as is, and whatever the base constructor does with it applies.
        /// </summary>
        public override object CreateInstance(Component AOwner) {
            object result = new TPanel(AOwner);
            return result;
        }
    }

    /// <summary>
    /// Browsable(false) keeps DockManager out of the property grid, while code can still read and
    /// write it through the base.
    /// </summary>
    [Browsable(false)]
    public new IDockManager DockManager { get => base.DockManager; set => base.DockManager = value; }
    /// <summary>
    /// All construction work happens in TCustomPanel; this constructor only passes the owner
    /// through.
    /// </summary>
    public TPanel(Component AOwner) : base(AOwner) { }
    /// <summary>
    /// DefaultValue tells designers and serializers which value counts as the default, so a
    /// property that still holds it shows as unchanged and need not be written out. Browsable(true)
    /// lists the property in the property grid. Neither attribute changes what the getter or setter
    /// does.
    /// </summary>
    [DefaultValue((short)0)]
    [Browsable(true)]
    public new TAlign Align { get => base.Align; set => base.Align = value; }
    [DefaultValue((short)2)]
    [Browsable(true)]
    public new TAlignment Alignment { get => base.Alignment; set => base.Alignment = value; }
    /// <summary>
    /// Anchors carries no DefaultValue. Instead, stored_Anchors returns whatever the base's
    /// stored_Anchors returns, so the base decides whether the current value is written out.
    /// </summary>
    public new TAnchors Anchors { get => base.Anchors; set => base.Anchors = value; }
    public new bool stored_Anchors() => base.stored_Anchors();
    [DefaultValue((short)0)]
    [Browsable(true)]
    public new bool AutoSize { get => base.AutoSize; set => base.AutoSize = value; }
    [DefaultValue((short)15)]
    [Browsable(true)]
    public new TBevelEdges BevelEdges { get => base.BevelEdges; [param: In] set => base.BevelEdges = value; }
    [DefaultValue((short)0)]
    [Browsable(true)]
    public new TBevelCut BevelInner { get => base.BevelInner; set => base.BevelInner = value; }
    [DefaultValue((short)0)]
    [Browsable(true)]
    public new TBevelKind BevelKind { get => base.BevelKind; [param: In] set => base.BevelKind = value; }
    [DefaultValue((short)2)]
    [Browsable(true)]
    public new TBevelCut BevelOuter { get => base.BevelOuter; set => base.BevelOuter = value; }
    [DefaultValue(1)]
    [Browsable(true)]
    public new TBevelWidth BevelWidth { get => base.BevelWidth; set => base.BevelWidth = value; }
    public new TBiDiMode BiDiMode { get => base.BiDiMode; set => base.BiDiMode = value; }
    public new bool stored_BiDiMode() => base.stored_BiDiMode();
    [DefaultValue(0)]
    [Browsable(true)]
    public new TBorderWidth BorderWidth { get => base.BorderWidth; set => base.BorderWidth = value; }
    [DefaultValue((short)0)]
    [Browsable(true)]
    public new TBorderStyle BorderStyle { get => base.BorderStyle; set => base.BorderStyle = value; }
    /// <summary>
    /// TCaption is applied to both the getter's return value and the setter's parameter, so the
    /// attribute sits on each side of the accessor pair. The string itself passes unchanged to and
    /// from the base.
    /// </summary>
    new public string Caption {
        [return: TCaption]
        get => base.Caption;
        [param: In, TCaption]
        set => base.Caption = value;
    }
    public new bool stored_Caption() => base.stored_Caption();
    public new TColor Color { get => base.Color; set => base.Color = value; }

    public new bool stored_Color() => base.stored_Color();
    /// <summary>
    /// Constraints, Padding and PopupMenu are marked Browsable but have neither a DefaultValue nor
    /// a stored_ method here.
    /// </summary>
    [Browsable(true)]
    public new TSizeConstraints Constraints { get => base.Constraints; [param: In] set => base.Constraints = value; }
    public new bool Ctl3D { get => base.Ctl3D; set => base.Ctl3D = value; }
    public new bool stored_Ctl3D() => base.stored_Ctl3D();
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public new bool UseDockManager { get => base.UseDockManager; set => base.UseDockManager = value; }
    [DefaultValue((short)0)]
    [Browsable(true)]
    public new bool DockSite { get => base.DockSite; set => base.DockSite = value; }
    [DefaultValue((short)(-12))]
    [Browsable(true)]
    public new TCursor DragCursor { get => base.DragCursor; set => base.DragCursor = value; }
    [DefaultValue((short)0)]
    [Browsable(true)]
    public new TDragKind DragKind { get => base.DragKind; set => base.DragKind = value; }
    [DefaultValue((short)0)]
    [Browsable(true)]
    public new TDragMode DragMode { get => base.DragMode; set => base.DragMode = value; }
    public new bool Enabled { get => base.Enabled; set => base.Enabled = value; }

    public new bool stored_Enabled() => base.stored_Enabled();
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public new bool FullRepaint { get => base.FullRepaint; set => base.FullRepaint = value; }
    /// <summary>
    /// Font, like Color, Enabled, Ctl3D and Visible, has no DefaultValue and instead has a stored_
    /// method that defers to the base.
    /// </summary>
    public new TFont Font { get => base.Font; set => base.Font = value; }

    public new bool stored_Font() => base.stored_Font();
    [DefaultValue((short)0)]
    [Browsable(true)]
    public new bool Locked { get => base.Locked; set => base.Locked = value; }
    [Browsable(true)]
    public new TPadding Padding { get => base.Padding; [param: In] set => base.Padding = value; }
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public new bool ParentBiDiMode { get => base.ParentBiDiMode; set => base.ParentBiDiMode = value; }
    /// <summary>
    /// ParentBackground also has no DefaultValue, unlike the other Parent properties nearby, and
    /// relies on stored_ParentBackground instead.
    /// </summary>
    public new bool ParentBackground { get => base.ParentBackground; set => base.ParentBackground = value; }
    public new bool stored_ParentBackground() => base.stored_ParentBackground();
    [DefaultValue((short)0)]
    [Browsable(true)]
    public new bool ParentColor { get => base.ParentColor; set => base.ParentColor = value; }
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public new bool ParentCtl3D { get => base.ParentCtl3D; set => base.ParentCtl3D = value; }
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public new bool ParentFont { get => base.ParentFont; set => base.ParentFont = value; }
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public new bool ParentShowHint { get => base.ParentShowHint; set => base.ParentShowHint = value; }
    [Browsable(true)]
    public new TPopupMenu PopupMenu { get => base.PopupMenu; set => base.PopupMenu = value; }
    public new bool ShowHint { get => base.ShowHint; set => base.ShowHint = value; }

    /// <summary>
    /// TabOrder sits between ShowHint and stored_ShowHint. Member order within the class does not
    /// affect behaviour.
    /// </summary>
    [DefaultValue((short)(-1))]
    [Browsable(true)]
    public new TTabOrder TabOrder { get => base.TabOrder; set => base.TabOrder = value; }
    public new bool stored_ShowHint() => base.stored_ShowHint();
    [DefaultValue((short)0)]
    [Browsable(true)]
    public new bool TabStop { get => base.TabStop; set => base.TabStop = value; }
    [DefaultValue((short)2)]
    [Browsable(true)]
    public new TVerticalAlignment VerticalAlignment { get => base.VerticalAlignment; [param: In] set => base.VerticalAlignment = value; }
    public new bool Visible { get => base.Visible; set => base.Visible = value; }
    public new bool stored_Visible() => base.stored_Visible();
    /// <summary>
    /// MethodImplOptions.Synchronized on an instance method holds the lock on this panel for the
    /// whole call. Each get_, set_, add and remove below therefore runs one at a time per panel.
    /// Because the lock is the panel object itself, any other code that locks the panel waits for
    /// these accessors, and they wait for it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TAlignInsertBeforeEvent get_OnAlignInsertBefore() => base.get_OnAlignInsertBefore();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnAlignInsertBefore(TAlignInsertBeforeEvent Value) => base.set_OnAlignInsertBefore(Value);
    /// <summary>
    /// Add and remove take the same per-panel lock as get_ and set_ before forwarding to the base
    /// event. What happens when a handler that was never added is removed is left to the base.
    /// </summary>
    public new event TAlignInsertBeforeEvent OnAlignInsertBefore {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnAlignInsertBefore += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnAlignInsertBefore -= value;
    }
    /// <summary>
    /// Same pattern as the previous event: a synchronized get_ and set_ pair plus an event whose
    /// add and remove forward under the lock.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TAlignPositionEvent get_OnAlignPosition() => base.get_OnAlignPosition();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnAlignPosition(TAlignPositionEvent Value) => base.set_OnAlignPosition(Value);
    public new event TAlignPositionEvent OnAlignPosition {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnAlignPosition += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnAlignPosition -= value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TCanResizeEvent get_OnCanResize() => base.get_OnCanResize();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnCanResize(TCanResizeEvent Value) => base.set_OnCanResize(Value);
    public new event TCanResizeEvent OnCanResize {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnCanResize += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnCanResize -= value;
    }
    /// <summary>
    /// get_OnClick and set_OnClick read and replace the handler through the base accessor methods.
    /// They give method-call access to the handler alongside the event's += and -= syntax.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_OnClick() => base.get_OnClick();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnClick(TNotifyEvent Value) => base.set_OnClick(Value);
    /// <summary>
    /// OnClick is the only event here with a stored_ companion. It is synchronized like the
    /// accessors and returns the base result unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public bool stored_OnClick() => base.stored_OnClick();

    public new event TNotifyEvent OnClick {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnClick += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnClick -= value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TConstrainedResizeEvent get_OnConstrainedResize() => base.get_OnConstrainedResize();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnConstrainedResize(TConstrainedResizeEvent Value) => base.set_OnConstrainedResize(Value);
    public new event TConstrainedResizeEvent OnConstrainedResize {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnConstrainedResize += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnConstrainedResize -= value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TContextPopupEvent get_OnContextPopup() => base.get_OnContextPopup();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnContextPopup(TContextPopupEvent Value) => base.set_OnContextPopup(Value);
    public new event TContextPopupEvent OnContextPopup {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnContextPopup += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnContextPopup -= value;
    }
    /// <summary>
    /// The docking events forward exactly like the others. None of them reads or changes DockSite,
    /// UseDockManager or DockManager at this level.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TDockDropEvent get_OnDockDrop() => base.get_OnDockDrop();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnDockDrop(TDockDropEvent Value) => base.set_OnDockDrop(Value);
    public new event TDockDropEvent OnDockDrop {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnDockDrop += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnDockDrop -= value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TDockOverEvent get_OnDockOver() => base.get_OnDockOver();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnDockOver(TDockOverEvent Value) => base.set_OnDockOver(Value);
    public new event TDockOverEvent OnDockOver {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnDockOver += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnDockOver -= value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_OnDblClick() => base.get_OnDblClick();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnDblClick(TNotifyEvent Value) => base.set_OnDblClick(Value);
    public new event TNotifyEvent OnDblClick {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnDblClick += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnDblClick -= value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TDragDropEvent get_OnDragDrop() => base.get_OnDragDrop();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnDragDrop(TDragDropEvent Value) => base.set_OnDragDrop(Value);
    public new event TDragDropEvent OnDragDrop {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnDragDrop += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnDragDrop -= value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TDragOverEvent get_OnDragOver() => base.get_OnDragOver();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnDragOver(TDragOverEvent Value) => base.set_OnDragOver(Value);
    public new event TDragOverEvent OnDragOver {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnDragOver += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnDragOver -= value;
    }
    /// <summary>
    /// OnEndDock uses the TEndDragEvent delegate type, the same as OnEndDrag, so one handler method
    /// can be attached to both.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TEndDragEvent get_OnEndDock() => base.get_OnEndDock();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnEndDock(TEndDragEvent Value) => base.set_OnEndDock(Value);
    public new event TEndDragEvent OnEndDock {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnEndDock += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnEndDock -= value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TEndDragEvent get_OnEndDrag() => base.get_OnEndDrag();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnEndDrag(TEndDragEvent Value) => base.set_OnEndDrag(Value);
    public new event TEndDragEvent OnEndDrag {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnEndDrag += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnEndDrag -= value;
    }
    /// <summary>
    /// OnEnter and OnExit use TNotifyEvent, like OnClick, OnDblClick, OnMouseEnter, OnMouseLeave
    /// and OnResize, so a single TNotifyEvent handler fits any of them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_OnEnter() => base.get_OnEnter();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnEnter(TNotifyEvent Value) => base.set_OnEnter(Value);
    public new event TNotifyEvent OnEnter {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnEnter += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnEnter -= value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_OnExit() => base.get_OnExit();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnExit(TNotifyEvent Value) => base.set_OnExit(Value);
    public new event TNotifyEvent OnExit {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnExit += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnExit -= value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TGetSiteInfoEvent get_OnGetSiteInfo() => base.get_OnGetSiteInfo();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnGetSiteInfo(TGetSiteInfoEvent Value) => base.set_OnGetSiteInfo(Value);
    public new event TGetSiteInfoEvent OnGetSiteInfo {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnGetSiteInfo += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnGetSiteInfo -= value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TMouseActivateEvent get_OnMouseActivate() => base.get_OnMouseActivate();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnMouseActivate(TMouseActivateEvent Value) => base.set_OnMouseActivate(Value);
    public new event TMouseActivateEvent OnMouseActivate {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnMouseActivate += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnMouseActivate -= value;
    }
    /// <summary>
    /// OnMouseDown and OnMouseUp share the TMouseEvent delegate type, so one handler can serve
    /// both. OnMouseMove uses its own TMouseMoveEvent type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TMouseEvent get_OnMouseDown() => base.get_OnMouseDown();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnMouseDown(TMouseEvent Value) => base.set_OnMouseDown(Value);
    public new event TMouseEvent OnMouseDown {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnMouseDown += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnMouseDown -= value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_OnMouseEnter() => base.get_OnMouseEnter();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnMouseEnter(TNotifyEvent Value) => base.set_OnMouseEnter(Value);
    public new event TNotifyEvent OnMouseEnter {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnMouseEnter += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnMouseEnter -= value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_OnMouseLeave() => base.get_OnMouseLeave();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnMouseLeave(TNotifyEvent Value) => base.set_OnMouseLeave(Value);
    public new event TNotifyEvent OnMouseLeave {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnMouseLeave += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnMouseLeave -= value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TMouseMoveEvent get_OnMouseMove() => base.get_OnMouseMove();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnMouseMove(TMouseMoveEvent Value) => base.set_OnMouseMove(Value);
    public new event TMouseMoveEvent OnMouseMove {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnMouseMove += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnMouseMove -= value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TMouseEvent get_OnMouseUp() => base.get_OnMouseUp();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnMouseUp(TMouseEvent Value) => base.set_OnMouseUp(Value);
    public new event TMouseEvent OnMouseUp {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnMouseUp += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnMouseUp -= value;
    }
    /// <summary>
    /// The handler set through set_OnResize or added with += is stored by the base. This class
    /// keeps no copy of it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TNotifyEvent get_OnResize() => base.get_OnResize();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnResize(TNotifyEvent Value) => base.set_OnResize(Value);
    public new event TNotifyEvent OnResize {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnResize += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnResize -= value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TStartDockEvent get_OnStartDock() => base.get_OnStartDock();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnStartDock(TStartDockEvent Value) => base.set_OnStartDock(Value);
    public new event TStartDockEvent OnStartDock {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnStartDock += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnStartDock -= value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TStartDragEvent get_OnStartDrag() => base.get_OnStartDrag();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnStartDrag(TStartDragEvent Value) => base.set_OnStartDrag(Value);
    public new event TStartDragEvent OnStartDrag {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnStartDrag += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnStartDrag -= value;
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public TUnDockEvent get_OnUnDock() => base.get_OnUnDock();
    [MethodImpl(MethodImplOptions.Synchronized)]
    new public void set_OnUnDock(TUnDockEvent Value) => base.set_OnUnDock(Value);
    /// <summary>
    /// OnUnDock forwards to the base under the panel lock, like every event above. Calls made
    /// through a TCustomPanel reference reach the base event directly and take no lock.
    /// </summary>
    public new event TUnDockEvent OnUnDock {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add => base.OnUnDock += value;
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove => base.OnUnDock -= value;
    }
}
