/*
 * Wraps a Win32 "EDIT" window as a VCL control whose settings live in fields and reach the window
 * in one of two ways. Setters either send an EM_ message to a live window or call RecreateWnd, so
 * that CreateParams rebuilds the style bits from the fields through EditStyleTables. State kept by
 * the window itself, the modified flag and the selection, is copied into fields by DestroyWnd and
 * written back by CreateWnd, so recreating the window keeps it. With AutoSize and a single border,
 * the height is fixed and recomputed from font metrics. Change notifications come from EN_CHANGE
 * through CNCommand, or from CMTextChanged when there is no window or the edit is multiline, and
 * are suppressed while the window is being created.
 */
namespace Borland.Vcl
{
    using Borland.Delphi;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using Borland.Vcl.Units;
    using System.Runtime.CompilerServices;
    using System;

    [TUnitName("Borland.Vcl.StdCtrls")]
    public partial class TCustomEdit : TWinControl
    {
        internal bool FAutoSelect;
        internal TBorderStyle FBorderStyle;
        internal TEditCharCase FCharCase;
        /// <summary>
        /// Set only while base.CreateWnd runs, so CNCommand ignores EN_CHANGE raised during window
        /// creation.
        /// </summary>
        internal bool FCreating;
        internal bool FHideSelection;
        internal int FMaxLength;
        /// <summary>
        /// Holds the modified flag only while no window exists; with a window, GetModified and
        /// SetModified use EM_GETMODIFY and EM_SETMODIFY instead, and DestroyWnd copies the
        /// window's flag back here.
        /// </summary>
        internal bool FModified;
        internal bool FOEMConvert;
        /// <summary>
        /// Selection length saved by DestroyWnd and reapplied by CreateWnd; -1, set by the
        /// constructor, means nothing has been saved yet.
        /// </summary>
        internal int FOldSelLength;
        /// <summary>
        /// Selection start saved by DestroyWnd; -1 means none, so the first CreateWnd leaves the
        /// selection alone.
        /// </summary>
        internal int FOldSelStart;
        internal char FPasswordChar;
        internal bool FReadOnly;
        /// <summary>
        /// A single handler, not a multicast list: adding through OnChange replaces any previous
        /// handler.
        /// </summary>
        internal TNotifyEvent FOnChange;

        /// <summary>
        /// Sets Height to the control font's text height plus a border allowance. The screen DC is
        /// borrowed only to read two sets of metrics, the default font's and this.Font's, and the
        /// old font is selected back before the DC is released.
        /// </summary>
        internal void AdjustHeight()
        {
            uint dc;
            int extra;
            uint save;
            tagTEXTMETRIC metrics;
            tagTEXTMETRIC tm;

            dc = Windows.GetDC(0);
            Windows.GetTextMetrics(dc, out metrics);
            save = Windows.SelectObject(dc, this.Font.Handle);
            Windows.GetTextMetrics(dc, out tm);
            Windows.SelectObject(dc, save);
            Windows.ReleaseDC(0, dc);
            // New-style controls scale the allowance by Ctl3D: 8 or 6 times system metric 6. For
            // example, with that metric at 1, Ctl3D on and a 13-pixel font, Height becomes 13 + 8
            // = 21.
            if (Units.Controls.NewStyleControls)
            {
                extra = (this.Ctl3D ? 8 : 6) * Windows.GetSystemMetrics(6);
            }
            else
            {
                // Old-style controls take the smaller of the two font heights, quarter it and add
                // four times system metric 6; for heights 16 and 13 with the metric at 1 this
                // gives 13 / 4 + 4 = 7, so Height is 20.
                extra = metrics.tmHeight;
                if (extra > tm.tmHeight)
                    extra = tm.tmHeight;
                extra = extra / 4 + (Windows.GetSystemMetrics(6) << 2);
            }
            this.Height = tm.tmHeight + extra;
        }

