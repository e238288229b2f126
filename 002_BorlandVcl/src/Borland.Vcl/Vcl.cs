/*
 * Defines TForm, a form class that re-exposes members of TCustomForm through thin forwarding
 * members, adds five MDI window-arrangement commands that send messages to the MDI client window,
 * and supplies a factory that builds TForm objects. Every property, get_/set_/stored_ method and
 * event accessor passes its value to or from the matching base member; the only additions are
 * attributes: Browsable and DefaultValue for designers, SpecialName on the method-style accessors,
 * and Synchronized locking on handler accessors. The MDI commands act only when the form style is
 * fsMDIForm and ClientHandle is nonzero. Tile looks up its message parameter in the MdiLayout
 * table by tile mode. Static setup is chained: FormFactory's class constructor creates Instance
 * and then forces TForm's class constructor, which forces the Forms unit type's.
 */
namespace Borland.Vcl
{
    /// <summary>
    /// TForm declares no fields of its own. Each member reads or writes the inherited member, so
    /// validation, defaults and side effects all come from TCustomForm. The TUnitName attribute
    /// tags the class with the unit name Borland.Vcl.Forms.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("Borland.Vcl.Forms")]
    public class TForm : TCustomForm
    {

        /// <summary>
        /// Asks the MDI client window to arrange the icons of minimized children. Both parts of the
        /// guard matter: a form that is not fsMDIForm has no MDI client to address, and a zero
        /// ClientHandle means there is no window to receive the message. In either case the method
        /// returns without sending anything and without raising an error.
        /// </summary>
        public void ArrangeIcons()
        {
            // Reads the FFormStyle field directly rather than going through a property, so any
            // logic behind the FormStyle getter plays no part in this check.
            if ((FFormStyle == TFormStyle.fsMDIForm) && (ClientHandle != 0))
                Borland.Vcl.Units.Forms.SendMessage(ClientHandle, Borland.Vcl.Units.Messages.WM_MDIICONARRANGE,
                    0, 0);
        }

        /// <summary>
        /// Uses the same guard as ArrangeIcons. WM_MDICASCADE is sent with wParam 0, which under
        /// the Win32 message contract means no cascade flags, so the children are cascaded with the
        /// default behaviour.
        /// </summary>
        public void Cascade()
        {
            if ((FFormStyle == TFormStyle.fsMDIForm) && (ClientHandle != 0))
                Borland.Vcl.Units.Forms.SendMessage(ClientHandle, Borland.Vcl.Units.Messages.WM_MDICASCADE, 0, 0);
        }

        /// <summary>
        /// Sends WM_MDINEXT with both parameters zero. Under the Win32 contract, a zero wParam
        /// starts from the currently active child, and a zero lParam selects the next child rather
        /// than the previous one. The effect is to move activation forward through the MDI
        /// children.
        /// </summary>
        public void Next()
        {
            if ((FFormStyle == TFormStyle.fsMDIForm) && (ClientHandle != 0))
                Borland.Vcl.Units.Forms.SendMessage(ClientHandle, Borland.Vcl.Units.Messages.WM_MDINEXT, 0, 0);
        }

        /// <summary>
        /// Differs from Next only in its lParam, 1 instead of 0, and Win32 treats any nonzero
        /// lParam of WM_MDINEXT as a request for the previous child. Unlike the sibling methods,
        /// the style check here reads the inherited FormStyle property, the same value that
        /// get_FormStyle returns, and not the FFormStyle field.
        /// </summary>
        public void Previous()
        {
            if ((FormStyle == TFormStyle.fsMDIForm) && (ClientHandle != 0))
                Borland.Vcl.Units.Forms.SendMessage(ClientHandle, Borland.Vcl.Units.Messages.WM_MDINEXT, 0, 1);
        }

        /// <summary>
        /// Sends WM_MDITILE with a wParam taken from MdiLayout.TileParams, indexed by the integer
        /// value of FTileMode. Example: if FTileMode converts to 0, wParam is TileParams[0], which
        /// is 1; if it converts to 1, wParam is 0. An FTileMode whose integer value falls outside
        /// 0..1 makes the array access throw IndexOutOfRangeException before any message is sent.
        /// </summary>
        public void Tile()
        {
            if ((FFormStyle == TFormStyle.fsMDIForm) && (ClientHandle != 0))
                Borland.Vcl.Units.Forms.SendMessage(ClientHandle, Borland.Vcl.Units.Messages.WM_MDITILE,
                    MdiLayout.TileParams[(int)FTileMode], 0);
        }

        /// <summary>
        /// Read-only pass-through of the base ActiveMDIChild. Browsable(false) keeps it out of the
        /// designer's property browser. No null check is made, so a null from the base is returned
        /// as is.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Borland.Vcl.TForm ActiveMDIChild
        {
            get { Borland.Vcl.TForm Result = base.ActiveMDIChild; return Result; }
        }

        /// <summary>
        /// Exposes the MDI client window handle as a UInt32 and tags both the property and its
        /// getter's return value with the HWND attribute. All five MDI commands above compare this
        /// value with 0, so a zero handle makes every one of them do nothing.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [HWND]
        public System.UInt32 ClientHandle
        {
            [return: HWND]
            get { System.UInt32 Result = base.ClientHandle; return Result; }
        }

        /// <summary>
        /// Hidden from the designer. Getting and setting both go straight to the base DockManager,
        /// so assigning null or a new IDockManager is handled entirely by the base setter.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Borland.Vcl.IDockManager DockManager
        {
            get { Borland.Vcl.IDockManager Result = base.DockManager; return Result; }
            set { base.DockManager = value; }
        }

        /// <summary>
        /// Read-only and hidden from the designer. Nothing is cached here, so each read returns the
        /// base count as it stands at that moment.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public System.Int32 MDIChildCount
        {
            get { System.Int32 Result = base.MDIChildCount; return Result; }
        }

        [System.Runtime.CompilerServices.IndexerName("MDIChildren")]
        [System.ComponentModel.Browsable(false)]
        public Borland.Vcl.TForm this[System.Int32 I]
        {
            get { Borland.Vcl.TForm Result = base.get_MDIChildren(I); return Result; }
        }

        /// <summary>
        /// Forwards to base.TileMode in both directions. Tile reads the FTileMode field, not this
        /// property, so a value set here affects Tile only if the base setter writes that field.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Borland.Vcl.TTileMode TileMode
        {
            get { Borland.Vcl.TTileMode Result = base.TileMode; return Result; }
            set { base.TileMode = value; }
        }

        /// <summary>
        /// Browsable(true) lists the inherited Action in the designer's property browser. Reads and
        /// writes both delegate to the base, and this class declares no default value for it.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public Borland.Vcl.TBasicAction Action
        {
            get { Borland.Vcl.TBasicAction Result = base.Action; return Result; }
            set { base.Action = value; }
        }

        /// <summary>
        /// SpecialName sets the metadata flag that property accessors carry. Together with
        /// set_ActiveControl and stored_ActiveControl, this method forms a getter/setter/query
        /// triple written as plain methods instead of a C# property, a pattern repeated for many
        /// members below.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TWinControl get_ActiveControl()
        {
            Borland.Vcl.TWinControl Result = base.ActiveControl;
            return Result;
        }

