/*
 * Wraps a native combo box for the VCL control layer, routing Windows messages from the combo
 * window and its subclassed edit and list children through one shared filter. EditWndProc and
 * ListWndProc both feed ComboWndProc, which handles focus, keyboard, mouse and designer messages
 * and passes anything unhandled to the child's original window procedure. Settings such as max
 * length, item index and drop-down size are kept in fields, so they survive window recreation and
 * component loading, and are pushed to the handle when it exists. The CNCommand notifications
 * raise the Change, Select, DropDown and CloseUp events, and AdjustDropDown sizes the drop list
 * after each drop-down.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace Borland.Vcl {
  public abstract partial class TCustomCombo : TCustomListControl {
    /// <summary>
    /// Guards Dispose so that a second call does nothing.
    /// </summary>
    internal bool Disposed_;
    /// <summary>
    /// Owned by this control; created in the constructor with Control set to this, and freed in
    /// Dispose.
    /// </summary>
    internal TCanvas FCanvas;
    /// <summary>
    /// Holds the two window-procedure instances made from EditWndProc and ListWndProc; it is null
    /// after Dispose, so the instance getters then return null.
    /// </summary>
    internal TComboChildren FChildInstances;
    internal int FDropDownCount;
    /// <summary>
    /// Cleared to 0 in DestroyWindowHandle together with the edit and list handles.
    /// </summary>
    internal uint FDropHandle;
    /// <summary>
    /// True only while AdjustDropDown resizes the drop window, so WndProc sends WM_SIZE straight to
    /// DefaultHandler instead of the base sizing logic.
    /// </summary>
    internal bool FDroppingDown;
    internal uint FEditHandle;
    /// <summary>
    /// Reset before a drop-down, and set when notification 3 or 4 arrives in the meantime;
    /// CNCommand reads it to repair focus afterwards.
    /// </summary>
    internal bool FFocusChanged;
    internal bool FIsFocused;
    internal int FItemHeight;
    /// <summary>
    /// Item index cached while the component is loading, when the window may not exist yet; Loaded
    /// applies it afterwards.
    /// </summary>
    internal int FItemIndex;
    internal TStrings FItems;
    internal uint FListHandle;
    /// <summary>
    /// Never negative, because SetMaxLength clamps it; CreateWnd sends it to each new window
    /// handle.
    /// </summary>
    internal int FMaxLength;
    internal TNotifyEvent FOnChange;
    internal TNotifyEvent FOnCloseUp;
    internal TNotifyEvent FOnDropDown;
    internal TNotifyEvent FOnSelect;
    /// <summary>
    /// Set to -1 by the constructor and by Clear.
    /// </summary>
    internal int FSaveIndex;

    /// <summary>
    /// Returns null after Dispose has released FChildInstances, so callers must check for null.
    /// </summary>
    internal TFNWndProc GetEditInstance() {
      TFNWndProc result;
      if (FChildInstances != null)
        result = FChildInstances.FEditInstance;
      else
        result = null;
      return result;
    }

    internal TFNWndProc GetListInstance() {
      TFNWndProc result;
      if (FChildInstances != null)
        result = FChildInstances.FListInstance;
      else
        result = null;
      return result;
    }

    [Borland.Delphi.MessageMethod(1)]
    public virtual void WMCreate(ref TWMCreate Message) {
      // The handler takes an object by ref, so the message is boxed and cast back after default
      // handling to pick up any changes.
      object msg = Message;
      DefaultHandler(ref msg);
      Message = msg as TWMCreate;
      // Copies the control's caption into the new window after default creation; an empty caption
      // is skipped.
      if (!string.IsNullOrEmpty(WindowText))
        Borland.Vcl.Units.Windows.SetWindowText(Handle, WindowText);
    }

    [Borland.Delphi.MessageMethod(45316)]
    public virtual void CMCancelMode(ref TCMCancelMode Message) {
      // A cancel-mode message sent by another control closes this drop-down, while one from this
      // control leaves it open.
      if ((object)Message.Sender != (object)this)
        Perform(Borland.Vcl.Units.Messages.CB_SHOWDROPDOWN, 0, 0);
    }

    [Borland.Delphi.MessageMethod(Borland.Vcl.Units.Controls.CM_CTL3DCHANGED)]
    public virtual void CMCtl3DChanged(ref TMessage Message) {
      if (Borland.Vcl.Units.Controls.NewStyleControls)
        RecreateWnd();
      base.CMCtl3DChanged(ref Message);
    }

    [Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.CN_COMMAND)]
    public virtual void CNCommand(ref TWMCommand Message) {
      // Notification codes from the native combo are mapped to events. Codes not listed here are
      // ignored.
      switch (Message.NotifyCode) {
        case 2:
          DblClick();
          break;
        case 5:
          Change();
          break;
        case 7:
          // Cleared first so that only focus notifications arriving during DropDown and
          // AdjustDropDown are detected below.
          FFocusChanged = false;
          DropDown();
          AdjustDropDown();
          if (FFocusChanged) {
            Borland.Vcl.Units.Windows.PostMessage(Handle, 31u, 0, 0);
            // If focus moved away while dropping down, a second message closes the list again.
            if (!FIsFocused)
              Borland.Vcl.Units.Windows.PostMessage(Handle, Borland.Vcl.Units.Messages.CB_SHOWDROPDOWN, 0, 0);
          }
          break;
        case 1:
          // With no selection (-1) nothing happens; otherwise the item text is copied into Text
          // before Click and Select fire.
          if (ItemIndex != -1) {
            Text = Items.get_Strings(ItemIndex);
            Click();
            Select();
          }
          break;
        case 8:
          CloseUp();
          break;
        case 3:
          FIsFocused = true;
          FFocusChanged = true;
          SetIme();
          break;
        case 4:
          FIsFocused = false;
          FFocusChanged = true;
          ResetIme();
          break;
      }
    }

    [Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.WM_DRAWITEM)]
    public virtual void WMDrawItem(ref TWMDrawItem Message) {
      object msg = Message;
      DefaultHandler(ref msg);
      Message = msg as TWMDrawItem;
    }

    [Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.WM_MEASUREITEM)]
    public virtual void WMMeasureItem(ref TWMMeasureItem Message) {
      object msg = Message;
      DefaultHandler(ref msg);
      Message = msg as TWMMeasureItem;
    }

    [Borland.Delphi.MessageMethod(45)]
    public virtual void WMDeleteItem(ref TWMDeleteItem Message) {
      object msg = Message;
      DefaultHandler(ref msg);
      Message = msg as TWMDeleteItem;
    }

    [Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.WM_GETDLGCODE)]
    public virtual void WMGetDlgCode(ref TWMNoParams Message) {
      object msg = Message;
      DefaultHandler(ref msg);
      Message = msg as TWMNoParams;
      // While the list is open, flag 4 is ORed into the default result rather than replacing it.
      if (DroppedDown)
        Message.Result = Message.Result | 4;
    }

    protected internal virtual void AdjustDropDown() {
      // The drop list shows between 1 and DropDownCount rows. For example, with 20 items,
      // DropDownCount 8, ItemHeight 16 and Height 25, count is 8 and the height is 8*16+25+2 =
      // 155. With no items, count is raised to 1.
      int count = ItemCount;
      if (count > DropDownCount)
        count = DropDownCount;
      if (count < 1)
        count = 1;
      // The flag makes WndProc send the resulting WM_SIZE only to DefaultHandler; the finally
      // block clears it even when SetWindowPos throws.
      FDroppingDown = true;
      try {
        Borland.Vcl.Units.Windows.SetWindowPos(FDropHandle, 0u, 0, 0, Width, ItemHeight * count + Height + 2, 158u);
      } finally {
        FDroppingDown = false;
      }
      // A second call on the same window, with zero sizes and different flags, follows the resize.
      Borland.Vcl.Units.Windows.SetWindowPos(FDropHandle, 0u, 0, 0, 0, 0, 87u);
    }

    /// <summary>
    /// Shared filter for the edit and list child windows. ComboWnd is the child receiving the
    /// message and ComboProc is its original procedure. A case that sets handled stops the message
    /// from reaching ComboProc.
    /// </summary>
    protected internal virtual void ComboWndProc(ref TMessage Message, uint ComboWnd, IntPtr ComboProc) {
      try {
        bool handled = false;
        switch (Message.Msg) {
          case Borland.Vcl.Units.Messages.WM_SETFOCUS: {
            TCustomForm form = Borland.Vcl.Units.Forms.GetParentForm(this, true);
            // Focus is refused when a parent form exists and declines to make this control its
            // focused control.
            handled = (object)form != null && !form.SetFocusedControl(this);
            break;
          }
          case Borland.Vcl.Units.Messages.WM_KILLFOCUS:
            // Swallows the kill-focus message while the control is in its own focusing sequence.
            handled = (ControlState & TControlState.csFocusing) != 0;
            break;
          case Borland.Vcl.Units.Messages.WM_GETDLGCODE:
            if (DroppedDown) {
              Message.Result = 4;
              handled = true;
            }
            break;
          case Borland.Vcl.Units.Messages.WM_NCHITTEST:
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0) {
              Message.Result = -1;
              handled = true;
            }
            break;
          case 256:
          case 260: {
            TWMKey key = new TWMKey(Message);
            // Key-down messages go to DoKeyDown from the edit child but not from the list child;
            // the list handles its own.
            handled = ComboWnd != FListHandle && DoKeyDown(ref key);
            break;
          }
          case 258: {
            TWMKey key = new TWMKey(Message);
            if (DoKeyPress(ref key)) {
              handled = true;
            } else if ((key.CharCode == 13 || key.CharCode == 27) && DroppedDown) {
              DroppedDown = false;
              handled = true;
            }
            break;
          }
          case 257:
          case 261: {
            TWMKey key = new TWMKey(Message);
            handled = DoKeyUp(ref key);
            break;
          }
          case Borland.Vcl.Units.Messages.WM_MOUSEMOVE:
            Borland.Vcl.Units.Forms.Application.HintMouseMessage(this, ref Message);
            break;
          case Borland.Vcl.Units.Messages.WM_RBUTTONUP:
            if (Borland.Vcl.Units.StdCtrls.HasPopup(this)) {
              TWMMouse mouse = new TWMMouse(Message);
              TPoint point = default(TPoint);
              point.X = mouse.Pos.X;
              point.Y = mouse.Pos.Y;
              // Converts the click position from the child window's coordinates to the combo
              // window's coordinates before the message is forwarded for popup-menu handling.
              Borland.Vcl.Units.Windows.MapWindowPoints(ComboWnd, Handle, ref point, 1u);
              mouse.Pos = Borland.Vcl.Units.Types.SmallPoint((short)point.X, (short)point.Y);
              WndProc(ref Message);
              handled = true;
            }
            break;
          case 48384:
          case 48386:
          case 48388:
          case 48390:
            WndProc(ref Message);
            handled = true;
            break;
        }
        if (handled)
          return;
        // Unhandled messages reach the child's original procedure, and its result is returned. A
        // double-click is reported to DblClick only after the native handling, and only when
        // csDoubleClicks is set.
        Message.Result = Borland.Vcl.Units.Windows.CallWindowProc(ComboProc, ComboWnd, (uint)Message.Msg, Message.WParam, Message.LParam);
        if (Message.Msg == Borland.Vcl.Units.Messages.WM_LBUTTONDBLCLK && (ControlStyle & TControlStyle.csDoubleClicks) != 0)
          DblClick();
      } catch (Exception e) {
        // Exceptions are not allowed to escape the window procedure. Non-Exception throwables are
        // unwrapped, published as LastException while Application.HandleException runs, then
        // cleared.
        object error = e is RuntimeWrappedException ? ((RuntimeWrappedException)e).WrappedException : e;
        Borland.Delphi.Units.System.LastException = error;
        Borland.Vcl.Units.Forms.Application.HandleException(this);
        Borland.Delphi.Units.System.LastException = null;
      }
    }

    protected internal override void CreateWnd() {
      base.CreateWnd();
      // Applies the stored max length to the new window, because SetMaxLength only sends it when a
      // handle exists.
      Borland.Vcl.Units.StdCtrls.SendMessage(Handle, 321u, FMaxLength, 0);
      // Zeroing the cached child handles keeps ComboWndProc and Focused from comparing against
      // handles of a destroyed window.
      FEditHandle = 0u;
      FListHandle = 0u;
    }

    protected internal virtual void EditWndProc(ref TMessage Message) {
      // Message 274 goes straight to the combo's WndProc, without the child filtering.
      if (Message.Msg == 274) {
        WndProc(ref Message);
        return;
      }
      // Messages 256 through 264 are offered to the parent form first; if WantChildKey claims one,
      // the edit never sees it.
      if (Message.Msg >= 256 && Message.Msg <= 264) {
        TCustomForm form = Borland.Vcl.Units.Forms.GetParentForm(this, true);
        if ((object)form != null && form.WantChildKey(this, ref Message))
          return;
      }
      ComboWndProc(ref Message, FEditHandle, FDefEditProc);
      switch (Message.Msg) {
        case Borland.Vcl.Units.Messages.WM_LBUTTONDOWN:
        case Borland.Vcl.Units.Messages.WM_LBUTTONDBLCLK:
          if (DragMode == TDragMode.dmAutomatic) {
            TPoint point;
            Borland.Vcl.Units.Windows.GetCursorPos(out point);
            // For automatic drag, a button-up is sent to the edit at the current cursor position,
            // converted to client coordinates. This ends the edit's own mouse capture before
            // BeginDrag starts the drag.
            Borland.Vcl.Units.StdCtrls.SendMessage(FEditHandle, Borland.Vcl.Units.Messages.WM_LBUTTONUP, 0, Borland.Vcl.Units.WinUtils.PointToLParam(ScreenToClient(point)));
            BeginDrag(false, -1);
          }
          break;
        case Borland.Vcl.Units.Messages.WM_MOUSEMOVE:
          // Edit mouse moves are performed again on the combo itself, so its own mouse-move
          // handling runs.
          Perform((uint)Message.Msg, Message.WParam, Message.LParam);
          break;
        case Borland.Vcl.Units.Messages.WM_SETFONT:
          if (Borland.Vcl.Units.Controls.NewStyleControls)
            Borland.Vcl.Units.StdCtrls.SendMessage(FEditHandle, Borland.Vcl.Units.Messages.EM_SETMARGINS, 3, 0);
          break;
      }
    }

    protected internal override void WndProc(ref TMessage Message) {
      // At design time the drag and click interception below is skipped.
      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0) {
        // When automatic drag is set and no drag is under way, a left click is dispatched without
        // base.WndProc; csLButtonDown is set first, unless IsControlMouseMsg takes the message.
        if ((Message.Msg == Borland.Vcl.Units.Messages.WM_LBUTTONDOWN || Message.Msg == Borland.Vcl.Units.Messages.WM_LBUTTONDBLCLK) && !Dragging() && DragMode == TDragMode.dmAutomatic) {
          TWMMouse mouse = new TWMMouse(Message);
          if (!IsControlMouseMsg(ref mouse)) {
            ControlState |= TControlState.csLButtonDown;
            object msg = Message;
            Dispatch(ref msg);
            Message = msg as TMessage;
          }
          return;
        }
      }
      switch (Message.Msg) {
        case Borland.Vcl.Units.Messages.WM_SIZE:
          // Only the resize made by AdjustDropDown bypasses the base handler; any other WM_SIZE
          // falls through to it.
          if (FDroppingDown) {
            object msg = Message;
            DefaultHandler(ref msg);
            Message = msg as TMessage;
            return;
          }
          break;
        case 258: {
          TWMKey key = new TWMKey(Message);
          if (DoKeyPress(ref key))
            return;
          if ((key.CharCode == 13 || key.CharCode == 27) && DroppedDown) {
            DroppedDown = false;
            return;
          }
          break;
        }
        default:
          // For messages 306 through 312, WParam is used as a device context: it gets the font and
          // brush colors, and the brush handle is returned as the result.
          if (Message.Msg >= 306 && Message.Msg <= 312) {
            Borland.Vcl.Units.Windows.SetTextColor((uint)Message.WParam, (uint)Borland.Vcl.Units.Graphics.ColorToRGB(Font.Color));
            Borland.Vcl.Units.Windows.SetBkColor((uint)Message.WParam, (uint)Borland.Vcl.Units.Graphics.ColorToRGB(Brush.Color));
            Message.Result = (int)Brush.Handle;
            return;
          }
          break;
      }
      base.WndProc(ref Message);
    }

    protected internal virtual void SetItemHeight(int Value) {
      // Zero and negative heights are ignored; a valid height recreates the window so that the
      // native control uses it.
      if (Value > 0) {
        FItemHeight = Value;
        RecreateWnd();
      }
    }

    protected internal override int GetItemIndex() {
      int result;
      // While loading, the cached index is returned, because the window may not yet reflect it.
      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0)
        result = FItemIndex;
      else
        result = Borland.Vcl.Units.StdCtrls.SendMessage(Handle, 327u, 0, 0);
      return result;
    }

    protected internal bool GetDroppedDown() {
      return Borland.Vcl.Units.StdCtrls.SendMessage(Handle, 343u, 0, 0) != 0;
    }

    protected internal void SendGetEditSel(ref int SelStart, ref int SelEnd) {
      // Each position comes back through its own 4-byte unmanaged buffer. The nested finally
      // blocks free both buffers even if SendMessage or a read throws.
      IntPtr startPtr = Marshal.AllocHGlobal(4);
      try {
        IntPtr endPtr = Marshal.AllocHGlobal(4);
        try {
          Borland.Vcl.Units.StdCtrls.SendMessage(Handle, 320u, startPtr.ToInt32(), endPtr.ToInt32());
          SelStart = Marshal.ReadInt32(startPtr);
          SelEnd = Marshal.ReadInt32(endPtr);
        } finally {
          Marshal.FreeHGlobal(endPtr);
        }
      } finally {
        Marshal.FreeHGlobal(startPtr);
      }
    }

    protected internal int GetSelLength() {
      int selStart = 0, selEnd = 0;
      SendGetEditSel(ref selStart, ref selEnd);
      // For example, start 3 and end 8 give a length of 5.
      return selEnd - selStart;
    }

    protected internal int GetSelStart() {
      int selStart = 0, selEnd = 0;
      SendGetEditSel(ref selStart, ref selEnd);
      return selStart;
    }

    protected internal void ListWndProc(ref TMessage Message) {
      ComboWndProc(ref Message, FListHandle, FDefListProc);
    }

    protected internal override void Loaded() {
      base.Loaded();
      // Applies the item index that SetItemIndex cached during loading; -1 means none was set.
      if (FItemIndex != -1)
        SetItemIndex(FItemIndex);
    }

    protected internal virtual void Change() {
      Changed();
      if ((object)FOnChange != null)
        FOnChange(this);
    }

    protected internal virtual void Select() {
      // An OnSelect handler replaces Change, so OnChange does not fire on a list selection while
      // OnSelect is assigned.
      if ((object)FOnSelect != null)
        FOnSelect(this);
      else
        Change();
    }

    protected internal virtual void DropDown() {
      if ((object)FOnDropDown != null)
        FOnDropDown(this);
    }

    protected internal virtual void CloseUp() {
      if ((object)FOnCloseUp != null)
        FOnCloseUp(this);
    }

    protected internal override void DestroyWindowHandle() {
      // The base destroys the window first; the cached child handles are then zeroed, so that no
      // comparison matches a stale handle.
      base.DestroyWindowHandle();
      FEditHandle = 0u;
      FListHandle = 0u;
      FDropHandle = 0u;
    }

    protected internal void SetDroppedDown(bool Value) {
      Borland.Vcl.Units.StdCtrls.SendMessage(Handle, Borland.Vcl.Units.Messages.CB_SHOWDROPDOWN, Value ? 1 : 0, 0);
      TRect rect = ClientRect;
      // Repaints the whole client area, with erase requested, after the drop-down is shown or
      // hidden.
      Borland.Vcl.Units.Windows.InvalidateRect(Handle, ref rect, unchecked((Borland.Delphi.LongBool)(-1)));
    }

    protected internal void SetSelLength(int Value) {
      TSelection selection = default(TSelection);
      SendGetEditSel(ref selection.StartPos, ref selection.EndPos);
      // The end is moved relative to the current start, and only the low 16 bits of each position
      // are packed. For example, start 3 and Value 5 give end 8, and lParam is 3 | 8<<16 = 524291.
      selection.EndPos = selection.StartPos + Value;
      int lParam = (ushort)selection.StartPos | (ushort)selection.EndPos << 16;
      Borland.Vcl.Units.StdCtrls.SendMessage(Handle, Borland.Vcl.Units.Messages.CB_SETEDITSEL, 0, lParam);
    }

    protected internal void SetSelStart(int Value) {
      TSelection selection = default(TSelection);
      // Start and end are equal, so the caret moves with nothing selected.
      selection.StartPos = Value;
      selection.EndPos = Value;
      int lParam = (ushort)selection.StartPos | (ushort)selection.EndPos << 16;
      Borland.Vcl.Units.StdCtrls.SendMessage(Handle, Borland.Vcl.Units.Messages.CB_SETEDITSEL, 0, lParam);
    }

    protected internal void SetMaxLength(int Value) {
      if (Value < 0)
        Value = 0;
      // Nothing is sent when the value is unchanged or there is no handle yet; CreateWnd sends it
      // later.
      if (FMaxLength != Value) {
        FMaxLength = Value;
        if (HandleAllocated())
          Borland.Vcl.Units.StdCtrls.SendMessage(Handle, 321u, Value, 0);
      }
    }

    protected internal virtual void SetDropDownCount(int Value) {
      // No range check is made here; AdjustDropDown clamps the row count when it uses this value.
      FDropDownCount = Value;
    }

    protected internal override void SetItemIndex(int Value) {
      if ((TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0)
        FItemIndex = Value;
      else if (GetItemIndex() != Value)
        Borland.Vcl.Units.StdCtrls.SendMessage(Handle, Borland.Vcl.Units.Messages.CB_SETCURSEL, Value, 0);
    }

    protected internal virtual void SetItems(TStrings Value) {
      // An existing list keeps its own instance and copies the contents in; only when there is
      // none is the given instance adopted.
      if ((object)FItems != null)
        FItems.Assign(Value);
      else
        FItems = Value;
    }

    protected internal int DropDownCount {
      get { return FDropDownCount; }
      set { SetDropDownCount(value); }
    }

    protected internal uint EditHandle {
      get { return FEditHandle; }
    }

    protected internal TFNWndProc FEditInstance {
      // The getter is synchronized on this instance; it returns null once Dispose has cleared
      // FChildInstances.
      [MethodImpl(MethodImplOptions.Synchronized)]
      get { return GetEditInstance(); }
    }

    protected internal int ItemCount {
      get { return GetItemCount(); }
    }

    protected internal int ItemHeight {
      get { return GetItemHt(); }
      set { SetItemHeight(value); }
    }

    protected internal uint ListHandle {
      get { return FListHandle; }
    }

    protected internal TFNWndProc FListInstance {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get { return GetListInstance(); }
    }

    protected internal int MaxLength {
      get { return FMaxLength; }
      set { SetMaxLength(value); }
    }

    protected internal bool ParentColor {
      get { return base.ParentColor; }
      set { base.ParentColor = value; }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal TNotifyEvent get_OnChange() {
      return FOnChange;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void set_OnChange(TNotifyEvent Value) {
      FOnChange = Value;
    }

    [Browsable(false)]
    protected internal event TNotifyEvent OnChange {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnChange(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        if (get_OnChange() == value)
          set_OnChange(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal TNotifyEvent get_OnDropDown() {
      return FOnDropDown;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void set_OnDropDown(TNotifyEvent Value) {
      FOnDropDown = Value;
    }

    [Browsable(false)]
    protected internal event TNotifyEvent OnDropDown {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnDropDown(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        if (get_OnDropDown() == value)
          set_OnDropDown(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal TNotifyEvent get_OnSelect() {
      return FOnSelect;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void set_OnSelect(TNotifyEvent Value) {
      FOnSelect = Value;
    }

    [Browsable(false)]
    protected internal event TNotifyEvent OnSelect {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnSelect(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        if (get_OnSelect() == value)
          set_OnSelect(null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal TNotifyEvent get_OnCloseUp() {
      return FOnCloseUp;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    protected internal void set_OnCloseUp(TNotifyEvent Value) {
      FOnCloseUp = Value;
    }

    [Browsable(false)]
    protected internal event TNotifyEvent OnCloseUp {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { set_OnCloseUp(value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        if (get_OnCloseUp() == value)
          set_OnCloseUp(null);
      }
    }

    public TCustomCombo(Component AOwner) : base(AOwner) {
      // Both style sets are the same except for csFramed, which is added only when new-style
      // controls are off.
      if (Borland.Vcl.Units.Controls.NewStyleControls)
        ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csFixedHeight | TControlStyle.csReflector | TControlStyle.csPannable;
      else
        ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csFramed | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csFixedHeight | TControlStyle.csReflector | TControlStyle.csPannable;
      // Default size 145 by 25. Item height 16, drop-down count 8 and item index -1 are set below.
      Width = 145;
      Height = 25;
      TabStop = true;
      ParentColor = false;
      FCanvas = new TControlCanvas();
      ((TControlCanvas)FCanvas).Control = this;
      FItemHeight = 16;
      FChildInstances = new TComboChildren();
      // The instances are made from EditWndProc and ListWndProc and kept in FChildInstances, where
      // Dispose frees them.
      FChildInstances.FEditInstance = Borland.Vcl.Units.WinUtils.MakeObjectInstance(new TWndMethod(EditWndProc));
      FChildInstances.FListInstance = Borland.Vcl.Units.WinUtils.MakeObjectInstance(new TWndMethod(ListWndProc));
      FDropDownCount = 8;
      FItemIndex = -1;
      FSaveIndex = -1;
    }

    public override void Dispose() {
      // Teardown order: the window handle, then both window-procedure instances, then the canvas,
      // then the base. Disposed_ is set last, so any later call returns at once.
      if (!Disposed_) {
        if (HandleAllocated())
          DestroyWindowHandle();
        if (FChildInstances != null) {
          if ((object)FListInstance != null)
            Borland.Vcl.Units.WinUtils.FreeObjectInstance(FListInstance);
          FChildInstances.FListInstance = null;
          if ((object)FEditInstance != null)
            Borland.Vcl.Units.WinUtils.FreeObjectInstance(FEditInstance);
          FChildInstances.FEditInstance = null;
          GC.SuppressFinalize(FChildInstances);
          FChildInstances = null;
        }
        object canvas = FCanvas;
        // FreeAndNil takes an object by ref, so the canvas passes through an object local and the
        // null result is copied back.
        Borland.Vcl.Units.SysUtils.FreeAndNil(ref canvas);
        FCanvas = canvas as TCanvas;
        base.Dispose();
        Disposed_ = true;
      }
    }

    public override void AddItem(string Item, object AObject) {
      Items.AddObject(Item, AObject);
    }

    public override void Clear() {
      // Clears the edit text and the items, and resets FSaveIndex to -1.
      SetTextBuf("");
      FItems.Clear();
      FSaveIndex = -1;
    }

    public override void ClearSelection() {
      // Goes through SetItemIndex, so while loading only the cached index is cleared.
      ItemIndex = -1;
    }

    public override void CopySelection(TCustomListControl Destination) {
      // Without a selection (-1) nothing is copied.
      if (ItemIndex != -1)
        Destination.AddItem(Items.get_Strings(ItemIndex), Items.get_Objects(ItemIndex));
    }

    public override void DeleteSelected() {
      if (ItemIndex != -1)
        Items.Delete(ItemIndex);
    }

    public override bool Focused() {
      bool result = false;
      if (HandleAllocated()) {
        uint focus = Borland.Vcl.Units.Windows.GetFocus();
        // The check for a nonzero focus handle matters, because the child handles can be 0.
        // Without it, a GetFocus result of 0 would match a zeroed FEditHandle and report focus
        // when nothing has it.
        result = focus != 0u && (focus == FEditHandle || focus == FListHandle || focus == Handle);
      }
      return result;
    }

    public override int GetCount() {
      return GetItemCount();
    }

    public override void SelectAll() {
      // Uses the same packing as SetSelLength: the low word, the start, is 0 and the high word,
      // the end, is all ones.
      Borland.Vcl.Units.StdCtrls.SendMessage(Handle, Borland.Vcl.Units.Messages.CB_SETEDITSEL, 0, -65536);
    }

    [Browsable(false)]
    public TCanvas Canvas {
      get { return FCanvas; }
    }

    [Browsable(false)]
    public bool DroppedDown {
      get { return GetDroppedDown(); }
      set { SetDroppedDown(value); }
    }

    [Browsable(false)]
    public TStrings Items {
      get { return FItems; }
      set { SetItems(value); }
    }

    [Browsable(false)]
    public int SelLength {
      get { return GetSelLength(); }
      set { SetSelLength(value); }
    }

    [Browsable(false)]
    public int SelStart {
      get { return GetSelStart(); }
      set { SetSelStart(value); }
    }

    [Browsable(false)]
    public bool TabStop {
      get { return base.TabStop; }
      set { base.TabStop = value; }
    }
  }

  public abstract partial class TCustomListControl : TWinControl {
    public virtual void MoveSelection(TCustomListControl Destination) {
      // Copying must come first, because deleting first would remove the item before it could be
      // read and copied.
      CopySelection(Destination);
      DeleteSelected();
    }

    [Browsable(false)]
    public int ItemIndex {
      // Dispatches to the virtual GetItemIndex and SetItemIndex, so TCustomCombo's loading-aware
      // versions apply.
      get { return GetItemIndex(); }
      set { SetItemIndex(value); }
    }

    public TCustomListControl(Component AOwner) : base(AOwner) {
    }
  }
}