        /// <summary>
        /// The live window's flag wins over the cached field whenever a handle exists; FModified is
        /// only the fallback.
        /// </summary>
        internal bool GetModified() 
        {
            bool result = this.FModified;
            if (this.HandleAllocated())
            {
                result =
                  (StdCtrls.SendMessage(this.Handle, Messages.EM_GETMODIFY, 0, 0) != 0);
            }
            return result;
        }

        /// <summary>
        /// Without a window there is nothing to ask, so false is returned.
        /// </summary>
        internal bool GetCanUndo()
        {
            bool result = false;
            if (this.HandleAllocated())
            {
                result = StdCtrls.SendMessage(
                             this.Handle, Messages.EM_CANUNDO, 0, 0) != 0;
            }
            return result;
        }

        /// <summary>
        /// UpdateHeight runs after the new value is stored because it reads BorderStyle;
        /// RecreateWnd then rebuilds the window so CreateParams applies the new border bits.
        /// </summary>
        internal void SetBorderStyle(TBorderStyle Value)
        {
            if (this.FBorderStyle != Value)
            {
                this.FBorderStyle = Value;
                this.UpdateHeight();
                this.RecreateWnd();
            }
        }

        /// <summary>
        /// Character case is a creation-time style taken from EditStyleTables in CreateParams, so a
        /// change recreates the window.
        /// </summary>
        internal void SetCharCase(TEditCharCase Value)
        {
            if (this.FCharCase != Value)
            {
                this.FCharCase = Value;
                this.RecreateWnd();
            }
        }

        /// <summary>
        /// Same pattern as SetCharCase: the hide-selection style is only applied when CreateParams
        /// builds a new window.
        /// </summary>
        internal void SetHideSelection(bool Value)
        {
            if (this.FHideSelection != Value)
            {
                this.FHideSelection = Value;
                this.RecreateWnd();
            }
        }

        /// <summary>
        /// Sends the limit only when a window exists; otherwise CreateWnd applies the stored value
        /// once the window is made.
        /// </summary>
        internal void SetMaxLength(int Value)
        {
            if (this.FMaxLength != Value)
            {
                this.FMaxLength = Value;
                if (this.HandleAllocated())
                {
                    this.DoSetMaxLength(Value);
                }
            }
        }

        /// <summary>
        /// Writes to whichever copy is current: the window's flag when a handle exists, else
        /// FModified. The field is not touched in the first case; DestroyWnd brings it up to date.
        /// </summary>
        internal void SetModified(bool Value)
        {
            if (this.HandleAllocated())
            {
                StdCtrls.SendMessage(this.Handle,
                             Messages.EM_SETMODIFY, Value ? 1 : 0, 0);
            }
            else
            {
                this.FModified = Value;
            }
        }

        /// <summary>
        /// OEM conversion is likewise a creation-time style, so a change recreates the window.
        /// </summary>
        internal void SetOEMConvert(bool Value)
        {
            if (this.FOEMConvert != Value)
            {
                this.FOEMConvert = Value;
                this.RecreateWnd();
            }
        }

        /// <summary>
        /// With a window, the new character is sent and the current text is set again through
        /// SetTextBuf; without one, CreateParams and CreateWnd pick up FPasswordChar later.
        /// </summary>
        internal void SetPasswordChar(char Value)
        {
            if (this.FPasswordChar != Value)
            {
                this.FPasswordChar = Value;
                if (this.HandleAllocated())
                {
                    StdCtrls.SendMessage(this.Handle,
                     Messages.EM_SETPASSWORDCHAR, this.FPasswordChar, 0);
                    this.SetTextBuf(this.Text);
                }
            }
        }

        /// <summary>
        /// Without a window the flag reaches the control through the ReadOnlys table in
        /// CreateParams; with one, EM_SETREADONLY changes it in place. The checked cast never fails
        /// since the value is 0 or 1.
        /// </summary>
        internal void SetReadOnly(bool Value)
        {
            if (this.FReadOnly != Value)
            {
                this.FReadOnly = Value;
                if (this.HandleAllocated())
                {
                    StdCtrls.SendMessage(
                    this.Handle, Messages.EM_SETREADONLY, checked((sbyte)(Value ? 1 : 0)), 0);
                }
            }
        }

