/*
 * A combo box control that adds no state or behavior of its own: it re-exposes events and
 * properties of TCustomComboBox as public members and sends every read, write, subscribe and
 * unsubscribe straight to the base class. Each event has a get_/set_ pair and an event with
 * add/remove accessors, all marked Synchronized. Most properties are plain C# properties carrying
 * Browsable(true) and usually a DefaultValue. A few, such as Anchors and Color, appear instead as
 * SpecialName get_/set_/stored_ methods. The nested ComboBoxFactory builds instances through
 * CreateInstance. Its static constructor, and the one on TComboBox, force class constructors to
 * run in a fixed order.
 */
namespace Borland.Vcl
{
	using Borland.Delphi;
	
	/// <summary>
	/// The class declares no fields, so all state read or written here lives in TCustomComboBox and
	/// its ancestors. Changing a member's behavior means changing the base member it forwards to,
	/// or adding logic before or after the forwarding call.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("Borland.Vcl.StdCtrls")]
    public class TComboBox  : TCustomComboBox
	{
		/// <summary>
		/// MethodImplOptions.Synchronized on an instance method makes the runtime lock the instance
		/// for the whole call. This getter, its setter and the event accessors below therefore
		/// serialize against each other on the same control. Code that calls the base members
		/// directly does not take this lock.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnChange()
		{
			TNotifyEvent rslt = base.get_OnChange();
			return rslt;
		}
		
		/// <summary>
		/// The handler is handed to the base setter without any check, so whatever the base does
		/// with a null or repeated handler applies unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnChange(TNotifyEvent Value)
		{
			base.set_OnChange(Value);
		}
		
