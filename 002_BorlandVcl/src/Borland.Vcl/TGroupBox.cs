/*
 * Publishes a group-box control by taking over TCustomGroupBox and redeclaring its inherited
 * properties and events as public, designer-visible members, each of which forwards straight to
 * the base implementation. Properties appear either as C# properties with Browsable and
 * DefaultValue attributes, or as get_/set_/stored_ method triples that read, write or ask the base
 * whether to persist the same value. Event accessors and handler getters and setters are marked
 * Synchronized and pass every call to the base event storage. The static constructor forces the
 * StdCtrls unit's class constructor to run first. The nested GroupBoxClass is a factory object
 * that builds TGroupBox instances for a given owner and links back to the parent class's factory.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;
using Borland.Vcl;
namespace Borland.Vcl
{
    /// <summary>
    /// The unit name string matches the Units.StdCtrls type whose class constructor is run from
    /// this class's static constructor, so the attribute and that call refer to the same unit.
    /// </summary>
    [TUnitName("Borland.Vcl.StdCtrls")]
	public class TGroupBox : TCustomGroupBox
	{
		#region BROWSABLEPROPS
		/// <summary>
		/// DefaultValue tells System.ComponentModel designers which value counts as unchanged; here
		/// the default is TAlign.alNone cast to short, so an Align set to alNone is treated as the
		/// default by anything that compares against this attribute.
		/// </summary>
		[Browsable(true), DefaultValue((short)TAlign.alNone)]
		public TAlign Align
		{
			// Both accessors go straight to the base property, so any validation or relayout done
			// when Align changes comes entirely from the base class.
			get => base.Align;
			set => base.Align = value;
		}
		/// <summary>
		/// Declared with new, this method hides the inherited accessor method of the same name; it
		/// adds no logic and returns the base Anchors value unchanged.
		/// </summary>
		[SpecialName]
		public new TAnchors get_Anchors() 
		{
			return base.Anchors;
		}

		[SpecialName]
		public new void set_Anchors(TAnchors Value)
		{
			base.Anchors = Value;
		}
		/// <summary>
		/// Returns exactly what the base stored_Anchors check returns, so the decision whether
		/// Anchors is written out is not changed by this class; the other stored_ methods below
		/// follow the same pattern.
		/// </summary>
		public new bool stored_Anchors()
		{
			return base.stored_Anchors();
		}
		[SpecialName]
		public new TBiDiMode get_BiDiMode()
		{
			return base.BiDiMode;
		}
		[SpecialName]
		public new void set_BiDiMode(TBiDiMode Value)
		{
			base.BiDiMode = Value;
		}
		public new bool stored_BiDiMode()
		{
			return base.stored_BiDiMode();
		}
		/// <summary>
		/// The TCaption attribute on the return value and on the setter's parameter marks the
		/// string as a caption; the value itself is passed through to base.Caption untouched.
		/// </summary>
		[SpecialName]
		[return: TCaption]
		public new string get_Caption()
		{
			return base.Caption;
		}
		[SpecialName]
		public new void set_Caption([TCaption, In] string Value)
		{
			base.Caption = Value;
		}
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
		public new void set_Color(TColor Value)
		{
			base.Color = Value;
		}
		public new bool stored_Color()
		{
			return base.stored_Color();
		}
		/// <summary>
		/// Constraints has no DefaultValue attribute, unlike most properties here, so a designer
		/// cannot compare it against a declared default and only Browsable governs whether it is
		/// shown.
		/// </summary>
		[Browsable(true)]
		public new TSizeConstraints Constraints
		{
			get => base.Constraints;
			// The In attribute marks the incoming object as an input-only parameter in metadata;
			// the setter still just assigns the object to base.Constraints.
			[param: In]
			set => base.Constraints = value;
		}
		[SpecialName]
		public new bool get_Ctl3D()
		{
			return base.Ctl3D;
		}

		[SpecialName]
		public new void set_Ctl3D(bool Value)
		{
			base.Ctl3D = Value;
		}
        public new bool stored_Ctl3D()
		{
			return base.stored_Ctl3D();
		}
		/// <summary>
		/// DefaultValue is given as a short even though the property is bool, so any tool reading
		/// the attribute receives the short 0 and must convert it itself.
		/// </summary>
		[DefaultValue((short)0), Browsable(true)]
		public new bool DockSite
		{
			get => base.DockSite;
			set => base.DockSite = value;
		}
		/// <summary>
		/// The default cursor is declared as the short -12; the attribute only records that number
		/// and does not set the cursor, which keeps whatever the base initialises.
		/// </summary>
		[DefaultValue((short)(-12)), Browsable(true)]
		public new TCursor DragCursor
		{
			get => base.DragCursor;
			set => base.DragCursor = value;
		}
		[Browsable(true), DefaultValue((short)TDragKind.dkDrag)]
		public new TDragKind DragKind
		{
			get => base.DragKind;
			set => base.DragKind = value;
		}
		[DefaultValue((short)TDragMode.dmManual), Browsable(true)]
		public new TDragMode DragMode
		{
			get => base.DragMode;
			set => base.DragMode = value;
		}
		[SpecialName]
		public new bool get_Enabled()
		{
			return base.Enabled;
		}
		[SpecialName]
		public new void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}
		public new bool stored_Enabled()
		{
			return base.stored_Enabled();
		}
		[SpecialName]
		public new TFont get_Font()
		{
			return base.Font;
		}
		[SpecialName]
		public new void set_Font(TFont Value)
		{
			base.Font = Value;
		}
		public new bool stored_Font()
		{
			return base.stored_Font();
		}
		/// <summary>
		/// Padding mirrors Constraints: browsable, no declared default, and an In-marked setter
		/// that stores the object through the base property.
		/// </summary>
		[Browsable(true)]
		public new TPadding Padding
		{
			get => base.Padding;
			[param: In]
			set => base.Padding = value;
		}
		/// <summary>
		/// The Parent* flags below all declare the short -1 as their default and forward to the
		/// base, so their actual starting values come from the base constructor, not from these
		/// attributes.
		/// </summary>
		[DefaultValue((short)(-1)), Browsable(true)]
		public new bool ParentBackground
		{
			get => base.ParentBackground;
			set => base.ParentBackground = value;
		}
		[DefaultValue((short)(-1)), Browsable(true)]
		public new bool ParentBiDiMode
		{
			get => base.ParentBiDiMode;
			set => base.ParentBiDiMode = value;
		}
		[DefaultValue((short)(-1)), Browsable(true)]
		public new bool ParentColor
		{
			get => base.ParentColor;
			set => base.ParentColor = value;
		}
		[DefaultValue((short)(-1)), Browsable(true)]
		public new bool ParentCtl3D
		{
			get => base.ParentCtl3D;
			set => base.ParentCtl3D = value;
		}
		[Browsable(true), DefaultValue((short)(-1))]
		public new bool ParentFont
		{
			get => base.ParentFont;
			set => base.ParentFont = value;
		}
		[DefaultValue((short)(-1)), Browsable(true)]
		public new bool ParentShowHint
		{
			get => base.ParentShowHint;
			set => base.ParentShowHint = value;
		}
		[Browsable(true)]
		public new TPopupMenu PopupMenu
		{
			get => base.PopupMenu;
			set => base.PopupMenu = value;
		}
		/// <summary>
		/// ShowHint uses the get_/set_/stored_ triple rather than a property, so how it is
		/// persisted is decided by base.stored_ShowHint.
		/// </summary>
		[SpecialName]
		public new bool get_ShowHint()
		{
			return base.ShowHint;
		}
		[SpecialName]
		public new void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}
		public new bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}
		/// <summary>
		/// TabOrder is declared with the short default -1 and forwards reads and writes, so
		/// ordering among siblings is maintained by the base class.
		/// </summary>
		[Browsable(true), DefaultValue((short)(-1))]
		public new TTabOrder TabOrder
		{
			get => base.TabOrder;
			set => base.TabOrder = value;
		}
		[DefaultValue((short)0), Browsable(true)]
		public new bool TabStop
		{
			get => base.TabStop;
			set => base.TabStop = value;
		}
		[SpecialName]
		public new bool get_Visible()
		{
			return base.Visible;
		}
		[SpecialName]
		public new void set_Visible(bool Value)
		{
			base.Visible = Value;
		}
		public new bool stored_Visible()
		{
			return base.stored_Visible();
		}
		#endregion

		#region EVENTS
		/// <summary>
		/// MethodImplOptions.Synchronized on an instance method locks on this object for the whole
		/// call, so concurrent calls to any Synchronized member of the same group box run one at a
		/// time.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TAlignInsertBeforeEvent get_OnAlignInsertBefore()
		{
			return base.get_OnAlignInsertBefore();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnAlignInsertBefore(TAlignInsertBeforeEvent Value)
		{
			base.set_OnAlignInsertBefore(Value);
		}
		/// <summary>
		/// The add and remove accessors forward to the base event, so handlers attached here are
		/// stored in the same place that get_OnAlignInsertBefore and set_OnAlignInsertBefore read
		/// and replace.
		/// </summary>
		public new event TAlignInsertBeforeEvent OnAlignInsertBefore
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add => base.OnAlignInsertBefore += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnAlignInsertBefore -= value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TAlignPositionEvent get_OnAlignPosition()
		{
			return base.get_OnAlignPosition();
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnAlignPosition(TAlignPositionEvent Value)
		{
			base.set_OnAlignPosition(Value);
		}
		public new event TAlignPositionEvent OnAlignPosition
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add => base.OnAlignPosition += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnAlignPosition -= value;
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
		/// OnClick is one of the events that also has a stored_ method; it returns the base's
		/// answer on whether the handler is persisted.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
			return base.stored_OnClick();
		}
		/// <summary>
		/// Adding a handler through this event and then calling set_OnClick replaces what the add
		/// stored, because both reach the same base storage.
		/// </summary>
		public new event TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add => base.OnClick += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnClick -= value;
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
			add => base.OnContextPopup += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnContextPopup -= value;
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
			add => base.OnDblClick += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnDblClick -= value;
		}
		/// <summary>
		/// Each drag, dock and mouse event below repeats the same shape: a Synchronized getter and
		/// setter for the handler plus a new event whose accessors forward to the base event.
		/// </summary>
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
			add => base.OnDragDrop += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnDragDrop -= value;
		}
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
			add => base.OnDockDrop += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnDockDrop -= value;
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
			add => base.OnDockOver += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnDockOver -= value;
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
			add => base.OnDragOver += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnDragOver -= value;
		}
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
			add => base.OnEndDock += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnEndDock -= value;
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
			add => base.OnEndDrag += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnEndDrag -= value;
		}
		/// <summary>
		/// OnEnter and OnExit take TNotifyEvent handlers just as OnClick does, so one handler
		/// method can be attached to all three events.
		/// </summary>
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
			add => base.OnEnter += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnEnter -= value;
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
			add => base.OnExit += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnExit -= value;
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
			add => base.OnGetSiteInfo += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnGetSiteInfo -= value;
		}
		/// <summary>
		/// The handler for mouse activation is stored and read through the base just like the
		/// others; this class adds no default handler.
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
			add => base.OnMouseActivate += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnMouseActivate -= value;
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
			add => base.OnMouseDown += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnMouseDown -= value;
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
			add => base.OnMouseEnter += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnMouseEnter -= value;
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
			add => base.OnMouseLeave += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnMouseLeave -= value;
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
			add => base.OnMouseMove += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnMouseMove -= value;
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
			add => base.OnMouseUp += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnMouseUp -= value;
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
			add => base.OnStartDock += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnStartDock -= value;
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
			add => base.OnStartDrag += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnStartDrag -= value;
		}
		/// <summary>
		/// OnUnDock is the last forwarded event; every event in this region hides a base member
		/// with new and adds only the Synchronized locking.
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
			add => base.OnUnDock += value;
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove => base.OnUnDock -= value;
		}
		#endregion

		#region CONSTRUCTOR
		/// <summary>
		/// Passes the owner straight to the TCustomGroupBox constructor and adds no setup of its
		/// own, so initial property values are whatever the base sets.
		/// </summary>
		public TGroupBox(Component AOwner) : base(AOwner)
		{
		}
		#endregion
	
		#region STATIC CONSTRUCTOR
		/// <summary>
		/// The runtime runs this at most once, before the first use of TGroupBox, which puts
		/// StdCtrls initialisation ahead of any group box being created.
		/// </summary>
		static TGroupBox()
		{
			// RunClassConstructor triggers the Units.StdCtrls type's static constructor if it has
			// not run yet and does nothing if it already has.
			RuntimeHelpers.RunClassConstructor(typeof(Units.StdCtrls).TypeHandle);
		}
		#endregion

		#region INNER CLASS
		/// <summary>
		/// ComVisible(false) keeps the factory out of COM exposure, and CLSCompliant(false) exempts
		/// it from the CLS rules checked elsewhere in the assembly.
		/// </summary>
		[ComVisible(false), CLSCompliant(false)]
		public class GroupBoxClass : TCustomGroupBox.GroupBoxFactory
		{
			/// <summary>
			/// Declared with new, this field hides the parent factory's Instance, so
			/// TCustomGroupBox.GroupBoxFactory.Instance still refers to the parent factory and can
			/// serve as this factory's parent link.
			/// </summary>
			public static new GroupBoxClass Instance; // the TGroupBox metaclass instance

			/// <summary>
			/// The constructor fills in the two inherited fields that tie the factory to its
			/// product type and to its parent factory.
			/// </summary>
			public GroupBoxClass()
			{
				// Records the type handle of TGroupBox as the type this factory produces.
				FInstanceTypeHandle = typeof(TGroupBox).TypeHandle;
				// Reading the parent's Instance field runs the parent factory's static constructor
				// first if needed, so the link points to an initialised parent factory.
				FClassParent = TCustomGroupBox.GroupBoxFactory.Instance;
			}
			/// <summary>
			/// Creates the single shared factory and then makes sure TGroupBox's own class
			/// constructor has run, which in turn runs the StdCtrls one.
			/// </summary>
			static GroupBoxClass()
			{
				// Instance is assigned before TGroupBox's class constructor is forced, so Instance
				// is already non-null by the time that class constructor runs.
				Instance = new TGroupBox.GroupBoxClass();
				// Through TGroupBox's static constructor this also reaches Units.StdCtrls, giving
				// the order factory, then TGroupBox, then StdCtrls if none had run before.
				RuntimeHelpers.RunClassConstructor(typeof(TGroupBox).TypeHandle);
			}
			/// <summary>
			/// Overrides the parent factory so that building from this factory yields a TGroupBox
			/// rather than the parent's product type.
			/// </summary>
			public override object CreateInstance(Component AOwner)
			{
                // The owner is passed through unchanged to the TGroupBox constructor, which hands
                // it to the base constructor.
                return new TGroupBox(AOwner);
			}
		}
		#endregion
	}
}