        /// <summary>
        /// Fixed height and AdjustHeight apply only when AutoSize is on and the border is single;
        /// SetAutoSize, SetBorderStyle, CMCtl3DChanged and CreateWnd all come through here.
        /// </summary>
        internal void UpdateHeight()
        {
            if (this.FAutoSize && this.BorderStyle == TBorderStyle.bsSingle)
            {
                this.ControlStyle |= TControlStyle.csFixedHeight;
                this.AdjustHeight();
            }
            else
            {
                this.ControlStyle =
                        (TControlStyle)((uint)this.ControlStyle & ~512);
            }
        }

        /// <summary>
        /// Lets default processing apply the font first, then sends EM_SETMARGINS, only for
        /// single-line edits on new-style controls. The message is boxed because DefaultHandler
        /// takes an object by reference, and is read back afterwards.
        /// </summary>
        [MessageMethodAttribute(Messages.WM_SETFONT)]
        public virtual void WMSetFont(ref TWMSetFont Message) 
        {
            TCustomEdit control = this;
            object messageObject = Message;
            control.DefaultHandler(ref messageObject);
            Message = messageObject as TWMSetFont;
            if (Units.Controls.NewStyleControls && 
                    (Windows.GetWindowLong(this.Handle, Windows.GWL_STYLE) 
                    & Windows.ES_MULTILINE) == 0)
            {
                StdCtrls.SendMessage(this.Handle,
                     Messages.EM_SETMARGINS,
                     3, 0);
            }
        }

        /// <summary>
        /// Ctl3D only affects this control's style and height when new-style controls are on and
        /// the border is single (see CreateParams and AdjustHeight), so only then are the height
        /// redone and the window rebuilt before the base handler runs.
        /// </summary>
        [MessageMethodAttribute(Controls.CM_CTL3DCHANGED)]
        public virtual void CMCtl3DChanged(ref TMessage Message)
        {
            if (Units.Controls.NewStyleControls && 
                    this.FBorderStyle == TBorderStyle.bsSingle)
            {
                this.UpdateHeight();
                this.RecreateWnd();
            }

            base.CMCtl3DChanged(ref Message);
        }

        /// <summary>
        /// Selects all text on focus entry unless the left mouse button is down, so a click still
        /// places the caret, and only for single-line edits.
        /// </summary>
        [MessageMethodAttribute(Controls.CM_ENTER)]
        public virtual void CMEnter(ref TWMNoParams Message) 
        {
            if (this.FAutoSelect && (this.ControlState & TControlState.csLButtonDown)
                         == 0 && 
                 (Windows.GetWindowLong(this.Handle, Windows.GWL_STYLE) &
                  Windows.ES_MULTILINE) == 0)
            {
                this.SelectAll();
            }
            base.CMEnter(ref Message);
        }

        /// <summary>
        /// Recomputes height after the base font handling only for fixed-height controls; the test
        /// skips it only when the component is both designing and loading, since it reads "not
        /// designing or not loading".
        /// </summary>
        [MessageMethodAttribute(Controls.CM_FONTCHANGED)]
        public virtual void CMFontChanged(ref TMessage Message) 
        {
            base.CMFontChanged(ref Message);
            if ((this.ControlStyle & TControlStyle.csFixedHeight) != 0)
            {
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0 || 
                                    (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading)
                                             == 0)
                {
                    this.AdjustHeight();
                }
            }
        }

        /// <summary>
        /// Routes the window's EN_CHANGE notification to Change, except during CreateWnd while
        /// FCreating is set.
        /// </summary>
        [MessageMethodAttribute(Controls.CN_COMMAND)]
        public virtual void CNCommand(ref TWMCommand Message) 
        {
            if (Message.NotifyCode == Windows.EN_CHANGE && !this.FCreating)
            {
                this.Change();
            }
        }

