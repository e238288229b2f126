/*
 * Turns the edit-box behaviour inherited from TCustomEdit into a concrete component that keeps no
 * state of its own. Each redeclared property reads and writes the base member of the same name.
 * Each get_, set_ and stored_ method passes its call straight to the matching base method, and
 * Browsable(true) and DefaultValue attributes mark these members for designer property grids.
 * Event handlers are reachable two ways, through a get_/set_ handler pair and through an event
 * whose add and remove go to the base event, and both run under a lock on the instance. A nested
 * factory builds TEdit instances and links itself to the parent edit factory, while static
 * constructors force the unit's and the class's type initializers to run before use.
 */
namespace Borland.Vcl
{
    using Borland.Delphi;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TEdit declares no fields and no logic of its own, so every member below is a pass-through,
    /// and any change in behaviour has to be made in TCustomEdit rather than here.
    /// </summary>
    [TUnitName("Borland.Vcl.StdCtrls")]
    public class TEdit : TCustomEdit
    {
        /// <summary>
        /// Redeclaring Align with Browsable(true) lets the component model list it for TEdit. The
        /// getter keeps no copy, so each read returns the current base value, including changes the
        /// base makes internally.
        /// </summary>
        [Browsable(true), DefaultValue((short) 0)]
        public TAlign Align
        {
            get
            {
                // Copying into a local before returning does nothing beyond returning base.Align,
                // and every accessor in this class has the same shape.
                TAlign Value = base.Align;
                return Value;
            }

            set
            {
                base.Align = value;
            }
        }

        /// <summary>
        /// This get_/set_/stored_ group hides the base methods of the same name with new instead of
        /// redeclaring a property. Both forward to base.Anchors, so callers using either route see
        /// one value.
        /// </summary>
        public new TAnchors get_Anchors()
        {
            TAnchors Value = base.Anchors;
            return Value;
        }

        public new void set_Anchors(TAnchors Value)
        {
            base.Anchors = Value;
        }

        /// <summary>
        /// Returns the base's answer unchanged, so whatever rule TCustomEdit applies when deciding
        /// whether Anchors counts as stored also holds for TEdit.
        /// </summary>
        public new bool stored_Anchors()
        {
            bool Value = base.stored_Anchors();
            return Value;
        }

        /// <summary>
        /// The default is given as a short rather than a bool. DefaultValue is only metadata for
        /// the component model and plays no part in the getter or setter.
        /// </summary>
        [Browsable(true), DefaultValue((short) -1)]
        public bool AutoSelect
        {
            get
            {
                bool Value = base.AutoSelect;
                return Value;
            }

            set
            {
                base.AutoSelect = value;
            }
        }

        /// <summary>
        /// The setter only assigns base.AutoSize, so any effect of the change comes from the base
        /// setter.
        /// </summary>
        [Browsable(true), DefaultValue((short) -1)]
        public bool AutoSize
        {
            get
            {
                bool Value = base.AutoSize;
                return Value;
            }

            set
            {
                base.AutoSize = value;
            }
        }

        /// <summary>
        /// None of the four bevel properties checks how BevelEdges, BevelInner, BevelKind and
        /// BevelOuter combine. Whatever checks exist happen in the base setters.
        /// </summary>
        [Browsable(true), DefaultValue((short) 15)]
        public TBevelEdges BevelEdges
        {
            get
            {
                TBevelEdges Value = base.BevelEdges;
                return Value;
            }

            // [param: In] marks the setter's value as input-only for interop marshaling and does
            // not change the managed assignment below.
            [param: In]
            set
            {
                base.BevelEdges = value;
            }
        }

        [DefaultValue((short) 2), Browsable(true)]
        public TBevelCut BevelInner
        {
            get
            {
                TBevelCut Value = base.BevelInner;
                return Value;
            }

            [param: In]
            set
            {
                base.BevelInner = value;
            }
        }

        [Browsable(true), DefaultValue((short) 0)]
        public TBevelKind BevelKind
        {
            get
            {
                TBevelKind Value = base.BevelKind;
                return Value;
            }

            [param: In]
            set
            {
                base.BevelKind = value;
            }
        }