        /// <summary>
        /// Assigns the given control directly to base.ActiveControl. Null, or a control the base
        /// setter refuses, is dealt with there and not here.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_ActiveControl(Borland.Vcl.TWinControl Control)
        {
            base.ActiveControl = Control;
        }

        /// <summary>
        /// Unlike its get_ and set_ partners, this method carries no SpecialName attribute. It
        /// returns base.stored_ActiveControl() unchanged, so the rule for what it reports lives
        /// entirely in the base class.
        /// </summary>
        public System.Boolean stored_ActiveControl()
        {
            System.Boolean Result = base.stored_ActiveControl();
            return Result;
        }

        /// <summary>
        /// Declares a designer default of (Int16)0 for the inherited Align and keeps it Browsable.
        /// The property itself only forwards to the base.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((System.Int16)(0))]
        public Borland.Vcl.TAlign Align
        {
            get { Borland.Vcl.TAlign Result = base.Align; return Result; }
            set { base.Align = value; }
        }

        /// <summary>
        /// The setter's value carries InteropServices.In, a marshalling direction marker that has
        /// no effect on this purely managed forwarding. The designer default is declared as
        /// (Int16)0.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((System.Int16)(0))]
        public System.Boolean AlphaBlend
        {
            get { System.Boolean Result = base.AlphaBlend; return Result; }
            [param: System.Runtime.InteropServices.In]
            set { base.AlphaBlend = value; }
        }

        /// <summary>
        /// A Byte covers 0 through 255, and the declared designer default, 255, is the top of that
        /// range. No clamping is needed or done here, because the type itself bounds every value
        /// passed to the base setter.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((System.Int16)(255))]
        public System.Byte AlphaBlendValue
        {
            get { System.Byte Result = base.AlphaBlendValue; return Result; }
            [param: System.Runtime.InteropServices.In]
            set { base.AlphaBlendValue = value; }
        }