        /// <summary>
        /// A single-line edit with a window reports changes through EN_CHANGE in CNCommand, so here
        /// Change fires only when there is no window or the edit is multiline.
        /// </summary>
        [MessageMethodAttribute(Controls.CM_TEXTCHANGED)]
        public virtual void CMTextChanged(ref TMessage Message)
        {
            base.CMTextChanged(ref Message);
            if (!this.HandleAllocated()||
               (Windows.GetWindowLong(this.Handle, Windows.GWL_STYLE) &
                  Windows.ES_MULTILINE) != 0)
            {
                this.Change();
            }
        }

        /// <summary>
        /// Focus is taken before the base handler processes the menu request.
        /// </summary>
        [MessageMethodAttribute(Messages.WM_CONTEXTMENU)]
        public virtual void WMContextMenu(ref TWMContextMenu Message)
        {
            this.SetFocus();
            base.WMContextMenu(ref Message);
        }

        /// <summary>
        /// EM_GETSEL writes the start and end positions into two 4-byte unmanaged buffers whose
        /// addresses are passed as the message parameters; each buffer is freed in its own finally
        /// even if the send throws.
        /// </summary>
        protected internal void SendGetSel(ref int SelStart, ref int SelEnd)
        {
            IntPtr bufStart;
            IntPtr bufEnd;
            AnsiString S;

            bufStart = Marshal.AllocHGlobal(4);
            try
            {
                bufEnd = Marshal.AllocHGlobal(4);
                try
                {
                    StdCtrls.SendMessage(this.Handle, Messages.EM_GETSEL,
                             (int)bufStart, (int)bufEnd);
                    SelStart = Marshal.ReadInt32(bufStart);
                    SelEnd = Marshal.ReadInt32(bufEnd);
                }
                finally
                {
                    Marshal.FreeHGlobal(bufEnd);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(bufStart);
            }
            // On far-east locales with single-byte system characters the positions count ANSI
            // bytes, so each is turned into a character count by taking that many bytes of the
            // ANSI text, converting them back and measuring the length. For example, "A", a
            // double-byte character and "B" take 4 bytes; byte position 3 covers "A" and the
            // double-byte character and yields 2. A null result counts as 0.
            if (SysUtils.SysLocale.FarEast && Marshal.SystemDefaultCharSize == 1)
            {
                S.Data = Borland.Delphi.Units.System.UnicodeToAnsi(Text);
                SelStart = Borland.Delphi.Units.System.AnsiToUnicode(Borland.Delphi.Units.System.AnsiCopy(S.Data, 1, SelStart))?.Length ?? 0;
                SelEnd = Borland.Delphi.Units.System.AnsiToUnicode(Borland.Delphi.Units.System.AnsiCopy(S.Data, 1, SelEnd))?.Length ?? 0;
            }
        }

        /// <summary>
        /// Calls Changed first, then the single OnChange handler if one is assigned.
        /// </summary>
        protected internal virtual void Change()
        {
            this.Changed();
            if (this.FOnChange != null)
            {
                this.FOnChange(this);
            }
        }

        /// <summary>
        /// Builds the window as the "EDIT" class with auto-scroll styles plus one entry from each
        /// style table, indexed by the fields: for example, FHideSelection false picks
        /// HideSelections[0], 0x100, while true adds nothing; FCharCase with byte value 2 picks
        /// 0x10.
        /// </summary>
        protected internal override void CreateParams(
            [In, Out] ref TCreateParams Params) 
        {
            base.CreateParams(ref Params);
            this.CreateSubClass(ref Params, "EDIT");
            Params.Style = 
                Params.Style | Windows.ES_AUTOHSCROLL | Windows.ES_AUTOVSCROLL |
                 StdCtrls.BorderStyles[(int)(byte)this.FBorderStyle] |
                 EditStyleTables.Passwords[this.FPasswordChar != 0 ? 1 : 0] |
                 EditStyleTables.ReadOnlys[this.FReadOnly ? 1 : 0] |
                 EditStyleTables.EditCharCases[(int)(byte)this.FCharCase] |
                 EditStyleTables.HideSelections[this.FHideSelection ? 1 : 0] |
                 EditStyleTables.OEMConverts[this.FOEMConvert ? 1 : 0];

            // With a 3D single border on new-style controls, one style bit is masked off and the
            // client-edge extended style is added instead.
            if (Controls.NewStyleControls && this.Ctl3D && 
                     this.FBorderStyle == TBorderStyle.bsSingle)
            {
                Params.Style = Params.Style & 0xFF7FFFFFu;
                Params.ExStyle = Params.ExStyle | Windows.WS_EX_CLIENTEDGE;
            }
        }

        /// <summary>
        /// On far-east locales where Win32Platform is not 2, a read-only edit is created without
        /// the 0x800 bit that ReadOnlys adds, and is then made read-only by EM_SETREADONLY, but
        /// only if a window was actually created.
        /// </summary>
        protected internal override void CreateWindowHandle(
            [In] TCreateParams Params) 
        {
            if (SysUtils.SysLocale.FarEast && SysUtils.Win32Platform != 2 &&
                         ((Params.Style & 0x800) != 0))
            {
                TCreateParams tempParams = Params;
                tempParams.Style = tempParams.Style & 0xFFFFF7FFu;

                base.CreateWindowHandle(tempParams);

                if (this.WindowHandle != 0)
                {
                    StdCtrls.SendMessage(this.WindowHandle,
                         Messages.EM_SETREADONLY, 1, 0);
                }
            }
            else
            {
                base.CreateWindowHandle(Params);
            }
        }

        /// <summary>
        /// FCreating brackets base.CreateWnd, and the finally clears it even if creation throws.
        /// After creation, state held in fields while there was no window is pushed in: text limit,
        /// modified flag, password character and saved selection, then the height.
        /// </summary>
        protected internal override void CreateWnd() 
        {
            this.FCreating = true;
            try
            {
                base.CreateWnd();
            }
            finally
            {
                this.FCreating = false;
            }
            this.DoSetMaxLength(this.FMaxLength);
            this.Modified = this.FModified;
            if (this.FPasswordChar != 0)
            {
                StdCtrls.SendMessage(this.Handle,
                     Messages.EM_SETPASSWORDCHAR, this.FPasswordChar, 0);
            }

            // SelStart must be restored before SelLength, since SetSelStart collapses the
            // selection to a caret and SetSelLength extends from the current start.
            if (this.FOldSelStart != -1)
                this.SelStart = this.FOldSelStart;
            if (this.FOldSelLength != -1)
                this.SelLength = this.FOldSelLength;
            this.UpdateHeight();
        }

        /// <summary>
        /// Copies the window's modified flag and selection into fields before the handle goes away,
        /// so the next CreateWnd can restore them.
        /// </summary>
        protected internal override void DestroyWnd()
        {
            this.FModified = this.Modified;
            this.FOldSelLength = this.SelLength;
            this.FOldSelStart = this.SelStart;
            base.DestroyWnd();
        }

        /// <summary>
        /// CreateWnd and SetMaxLength both apply the limit through this overridable method.
        /// </summary>
        protected internal virtual void DoSetMaxLength(int Value)
        {
            StdCtrls.SendMessage(
                this.Handle, Messages.EM_LIMITTEXT, Value, 0);
        }

        /// <summary>
        /// Length is end minus start from one EM_GETSEL round trip; for a selection from 2 to 5 it
        /// returns 3.
        /// </summary>
        protected internal virtual int GetSelLength()
        {
            int result;
            int selStart = 0;
            int selEnd = 0;

            this.SendGetSel(ref selStart, ref selEnd);
            result = selEnd - selStart;
            return result;
        }

        protected internal virtual int GetSelStart() 
        {
            int result = 0;
            int selEnd = 0;

            this.SendGetSel(ref result, ref selEnd);
            return result;
        }

        /// <summary>
        /// Copy is 1-based, hence selStart + 1: with Text "Hello" and a selection from 1 to 3 it
        /// returns "el".
        /// </summary>
        protected internal virtual string GetSelText() 
        {
            string result;
            int selStart = 0;
            int selEnd = 0;

            this.SendGetSel(ref selStart, ref selEnd);
            result = Borland.Delphi.Units.System.Copy(this.Text, selStart + 1, selEnd - selStart);
            return result;
        }

        /// <summary>
        /// Stores the flag directly and lets UpdateHeight set or clear the fixed height.
        /// </summary>
        protected internal override void SetAutoSize(bool Value)
        {
            if (this.FAutoSize != Value)
            {
                this.FAutoSize = Value;
                this.UpdateHeight();
            }
        }

        /// <summary>
        /// Keeps the current start and sets the end to start plus Value, so start 2 and Value 3
        /// select 2 to 5; EM_SCROLLCARET then brings the caret into view.
        /// </summary>
        protected internal virtual void SetSelLength(int Value)
        {
            int selStart = 0;
            int selEnd = 0;

            this.SendGetSel(ref selStart, ref selEnd);
            selEnd = selStart + Value;
            StdCtrls.SendMessage(this.Handle, Messages.EM_SETSEL, selStart, selEnd);
            StdCtrls.SendMessage(this.Handle, Messages.EM_SCROLLCARET, 0, 0);
        }

        /// <summary>
        /// Sending the same position as both ends collapses any selection to a caret at Value.
        /// </summary>
        protected internal virtual void SetSelStart(int Value) 
        {
            StdCtrls.SendMessage(this.Handle, Messages.EM_SETSEL, Value, Value);
        }

        protected internal bool AutoSelect 
        {
            get
            {
                bool result = this.FAutoSelect;
                return result;
            }
            set
            {
                this.FAutoSelect = value;
            }
        }

        protected internal bool AutoSize 
        {
            get
            {
                bool result = this.FAutoSize;
                return result;
            }
            set
            {
                this.SetAutoSize(value);
            }
        }

        protected internal TBorderStyle BorderStyle 
        {
            get
            {
                TBorderStyle result = this.FBorderStyle;
                return result;
            }
            set
            {
                this.SetBorderStyle(value);
            }
        }

        protected internal TEditCharCase CharCase 
        {
            get
            {
                TEditCharCase result = this.FCharCase;
                return result;
            }
            set
            {
                this.SetCharCase(value);
            }
        }

        protected internal bool HideSelection 
        {
            get
            {
                bool result = this.FHideSelection;
                return result;
            }
            set
            {
                this.SetHideSelection(value);
            }
        }

        protected internal int MaxLength 
        {
            get
            {
                int result = this.FMaxLength;
                return result;
            }
            set
            {
                this.SetMaxLength(value);
            }
        }

        protected internal bool OEMConvert 
        {
            get
            {
                bool result = this.FOEMConvert;
                return result;
            }
            set
            {
                this.SetOEMConvert(value);
            }
        }

        protected internal char PasswordChar 
        {
            get
            {
                char result = this.FPasswordChar;
                return result;
            }
            set
            {
                this.SetPasswordChar(value);
            }
        }

        protected internal bool ParentColor 
        {
            get
            {
                bool result = base.ParentColor;
                return result;
            }
            set
            {
                base.ParentColor = value;
            }
        }

        #region Synthetic methods for property events

        /// <summary>
        /// Each accessor here locks the instance through MethodImplOptions.Synchronized.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal TNotifyEvent get_OnChange()
        {
            TNotifyEvent result = FOnChange;
            return result;
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected internal void set_OnChange(TNotifyEvent Value)
        {
            this.FOnChange = Value;
        }

        /// <summary>
        /// add replaces the stored handler rather than combining, so only the last one added is
        /// called; remove clears it only when the given handler is the stored one, and otherwise
        /// does nothing.
        /// </summary>
        [Browsable(false)]
        protected internal event TNotifyEvent OnChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnChange(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnChange() == value)
                {
                    set_OnChange(null);
                }
            }
        }