        [DefaultValue((short) 1), Browsable(true)]
        public TBevelCut BevelOuter
        {
            get
            {
                TBevelCut Value = base.BevelOuter;
                return Value;
            }

            [param: In]
            set
            {
                base.BevelOuter = value;
            }
        }

        /// <summary>
        /// BiDiMode and ParentBiDiMode further down are separate pass-throughs, and this class
        /// links neither one to the other.
        /// </summary>
        public new TBiDiMode get_BiDiMode()
        {
            TBiDiMode Value = base.BiDiMode;
            return Value;
        }

        public new void set_BiDiMode(TBiDiMode Value)
        {
            base.BiDiMode = Value;
        }

        /// <summary>
        /// Forwards the base's stored decision for BiDiMode without adding a rule of its own.
        /// </summary>
        public new bool stored_BiDiMode()
        {
            bool Value = base.stored_BiDiMode();
            return Value;
        }

        /// <summary>
        /// BorderStyle is forwarded as given, with no check of the value here.
        /// </summary>
        [DefaultValue((short) 1), Browsable(true)]
        public TBorderStyle BorderStyle
        {
            get
            {
                TBorderStyle Value = base.BorderStyle;
                return Value;
            }

            set
            {
                base.BorderStyle = value;
            }
        }

        /// <summary>
        /// The setter hands CharCase to the base, so any change to text already in the control is
        /// the base setter's work, not this wrapper's.
        /// </summary>
        [Browsable(true), DefaultValue((short) 0)]
        public TEditCharCase CharCase
        {
            get
            {
                TEditCharCase Value = base.CharCase;
                return Value;
            }

            set
            {
                base.CharCase = value;
            }
        }

        /// <summary>
        /// Color goes through a get_/set_ pair, and stored_Color also forwards, so whether Color
        /// counts as stored follows the base even when ParentColor is changed through TEdit.
        /// </summary>
        public new TColor get_Color()
        {
            TColor Value = base.Color;
            return Value;
        }

        public new void set_Color(TColor Value)
        {
            base.Color = Value;
        }

        public new bool stored_Color()
        {
            bool Value = base.stored_Color();
            return Value;
        }

        /// <summary>
        /// Unlike most members here, Constraints has no DefaultValue. The setter hands the object
        /// reference to base.Constraints as it is, and this method makes no copy.
        /// </summary>
        [Browsable(true)]
        public TSizeConstraints Constraints
        {
            get
            {
                TSizeConstraints Value = base.Constraints;
                return Value;
            }

            [param: In]
            set
            {
                base.Constraints = value;
            }
        }

        /// <summary>
        /// Ctl3D follows the same get_/set_/stored_ pattern as Anchors, with ParentCtl3D kept as a
        /// separate property further down.
        /// </summary>
        public new bool get_Ctl3D()
        {
            bool Value = base.Ctl3D;
            return Value;
        }

        public new void set_Ctl3D(bool Value)
        {
            base.Ctl3D = Value;
        }

        public new bool stored_Ctl3D()
        {
            bool Value = base.stored_Ctl3D();
            return Value;
        }

        /// <summary>
        /// The three drag properties DragCursor, DragKind and DragMode each forward their value
        /// without checks, so any validation is the base's.
        /// </summary>
        [Browsable(true), DefaultValue((short) -12)]
        public TCursor DragCursor
        {
            get
            {
                TCursor Value = base.DragCursor;
                return Value;
            }

            set
            {
                base.DragCursor = value;
            }
        }

        [Browsable(true), DefaultValue((short) 0)]
        public TDragKind DragKind
        {
            get
            {
                TDragKind Value = base.DragKind;
                return Value;
            }

            set
            {
                base.DragKind = value;
            }
        }

        [Browsable(true), DefaultValue((short) 0)]
        public TDragMode DragMode
        {
            get
            {
                TDragMode Value = base.DragMode;
                return Value;
            }

            set
            {
                base.DragMode = value;
            }
        }