        /// <summary>
        /// Anchors follows the get_/set_/stored_ pattern. All three calls land on the base class,
        /// so this class neither validates nor keeps the anchor set.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TAnchors get_Anchors()
        {
            Borland.Vcl.TAnchors Result = base.Anchors;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Anchors(Borland.Vcl.TAnchors Value)
        {
            base.Anchors = Value;
        }

        /// <summary>
        /// Reports the base answer for Anchors without adding a condition of its own.
        /// </summary>
        public System.Boolean stored_Anchors()
        {
            System.Boolean Result = base.stored_Anchors();
            return Result;
        }

        /// <summary>
        /// Returns the base AutoScroll flag. The scroll bars exposed by get_HorzScrollBar and
        /// get_VertScrollBar are separate base members, and this class does not link them to this
        /// flag.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public System.Boolean get_AutoScroll()
        {
            System.Boolean Result = base.AutoScroll;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_AutoScroll(System.Boolean Value)
        {
            base.AutoScroll = Value;
        }

        /// <summary>
        /// Pass-through of base.stored_AutoScroll(). Any change to its condition has to be made in
        /// the base class.
        /// </summary>
        public System.Boolean stored_AutoScroll()
        {
            System.Boolean Result = base.stored_AutoScroll();
            return Result;
        }

        /// <summary>
        /// AutoSize is exposed as an ordinary C# property with Browsable(true) and a (Int16)0
        /// default, unlike the method triple used for AutoScroll above. There is no stored_AutoSize
        /// in this class.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((System.Int16)(0))]
        public System.Boolean AutoSize
        {
            get { System.Boolean Result = base.AutoSize; return Result; }
            set { base.AutoSize = value; }
        }

        /// <summary>
        /// Forwards BiDiMode in both directions. ParentBiDiMode, further down, is a separate
        /// forward, so any effect one has on the other comes from the base class.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TBiDiMode get_BiDiMode()
        {
            Borland.Vcl.TBiDiMode Result = base.BiDiMode;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_BiDiMode(Borland.Vcl.TBiDiMode Value)
        {
            base.BiDiMode = Value;
        }

        /// <summary>
        /// Returns the base result for BiDiMode unchanged.
        /// </summary>
        public System.Boolean stored_BiDiMode()
        {
            System.Boolean Result = base.stored_BiDiMode();
            return Result;
        }

        /// <summary>
        /// Passes the TBorderIcons value through without merging or filtering here. What a given
        /// set does to the window caption is decided by the base setter.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TBorderIcons get_BorderIcons()
        {
            Borland.Vcl.TBorderIcons Result = base.BorderIcons;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_BorderIcons(Borland.Vcl.TBorderIcons Value)
        {
            base.BorderIcons = Value;
        }

        public System.Boolean stored_BorderIcons()
        {
            System.Boolean Result = base.stored_BorderIcons();
            return Result;
        }

        /// <summary>
        /// Forwards TFormBorderStyle in both directions, and stored_BorderStyle reports the base
        /// answer.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TFormBorderStyle get_BorderStyle()
        {
            Borland.Vcl.TFormBorderStyle Result = base.BorderStyle;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_BorderStyle(Borland.Vcl.TFormBorderStyle Value)
        {
            base.BorderStyle = Value;
        }

        public System.Boolean stored_BorderStyle()
        {
            System.Boolean Result = base.stored_BorderStyle();
            return Result;
        }

        /// <summary>
        /// The designer default is declared as an Int32 0, where most other defaults in this class
        /// are Int16 values. The getter and setter pass the value straight to base.BorderWidth.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((System.Int32)(0))]
        public Borland.Vcl.TBorderWidth BorderWidth
        {
            get { Borland.Vcl.TBorderWidth Result = base.BorderWidth; return Result; }
            set { base.BorderWidth = value; }
        }

        /// <summary>
        /// The TCaption attribute tags the returned string. The setter tags its parameter the same
        /// way, together with In. A null or empty caption passes through unchanged to the base.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        [return: Borland.Vcl.TCaption]
        public System.String get_Caption()
        {
            System.String Result = base.Caption;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Caption([System.Runtime.InteropServices.In] [Borland.Vcl.TCaption] System.String Value)
        {
            base.Caption = Value;
        }

        /// <summary>
        /// Returns base.stored_Caption() as is.
        /// </summary>
        public System.Boolean stored_Caption()
        {
            System.Boolean Result = base.stored_Caption();
            return Result;
        }

        /// <summary>
        /// ClientHeight and ClientWidth forward Int32 sizes with no range check here. Negative or
        /// very large values reach the base setter exactly as given.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public System.Int32 get_ClientHeight()
        {
            System.Int32 Result = base.ClientHeight;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_ClientHeight(System.Int32 Value)
        {
            base.ClientHeight = Value;
        }

        public System.Boolean stored_ClientHeight()
        {
            System.Boolean Result = base.stored_ClientHeight();
            return Result;
        }

        /// <summary>
        /// Returns the base client width, following the same rules as get_ClientHeight.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public System.Int32 get_ClientWidth()
        {
            System.Int32 Result = base.ClientWidth;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_ClientWidth(System.Int32 Value)
        {
            base.ClientWidth = Value;
        }

        public System.Boolean stored_ClientWidth()
        {
            System.Boolean Result = base.stored_ClientWidth();
            return Result;
        }

        /// <summary>
        /// Forwards TColor in both directions. TransparentColorValue, below, is a different TColor
        /// held by its own base member.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TColor get_Color()
        {
            Borland.Vcl.TColor Result = base.Color;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Color(Borland.Vcl.TColor Value)
        {
            base.Color = Value;
        }

        public System.Boolean stored_Color()
        {
            System.Boolean Result = base.stored_Color();
            return Result;
        }

        /// <summary>
        /// TransparentColor and TransparentColorValue are independent forwards. Neither setter here
        /// reads or changes the other, so any coupling between the flag and the colour is left to
        /// the base class.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((System.Int16)(0))]
        public System.Boolean TransparentColor
        {
            get { System.Boolean Result = base.TransparentColor; return Result; }
            [param: System.Runtime.InteropServices.In]
            set { base.TransparentColor = value; }
        }

        /// <summary>
        /// The designer default is declared as Int32 0. The getter and setter otherwise match the
        /// TransparentColor flag above.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((System.Int32)(0))]
        public Borland.Vcl.TColor TransparentColorValue
        {
            get { Borland.Vcl.TColor Result = base.TransparentColorValue; return Result; }
            [param: System.Runtime.InteropServices.In]
            set { base.TransparentColorValue = value; }
        }

        /// <summary>
        /// The setter hands the TSizeConstraints object to the base property. This class keeps no
        /// reference to it, and how the base stores it is decided there.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public Borland.Vcl.TSizeConstraints Constraints
        {
            get { Borland.Vcl.TSizeConstraints Result = base.Constraints; return Result; }
            [param: System.Runtime.InteropServices.In]
            set { base.Constraints = value; }
        }

        /// <summary>
        /// Returns the base Ctl3D flag. Its setter and stored_ query below follow the same pattern.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public System.Boolean get_Ctl3D()
        {
            System.Boolean Result = base.Ctl3D;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Ctl3D(System.Boolean Value)
        {
            base.Ctl3D = Value;
        }

        public System.Boolean stored_Ctl3D()
        {
            System.Boolean Result = base.stored_Ctl3D();
            return Result;
        }

        /// <summary>
        /// UseDockManager, DockSite and DockManager are each forwarded on their own. This class
        /// does not check that a dock manager exists when this flag is turned on.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((System.Int16)(0))]
        public System.Boolean UseDockManager
        {
            get { System.Boolean Result = base.UseDockManager; return Result; }
            set { base.UseDockManager = value; }
        }

        /// <summary>
        /// Forwards TDefaultMonitor. Together with Position and WindowState, it is passed to the
        /// base without any cross-checking here.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TDefaultMonitor get_DefaultMonitor()
        {
            Borland.Vcl.TDefaultMonitor Result = base.DefaultMonitor;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_DefaultMonitor(Borland.Vcl.TDefaultMonitor Value)
        {
            base.DefaultMonitor = Value;
        }

        public System.Boolean stored_DefaultMonitor()
        {
            System.Boolean Result = base.stored_DefaultMonitor();
            return Result;
        }

        /// <summary>
        /// The designer default is (Int16)0. Turning the flag on or off here does nothing beyond
        /// the base setter.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((System.Int16)(0))]
        public System.Boolean DockSite
        {
            get { System.Boolean Result = base.DockSite; return Result; }
            set { base.DockSite = value; }
        }

        /// <summary>
        /// Forwards the drag kind in both directions. DragMode, below, is a separate value with its
        /// own (Int16)0 default.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((System.Int16)(0))]
        public Borland.Vcl.TDragKind DragKind
        {
            get { Borland.Vcl.TDragKind Result = base.DragKind; return Result; }
            set { base.DragKind = value; }
        }

        /// <summary>
        /// Forwards the TDragMode value in both directions to the base.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((System.Int16)(0))]
        public Borland.Vcl.TDragMode DragMode
        {
            get { Borland.Vcl.TDragMode Result = base.DragMode; return Result; }
            set { base.DragMode = value; }
        }

        /// <summary>
        /// Returns the base Enabled flag. set_Enabled and stored_Enabled follow the method-triple
        /// pattern.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public System.Boolean get_Enabled()
        {
            System.Boolean Result = base.Enabled;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Enabled(System.Boolean Value)
        {
            base.Enabled = Value;
        }

        public System.Boolean stored_Enabled()
        {
            System.Boolean Result = base.stored_Enabled();
            return Result;
        }

        /// <summary>
        /// ParentFont is a C# property with a (Int16)0 default, while Font uses the method triple.
        /// Setting one here does not change the other in this class.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((System.Int16)(0))]
        public System.Boolean ParentFont
        {
            get { System.Boolean Result = base.ParentFont; return Result; }
            set { base.ParentFont = value; }
        }

        /// <summary>
        /// Returns the base TFont reference itself. set_Font passes its argument on, and whatever
        /// the base does with that object is decided there.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TFont get_Font()
        {
            Borland.Vcl.TFont Result = base.Font;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Font(Borland.Vcl.TFont Value)
        {
            base.Font = Value;
        }

        public System.Boolean stored_Font()
        {
            System.Boolean Result = base.stored_Font();
            return Result;
        }

        /// <summary>
        /// Returns the base FormStyle, the value that Previous tests. Changing it through
        /// set_FormStyle controls whether the MDI commands act, although the other four commands
        /// read the FFormStyle field instead.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TFormStyle get_FormStyle()
        {
            Borland.Vcl.TFormStyle Result = base.FormStyle;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_FormStyle(Borland.Vcl.TFormStyle Value)
        {
            base.FormStyle = Value;
        }

        public System.Boolean stored_FormStyle()
        {
            System.Boolean Result = base.stored_FormStyle();
            return Result;
        }

        /// <summary>
        /// Height and Width forward Int32 values with no bounds check here. Limits such as
        /// Constraints are enforced, if at all, by the base setters.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public System.Int32 get_Height()
        {
            System.Int32 Result = base.Height;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Height(System.Int32 Value)
        {
            base.Height = Value;
        }

        public System.Boolean stored_Height()
        {
            System.Boolean Result = base.stored_Height();
            return Result;
        }

        /// <summary>
        /// Plain string pass-through for the help file name. Null or empty strings are not
        /// filtered.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public System.String HelpFile
        {
            get { System.String Result = base.HelpFile; return Result; }
            set { base.HelpFile = value; }
        }

        /// <summary>
        /// Returns the base horizontal TControlScrollBar object. set_HorzScrollBar passes its
        /// argument straight to the base property.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TControlScrollBar get_HorzScrollBar()
        {
            Borland.Vcl.TControlScrollBar Result = base.HorzScrollBar;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_HorzScrollBar(Borland.Vcl.TControlScrollBar Value)
        {
            base.HorzScrollBar = Value;
        }

        public System.Boolean stored_HorzScrollBar()
        {
            System.Boolean Result = base.stored_HorzScrollBar();
            return Result;
        }

        /// <summary>
        /// Returns the base TIcon. Setting it forwards the given object without checks.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TIcon get_Icon()
        {
            Borland.Vcl.TIcon Result = base.Icon;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Icon(Borland.Vcl.TIcon Value)
        {
            base.Icon = Value;
        }

        public System.Boolean stored_Icon()
        {
            System.Boolean Result = base.stored_Icon();
            return Result;
        }

        /// <summary>
        /// Returns the base KeyPreview flag. This class does not route key events itself; the OnKey
        /// handler accessors below only forward.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public System.Boolean get_KeyPreview()
        {
            System.Boolean Result = base.KeyPreview;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_KeyPreview(System.Boolean Value)
        {
            base.KeyPreview = Value;
        }

        public System.Boolean stored_KeyPreview()
        {
            System.Boolean Result = base.stored_KeyPreview();
            return Result;
        }

        /// <summary>
        /// Browsable(true), with no declared default. The setter's value carries the In marker and
        /// goes straight to base.Padding.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public Borland.Vcl.TPadding Padding
        {
            get { Borland.Vcl.TPadding Result = base.Padding; return Result; }
            [param: System.Runtime.InteropServices.In]
            set { base.Padding = value; }
        }

        /// <summary>
        /// Returns the base main menu. WindowMenu and ObjectMenuItem are separate menu references,
        /// each forwarded independently.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TMainMenu get_Menu()
        {
            Borland.Vcl.TMainMenu Result = base.Menu;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Menu(Borland.Vcl.TMainMenu Value)
        {
            base.Menu = Value;
        }

        public System.Boolean stored_Menu()
        {
            System.Boolean Result = base.stored_Menu();
            return Result;
        }

        /// <summary>
        /// Forwards the TMenuItem reference. A null item passes through unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TMenuItem get_ObjectMenuItem()
        {
            Borland.Vcl.TMenuItem Result = base.ObjectMenuItem;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_ObjectMenuItem(Borland.Vcl.TMenuItem Value)
        {
            base.ObjectMenuItem = Value;
        }

        public System.Boolean stored_ObjectMenuItem()
        {
            System.Boolean Result = base.stored_ObjectMenuItem();
            return Result;
        }

        /// <summary>
        /// Its declared designer default is (Int16)-1, unlike the 0 used for the other Boolean
        /// properties in this class. Get and set both forward to the base.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((System.Int16)(-1))]
        public System.Boolean ParentBiDiMode
        {
            get { System.Boolean Result = base.ParentBiDiMode; return Result; }
            set { base.ParentBiDiMode = value; }
        }

        /// <summary>
        /// Int32 pass-through. Zero or negative values are not rejected here and reach
        /// base.PixelsPerInch unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public System.Int32 get_PixelsPerInch()
        {
            System.Int32 Result = base.PixelsPerInch;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_PixelsPerInch(System.Int32 Value)
        {
            base.PixelsPerInch = Value;
        }

        public System.Boolean stored_PixelsPerInch()
        {
            System.Boolean Result = base.stored_PixelsPerInch();
            return Result;
        }

        /// <summary>
        /// Returns the base TPopupMenu. A null assignment through set_PopupMenu is forwarded as is.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TPopupMenu get_PopupMenu()
        {
            Borland.Vcl.TPopupMenu Result = base.PopupMenu;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_PopupMenu(Borland.Vcl.TPopupMenu Value)
        {
            base.PopupMenu = Value;
        }

        public System.Boolean stored_PopupMenu()
        {
            System.Boolean Result = base.stored_PopupMenu();
            return Result;
        }

        /// <summary>
        /// The designer default is (Int16)0. PopupMode and PopupParent are separate forwards with
        /// no link between them here.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((System.Int16)(0))]
        public Borland.Vcl.TPopupMode PopupMode
        {
            get { Borland.Vcl.TPopupMode Result = base.PopupMode; return Result; }
            set { base.PopupMode = value; }
        }

        /// <summary>
        /// Accepts any TCustomForm, including null. The setter does not compare the value with this
        /// form before handing it to the base.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public Borland.Vcl.TCustomForm PopupParent
        {
            get { Borland.Vcl.TCustomForm Result = base.PopupParent; return Result; }
            set { base.PopupParent = value; }
        }

        /// <summary>
        /// Forwards TPosition in both directions. stored_Position reports the base result.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TPosition get_Position()
        {
            Borland.Vcl.TPosition Result = base.Position;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Position(Borland.Vcl.TPosition Value)
        {
            base.Position = Value;
        }

        public System.Boolean stored_Position()
        {
            System.Boolean Result = base.stored_Position();
            return Result;
        }

        /// <summary>
        /// Returns the base print scale. Its setter and stored_ query follow the triple pattern.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TPrintScale get_PrintScale()
        {
            Borland.Vcl.TPrintScale Result = base.PrintScale;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_PrintScale(Borland.Vcl.TPrintScale Value)
        {
            base.PrintScale = Value;
        }

        public System.Boolean stored_PrintScale()
        {
            System.Boolean Result = base.stored_PrintScale();
            return Result;
        }

        /// <summary>
        /// Returns the base Scaled flag. PixelsPerInch, above, is forwarded separately, and this
        /// class does not tie the two together.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public System.Boolean get_Scaled()
        {
            System.Boolean Result = base.Scaled;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Scaled(System.Boolean Value)
        {
            base.Scaled = Value;
        }

        public System.Boolean stored_Scaled()
        {
            System.Boolean Result = base.stored_Scaled();
            return Result;
        }

        /// <summary>
        /// ScreenSnap and SnapBuffer are separate forwards. Turning snapping on here does not check
        /// that SnapBuffer holds a usable value.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((System.Int16)(0))]
        public System.Boolean ScreenSnap
        {
            get { System.Boolean Result = base.ScreenSnap; return Result; }
            set { base.ScreenSnap = value; }
        }

        /// <summary>
        /// Returns the base ShowHint flag.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public System.Boolean get_ShowHint()
        {
            System.Boolean Result = base.ShowHint;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_ShowHint(System.Boolean Value)
        {
            base.ShowHint = Value;
        }

        public System.Boolean stored_ShowHint()
        {
            System.Boolean Result = base.stored_ShowHint();
            return Result;
        }

        /// <summary>
        /// The designer default is declared as Int32 10. No lower or upper bound is enforced here,
        /// so zero or negative values reach base.SnapBuffer.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((System.Int32)(10))]
        public System.Int32 SnapBuffer
        {
            get { System.Int32 Result = base.SnapBuffer; return Result; }
            set { base.SnapBuffer = value; }
        }

        /// <summary>
        /// Vertical counterpart of get_HorzScrollBar, returning the base TControlScrollBar object.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TControlScrollBar get_VertScrollBar()
        {
            Borland.Vcl.TControlScrollBar Result = base.VertScrollBar;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_VertScrollBar(Borland.Vcl.TControlScrollBar Value)
        {
            base.VertScrollBar = Value;
        }

        public System.Boolean stored_VertScrollBar()
        {
            System.Boolean Result = base.stored_VertScrollBar();
            return Result;
        }

        /// <summary>
        /// Returns base.Visible. set_Visible forwards the flag, so showing or hiding the window
        /// happens only through the base setter.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public System.Boolean get_Visible()
        {
            System.Boolean Result = base.Visible;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Visible(System.Boolean Value)
        {
            base.Visible = Value;
        }

        public System.Boolean stored_Visible()
        {
            System.Boolean Result = base.stored_Visible();
            return Result;
        }

        /// <summary>
        /// Returns the base width. The same no-bounds-check rule as get_Height applies.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public System.Int32 get_Width()
        {
            System.Int32 Result = base.Width;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_Width(System.Int32 Value)
        {
            base.Width = Value;
        }

        public System.Boolean stored_Width()
        {
            System.Boolean Result = base.stored_Width();
            return Result;
        }

        /// <summary>
        /// Forwards TWindowState. Minimizing or maximizing through set_WindowState is carried out
        /// entirely by the base.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TWindowState get_WindowState()
        {
            Borland.Vcl.TWindowState Result = base.WindowState;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_WindowState(Borland.Vcl.TWindowState Value)
        {
            base.WindowState = Value;
        }

        public System.Boolean stored_WindowState()
        {
            System.Boolean Result = base.stored_WindowState();
            return Result;
        }

        /// <summary>
        /// Returns the base WindowMenu item. Its setter and stored_ query follow the triple
        /// pattern.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TMenuItem get_WindowMenu()
        {
            Borland.Vcl.TMenuItem Result = base.WindowMenu;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void set_WindowMenu(Borland.Vcl.TMenuItem Value)
        {
            base.WindowMenu = Value;
        }

        public System.Boolean stored_WindowMenu()
        {
            System.Boolean Result = base.stored_WindowMenu();
            return Result;
        }

        /// <summary>
        /// Synchronized makes each handler accessor take the monitor lock on this TForm instance
        /// for the whole call. As a result, the get_, set_, stored_, add and remove members for all
        /// events on one form are serialized against each other, and code that locks the form
        /// object elsewhere contends with them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnActivate()
        {
            Borland.Vcl.TNotifyEvent Result = base.get_OnActivate();
            return Result;
        }

        /// <summary>
        /// Replaces the handler through base.set_OnActivate. The value, including null, is
        /// forwarded without checks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnActivate(Borland.Vcl.TNotifyEvent Value)
        {
            base.set_OnActivate(Value);
        }

        /// <summary>
        /// The custom add and remove accessors apply += and -= to the base event rather than to a
        /// delegate field held here. Handlers attached through this event and through
        /// set_OnActivate therefore both end up in the base class.
        /// </summary>
        public event Borland.Vcl.TNotifyEvent OnActivate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnActivate += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnActivate -= value; }
        }

        /// <summary>
        /// Also Synchronized. It returns base.stored_OnActivate() as is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnActivate()
        {
            System.Boolean Result = base.stored_OnActivate();
            return Result;
        }

        /// <summary>
        /// OnAlignInsertBefore has get_, set_ and event accessors but no stored_ method, unlike
        /// OnActivate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TAlignInsertBeforeEvent get_OnAlignInsertBefore()
        {
            Borland.Vcl.TAlignInsertBeforeEvent Result = base.get_OnAlignInsertBefore();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnAlignInsertBefore(Borland.Vcl.TAlignInsertBeforeEvent Value)
        {
            base.set_OnAlignInsertBefore(Value);
        }

        public event Borland.Vcl.TAlignInsertBeforeEvent OnAlignInsertBefore
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnAlignInsertBefore += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnAlignInsertBefore -= value; }
        }

        /// <summary>
        /// OnAlignPosition has the same shape as OnAlignInsertBefore, with no stored_ query.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TAlignPositionEvent get_OnAlignPosition()
        {
            Borland.Vcl.TAlignPositionEvent Result = base.get_OnAlignPosition();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnAlignPosition(Borland.Vcl.TAlignPositionEvent Value)
        {
            base.set_OnAlignPosition(Value);
        }

        public event Borland.Vcl.TAlignPositionEvent OnAlignPosition
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnAlignPosition += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnAlignPosition -= value; }
        }

        /// <summary>
        /// OnCanResize has all four members: get_, set_, the event, and stored_OnCanResize further
        /// down.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TCanResizeEvent get_OnCanResize()
        {
            Borland.Vcl.TCanResizeEvent Result = base.get_OnCanResize();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnCanResize(Borland.Vcl.TCanResizeEvent Value)
        {
            base.set_OnCanResize(Value);
        }

        public event Borland.Vcl.TCanResizeEvent OnCanResize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnCanResize += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnCanResize -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnCanResize()
        {
            System.Boolean Result = base.stored_OnCanResize();
            return Result;
        }

        /// <summary>
        /// OnClick reuses TNotifyEvent, the same delegate type as OnActivate, OnCreate and others.
        /// Only the base member reached differs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnClick()
        {
            Borland.Vcl.TNotifyEvent Result = base.get_OnClick();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnClick(Borland.Vcl.TNotifyEvent Value)
        {
            base.set_OnClick(Value);
        }

        public event Borland.Vcl.TNotifyEvent OnClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnClick += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnClick -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnClick()
        {
            System.Boolean Result = base.stored_OnClick();
            return Result;
        }

        /// <summary>
        /// OnClose uses the TCloseEvent delegate type. Every call to it is forwarded under the
        /// instance lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TCloseEvent get_OnClose()
        {
            Borland.Vcl.TCloseEvent Result = base.get_OnClose();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnClose(Borland.Vcl.TCloseEvent Value)
        {
            base.set_OnClose(Value);
        }

        public event Borland.Vcl.TCloseEvent OnClose
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnClose += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnClose -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnClose()
        {
            System.Boolean Result = base.stored_OnClose();
            return Result;
        }

        /// <summary>
        /// OnCloseQuery is forwarded like OnClose. Any handling of the handler's answer happens in
        /// the base class, not here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TCloseQueryEvent get_OnCloseQuery()
        {
            Borland.Vcl.TCloseQueryEvent Result = base.get_OnCloseQuery();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnCloseQuery(Borland.Vcl.TCloseQueryEvent Value)
        {
            base.set_OnCloseQuery(Value);
        }

        public event Borland.Vcl.TCloseQueryEvent OnCloseQuery
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnCloseQuery += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnCloseQuery -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnCloseQuery()
        {
            System.Boolean Result = base.stored_OnCloseQuery();
            return Result;
        }

        /// <summary>
        /// OnConstrainedResize has no stored_ method, while OnCanResize, a related resize event,
        /// has one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TConstrainedResizeEvent get_OnConstrainedResize()
        {
            Borland.Vcl.TConstrainedResizeEvent Result = base.get_OnConstrainedResize();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnConstrainedResize(Borland.Vcl.TConstrainedResizeEvent Value)
        {
            base.set_OnConstrainedResize(Value);
        }

        public event Borland.Vcl.TConstrainedResizeEvent OnConstrainedResize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnConstrainedResize += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnConstrainedResize -= value; }
        }

        /// <summary>
        /// OnContextPopup is forwarded without a stored_ query.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TContextPopupEvent get_OnContextPopup()
        {
            Borland.Vcl.TContextPopupEvent Result = base.get_OnContextPopup();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(Borland.Vcl.TContextPopupEvent Value)
        {
            base.set_OnContextPopup(Value);
        }

        public event Borland.Vcl.TContextPopupEvent OnContextPopup
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnContextPopup += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnContextPopup -= value; }
        }

        /// <summary>
        /// OnCreate's setter, add and remove all take the instance lock. A handler attached through
        /// them is seen by the base only from the moment the call completes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnCreate()
        {
            Borland.Vcl.TNotifyEvent Result = base.get_OnCreate();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnCreate(Borland.Vcl.TNotifyEvent Value)
        {
            base.set_OnCreate(Value);
        }

        public event Borland.Vcl.TNotifyEvent OnCreate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnCreate += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnCreate -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnCreate()
        {
            System.Boolean Result = base.stored_OnCreate();
            return Result;
        }

        /// <summary>
        /// OnDblClick has the same shape as OnClick.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnDblClick()
        {
            Borland.Vcl.TNotifyEvent Result = base.get_OnDblClick();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDblClick(Borland.Vcl.TNotifyEvent Value)
        {
            base.set_OnDblClick(Value);
        }

        public event Borland.Vcl.TNotifyEvent OnDblClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnDblClick += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnDblClick -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnDblClick()
        {
            System.Boolean Result = base.stored_OnDblClick();
            return Result;
        }

        /// <summary>
        /// OnDestroy, like OnCreate, has all four members. This class takes no action of its own
        /// when the form is destroyed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnDestroy()
        {
            Borland.Vcl.TNotifyEvent Result = base.get_OnDestroy();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDestroy(Borland.Vcl.TNotifyEvent Value)
        {
            base.set_OnDestroy(Value);
        }

        public event Borland.Vcl.TNotifyEvent OnDestroy
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnDestroy += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnDestroy -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnDestroy()
        {
            System.Boolean Result = base.stored_OnDestroy();
            return Result;
        }

        /// <summary>
        /// OnDeactivate mirrors OnActivate and forwards to the base in the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnDeactivate()
        {
            Borland.Vcl.TNotifyEvent Result = base.get_OnDeactivate();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDeactivate(Borland.Vcl.TNotifyEvent Value)
        {
            base.set_OnDeactivate(Value);
        }

        public event Borland.Vcl.TNotifyEvent OnDeactivate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnDeactivate += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnDeactivate -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnDeactivate()
        {
            System.Boolean Result = base.stored_OnDeactivate();
            return Result;
        }

        /// <summary>
        /// The docking events OnDockDrop, OnDockOver, OnEndDock, OnGetSiteInfo, OnStartDock and
        /// OnUnDock each have no stored_ method in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TDockDropEvent get_OnDockDrop()
        {
            Borland.Vcl.TDockDropEvent Result = base.get_OnDockDrop();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDockDrop(Borland.Vcl.TDockDropEvent Value)
        {
            base.set_OnDockDrop(Value);
        }

        public event Borland.Vcl.TDockDropEvent OnDockDrop
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnDockDrop += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnDockDrop -= value; }
        }

        /// <summary>
        /// OnDockOver has the same forwarding shape as OnDockDrop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TDockOverEvent get_OnDockOver()
        {
            Borland.Vcl.TDockOverEvent Result = base.get_OnDockOver();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDockOver(Borland.Vcl.TDockOverEvent Value)
        {
            base.set_OnDockOver(Value);
        }

        public event Borland.Vcl.TDockOverEvent OnDockOver
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnDockOver += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnDockOver -= value; }
        }

        /// <summary>
        /// OnDragDrop and OnDragOver, unlike the docking events, each have a stored_ query.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TDragDropEvent get_OnDragDrop()
        {
            Borland.Vcl.TDragDropEvent Result = base.get_OnDragDrop();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDragDrop(Borland.Vcl.TDragDropEvent Value)
        {
            base.set_OnDragDrop(Value);
        }

        public event Borland.Vcl.TDragDropEvent OnDragDrop
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnDragDrop += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnDragDrop -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnDragDrop()
        {
            System.Boolean Result = base.stored_OnDragDrop();
            return Result;
        }

        /// <summary>
        /// OnDragOver forwards TDragOverEvent in the same way as OnDragDrop.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TDragOverEvent get_OnDragOver()
        {
            Borland.Vcl.TDragOverEvent Result = base.get_OnDragOver();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDragOver(Borland.Vcl.TDragOverEvent Value)
        {
            base.set_OnDragOver(Value);
        }

        public event Borland.Vcl.TDragOverEvent OnDragOver
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnDragOver += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnDragOver -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnDragOver()
        {
            System.Boolean Result = base.stored_OnDragOver();
            return Result;
        }

        /// <summary>
        /// OnEndDock is typed as TEndDragEvent rather than a dock-specific delegate type. It is
        /// forwarded to base.OnEndDock all the same.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TEndDragEvent get_OnEndDock()
        {
            Borland.Vcl.TEndDragEvent Result = base.get_OnEndDock();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnEndDock(Borland.Vcl.TEndDragEvent Value)
        {
            base.set_OnEndDock(Value);
        }

        public event Borland.Vcl.TEndDragEvent OnEndDock
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnEndDock += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnEndDock -= value; }
        }

        /// <summary>
        /// OnGetSiteInfo is forwarded without a stored_ query.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TGetSiteInfoEvent get_OnGetSiteInfo()
        {
            Borland.Vcl.TGetSiteInfoEvent Result = base.get_OnGetSiteInfo();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnGetSiteInfo(Borland.Vcl.TGetSiteInfoEvent Value)
        {
            base.set_OnGetSiteInfo(Value);
        }

        public event Borland.Vcl.TGetSiteInfoEvent OnGetSiteInfo
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnGetSiteInfo += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnGetSiteInfo -= value; }
        }

        /// <summary>
        /// OnHide forwards TNotifyEvent and has a stored_ method, like OnShow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnHide()
        {
            Borland.Vcl.TNotifyEvent Result = base.get_OnHide();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnHide(Borland.Vcl.TNotifyEvent Value)
        {
            base.set_OnHide(Value);
        }

        public event Borland.Vcl.TNotifyEvent OnHide
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnHide += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnHide -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnHide()
        {
            System.Boolean Result = base.stored_OnHide();
            return Result;
        }

        /// <summary>
        /// OnHelp uses THelpEvent and has no stored_ query in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.THelpEvent get_OnHelp()
        {
            Borland.Vcl.THelpEvent Result = base.get_OnHelp();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnHelp(Borland.Vcl.THelpEvent Value)
        {
            base.set_OnHelp(Value);
        }

        public event Borland.Vcl.THelpEvent OnHelp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnHelp += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnHelp -= value; }
        }

        /// <summary>
        /// OnKeyDown and OnKeyUp share the TKeyEvent delegate type but reach separate base members.
        /// KeyPreview, above, is forwarded separately.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TKeyEvent get_OnKeyDown()
        {
            Borland.Vcl.TKeyEvent Result = base.get_OnKeyDown();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnKeyDown(Borland.Vcl.TKeyEvent Value)
        {
            base.set_OnKeyDown(Value);
        }

        public event Borland.Vcl.TKeyEvent OnKeyDown
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnKeyDown += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnKeyDown -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnKeyDown()
        {
            System.Boolean Result = base.stored_OnKeyDown();
            return Result;
        }

        /// <summary>
        /// OnKeyPress uses TKeyPressEvent, a different delegate type from OnKeyDown and OnKeyUp.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TKeyPressEvent get_OnKeyPress()
        {
            Borland.Vcl.TKeyPressEvent Result = base.get_OnKeyPress();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnKeyPress(Borland.Vcl.TKeyPressEvent Value)
        {
            base.set_OnKeyPress(Value);
        }

        public event Borland.Vcl.TKeyPressEvent OnKeyPress
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnKeyPress += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnKeyPress -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnKeyPress()
        {
            System.Boolean Result = base.stored_OnKeyPress();
            return Result;
        }

        /// <summary>
        /// OnKeyUp has the same TKeyEvent shape as OnKeyDown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TKeyEvent get_OnKeyUp()
        {
            Borland.Vcl.TKeyEvent Result = base.get_OnKeyUp();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnKeyUp(Borland.Vcl.TKeyEvent Value)
        {
            base.set_OnKeyUp(Value);
        }

        public event Borland.Vcl.TKeyEvent OnKeyUp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnKeyUp += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnKeyUp -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnKeyUp()
        {
            System.Boolean Result = base.stored_OnKeyUp();
            return Result;
        }

        /// <summary>
        /// OnMouseActivate is forwarded with a stored_ query.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TMouseActivateEvent get_OnMouseActivate()
        {
            Borland.Vcl.TMouseActivateEvent Result = base.get_OnMouseActivate();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseActivate(Borland.Vcl.TMouseActivateEvent Value)
        {
            base.set_OnMouseActivate(Value);
        }

        public event Borland.Vcl.TMouseActivateEvent OnMouseActivate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnMouseActivate += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnMouseActivate -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnMouseActivate()
        {
            System.Boolean Result = base.stored_OnMouseActivate();
            return Result;
        }

        /// <summary>
        /// OnMouseDown and OnMouseUp share TMouseEvent, and each has its own stored_ method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TMouseEvent get_OnMouseDown()
        {
            Borland.Vcl.TMouseEvent Result = base.get_OnMouseDown();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseDown(Borland.Vcl.TMouseEvent Value)
        {
            base.set_OnMouseDown(Value);
        }

        public event Borland.Vcl.TMouseEvent OnMouseDown
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnMouseDown += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnMouseDown -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnMouseDown()
        {
            System.Boolean Result = base.stored_OnMouseDown();
            return Result;
        }

        /// <summary>
        /// OnMouseEnter and OnMouseLeave use TNotifyEvent and, unlike OnMouseDown, have no stored_
        /// methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnMouseEnter()
        {
            Borland.Vcl.TNotifyEvent Result = base.get_OnMouseEnter();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseEnter(Borland.Vcl.TNotifyEvent Value)
        {
            base.set_OnMouseEnter(Value);
        }

        public event Borland.Vcl.TNotifyEvent OnMouseEnter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnMouseEnter += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnMouseEnter -= value; }
        }

        /// <summary>
        /// OnMouseLeave has the same shape as OnMouseEnter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnMouseLeave()
        {
            Borland.Vcl.TNotifyEvent Result = base.get_OnMouseLeave();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseLeave(Borland.Vcl.TNotifyEvent Value)
        {
            base.set_OnMouseLeave(Value);
        }

        public event Borland.Vcl.TNotifyEvent OnMouseLeave
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnMouseLeave += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnMouseLeave -= value; }
        }

        /// <summary>
        /// OnMouseMove uses TMouseMoveEvent and has a stored_ query.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TMouseMoveEvent get_OnMouseMove()
        {
            Borland.Vcl.TMouseMoveEvent Result = base.get_OnMouseMove();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseMove(Borland.Vcl.TMouseMoveEvent Value)
        {
            base.set_OnMouseMove(Value);
        }

        public event Borland.Vcl.TMouseMoveEvent OnMouseMove
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnMouseMove += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnMouseMove -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnMouseMove()
        {
            System.Boolean Result = base.stored_OnMouseMove();
            return Result;
        }

        /// <summary>
        /// OnMouseUp has the same TMouseEvent shape as OnMouseDown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TMouseEvent get_OnMouseUp()
        {
            Borland.Vcl.TMouseEvent Result = base.get_OnMouseUp();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseUp(Borland.Vcl.TMouseEvent Value)
        {
            base.set_OnMouseUp(Value);
        }

        public event Borland.Vcl.TMouseEvent OnMouseUp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnMouseUp += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnMouseUp -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnMouseUp()
        {
            System.Boolean Result = base.stored_OnMouseUp();
            return Result;
        }

        /// <summary>
        /// OnMouseWheel is forwarded without a stored_ query. The up and down wheel events below
        /// are separate members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TMouseWheelEvent get_OnMouseWheel()
        {
            Borland.Vcl.TMouseWheelEvent Result = base.get_OnMouseWheel();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseWheel(Borland.Vcl.TMouseWheelEvent Value)
        {
            base.set_OnMouseWheel(Value);
        }

        public event Borland.Vcl.TMouseWheelEvent OnMouseWheel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnMouseWheel += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnMouseWheel -= value; }
        }

        /// <summary>
        /// OnMouseWheelDown and OnMouseWheelUp share TMouseWheelUpDownEvent but reach separate base
        /// members, and neither has a stored_ method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TMouseWheelUpDownEvent get_OnMouseWheelDown()
        {
            Borland.Vcl.TMouseWheelUpDownEvent Result = base.get_OnMouseWheelDown();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseWheelDown(Borland.Vcl.TMouseWheelUpDownEvent Value)
        {
            base.set_OnMouseWheelDown(Value);
        }

        public event Borland.Vcl.TMouseWheelUpDownEvent OnMouseWheelDown
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnMouseWheelDown += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnMouseWheelDown -= value; }
        }

        /// <summary>
        /// OnMouseWheelUp has the same shape as OnMouseWheelDown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TMouseWheelUpDownEvent get_OnMouseWheelUp()
        {
            Borland.Vcl.TMouseWheelUpDownEvent Result = base.get_OnMouseWheelUp();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseWheelUp(Borland.Vcl.TMouseWheelUpDownEvent Value)
        {
            base.set_OnMouseWheelUp(Value);
        }

        public event Borland.Vcl.TMouseWheelUpDownEvent OnMouseWheelUp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnMouseWheelUp += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnMouseWheelUp -= value; }
        }

        /// <summary>
        /// OnPaint forwards TNotifyEvent and has a stored_ query. No drawing is done in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnPaint()
        {
            Borland.Vcl.TNotifyEvent Result = base.get_OnPaint();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnPaint(Borland.Vcl.TNotifyEvent Value)
        {
            base.set_OnPaint(Value);
        }

        public event Borland.Vcl.TNotifyEvent OnPaint
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnPaint += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnPaint -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnPaint()
        {
            System.Boolean Result = base.stored_OnPaint();
            return Result;
        }

        /// <summary>
        /// OnResize has a stored_ method, unlike OnConstrainedResize.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnResize()
        {
            Borland.Vcl.TNotifyEvent Result = base.get_OnResize();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnResize(Borland.Vcl.TNotifyEvent Value)
        {
            base.set_OnResize(Value);
        }

        public event Borland.Vcl.TNotifyEvent OnResize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnResize += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnResize -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnResize()
        {
            System.Boolean Result = base.stored_OnResize();
            return Result;
        }

        /// <summary>
        /// OnShortCut uses TShortCutEvent and has no stored_ query.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TShortCutEvent get_OnShortCut()
        {
            Borland.Vcl.TShortCutEvent Result = base.get_OnShortCut();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnShortCut(Borland.Vcl.TShortCutEvent Value)
        {
            base.set_OnShortCut(Value);
        }

        public event Borland.Vcl.TShortCutEvent OnShortCut
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnShortCut += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnShortCut -= value; }
        }

        /// <summary>
        /// OnShow mirrors OnHide.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnShow()
        {
            Borland.Vcl.TNotifyEvent Result = base.get_OnShow();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnShow(Borland.Vcl.TNotifyEvent Value)
        {
            base.set_OnShow(Value);
        }

        public event Borland.Vcl.TNotifyEvent OnShow
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnShow += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnShow -= value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public System.Boolean stored_OnShow()
        {
            System.Boolean Result = base.stored_OnShow();
            return Result;
        }

        /// <summary>
        /// OnStartDock is forwarded without a stored_ query.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TStartDockEvent get_OnStartDock()
        {
            Borland.Vcl.TStartDockEvent Result = base.get_OnStartDock();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnStartDock(Borland.Vcl.TStartDockEvent Value)
        {
            base.set_OnStartDock(Value);
        }

        public event Borland.Vcl.TStartDockEvent OnStartDock
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnStartDock += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnStartDock -= value; }
        }

        /// <summary>
        /// OnUnDock is the last event re-exposed here, and it also has no stored_ method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TUnDockEvent get_OnUnDock()
        {
            Borland.Vcl.TUnDockEvent Result = base.get_OnUnDock();
            return Result;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnUnDock(Borland.Vcl.TUnDockEvent Value)
        {
            base.set_OnUnDock(Value);
        }

        public event Borland.Vcl.TUnDockEvent OnUnDock
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { base.OnUnDock += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { base.OnUnDock -= value; }
        }

        // static constructor
        static TForm()
        {
            // Forces the class constructor of the Forms unit type to run before TForm's own static
            // setup is complete. RunClassConstructor runs a class constructor at most once, so a
            // call here after that constructor has already run has no further effect.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
        }

        /// <summary>
        /// FormFactory.CreateInstance calls this one-argument constructor. AOwner is passed to the
        /// base unchecked, so how a null owner is handled depends on the base constructor.
        /// </summary>
        public TForm(System.ComponentModel.Component AOwner) :
            base(AOwner)
        {
        }

        /// <summary>
        /// TIdentifierAttribute records CreateNew as this overload's identifier.
        /// DefaultParameterValue stores 0 and (CreateOptions)0 in metadata as the defaults for
        /// Dummy and Options. Both values are forwarded to the base constructor unchanged, and
        /// FormFactory.CreateFormWithOptions is the caller shown here.
        /// </summary>
        [Borland.Delphi.TIdentifierAttribute("CreateNew")]
        public TForm(System.ComponentModel.Component AOwner,
            [System.Runtime.InteropServices.DefaultParameterValue(0)]
            System.Int32 Dummy, [System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DefaultParameterValue((TCustomForm.CreateOptions)0)]
            TCustomForm.CreateOptions Options) :
            base(AOwner, Dummy, Options)
        {
        }

        /// <summary>
        /// FormFactory is the class factory for TForm, hidden from COM and marked as not
        /// CLS-compliant. It derives from TCustomForm.FormClassFactory and overrides both creation
        /// methods so that each returns a new TForm typed as Object.
        /// </summary>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        [System.CLSCompliantAttribute(false)]
        public class FormFactory : TCustomForm.FormClassFactory
        {
            /// <summary>
            /// Declared with new, it hides the inherited static Instance. Code that reads Instance
            /// through the base factory type therefore gets the base field, not this one. The
            /// static constructor below fills it exactly once.
            /// </summary>
            public static new FormFactory Instance; // the TForm metaclass instance

            /// <summary>
            /// Sets two inherited fields: FInstanceTypeHandle receives TForm's runtime type handle,
            /// and FClassParent receives the base factory's Factory object. The static constructor
            /// calls this once to build Instance.
            /// </summary>
            public FormFactory()
            {
                FInstanceTypeHandle = typeof(TForm).TypeHandle;
                FClassParent = TCustomForm.FormClassFactory.Factory;
            }

            // static constructor
            static FormFactory()
            {
                // Instance is assigned before TForm's class constructor is forced. If TForm's
                // static setup, and through it the Forms unit's, runs at this point, it can
                // already see a non-null FormFactory.Instance.
                Instance = new Borland.Vcl.TForm.FormFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TForm).TypeHandle);
            }

            /// <summary>
            /// Builds the TForm with the one-argument constructor and returns it as Object. AOwner
            /// goes through unchecked.
            /// </summary>
            public override System.Object CreateInstance(System.ComponentModel.Component AOwner)
            {
                System.Object Result = new Borland.Vcl.TForm(AOwner);
                return Result;
            }

            /// <summary>
            /// Forwards all three arguments to the CreateNew overload. Example: Dummy 0 and Options
            /// (CreateOptions)0 match that overload's declared defaults exactly.
            /// </summary>
            public override System.Object CreateFormWithOptions(System.ComponentModel.Component AOwner,
                [System.Runtime.InteropServices.DefaultParameterValue(0)]
                System.Int32 Dummy,
                [System.Runtime.InteropServices.In]
                [System.Runtime.InteropServices.DefaultParameterValue((TCustomForm.CreateOptions)0)]
                TCustomForm.CreateOptions Options)
            {
                System.Object Result = new Borland.Vcl.TForm(AOwner, Dummy, Options);
                return Result;
            }
        }
    }

    // The WM_MDITILE flags by TTileMode: tbHorizontal, tbVertical.
    internal static class MdiLayout
    {
        /// <summary>
        /// TForm.Tile indexes this array with the integer value of FTileMode. With two entries,
        /// only 0 and 1 are valid indexes, and the element read becomes the WM_MDITILE wParam
        /// unchanged.
        /// </summary>
        internal static readonly int[] TileParams = { 1, 0 }; // MDITILE_HORIZONTAL, MDITILE_VERTICAL
    }
}