        #endregion

        /// <summary>
        /// Both branches set the same styles except that old-style controls also get csFramed.
        /// FAutoSize is set directly rather than through SetAutoSize, and AdjustHeight then
        /// replaces the 25-pixel starting height from font metrics.
        /// </summary>
        public TCustomEdit(Component AOwner)
            : base(AOwner)
        {
            if (Units.Controls.NewStyleControls)
            {
                this.ControlStyle = TControlStyle.csClickEvents | TControlStyle.csSetCaption | 
                    TControlStyle.csDoubleClicks | TControlStyle.csFixedHeight | TControlStyle.csPannable;
            }
            else
            {
                this.ControlStyle = TControlStyle.csClickEvents | TControlStyle.csFramed | 
                    TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csFixedHeight | 
                    TControlStyle.csPannable;
            }
            this.Width = 121;
            this.Height = 25;
            this.TabStop = true;
            this.ParentColor = false;
            this.FBorderStyle = TBorderStyle.bsSingle;
            this.FAutoSize = true;
            this.FAutoSelect = true;
            this.FHideSelection = true;
            this.AdjustHeight();
            // -1 marks that no selection has been saved, so the first CreateWnd leaves the new
            // window's selection alone.
            this.FOldSelLength = -1;
            this.FOldSelStart = -1;
        }