        /// <summary>
        /// Enabled uses hiding methods instead of a property, which keeps the base's own Enabled
        /// property in place for callers that use it.
        /// </summary>
        public new bool get_Enabled()
        {
            bool Value = base.Enabled;
            return Value;
        }

        public new void set_Enabled(bool Value)
        {
            base.Enabled = Value;
        }

        public new bool stored_Enabled()
        {
            bool Value = base.stored_Enabled();
            return Value;
        }

        /// <summary>
        /// Returns whatever object base.Font gives, and this method makes no copy of it. Changes
        /// made to the returned font act on that same object.
        /// </summary>
        public new TFont get_Font()
        {
            TFont Value = base.Font;
            return Value;
        }

        public new void set_Font(TFont Value)
        {
            base.Font = Value;
        }

        /// <summary>
        /// Forwards the base's stored decision for Font, which may depend on ParentFont further
        /// down.
        /// </summary>
        public new bool stored_Font()
        {
            bool Value = base.stored_Font();
            return Value;
        }

        /// <summary>
        /// HideSelection is stored and applied only by the base; this wrapper just reads and writes
        /// it.
        /// </summary>
        [Browsable(true), DefaultValue((short) -1)]
        public bool HideSelection
        {
            get
            {
                bool Value = base.HideSelection;
                return Value;
            }

            set
            {
                base.HideSelection = value;
            }
        }

        /// <summary>
        /// ImeMode is forwarded unchanged, and the number in DefaultValue is only metadata for the
        /// component model.
        /// </summary>
        [Browsable(true), DefaultValue((short) 3)]
        public TImeMode ImeMode
        {
            get
            {
                TImeMode Value = base.ImeMode;
                return Value;
            }

            set
            {
                base.ImeMode = value;
            }
        }

        /// <summary>
        /// TImeName sits on the property, on the getter's return and on the setter's parameter, so
        /// tools that read attributes from any of the three find it.
        /// </summary>
        [Browsable(true), TImeName]
        public string ImeName
        {
            [return: TImeName]
            get
            {
                string Value = base.ImeName;
                return Value;
            }

            [param: TImeName]
            set
            {
                base.ImeName = value;
            }
        }

        /// <summary>
        /// This DefaultValue is an int, unlike the short defaults elsewhere, which matches the
        /// property's int type. The setter does no range check, so a negative value reaches
        /// base.MaxLength unchanged.
        /// </summary>
        [Browsable(true), DefaultValue(0)]
        public int MaxLength
        {
            get
            {
                int Value = base.MaxLength;
                return Value;
            }

            set
            {
                base.MaxLength = value;
            }
        }

        /// <summary>
        /// OEMConvert is passed straight through, and any conversion of typed characters is left to
        /// the base.
        /// </summary>
        [Browsable(true), DefaultValue((short) 0)]
        public bool OEMConvert
        {
            get
            {
                bool Value = base.OEMConvert;
                return Value;
            }

            set
            {
                base.OEMConvert = value;
            }
        }

        /// <summary>
        /// ParentBiDiMode is kept separate from the BiDiMode get_/set_ pair above, and nothing here
        /// syncs the two.
        /// </summary>
        [Browsable(true), DefaultValue((short) -1)]
        public bool ParentBiDiMode
        {
            get
            {
                bool Value = base.ParentBiDiMode;
                return Value;
            }

            set
            {
                base.ParentBiDiMode = value;
            }
        }

        /// <summary>
        /// ParentColor forwards on its own, and the Color pair above does not read it.
        /// </summary>
        [DefaultValue((short) 0), Browsable(true)]
        public bool ParentColor
        {
            get
            {
                bool Value = base.ParentColor;
                return Value;
            }

            set
            {
                base.ParentColor = value;
            }
        }

        /// <summary>
        /// ParentCtl3D is forwarded to the base without checks.
        /// </summary>
        [DefaultValue((short) -1), Browsable(true)]
        public bool ParentCtl3D
        {
            get
            {
                bool Value = base.ParentCtl3D;
                return Value;
            }

            set
            {
                base.ParentCtl3D = value;
            }
        }

