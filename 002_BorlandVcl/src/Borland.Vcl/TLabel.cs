/*
 * Publishes a label control by taking TCustomLabel's inherited members and redeclaring them with
 * the new modifier, so each appears on TLabel, the C# properties marked browsable and some given a
 * default. Every getter, setter, stored check and event accessor here simply calls the matching
 * base member. A nested factory, LabelClass, keeps one static instance that links to the parent
 * label factory and builds TLabel objects for an owner through CreateInstance. Static constructors
 * chain initialization: the factory's runs TLabel's, and TLabel's runs that of Units.StdCtrls.
 * Handler accessors for events are synchronized on the label instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Delphi.System;

namespace Borland.Vcl
{
    /// <summary>
    /// Each member below uses new rather than override, so it only hides the base member. Code
    /// holding the object as a TCustomLabel calls the base member directly. With these forwarding
    /// bodies the result is the same, but any logic added here would run only for callers that see
    /// the TLabel type.
    /// </summary>
    [TUnitName("Borland.Vcl.StdCtrls")]
    public class TLabel : TCustomLabel
    {
        /// <summary>
        /// Factory for TLabel: it records the TLabel type handle and a link to the parent label
        /// factory, and constructs labels for a given owner, so code holding only the factory can
        /// create one.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class LabelClass : TCustomLabel.LabelFactory
        {

            /// <summary>
            /// Fills the two inherited fields: the type this factory produces and its parent
            /// factory. The parent is read from TCustomLabel.LabelFactory.Instance at the moment
            /// this constructor runs, so it captures whatever that static field holds then and is
            /// not refreshed afterwards.
            /// </summary>
            public LabelClass()
            {
                // The type handle names TLabel, the same type CreateInstance builds; the two have
                // to agree if either is changed.
                FInstanceTypeHandle = typeof(TLabel).TypeHandle;
                FClassParent = TCustomLabel.LabelFactory.Instance;
            }


            /// <summary>
            /// Shared factory, assigned in the static constructor below. The new modifier hides the
            /// parent's Instance, so LabelClass.Instance and TCustomLabel.LabelFactory.Instance are
            /// separate fields; the first becomes a child of the second through FClassParent.
            /// </summary>
            public new static LabelClass Instance;

            /// <summary>
            /// Builds a concrete TLabel for the given owner and returns it typed as object, so
            /// callers cast it. The owner passes straight to the TLabel constructor, which hands it
            /// to the base.
            /// </summary>
            public override object CreateInstance(Component AOwner)
            {
                return new TLabel(AOwner);
            }

            /// <summary>
            /// Order matters here: Instance is assigned first, then TLabel's class constructor is
            /// forced, which in turn forces that of Units.StdCtrls. So Instance starts non-null,
            /// and the unit setup has run by the time the first label is built through the factory.
            /// </summary>
            static LabelClass()
            {
                Instance = new LabelClass();
                RuntimeHelpers.RunClassConstructor(typeof(TLabel).TypeHandle);
            }
        }

        /// <summary>
        /// The default is declared as the short constant 0; the getter and setter forward to the
        /// base Align, so any effect of a change comes from the base setter. Alignment, DragKind,
        /// DragMode, EllipsisPosition and Layout below follow the same form.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)0)]
        public new TAlign Align
        {
            get
            {
                return base.Align;
            }
            set { base.Align = value; }
        }

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)0)]
        public new TAlignment Alignment
        {
            get
            {
                return base.Alignment;
            }
            set { base.Alignment = value; }
        }

        /// <summary>
        /// Anchors is exposed as a pair of SpecialName accessor methods rather than a C# property,
        /// so in C# it is reached as get_Anchors and set_Anchors. The base Anchors property still
        /// does the work. BiDiMode, Caption, Color, Enabled, Font, ShowHint, Transparent and
        /// Visible use the same triple of getter, setter and stored check.
        /// </summary>
        [SpecialName]
        public new TAnchors get_Anchors()
        {
            return base.Anchors;
        }
        [SpecialName]
        public new void set_Anchors(TAnchors Value) { base.Anchors = Value; }

        /// <summary>
        /// Returns exactly the base stored_Anchors result with no condition added. Changing when
        /// Anchors counts as stored means editing the base, not this method.
        /// </summary>
        public new bool stored_Anchors()
        {
            return base.stored_Anchors();
        }


        /// <summary>
        /// A bool property whose declared default is a short constant rather than a bool. The same
        /// form appears on ParentBiDiMode, ParentColor, ParentFont, ParentShowHint, ShowAccelChar
        /// and WordWrap.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)(-1))]
        public new bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set { base.AutoSize = value; }
        }

        [SpecialName]
        public new TBiDiMode get_BiDiMode()
        {
            return base.BiDiMode;
        }
        [SpecialName]
        public new void set_BiDiMode(TBiDiMode Value) { base.BiDiMode = Value; }

        public new bool stored_BiDiMode()
        {
            return base.stored_BiDiMode();
        }


        /// <summary>
        /// Caption carries the TCaption attribute on both the returned string and the setter's
        /// parameter. The string itself passes through unchanged in both directions.
        /// </summary>
        [SpecialName]
        [return: TCaption]
        public new string get_Caption()
        {
            return base.Caption;
        }
        [SpecialName]
        public new void set_Caption([In] [TCaption] string Value) { base.Caption = Value; }

        public new bool stored_Caption()
        {
            return base.stored_Caption();
        }


        [SpecialName]
        public new TColor get_Color()
        {
            return base.Color;
        }
        [SpecialName]
        public new void set_Color(TColor Value) { base.Color = Value; }

        public new bool stored_Color()
        {
            return base.stored_Color();
        }


        /// <summary>
        /// Constraints declares no default, only browsability. The setter marks its parameter In
        /// and hands the object reference to the base property.
        /// </summary>
        [BrowsableAttribute(true)]
        public new TSizeConstraints Constraints
        {
            get
            {
                return base.Constraints;
            }
            [param: In]
            set { base.Constraints = value; }
        }

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)(-12))]
        public new TCursor DragCursor
        {
            get
            {
                return base.DragCursor;
            }
            set { base.DragCursor = value; }
        }

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)0)]
        public new TDragKind DragKind
        {
            get
            {
                return base.DragKind;
            }
            set { base.DragKind = value; }
        }

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)0)]
        public new TDragMode DragMode
        {
            get
            {
                return base.DragMode;
            }
            set { base.DragMode = value; }
        }

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)0)]
        public new TEllipsisPosition EllipsisPosition
        {
            get
            {
                return base.EllipsisPosition;
            }
            set { base.EllipsisPosition = value; }
        }

        [SpecialName]
        public new bool get_Enabled()
        {
            return base.Enabled;
        }
        [SpecialName]
        public new void set_Enabled(bool Value) { base.Enabled = Value; }

        public new bool stored_Enabled()
        {
            return base.stored_Enabled();
        }


        /// <summary>
        /// FocusControl and PopupMenu hold references to other components and declare no default.
        /// Assigning null passes null on to the base property.
        /// </summary>
        [BrowsableAttribute(true)]
        public new TWinControl FocusControl
        {
            get
            {
                return base.FocusControl;
            }
            set { base.FocusControl = value; }
        }

        [SpecialName]
        public new TFont get_Font()
        {
            return base.Font;
        }
        [SpecialName]
        public new void set_Font(TFont Value) { base.Font = Value; }

        public new bool stored_Font()
        {
            return base.stored_Font();
        }


        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)(-1))]
        public new bool ParentBiDiMode
        {
            get
            {
                return base.ParentBiDiMode;
            }
            set { base.ParentBiDiMode = value; }
        }

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)(-1))]
        public new bool ParentColor
        {
            get
            {
                return base.ParentColor;
            }
            set { base.ParentColor = value; }
        }

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)(-1))]
        public new bool ParentFont
        {
            get
            {
                return base.ParentFont;
            }
            set { base.ParentFont = value; }
        }

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)(-1))]
        public new bool ParentShowHint
        {
            get
            {
                return base.ParentShowHint;
            }
            set { base.ParentShowHint = value; }
        }

        [BrowsableAttribute(true)]
        public new TPopupMenu PopupMenu
        {
            get
            {
                return base.PopupMenu;
            }
            set { base.PopupMenu = value; }
        }

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)(-1))]
        public new bool ShowAccelChar
        {
            get
            {
                return base.ShowAccelChar;
            }
            set { base.ShowAccelChar = value; }
        }

        [SpecialName]
        public new bool get_ShowHint()
        {
            return base.ShowHint;
        }
        [SpecialName]
        public new void set_ShowHint(bool Value) { base.ShowHint = Value; }

        public new bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }


        [SpecialName]
        public new bool get_Transparent()
        {
            return base.Transparent;
        }
        [SpecialName]
        public new void set_Transparent(bool Value) { base.Transparent = Value; }

        public new bool stored_Transparent()
        {
            return base.stored_Transparent();
        }


        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)0)]
        public new TTextLayout Layout
        {
            get
            {
                return base.Layout;
            }
            set { base.Layout = value; }
        }

        [SpecialName]
        public new bool get_Visible()
        {
            return base.Visible;
        }
        [SpecialName]
        public new void set_Visible(bool Value) { base.Visible = Value; }

        public new bool stored_Visible()
        {
            return base.stored_Visible();
        }


        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)0)]
        public new bool WordWrap
        {
            get
            {
                return base.WordWrap;
            }
            set { base.WordWrap = value; }
        }

        /// <summary>
        /// MethodImplOptions.Synchronized on an instance method locks the label object itself for
        /// the whole call. So OnClick's getter, setter, stored check and event add and remove
        /// cannot interleave on one label across threads. Each is a single forward to the matching
        /// base member.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnClick()
        {
            return base.get_OnClick();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnClick(TNotifyEvent Value) { base.set_OnClick(Value); }

        /// <summary>
        /// Among the events here, only OnClick has a stored check; it returns the base result
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new bool stored_OnClick()
        {
            return base.stored_OnClick();
        }


        /// <summary>
        /// Event form of OnClick: add and remove forward to the base event, each under the same
        /// per-instance lock as get_OnClick and set_OnClick.
        /// </summary>
        public new event TNotifyEvent OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnClick += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnClick -= value; }
        }

        /// <summary>
        /// The remaining handlers follow the OnClick pattern: a synchronized getter and setter that
        /// call the base accessor methods, and an event whose add and remove forward to the base
        /// event. None of them has a stored check.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TContextPopupEvent get_OnContextPopup()
        {
            return base.get_OnContextPopup();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnContextPopup(TContextPopupEvent Value) { base.set_OnContextPopup(Value); }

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
        public new void set_OnDblClick(TNotifyEvent Value) { base.set_OnDblClick(Value); }

        public new event TNotifyEvent OnDblClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDblClick += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDblClick -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragDropEvent get_OnDragDrop()
        {
            return base.get_OnDragDrop();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragDrop(TDragDropEvent Value) { base.set_OnDragDrop(Value); }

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
        public new void set_OnDragOver(TDragOverEvent Value) { base.set_OnDragOver(Value); }

        public new event TDragOverEvent OnDragOver
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnDragOver += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnDragOver -= value; }
        }

        /// <summary>
        /// OnEndDock uses TEndDragEvent, the same delegate type as OnEndDrag below, so one handler
        /// method can serve both.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDock()
        {
            return base.get_OnEndDock();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDock(TEndDragEvent Value) { base.set_OnEndDock(Value); }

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
        public new void set_OnEndDrag(TEndDragEvent Value) { base.set_OnEndDrag(Value); }

        public new event TEndDragEvent OnEndDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnEndDrag += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnEndDrag -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseActivateEvent get_OnMouseActivate()
        {
            return base.get_OnMouseActivate();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseActivate(TMouseActivateEvent Value) { base.set_OnMouseActivate(Value); }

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
        public new void set_OnMouseDown(TMouseEvent Value) { base.set_OnMouseDown(Value); }

        public new event TMouseEvent OnMouseDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseDown += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseDown -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseMoveEvent get_OnMouseMove()
        {
            return base.get_OnMouseMove();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseMove(TMouseMoveEvent Value) { base.set_OnMouseMove(Value); }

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
        public new void set_OnMouseUp(TMouseEvent Value) { base.set_OnMouseUp(Value); }

        public new event TMouseEvent OnMouseUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseUp += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseUp -= value; }
        }

        /// <summary>
        /// OnMouseEnter and OnMouseLeave take the plain TNotifyEvent type, like OnClick and
        /// OnDblClick. The mouse button and move events use TMouseEvent and TMouseMoveEvent
        /// instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnMouseEnter()
        {
            return base.get_OnMouseEnter();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseEnter(TNotifyEvent Value) { base.set_OnMouseEnter(Value); }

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
        public new void set_OnMouseLeave(TNotifyEvent Value) { base.set_OnMouseLeave(Value); }

        public new event TNotifyEvent OnMouseLeave
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnMouseLeave += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnMouseLeave -= value; }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDockEvent get_OnStartDock()
        {
            return base.get_OnStartDock();
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDock(TStartDockEvent Value) { base.set_OnStartDock(Value); }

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
        public new void set_OnStartDrag(TStartDragEvent Value) { base.set_OnStartDrag(Value); }

        public new event TStartDragEvent OnStartDrag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { base.OnStartDrag += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { base.OnStartDrag -= value; }
        }

        /// <summary>
        /// Forces the Units.StdCtrls class constructor before any TLabel member is first used, so
        /// that unit's setup has run before the first label exists. LabelClass's static constructor
        /// triggers this one in turn.
        /// </summary>
        static TLabel()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.StdCtrls).TypeHandle);
        }

        /// <summary>
        /// Only passes the owner to the base constructor. All state and defaults come from
        /// TCustomLabel, so a new TLabel starts exactly as its base would.
        /// </summary>
        public TLabel(Component AOwner)
            : base(AOwner)
        {
        }
    }
}