        /// <summary>
        /// Sets the window text directly through the handle rather than through the Text property.
        /// </summary>
        public virtual void Clear() 
        {
            Windows.SetWindowText(this.Handle, "");
        }

        public void ClearSelection() 
        {
            StdCtrls.SendMessage(this.Handle, Messages.WM_CLEAR, 0, 0);
        }

        public void CopyToClipboard() {
            StdCtrls.SendMessage(this.Handle, Messages.WM_COPY, 0, 0);
        }

        public void CutToClipboard()
        {
            StdCtrls.SendMessage(this.Handle, Messages.WM_CUT, 0, 0);
        }

        /// <summary>
        /// When Win32Platform is 1, a WM_SETFOCUS whose previously focused handle is no longer a
        /// window has that handle zeroed; every message then goes on to the base handler.
        /// </summary>
        public override void DefaultHandler(ref object Message) 
        {
            TMessage message = Messages.UnwrapMessage(Message);
            TWMSetFocus setFocus;
            if (message.Msg == Messages.WM_SETFOCUS && SysUtils.Win32Platform == 1)
            {
                setFocus = new TWMSetFocus(message);
                if (Windows.IsWindow(setFocus.FocusedWnd) == false)
                    setFocus.FocusedWnd = 0;
            }
            base.DefaultHandler(ref Message);
        }

