/*
 * Exposes a list-view control as a published component: TListView declares no fields and adds no
 * behavior, and forwards every property, accessor method and event to the TCustomListView it
 * inherits from, so all state lives in the base. Three forwarding shapes recur. The first is C#
 * properties tagged Browsable, most also carrying DefaultValue for designers. The second is
 * get_/set_/stored_ method trios for values whose storage and persistence test sit in the base.
 * The third is events paired with get_/set_ handler methods, all marked Synchronized so they lock
 * on the instance. Instances are built through the nested ListViewClassFactory, and the static
 * constructors force the ComCtrls unit type to initialize before the class is used.
 */
namespace Borland.Vcl
{
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  /// <summary>
  /// The TUnitName attribute records the unit name given as its argument. Nothing below keeps a
  /// value of its own: each getter, setter and accessor reaches straight into the base class, so
  /// reading through this class and reading through a TCustomListView reference always see the same
  /// value.
  /// </summary>
  [Borland.Delphi.TUnitName("Borland.Vcl.ComCtrls")]
  public class TListView : TCustomListView
  {
    /// <summary>
    /// Browsable(true) lists Action in a designer's property grid. The property is declared without
    /// override, so it hides the inherited member: code holding a TCustomListView reference skips
    /// this wrapper, but still reaches the same value because both accessors forward to
    /// base.Action.
    /// </summary>
    [Browsable(true)]
    public TBasicAction Action
    {
      get
      {
        return base.Action;
      }
      set
      {
        base.Action = value;
      }
    }
    
    /// <summary>
    /// DefaultValue tells ComponentModel designers which value counts as unchanged, so an Align
    /// equal to it is shown as default and is what a designer reset restores. The number is passed
    /// as a short, so the attribute stores a short rather than a TAlign.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)0)]
    public TAlign Align
    {
      get
      {
        return base.Align;
      }
      set
      {
        base.Align = value;
      }
    }
    
    /// <summary>
    /// AllocBy is forwarded as is. This wrapper does no range check, so any int, including zero or
    /// a negative value, reaches the base setter, which alone decides what it accepts.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(0)]
    public int AllocBy
    {
      get
      {
        return base.AllocBy;
      }
      set
      {
        base.AllocBy = value;
      }
    }
    
    /// <summary>
    /// Synchronized makes this accessor hold the lock on the TListView instance for the whole call.
    /// It therefore cannot interleave with the setter or with the add/remove accessors of any event
    /// on the same object, and a second caller waits rather than fails.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVAdvancedCustomDrawEvent get_OnAdvancedCustomDraw()
    {
      return base.get_OnAdvancedCustomDraw();
    }
    
    /// <summary>
    /// set_ replaces the handler through the base method, while the event below adds and removes
    /// through base += and -=. This class keeps no handler list, so how a handler assigned here
    /// combines with handlers added through the event is settled entirely by TCustomListView.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnAdvancedCustomDraw(TLVAdvancedCustomDrawEvent Value)
    {
      base.set_OnAdvancedCustomDraw(Value);
    }
    