		/// <summary>
		/// The event accessors forward to the base event rather than keeping a delegate field here.
		/// A handler added through this event and one assigned through set_OnChange both end up in
		/// base storage.
		/// </summary>
		public new event TNotifyEvent OnChange
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnChange += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnChange -= value;
			}
		}
		
		/// <summary>
		/// Same forwarding pattern as OnChange: the base getter's result is read into a local and
		/// returned with no change.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnClick()
		{
			TNotifyEvent rslt = base.get_OnClick();
			return rslt;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnClick(TNotifyEvent Value)
		{
			base.set_OnClick(Value);
		}
		
		/// <summary>
		/// Among the events in this class, only OnClick also has a stored_ method. It returns
		/// exactly what the base stored_OnClick returns, under the same instance lock as the other
		/// OnClick members.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
			bool rslt = base.stored_OnClick();
			return rslt;
		}
		
		/// <summary>
		/// Add and remove forward to base.OnClick. Removing a handler that was never added has
		/// whatever effect the base remove accessor gives it.
		/// </summary>
		public new event TNotifyEvent OnClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnClick += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnClick -= value;
			}
		}
		
		/// <summary>
		/// OnCloseUp uses the plain TNotifyEvent delegate, like OnChange, OnClick, OnDblClick,
		/// OnDropDown, OnEnter, OnExit, OnMouseEnter, OnMouseLeave and OnSelect.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnCloseUp()
		{
			TNotifyEvent rslt = base.get_OnCloseUp();
			return rslt;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnCloseUp(TNotifyEvent Value)
		{
			base.set_OnCloseUp(Value);
		}
		
		public new event TNotifyEvent OnCloseUp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnCloseUp += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnCloseUp -= value;
			}
		}
		
		/// <summary>
		/// OnContextPopup uses its own delegate type, TContextPopupEvent, but otherwise follows the
		/// same get/set/add/remove forwarding under the instance lock.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TContextPopupEvent get_OnContextPopup()
		{
			TContextPopupEvent rslt = base.get_OnContextPopup();
			return rslt;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnContextPopup(TContextPopupEvent Value)
		{
			base.set_OnContextPopup(Value);
		}
		
		public new event TContextPopupEvent OnContextPopup
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnContextPopup += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnContextPopup -= value;
			}
		}
		
		/// <summary>
		/// Double-click handlers are stored by the base class; this getter only returns the current
		/// base value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnDblClick()
		{
			TNotifyEvent rslt = base.get_OnDblClick();
			return rslt;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnDblClick(TNotifyEvent Value)
		{
			base.set_OnDblClick(Value);
		}
		
		public new event TNotifyEvent OnDblClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnDblClick += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDblClick -= value;
			}
		}
		
		/// <summary>
		/// OnDragDrop and OnDragOver use the separate delegate types TDragDropEvent and
		/// TDragOverEvent. A handler for one cannot be assigned to the other.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TDragDropEvent get_OnDragDrop()
		{
			TDragDropEvent rslt = base.get_OnDragDrop();
			return rslt;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnDragDrop(TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		}
		
		public new event TDragDropEvent OnDragDrop
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragDrop += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragDrop -= value;
			}
		}
		
		/// <summary>
		/// Forwarded to the base OnDragOver getter under the instance lock.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TDragOverEvent get_OnDragOver()
		{
			TDragOverEvent rslt = base.get_OnDragOver();
			return rslt;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnDragOver(TDragOverEvent Value)
		{
			base.set_OnDragOver(Value);
		}
		
		public new event TDragOverEvent OnDragOver
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnDragOver += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDragOver -= value;
			}
		}
		
		/// <summary>
		/// OnDrawItem, with TDrawItemEvent, and OnMeasureItem further down, with TMeasureItemEvent,
		/// are the two item-level events exposed here. Both only pass handlers through to the base
		/// class.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TDrawItemEvent get_OnDrawItem()
		{
			TDrawItemEvent rslt = base.get_OnDrawItem();
			return rslt;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnDrawItem(TDrawItemEvent Value)
		{
			base.set_OnDrawItem(Value);
		}
		
		public new event TDrawItemEvent OnDrawItem
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnDrawItem += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDrawItem -= value;
			}
		}
		
		/// <summary>
		/// OnDropDown follows the TNotifyEvent forwarding pattern.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnDropDown()
		{
			TNotifyEvent rslt = base.get_OnDropDown();
			return rslt;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnDropDown(TNotifyEvent Value)
		{
			base.set_OnDropDown(Value);
		}
		
		public new event TNotifyEvent OnDropDown
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnDropDown += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDropDown -= value;
			}
		}
		
		/// <summary>
		/// OnEndDock is typed with TEndDragEvent, the same delegate type as OnEndDrag. One handler
		/// method can therefore be assigned to both.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TEndDragEvent get_OnEndDock()
		{
			TEndDragEvent rslt = base.get_OnEndDock();
			return rslt;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnEndDock(TEndDragEvent Value)
		{
			base.set_OnEndDock(Value);
		}
		
		public new event TEndDragEvent OnEndDock
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnEndDock += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEndDock -= value;
			}
		}
		
		/// <summary>
		/// The base OnEndDrag getter's result is returned as is.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TEndDragEvent get_OnEndDrag()
		{
			TEndDragEvent rslt = base.get_OnEndDrag();
			return rslt;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnEndDrag(TEndDragEvent Value)
		{
			base.set_OnEndDrag(Value);
		}
		
		public new event TEndDragEvent OnEndDrag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnEndDrag += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEndDrag -= value;
			}
		}

		/// <summary>
		/// OnEnter and OnExit both use TNotifyEvent and forward to the matching base members.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnEnter()
		{
			TNotifyEvent rslt = base.get_OnEnter();
			return rslt;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnEnter(TNotifyEvent Value)
		{
			base.set_OnEnter(Value);
		}
		
		public new event TNotifyEvent OnEnter
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnEnter += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnEnter -= value;
			}
		}
		
		/// <summary>
		/// Returned unchanged from the base getter under the instance lock.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnExit()
		{
			TNotifyEvent rslt = base.get_OnExit();
			return rslt;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnExit(TNotifyEvent Value)
		{
			base.set_OnExit(Value);
		}
		
		public new event TNotifyEvent OnExit
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnExit += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnExit -= value;
			}
		}
		
		/// <summary>
		/// OnKeyDown and OnKeyUp share the TKeyEvent delegate type, so one handler can serve both.
		/// OnKeyPress uses TKeyPressEvent.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TKeyEvent get_OnKeyDown()
		{
			TKeyEvent rslt = base.get_OnKeyDown();
			return rslt;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnKeyDown(TKeyEvent Value)
		{
			base.set_OnKeyDown(Value);
		}
		
		public new event TKeyEvent OnKeyDown
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnKeyDown += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnKeyDown -= value;
			}
		}
		
		/// <summary>
		/// The base OnKeyPress getter supplies the result.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TKeyPressEvent get_OnKeyPress()
		{
			TKeyPressEvent rslt = base.get_OnKeyPress();
			return rslt;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnKeyPress(TKeyPressEvent Value)
		{
			base.set_OnKeyPress(Value);
		}
		
		public new event TKeyPressEvent OnKeyPress
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnKeyPress += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnKeyPress -= value;
			}
		}
		
		/// <summary>
		/// Forwarded to the base OnKeyUp getter.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TKeyEvent get_OnKeyUp()
		{
			TKeyEvent rslt = base.get_OnKeyUp();
			return rslt;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnKeyUp(TKeyEvent Value)
		{
			base.set_OnKeyUp(Value);
		}

		public new event TKeyEvent OnKeyUp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnKeyUp += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnKeyUp -= value;
			}
		}
		
		/// <summary>
		/// OnMeasureItem forwards to the base class with TMeasureItemEvent as its delegate type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TMeasureItemEvent get_OnMeasureItem()
		{
			TMeasureItemEvent rslt = base.get_OnMeasureItem();
			return rslt;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnMeasureItem(TMeasureItemEvent Value)
		{
			base.set_OnMeasureItem(Value);
		}
		
		public new event TMeasureItemEvent OnMeasureItem
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMeasureItem += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMeasureItem -= value;
			}
		}
		
		/// <summary>
		/// OnMouseEnter and OnMouseLeave both take TNotifyEvent handlers and only forward them.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnMouseEnter()
		{
			TNotifyEvent rslt = base.get_OnMouseEnter();
			return rslt;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnMouseEnter(TNotifyEvent Value)
		{
			base.set_OnMouseEnter(Value);
		}
		
		public new event TNotifyEvent OnMouseEnter
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseEnter += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseEnter -= value;
			}
		}
		
		/// <summary>
		/// The base OnMouseLeave getter supplies the result.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnMouseLeave()
		{
			TNotifyEvent rslt = base.get_OnMouseLeave();
			return rslt;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnMouseLeave(TNotifyEvent Value)
		{
			base.set_OnMouseLeave(Value);
		}
		
		public new event TNotifyEvent OnMouseLeave
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseLeave += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseLeave -= value;
			}
		}
		
		/// <summary>
		/// OnSelect follows the same TNotifyEvent forwarding.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnSelect()
		{
			TNotifyEvent rslt = base.get_OnSelect();
			return rslt;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnSelect(TNotifyEvent Value)
		{
			base.set_OnSelect(Value);
		}
		
		public new event TNotifyEvent OnSelect
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnSelect += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnSelect -= value;
			}
		}
		
		/// <summary>
		/// OnStartDock uses TStartDockEvent, while OnStartDrag below uses TStartDragEvent. Unlike
		/// the two end events, they do not share a delegate type.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TStartDockEvent get_OnStartDock()
		{
			TStartDockEvent rslt = base.get_OnStartDock();
			return rslt;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnStartDock(TStartDockEvent Value)
		{
			base.set_OnStartDock(Value);
		}
		
		public new event TStartDockEvent OnStartDock
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnStartDock += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStartDock -= value;
			}
		}
		
		/// <summary>
		/// This is the last event group; the members after the constructors are properties.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new TStartDragEvent get_OnStartDrag()
		{
			TStartDragEvent rslt = base.get_OnStartDrag();
			return rslt;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new void set_OnStartDrag(TStartDragEvent Value)
		{
			base.set_OnStartDrag(Value);
		}
		
		public new event TStartDragEvent OnStartDrag
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				base.OnStartDrag += value;
			}
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				base.OnStartDrag -= value;
			}
		}
		
		/// <summary>
		/// RuntimeHelpers.RunClassConstructor runs the type initializer of the StdCtrls unit class
		/// if it has not run yet. That unit's static setup is therefore done before the first use
		/// of TComboBox triggers this constructor. Repeated calls do not run it again.
		/// </summary>
		static TComboBox()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
		}
		
		/// <summary>
		/// The owner is passed to the base constructor unchanged. Nothing else happens here because
		/// this class has no fields of its own to set up.
		/// </summary>
		public TComboBox(System.ComponentModel.Component AOwner) : 
				base(AOwner)
		{
		}
		
		/// <summary>
		/// The property accessors from here on carry no Synchronized attribute, so they take no
		/// instance lock, unlike the event members above. The DefaultValue here is recorded as a
		/// 16-bit integer, not as a TAlign value.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(0))]
		public TAlign Align
		{
			get
			{
				TAlign rslt = base.Align;
				return rslt;
			}
			
			set
			{
				base.Align = value;
			}
		}
		
		/// <summary>
		/// DefaultValue is given as the Int16 value -1, not as a bool literal. Whatever reads the
		/// attribute receives that Int16.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(-1))]
		public bool AutoComplete
		{
			get
			{
				bool rslt = base.AutoComplete;
				return rslt;
			}
			
			set
			{
				base.AutoComplete = value;
			}
		}
		
		/// <summary>
		/// The property is UInt32 while the DefaultValue argument 500 is an Int32 literal, so the
		/// attribute holds an int, not a uint. Values are forwarded to the base property without
		/// range checks.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute(500)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public System.UInt32 AutoCompleteDelay
		{
			get
			{
				System.UInt32 rslt = base.AutoCompleteDelay;
				return rslt;
			}
			
			set
			{
				base.AutoCompleteDelay = value;
			}
		}
		
		/// <summary>
		/// The default is again recorded as Int16 0 rather than as a bool.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(0))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool AutoDropDown
		{
			get
			{
				bool rslt = base.AutoDropDown;
				return rslt;
			}
			
			set
			{
				base.AutoDropDown = value;
			}
		}
		
		/// <summary>
		/// AutoCloseUp forwards to the base property with a default recorded as Int16 0.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(0))]
		public bool AutoCloseUp
		{
			get
			{
				bool rslt = base.AutoCloseUp;
				return rslt;
			}
			
			set
			{
				base.AutoCloseUp = value;
			}
		}
		
		/// <summary>
		/// The default is recorded as the 16-bit number 15, not as a TBevelEdges value. Writes go
		/// straight to base.BevelEdges.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(15))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public TBevelEdges BevelEdges
		{
			get
			{
				TBevelEdges rslt = base.BevelEdges;
				return rslt;
			}
			
			set
			{
				base.BevelEdges = value;
			}
		}
		
		/// <summary>
		/// BevelInner and BevelOuter share the TBevelCut type but declare different defaults, Int16
		/// 2 and Int16 1.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(2))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public TBevelCut BevelInner
		{
			get
			{
				TBevelCut rslt = base.BevelInner;
				return rslt;
			}
			
			set
			{
				base.BevelInner = value;
			}
		}
		
		/// <summary>
		/// BevelKind declares a default recorded as Int16 0.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(0))]
		public TBevelKind BevelKind
		{
			get
			{
				TBevelKind rslt = base.BevelKind;
				return rslt;
			}
			
			set
			{
				base.BevelKind = value;
			}
		}
		
		/// <summary>
		/// BevelOuter reads and writes the base BevelOuter property.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(1))]
		public TBevelCut BevelOuter
		{
			get
			{
				TBevelCut rslt = base.BevelOuter;
				return rslt;
			}
			
			set
			{
				base.BevelOuter = value;
			}
		}
		
		/// <summary>
		/// Style is forwarded unchanged. Any reaction to a style change belongs to the base setter.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(0))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public TComboBoxStyle Style
		{
			get
			{
				TComboBoxStyle rslt = base.Style;
				return rslt;
			}
			
			set
			{
				base.Style = value;
			}
		}
		
		/// <summary>
		/// Anchors, BiDiMode, Color, Ctl3D, Enabled, Font, ShowHint and Visible are exposed as
		/// SpecialName get_/set_/stored_ method triples instead of C# properties. These getters and
		/// setters read and write the base property itself rather than calling a base get_ method,
		/// and none of them is Synchronized.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new TAnchors get_Anchors()
		{
			TAnchors rslt = base.Anchors;
			return rslt;
		}
		
		/// <summary>
		/// The value is written to base.Anchors exactly as given.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Anchors(TAnchors Value)
		{
			base.Anchors = Value;
		}
		
		/// <summary>
		/// Each stored_ method returns the result of the base stored_ method with the same suffix,
		/// without adding any condition.
		/// </summary>
		public new bool stored_Anchors()
		{
			bool rslt = base.stored_Anchors();
			return rslt;
		}
		
		/// <summary>
		/// Reads base.BiDiMode as it stands.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new TBiDiMode get_BiDiMode()
		{
			TBiDiMode rslt = base.BiDiMode;
			return rslt;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_BiDiMode(TBiDiMode Value)
		{
			base.BiDiMode = Value;
		}
		
		/// <summary>
		/// The base stored_BiDiMode supplies the result.
		/// </summary>
		public new bool stored_BiDiMode()
		{
			bool rslt = base.stored_BiDiMode();
			return rslt;
		}
		
		/// <summary>
		/// CharCase is a plain property with a default recorded as Int16 0.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(0))]
		public TEditCharCase CharCase
		{
			get
			{
				TEditCharCase rslt = base.CharCase;
				return rslt;
			}
			
			set
			{
				base.CharCase = value;
			}
		}
		
		/// <summary>
		/// Reads base.Color. stored_Color beside it reports the base class's answer unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new TColor get_Color()
		{
			TColor rslt = base.Color;
			return rslt;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Color(TColor Value)
		{
			base.Color = Value;
		}
		
		public new bool stored_Color()
		{
			bool rslt = base.stored_Color();
			return rslt;
		}
		
		/// <summary>
		/// Constraints has no DefaultValue attribute, so no default is declared for it here. The
		/// getter returns whatever TSizeConstraints object the base holds, and the setter passes
		/// the given object on.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public TSizeConstraints Constraints
		{
			get
			{
				TSizeConstraints rslt = base.Constraints;
				return rslt;
			}
			
			set
			{
				base.Constraints = value;
			}
		}
		
		/// <summary>
		/// Ctl3D follows the same SpecialName triple pattern as Anchors.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new bool get_Ctl3D()
		{
			bool rslt = base.Ctl3D;
			return rslt;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Ctl3D(bool Value)
		{
			base.Ctl3D = Value;
		}
		
		public new bool stored_Ctl3D()
		{
			bool rslt = base.stored_Ctl3D();
			return rslt;
		}
		
		/// <summary>
		/// The default is recorded as the 16-bit number -12. Reads and writes use base.DragCursor
		/// directly.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(-12))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public TCursor DragCursor
		{
			get
			{
				TCursor rslt = base.DragCursor;
				return rslt;
			}
			
			set
			{
				base.DragCursor = value;
			}
		}
		
		/// <summary>
		/// DragKind and DragMode each declare a default recorded as Int16 0.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(0))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public TDragKind DragKind
		{
			get
			{
				TDragKind rslt = base.DragKind;
				return rslt;
			}
			
			set
			{
				base.DragKind = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(0))]
		public TDragMode DragMode
		{
			get
			{
				TDragMode rslt = base.DragMode;
				return rslt;
			}
			
			set
			{
				base.DragMode = value;
			}
		}
		
		/// <summary>
		/// The DefaultValue here is the Int32 8, which matches the int property type. Out-of-range
		/// counts are not checked in this class.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute(8)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public int DropDownCount
		{
			get
			{
				int rslt = base.DropDownCount;
				return rslt;
			}
			
			set
			{
				base.DropDownCount = value;
			}
		}
		
		/// <summary>
		/// Enabled is read from and written to the base property. The matching stored_ method
		/// reports the base decision.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new bool get_Enabled()
		{
			bool rslt = base.Enabled;
			return rslt;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}
		
		public new bool stored_Enabled()
		{
			bool rslt = base.stored_Enabled();
			return rslt;
		}
		
		/// <summary>
		/// The getter returns the TFont reference the base property yields, so changes made through
		/// that object act on whatever the base holds.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new TFont get_Font()
		{
			TFont rslt = base.Font;
			return rslt;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Font(TFont Value)
		{
			base.Font = Value;
		}
		
		public new bool stored_Font()
		{
			bool rslt = base.stored_Font();
			return rslt;
		}
		
		/// <summary>
		/// ImeMode declares a default recorded as Int16 3 and forwards both ways.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(3))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public TImeMode ImeMode
		{
			get
			{
				TImeMode rslt = base.ImeMode;
				return rslt;
			}
			
			set
			{
				base.ImeMode = value;
			}
		}
		
		/// <summary>
		/// TImeName is applied to the property, to the getter's return value and to the setter's
		/// value parameter, so reflection finds it from any of those three places.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[TImeName]
		public System.String ImeName
		{
			[return: TImeName()]
			get
			{
				System.String rslt = base.ImeName;
				return rslt;
			}
			
			[param: TImeName()]
			set
			{
				base.ImeName = value;
			}
		}
		
		/// <summary>
		/// ItemHeight has no DefaultValue; values pass to the base property unchecked.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public int ItemHeight
		{
			get
			{
				int rslt = base.ItemHeight;
				return rslt;
			}
			
			set
			{
				base.ItemHeight = value;
			}
		}
		
		/// <summary>
		/// The default -1 here is an Int32, matching the int type of ItemIndex. An index outside
		/// the item range is handed to the base setter as is.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute(-1)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public int ItemIndex
		{
			get
			{
				int rslt = base.ItemIndex;
				return rslt;
			}
			
			set
			{
				base.ItemIndex = value;
			}
		}
		
		/// <summary>
		/// MaxLength declares an Int32 default of 0 and forwards without checks.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute(0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public int MaxLength
		{
			get
			{
				int rslt = base.MaxLength;
				return rslt;
			}
			
			set
			{
				base.MaxLength = value;
			}
		}
		
		/// <summary>
		/// The Parent* flags below each declare a 16-bit default, -1 or 0, and pass values straight
		/// to the base class.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(-1))]
		public bool ParentBiDiMode
		{
			get
			{
				bool rslt = base.ParentBiDiMode;
				return rslt;
			}
			
			set
			{
				base.ParentBiDiMode = value;
			}
		}
		
		/// <summary>
		/// ParentColor declares a default recorded as Int16 0.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(0))]
		public bool ParentColor
		{
			get
			{
				bool rslt = base.ParentColor;
				return rslt;
			}
			
			set
			{
				base.ParentColor = value;
			}
		}
		
		/// <summary>
		/// ParentCtl3D forwards to the base property.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(-1))]
		public bool ParentCtl3D
		{
			get
			{
				bool rslt = base.ParentCtl3D;
				return rslt;
			}
			
			set
			{
				base.ParentCtl3D = value;
			}
		}
		
		/// <summary>
		/// ParentFont forwards to the base property.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool ParentFont
		{
			get
			{
				bool rslt = base.ParentFont;
				return rslt;
			}
			
			set
			{
				base.ParentFont = value;
			}
		}
		
		/// <summary>
		/// ParentShowHint forwards to the base property.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool ParentShowHint
		{
			get
			{
				bool rslt = base.ParentShowHint;
				return rslt;
			}
			
			set
			{
				base.ParentShowHint = value;
			}
		}
		
		/// <summary>
		/// PopupMenu has no DefaultValue. The menu reference is passed to the base property as
		/// given, including null.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public TPopupMenu PopupMenu
		{
			get
			{
				TPopupMenu rslt = base.PopupMenu;
				return rslt;
			}
			
			set
			{
				base.PopupMenu = value;
			}
		}
		
		/// <summary>
		/// ShowHint is exposed through the SpecialName triple.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new bool get_ShowHint()
		{
			bool rslt = base.ShowHint;
			return rslt;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}
		
		public new bool stored_ShowHint()
		{
			bool rslt = base.stored_ShowHint();
			return rslt;
		}
		
		/// <summary>
		/// Sorted is forwarded unchanged. Any reordering of items on a change would come from the
		/// base setter.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(0))]
		public bool Sorted
		{
			get
			{
				bool rslt = base.Sorted;
				return rslt;
			}
			
			set
			{
				base.Sorted = value;
			}
		}
		
		/// <summary>
		/// TabOrder declares a default recorded as Int16 -1.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(-1))]
		public TTabOrder TabOrder
		{
			get
			{
				TTabOrder rslt = base.TabOrder;
				return rslt;
			}
			
			set
			{
				base.TabOrder = value;
			}
		}
		
		/// <summary>
		/// TabStop declares a default recorded as Int16 -1.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((System.Int16)(-1))]
		public bool TabStop
		{
			get
			{
				bool rslt = base.TabStop;
				return rslt;
			}
			
			set
			{
				base.TabStop = value;
			}
		}
		
		/// <summary>
		/// TCaption is attached to the property, to the getter's return value and to the setter's
		/// parameter, in the same way as TImeName on ImeName.
		/// </summary>
		[TCaption]
		[System.ComponentModel.BrowsableAttribute(true)]
		public System.String Text
		{
			[return: TCaption()]
			get
			{
				System.String rslt = base.Text;
				return rslt;
			}
			
			[param: TCaption()]
			set
			{
				base.Text = value;
			}
		}
		
		/// <summary>
		/// Visible is exposed through the SpecialName triple. Reads and writes go to base.Visible.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public new bool get_Visible()
		{
			bool rslt = base.Visible;
			return rslt;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public new void set_Visible(bool Value)
		{
			base.Visible = Value;
		}
		
		public new bool stored_Visible()
		{
			bool rslt = base.stored_Visible();
			return rslt;
		}
		
		/// <summary>
		/// Items returns the TStrings object held by the base class, so edits to that list act on
		/// the base's list. The setter hands the given TStrings to the base property unchanged.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public TStrings Items
		{
			get
			{
				TStrings rslt = base.Items;
				return rslt;
			}
			
			set
			{
				base.Items = value;
			}
		}
		
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class ComboBoxFactory : TCustomComboBox.ComboBoxFactory
		{
			/// <summary>
			/// The field is hidden with new so that TComboBox.ComboBoxFactory.Instance has this
			/// factory's own type. The parent factory's instance stays reachable through the base
			/// type.
			/// </summary>
			public static new ComboBoxFactory Instance; // the TComboBox metaclass instance

			/// <summary>
			/// Instance is assigned before the TComboBox class constructor is forced to run.
			/// Because that class constructor in turn runs the StdCtrls unit's one, the factory is
			/// already in place when that chain starts.
			/// </summary>
			static ComboBoxFactory()
			{
				Borland.Vcl.TComboBox.ComboBoxFactory.Instance = new Borland.Vcl.TComboBox.ComboBoxFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.TComboBox).TypeHandle);
			}
			
			/// <summary>
			/// The factory records TComboBox's type handle as the type it stands for. It links to
			/// the parent combo box factory through Instance2 on TCustomComboBox.ComboBoxFactory,
			/// not through that class's Instance field.
			/// </summary>
			public ComboBoxFactory()
			{
				FInstanceTypeHandle = typeof(Borland.Vcl.TComboBox).TypeHandle;
				FClassParent = Borland.Vcl.TCustomComboBox.ComboBoxFactory.Instance2;
			}
			
			/// <summary>
			/// Creates a new TComboBox with the given owner and returns it typed as object. The
			/// caller must cast it back to use it as a TComboBox.
			/// </summary>
			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object rslt = new Borland.Vcl.TComboBox(AOwner);
				return rslt;
			}
		}
	}
}