        public void PasteFromClipboard() 
        {
            StdCtrls.SendMessage(this.Handle, Messages.WM_PASTE, 0, 0);
        }

        public void Undo() 
        {
            StdCtrls.SendMessage(this.Handle, Messages.WM_UNDO, 0, 0);
        }

        public void ClearUndo() 
        {
            StdCtrls.SendMessage(this.Handle, Messages.EM_EMPTYUNDOBUFFER, 0, 0);
        }

        /// <summary>
        /// An end of -1 in EM_SETSEL extends the selection to the end of the text.
        /// </summary>
        public void SelectAll()
        {
            StdCtrls.SendMessage(this.Handle, Messages.EM_SETSEL, 0, -1);
        }

        /// <summary>
        /// A null value becomes an empty string, so EM_REPLACESEL then deletes the selection.
        /// </summary>
        public void SetSelText(string Value) 
        {
            string value = Value ?? "";
            Messages.SendTextMessage(this.Handle, Messages.EM_REPLACESEL, 0, value);
        }

        [BrowsableAttribute(false)]
        public bool CanUndo 
        {
            get
            {
                bool result = this.GetCanUndo();
                return result;
            }
        }

        /// <summary>
        /// Reads and writes go to the window when it exists and to FModified otherwise.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool Modified 
        {
            get
            {
                bool result = this.GetModified();
                return result;
            }
            set
            {
                this.SetModified(value);
            }
        }