    /// <summary>
    /// Every event in this class has the same shape: add and remove are each Synchronized and
    /// forward to the inherited event. Subscribing through a TListView or through a TCustomListView
    /// reference therefore lands in the same base event.
    /// </summary>
    public event TLVAdvancedCustomDrawEvent OnAdvancedCustomDraw
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnAdvancedCustomDraw += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnAdvancedCustomDraw -= value;
      }
    }
    
    /// <summary>
    /// The item-level advanced draw handler follows the same lock-and-forward pattern as the
    /// control-level one above. The two are separate base members, so a handler attached to one is
    /// not invoked through the other by anything in this class.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVAdvancedCustomDrawItemEvent get_OnAdvancedCustomDrawItem()
    {
      return base.get_OnAdvancedCustomDrawItem();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnAdvancedCustomDrawItem(TLVAdvancedCustomDrawItemEvent Value)
    {
      base.set_OnAdvancedCustomDrawItem(Value);
    }
    
    public event TLVAdvancedCustomDrawItemEvent OnAdvancedCustomDrawItem
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnAdvancedCustomDrawItem += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnAdvancedCustomDrawItem -= value;
      }
    }
    
    /// <summary>
    /// The sub-item variant completes the three advanced custom-draw hooks. Its get_ and set_
    /// methods lock on the instance exactly like the item and control variants, so updating all
    /// three from different threads is serialized per object.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVAdvancedCustomDrawSubItemEvent get_OnAdvancedCustomDrawSubItem()
    {
      return base.get_OnAdvancedCustomDrawSubItem();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnAdvancedCustomDrawSubItem(TLVAdvancedCustomDrawSubItemEvent Value)
    {
      base.set_OnAdvancedCustomDrawSubItem(Value);
    }
    
    public event TLVAdvancedCustomDrawSubItemEvent OnAdvancedCustomDrawSubItem
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnAdvancedCustomDrawSubItem += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnAdvancedCustomDrawSubItem -= value;
      }
    }
    
    /// <summary>
    /// Anchors has no C# property here, only a get_/set_/stored_ trio, so the inherited Anchors
    /// property stays directly reachable. Both routes read and write the same value. Unlike the
    /// event accessors, these methods take no lock.
    /// </summary>
    public TAnchors get_Anchors()
    {
      return base.Anchors;
    }
    
    public void set_Anchors(TAnchors Value)
    {
      base.Anchors = Value;
    }
    
    /// <summary>
    /// stored_Anchors passes the base answer through unchanged. It adds no condition of its own, so
    /// any rule about when Anchors is persisted belongs to the base.
    /// </summary>
    public bool stored_Anchors()
    {
      return base.stored_Anchors();
    }
    
    /// <summary>
    /// This returns whatever handler the base currently holds. It locks on the instance, so it
    /// never observes a set_OnChange that is halfway through on another thread of the same object.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVChangeEvent get_OnChange()
    {
      return base.get_OnChange();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChange(TLVChangeEvent Value)
    {
      base.set_OnChange(Value);
    }
    
    public event TLVChangeEvent OnChange
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnChange += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnChange -= value;
      }
    }
    
    /// <summary>
    /// OnChanging is forwarded independently of OnChange. Each event reaches its own base member,
    /// and this class never invokes either one.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVChangingEvent get_OnChanging()
    {
      return base.get_OnChanging();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChanging(TLVChangingEvent Value)
    {
      base.set_OnChanging(Value);
    }
    
    public event TLVChangingEvent OnChanging
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnChanging += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnChanging -= value;
      }
    }
    
    /// <summary>
    /// The setter's value carries [param: In], which marks the parameter as input-only for interop
    /// marshaling. An ordinary managed call behaves the same with or without it.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)15)]
    public TBevelEdges BevelEdges
    {
      get
      {
        return base.BevelEdges;
      }
      [param: In]
      set
      {
        base.BevelEdges = value;
      }
    }
    
    /// <summary>
    /// BevelInner and BevelOuter share the TBevelCut type but declare different defaults. The same
    /// value copied from one property to the other can therefore be seen by a designer as default
    /// on one and changed on the other.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)2)]
    public TBevelCut BevelInner
    {
      get
      {
        return base.BevelInner;
      }
      [param: In]
      set
      {
        base.BevelInner = value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue((short)1)]
    public TBevelCut BevelOuter
    {
      get
      {
        return base.BevelOuter;
      }
      [param: In]
      set
      {
        base.BevelOuter = value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue((short)0)]
    public TBevelKind BevelKind
    {
      get
      {
        return base.BevelKind;
      }
      [param: In]
      set
      {
        base.BevelKind = value;
      }
    }
    
    /// <summary>
    /// Unlike its enum-typed neighbours, this default is passed as an int. DefaultValueAttribute
    /// keeps the argument with the type of the constructor overload chosen, and designers compare
    /// against that stored object.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(1)]
    public TBevelWidth BevelWidth
    {
      get
      {
        return base.BevelWidth;
      }
      [param: In]
      set
      {
        base.BevelWidth = value;
      }
    }
    
    /// <summary>
    /// The BiDiMode trio mirrors Anchors: plain reads and writes of the inherited property plus the
    /// base persistence test. None of the three is synchronized.
    /// </summary>
    public TBiDiMode get_BiDiMode()
    {
      return base.BiDiMode;
    }
    
    public void set_BiDiMode(TBiDiMode Value)
    {
      base.BiDiMode = Value;
    }
    
    public bool stored_BiDiMode()
    {
      return base.stored_BiDiMode();
    }
    
    /// <summary>
    /// BorderStyle forwards both ways with no checks. Which values the control accepts, and whether
    /// a change rebuilds the window, is decided in the base setter.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)1)]
    public TBorderStyle BorderStyle
    {
      get
      {
        return base.BorderStyle;
      }
      set
      {
        base.BorderStyle = value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue(0)]
    public TBorderWidth BorderWidth
    {
      get
      {
        return base.BorderWidth;
      }
      set
      {
        base.BorderWidth = value;
      }
    }
    
    /// <summary>
    /// Checkboxes is a bool, yet its DefaultValue is written as a short. The attribute therefore
    /// holds a short object, which is what a designer compares the current value against.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool Checkboxes
    {
      get
      {
        return base.Checkboxes;
      }
      set
      {
        base.Checkboxes = value;
      }
    }
    
    /// <summary>
    /// get_Color and set_Color go through the inherited Color property. stored_Color gives the
    /// base's answer on whether the current color should be persisted.
    /// </summary>
    public TColor get_Color()
    {
      return base.Color;
    }
    
    public void set_Color(TColor Value)
    {
      base.Color = Value;
    }
    
    public bool stored_Color()
    {
      return base.stored_Color();
    }
    
    /// <summary>
    /// Columns has Browsable but no DefaultValue, so designers get no default to compare the
    /// collection against. The setter hands the new TListColumns object to the base, and what
    /// becomes of it is up to the base setter.
    /// </summary>
    [Browsable(true)]
    public TListColumns Columns
    {
      get
      {
        return base.Columns;
      }
      set
      {
        base.Columns = value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public bool ColumnClick
    {
      get
      {
        return base.ColumnClick;
      }
      set
      {
        base.ColumnClick = value;
      }
    }
    
    /// <summary>
    /// Constraints carries the same input-only marker on its setter as the bevel properties. The
    /// TSizeConstraints object is passed on as given, with no copy made in this class.
    /// </summary>
    [Browsable(true)]
    public TSizeConstraints Constraints
    {
      get
      {
        return base.Constraints;
      }
      [param: In]
      set
      {
        base.Constraints = value;
      }
    }
    
    /// <summary>
    /// The Ctl3D trio forwards the inherited flag and its persistence test without locking,
    /// following the same pattern as Color and BiDiMode.
    /// </summary>
    public bool get_Ctl3D()
    {
      return base.Ctl3D;
    }
    
    public void set_Ctl3D(bool Value)
    {
      base.Ctl3D = Value;
    }
    
    public bool stored_Ctl3D()
    {
      return base.stored_Ctl3D();
    }
    
    [Browsable(true)]
    [DefaultValue((short)(-12))]
    public TCursor DragCursor
    {
      get
      {
        return base.DragCursor;
      }
      set
      {
        base.DragCursor = value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue((short)0)]
    public TDragKind DragKind
    {
      get
      {
        return base.DragKind;
      }
      set
      {
        base.DragKind = value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue((short)0)]
    public TDragMode DragMode
    {
      get
      {
        return base.DragMode;
      }
      set
      {
        base.DragMode = value;
      }
    }
    
    /// <summary>
    /// get_Enabled and set_Enabled act on the inherited Enabled property. Disabling through either
    /// route is the same operation, and stored_Enabled reports the base's persistence decision.
    /// </summary>
    public bool get_Enabled()
    {
      return base.Enabled;
    }
    
    public void set_Enabled(bool Value)
    {
      base.Enabled = Value;
    }
    
    public bool stored_Enabled()
    {
      return base.stored_Enabled();
    }
    
    /// <summary>
    /// set_Font passes the TFont object straight to the base property. Whether the control copies
    /// it or keeps the reference is not decided here, so callers should not assume either.
    /// </summary>
    public TFont get_Font()
    {
      return base.Font;
    }
    
    public void set_Font(TFont Value)
    {
      base.Font = Value;
    }
    
    public bool stored_Font()
    {
      return base.stored_Font();
    }
    
    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool FlatScrollBars
    {
      get
      {
        return base.FlatScrollBars;
      }
      set
      {
        base.FlatScrollBars = value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool FullDrag
    {
      get
      {
        return base.FullDrag;
      }
      set
      {
        base.FullDrag = value;
      }
    }
    
    /// <summary>
    /// GridLines and the neighbouring boolean flags each forward independently. This class enforces
    /// no combination between them; any interplay, for example with ViewStyle, lives in the base.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool GridLines
    {
      get
      {
        return base.GridLines;
      }
      set
      {
        base.GridLines = value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public bool HideSelection
    {
      get
      {
        return base.HideSelection;
      }
      set
      {
        base.HideSelection = value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool HotTrack
    {
      get
      {
        return base.HotTrack;
      }
      set
      {
        base.HotTrack = value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue((short)0)]
    public TListHotTrackStyles HotTrackStyles
    {
      get
      {
        return base.HotTrackStyles;
      }
      set
      {
        base.HotTrackStyles = value;
      }
    }
    
    /// <summary>
    /// HoverTime's default is an int, matching the property type. A designer therefore treats a
    /// value equal to it as unchanged and omits it from what it writes out.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(-1)]
    public int HoverTime
    {
      get
      {
        return base.HoverTime;
      }
      set
      {
        base.HoverTime = value;
      }
    }
    
    [Browsable(true)]
    public TIconOptions IconOptions
    {
      get
      {
        return base.IconOptions;
      }
      set
      {
        base.IconOptions = value;
      }
    }
    
    /// <summary>
    /// get_Items returns whatever base.Items yields, and this method makes no copy. stored_Items
    /// forwards the base test that decides whether the item list is persisted.
    /// </summary>
    public TListItems get_Items()
    {
      return base.Items;
    }
    
    public void set_Items(TListItems Value)
    {
      base.Items = Value;
    }
    
    public bool stored_Items()
    {
      return base.stored_Items();
    }
    
    [Browsable(true)]
    public TCustomImageList LargeImages
    {
      get
      {
        return base.LargeImages;
      }
      set
      {
        base.LargeImages = value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool MultiSelect
    {
      get
      {
        return base.MultiSelect;
      }
      set
      {
        base.MultiSelect = value;
      }
    }
    
    /// <summary>
    /// This wrapper does not link OwnerData to the OnData, OnDataFind, OnDataHint or
    /// OnDataStateChange events further down. Any dependency between the flag and those handlers is
    /// kept by the base.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool OwnerData
    {
      get
      {
        return base.OwnerData;
      }
      set
      {
        base.OwnerData = value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool OwnerDraw
    {
      get
      {
        return base.OwnerDraw;
      }
      set
      {
        base.OwnerDraw = value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool ReadOnly
    {
      get
      {
        return base.ReadOnly;
      }
      set
      {
        base.ReadOnly = value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool RowSelect
    {
      get
      {
        return base.RowSelect;
      }
      set
      {
        base.RowSelect = value;
      }
    }
    
    /// <summary>
    /// The Parent* flags forward like the others. Their defaults are declared on the attribute
    /// only, and this class sets nothing at construction, so the starting values come from the base
    /// constructor.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public bool ParentBiDiMode
    {
      get
      {
        return base.ParentBiDiMode;
      }
      set
      {
        base.ParentBiDiMode = value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool ParentColor
    {
      get
      {
        return base.ParentColor;
      }
      set
      {
        base.ParentColor = value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public bool ParentFont
    {
      get
      {
        return base.ParentFont;
      }
      set
      {
        base.ParentFont = value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public bool ParentShowHint
    {
      get
      {
        return base.ParentShowHint;
      }
      set
      {
        base.ParentShowHint = value;
      }
    }
    
    [Browsable(true)]
    public TPopupMenu PopupMenu
    {
      get
      {
        return base.PopupMenu;
      }
      set
      {
        base.PopupMenu = value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public bool ShowColumnHeaders
    {
      get
      {
        return base.ShowColumnHeaders;
      }
      set
      {
        base.ShowColumnHeaders = value;
      }
    }
    
    /// <summary>
    /// ShowWorkAreas is the last property whose setter carries the input-only marker. Its getter
    /// and setter still forward directly to the base.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)0)]
    public bool ShowWorkAreas
    {
      get
      {
        return base.ShowWorkAreas;
      }
      [param: In]
      set
      {
        base.ShowWorkAreas = value;
      }
    }
    
    /// <summary>
    /// The ShowHint trio works alongside the ParentShowHint property above. Both are forwarded
    /// separately, and this class does not reconcile them.
    /// </summary>
    public bool get_ShowHint()
    {
      return base.ShowHint;
    }
    
    public void set_ShowHint(bool Value)
    {
      base.ShowHint = Value;
    }
    
    public bool stored_ShowHint()
    {
      return base.stored_ShowHint();
    }
    
    [Browsable(true)]
    public TCustomImageList SmallImages
    {
      get
      {
        return base.SmallImages;
      }
      set
      {
        base.SmallImages = value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue((short)0)]
    public TSortType SortType
    {
      get
      {
        return base.SortType;
      }
      set
      {
        base.SortType = value;
      }
    }
    
    [Browsable(true)]
    public TCustomImageList StateImages
    {
      get
      {
        return base.StateImages;
      }
      set
      {
        base.StateImages = value;
      }
    }
    
    /// <summary>
    /// TabOrder is typed TTabOrder but declares a short default. As with the other short defaults,
    /// the attribute stores that short object for designer comparisons.
    /// </summary>
    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public TTabOrder TabOrder
    {
      get
      {
        return base.TabOrder;
      }
      set
      {
        base.TabOrder = value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue((short)(-1))]
    public bool TabStop
    {
      get
      {
        return base.TabStop;
      }
      set
      {
        base.TabStop = value;
      }
    }
    
    [Browsable(true)]
    [DefaultValue((short)0)]
    public TViewStyle ViewStyle
    {
      get
      {
        return base.ViewStyle;
      }
      set
      {
        base.ViewStyle = value;
      }
    }
    
    /// <summary>
    /// Visible is exposed only through the get_/set_/stored_ methods, so the inherited Visible
    /// property remains the direct route. Both reach the same base value.
    /// </summary>
    public bool get_Visible()
    {
      return base.Visible;
    }
    
    public void set_Visible(bool Value)
    {
      base.Visible = Value;
    }
    
    public bool stored_Visible()
    {
      return base.stored_Visible();
    }
    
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
    /// stored_OnClick is the only stored_ method in this class marked Synchronized. It takes the
    /// same instance lock as the OnClick accessors and returns the base result unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public bool stored_OnClick()
    {
      return base.stored_OnClick();
    }
    
    public event TNotifyEvent OnClick
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnClick += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnClick -= value;
      }
    }
    
    /// <summary>
    /// Column clicks, column drags and column right-clicks are three distinct base events with
    /// three delegate types. Each is forwarded on its own, and this class never calls any of them.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVColumnClickEvent get_OnColumnClick()
    {
      return base.get_OnColumnClick();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnColumnClick(TLVColumnClickEvent Value)
    {
      base.set_OnColumnClick(Value);
    }
    
    public event TLVColumnClickEvent OnColumnClick
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnColumnClick += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnColumnClick -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnColumnDragged()
    {
      return base.get_OnColumnDragged();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnColumnDragged(TNotifyEvent Value)
    {
      base.set_OnColumnDragged(Value);
    }
    
    public event TNotifyEvent OnColumnDragged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnColumnDragged += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnColumnDragged -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVColumnRClickEvent get_OnColumnRightClick()
    {
      return base.get_OnColumnRightClick();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnColumnRightClick(TLVColumnRClickEvent Value)
    {
      base.set_OnColumnRightClick(Value);
    }
    
    public event TLVColumnRClickEvent OnColumnRightClick
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnColumnRightClick += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnColumnRightClick -= value;
      }
    }
    
    /// <summary>
    /// OnCompare is forwarded like the other events. The order in which items compare, and when the
    /// handler is asked, is determined by the base together with SortType.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVCompareEvent get_OnCompare()
    {
      return base.get_OnCompare();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnCompare(TLVCompareEvent Value)
    {
      base.set_OnCompare(Value);
    }
    
    public event TLVCompareEvent OnCompare
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnCompare += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnCompare -= value;
      }
    }
    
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
      add
      {
        base.OnContextPopup += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnContextPopup -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVCustomDrawEvent get_OnCustomDraw()
    {
      return base.get_OnCustomDraw();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnCustomDraw(TLVCustomDrawEvent Value)
    {
      base.set_OnCustomDraw(Value);
    }
    
    public event TLVCustomDrawEvent OnCustomDraw
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnCustomDraw += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnCustomDraw -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVCustomDrawItemEvent get_OnCustomDrawItem()
    {
      return base.get_OnCustomDrawItem();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnCustomDrawItem(TLVCustomDrawItemEvent Value)
    {
      base.set_OnCustomDrawItem(Value);
    }
    
    public event TLVCustomDrawItemEvent OnCustomDrawItem
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnCustomDrawItem += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnCustomDrawItem -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVCustomDrawSubItemEvent get_OnCustomDrawSubItem()
    {
      return base.get_OnCustomDrawSubItem();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnCustomDrawSubItem(TLVCustomDrawSubItemEvent Value)
    {
      base.set_OnCustomDrawSubItem(Value);
    }
    
    public event TLVCustomDrawSubItemEvent OnCustomDrawSubItem
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnCustomDrawSubItem += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnCustomDrawSubItem -= value;
      }
    }
    
    /// <summary>
    /// The four owner-data events are OnData, OnDataFind, OnDataHint and OnDataStateChange. Each
    /// forwards to its own base member, and their accessors share the single instance lock, so
    /// wiring them from several threads is serialized per object.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVOwnerDataEvent get_OnData()
    {
      return base.get_OnData();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnData(TLVOwnerDataEvent Value)
    {
      base.set_OnData(Value);
    }
    
    public event TLVOwnerDataEvent OnData
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnData += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnData -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVOwnerDataFindEvent get_OnDataFind()
    {
      return base.get_OnDataFind();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDataFind(TLVOwnerDataFindEvent Value)
    {
      base.set_OnDataFind(Value);
    }
    
    public event TLVOwnerDataFindEvent OnDataFind
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnDataFind += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDataFind -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVOwnerDataHintEvent get_OnDataHint()
    {
      return base.get_OnDataHint();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDataHint(TLVOwnerDataHintEvent Value)
    {
      base.set_OnDataHint(Value);
    }
    
    public event TLVOwnerDataHintEvent OnDataHint
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnDataHint += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDataHint -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVOwnerDataStateChangeEvent get_OnDataStateChange()
    {
      return base.get_OnDataStateChange();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDataStateChange(TLVOwnerDataStateChangeEvent Value)
    {
      base.set_OnDataStateChange(Value);
    }
    
    public event TLVOwnerDataStateChangeEvent OnDataStateChange
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnDataStateChange += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDataStateChange -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnDblClick()
    {
      return base.get_OnDblClick();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDblClick(TNotifyEvent Value)
    {
      base.set_OnDblClick(Value);
    }
    
    public event TNotifyEvent OnDblClick
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnDblClick += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDblClick -= value;
      }
    }
    
    /// <summary>
    /// OnDeletion and OnInsert further down share the TLVDeletedEvent delegate type, so one method
    /// can be attached to both, but they reach different base events.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVDeletedEvent get_OnDeletion()
    {
      return base.get_OnDeletion();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDeletion(TLVDeletedEvent Value)
    {
      base.set_OnDeletion(Value);
    }
    
    public event TLVDeletedEvent OnDeletion
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnDeletion += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDeletion -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVDrawItemEvent get_OnDrawItem()
    {
      return base.get_OnDrawItem();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDrawItem(TLVDrawItemEvent Value)
    {
      base.set_OnDrawItem(Value);
    }
    
    public event TLVDrawItemEvent OnDrawItem
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnDrawItem += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDrawItem -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVEditedEvent get_OnEdited()
    {
      return base.get_OnEdited();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEdited(TLVEditedEvent Value)
    {
      base.set_OnEdited(Value);
    }
    
    public event TLVEditedEvent OnEdited
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnEdited += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEdited -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVEditingEvent get_OnEditing()
    {
      return base.get_OnEditing();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEditing(TLVEditingEvent Value)
    {
      base.set_OnEditing(Value);
    }
    
    public event TLVEditingEvent OnEditing
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnEditing += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEditing -= value;
      }
    }
    
    /// <summary>
    /// OnEndDock and OnEndDrag share the TEndDragEvent delegate type but forward to different base
    /// members. A handler attached to one is not called through the other by this class.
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
      add
      {
        base.OnEndDock += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEndDock -= value;
      }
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
      add
      {
        base.OnEndDrag += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEndDrag -= value;
      }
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
      add
      {
        base.OnEnter += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnEnter -= value;
      }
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
      add
      {
        base.OnExit += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnExit -= value;
      }
    }
    
    /// <summary>
    /// OnGetImageIndex and OnGetSubItemImage use different delegate types and are forwarded
    /// separately. Attaching one gives no handler for the other.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVNotifyEvent get_OnGetImageIndex()
    {
      return base.get_OnGetImageIndex();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnGetImageIndex(TLVNotifyEvent Value)
    {
      base.set_OnGetImageIndex(Value);
    }
    
    public event TLVNotifyEvent OnGetImageIndex
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnGetImageIndex += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnGetImageIndex -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVSubItemImageEvent get_OnGetSubItemImage()
    {
      return base.get_OnGetSubItemImage();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnGetSubItemImage(TLVSubItemImageEvent Value)
    {
      base.set_OnGetSubItemImage(Value);
    }
    
    public event TLVSubItemImageEvent OnGetSubItemImage
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnGetSubItemImage += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnGetSubItemImage -= value;
      }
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
      add
      {
        base.OnDragDrop += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDragDrop -= value;
      }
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
      add
      {
        base.OnDragOver += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnDragOver -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVInfoTipEvent get_OnInfoTip()
    {
      return base.get_OnInfoTip();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnInfoTip(TLVInfoTipEvent Value)
    {
      base.set_OnInfoTip(Value);
    }
    
    public event TLVInfoTipEvent OnInfoTip
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnInfoTip += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnInfoTip -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVDeletedEvent get_OnInsert()
    {
      return base.get_OnInsert();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnInsert(TLVDeletedEvent Value)
    {
      base.set_OnInsert(Value);
    }
    
    public event TLVDeletedEvent OnInsert
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnInsert += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnInsert -= value;
      }
    }
    
    /// <summary>
    /// OnKeyDown and OnKeyUp share TKeyEvent while OnKeyPress has its own type. All three lock on
    /// the instance and reach separate base events.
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
      add
      {
        base.OnKeyDown += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnKeyDown -= value;
      }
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
      add
      {
        base.OnKeyPress += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnKeyPress -= value;
      }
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
      add
      {
        base.OnKeyUp += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnKeyUp -= value;
      }
    }
    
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
      add
      {
        base.OnMouseActivate += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseActivate -= value;
      }
    }
    
    /// <summary>
    /// OnMouseDown and OnMouseUp share TMouseEvent. OnMouseEnter and OnMouseLeave are plain
    /// TNotifyEvent hooks, and OnMouseMove has its own delegate type.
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
      add
      {
        base.OnMouseDown += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseDown -= value;
      }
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
      add
      {
        base.OnMouseEnter += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseEnter -= value;
      }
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
      add
      {
        base.OnMouseLeave += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseLeave -= value;
      }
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
      add
      {
        base.OnMouseMove += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseMove -= value;
      }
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
      add
      {
        base.OnMouseUp += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnMouseUp -= value;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnResize()
    {
      return base.get_OnResize();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnResize(TNotifyEvent Value)
    {
      base.set_OnResize(Value);
    }
    
    public event TNotifyEvent OnResize
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnResize += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnResize -= value;
      }
    }
    
    /// <summary>
    /// Selection changes are reported through this base event. The wrapper only stores and removes
    /// handlers, so when it fires, and for which items, is up to the base.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TLVSelectItemEvent get_OnSelectItem()
    {
      return base.get_OnSelectItem();
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnSelectItem(TLVSelectItemEvent Value)
    {
      base.set_OnSelectItem(Value);
    }
    
    public event TLVSelectItemEvent OnSelectItem
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        base.OnSelectItem += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnSelectItem -= value;
      }
    }
    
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
      add
      {
        base.OnStartDock += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnStartDock -= value;
      }
    }
    
    /// <summary>
    /// OnStartDock and OnStartDrag are the last forwarded events. Like the rest, their get_, set_,
    /// add and remove members all lock on the instance.
    /// </summary>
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
      add
      {
        base.OnStartDrag += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        base.OnStartDrag -= value;
      }
    }
    
    /// <summary>
    /// RunClassConstructor forces the type initializer of Borland.Vcl.Units.ComCtrls to run before
    /// TListView's static state is used. A type initializer runs at most once per application
    /// domain, so repeating the call from several classes costs nothing further.
    /// </summary>
    static TListView()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
    }
    
    /// <summary>
    /// The constructor only hands the owner to the base constructor. Which owners are accepted,
    /// including null, is decided there, and no state of this class is set up afterwards.
    /// </summary>
    public TListView(System.ComponentModel.Component AOwner) : 
        base(AOwner)
    {
      return;
    }
    
    /// <summary>
    /// The factory records which type it builds and links to the base factory as its parent, and
    /// CreateInstance produces a new TListView for a given owner.
    /// </summary>
    [System.CLSCompliant(false)]
    [ComVisible(false)]
    public class ListViewClassFactory : TCustomListView.ClassFactory
    {
      /// <summary>
      /// new hides the inherited Instance, so reading it through ListViewClassFactory yields this
      /// factory while the base type's Instance is left untouched.
      /// </summary>
      public static new ListViewClassFactory Instance; // the TListView metaclass instance

      /// <summary>
      /// Instance is assigned before TListView's class constructor is forced, so the factory object
      /// already exists when TListView's static initialization, and through it the ComCtrls unit
      /// type's, runs.
      /// </summary>
      static ListViewClassFactory()
      {
        Instance = new TListView.ListViewClassFactory();
        RuntimeHelpers.RunClassConstructor(typeof(TListView).TypeHandle);
      }
      
      public ListViewClassFactory()
      {
        // The type handle tells the shared factory machinery which concrete class this factory
        // stands for.
        FInstanceTypeHandle = typeof(TListView).TypeHandle;
        // The parent link copies TCustomListView.ClassFactory.Prototype as it is at this moment.
        // If that static has not been set yet, FClassParent is left null here.
        FClassParent = TCustomListView.ClassFactory.Prototype;
      }
      
      /// <summary>
      /// Each call returns a fresh TListView built with the given owner. The factory keeps no
      /// record of what it creates, and the owner is passed through unchanged.
      /// </summary>
      public override object CreateInstance(System.ComponentModel.Component AOwner)
      {
        return new TListView(AOwner);
      }
    }
  }
}
