/*
 * Declares TStatusBar, a status bar control that re-exposes inherited TCustomStatusBar members as
 * designer-visible properties, accessor methods and events, each forwarding straight to the base
 * class. OnDrawPanel is the one member with its own logic. A handler typed on TStatusBar is kept
 * in FOnDrawPanel, and while one is set the base receives a bridging delegate to
 * OnCustomDrawPanel, which checks the sender's type, casts it and calls the stored handler. The
 * event accessors carry MethodImplOptions.Synchronized, so calls on one instance run under a lock
 * on that instance. Static setup forces the ComCtrls unit type's class constructor to run, and the
 * nested StatusBarClassInfo supplies one class-info object that names TStatusBar, links to its
 * parent's info and builds new instances on request.
 */
namespace Borland.Vcl {
    using Borland.Delphi;
    using System;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The only state added over the base class is FOnDrawPanel. Every other value is inherited
    /// state reached through base members.
    /// </summary>
    [TUnitNameAttribute("Borland.Vcl.ComCtrls")]
    public class TStatusBar : TCustomStatusBar {
        /// <summary>
        /// Typed draw handler registered by user code, or null when there is no custom drawing.
        /// SetOnDrawPanel is the only writer, and OnCustomDrawPanel reads it on every draw
        /// callback.
        /// </summary>
        internal TDrawPanelEvent FOnDrawPanel;
        
        /// <summary>
        /// Returns the stored typed handler, not what the base holds. The base only ever holds a
        /// delegate to OnCustomDrawPanel, so reading the base would never give back the user's
        /// handler.
        /// </summary>
        internal TDrawPanelEvent GetOnDrawPanel() {
            TDrawPanelEvent result;
            result = FOnDrawPanel;
            return result;
        }
        
        /// <summary>
        /// Keeps the field and the base callback in step, so the base has a bridge exactly while a
        /// typed handler exists. Example: set A, then set null. The first call stores A and
        /// installs the bridge; the second clears both, so the base stops calling back into this
        /// instance.
        /// </summary>
        internal void SetOnDrawPanel([In()] TDrawPanelEvent Value) {
            FOnDrawPanel = Value;
            if ((Value != null)) {
                // A new bridging delegate is built on every non-null set. The user handler cannot
                // be given to the base directly because the base callback takes a TCustomStatusBar
                // sender, while TDrawPanelEvent expects a TStatusBar.
                base.set_OnDrawPanel(new TCustomDrawPanelEvent(this.OnCustomDrawPanel));
            }
            else {
                // Clearing the base side as well leaves no callback pointing back here once the
                // handler is gone.
                base.set_OnDrawPanel(null);
            }
        }
        
        /// <summary>
        /// Adapts the base draw callback to the typed handler. The null check covers a call that
        /// arrives while the field is empty. The type test skips senders that are not a TStatusBar,
        /// so the cast below cannot throw and such calls simply draw nothing through the handler.
        /// </summary>
        internal void OnCustomDrawPanel(TCustomStatusBar StatusBar, TStatusPanel Panel, [In()] TRect Rect) {
            if ((FOnDrawPanel != null)) {
                if ((StatusBar is TStatusBar)) {
                    // Panel and Rect are passed through unchanged; only the sender is narrowed to
                    // TStatusBar.
                    FOnDrawPanel(((TStatusBar)(StatusBar)), Panel, Rect);
                }
            }
        }
        
        /// <summary>
        /// Redeclared only to forward to the inherited Action. BrowsableAttribute(true) lists it in
        /// designer property grids. The properties that follow use the same forward-to-base
        /// pattern, some with a DefaultValueAttribute as well.
        /// </summary>
        [BrowsableAttribute(true)]
        public TBasicAction Action {
            get {
                TBasicAction result;
                result = base.Action;
                return result;
            }
            set {
                base.Action = value;
            }
        }
        
