/*
 * Defines a scroll box control: a windowed container that scrolls, accepts child controls, starts
 * with auto-scrolling on, and keeps its own border style. The border style becomes native window
 * styles only when the window is created. For that reason, changing the border style, or changing
 * the 3D setting while the border is single, recreates the window so that CreateParams runs again
 * and reads the WindowStyleLookup table. Most members hide inherited properties, stored_ checks
 * and events with `new` declarations that forward to the base class; they add designer attributes
 * and, for events, instance locks. A nested class-info type builds the control for an owner, and
 * static constructors make the Forms unit's class constructor run before the control is used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;

using TColor = System.Int32;
using Borland.Vcl;
using Borland.Delphi;
using Borland.Vcl.Units;
namespace Borland.Vcl
{
    [TUnitName("Borland.Vcl.Forms")]
    public partial class TScrollBox : TScrollingWinControl
    {
        /// <summary>
        /// Backing store for BorderStyle, read by CreateParams and CMCtl3DChanged. Because it is
        /// internal, code in the same assembly can assign it directly and skip the recreation in
        /// SetBorderStyle; such a change shows only when the window is next created.
        /// </summary>
        internal TBorderStyle FBorderStyle;

        /// <summary>
        /// Setter behind the BorderStyle property. Border styles are read only in CreateParams,
        /// when the native window is made, so a new value has to rebuild the window before it
        /// becomes visible.
        /// </summary>
        internal void SetBorderStyle(TBorderStyle Value)
        {
            // Setting the current value again returns at once, so a repeated assignment costs no
            // window recreation.
            if (FBorderStyle != Value)
            {
                // The field is written before the rebuild because CreateParams reads it during
                // RecreateWnd.
                FBorderStyle = Value;
                // If this ran before the assignment, the rebuilt window would get the old border
                // from CreateParams.
                RecreateWnd();
            }
        }

        /// <summary>
        /// Answers non-client hit-testing by passing the message straight to DefaultHandler and
        /// copying its result back to the caller.
        /// </summary>
        [MessageMethod(Borland.Vcl.Units.Messages.WM_NCHITTEST)]
        public virtual void WMNCHitTest(ref TWMPosition Message)
        {
            // The message is held in an object variable because DefaultHandler takes an object by
            // reference and may replace what it refers to.
            object Msg = Message;
            // Whatever DefaultHandler writes into Msg is what the caller sees after the next line.
            DefaultHandler(ref Msg);
            // With `as`, if the handler leaves a value that is not a TWMPosition, the caller's
            // Message becomes null instead of an exception being thrown.
            Message = Msg as TWMPosition;
        }

        /// <summary>
        /// Reacts to a change of the control's 3D look.
        /// </summary>
        [MessageMethod(Controls.CM_CTL3DCHANGED)]
        public virtual void CMCtl3DChanged(ref TMessage Message)
        {
            // Only a single border looks different with and without Ctl3D (see CreateParams), so a
            // bsNone box skips the window recreation. The recreation happens before the inherited
            // handling runs.
            if (Units.Controls.NewStyleControls && (FBorderStyle == TBorderStyle.bsSingle))
                RecreateWnd();
            // The inherited handler still runs in every case, whether or not the window was
            // recreated.
            base.CMCtl3DChanged(ref Message);
        }

        /// <summary>
        /// Builds the native creation parameters from the inherited ones plus this box's border
        /// style. Any change to the logic here takes effect only when the window is created or
        /// recreated.
        /// </summary>
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            // Base parameters come first so that the border bits are added on top of them and are
            // not overwritten.
            base.CreateParams(ref Params);
            // The lookup table has two entries, so only border styles whose ordinal is 0 or 1 can
            // index it. For example, ordinal 0 ORs in 0 and leaves Style unchanged, while ordinal
            // 1 ORs in WS_BORDER (0x00800000).
            Params.Style |= WindowStyleLookup.BorderStyles[(int)FBorderStyle];
            // With new-style controls, 3D on and a single border, the flat line is replaced by a
            // sunken client edge; in every other case the bits from the table stay as they are.
            if (Units.Controls.NewStyleControls && Ctl3D && (FBorderStyle == TBorderStyle.bsSingle))
            {
                // Clears the WS_BORDER bit that was set just above. For example, a Style holding
                // 0x00800000 plus other bits keeps only the other bits.
                Params.Style &= ~0x00800000u;
                // Adds WS_EX_CLIENTEDGE to the extended style, which draws a sunken 3D frame where
                // the cleared line would have been.
                Params.ExStyle |= 0x00000200u;
            }
        }

        /// <summary>
        /// Empty override: the inherited PaintWindow is not called, so nothing is drawn onto the
        /// device context at this level.
        /// </summary>
        protected internal override void PaintWindow([HDC] uint DC)
        {
            // do nothing
        }

        /// <summary>
        /// Creates a box for the given owner. The base constructor runs first, and then this body
        /// overrides its style, scrolling, size and border choices.
        /// </summary>
        public TScrollBox(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            // ControlStyle is assigned, not ORed, so whatever flags the base constructor placed
            // there are replaced by exactly this set.
            ControlStyle = TControlStyle.csAcceptsControls
                           | TControlStyle.csCaptureMouse
                           | TControlStyle.csClickEvents
                           | TControlStyle.csSetCaption
                           | TControlStyle.csDoubleClicks
                           | TControlStyle.csPannable;
            // Auto-scrolling starts switched on, unlike the other Boolean settings given here.
            AutoScroll = true;
            // The initial size is 185 wide by 41 high until the owner or designer changes it.
            Width = 185;
            Height = 41;
            // Written to the field and not through SetBorderStyle, so no RecreateWnd runs during
            // construction; CreateParams picks up this value when the window is first created.
            FBorderStyle = TBorderStyle.bsSingle;
        }


        /// <summary>
        /// Hides the inherited Align to mark it Browsable and give it a default; get and set pass
        /// straight to the base member. The plain properties that follow use the same forwarding
        /// pattern.
        /// </summary>
        [Browsable(true), DefaultValue((short)0)]
        public new TAlign Align
        {
            get { return base.Align; }
            set { base.Align = value; }
        }

        /// <summary>
        /// Anchors has no attributes here; it forwards both ways, and its storage check is the
        /// paired stored_Anchors.
        /// </summary>
        public new TAnchors Anchors
        {
            get { return base.Anchors; }
            set { base.Anchors = value; }
        }

        /// <summary>
        /// Returns the base stored_Anchors result unchanged. Each stored_ method below forwards to
        /// its base counterpart in the same way.
        /// </summary>
        public new bool stored_Anchors()
        {
            return base.stored_Anchors();
        }

        /// <summary>
        /// The attribute gives AutoScroll a default of -1, while AutoSize and the others below give
        /// 0, written in the same numeric form.
        /// </summary>
        [Browsable(true), DefaultValue((short)(-1))]
        public new bool AutoScroll
        {
            get { return base.AutoScroll; }
            set { base.AutoScroll = value; }
        }

        [Browsable(true), DefaultValue((short)0)]
        public new bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }

        /// <summary>
        /// The bevel properties only forward to the base; the defaults in their attributes are
        /// stated as plain numbers.
        /// </summary>
        [Browsable(true), DefaultValue((short)15)]
        public new TBevelEdges BevelEdges
        {
            get { return base.BevelEdges; }
            set { base.BevelEdges = value; }
        }

        [Browsable(true), DefaultValue((short)2)]
        public new TBevelCut BevelInner
        {
            get { return base.BevelInner; }
            set { base.BevelInner = value; }
        }

        [Browsable(true), DefaultValue((short)1)]
        public new TBevelCut BevelOuter
        {
            get { return base.BevelOuter; }
            set { base.BevelOuter = value; }
        }

        [Browsable(true), DefaultValue((short)0)]
        public new TBevelKind BevelKind
        {
            get { return base.BevelKind; }
            set { base.BevelKind = value; }
        }

        [Browsable(true), DefaultValue((int)1)]
        public new TBevelWidth BevelWidth
        {
            get { return base.BevelWidth; }
            set { base.BevelWidth = value; }
        }

        /// <summary>
        /// BiDiMode forwards without attributes, and stored_BiDiMode below supplies its storage
        /// check.
        /// </summary>
        public new TBiDiMode BiDiMode
        {
            get { return base.BiDiMode; }
            set { base.BiDiMode = value; }
        }

        public new bool stored_BiDiMode()
        {
            return base.stored_BiDiMode();
        }

        /// <summary>
        /// Unlike the other properties, BorderStyle does not forward to the base: it reads
        /// FBorderStyle and writes through SetBorderStyle. Because `new` only hides the base
        /// member, code that holds this control through a base-class reference reaches the base
        /// BorderStyle, not this one.
        /// </summary>
        [Browsable(true), DefaultValue((short)1)]
        public new TBorderStyle BorderStyle
        {
            // Reads the field directly, so the value can differ from the live window until the
            // next recreation if the field was set without SetBorderStyle.
            get { return FBorderStyle; }
            // Routes writes through SetBorderStyle so that a real change rebuilds the window.
            set { SetBorderStyle(value); }
        }

        /// <summary>
        /// Constraints is made Browsable without a DefaultValue and passes straight to the base
        /// member.
        /// </summary>
        [Browsable(true)]
        public new TSizeConstraints Constraints
        {
            get { return base.Constraints; }
            set { base.Constraints = value; }
        }

        [Browsable(true), DefaultValue((short)0)]
        public new bool DockSite
        {
            get { return base.DockSite; }
            set { base.DockSite = value; }
        }

        [Browsable(true), DefaultValue((short)(-12))]
        public new TCursor DragCursor
        {
            get { return base.DragCursor; }
            set { base.DragCursor = value; }
        }

        [Browsable(true), DefaultValue((short)0)]
        public new TDragKind DragKind
        {
            get { return base.DragKind; }
            set { base.DragKind = value; }
        }

        [Browsable(true), DefaultValue((short)0)]
        public new TDragMode DragMode
        {
            get { return base.DragMode; }
            set { base.DragMode = value; }
        }

        /// <summary>
        /// Enabled, Color, Ctl3D, Font, ShowHint and Visible forward without attributes, each
        /// paired with a stored_ method.
        /// </summary>
        public new bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        public new bool stored_Enabled()
        {
            return base.stored_Enabled();
        }

        public new TColor Color
        {
            get { return base.Color; }
            set { base.Color = value; }
        }

        public new bool stored_Color()
        {
            return base.stored_Color();
        }

        /// <summary>
        /// Changing Ctl3D goes to the base member; when that leads to a CM_CTL3DCHANGED message,
        /// CMCtl3DChanged above decides whether the window is rebuilt.
        /// </summary>
        public new bool Ctl3D
        {
            get { return base.Ctl3D; }
            set { base.Ctl3D = value; }
        }

        public new bool stored_Ctl3D()
        {
            return base.stored_Ctl3D();
        }

        public new TFont Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }

        public new bool stored_Font()
        {
            return base.stored_Font();
        }

        /// <summary>
        /// Padding is made Browsable and forwarded, with no DefaultValue.
        /// </summary>
        [Browsable(true)]
        public new TPadding Padding
        {
            get { return base.Padding; }
            set { base.Padding = value; }
        }

        [Browsable(true), DefaultValue((short)(-1))]
        public new bool ParentBiDiMode
        {
            get { return base.ParentBiDiMode; }
            set { base.ParentBiDiMode = value; }
        }

        /// <summary>
        /// ParentBackground is given a default of 0, while the other Parent* properties here use
        /// -1.
        /// </summary>
        [Browsable(true), DefaultValue((short)0)]
        public new bool ParentBackground
        {
            get { return base.ParentBackground; }
            set { base.ParentBackground = value; }
        }

        [Browsable(true), DefaultValue((short)(-1))]
        public new bool ParentColor
        {
            get { return base.ParentColor; }
            set { base.ParentColor = value; }
        }

        [Browsable(true), DefaultValue((short)(-1))]
        public new bool ParentCtl3D
        {
            get { return base.ParentCtl3D; }
            set { base.ParentCtl3D = value; }
        }

        [Browsable(true), DefaultValue((short)(-1))]
        public new bool ParentFont
        {
            get { return base.ParentFont; }
            set { base.ParentFont = value; }
        }

        [Browsable(true), DefaultValue((short)(-1))]
        public new bool ParentShowHint
        {
            get { return base.ParentShowHint; }
            set { base.ParentShowHint = value; }
        }

        /// <summary>
        /// PopupMenu forwards the menu reference to the base without changing it.
        /// </summary>
        [Browsable(true)]
        public new TPopupMenu PopupMenu
        {
            get { return base.PopupMenu; }
            set { base.PopupMenu = value; }
        }

        public new bool ShowHint
        {
            get { return base.ShowHint; }
            set { base.ShowHint = value; }
        }

        public new bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }

        /// <summary>
        /// The tab settings forward to the base member; their DefaultValue attributes supply the
        /// defaults.
        /// </summary>
        [Browsable(true), DefaultValue((short)(-1))]
        public new TTabOrder TabOrder
        {
            get { return base.TabOrder; }
            set { base.TabOrder = value; }
        }

        [Browsable(true), DefaultValue((short)0)]
        public new bool TabStop
        {
            get { return base.TabStop; }
            set { base.TabStop = value; }
        }

        public new bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        public new bool stored_Visible()
        {
            return base.stored_Visible();
        }

        /// <summary>
        /// The get_, set_, add and remove members for events are marked Synchronized. Each call
        /// therefore takes a lock on this instance, so calls on one box run one at a time, and each
        /// still only forwards to the base member.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TCanResizeEvent get_OnCanResize()
        {
            return base.get_OnCanResize();
        }

        /// <summary>
        /// Forwards the new handler to the base setter while holding the instance lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnCanResize(TCanResizeEvent Value)
        {
            base.set_OnCanResize(Value);
        }

        /// <summary>
        /// add and remove forward to the base event, so this class keeps no handler list of its
        /// own.
        /// </summary>
        public new event TCanResizeEvent OnCanResize
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnCanResize += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnCanResize -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnClick()
        {
            return base.get_OnClick();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnClick(TNotifyEvent Value)
        {
            base.set_OnClick(Value);
        }

        /// <summary>
        /// stored_OnClick is the only event storage check in this class, and it also runs under the
        /// instance lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new bool stored_OnClick()
        {
            return base.stored_OnClick();
        }

        /// <summary>
        /// OnClick and OnDblClick both use TNotifyEvent, as do OnEnter, OnExit, OnMouseEnter,
        /// OnMouseLeave and OnResize below.
        /// </summary>
        public new event TNotifyEvent OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnClick += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnClick -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TConstrainedResizeEvent get_OnConstrainedResize()
        {
            return base.get_OnConstrainedResize();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnConstrainedResize(TConstrainedResizeEvent Value)
        {
            base.set_OnConstrainedResize(Value);
        }

        /// <summary>
        /// The forwarding repeats for each event below: an accessor pair plus an event whose add
        /// and remove delegate to the base.
        /// </summary>
        public new event TConstrainedResizeEvent OnConstrainedResize
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnConstrainedResize += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnConstrainedResize -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TContextPopupEvent get_OnContextPopup()
        {
            return base.get_OnContextPopup();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.set_OnContextPopup(Value);
        }

        public new event TContextPopupEvent OnContextPopup
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnContextPopup += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnContextPopup -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnDblClick()
        {
            return base.get_OnDblClick();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDblClick(TNotifyEvent Value)
        {
            base.set_OnDblClick(Value);
        }

        public new event TNotifyEvent OnDblClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDblClick += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDblClick -= value; }
        }

        /// <summary>
        /// The dock events (drop, over, end, start, undock, site info) forward to the base members
        /// like the others.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDockDropEvent get_OnDockDrop()
        {
            return base.get_OnDockDrop();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDockDrop(TDockDropEvent Value)
        {
            base.set_OnDockDrop(Value);
        }

        public new event TDockDropEvent OnDockDrop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDockDrop += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDockDrop -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDockOverEvent get_OnDockOver()
        {
            return base.get_OnDockOver();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDockOver(TDockOverEvent Value)
        {
            base.set_OnDockOver(Value);
        }

        public new event TDockOverEvent OnDockOver
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDockOver += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDockOver -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragDropEvent get_OnDragDrop()
        {
            return base.get_OnDragDrop();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragDrop(TDragDropEvent Value)
        {
            base.set_OnDragDrop(Value);
        }

        public new event TDragDropEvent OnDragDrop
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDragDrop += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDragDrop -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragOverEvent get_OnDragOver()
        {
            return base.get_OnDragOver();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragOver(TDragOverEvent Value)
        {
            base.set_OnDragOver(Value);
        }

        public new event TDragOverEvent OnDragOver
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDragOver += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDragOver -= value; }
        }

        /// <summary>
        /// OnEndDock uses the same delegate type, TEndDragEvent, as OnEndDrag below.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDock()
        {
            return base.get_OnEndDock();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDock(TEndDragEvent Value)
        {
            base.set_OnEndDock(Value);
        }

        public new event TEndDragEvent OnEndDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnEndDock += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnEndDock -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDrag()
        {
            return base.get_OnEndDrag();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDrag(TEndDragEvent Value)
        {
            base.set_OnEndDrag(Value);
        }

        public new event TEndDragEvent OnEndDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnEndDrag += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnEndDrag -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnEnter()
        {
            return base.get_OnEnter();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEnter(TNotifyEvent Value)
        {
            base.set_OnEnter(Value);
        }

        public new event TNotifyEvent OnEnter
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnEnter += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnEnter -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnExit()
        {
            return base.get_OnExit();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnExit(TNotifyEvent Value)
        {
            base.set_OnExit(Value);
        }

        public new event TNotifyEvent OnExit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnExit += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnExit -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TGetSiteInfoEvent get_OnGetSiteInfo()
        {
            return base.get_OnGetSiteInfo();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnGetSiteInfo(TGetSiteInfoEvent Value)
        {
            base.set_OnGetSiteInfo(Value);
        }

        public new event TGetSiteInfoEvent OnGetSiteInfo
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnGetSiteInfo += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnGetSiteInfo -= value; }
        }

        /// <summary>
        /// OnMouseActivate forwards under the same lock as the other mouse events.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseActivateEvent get_OnMouseActivate()
        {
            return base.get_OnMouseActivate();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseActivate(TMouseActivateEvent Value)
        {
            base.set_OnMouseActivate(Value);
        }

        public new event TMouseActivateEvent OnMouseActivate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseActivate += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseActivate -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseDown()
        {
            return base.get_OnMouseDown();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseDown(TMouseEvent Value)
        {
            base.set_OnMouseDown(Value);
        }

        public new event TMouseEvent OnMouseDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseDown += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseDown -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnMouseEnter()
        {
            return base.get_OnMouseEnter();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseEnter(TNotifyEvent Value)
        {
            base.set_OnMouseEnter(Value);
        }

        public new event TNotifyEvent OnMouseEnter
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseEnter += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseEnter -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnMouseLeave()
        {
            return base.get_OnMouseLeave();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseLeave(TNotifyEvent Value)
        {
            base.set_OnMouseLeave(Value);
        }

        public new event TNotifyEvent OnMouseLeave
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseLeave += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseLeave -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseMoveEvent get_OnMouseMove()
        {
            return base.get_OnMouseMove();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.set_OnMouseMove(Value);
        }

        public new event TMouseMoveEvent OnMouseMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseMove += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseMove -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseUp()
        {
            return base.get_OnMouseUp();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseUp(TMouseEvent Value)
        {
            base.set_OnMouseUp(Value);
        }

        public new event TMouseEvent OnMouseUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseUp += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseUp -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseWheelEvent get_OnMouseWheel()
        {
            return base.get_OnMouseWheel();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseWheel(TMouseWheelEvent Value)
        {
            base.set_OnMouseWheel(Value);
        }

        public new event TMouseWheelEvent OnMouseWheel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseWheel += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseWheel -= value; }
        }

        /// <summary>
        /// The wheel-down and wheel-up events share TMouseWheelUpDownEvent, while OnMouseWheel
        /// above uses TMouseWheelEvent.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseWheelUpDownEvent get_OnMouseWheelDown()
        {
            return base.get_OnMouseWheelDown();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value)
        {
            base.set_OnMouseWheelDown(Value);
        }

        public new event TMouseWheelUpDownEvent OnMouseWheelDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseWheelDown += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseWheelDown -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseWheelUpDownEvent get_OnMouseWheelUp()
        {
            return base.get_OnMouseWheelUp();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value)
        {
            base.set_OnMouseWheelUp(Value);
        }

        public new event TMouseWheelUpDownEvent OnMouseWheelUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseWheelUp += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseWheelUp -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnResize()
        {
            return base.get_OnResize();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnResize(TNotifyEvent Value)
        {
            base.set_OnResize(Value);
        }

        public new event TNotifyEvent OnResize
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnResize += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnResize -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDockEvent get_OnStartDock()
        {
            return base.get_OnStartDock();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDock(TStartDockEvent Value)
        {
            base.set_OnStartDock(Value);
        }

        public new event TStartDockEvent OnStartDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnStartDock += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnStartDock -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDragEvent get_OnStartDrag()
        {
            return base.get_OnStartDrag();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDrag(TStartDragEvent Value)
        {
            base.set_OnStartDrag(Value);
        }

        public new event TStartDragEvent OnStartDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnStartDrag += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnStartDrag -= value; }
        }

        /// <summary>
        /// The last event forwarded; it follows the same locked accessor pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TUnDockEvent get_OnUnDock()
        {
            return base.get_OnUnDock();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnUnDock(TUnDockEvent Value)
        {
            base.set_OnUnDock(Value);
        }

        public new event TUnDockEvent OnUnDock
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnUnDock += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnUnDock -= value; }
        }
    }
}
namespace Borland.Vcl
{
    using System.Runtime.InteropServices;

    public partial class TScrollBox : TScrollingWinControl
    {
        [ComVisible(false),
        CLSCompliant(false)]
        public partial class ScrollBoxClassInfo : TScrollingWinControl.ScrollingWinControlClassInfo
        {
            // The class reference of TScrollBox.
            public static ScrollBoxClassInfo ScrollBoxInstance;

            /// <summary>
            /// Records the runtime type handle of TScrollBox and links to the parent class info's
            /// DefaultInstance, so each info object points to the info of its parent type.
            /// </summary>
            public ScrollBoxClassInfo()
            {
                // The handle identifies TScrollBox as the type this info describes.
                FInstanceTypeHandle = typeof(TScrollBox).TypeHandle;
                // The parent link is read from TScrollingWinControl's class info, whose
                // DefaultInstance must already be set when this constructor runs.
                FClassParent = TScrollingWinControl.ScrollingWinControlClassInfo.DefaultInstance;
            }

            /// <summary>
            /// Factory for the class reference: builds a TScrollBox for the given owner, so callers
            /// holding only the info object can create the control.
            /// </summary>
            public override object CreateInstance(System.ComponentModel.Component AOwner)
            {
                return new TScrollBox(AOwner);
            }

            #region static constructor
            /// <summary>
            /// Runs once, before the info type is first used. It first creates the shared
            /// ScrollBoxInstance and then forces TScrollBox's static constructor.
            /// </summary>
            static ScrollBoxClassInfo()
            {
                // The single shared info object is stored in the static field, and other code
                // reaches it through ScrollBoxInstance.
                ScrollBoxInstance = new ScrollBoxClassInfo();
                // RunClassConstructor runs a type's static constructor at most once, so this call
                // does nothing if TScrollBox is already initialized.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TScrollBox).TypeHandle);
            }
            #endregion
        }

        /// <summary>
        /// Makes sure the Forms unit's class constructor has run before TScrollBox is used.
        /// </summary>
        static TScrollBox()
        {
            // Like the call in ScrollBoxClassInfo, this does nothing if that class constructor has
            // already run.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
        }
    }

    // The window style of each TBorderStyle: none, WS_BORDER.
    internal static class WindowStyleLookup
    {
        /// <summary>
        /// Indexed by the TBorderStyle ordinal in CreateParams. Each border style that can reach
        /// CreateParams needs a matching entry here, or the lookup throws.
        /// </summary>
        public static readonly uint[] BorderStyles = { 0u, 0x00800000u };
    }
}