        [BrowsableAttribute(false)]
        public bool ReadOnly 
        {
            get
            {
                bool result = this.FReadOnly;
                return result;
            }
            set
            {
                this.SetReadOnly(value);
            }
        }

        [BrowsableAttribute(false)]
        public int SelLength
        {
            get
            {
                int result = this.GetSelLength();
                return result;
            }
            set
            {
                this.SetSelLength(value);
            }
        }

        /// <summary>
        /// Not cached in a field while a window exists: each read sends EM_GETSEL, and each write
        /// sends EM_SETSEL.
        /// </summary>
        [BrowsableAttribute(false)]
        public int SelStart
        {
            get
            {
                int result = this.GetSelStart();
                return result;
            }
            set
            {
                this.SetSelStart(value);
            }
        }

        [BrowsableAttribute(false)]
        public string SelText 
        {
            get
            {
                string result = this.GetSelText();
                return result;
            }
            [param: In]
            set
            {
                this.SetSelText(value);
            }
        }

        /// <summary>
        /// Redeclared over the inherited Text with caption attributes; get and set pass straight
        /// through to base.
        /// </summary>
        [BrowsableAttribute(false)]
        [TCaption]
        public new string Text
        {
            [return: TCaption]
            get
            {
                string result = base.Text;
                return result;
            }
            [param: In]
            [param: TCaption]
            set
            {
                base.Text = value;
            }
        }

        [DefaultValueAttribute((short)(-1))]
        [BrowsableAttribute(true)]
        public new bool TabStop 
        {
            get
            {
                bool result = base.TabStop;
                return result;
            }
            set
            {
                base.TabStop = value;
            }
        }

        /// <summary>
        /// Runs StdCtrls's class constructor first, so that type's static data, such as the
        /// BorderStyles used in CreateParams, is set up before any edit is built.
        /// </summary>
        static TCustomEdit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
        }

        [ComVisibleAttribute(false), CLSCompliantAttribute(false)]
        public partial class CustomEditFactory : TWinControl.WinControlFactory
        {
            /// <summary>
            /// Shared factory instance, built once by the static constructor.
            /// </summary>
            public static CustomEditFactory Instance2;

            /// <summary>
            /// Records TCustomEdit as the type this factory makes and the windowed-control default
            /// factory as its parent.
            /// </summary>
            public CustomEditFactory()
            {
                this.FInstanceTypeHandle =
                    typeof(TCustomEdit).TypeHandle;
                this.FClassParent =
                    TWinControl.WinControlFactory.DefaultInstance;
            }

            /// <summary>
            /// Creates Instance2, then forces TCustomEdit's own static initialization.
            /// </summary>
            static CustomEditFactory()
            {
                Instance2 = new TCustomEdit.CustomEditFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomEdit).TypeHandle);
            }

            /// <summary>
            /// Every call returns a new TCustomEdit owned by AOwner.
            /// </summary>
            public override object CreateInstance(Component AOwner)
            {
                object result = new TCustomEdit(AOwner);
                return result;
            }
        }
    }

    // The edit styles TCustomEdit.CreateParams picks by its properties.
    internal static class EditStyleTables
    {
        /// <summary>
        /// Indexed by whether FPasswordChar is non-zero.
        /// </summary>
        internal static readonly uint[] Passwords = { 0, 0x20 };                 // ES_PASSWORD
        internal static readonly uint[] ReadOnlys = { 0, 0x800 };                // ES_READONLY
        /// <summary>
        /// Indexed by the byte value of FCharCase.
        /// </summary>
        internal static readonly uint[] EditCharCases = { 0, 0x8, 0x10 };        // ecNormal, ES_UPPERCASE, ES_LOWERCASE
        /// <summary>
        /// Index 1, hide the selection, needs no bit; index 0 adds the no-hide style.
        /// </summary>
        internal static readonly uint[] HideSelections = { 0x100, 0 };           // ES_NOHIDESEL
        internal static readonly uint[] OEMConverts = { 0, 0x400 };              // ES_OEMCONVERT
    }
}