        /// <summary>
        /// DefaultValueAttribute only tells designers and serializers which value counts as the
        /// default. It does not set the starting value, which comes from whatever the base class
        /// initializes.
        /// </summary>
        [DefaultValueAttribute(((short)(0)))]
        [BrowsableAttribute(true)]
        public bool AutoHint {
            get {
                bool result;
                result = base.AutoHint;
                return result;
            }
            set {
                base.AutoHint = value;
            }
        }
        
        /// <summary>
        /// Align forwards to the inherited member. The attribute only declares the designer default
        /// and changes nothing at runtime.
        /// </summary>
        [DefaultValueAttribute(((short)(2)))]
        [BrowsableAttribute(true)]
        public TAlign Align {
            get {
                TAlign result;
                result = base.Align;
                return result;
            }
            set {
                base.Align = value;
            }
        }
        
        /// <summary>
        /// Anchors, BiDiMode, Color, Enabled, Font, ShowHint and Visible are exposed as
        /// get_/set_/stored_ method groups rather than property declarations. The getter and setter
        /// of each forward to the inherited member.
        /// </summary>
        [SpecialName()]
        public TAnchors get_Anchors() {
            TAnchors result;
            result = base.Anchors;
            return result;
        }
        
        [SpecialName()]
        public void set_Anchors(TAnchors Value) {
            base.Anchors = Value;
        }
        
        /// <summary>
        /// Returns the base class's answer unchanged. Of the stored_ methods here, only stored_Font
        /// computes its answer another way.
        /// </summary>
        public bool stored_Anchors() {
            bool result;
            result = base.stored_Anchors();
            return result;
        }
        
        [SpecialName()]
        public TBiDiMode get_BiDiMode() {
            TBiDiMode result;
            result = base.BiDiMode;
            return result;
        }
        
        [SpecialName()]
        public void set_BiDiMode(TBiDiMode Value) {
            base.BiDiMode = Value;
        }
        
        public bool stored_BiDiMode() {
            bool result;
            result = base.stored_BiDiMode();
            return result;
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(0)]
        public TBorderWidth BorderWidth {
            get {
                TBorderWidth result;
                result = base.BorderWidth;
                return result;
            }
            set {
                base.BorderWidth = value;
            }
        }
        
        [SpecialName()]
        public TColor get_Color() {
            TColor result;
            result = base.Color;
            return result;
        }
        
        [SpecialName()]
        public void set_Color(TColor Value) {
            base.Color = Value;
        }
        
        public bool stored_Color() {
            bool result;
            result = base.stored_Color();
            return result;
        }
        