        /// <summary>
        /// ParentFont forwards on its own, with the Font pair above passing through separately.
        /// </summary>
        [Browsable(true), DefaultValue((short) -1)]
        public bool ParentFont
        {
            get
            {
                bool Value = base.ParentFont;
                return Value;
            }

            set
            {
                base.ParentFont = value;
            }
        }

        /// <summary>
        /// ParentShowHint is kept apart from the ShowHint get_/set_ pair below, and both are plain
        /// forwards.
        /// </summary>
        [DefaultValue((short) -1), Browsable(true)]
        public bool ParentShowHint
        {
            get
            {
                bool Value = base.ParentShowHint;
                return Value;
            }

            set
            {
                base.ParentShowHint = value;
            }
        }

        /// <summary>
        /// The default is the '\0' char. The setter forwards any char, '\0' included, without
        /// change.
        /// </summary>
        [Browsable(true), DefaultValue('\0')]
        public char PasswordChar
        {
            get
            {
                char Value = base.PasswordChar;
                return Value;
            }

            set
            {
                base.PasswordChar = value;
            }
        }

        /// <summary>
        /// The setter forwards a null menu reference as it is, and this wrapper does no ownership
        /// or notification work for the menu.
        /// </summary>
        [Browsable(true)]
        public TPopupMenu PopupMenu
        {
            get
            {
                TPopupMenu Value = base.PopupMenu;
                return Value;
            }

            set
            {
                base.PopupMenu = value;
            }
        }

        /// <summary>
        /// ReadOnly only forwards, so whether edits are blocked is decided by the base.
        /// </summary>
        [DefaultValue((short) 0), Browsable(true)]
        public bool ReadOnly
        {
            get
            {
                bool Value = base.ReadOnly;
                return Value;
            }

            set
            {
                base.ReadOnly = value;
            }
        }

        /// <summary>
        /// ShowHint follows the same get_/set_/stored_ pattern as Enabled and Visible.
        /// </summary>
        public new bool get_ShowHint()
        {
            bool Value = base.ShowHint;
            return Value;
        }

        public new void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        public new bool stored_ShowHint()
        {
            bool Value = base.stored_ShowHint();
            return Value;
        }

        /// <summary>
        /// TabOrder is forwarded without a range check, and any reordering of sibling controls
        /// would happen in the base setter.
        /// </summary>
        [DefaultValue((short) -1), Browsable(true)]
        public TTabOrder TabOrder
        {
            get
            {
                TTabOrder Value = base.TabOrder;
                return Value;
            }

            set
            {
                base.TabOrder = value;
            }
        }

        /// <summary>
        /// TabStop is forwarded unchanged.
        /// </summary>
        [Browsable(true), DefaultValue((short) -1)]
        public bool TabStop
        {
            get
            {
                bool Value = base.TabStop;
                return Value;
            }

            set
            {
                base.TabStop = value;
            }
        }

