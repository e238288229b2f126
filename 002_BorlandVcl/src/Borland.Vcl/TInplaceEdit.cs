/*
 * A borderless, multiline masked edit box that floats over one grid cell and edits it, deferring
 * most decisions to the owning grid. The grid assigns itself through SetGrid, places the box with
 * Move or UpdateLoc, and fills it with UpdateContents; Hide shrinks it to zero size and hands
 * focus back to the grid. KeyDown sends navigation keys to the grid and zeroes them so the edit
 * never sees them. KeyPress filters characters through the grid's CanEditAcceptKey and
 * CanEditModify. Nearly every member dereferences Grid, so SetGrid must run before any input,
 * focus or paint handling.
 */
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;
namespace Borland.Vcl {
   [Borland.Delphi.TUnitNameAttribute("Borland.Vcl.Grids")]
   public partial class TInplaceEdit : TCustomMaskEdit {
      /// <summary>
      /// Compared with the message time in WndProc; a left-button-down within the system
      /// double-click interval of it becomes a double-click, and it is reset to 0 after each such
      /// message.
      /// </summary>
      internal int FClickTime;
      /// <summary>
      /// The owning grid, assigned only through SetGrid and read through Grid.
      /// </summary>
      internal TCustomGrid FGrid;

      [ComVisible(false)]
      [CLSCompliant(false)]
      public partial class InplaceEditClass : TCustomMaskEdit.MaskEditClassFactory {
         public static new InplaceEditClass Instance2;
         public InplaceEditClass() {
            FInstanceTypeHandle = typeof(TInplaceEdit).TypeHandle;
            FClassParent = TCustomMaskEdit.MaskEditClassFactory.Instance;
         }
         /// <summary>
         /// Builds the shared factory and forces TInplaceEdit's static constructor, which in turn
         /// initialises the Grids unit.
         /// </summary>
         static InplaceEditClass() {
            Instance2 = new TInplaceEdit.InplaceEditClass();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInplaceEdit).TypeHandle);
         }
         public override object CreateInstance(System.ComponentModel.Component AOwner) {
            object Result = new TInplaceEdit(AOwner);
            return Result;
         }
      }
      static TInplaceEdit() {
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Grids).TypeHandle);
      }
      /// <summary>
      /// An empty rectangle hides the editor instead of moving it.
      /// </summary>
      internal void InternalMove([In] TRect Loc, bool Redraw) {
         if (Borland.Vcl.Units.Types.IsRectEmpty(Loc)) {
            {
               Hide();
               return;
            }
         }
         // Makes sure a window exists before Handle is passed to the Win32 calls below.
         CreateHandle();
         // A hidden editor is always repainted after the move, even when UpdateLoc asked for no
         // redraw.
         Redraw = Redraw || (Borland.Vcl.Units.Windows.IsWindowVisible(Handle) == false);
         Invalidate();
         // Width and height come from the corners, e.g. Left 10 and Right 90 give width 80.
         Borland.Vcl.Units.Windows.SetWindowPos(Handle, 0, Loc.Left, Loc.Top, Loc.Right - Loc.Left, Loc.Bottom - Loc.Top, 72);
         // The new size needs a new formatting rectangle.
         BoundsChanged();
         if (Redraw) {
            Invalidate();
         }
         // Keeps keyboard focus in the editor while the grid holds it.
         if (Grid.Focused()) {
            Borland.Vcl.Units.Windows.SetFocus(Handle);
         }
      }
      internal void SetGrid(TCustomGrid Value) {
         FGrid = Value;
      }
      /// <summary>
      /// Flat and borderless so it blends into the cell; TabStop is off because Tab is routed to
      /// the grid instead.
      /// </summary>
      public TInplaceEdit(Component AOwner) : base(AOwner) {
         ParentCtl3D = false;
         Ctl3D = false;
         TabStop = false;
         BorderStyle = TBorderStyle.bsNone;
         DoubleBuffered = false;
      }
      /// <summary>
      /// Clears the selection via EM_SETSEL; used after F2 and when Enter toggles off a full
      /// selection.
      /// </summary>
      public void Deselect() {
         Borland.Vcl.Units.Windows.SendMessage(Handle, Borland.Vcl.Units.Windows.EM_SETSEL, int.MaxValue, -1);
      }
      /// <summary>
      /// The empty body means showing changes do nothing here; visibility is driven by SetWindowPos
      /// in InternalMove and Hide.
      /// </summary>
      [Borland.Delphi.MessageMethodAttribute(45081)]
      public virtual void CMShowingChanged(ref TMessage Message) {
      }
      [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_GETDLGCODE)]
      public virtual void WMGetDlgCode(ref TWMNoParams Message) {
         object Msg = Message;
         DefaultHandler(ref Msg);
         Message = Msg as TWMNoParams;
         // With goTabs the edit asks for Tab keys, so KeyDown receives them and can pass them to
         // the grid.
         if ((Grid.Options & TGridOptions.goTabs) != 0) {
            Message.Result = Message.Result | 2 /* DLGC_WANTTAB */;
         }
      }
      [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_PASTE)]
      public virtual void WMPaste(ref TMessage Message) {
         if (EditCanModify()) {
            base.WMPaste(ref Message);
         }
      }
      [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_CUT)]
      public virtual void WMCut(ref TMessage Message) {
         if (EditCanModify()) {
            base.WMCut(ref Message);
         }
      }
      [Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_CLEAR)]
      public virtual void WMClear(ref TMessage Message) {
         // Clearing goes straight to the default handler, only when the grid allows edits.
         if (EditCanModify()) {
            object Msg = Message;
            DefaultHandler(ref Msg);
            Message = Msg as TMessage;
         }
      }
      protected internal override void CreateParams(ref TCreateParams Params) {
         base.CreateParams(ref Params);
         // EM_SETRECTNP in BoundsChanged is processed only by multiline edit controls.
         Params.Style = Params.Style | Borland.Vcl.Units.Windows.ES_MULTILINE;
      }
      protected internal override void DblClick() {
         Grid.DblClick();
      }
      /// <summary>
      /// Wheel scrolling acts on the grid, not on the editor text.
      /// </summary>
      protected internal override bool DoMouseWheel(TShiftState Shift, int WheelDelta, TPoint MousePos) {
         bool Result = Grid.DoMouseWheel(Shift, WheelDelta, MousePos);
         return Result;
      }
      protected internal override bool EditCanModify() {
         bool Result = Grid.CanEditModify();
         return Result;
      }
      protected internal override void KeyDown(ref ushort Key, TShiftState Shift) {
         TShiftState Shift_ = Shift;
         switch (Key) {
            // Home and Left leave the text for the grid only with goAlwaysShowEditor and either
            // Ctrl held or the caret at the start; otherwise they move the caret.
            case 36: /* VK_HOME */
               if (Key_Active() && (Key_Ctrl(Shift_) || Key_CursorAtStart())) {
                  {
                     Key_DoGridKeyDown(ref Key, Shift_);
                  }
               }
               break;
            case 35: /* VK_END */
               if (Key_Active() && (Key_Ctrl(Shift_) || Key_CursorAtEnd())) {
                  {
                     Key_DoGridKeyDown(ref Key, Shift_);
                  }
               }
               break;
            case 37: /* VK_LEFT */
               if (Key_Active() && (Key_Ctrl(Shift_) || Key_CursorAtStart())) {
                  {
                     Key_DoGridKeyDown(ref Key, Shift_);
                  }
               }
               break;
            case 39: /* VK_RIGHT */
               if (Key_Active() && (Key_Ctrl(Shift_) || Key_CursorAtEnd())) {
                  {
                     Key_DoGridKeyDown(ref Key, Shift_);
                  }
               }
               break;
            case 38: /* VK_UP */
               Key_DoGridKeyDown(ref Key, Shift_);
               break;
            case 40: /* VK_DOWN */
               Key_DoGridKeyDown(ref Key, Shift_);
               break;
            // Plain Insert goes to the grid; Shift+Insert (paste) is discarded when the grid
            // forbids edits.
            case 45: /* VK_INSERT */
               if (Shift_ == 0) {
                  Key_DoGridKeyDown(ref Key, Shift_);
               }
               else  if (Shift_ == TShiftState.ssShift && !Grid.CanEditModify()) {
                  Key = 0;
               }
               break;
            case 46: /* VK_DELETE */
               // Ctrl+Delete goes to the grid; plain Delete is discarded when the grid forbids
               // edits.
               if (Key_Ctrl(Shift_)) {
                  Key_DoGridKeyDown(ref Key, Shift_);
               }
               else  if (!Grid.CanEditModify()) {
                  Key = 0;
               }
               break;
            case 27: /* VK_ESCAPE */
               Key_DoGridKeyDown(ref Key, Shift_);
               break;
            case 33: /* VK_PRIOR */
               Key_DoGridKeyDown(ref Key, Shift_);
               break;
            case 34: /* VK_NEXT */
               Key_DoGridKeyDown(ref Key, Shift_);
               break;
            case 113: /* VK_F2 */
               // The grid's OnKeyDown handler sees F2 first; if it leaves the key unchanged, the
               // selection is cleared and the method returns without running that handler again or
               // the base handling.
               Key_DoOnKeyDown(ref Key, Shift_);
               if (Key == 113) {
                  Deselect();
                  return;
               }
               break;
            case 9: /* VK_TAB */
               if ((Shift_ & TShiftState.ssAlt) == 0) {
                  Key_DoGridKeyDown(ref Key, Shift_);
               }
               break;
         }
         // Keys still nonzero get the grid's OnKeyDown and then normal edit handling; keys routed
         // to the grid were already zeroed.
         if (Key != 0) {
            Key_DoOnKeyDown(ref Key, Shift_);
            base.KeyDown(ref Key, Shift_);
         }
      }
      protected internal override void KeyPress(ref Char Key) {
         int SelStart = default(int), SelEnd = default(int);
         // The grid sees each character first and may change or zero it.
         Grid.KeyPress(ref Key);
         // A printable character the grid rejects is dropped with a beep.
         if (Key >= ' ' && !Grid.CanEditAcceptKey(Key)) {
            Key = '\0';
            Borland.Vcl.Units.Windows.MessageBeep(0);
         }
         switch (Key) {
            case '\u000d': /*VK_RETURN*/
               SendGetSel(ref SelStart, ref SelEnd);
               // Enter toggles the selection: with "abcde" fully selected (0 to 5) it deselects,
               // otherwise it selects everything; Enter itself never reaches the edit.
               if (SelStart == 0 && SelEnd == GetTextLen()) {
                  Deselect();
               }
               else {
                  SelectAll();
               }
               Key = '\0';
               break;
            case '\u0008': /*VK_BACK*/
            case '\u0016': /*Ctrl+V*/
            case '\u0018': /*Ctrl+X*/
               if (!Grid.CanEditModify()) {
                  Key = '\0';
               }
               break;
            // Tab and Escape are swallowed here because KeyDown already passed them to the grid.
            case '\u0009': /*VK_TAB*/
            case '\u001B': /*VK_ESCAPE*/
               Key = '\0';
               break;
            default:
               // Control characters below space pass through; printable ones are dropped when the
               // grid forbids edits.
               if (Key >= ' ' && !Grid.CanEditModify()) {
                  Key = '\0';
               }
               break;
         }
         if (Key != 0) {
            base.KeyPress(ref Key);
         }
      }
      protected internal override void KeyUp(ref ushort Key, TShiftState Shift) {
         Grid.KeyUp(ref Key, Shift);
      }
      protected internal virtual void BoundsChanged() {
         // Insets the text area by 2 pixels left, top and right, e.g. a 100 by 20 editor gets (2,
         // 2, 98, 20).
         TRect R = Borland.Vcl.Units.Types.Rect(2, 2, Width - 2, Height);
         // EM_SETRECTNP takes a pointer, so the rectangle is copied to unmanaged memory and freed
         // in the finally block even if sending fails.
         IntPtr P = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TRect)));
         try {
            Marshal.StructureToPtr(R, P, false);
            Borland.Vcl.Units.Windows.SendMessage(Handle, Borland.Vcl.Units.Windows.EM_SETRECTNP, 0, (int)P);
         }
         finally {
            Marshal.FreeHGlobal(P);
         }
         Borland.Vcl.Units.Windows.SendMessage(Handle, Borland.Vcl.Units.Windows.EM_SCROLLCARET, 0, 0);
      }
      /// <summary>
      /// Text is cleared before the mask changes so the new mask is not applied to the previous
      /// cell's text; the mask is set before the new text is assigned.
      /// </summary>
      protected internal virtual void UpdateContents() {
         Text = "";
         EditMask = Grid.GetEditMask(Grid.Col, Grid.Row);
         Text = Grid.GetEditText(Grid.Col, Grid.Row);
         MaxLength = Grid.GetEditLimit();
      }
      public void Hide() {
         // Acts only on an existing, visible window; the editor is hidden with zero size, and
         // focus returns to the grid if the editor had it.
         if (HandleAllocated() && Borland.Vcl.Units.Windows.IsWindowVisible(Handle) != false) {
            Invalidate();
            Borland.Vcl.Units.Windows.SetWindowPos(Handle, 0, 0, 0, 0, 0, Borland.Vcl.Units.Windows.SWP_HIDEWINDOW + Borland.Vcl.Units.Windows.SWP_NOREDRAW + Borland.Vcl.Units.Windows.SWP_NOZORDER);
            if (Focused()) {
               Borland.Vcl.Units.Windows.SetFocus(Grid.Handle);
            }
         }
      }
      /// <summary>
      /// Repaints the whole editor with erase, then maps its client rectangle into grid coordinates
      /// and repaints that grid area without erase.
      /// </summary>
      public void Invalidate() {
         Borland.Vcl.Units.Windows.ValidateRect(Handle, IntPtr.Zero);
         Borland.Vcl.Units.Windows.InvalidateRect(Handle, IntPtr.Zero, true);
         TRect R = default(TRect);
         Borland.Vcl.Units.Windows.GetClientRect(Handle, out R);
         Borland.Vcl.Units.Windows.MapWindowPoints(Handle, Grid.Handle, ref R, 2);
         Borland.Vcl.Units.Windows.ValidateRect(Grid.Handle, ref R);
         Borland.Vcl.Units.Windows.InvalidateRect(Grid.Handle, ref R, false);
      }
      public void Move([In] TRect Loc) {
         InternalMove(Loc, true);
      }
      /// <summary>
      /// The window rectangle is in screen coordinates, so it is mapped from the desktop (handle 0)
      /// into grid client coordinates before comparing.
      /// </summary>
      public bool PosEqual([In] TRect Rect) {
         bool Result = default(bool);
         TRect R = default(TRect);
         Borland.Vcl.Units.Windows.GetWindowRect(Handle, out R);
         Borland.Vcl.Units.Windows.MapWindowPoints(0, Grid.Handle, ref R, 2);
         Result = Borland.Vcl.Units.Types.EqualRect(Rect, R);
         return Result;
      }
      public void SetFocus() {
         if (Borland.Vcl.Units.Windows.IsWindowVisible(Handle) != false) {
            Borland.Vcl.Units.Windows.SetFocus(Handle);
         }
      }
      /// <summary>
      /// Unlike Move, it forces no repaint unless the editor was hidden.
      /// </summary>
      public void UpdateLoc([In] TRect Loc) {
         InternalMove(Loc, false);
      }
      protected internal override void WndProc(ref TMessage Message) {
         switch (Message.Msg) {
            case Borland.Vcl.Units.Messages.WM_SETFOCUS: /*WM_SETFOCUS*/
               // Focus is accepted only if there is no parent form or the form agrees to make the
               // grid its focused control; in both cases base.WndProc is skipped.
               if (Borland.Vcl.Units.Forms.GetParentForm(this, true) == null || Borland.Vcl.Units.Forms.GetParentForm(this, true).SetFocusedControl(Grid)) {
                  object Msg = Message;
                  Dispatch(ref Msg);
                  Message = Msg as TMessage;
               }
               return;
            case Borland.Vcl.Units.Messages.WM_LBUTTONDOWN: /*WM_LBUTTONDOWN*/
               // The unsigned difference survives tick-count wraparound; e.g. FClickTime 1000,
               // message time 1300 and a 500 ms interval give 300, so the click becomes
               // WM_LBUTTONDBLCLK.
               if (unchecked((uint)(Borland.Vcl.Units.Windows.GetMessageTime() - FClickTime)) < Borland.Vcl.Units.Windows.GetDoubleClickTime()) {
                  Message.Msg = 515; /*WM_LBUTTONDBLCLK*/
               }
               FClickTime = 0;
               break;
         }
         base.WndProc(ref Message);
      }
      public bool Visible() {
         bool Result = default(bool);
         Result = Borland.Vcl.Units.Windows.IsWindowVisible(Handle) != false;
         return Result;
      }
      protected internal TCustomGrid Grid {
         get {
            TCustomGrid Result = default(TCustomGrid);
            Result = FGrid;
            return Result;
         }
      }
      /// <summary>
      /// Zeroing Key keeps KeyDown from also handing the key to the edit.
      /// </summary>
      private void Key_DoGridKeyDown(ref ushort Key, TShiftState Shift) {
         Grid.KeyDown(ref Key, Shift);
         Key = 0;
      }
      /// <summary>
      /// The grid's OnKeyDown handler runs with the grid as sender and may change Key.
      /// </summary>
      private void Key_DoOnKeyDown(ref ushort Key, TShiftState Shift) {
         TKeyEvent Tmp_Event = default(TKeyEvent);
         Tmp_Event = Grid.get_OnKeyDown();
         if (Tmp_Event != null) {
            Tmp_Event(Grid, ref Key, Shift);
         }
      }
      /// <summary>
      /// Without goAlwaysShowEditor, Home, End, Left and Right always stay inside the text.
      /// </summary>
      private bool Key_Active() {
         bool Result = default(bool);
         Result = (Grid.Options & TGridOptions.goAlwaysShowEditor) != 0;
         return Result;
      }
      private bool Key_Ctrl(TShiftState Shift) {
         bool Result = default(bool);
         Result = (Shift & TShiftState.ssCtrl) != 0;
         return Result;
      }
      private void Key_GetSelection(out TSelection RX) {
         RX = new TSelection();
         SendGetSel(ref RX.StartPos, ref RX.EndPos);
      }
      /// <summary>
      /// Packs the caret's pixel position into low and high words for EM_CHARFROMPOS, e.g. (30, 2)
      /// gives 131102. The result is compared whole; its high word is the line index, 0 on the
      /// first line.
      /// </summary>
      private int Key_GetCaretPos() {
         int Result = default(int);
         ushort X_Small = default(ushort), 
         Y_Small = default(ushort);
         int LPARAM_Ret = default(int);
         TPoint R = default(TPoint);
         Borland.Vcl.Units.Windows.GetCaretPos(out R);
         X_Small = unchecked((ushort)R.X);
         Y_Small = unchecked((ushort)R.Y);
         LPARAM_Ret = X_Small | Y_Small << 16;
         Result = Borland.Vcl.Units.Windows.SendMessage(Handle, Borland.Vcl.Units.Windows.EM_CHARFROMPOS, 0, LPARAM_Ret);
         return Result;
      }
      /// <summary>
      /// For "abc" this holds with selection 3..3 or 0..3, but not 1..3; the caret must also be at
      /// index 3.
      /// </summary>
      private bool Key_CursorAtEnd() {
         bool Result = default(bool);
         TSelection R = default(TSelection);
         Key_GetSelection(out R);
         Result = Key_GetCaretPos() == GetTextLen() && (R.StartPos == 0 || R.EndPos == R.StartPos) && R.EndPos == GetTextLen();
         return Result;
      }
      /// <summary>
      /// Holds when the caret is at index 0 and the selection is empty at 0 or covers the whole
      /// text.
      /// </summary>
      private bool Key_CursorAtStart() {
         bool Result = default(bool);
         TSelection R = default(TSelection);
         Key_GetSelection(out R);
         Result = Key_GetCaretPos() == 0 && R.StartPos == 0 && (R.EndPos == 0 || R.EndPos == GetTextLen());
         return Result;
      }
   }
}