        /// <summary>
        /// DragCursor, DragKind and DragMode forward their values to the base without checking
        /// them.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(((short)(-12)))]
        public TCursor DragCursor {
            get {
                TCursor result;
                result = base.DragCursor;
                return result;
            }
            set {
                base.DragCursor = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(((short)(0)))]
        public TDragKind DragKind {
            get {
                TDragKind result;
                result = base.DragKind;
                return result;
            }
            set {
                base.DragKind = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(((short)(0)))]
        public TDragMode DragMode {
            get {
                TDragMode result;
                result = base.DragMode;
                return result;
            }
            set {
                base.DragMode = value;
            }
        }
        
        /// <summary>
        /// Enabled has no logic of its own here. Reading and writing go through the inherited
        /// property, so any side effects belong to the base setter.
        /// </summary>
        [SpecialName()]
        public bool get_Enabled() {
            bool result;
            result = base.Enabled;
            return result;
        }
        
        [SpecialName()]
        public void set_Enabled(bool Value) {
            base.Enabled = Value;
        }
        
        public bool stored_Enabled() {
            bool result;
            result = base.stored_Enabled();
            return result;
        }
        
        [SpecialName()]
        public TFont get_Font() {
            TFont result;
            result = base.Font;
            return result;
        }
        
        [SpecialName()]
        public void set_Font(TFont Value) {
            base.Font = Value;
        }
        
        /// <summary>
        /// Unlike the other stored_ methods, this one takes its answer from IsFontStored on this
        /// instance, not from a base stored_Font.
        /// </summary>
        public bool stored_Font() {
            bool result;
            result = this.IsFontStored();
            return result;
        }
        
        [BrowsableAttribute(true)]
        public TSizeConstraints Constraints {
            get {
                TSizeConstraints result;
                result = base.Constraints;
                return result;
            }
            // The In attribute on the value parameter is an interop direction marker. Managed
            // callers see the same behaviour as a plain setter.
            [param: In()]
            set {
                base.Constraints = value;
            }
        }
        
        /// <summary>
        /// The setter passes the collection object to the base setter as given. What happens to the
        /// existing panels on assignment is decided there, not in this class.
        /// </summary>
        [BrowsableAttribute(true)]
        public TStatusPanels Panels {
            get {
                TStatusPanels result;
                result = base.Panels;
                return result;
            }
            set {
                base.Panels = value;
            }
        }
        
        /// <summary>
        /// ParentBiDiMode, ParentColor, ParentFont and ParentShowHint forward to the base, which
        /// decides how they interact with the matching non-parent properties.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(((short)(-1)))]
        public bool ParentBiDiMode {
            get {
                bool result;
                result = base.ParentBiDiMode;
                return result;
            }
            set {
                base.ParentBiDiMode = value;
            }
        }
        
        [DefaultValueAttribute(((short)(0)))]
        [BrowsableAttribute(true)]
        public bool ParentColor {
            get {
                bool result;
                result = base.ParentColor;
                return result;
            }
            set {
                base.ParentColor = value;
            }
        }
        
        [DefaultValueAttribute(((short)(0)))]
        [BrowsableAttribute(true)]
        public bool ParentFont {
            get {
                bool result;
                result = base.ParentFont;
                return result;
            }
            set {
                base.ParentFont = value;
            }
        }
        
        [DefaultValueAttribute(((short)(-1)))]
        [BrowsableAttribute(true)]
        public bool ParentShowHint {
            get {
                bool result;
                result = base.ParentShowHint;
                return result;
            }
            set {
                base.ParentShowHint = value;
            }
        }
        
        /// <summary>
        /// Only the base holds the menu reference; this class keeps no copy of its own.
        /// </summary>
        [BrowsableAttribute(true)]
        public TPopupMenu PopupMenu {
            get {
                TPopupMenu result;
                result = base.PopupMenu;
                return result;
            }
            set {
                base.PopupMenu = value;
            }
        }
        
        [SpecialName()]
        public bool get_ShowHint() {
            bool result;
            result = base.ShowHint;
            return result;
        }
        
        [SpecialName()]
        public void set_ShowHint(bool Value) {
            base.ShowHint = Value;
        }
        
        public bool stored_ShowHint() {
            bool result;
            result = base.stored_ShowHint();
            return result;
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(((short)(0)))]
        public bool SimplePanel {
            get {
                bool result;
                result = base.SimplePanel;
                return result;
            }
            set {
                base.SimplePanel = value;
            }
        }
        
        /// <summary>
        /// SimpleText reads and writes the inherited text directly. A null or empty value goes to
        /// the base setter as is.
        /// </summary>
        [BrowsableAttribute(true)]
        public string SimpleText {
            get {
                string result;
                result = base.SimpleText;
                return result;
            }
            [param: In()]
            set {
                base.SimpleText = value;
            }
        }
        
        [BrowsableAttribute(true)]
        [DefaultValueAttribute(((short)(-1)))]
        public bool SizeGrip {
            get {
                bool result;
                result = base.SizeGrip;
                return result;
            }
            set {
                base.SizeGrip = value;
            }
        }
        
        /// <summary>
        /// UseSystemFont forwards like the others. The relation between this flag and Font lives in
        /// the base class.
        /// </summary>
        [DefaultValueAttribute(((short)(-1)))]
        [BrowsableAttribute(true)]
        public bool UseSystemFont {
            get {
                bool result;
                result = base.UseSystemFont;
                return result;
            }
            [param: In()]
            set {
                base.UseSystemFont = value;
            }
        }
        
        [SpecialName()]
        public bool get_Visible() {
            bool result;
            result = base.Visible;
            return result;
        }
        
        [SpecialName()]
        public void set_Visible(bool Value) {
            base.Visible = Value;
        }
        
        public bool stored_Visible() {
            bool result;
            result = base.stored_Visible();
            return result;
        }
        
        /// <summary>
        /// MethodImplOptions.Synchronized on an instance method locks this instance for the length
        /// of the call. Handler reads and writes on one status bar are therefore serialized with
        /// each other and with every other synchronized accessor in the class.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnClick() {
            TNotifyEvent result;
            result = base.get_OnClick();
            return result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnClick(TNotifyEvent Value) {
            base.set_OnClick(Value);
        }
        
        /// <summary>
        /// OnClick is the only event here with a stored_ method, and it returns the base answer
        /// unchanged.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public bool stored_OnClick() {
            bool result;
            result = base.stored_OnClick();
            return result;
        }
        
        /// <summary>
        /// Two routes reach the same handler slot: the event form forwards add and remove to the
        /// base event, and set_OnClick forwards to the base setter. Both routes end in base
        /// members, so this class keeps no handler state for OnClick.
        /// </summary>
        public event TNotifyEvent OnClick {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                base.OnClick += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                base.OnClick -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TContextPopupEvent get_OnContextPopup() {
            TContextPopupEvent result;
            result = base.get_OnContextPopup();
            return result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(TContextPopupEvent Value) {
            base.set_OnContextPopup(Value);
        }
        
        public event TContextPopupEvent OnContextPopup {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                base.OnContextPopup += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                base.OnContextPopup -= value;
            }
        }
        
        /// <summary>
        /// OnCreatePanelClass follows the same forwarding pattern as OnClick, with its own delegate
        /// type.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TSBCreatePanelClassEvent get_OnCreatePanelClass() {
            TSBCreatePanelClassEvent result;
            result = base.get_OnCreatePanelClass();
            return result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnCreatePanelClass(TSBCreatePanelClassEvent Value) {
            base.set_OnCreatePanelClass(Value);
        }
        
        public event TSBCreatePanelClassEvent OnCreatePanelClass {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                base.OnCreatePanelClass += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                base.OnCreatePanelClass -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnDblClick() {
            TNotifyEvent result;
            result = base.get_OnDblClick();
            return result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnDblClick(TNotifyEvent Value) {
            base.set_OnDblClick(Value);
        }
        
        public event TNotifyEvent OnDblClick {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                base.OnDblClick += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                base.OnDblClick -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDragDropEvent get_OnDragDrop() {
            TDragDropEvent result;
            result = base.get_OnDragDrop();
            return result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnDragDrop(TDragDropEvent Value) {
            base.set_OnDragDrop(Value);
        }
        
        public event TDragDropEvent OnDragDrop {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                base.OnDragDrop += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                base.OnDragDrop -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDragOverEvent get_OnDragOver() {
            TDragOverEvent result;
            result = base.get_OnDragOver();
            return result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnDragOver(TDragOverEvent Value) {
            base.set_OnDragOver(Value);
        }
        
        public event TDragOverEvent OnDragOver {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                base.OnDragOver += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                base.OnDragOver -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TEndDragEvent get_OnEndDock() {
            TEndDragEvent result;
            result = base.get_OnEndDock();
            return result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnEndDock(TEndDragEvent Value) {
            base.set_OnEndDock(Value);
        }
        
        public event TEndDragEvent OnEndDock {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                base.OnEndDock += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                base.OnEndDock -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TEndDragEvent get_OnEndDrag() {
            TEndDragEvent result;
            result = base.get_OnEndDrag();
            return result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnEndDrag(TEndDragEvent Value) {
            base.set_OnEndDrag(Value);
        }
        
        public event TEndDragEvent OnEndDrag {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                base.OnEndDrag += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                base.OnEndDrag -= value;
            }
        }
        
        /// <summary>
        /// OnHint forwards to the base like the other events, with no handling added here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnHint() {
            TNotifyEvent result;
            result = base.get_OnHint();
            return result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnHint(TNotifyEvent Value) {
            base.set_OnHint(Value);
        }
        
        public event TNotifyEvent OnHint {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                base.OnHint += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                base.OnHint -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TMouseActivateEvent get_OnMouseActivate() {
            TMouseActivateEvent result;
            result = base.get_OnMouseActivate();
            return result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnMouseActivate(TMouseActivateEvent Value) {
            base.set_OnMouseActivate(Value);
        }
        
        public event TMouseActivateEvent OnMouseActivate {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                base.OnMouseActivate += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                base.OnMouseActivate -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseDown() {
            TMouseEvent result;
            result = base.get_OnMouseDown();
            return result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnMouseDown(TMouseEvent Value) {
            base.set_OnMouseDown(Value);
        }
        
        public event TMouseEvent OnMouseDown {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                base.OnMouseDown += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                base.OnMouseDown -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnMouseEnter() {
            TNotifyEvent result;
            result = base.get_OnMouseEnter();
            return result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnMouseEnter(TNotifyEvent Value) {
            base.set_OnMouseEnter(Value);
        }
        
        public event TNotifyEvent OnMouseEnter {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                base.OnMouseEnter += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                base.OnMouseEnter -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnMouseLeave() {
            TNotifyEvent result;
            result = base.get_OnMouseLeave();
            return result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnMouseLeave(TNotifyEvent Value) {
            base.set_OnMouseLeave(Value);
        }
        
        public event TNotifyEvent OnMouseLeave {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                base.OnMouseLeave += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                base.OnMouseLeave -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TMouseMoveEvent get_OnMouseMove() {
            TMouseMoveEvent result;
            result = base.get_OnMouseMove();
            return result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnMouseMove(TMouseMoveEvent Value) {
            base.set_OnMouseMove(Value);
        }
        
        public event TMouseMoveEvent OnMouseMove {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                base.OnMouseMove += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                base.OnMouseMove -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseUp() {
            TMouseEvent result;
            result = base.get_OnMouseUp();
            return result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnMouseUp(TMouseEvent Value) {
            base.set_OnMouseUp(Value);
        }
        
        public event TMouseEvent OnMouseUp {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                base.OnMouseUp += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                base.OnMouseUp -= value;
            }
        }
        
        /// <summary>
        /// Hands back FOnDrawPanel through GetOnDrawPanel, so callers see the exact delegate they
        /// set, not the bridge held by the base.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TDrawPanelEvent get_OnDrawPanel() {
            TDrawPanelEvent result;
            result = this.GetOnDrawPanel();
            return result;
        }
        
        /// <summary>
        /// Routes through SetOnDrawPanel so that the field and the base bridge change together
        /// while this instance's lock is held.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnDrawPanel([In()] TDrawPanelEvent Value) {
            this.SetOnDrawPanel(Value);
        }
        
        /// <summary>
        /// Unlike the other events, this one holds a single handler: add replaces it, and remove
        /// clears it only on an exact match. Example: add A, then add B, and only B is called.
        /// Removing A then leaves B in place because the stored delegate does not equal A. Removing
        /// B clears both the field and the base callback.
        /// </summary>
        public event TDrawPanelEvent OnDrawPanel {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                // The synchronized setter is called from inside this synchronized accessor.
                // Monitor locks are re-entrant for the owning thread, so this re-entry does not
                // block.
                this.set_OnDrawPanel(value);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                // For delegates, object.Equals compares target and method, so a delegate freshly
                // built from the same instance method matches the stored one. Removing null while
                // a handler is set compares unequal and leaves that handler in place.
                if (object.Equals(this.get_OnDrawPanel(), value)) {
                    // Clearing through the setter also detaches the bridge from the base, not just
                    // the field.
                    this.set_OnDrawPanel(null);
                }
            }
        }
        
        /// <summary>
        /// OnResize, OnStartDock and OnStartDrag go back to plain forwarding to the base.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnResize() {
            TNotifyEvent result;
            result = base.get_OnResize();
            return result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnResize(TNotifyEvent Value) {
            base.set_OnResize(Value);
        }
        
        public event TNotifyEvent OnResize {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                base.OnResize += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                base.OnResize -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TStartDockEvent get_OnStartDock() {
            TStartDockEvent result;
            result = base.get_OnStartDock();
            return result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnStartDock(TStartDockEvent Value) {
            base.set_OnStartDock(Value);
        }
        
        public event TStartDockEvent OnStartDock {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                base.OnStartDock += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                base.OnStartDock -= value;
            }
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public TStartDragEvent get_OnStartDrag() {
            TStartDragEvent result;
            result = base.get_OnStartDrag();
            return result;
        }
        
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        public void set_OnStartDrag(TStartDragEvent Value) {
            base.set_OnStartDrag(Value);
        }
        
        public event TStartDragEvent OnStartDrag {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add {
                base.OnStartDrag += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove {
                base.OnStartDrag -= value;
            }
        }

        /// <summary>This is the class initializer.
        /// <para>It makes sure that the unit's initialization has run before this class is used.</para></summary>
        static TStatusBar() {
            // RuntimeHelpers.RunClassConstructor runs the given type's static constructor if it
            // has not run yet and does nothing if it already has. The ComCtrls unit type is
            // therefore initialized before any TStatusBar member is used.
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
        }

        /// <summary>This is the constructor of the class TStatusBar.</summary>
        public TStatusBar(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }
        
        /// <summary>
        /// Class-info object for TStatusBar: it records the instance type, links to the parent
        /// class's info and can build a TStatusBar for an owner. CLSCompliant(false) and
        /// ComVisible(false) keep it out of CLS compliance checks and COM exposure.
        /// </summary>
        [CLSCompliantAttribute(false)]
        [ComVisibleAttribute(false)]
        public class StatusBarClassInfo : TCustomStatusBar.StatusBarClassInfo {
            
            /// <summary>
            /// Holds the instance created by the static constructor below; read it once the class
            /// has been initialized.
            /// </summary>
            public static StatusBarClassInfo ClassInstance;

            /// <summary>This is the constructor of the class TStatusBar.StatusBarClassInfo.</summary>
            public StatusBarClassInfo() : 
                    base() {
                // Records TStatusBar as the type this info describes, in a field supplied by the
                // base info class.
                this.FInstanceTypeHandle = typeof(TStatusBar).TypeHandle;
                // Links to the TCustomStatusBar info singleton, so following FClassParent from
                // here reaches the ancestor's class info.
                this.FClassParent = TCustomStatusBar.StatusBarClassInfo.SingletonInstance;
            }

            /// <summary>
            /// ClassInstance is assigned first. TStatusBar's class constructor, and through it the
            /// ComCtrls unit's, is forced to run after that, so all of them are initialized by the
            /// time this constructor returns.
            /// </summary>
            static StatusBarClassInfo() {
                // This is the static constructor of the class TStatusBar.StatusBarClassInfo.
                TStatusBar.StatusBarClassInfo.ClassInstance = new TStatusBar.StatusBarClassInfo();
                // Any later calls find TStatusBar's static constructor already run and do nothing
                // more.
                RuntimeHelpers.RunClassConstructor(typeof(TStatusBar).TypeHandle);
            }
            
            /// <summary>
            /// Factory override that builds a TStatusBar for the given owner through the public
            /// constructor. Each call returns a new object.
            /// </summary>
            public override object CreateInstance(System.ComponentModel.Component AOwner) {
                return new TStatusBar(AOwner);
            }
        }
    }
}
