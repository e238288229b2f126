/*
 * Implements a push button: it creates a native window of the BUTTON class, clicks itself on
 * Enter, Escape or an accelerator key, and when clicked copies its ModalResult onto the parent
 * form before running the inherited click. Default-button state runs from the Default property
 * through SetDefault to a form-level focus notification, then into FocusChanged, which sets
 * FActive and calls SetButtonStyle to update the window's style. CreateParams and CreateWnd set up
 * the same state when the window is first made. With visual themes on, the color and erase
 * handlers paint the parent's background instead of the default fill. Most remaining members
 * re-expose inherited properties and events with designer attributes, and a nested factory builds
 * instances for an owner.
 */
using Borland.Delphi;
using Borland.Vcl.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Borland.Vcl
{
    [TUnitName("Borland.Vcl.StdCtrls")]
    public partial class TButton : Borland.Vcl.TButtonControl
    {
        /// <summary>
        /// True while this button is the one that reacts to Enter. It is set only by FocusChanged
        /// and CreateWnd, and it is what CMDialogKey tests, not FDefault directly.
        /// </summary>
        internal bool FActive;
        /// <summary>
        /// Backing field for Cancel; when true, CMDialogKey makes Escape click this button.
        /// </summary>
        internal bool FCancel;
        /// <summary>
        /// Backing field for Default. It picks the initial window style in CreateParams, seeds
        /// FActive in CreateWnd, and is the fallback for FActive when focus moves to a control that
        /// is not a TButton.
        /// </summary>
        internal bool FDefault;
        /// <summary>
        /// Value copied to the parent form's ModalResult on every Click, even when it is the zero
        /// default.
        /// </summary>
        internal TModalResult FModalResult;

        /// <summary>
        /// Stores the new Default value and, once a window exists, re-issues the parent form's
        /// focus-change notification for its current active control, so FActive and the drawn style
        /// can be worked out again from FDefault. Without a window handle only the field changes;
        /// CreateParams and CreateWnd pick it up when the window is created.
        /// </summary>
        internal void SetDefault(System.Boolean Value)
        {
            this.FDefault = Value;
            // Skipped before handle creation, because there is no window whose style could change
            // yet.
            if (this.HandleAllocated())
            {
                TCustomForm parentForm = Borland.Vcl.Units.Forms.GetParentForm(this, true);
                // A button not placed on any form gets no refresh; the stored field still takes
                // effect later.
                if (parentForm != null)
                    ((IWinControl)parentForm).FocusChanged(parentForm.ActiveControl);
            }
        }

        /// <summary>
        /// Handles dialog navigation keys sent to the control. It claims the key by clicking and
        /// returning 1, or passes it on to the inherited handler.
        /// </summary>
        [MessageMethod(Borland.Vcl.Units.Messages.CM_DIALOGKEY)]
        public virtual void CMDialogKey(ref TWMKey Message)
        {
            // Enter (13) fires only when FActive is set, and Escape (27) only when FCancel is set.
            // No shift-state modifier may be held, and the control must be able to take focus, so
            // a hidden or disabled button never claims the key. For example, Ctrl+Enter leaves the
            // shift state nonzero, and the key goes to the base handler.
            if ((Message.CharCode == 13 && this.FActive || Message.CharCode == 27 && this.FCancel)
                && Borland.Vcl.Units.Forms.KeyDataToShiftState(Message.KeyData) == 0 && this.CanFocus())
            {
                this.Click();
                // Nonzero Result marks the key as consumed, so it is not processed further.
                Message.Result = 1;
            }
            else
                base.CMDialogKey(ref Message);
        }

        /// <summary>
        /// Clicks the button when the typed character matches the accelerator marked in its Caption
        /// and the button can take focus; otherwise the message goes to the inherited handler.
        /// </summary>
        [MessageMethod(Borland.Vcl.Units.Messages.CM_DIALOGCHAR)]
        public virtual void CMDialogChar(ref TWMKey Message)
        {
            if (Borland.Vcl.Units.Forms.IsAccel(Message.CharCode, this.Caption) && this.CanFocus())
            {
                this.Click();
                Message.Result = 1;
            }
            else
                base.CMDialogChar(ref Message);
        }

        /// <summary>
        /// Reacts to a command notification reflected from the native button. Only notify code 0
        /// (the click notification) triggers Click; other notify codes are ignored and are not
        /// passed to a base handler.
        /// </summary>
        [MessageMethod(Borland.Vcl.Units.Messages.CN_COMMAND)]
        public virtual void CNCommand(ref TWMCommand Message)
        {
            if (Message.NotifyCode == 0)
                this.Click();
        }

        /// <summary>
        /// Supplies the brush for painting the native button. With themes enabled, it draws the
        /// parent's background into the button's device context so the themed button blends with
        /// its container.
        /// </summary>
        [MessageMethod(Borland.Vcl.Units.Messages.CN_CTLCOLORBTN)]
        public virtual void CNCtlColorBtn(ref TWMCtlColor Message)
        {
            TThemeServices themeServices = Borland.Vcl.Units.Themes.ThemeServices();
            if (themeServices.ThemesEnabled)
            {
                // A double-buffered parent is asked to erase into the child DC itself; otherwise
                // the theme service draws the parent background. This needs Parent to be non-null,
                // which holds while the window exists.
                if (this.Parent.DoubleBuffered)
                    Borland.Vcl.Units.Controls.PerformEraseBackground(this, Message.ChildDC);
                else
                    themeServices.DrawParentBackground(this.Handle, Message.ChildDC, IntPtr.Zero, false);
                // Returning the stock null brush keeps the system from filling the area again over
                // the parent background just drawn.
                Message.Result = (System.Int32)Borland.Vcl.Units.Windows.GetStockObject(Borland.Vcl.Units.Windows.NULL_BRUSH);
            }
            else
            {
                // DefaultHandler takes its message as an object by reference, so the message is
                // passed as object and cast back afterward. If the handler leaves something other
                // than a TWMCtlColor in the variable, Message becomes null.
                System.Object boxedMessage = Message;
                this.DefaultHandler(ref boxedMessage);
                Message = boxedMessage as TWMCtlColor;
            }
        }

        /// <summary>
        /// With themes enabled, reports the background as already erased (Result 1) without
        /// painting, leaving background drawing to CNCtlColorBtn. Without themes, the default erase
        /// runs through the same object round trip as CNCtlColorBtn.
        /// </summary>
        [MessageMethod(Borland.Vcl.Units.Messages.WM_ERASEBKGND)]
        public virtual void WMEraseBkgnd(ref TWMEraseBkgnd Message)
        {
            if (Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled)
                Message.Result = 1;
            else
            {
                System.Object boxedMessage = Message;
                this.DefaultHandler(ref boxedMessage);
                Message = boxedMessage as TWMEraseBkgnd;
            }
        }

        /// <summary>
        /// Works out whether this button reacts to Enter for the newly focused control, then
        /// updates the window style and lets the base class continue.
        /// </summary>
        protected internal override void FocusChanged(Borland.Vcl.TWinControl NewFocusControl)
        {
            // When focus goes to any button, only that button becomes active. For example, with a
            // Default OK button and a Cancel button, focusing Cancel gives OK false and Cancel
            // true. Focusing an edit box instead falls back to FDefault, so OK is true again.
            if (NewFocusControl is Borland.Vcl.TButton)
                this.FActive = Object.Equals(NewFocusControl, this);
            else
                this.FActive = this.FDefault;
            // Applies the result before the base call, so the native style already matches FActive
            // when later handlers run.
            this.SetButtonStyle(this.FActive);
            base.FocusChanged(NewFocusControl);
        }

        /// <summary>
        /// Builds the creation parameters for a native BUTTON subclass and adds the style bit for
        /// default or plain push button.
        /// </summary>
        protected internal override void CreateParams(ref Borland.Vcl.TCreateParams Params)
        {
            base.CreateParams(ref Params);
            this.CreateSubClass(ref Params, "BUTTON");
            // The flag is ORed in, so it adds bits and clears none. Default true uses entry 1 and
            // ORs 1 into the style; false uses entry 0 and adds nothing.
            Params.Style |= ButtonStyleTable.ButtonStyles[this.FDefault ? 1 : 0];
        }

        /// <summary>
        /// After the window exists, FActive starts equal to FDefault, because no focus change has
        /// been seen for the new window yet.
        /// </summary>
        protected internal override void CreateWnd()
        {
            base.CreateWnd();
            this.FActive = this.FDefault;
        }

        /// <summary>
        /// Changes the live window between plain (0) and default (1) push-button style. It does
        /// nothing before the window handle exists.
        /// </summary>
        protected internal virtual void SetButtonStyle(System.Boolean ADefault)
        {
            if (this.HandleAllocated())
            {
                System.UInt16 style;
                if (ADefault)
                    style = 1;
                else
                    style = 0;
                // Index -16 reads the window style, and masking with 15 keeps its low four bits,
                // the button-type field. The message is sent only when those bits differ from the
                // wanted style, which avoids a redundant restyle and redraw. For example, low bits
                // 0 with ADefault true sends BM_SETSTYLE with 1, and the final argument 1 asks for
                // a redraw.
                if ((Borland.Vcl.Units.Windows.GetWindowLong(this.Handle, -16) & 15) != style)
                    Borland.Vcl.Units.StdCtrls.SendMessage(this.Handle, Borland.Vcl.Units.Messages.BM_SETSTYLE, style, 1);
            }
        }

        public TButton(System.ComponentModel.Component AOwner)
            :
            base(AOwner)
        {
            // Assigns, rather than adds to, the control style flags, so any flags the base
            // constructor set are replaced by exactly these two.
            this.ControlStyle = TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
            // Default size is 75 by 25. TabStop is on so the button is reachable with Tab.
            this.Width = 75;
            this.Height = 25;
            this.TabStop = true;
        }

        /// <summary>
        /// Copies ModalResult to the parent form before the inherited click runs. Click handlers
        /// therefore see the form's result already set and can overwrite it.
        /// </summary>
        public override void Click()
        {
            TCustomForm parentForm = Borland.Vcl.Units.Forms.GetParentForm(this, true);
            // With no parent form only the inherited click runs, and ModalResult has no effect.
            if (parentForm != null)
                parentForm.ModalResult = this.ModalResult;
            base.Click();
        }

        /// <summary>
        /// Always returns false, so this button never uses right-to-left alignment, whatever its
        /// BiDiMode.
        /// </summary>
        public override System.Boolean UseRightToLeftAlignment()
        {
            System.Boolean result = false;
            return result;
        }

        /// <summary>
        /// Redeclared only to carry designer attributes; reads and writes forward unchanged to the
        /// inherited Action.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public new TBasicAction Action
        {
            get
            {
                TBasicAction result = base.Action;
                return result;
            }
            set
            {
                base.Action = value;
            }
        }

        /// <summary>
        /// Redeclared to add designer visibility and a default value; it just forwards to the
        /// inherited Align.
        /// </summary>
        [System.ComponentModel.DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
        public new TAlign Align
        {
            get
            {
                TAlign result = base.Align;
                return result;
            }
            set
            {
                base.Align = value;
            }
        }

        /// <summary>
        /// The get_, set_ and stored_ groups below re-expose inherited accessors one to one. The
        /// stored_ form forwards to the base stored_ logic, which decides whether the value is
        /// streamed.
        /// </summary>
        public new TAnchors get_Anchors()
        {
            TAnchors result = base.Anchors;
            return result;
        }

        public new void set_Anchors(TAnchors Value)
        {
            base.Anchors = Value;
        }

        public new System.Boolean stored_Anchors()
        {
            System.Boolean result = base.stored_Anchors();
            return result;
        }

        public new TBiDiMode get_BiDiMode()
        {
            TBiDiMode result = base.BiDiMode;
            return result;
        }

        public new void set_BiDiMode(TBiDiMode Value)
        {
            base.BiDiMode = Value;
        }

        public new System.Boolean stored_BiDiMode()
        {
            System.Boolean result = base.stored_BiDiMode();
            return result;
        }

        /// <summary>
        /// A plain flag with no window update; CMDialogKey reads it each time Escape arrives, so
        /// changing it takes effect at the next keystroke.
        /// </summary>
        [System.ComponentModel.DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
        public System.Boolean Cancel
        {
            get
            {
                System.Boolean result = this.FCancel;
                return result;
            }
            set
            {
                this.FCancel = value;
            }
        }

        /// <summary>
        /// The return value carries the TCaption attribute like the base Caption. CMDialogChar
        /// matches accelerators against this text.
        /// </summary>
        [return: TCaption]
        public new System.String get_Caption()
        {
            System.String result = base.Caption;
            return result;
        }

        public new void set_Caption([In] [TCaption] System.String Value)
        {
            base.Caption = Value;
        }

        public new System.Boolean stored_Caption()
        {
            System.Boolean result = base.stored_Caption();
            return result;
        }

        /// <summary>
        /// Forwards to the inherited size constraints; the setter parameter is marked In.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public new TSizeConstraints Constraints
        {
            get
            {
                TSizeConstraints result = base.Constraints;
                return result;
            }

            [param: In]
            set
            {
                base.Constraints = value;
            }
        }

        /// <summary>
        /// Unlike Cancel, the setter goes through SetDefault, so a button that already has a window
        /// is restyled immediately.
        /// </summary>
        [System.ComponentModel.DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
        public System.Boolean Default
        {
            get
            {
                System.Boolean result = this.FDefault;
                return result;
            }
            set
            {
                this.SetDefault(value);
            }
        }

        /// <summary>
        /// Forwarding redeclaration that only adds designer attributes to the inherited drag
        /// cursor.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)(-12))]
        public new TCursor DragCursor
        {
            get
            {
                TCursor result = base.DragCursor;
                return result;
            }
            set
            {
                base.DragCursor = value;
            }
        }

        /// <summary>
        /// Forwarding redeclarations of the drag settings and parent-inheritance flags follow, each
        /// adding only Browsable and DefaultValue attributes.
        /// </summary>
        [System.ComponentModel.DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
        public new TDragKind DragKind
        {
            get
            {
                TDragKind result = base.DragKind;
                return result;
            }
            set
            {
                base.DragKind = value;
            }
        }

        [System.ComponentModel.DefaultValue((short)0)]
        [System.ComponentModel.Browsable(true)]
        public new TDragMode DragMode
        {
            get
            {
                TDragMode result = base.DragMode;
                return result;
            }
            set
            {
                base.DragMode = value;
            }
        }

        public new System.Boolean get_Enabled()
        {
            System.Boolean result = base.Enabled;
            return result;
        }

        public new void set_Enabled(System.Boolean Value)
        {
            base.Enabled = Value;
        }

        public new System.Boolean stored_Enabled()
        {
            System.Boolean result = base.stored_Enabled();
            return result;
        }

        public new TFont get_Font()
        {
            TFont result = base.Font;
            return result;
        }

        public new void set_Font(TFont Value)
        {
            base.Font = Value;
        }

        public new System.Boolean stored_Font()
        {
            System.Boolean result = base.stored_Font();
            return result;
        }

        /// <summary>
        /// A plain stored value; it has no effect until Click copies it to the parent form.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(0)]
        public TModalResult ModalResult
        {
            get
            {
                TModalResult result = this.FModalResult;
                return result;
            }
            set
            {
                this.FModalResult = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(System.Int16), "-1")]
        public new System.Boolean ParentBiDiMode
        {
            get
            {
                System.Boolean result = base.ParentBiDiMode;
                return result;
            }
            set
            {
                base.ParentBiDiMode = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(System.Int16), "-1")]
        public new System.Boolean ParentFont
        {
            get
            {
                System.Boolean result = base.ParentFont;
                return result;
            }
            set
            {
                base.ParentFont = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(System.Int16), "-1")]
        public new System.Boolean ParentShowHint
        {
            get
            {
                System.Boolean result = base.ParentShowHint;
                return result;
            }
            set
            {
                base.ParentShowHint = value;
            }
        }

        /// <summary>
        /// Forwards to the inherited popup menu with designer visibility.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public new TPopupMenu PopupMenu
        {
            get
            {
                TPopupMenu result = base.PopupMenu;
                return result;
            }
            set
            {
                base.PopupMenu = value;
            }
        }

        public new System.Boolean get_ShowHint()
        {
            System.Boolean result = base.ShowHint;
            return result;
        }

        public new void set_ShowHint(System.Boolean Value)
        {
            base.ShowHint = Value;
        }

        public new System.Boolean stored_ShowHint()
        {
            System.Boolean result = base.stored_ShowHint();
            return result;
        }

        /// <summary>
        /// TabOrder and TabStop forward to the base; the constructor turns TabStop on by default.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(System.Int16), "-1")]
        public new TTabOrder TabOrder
        {
            get
            {
                TTabOrder result = base.TabOrder;
                return result;
            }
            set
            {
                base.TabOrder = value;
            }
        }

        [System.ComponentModel.DefaultValue(typeof(System.Int16), "-1")]
        [System.ComponentModel.Browsable(true)]
        public new System.Boolean TabStop
        {
            get
            {
                System.Boolean result = base.TabStop;
                return result;
            }
            set
            {
                base.TabStop = value;
            }
        }

        public new System.Boolean get_Visible()
        {
            System.Boolean result = base.Visible;
            return result;
        }

        public new void set_Visible(System.Boolean Value)
        {
            base.Visible = Value;
        }

        public new System.Boolean stored_Visible()
        {
            System.Boolean result = base.stored_Visible();
            return result;
        }

        /// <summary>
        /// Forwards to the inherited word-wrap setting; the setter parameter is marked In.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)0)]
        public new System.Boolean WordWrap
        {
            get
            {
                System.Boolean result = base.WordWrap;
                return result;
            }

            [param: In]
            set
            {
                base.WordWrap = value;
            }
        }

        /// <summary>
        /// The accessor methods and events from here on are marked Synchronized, so each call on an
        /// instance locks that instance while it reads, assigns or changes the inherited handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TNotifyEvent get_OnClick()
        {
            TNotifyEvent result = base.get_OnClick();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnClick(TNotifyEvent Value)
        {
            base.set_OnClick(Value);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new System.Boolean stored_OnClick()
        {
            System.Boolean result = base.stored_OnClick();
            return result;
        }

        /// <summary>
        /// Adding or removing a handler changes the inherited OnClick event directly, so handlers
        /// added here run when Click calls base.Click.
        /// </summary>
        public new event TNotifyEvent OnClick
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

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TContextPopupEvent get_OnContextPopup()
        {
            TContextPopupEvent result = base.get_OnContextPopup();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.set_OnContextPopup(Value);
        }

        /// <summary>
        /// The same forwarding pattern repeats for each event below: a get_ and set_ pair plus an
        /// event whose add and remove apply to the base event.
        /// </summary>
        public new event TContextPopupEvent OnContextPopup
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
        public new TDragDropEvent get_OnDragDrop()
        {
            TDragDropEvent result = base.get_OnDragDrop();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragDrop(TDragDropEvent Value)
        {
            base.set_OnDragDrop(Value);
        }

        public new event TDragDropEvent OnDragDrop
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
        public new TDragOverEvent get_OnDragOver()
        {
            TDragOverEvent result = base.get_OnDragOver();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnDragOver(TDragOverEvent Value)
        {
            base.set_OnDragOver(Value);
        }

        public new event TDragOverEvent OnDragOver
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
        public new TEndDragEvent get_OnEndDock()
        {
            TEndDragEvent result = base.get_OnEndDock();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDock(TEndDragEvent Value)
        {
            base.set_OnEndDock(Value);
        }

        /// <summary>
        /// OnEndDock uses the TEndDragEvent handler type, the same as OnEndDrag.
        /// </summary>
        public new event TEndDragEvent OnEndDock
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
        public new TEndDragEvent get_OnEndDrag()
        {
            TEndDragEvent result = base.get_OnEndDrag();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEndDrag(TEndDragEvent Value)
        {
            base.set_OnEndDrag(Value);
        }

        public new event TEndDragEvent OnEndDrag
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
        public new TNotifyEvent get_OnEnter()
        {
            TNotifyEvent result = base.get_OnEnter();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnEnter(TNotifyEvent Value)
        {
            base.set_OnEnter(Value);
        }

        public new event TNotifyEvent OnEnter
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
        public new TNotifyEvent get_OnExit()
        {
            TNotifyEvent result = base.get_OnExit();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnExit(TNotifyEvent Value)
        {
            base.set_OnExit(Value);
        }

        public new event TNotifyEvent OnExit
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

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TKeyEvent get_OnKeyDown()
        {
            TKeyEvent result = base.get_OnKeyDown();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyDown(TKeyEvent Value)
        {
            base.set_OnKeyDown(Value);
        }

        public new event TKeyEvent OnKeyDown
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
        public new TKeyPressEvent get_OnKeyPress()
        {
            TKeyPressEvent result = base.get_OnKeyPress();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyPress(TKeyPressEvent Value)
        {
            base.set_OnKeyPress(Value);
        }

        public new event TKeyPressEvent OnKeyPress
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
        public new TKeyEvent get_OnKeyUp()
        {
            TKeyEvent result = base.get_OnKeyUp();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnKeyUp(TKeyEvent Value)
        {
            base.set_OnKeyUp(Value);
        }

        public new event TKeyEvent OnKeyUp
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
        /// Mouse event forwarding follows; each event is tied to its inherited counterpart with no
        /// extra logic.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseActivateEvent get_OnMouseActivate()
        {
            TMouseActivateEvent result = base.get_OnMouseActivate();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseActivate(TMouseActivateEvent Value)
        {
            base.set_OnMouseActivate(Value);
        }

        public new event TMouseActivateEvent OnMouseActivate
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

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TMouseEvent get_OnMouseDown()
        {
            TMouseEvent result = base.get_OnMouseDown();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseDown(TMouseEvent Value)
        {
            base.set_OnMouseDown(Value);
        }

        public new event TMouseEvent OnMouseDown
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
        public new TNotifyEvent get_OnMouseEnter()
        {
            TNotifyEvent result = base.get_OnMouseEnter();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseEnter(TNotifyEvent Value)
        {
            base.set_OnMouseEnter(Value);
        }

        public new event TNotifyEvent OnMouseEnter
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
        public new TNotifyEvent get_OnMouseLeave()
        {
            TNotifyEvent result = base.get_OnMouseLeave();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseLeave(TNotifyEvent Value)
        {
            base.set_OnMouseLeave(Value);
        }

        public new event TNotifyEvent OnMouseLeave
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
        public new TMouseMoveEvent get_OnMouseMove()
        {
            TMouseMoveEvent result = base.get_OnMouseMove();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.set_OnMouseMove(Value);
        }

        public new event TMouseMoveEvent OnMouseMove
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
        public new TMouseEvent get_OnMouseUp()
        {
            TMouseEvent result = base.get_OnMouseUp();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnMouseUp(TMouseEvent Value)
        {
            base.set_OnMouseUp(Value);
        }

        public new event TMouseEvent OnMouseUp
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
        /// The dock and drag start events close the list of forwarded events.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDockEvent get_OnStartDock()
        {
            TStartDockEvent result = base.get_OnStartDock();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDock(TStartDockEvent Value)
        {
            base.set_OnStartDock(Value);
        }

        public new event TStartDockEvent OnStartDock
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

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new TStartDragEvent get_OnStartDrag()
        {
            TStartDragEvent result = base.get_OnStartDrag();
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public new void set_OnStartDrag(TStartDragEvent Value)
        {
            base.set_OnStartDrag(Value);
        }

        public new event TStartDragEvent OnStartDrag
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
        /// Forces the StdCtrls unit class to run its static initialization before TButton is first
        /// used, so anything it sets up exists beforehand.
        /// </summary>
        static TButton()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
        }

        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class TButtonFactory : TButtonControl.ButtonControlClassFactory
        {
            /// <summary>
            /// Single shared factory, created in the static constructor below; it hides the base
            /// factory's Instance field.
            /// </summary>
            public static new TButtonFactory Instance;

            /// <summary>
            /// Records TButton as the type this factory makes and links to the base button-control
            /// factory as its parent in the factory chain.
            /// </summary>
            public TButtonFactory()
            {
                this.FInstanceTypeHandle = typeof(Borland.Vcl.TButton).TypeHandle;
                this.FClassParent = TButtonControl.ButtonControlClassFactory.Instance;
            }

            /// <summary>
            /// Creates the shared Instance first, then forces TButton's own static constructor, so
            /// using the factory also runs the StdCtrls initialization.
            /// </summary>
            static TButtonFactory()
            {
                TButtonFactory.Instance = new TButtonFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.TButton).TypeHandle);
            }

            /// <summary>
            /// Builds a new TButton for the given owner through the public constructor, so it gets
            /// the default size, TabStop and control style.
            /// </summary>
            public override System.Object CreateInstance(System.ComponentModel.Component AOwner)
            {
                System.Object result = new Borland.Vcl.TButton(AOwner);
                return result;
            }
        }
    }

    // The button styles TButton.CreateParams picks by Default: BS_PUSHBUTTON, BS_DEFPUSHBUTTON.
    internal static class ButtonStyleTable
    {
        /// <summary>
        /// Values are ORed into the creation style, so entry 0 adds no bits and entry 1 sets the
        /// default-button bit that SetButtonStyle later compares under mask 15.
        /// </summary>
        internal static readonly uint[] ButtonStyles = { 0, 1 };
    }
}