        /// <summary>
        /// TCaption is carried on the property and on both accessors, as TImeName is on ImeName.
        /// The string is forwarded unchanged, and this wrapper does not replace null with an empty
        /// string.
        /// </summary>
        [TCaption, Browsable(true)]
        public string Text
        {
            [return: TCaption]
            get
            {
                string Value = base.Text;
                return Value;
            }

            [param: In, TCaption]
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Visible uses hiding get_/set_ methods, so code that calls base.Visible directly and code
        /// that calls these methods reach the same base member.
        /// </summary>
        public new bool get_Visible()
        {
            bool Value = base.Visible;
            return Value;
        }

        public new void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        /// <summary>
        /// Forwards the base's stored decision for Visible.
        /// </summary>
        public new bool stored_Visible()
        {
            bool Value = base.stored_Visible();
            return Value;
        }

        /// <summary>
        /// Synchronized makes each call hold a lock on this TEdit instance for its whole duration.
        /// Reading or replacing the handler therefore cannot interleave with the event's add or
        /// remove on the same instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnChange()
        {
            TNotifyEvent Value = base.get_OnChange();
            return Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnChange(TNotifyEvent Value)
        {
            base.set_OnChange(Value);
        }

        /// <summary>
        /// Two routes reach the base handler: set_OnChange passes one delegate to
        /// base.set_OnChange, while += and -= here go through the base event's add and remove
        /// accessors.
        /// </summary>
        public event TNotifyEvent OnChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Each accessor holds the instance lock while calling into the base accessor. If
                // the base also locks on this instance, the thread that already holds the monitor
                // simply re-enters it.
                base.OnChange += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnChange -= value;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnClick()
        {
            TNotifyEvent Value = base.get_OnClick();
            return Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnClick(TNotifyEvent Value)
        {
            base.set_OnClick(Value);
        }

        /// <summary>
        /// Unlike OnChange, OnClick also has a stored_ method, and it runs under the same instance
        /// lock as the accessors.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new bool stored_OnClick()
        {
            bool Value = base.stored_OnClick();
            return Value;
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
        /// OnContextPopup uses its own delegate type, TContextPopupEvent, so a plain TNotifyEvent
        /// handler can't be attached here.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TContextPopupEvent get_OnContextPopup()
        {
            TContextPopupEvent Value = base.get_OnContextPopup();
            return Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnContextPopup(TContextPopupEvent Value)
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

        /// <summary>
        /// OnDblClick forwards like OnClick but has no stored_ method.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnDblClick()
        {
            TNotifyEvent Value = base.get_OnDblClick();
            return Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDblClick(TNotifyEvent Value)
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
        /// OnDragDrop and OnDragOver below each have their own delegate type, and each forwards
        /// only to the base member with the same name.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragDropEvent get_OnDragDrop()
        {
            TDragDropEvent Value = base.get_OnDragDrop();
            return Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragDrop(TDragDropEvent Value)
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

        /// <summary>
        /// OnDragOver is forwarded under the same per-instance lock as the other handlers.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TDragOverEvent get_OnDragOver()
        {
            TDragOverEvent Value = base.get_OnDragOver();
            return Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragOver(TDragOverEvent Value)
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

        /// <summary>
        /// OnEndDock uses TEndDragEvent, the same delegate type as OnEndDrag below, but the two
        /// forward to different base members. A handler therefore fires only for the event it was
        /// attached to.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDock()
        {
            TEndDragEvent Value = base.get_OnEndDock();
            return Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDock(TEndDragEvent Value)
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

        /// <summary>
        /// OnEndDrag shares TEndDragEvent with OnEndDock above and forwards to base.OnEndDrag.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TEndDragEvent get_OnEndDrag()
        {
            TEndDragEvent Value = base.get_OnEndDrag();
            return Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDrag(TEndDragEvent Value)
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

        /// <summary>
        /// OnEnter and OnExit below both take TNotifyEvent and forward to separate base members.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnEnter()
        {
            TNotifyEvent Value = base.get_OnEnter();
            return Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEnter(TNotifyEvent Value)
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

        /// <summary>
        /// OnExit is forwarded like OnEnter, with the same locking.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnExit()
        {
            TNotifyEvent Value = base.get_OnExit();
            return Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnExit(TNotifyEvent Value)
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
        /// OnKeyDown and OnKeyUp share the TKeyEvent delegate type, while OnKeyPress below has its
        /// own TKeyPressEvent.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyEvent get_OnKeyDown()
        {
            TKeyEvent Value = base.get_OnKeyDown();
            return Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyDown(TKeyEvent Value)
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

        /// <summary>
        /// OnKeyPress forwards to the base's key-press handler with its own delegate type.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyPressEvent get_OnKeyPress()
        {
            TKeyPressEvent Value = base.get_OnKeyPress();
            return Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyPress(TKeyPressEvent Value)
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

        /// <summary>
        /// OnKeyUp forwards to base.OnKeyUp, separately from OnKeyDown even though the delegate
        /// type is the same.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyEvent get_OnKeyUp()
        {
            TKeyEvent Value = base.get_OnKeyUp();
            return Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyUp(TKeyEvent Value)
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

        /// <summary>
        /// OnMouseActivate uses its own delegate type and forwards under the instance lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseActivateEvent get_OnMouseActivate()
        {
            TMouseActivateEvent Value = base.get_OnMouseActivate();
            return Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseActivate(TMouseActivateEvent Value)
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
        /// OnMouseDown and OnMouseUp share TMouseEvent, and OnMouseMove below uses TMouseMoveEvent.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseDown()
        {
            TMouseEvent Value = base.get_OnMouseDown();
            return Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseDown(TMouseEvent Value)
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

        /// <summary>
        /// OnMouseEnter and OnMouseLeave both take TNotifyEvent and forward to separate base
        /// members.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnMouseEnter()
        {
            TNotifyEvent Value = base.get_OnMouseEnter();
            return Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseEnter(TNotifyEvent Value)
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

        /// <summary>
        /// OnMouseLeave is forwarded like OnMouseEnter.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnMouseLeave()
        {
            TNotifyEvent Value = base.get_OnMouseLeave();
            return Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseLeave(TNotifyEvent Value)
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

        /// <summary>
        /// OnMouseMove has its own delegate type and is forwarded to base.OnMouseMove.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseMoveEvent get_OnMouseMove()
        {
            TMouseMoveEvent Value = base.get_OnMouseMove();
            return Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseMove(TMouseMoveEvent Value)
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

        /// <summary>
        /// OnMouseUp forwards separately from OnMouseDown despite the shared TMouseEvent type.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseUp()
        {
            TMouseEvent Value = base.get_OnMouseUp();
            return Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseUp(TMouseEvent Value)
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

        /// <summary>
        /// OnStartDock and OnStartDrag below each have their own delegate type and forward to their
        /// matching base members.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDockEvent get_OnStartDock()
        {
            TStartDockEvent Value = base.get_OnStartDock();
            return Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDock(TStartDockEvent Value)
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
        /// OnStartDrag is the last forwarded handler and follows the same locked get_/set_/event
        /// pattern as the others.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDragEvent get_OnStartDrag()
        {
            TStartDragEvent Value = base.get_OnStartDrag();
            return Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDrag(TStartDragEvent Value)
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
        /// Forces the type initializer of the unit class Units.StdCtrls to run before TEdit is
        /// first used. RunClassConstructor does nothing if that initializer has already run, so
        /// reaching it again from the factory below does not repeat it.
        /// </summary>
        static TEdit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.StdCtrls).TypeHandle);
        }

        /// <summary>
        /// All construction work belongs to the base. AOwner is passed through, and this
        /// constructor does no null check of its own.
        /// </summary>
        public TEdit(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// EditFactory is the class-reference object for TEdit. It records which type it builds and
        /// which factory is its parent, and CreateInstance makes instances with a direct new rather
        /// than reflection.
        /// </summary>
        [ComVisible(false), CLSCompliant(false)]
        public class EditFactory : TCustomEdit.CustomEditFactory
        {
            /// <summary>
            /// new hides the parent factory's Instance field, so EditFactory.Instance and
            /// CustomEditFactory.Instance are separate fields.
            /// </summary>
            public static new EditFactory Instance; // the TEdit metaclass instance

            public EditFactory()
            {
                // FInstanceTypeHandle and FClassParent are inherited fields. Filling both links
                // this factory to the TEdit type and to the edit factory above it in the chain.
                this.FInstanceTypeHandle = typeof(TEdit).TypeHandle;
                // Reading CustomEditFactory.Instance2 first triggers that class's static
                // initialization if it hasn't run yet.
                this.FClassParent = TCustomEdit.CustomEditFactory.Instance2;
            }

            /// <summary>
            /// Creates the shared Instance first and then forces TEdit's static constructor, which
            /// in turn runs the unit's. With this order, Instance is set before any of TEdit's
            /// initialization runs.
            /// </summary>
            static EditFactory()
            {
                Instance = new TEdit.EditFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TEdit).TypeHandle);
            }

            /// <summary>
            /// Creates a TEdit owned by AOwner and returns it typed as object, so a caller holding
            /// only the factory can make edits without naming TEdit.
            /// </summary>
            public override object CreateInstance(Component AOwner)
            {
                object Value = new TEdit(AOwner);
                return Value;
            }
        }
    }
}
