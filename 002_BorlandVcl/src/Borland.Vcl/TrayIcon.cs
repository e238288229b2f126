/*
 * Shows an icon in the Windows notification area through Shell_NotifyIcon and reports the user's
 * mouse actions on it as component events. Property setters write into the _NOTIFYICONDATA record
 * FData and then push it to the shell through Refresh, which sends NIM_ADD, NIM_MODIFY or
 * NIM_DELETE. Outside design mode, the constructor allocates a hidden window whose WindowProc
 * receives the shell's callback message, raises the mouse events, opens the popup menu and adds
 * the icon again when RM_TaskbarCreated arrives. A timer animates the icon by stepping IconIndex
 * through an image list. Visible decides whether the icon exists in the shell, and setters that go
 * through the parameterless Refresh reach the shell only while it is true.
 */
using Borland.Delphi;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Borland.Vcl
{
    #region Borland.Vcl.TCustomTrayIcon

    [TUnitNameAttribute("Borland.Vcl.ExtCtrls")]
    [System.ComponentModel.Design.Serialization.RootDesignerSerializerAttribute("", "", false)]
    public partial class TCustomTrayIcon : Component, System.IDisposable, IComponentHooks, IPersistent
    {
        /// <summary>
        /// Set at the end of Dispose, so any later Dispose call does nothing.
        /// </summary>
        internal bool Disposed_;
        internal bool FAnimate;
        internal TBalloonFlags FBalloonFlags;
        internal string FBalloonHint;
        internal string FBalloonTitle;
        /// <summary>
        /// FIcon is the base icon assigned through Icon. FCurrentIcon is the one actually shown,
        /// because Refresh copies its Handle into FData.hIcon. The two differ whenever an image
        /// list or the animation supplies the frame.
        /// </summary>
        internal TIcon FCurrentIcon;
        /// <summary>
        /// This record is passed by reference to Shell_NotifyIcon on every Refresh(int). Setters
        /// change its fields and flags first, so the shell sees a change only at the next refresh.
        /// </summary>
        internal _NOTIFYICONDATA FData;
        internal string FHint;
        internal TIcon FIcon;
        internal int FIconIndex;
        internal TImageList FIconList;
        /// <summary>
        /// Set by a left button down and cleared after OnClick runs. OnClick therefore fires only
        /// for a left release that follows a press seen by this icon.
        /// </summary>
        internal bool FIsClicked;
        internal TNotifyEvent FOnAnimate;
        internal TNotifyEvent FOnClick;
        internal TNotifyEvent FOnDblClick;
        internal TMouseEvent FOnMouseDown;
        internal TMouseMoveEvent FOnMouseMove;
        internal TMouseEvent FOnMouseUp;
        internal TPopupMenu FPopupMenu;
        internal bool FVisible;
        /// <summary>
        /// Calls DoOnAnimate at each interval while it is enabled. It is created without an owner,
        /// so Dispose frees it explicitly.
        /// </summary>
        internal TTimer FTimer;
        /// <summary>
        /// Message id checked in the default branch of WindowProc. When it arrives and the icon is
        /// visible, the icon is added to the shell again.
        /// </summary>
        internal static uint RM_TaskbarCreated;

        #region Property Handlers
        /// <summary>
        /// Copies the tip text into FData and sets NIF_TIP only when the text is non-empty; null
        /// counts as empty. The comparison is case-sensitive, so a change of letter case alone
        /// still updates the tip. Refresh() sends the change only when the icon is visible and the
        /// component is not being designed.
        /// </summary>
        protected internal void SetHint([In] string Value)
        {
            if (string.Compare(FHint, Value, false) != 0)
            {
                FHint = Value;
                FData.szTip = Hint;
                if ((Hint?.Length ?? 0) > 0)
                {
                    FData.uFlags |= Units.ShellAPI.NIF_TIP;
                }
                else
                {
                    FData.uFlags &= ~(uint)Units.ShellAPI.NIF_TIP;
                }
                Refresh();
            }
        }
        protected internal uint GetAnimateInterval()
        {
            var result = FTimer.Interval;
            return result;
        }
        /// <summary>
        /// The interval is stored only in FTimer, and no field of this class keeps a copy.
        /// </summary>
        protected internal void SetAnimateInterval(uint Value)
        {
            FTimer.Interval = Value;
        }
        /// <summary>
        /// In design mode only the flag changes.
        /// </summary>
        protected internal void SetAnimate(bool Value)
        {
            if (FAnimate != Value)
            {
                FAnimate = Value;
                // The timer is switched only when a non-empty image list exists and the icon is
                // visible. Otherwise its enabled state is left as it is.
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
                {
                    if (FIconList != null && FIconList.Count > 0 && Visible)
                    {
                        FTimer.Enabled = Value;
                    }
                    // Turning animation off while a frame is loaded assigns that frame into FIcon,
                    // so the frame on screen becomes the base icon. FCurrentIcon and the shell are
                    // not touched here.
                    if (!FAnimate && !FCurrentIcon.Empty)
                    {
                        FIcon.Assign(FCurrentIcon);
                    }
                }
            }
        }
        /// <summary>
        /// Sends NIM_MODIFY directly and ignores the result, bypassing the Visible and design-mode
        /// checks of Refresh(). The text is shown as a balloon only after ShowBalloonHint sets
        /// NIF_INFO.
        /// </summary>
        protected internal void SetBalloonHint([In] string Value)
        {
            if (string.Compare(FBalloonHint, Value, false) != 0)
            {
                FBalloonHint = Value;
                FData.szInfo = FBalloonHint;
                Refresh(Units.ShellAPI.NIM_MODIFY);
            }
        }
        /// <summary>
        /// Reinterprets the unsigned uTimeout bits as int, so stored values above int.MaxValue come
        /// back negative.
        /// </summary>
        protected internal int GetBalloonTimeout()
        {
            var result = unchecked((int)FData.uTimeout);
            return result;
        }
        /// <summary>
        /// A negative value wraps when stored. For example, -1 becomes 4294967295, and
        /// GetBalloonTimeout returns -1 again.
        /// </summary>
        protected internal void SetBalloonTimeout(int Value)
        {
            FData.uTimeout = unchecked((uint)Value);
        }
        /// <summary>
        /// Follows the same path as SetBalloonHint, but writes szInfoTitle.
        /// </summary>
        protected internal void SetBalloonTitle([In] string Value)
        {
            if (string.Compare(FBalloonTitle, Value, false) != 0)
            {
                FBalloonTitle = Value;
                FData.szInfoTitle = FBalloonTitle;
                Refresh(Units.ShellAPI.NIM_MODIFY);
            }
        }
        /// <summary>
        /// Chooses the shown icon first, then adds the icon to the shell or removes it.
        /// SetDefaultIcon runs unless animation is on and a frame is already loaded, so a
        /// non-animated icon falls back to Icon, or to the application icon when Icon is empty.
        /// </summary>
        protected internal virtual void SetVisible(bool Value)
        {
            if (FVisible != Value)
            {
                FVisible = Value;
                if (!FAnimate || FAnimate && FCurrentIcon.Empty)
                {
                    SetDefaultIcon();
                }
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
                {
                    if (FVisible)
                    {
                        // FVisible is already updated when a failed NIM_ADD raises EOutOfResources
                        // with its resource-string message.
                        if (!Refresh(Units.ShellAPI.NIM_ADD))
                        {
                            throw new EOutOfResources(Borland.Delphi.Units.System.LoadResString(typeof(Units.Consts), "Borland.Vcl.Consts:STrayIconCreateError"));
                        }
                    }
                    else if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
                    {
                        // While csLoading is set, hiding skips NIM_DELETE and its error. Outside
                        // loading, a failed delete raises EOutOfResources.
                        if (!Refresh(Units.ShellAPI.NIM_DELETE))
                        {
                            throw new EOutOfResources(Borland.Delphi.Units.System.LoadResString(typeof(Units.Consts), "Borland.Vcl.Consts:STrayIconRemoveError"));
                        }
                    }
                    // The timer follows visibility only while Animate is on, so hiding stops the
                    // frame stepping and showing resumes it.
                    if (FAnimate)
                    {
                        FTimer.Enabled = Value;
                    }
                }
            }
        }
        /// <summary>
        /// Stores the index and, outside design mode, loads that frame from the image list into
        /// FCurrentIcon and pushes it. With no list, only the index changes before the refresh.
        /// Setting the current value again returns at once.
        /// </summary>
        protected internal virtual void SetIconIndex(int Value)
        {
            if (FIconIndex != Value)
            {
                FIconIndex = Value;
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
                {
                    if (FIconList != null)
                    {
                        // The index must be valid for the list, because it is passed on here
                        // without a check.
                        FIconList.GetIcon(FIconIndex, FCurrentIcon);
                    }
                    Refresh();
                }
            }
        }
        /// <summary>
        /// Assigns Value into both the base icon and the shown icon. Any image-list frame in
        /// FCurrentIcon is replaced until the next IconIndex or Icons change.
        /// </summary>
        protected internal void SetIcon(TIcon Value)
        {
            FIcon.Assign(Value);
            FCurrentIcon.Assign(Value);
            Refresh();
        }
        /// <summary>
        /// A new list supplies the frame at the current IconIndex. Clearing the list calls
        /// SetDefaultIcon, which picks Icon or the application icon. In design mode only the field
        /// changes.
        /// </summary>
        protected internal void SetIconList(TImageList Value)
        {
            if (!object.Equals(FIconList, Value))
            {
                FIconList = Value;
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
                {
                    if (FIconList != null)
                    {
                        FIconList.GetIcon(FIconIndex, FCurrentIcon);
                    }
                    else
                    {
                        SetDefaultIcon();
                    }
                    Refresh();
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Handles messages for the hidden window allocated in the constructor. WM_USER + 1 is the
        /// callback id placed in FData.uCallbackMessage, so for that message LParam carries the
        /// mouse message the shell saw over the icon. Positions passed to handlers come from
        /// GetCursorPos, so they are screen coordinates, not values taken from the message.
        /// </summary>
        protected internal virtual void WindowProc(ref TMessage Message)
        {
            TShiftState shift;
            TPoint point;
            switch (Message.Msg)
            {
                // A result of 1 allows the session to end.
                case Units.Messages.WM_QUERYENDSESSION:
                    Message.Result = 1;
                    break;
                case Units.Messages.WM_ENDSESSION:
                    // The icon is removed from the shell only when the session really ends, not
                    // when the end is cancelled.
                    var endSession = new TWMEndSession(Message);
                    if (endSession.EndSession != default(LongBool))
                    {
                        Refresh(Units.ShellAPI.NIM_DELETE);
                    }
                    break;
                case Units.Messages.WM_USER + 1:
                    switch (Message.LParam)
                    {
                        case Units.Messages.WM_MOUSEMOVE:
                            if (FOnMouseMove != null)
                            {
                                shift = ShiftStateFromKeys();
                                Units.Windows.GetCursorPos(out point);
                                FOnMouseMove(this, shift, point.X, point.Y);
                            }
                            break;
                        case Units.Messages.WM_LBUTTONDOWN:
                            if (FOnMouseDown != null)
                            {
                                shift = ShiftStateFromKeys() | TShiftState.ssLeft;
                                Units.Windows.GetCursorPos(out point);
                                FOnMouseDown(this, TMouseButton.mbLeft, shift, point.X, point.Y);
                            }
                            // This is set even when no OnMouseDown handler is assigned, so OnClick
                            // still works on its own.
                            FIsClicked = true;
                            break;
                        case Units.Messages.WM_LBUTTONUP:
                            // On a left release, OnClick runs before OnMouseUp. A left double
                            // click arrives as down, up, double-click, up. The first up fires
                            // OnClick, the double-click fires OnDblClick without setting
                            // FIsClicked, and the final up fires only OnMouseUp.
                            shift = ShiftStateFromKeys() | TShiftState.ssLeft;
                            Units.Windows.GetCursorPos(out point);
                            if (FIsClicked && FOnClick != null)
                            {
                                FOnClick(this);
                                FIsClicked = false;
                            }
                            if (FOnMouseUp != null)
                            {
                                FOnMouseUp(this, TMouseButton.mbLeft, shift, point.X, point.Y);
                            }
                            break;
                        case Units.Messages.WM_RBUTTONDOWN:
                            if (FOnMouseDown != null)
                            {
                                shift = ShiftStateFromKeys() | TShiftState.ssRight;
                                Units.Windows.GetCursorPos(out point);
                                FOnMouseDown(this, TMouseButton.mbRight, shift, point.X, point.Y);
                            }
                            break;
                        case Units.Messages.WM_RBUTTONUP:
                            // Shift state and cursor position are read before any handler runs, so
                            // the popup opens where the button was released even if OnMouseUp
                            // moves the cursor.
                            shift = ShiftStateFromKeys() | TShiftState.ssRight;
                            Units.Windows.GetCursorPos(out point);
                            if (FOnMouseUp != null)
                            {
                                FOnMouseUp(this, TMouseButton.mbRight, shift, point.X, point.Y);
                            }
                            if (FPopupMenu != null)
                            {
                                // The application window is brought to the foreground and pending
                                // messages are processed before Popup. AutoPopup is turned off and
                                // the owner is recorded as PopupComponent, so menu handlers can
                                // tell which component opened the menu.
                                Units.Windows.SetForegroundWindow(Units.Forms.Application.Handle);
                                Units.Forms.Application.ProcessMessages();
                                FPopupMenu.AutoPopup = false;
                                FPopupMenu.PopupComponent = TComponentHelper.get_Owner(this);
                                FPopupMenu.Popup(point.X, point.Y);
                            }
                            break;
                        // A double click with any of the three buttons raises the same OnDblClick,
                        // with no button information.
                        case Units.Messages.WM_LBUTTONDBLCLK:
                        case Units.Messages.WM_RBUTTONDBLCLK:
                        case Units.Messages.WM_MBUTTONDBLCLK:
                            if (FOnDblClick != null)
                            {
                                FOnDblClick(this);
                            }
                            break;
                        case Units.Messages.WM_MBUTTONDOWN:
                            if (FOnMouseDown != null)
                            {
                                shift = ShiftStateFromKeys() | TShiftState.ssMiddle;
                                Units.Windows.GetCursorPos(out point);
                                FOnMouseDown(this, TMouseButton.mbMiddle, shift, point.X, point.Y);
                            }
                            break;
                        case Units.Messages.WM_MBUTTONUP:
                            // Unlike the left and right releases, shift state and position are
                            // computed here only when a handler is assigned.
                            if (FOnMouseUp != null)
                            {
                                shift = ShiftStateFromKeys() | TShiftState.ssMiddle;
                                Units.Windows.GetCursorPos(out point);
                                FOnMouseUp(this, TMouseButton.mbMiddle, shift, point.X, point.Y);
                            }
                            break;
                        // These two callback notifications clear NIF_INFO in FData. A later
                        // NIM_MODIFY from a setter or Refresh then does not show the balloon
                        // again, until ShowBalloonHint sets the flag once more.
                        case Units.Messages.WM_USER + 3:
                        case Units.Messages.WM_USER + 4:
                            FData.uFlags &= ~(uint)Units.ShellAPI.NIF_INFO;
                            break;
                    }
                    break;
                default:
                    // RM_TaskbarCreated is a static field rather than a constant, so it cannot be
                    // a case label and is tested here instead. Unlike SetVisible, this path
                    // ignores the result of NIM_ADD.
                    if (Message.Msg == RM_TaskbarCreated && Visible)
                    {
                        Refresh(Units.ShellAPI.NIM_ADD);
                    }
                    break;
            }
        }
        /// <summary>
        /// Timer handler. OnAnimate runs before the frame advances, so it sees the old IconIndex.
        /// The index then steps forward and wraps: with 3 images it goes 0→1, 1→2, 2→0, and with no
        /// list it is set to 0. The closing Refresh() still sends the icon when IconIndex did not
        /// change, for example with no list and the index already 0, where SetIconIndex returns
        /// early.
        /// </summary>
        protected internal virtual void DoOnAnimate(object Sender)
        {
            if (FOnAnimate != null)
            {
                FOnAnimate(this);
            }
            if (FIconList != null && FIconIndex < FIconList.Count - 1)
            {
                IconIndex = FIconIndex + 1;
            }
            else
            {
                IconIndex = 0;
            }
            Refresh();
        }
        /// <summary>
        /// GetKeyState returns a negative value while a key is down. The result combines Shift,
        /// Ctrl and Alt (VK_MENU) as they stand when this thread handles the message.
        /// </summary>
        private static TShiftState ShiftStateFromKeys()
        {
            var result = default(TShiftState);
            if (Units.Windows.GetKeyState(Units.Windows.VK_SHIFT) < 0)
            {
                result |= TShiftState.ssShift;
            }
            if (Units.Windows.GetKeyState(Units.Windows.VK_CONTROL) < 0)
            {
                result |= TShiftState.ssCtrl;
            }
            if (Units.Windows.GetKeyState(Units.Windows.VK_MENU) < 0)
            {
                result |= TShiftState.ssAlt;
            }
            return result;
        }
        #endregion
        #region Protected, Internal
        protected internal _NOTIFYICONDATA Data { get { var result = FData; return result; } }
        /// <summary>
        /// Pushes FData to the shell with the given NIM_* command and returns true when
        /// Shell_NotifyIcon returns non-zero. Unlike Refresh(), it does not check Visible or design
        /// mode.
        /// </summary>
        protected internal bool Refresh(int Message)
        {
            var result = (int)Units.ShellAPI.Shell_NotifyIcon(unchecked((uint)Message), ref FData) != 0;
            return result;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Runs the class constructor of Units.ExtCtrls first, so whatever that constructor sets up
        /// is in place before this class is used.
        /// </summary>
        static TCustomTrayIcon()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.ExtCtrls).TypeHandle);
        }
        /// <summary>
        /// Field defaults are set before FData, and the timer is given DoOnAnimate as its handler.
        /// Outside design mode, a hidden window is allocated with WindowProc as its procedure. Its
        /// handle also serves as the icon id uID, and WM_USER + 1 becomes the callback message. The
        /// tip starts as Application.Title, with NIF_TIP set only if that title is non-empty, while
        /// FHint stays unset. Because FVisible is false, the closing Refresh() only stores the icon
        /// handle, and nothing reaches the shell until Visible becomes true.
        /// </summary>
        public TCustomTrayIcon(Component Owner)
        {
            TComponentHelper.Create(this, Owner);
            FAnimate = false;
            FBalloonFlags = TBalloonFlags.bfNone;
            BalloonTimeout = 3000;
            FIcon = new TIcon();
            FCurrentIcon = new TIcon();
            FTimer = new TTimer(null);
            FIconIndex = 0;
            FVisible = false;
            FIsClicked = false;
            FTimer.Enabled = false;
            FTimer.set_OnTimer(new TNotifyEvent(DoOnAnimate));
            FTimer.Interval = 1000;
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
            {
                // Shell_NotifyIcon reads cbSize to learn the size of the record it was given, so
                // it must hold the marshaled size.
                FData.cbSize = (uint)Marshal.SizeOf(FData);
                FData.Wnd = Units.WinUtils.AllocateHWnd(new TWndMethod(WindowProc));
                FData.uID = FData.Wnd;
                FData.uTimeout = 3000;
                FData.hIcon = FCurrentIcon.Handle;
                FData.uFlags = Units.ShellAPI.NIF_MESSAGE | Units.ShellAPI.NIF_ICON;
                FData.uCallbackMessage = Units.Messages.WM_USER + 1;
                FData.szTip = Units.Forms.Application.Title;
                if ((Units.Forms.Application.Title?.Length ?? 0) > 0)
                {
                    FData.uFlags |= Units.ShellAPI.NIF_TIP;
                }
                Refresh();
            }
        }
        /// <summary>
        /// Removes the icon from the shell while FData still refers to the live window. It then
        /// frees both icons, the timer and the hidden window, and finally runs the base disposal.
        /// Disposed_ turns repeat calls into no-ops.
        /// </summary>
        public new virtual void Dispose()
        {
            if (!Disposed_)
            {
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
                {
                    Refresh(Units.ShellAPI.NIM_DELETE);
                }
                FCurrentIcon.Free();
                FIcon.Free();
                FTimer.Free();
                Units.WinUtils.DeallocateHWnd(FData.Wnd);
                base.Dispose();
                Disposed_ = true;
            }
        }
        #region Methods
        /// <summary>
        /// Outside design mode, copies the handle of FCurrentIcon into FData.hIcon on every call,
        /// and sends NIM_MODIFY only while Visible. The shell result is ignored.
        /// </summary>
        public void Refresh()
        {
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
            {
                FData.hIcon = FCurrentIcon.Handle;
                if (Visible)
                {
                    Refresh(Units.ShellAPI.NIM_MODIFY);
                }
            }
        }
        /// <summary>
        /// Uses the base Icon when it holds an image and the application icon otherwise, then
        /// refreshes.
        /// </summary>
        public void SetDefaultIcon()
        {
            if (!FIcon.Empty)
            {
                FCurrentIcon.Assign(FIcon);
            }
            else
            {
                FCurrentIcon.Assign(Units.Forms.Application.Icon);
            }
            Refresh();
        }
        /// <summary>
        /// Sets NIF_INFO and passes BalloonFlags, truncated to a byte, as dwInfoFlags. Text and
        /// title must already be set through BalloonHint and BalloonTitle. There is no Visible
        /// check, and NIF_INFO stays set until WindowProc handles WM_USER + 3 or WM_USER + 4.
        /// </summary>
        public virtual void ShowBalloonHint()
        {
            FData.uFlags |= Units.ShellAPI.NIF_INFO;
            FData.dwInfoFlags = unchecked((byte)FBalloonFlags);
            Refresh(Units.ShellAPI.NIM_MODIFY);
        }
        #endregion
        #endregion
        #region Public, Published, Etc.
        #region Properties
        /// <summary>
        /// Every property below is hidden from the property grid and routes its writes through the
        /// Set methods above, except BalloonFlags and PopupMenu, which only store the field.
        /// </summary>
        [Browsable(false)]
        public bool Animate { get { var result = FAnimate; return result; } set { SetAnimate(value); } }
        [Browsable(false)]
        public uint AnimateInterval { get { var result = GetAnimateInterval(); return result; } set { SetAnimateInterval(value); } }
        [Browsable(false)]
        public string Hint { get { var result = FHint; return result; } [param: In] set { SetHint(value); } }
        [Browsable(false)]
        public string BalloonHint { get { var result = FBalloonHint; return result; } [param: In] set { SetBalloonHint(value); } }
        [Browsable(false)]
        public string BalloonTitle { get { var result = FBalloonTitle; return result; } [param: In] set { SetBalloonTitle(value); } }
        [Browsable(false)]
        public int BalloonTimeout { get { var result = GetBalloonTimeout(); return result; } set { SetBalloonTimeout(value); } }
        /// <summary>
        /// A new value is used only at the next ShowBalloonHint.
        /// </summary>
        [Browsable(false)]
        public TBalloonFlags BalloonFlags { get { var result = FBalloonFlags; return result; } set { FBalloonFlags = value; } }
        [Browsable(false)]
        public TIcon Icon { get { var result = FIcon; return result; } set { SetIcon(value); } }
        [Browsable(false)]
        public TImageList Icons { get { var result = FIconList; return result; } set { SetIconList(value); } }
        [Browsable(false)]
        public int IconIndex { get { var result = FIconIndex; return result; } set { SetIconIndex(value); } }
        /// <summary>
        /// The menu is read at each right button release, so changing it needs no refresh.
        /// </summary>
        [Browsable(false)]
        public TPopupMenu PopupMenu { get { var result = FPopupMenu; return result; } set { FPopupMenu = value; } }
        [Browsable(false)]
        public bool Visible { get { var result = FVisible; return result; } set { SetVisible(value); } }
        #endregion

        #region Events
        /// <summary>
        /// Each event keeps a single handler. Add replaces any stored handler, and remove clears it
        /// only when the given delegate equals the stored one. For example, adding A then B leaves
        /// only B, and removing A afterwards leaves B in place. The accessors are Synchronized, so
        /// they lock on this instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnClick()
        {
            var result = FOnClick;
            return result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnClick(TNotifyEvent Value)
        {
            FOnClick = Value;
        }
        [Browsable(false)]
        public event TNotifyEvent OnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnClick(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnClick(), value))
                {
                    set_OnClick(null);
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnDblClick()
        {
            var result = FOnDblClick;
            return result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDblClick(TNotifyEvent Value)
        {
            FOnDblClick = Value;
        }
        [Browsable(false)]
        public event TNotifyEvent OnDblClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnDblClick(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnDblClick(), value))
                {
                    set_OnDblClick(null);
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseMoveEvent get_OnMouseMove()
        {
            var result = FOnMouseMove;
            return result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseMove(TMouseMoveEvent Value)
        {
            FOnMouseMove = Value;
        }
        [Browsable(false)]
        public event TMouseMoveEvent OnMouseMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnMouseMove(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnMouseMove(), value))
                {
                    set_OnMouseMove(null);
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseUp()
        {
            var result = FOnMouseUp;
            return result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseUp(TMouseEvent Value)
        {
            FOnMouseUp = Value;
        }
        [Browsable(false)]
        public event TMouseEvent OnMouseUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnMouseUp(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnMouseUp(), value))
                {
                    set_OnMouseUp(null);
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseDown()
        {
            var result = FOnMouseDown;
            return result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseDown(TMouseEvent Value)
        {
            FOnMouseDown = Value;
        }
        [Browsable(false)]
        public event TMouseEvent OnMouseDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnMouseDown(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnMouseDown(), value))
                {
                    set_OnMouseDown(null);
                }
            }
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnAnimate()
        {
            var result = FOnAnimate;
            return result;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnAnimate(TNotifyEvent Value)
        {
            FOnAnimate = Value;
        }
        [Browsable(false)]
        public event TNotifyEvent OnAnimate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnAnimate(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnAnimate(), value))
                {
                    set_OnAnimate(null);
                }
            }
        }
        #endregion
        #endregion

        #region Component Helpers
        /// <summary>
        /// Each member in this region forwards to TComponentHelper with this instance. The explicit
        /// IComponentHooks and IPersistent implementations call the protected virtual versions, so
        /// overrides in derived classes are also reached through the interfaces.
        /// </summary>
        [return: TComponentName]
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }
        [return: TComponentName]
        public string get_Name()
        {
            var result = GetName();
            return result;
        }
        protected internal virtual void SetName([In] [TComponentName] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }
        void IComponentHooks.SetName(string NewName)
        {
            this.SetName(NewName);
        }
        public void set_Name([In] [TComponentName] string NewName)
        {
            SetName(NewName);
        }
        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }
        [return: Variant]
        protected internal object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }
        /// <summary>
        /// Tag is read and written through TComponentHelper, and this class has no field for it.
        /// </summary>
        [Browsable(true)]
        [Variant]
        public object Tag
        {
            [return: Variant]
            get { var result = GetTag(); return result; }
            [param: Variant]
            set { SetTag(value); }
        }
        protected internal void SetTag([Variant] object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }
        protected internal void ChangeName([In] [TComponentName] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }
        void IPersistent.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }
        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }
        void IComponentHooks.GetChildren(TGetChildProc Proc, Component Root)
        {
            this.GetChildren(Proc, Root);
        }
        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }
        Component IComponentHooks.GetChildOwner()
        {
            return this.GetChildOwner();
        }
        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }
        Component IComponentHooks.GetChildParent()
        {
            return this.GetChildParent();
        }
        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }
        MarshalByRefObject IPersistent.GetOwner()
        {
            return this.GetOwner();
        }
        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }
        protected internal void HandleDisposed(object Sender, EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }
        void IComponentHooks.Loaded()
        {
            this.Loaded();
        }
        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
        }
        void IComponentHooks.Notification(Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }
        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }
        void IComponentHooks.PaletteCreated()
        {
            this.PaletteCreated();
        }
        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }
        void IComponentHooks.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }
        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }
        protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
        {
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }
        protected internal void SetInline(bool Value)
        {
            TComponentHelper.SetInline(this, Value);
        }
        protected internal void SetDesignInstance(bool Value)
        {
            TComponentHelper.SetDesignInstance(this, Value);
        }
        protected internal virtual void SetChildOrder(Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }
        void IComponentHooks.SetChildOrder(Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }
        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }
        void IComponentHooks.Updating()
        {
            this.Updating();
        }
        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }
        void IComponentHooks.Updated()
        {
            this.Updated();
        }
        protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }
        void IComponentHooks.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }
        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }
        void IComponentHooks.ValidateContainer(Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }
        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }
        void IComponentHooks.ValidateInsert(Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }
        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }
        void IComponentHooks.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }
        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }
        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }
        public virtual bool ExecuteAction(TBasicAction Action)
        {
            return TComponentHelper.ExecuteAction(this, Action);
        }
        public Component FindComponent([In] string AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }
        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }
        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }
        public TComponentEnumerator GetEnumerator()
        {
            return TComponentHelper.GetEnumerator(this);
        }
        public virtual Component GetParentComponent()
        {
            return TComponentHelper.GetParentComponent(this);
        }
        public virtual string GetNamePath()
        {
            return TComponentHelper.GetNamePath(this);
        }
        public virtual bool HasParent()
        {
            return TComponentHelper.HasParent(this);
        }
        public void InsertComponent(Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }
        public void RemoveComponent(Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }
        public virtual void SetParentComponent(Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }
        public void SetSubComponent(bool IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }
        public virtual bool UpdateAction(TBasicAction Action)
        {
            return TComponentHelper.UpdateAction(this, Action);
        }
        public bool IsImplementorOf([In] [Borland.Delphi.IInterface] object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }
        public bool ReferenceInterface([In] [Borland.Delphi.IInterface] object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }
        /// <summary>
        /// These static forms act on the component passed in rather than on this instance.
        /// </summary>
        public static void ChangeComponentName(Component Instance, [In] string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }
        public static void SetComponentParent(Component Instance, Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }
        #endregion

        #region Persistent Helpers
        /// <summary>
        /// Persistence calls forward to TPersistentHelper. IPersistent.AssignTo goes through the
        /// virtual AssignTo, so an override applies there as well.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }
        void IPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }
        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }
        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }
        #endregion

        #region Object Helpers
        /// <summary>
        /// Object calls forward to TObjectHelper. The static ones take the TrayIconMetaclass class
        /// reference as Self instead of an instance.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        [TMethodAttribute(4u)]
        public static string ClassName(TrayIconMetaclass Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethodAttribute(4u)]
        public static bool ClassNameIs(TrayIconMetaclass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(TrayIconMetaclass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethodAttribute(4u)]
        public static Type ClassInfo(TrayIconMetaclass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethodAttribute(4u)]
        public static bool InheritsFrom(TrayIconMetaclass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(TrayIconMetaclass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethodAttribute(4u)]
        public static string MethodName(TrayIconMetaclass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        #endregion

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TrayIconMetaclass : ClassReference
        {
            /// <summary>
            /// Shared class reference, created by the static constructor below.
            /// </summary>
            public static TrayIconMetaclass SingletonInstance;

            /// <summary>
            /// Stores the type handle of TCustomTrayIcon in the inherited FInstanceTypeHandle,
            /// which ties this class reference to the tray icon type.
            /// </summary>
            public TrayIconMetaclass()
            {
                FInstanceTypeHandle = typeof(TCustomTrayIcon).TypeHandle;
            }
            /// <summary>
            /// The singleton is created first, then the class constructor of TCustomTrayIcon runs.
            /// Touching the metaclass therefore also triggers the ExtCtrls initialization that the
            /// tray icon's static constructor starts.
            /// </summary>
            static TrayIconMetaclass()
            {
                SingletonInstance = new TrayIconMetaclass();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomTrayIcon).TypeHandle);
            }
            /// <summary>
            /// Builds a tray icon for the given owner. The return type is object, so callers must
            /// cast the result.
            /// </summary>
            public virtual object CreateInstance(Component Owner)
            {
                var result = new TCustomTrayIcon(Owner);
                return result;
            }
            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }

        // TCustomTrayIcon
    }
    #endregion
} // Borland.Vcl
