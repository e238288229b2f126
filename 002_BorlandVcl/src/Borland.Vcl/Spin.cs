/*
 * Builds a spin control from two stacked speed buttons that repeat their clicks while held.
 * TSpinButton creates both children, sends their clicks to OnUpClick or OnDownClick by comparing
 * the sender with the up button, and keeps one child marked as focused through the TimeBtnState
 * flags that the child reads when it paints. Size changes, the end of loading and SetBounds all
 * pass through AdjustSize, which enforces a minimum width and splits the height between the two
 * buttons. TTimerSpeedButton arms a timer on mouse down that first waits 400 ms and then fires
 * every 100 ms, calling Click while the button stays down and the mouse is captured. The arrow
 * keys and Space drive the same click path from the keyboard.
 */
using Borland.Delphi;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Borland.Vcl
{
	[TUnitName("Borland.Vcl.Spin")]
	public partial class TSpinButton : TWinControl
	{
		internal TTimerSpeedButton FDownButton;
		/// <summary>
		/// Optional control that takes keyboard focus when a button is pressed; Notification sets
		/// it back to null when that component is removed.
		/// </summary>
		internal TWinControl FFocusControl;
		/// <summary>
		/// Child that carries the focus rectangle. It is set to the up button in the constructor,
		/// and the focus handlers dereference it without a null check.
		/// </summary>
		internal TTimerSpeedButton FFocusedButton;
		/// <summary>
		/// The down and up handlers each hold a single delegate, and BtnClick calls it with the
		/// spin control as sender.
		/// </summary>
		internal TNotifyEvent FOnDownClick;
		internal TNotifyEvent FOnUpClick;
		internal TTimerSpeedButton FUpButton;

		[ComVisible(false), CLSCompliant(false)]
		public class SpinButtonFactory : TWinControl.WinControlFactory
		{
			/// <summary>
			/// Creates the single factory instance and forces TSpinButton's class constructor to
			/// run as well.
			/// </summary>
			static SpinButtonFactory() { instance = new SpinButtonFactory(); RuntimeHelpers.RunClassConstructor(typeof(TSpinButton).TypeHandle); }
			public SpinButtonFactory() { FInstanceTypeHandle = typeof(TSpinButton).TypeHandle; FClassParent = TWinControl.WinControlFactory.DefaultInstance; }
			static SpinButtonFactory instance;
			public override object CreateInstance(System.ComponentModel.Component AOwner) { return new TSpinButton(AOwner); }
		}

		static TSpinButton()
		{
			// Runs the class constructor of Units.Spin before this type is first used.
			RuntimeHelpers.RunClassConstructor(typeof(Units.Spin).TypeHandle);
		}

		/// <summary>
		/// Routes the click and mouse-down of both children to the same handlers, which tell the
		/// buttons apart by Sender. tbAllowTimer turns on auto-repeat in the child's MouseDown.
		/// </summary>
		internal TTimerSpeedButton CreateButton()
		{
			TTimerSpeedButton b = new TTimerSpeedButton(this);
			b.set_OnClick(BtnClick);
			b.set_OnMouseDown(BtnMouseDown);
			b.Visible = true;
			b.Enabled = true;
			b.TimeBtnState = TTimeBtnState.tbAllowTimer;
			b.Parent = this;
			return b;
		}

		internal TBitmap GetUpGlyph()
		{
			TBitmap b = FUpButton.Glyph;
			return b;
		}

		internal TBitmap GetDownGlyph()
		{
			TBitmap b = FDownButton.Glyph;
			return b;
		}

		/// <summary>
		/// Null does not clear the image. It loads the embedded "spinup" bitmap, resets NumGlyphs
		/// to its minimum and repaints. The constructor relies on this path by assigning null.
		/// </summary>
		internal void SetUpGlyph(TBitmap Value)
		{
			if( Value != null)
			{
				FUpButton.Glyph = Value;
			}
			else
			{
				FUpButton.Glyph.LoadFromResourceName("spinup", "Borland.Vcl.Spin", System.Reflection.Assembly.GetExecutingAssembly(), null);
				FUpButton.NumGlyphs = TNumGlyphs.MinValue;
				FUpButton.Invalidate();
			}
		}

		/// <summary>
		/// Same as SetUpGlyph, but for the down button and the embedded "spindown" bitmap.
		/// </summary>
		internal void SetDownGlyph(TBitmap Value)
		{
			if( Value != null)
			{
				FDownButton.Glyph = Value;
			}
			else
			{
				FDownButton.Glyph.LoadFromResourceName("spindown", "Borland.Vcl.Spin", System.Reflection.Assembly.GetExecutingAssembly(), null);
				FDownButton.NumGlyphs = TNumGlyphs.MinValue;
				FDownButton.Invalidate();
			}
		}

		internal TNumGlyphs GetUpNumGlyphs()
		{
			TNumGlyphs b = FUpButton.NumGlyphs;
			return b;
		}

		internal TNumGlyphs GetDownNumGlyphs()
		{
			TNumGlyphs b = FDownButton.NumGlyphs;
			return b;
		}

		internal void SetUpNumGlyphs(TNumGlyphs Value)
		{
			FUpButton.NumGlyphs = Value;
		}

		internal void SetDownNumGlyphs(TNumGlyphs Value)
		{
			FDownButton.NumGlyphs = Value;
		}

		/// <summary>
		/// Any sender other than FUpButton counts as a down click, including clicks raised by
		/// KeyDown and by the repeat timer.
		/// </summary>
		internal void BtnClick(object Sender)
		{
			if( Equals(Sender, FUpButton))
			{
				if( FOnUpClick != null)
					FOnUpClick(this);
			}
			else
			{
				if( FOnDownClick != null)
					FOnDownClick(this);
			}
		}

		/// <summary>
		/// Reacts to the left button only. It first moves the focus rectangle to the pressed child,
		/// then gives keyboard focus to FocusControl if that control can accept it and does not
		/// already hold it. Otherwise it focuses the spin control itself when TabStop is set.
		/// </summary>
		internal void BtnMouseDown(Object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			if (Button == TMouseButton.mbLeft)
			{
				SetFocusBtn(Sender as TTimerSpeedButton);
				if( FFocusControl != null && FFocusControl.TabStop && FFocusControl.CanFocus() && Units.Windows.GetFocus() != FFocusControl.Handle)
					FFocusControl.SetFocus();
				else
					if( TabStop && Units.Windows.GetFocus() != Handle && CanFocus())
						SetFocus();
			}
		}

		/// <summary>
		/// Does nothing unless TabStop is set, the control can focus and the button actually
		/// changes. So with TabStop off, FFocusedButton stays the up button, and Space keeps
		/// clicking it.
		/// </summary>
		internal void SetFocusBtn(TTimerSpeedButton Btn)
		{
			if( TabStop && CanFocus() && !Equals(Btn, FFocusedButton))
			{
				FFocusedButton.TimeBtnState &= ~TTimeBtnState.tbFocusRect;
				FFocusedButton = Btn;
				// The new button shows the rectangle only if this control's window currently holds
				// focus; otherwise WMSetFocus draws it later.
				if( Units.Windows.GetFocus() == Handle)
				{
					FFocusedButton.TimeBtnState |= TTimeBtnState.tbFocusRect;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Skipped while the component is loading and while FUpButton is still null during
		/// construction. Loaded applies the deferred layout.
		/// </summary>
		internal void AdjustSize(ref int W, ref int H)
		{
			if( FUpButton != null && (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
			{
				// A width below 15 is raised to 15 and written back through the ref parameter, so
				// callers resize the control itself too.
				if( W < 15) W = 15;
				FUpButton.SetBounds(0, 0, W, H / 2);
				// The up button takes the top half, rounded down, and the down button starts one
				// pixel higher so the two overlap. For example, with H=25 the up button is 12
				// high, and the down button starts at 11 with height 25-12+1=14, ending exactly at
				// 25.
				FDownButton.SetBounds(0, FUpButton.Height - 1, W, H - FUpButton.Height + 1);
			}
		}

		[MessageMethod(Units.Messages.WM_SIZE)]
		public virtual void WMSize(ref TWMSize Message)
		{
			// Calls base.SetBounds directly so the override does not clamp a second time, and only
			// when AdjustSize changed the size.
			base.WMSize(ref Message);
			int W = Width;
			int H = Height;
			AdjustSize(ref W, ref H);
			if( W != Width || H != Height)
				base.SetBounds(Left, Top, W, H);
			Message.Result = 0;
		}

		[MessageMethod(Units.Messages.WM_SETFOCUS)]
		public virtual void WMSetFocus(ref TWMSetFocus Message)
		{
			// Redraws the focus rectangle on whichever child is current when the window gains
			// focus; WMKillFocus removes it again.
			FFocusedButton.TimeBtnState |= TTimeBtnState.tbFocusRect;
			FFocusedButton.Invalidate();
		}

		[MessageMethod(Units.Messages.WM_KILLFOCUS)]
		public virtual void WMKillFocus(ref TWMKillFocus Message)
		{
			FFocusedButton.TimeBtnState &= ~TTimeBtnState.tbFocusRect;
			FFocusedButton.Invalidate();
		}

		[MessageMethod(Units.Messages.WM_GETDLGCODE)]
		public virtual void WMGetDlgCode(ref TWMNoParams Message)
		{
			// Asks the dialog manager to pass arrow keys to this control, so they reach KeyDown
			// instead of moving focus between controls.
			Message.Result = Units.Windows.DLGC_WANTARROWS;
		}

		protected internal override void Loaded()
		{
			base.Loaded();
			// Applies the layout that AdjustSize skipped while csLoading was set.
			int W = Width;
			int H = Height;
			AdjustSize(ref W, ref H);
			if( W != Width || H != Height)
				base.SetBounds(Left, Top, W, H);
		}

		protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
		{
			// Up and Down move the focus rectangle and click the matching button, which reaches
			// BtnClick and its events. Space clicks the currently focused child. Other keys are
			// ignored, and Key is left unchanged.
			switch (Key)
			{
				case Units.Windows.VK_UP:
					SetFocusBtn(FUpButton);
					FUpButton.Click();
					break;
				case Units.Windows.VK_DOWN:
					SetFocusBtn(FDownButton);
					FDownButton.Click();
					break;
				case Units.Windows.VK_SPACE:
					FFocusedButton.Click();
					break;
			}
		}

		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			// Dropping the reference stops BtnMouseDown from touching a removed control.
			if( Operation == TOperation.opRemove && Equals(AComponent, FFocusControl))
				FFocusControl = null;
		}

		public TSpinButton(Component AOwner) : base(AOwner)
		{
			// Removes csAcceptsControls and csSetCaption, then adds csFramed and csOpaque. The
			// frame is removed again when visual themes are active.
			ControlStyle = ControlStyle & ~(TControlStyle.csAcceptsControls | TControlStyle.csSetCaption) | TControlStyle.csFramed | TControlStyle.csOpaque;
			if( Units.Themes.ThemeServices().ThemesEnabled)
				ControlStyle &= ~TControlStyle.csFramed;
			// Both buttons must exist before the glyph assignments, which dereference them, and
			// before Width and Height are set, so that the sizing path can lay them out.
			FUpButton = CreateButton();
			FDownButton = CreateButton();
			UpGlyph = null;
			DownGlyph = null;
			Width = 20;
			Height = 25;
			FFocusedButton = FUpButton;
		}

		public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			// Clamps the requested width before the base call, so once loading has finished the
			// control never becomes narrower than 15.
			int W = AWidth;
			int H = AHeight;
			AdjustSize(ref W, ref H);
			base.SetBounds(ALeft, ATop, W, H);
		}

		/// <summary>
		/// This property and the ones that follow republish inherited members unchanged; their
		/// attributes only set designer visibility and default values.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[DefaultValue(TAlign.alNone)]
		public TAlign Align {
			get { TAlign b = base.Align; return b; } 
			set { base.Align = value; } 
		}

		public TAnchors Anchors {
			get { TAnchors b = base.Anchors; return b; } 
			set { base.Anchors = value; } 
		}

		/// <summary>
		/// Passes on the base class's decision about whether Anchors needs to be stored; the other
		/// stored_ methods work the same way.
		/// </summary>
		public bool stored_Anchors()
		{
			bool b = base.stored_Anchors();
			return b;
		}

		[System.ComponentModel.Browsable(true)]
		public TSizeConstraints Constraints {
			get { TSizeConstraints b = base.Constraints; return b; } 
			[param: In]
			set { base.Constraints = value; } 
		}

		public bool Ctl3D {
			get { bool b = base.Ctl3D; return b; } 
			set { base.Ctl3D = value; } 
		}

		public bool stored_Ctl3D()
		{
			bool b = base.stored_Ctl3D();
			return b;
		}

		/// <summary>
		/// Assigning null restores the built-in arrow image; see SetDownGlyph.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public TBitmap DownGlyph {
			get { TBitmap b = GetDownGlyph(); return b; } 
			set { SetDownGlyph(value); } 
		}

		[System.ComponentModel.Browsable(true)]
		[DefaultValue((short)1)]
		public TNumGlyphs DownNumGlyphs {
			get { TNumGlyphs b = GetDownNumGlyphs(); return b; } 
			set { SetDownNumGlyphs(value); } 
		}

		[System.ComponentModel.Browsable(true)]
		[DefaultValue((short)(-12))]
		public TCursor DragCursor {
			get { TCursor b = base.DragCursor; return b; } 
			set { base.DragCursor = value; } 
		}

		[System.ComponentModel.Browsable(true)]
		[DefaultValue(TDragKind.dkDrag)]
		public TDragKind DragKind {
			get { TDragKind b = base.DragKind; return b; } 
			set { base.DragKind = value; } 
		}

		[System.ComponentModel.Browsable(true)]
		[DefaultValue(TDragMode.dmManual)]
		public TDragMode DragMode {
			get { TDragMode b = base.DragMode; return b; } 
			set { base.DragMode = value; } 
		}

		public bool Enabled {
			get { bool b = base.Enabled; return b; } 
			set { base.Enabled = value; } 
		}

		public bool stored_Enabled()
		{
			bool b = base.stored_Enabled();
			return b;
		}

		/// <summary>
		/// Stored as given, and read only by BtnMouseDown.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public TWinControl FocusControl {
			get { TWinControl b = FFocusControl; return b; } 
			set { FFocusControl = value; } 
		}

		[DefaultValue(true)]
		[System.ComponentModel.Browsable(true)]
		public bool ParentCtl3D {
			get { bool b = base.ParentCtl3D; return b; } 
			set { base.ParentCtl3D = value; } 
		}

		[DefaultValue(true)]
		[System.ComponentModel.Browsable(true)]
		public bool ParentShowHint {
			get { bool b = base.ParentShowHint; return b; } 
			set { base.ParentShowHint = value; } 
		}

		[System.ComponentModel.Browsable(true)]
		public TPopupMenu PopupMenu {
			get { TPopupMenu b = base.PopupMenu; return b; } 
			set { base.PopupMenu = value; } 
		}

		public bool ShowHint {
			get { bool b = base.ShowHint; return b; } 
			set { base.ShowHint = value; } 
		}

		public bool stored_ShowHint()
		{
			bool b = base.stored_ShowHint();
			return b;
		}

		[System.ComponentModel.Browsable(true)]
		[DefaultValue((short)(-1))]
		public TTabOrder TabOrder {
			get { TTabOrder b = base.TabOrder; return b; } 
			set { base.TabOrder = value; } 
		}

		[System.ComponentModel.Browsable(true)]
		[DefaultValue(false)]
		public bool TabStop {
			get { bool b = base.TabStop; return b; } 
			set { base.TabStop = value; } 
		}

		[System.ComponentModel.Browsable(true)]
		public TBitmap UpGlyph {
			get { TBitmap b = GetUpGlyph(); return b; } 
			set { SetUpGlyph(value); } 
		}

		[System.ComponentModel.Browsable(true)]
		[DefaultValue((short)1)]
		public TNumGlyphs UpNumGlyphs {
			get { TNumGlyphs b = GetUpNumGlyphs(); return b; } 
			set { SetUpNumGlyphs(value); } 
		}

		public bool Visible {
			get { bool b = base.Visible; return b; } 
			set { base.Visible = value; } 
		}

		public bool stored_Visible()
		{
			bool b = base.stored_Visible();
			return b;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDownClick()
		{
			TNotifyEvent b = FOnDownClick;
			return b;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDownClick(TNotifyEvent Value)
		{
			FOnDownClick = Value;
		}

		/// <summary>
		/// Holds one handler only. Adding replaces any existing handler, and removing clears it
		/// only when the same delegate is passed in.
		/// </summary>
		public event TNotifyEvent OnDownClick {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnDownClick(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnDownClick() == value) set_OnDownClick(null); }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragDropEvent get_OnDragDrop()
		{
			TDragDropEvent b = base.get_OnDragDrop();
			return b;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragDrop(TDragDropEvent Value)
		{
			base.set_OnDragDrop(Value);
		}

		/// <summary>
		/// The inherited events forward add and remove directly to the base class, unlike the two
		/// click events.
		/// </summary>
		public new event TDragDropEvent OnDragDrop {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnDragDrop += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnDragDrop -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TDragOverEvent get_OnDragOver()
		{
			TDragOverEvent b = base.get_OnDragOver();
			return b;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDragOver(TDragOverEvent Value)
		{
			base.set_OnDragOver(Value);
		}

		public new event TDragOverEvent OnDragOver {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnDragOver += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnDragOver -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDock()
		{
			TEndDragEvent b = base.get_OnEndDock();
			return b;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDock(TEndDragEvent Value)
		{
			base.set_OnEndDock(Value);
		}

		public new event TEndDragEvent OnEndDock {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnEndDock += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnEndDock -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TEndDragEvent get_OnEndDrag()
		{
			TEndDragEvent b = base.get_OnEndDrag();
			return b;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEndDrag(TEndDragEvent Value)
		{
			base.set_OnEndDrag(Value);
		}

		public new event TEndDragEvent OnEndDrag {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnEndDrag += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnEndDrag -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnEnter()
		{
			TNotifyEvent b = base.get_OnEnter();
			return b;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnEnter(TNotifyEvent Value)
		{
			base.set_OnEnter(Value);
		}

		public new event TNotifyEvent OnEnter {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnEnter += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnEnter -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnExit()
		{
			TNotifyEvent b = base.get_OnExit();
			return b;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnExit(TNotifyEvent Value)
		{
			base.set_OnExit(Value);
		}

		public new event TNotifyEvent OnExit {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnExit += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnExit -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDockEvent get_OnStartDock()
		{
			TStartDockEvent b = base.get_OnStartDock();
			return b;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDock(TStartDockEvent Value)
		{
			base.set_OnStartDock(Value);
		}

		public new event TStartDockEvent OnStartDock {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnStartDock += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnStartDock -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TStartDragEvent get_OnStartDrag()
		{
			TStartDragEvent b = base.get_OnStartDrag();
			return b;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnStartDrag(TStartDragEvent Value)
		{
			base.set_OnStartDrag(Value);
		}

		public new event TStartDragEvent OnStartDrag {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { base.OnStartDrag += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { base.OnStartDrag -= value; }
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnUpClick()
		{
			TNotifyEvent b = FOnUpClick;
			return b;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnUpClick(TNotifyEvent Value)
		{
			FOnUpClick = Value;
		}

		/// <summary>
		/// Same single-handler behaviour as OnDownClick.
		/// </summary>
		public event TNotifyEvent OnUpClick {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { set_OnUpClick(value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { if (get_OnUpClick() == value) set_OnUpClick(null); }
		}
	}

	[TUnitName("Borland.Vcl.Spin")]
	public partial class TTimerSpeedButton : TSpeedButton
	{
		/// <summary>
		/// Stops a second Dispose call from freeing the timer again.
		/// </summary>
		internal bool Disposed_;
		/// <summary>
		/// Bit flags: tbAllowTimer is set by the creating control to enable repeat, and tbFocusRect
		/// is toggled by TSpinButton to control painting.
		/// </summary>
		internal TTimeBtnState FTimeBtnState;
		/// <summary>
		/// Created on the first mouse down with this button as owner, then reused for later
		/// presses.
		/// </summary>
		internal TTimer FRepeatTimer;

		[ComVisible(false), CLSCompliant(false)]
		public class TimerSpeedButtonFactory : TSpeedButton.SpeedButtonClass
		{
			static TimerSpeedButtonFactory() { instance = new TimerSpeedButtonFactory(); RuntimeHelpers.RunClassConstructor(typeof(TTimerSpeedButton).TypeHandle); }
			public TimerSpeedButtonFactory() { FInstanceTypeHandle = typeof(TTimerSpeedButton).TypeHandle; FClassParent = TSpeedButton.SpeedButtonClass.Instance2; }
			static TimerSpeedButtonFactory instance;
			public override object CreateInstance(System.ComponentModel.Component AOwner) { return new TTimerSpeedButton(AOwner); }
		}

		static TTimerSpeedButton()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.Spin).TypeHandle);
		}

		/// <summary>
		/// The first tick comes after MouseDown's 400 ms delay, and every later tick comes after
		/// 100 ms. Clicks fire only while the button is down and the mouse is captured, so dragging
		/// off the button pauses the repeat without stopping the timer.
		/// </summary>
		internal void TimerExpired(Object Sender)
		{
			FRepeatTimer.Interval = 100;
			if( FState == TButtonState.bsDown && MouseCapture)
			{
				try
				{
					Click();
				}
				catch (System.Exception e)
				{
					// Unwraps exceptions that do not derive from System.Exception, records the
					// result as the last exception, and disables the timer so a failing Click does
					// not run again on every tick before rethrowing.
					object o = (e is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException) e).WrappedException : e;
					Borland.Delphi.Units.System.LastException = o;
					FRepeatTimer.Enabled = false;
					throw;
				}
			}
		}

		protected internal override void Paint()
		{
			base.Paint();
			if( (FTimeBtnState & TTimeBtnState.tbFocusRect) != 0)
			{
				// The rectangle is inset by 3 pixels and shifted by 1 while pressed, following the
				// pressed face. For example, a 20x12 button gives (3,3)-(17,9), or (4,4)-(18,10)
				// when down.
				TRect R = Units.Types.Bounds(0, 0, Width, Height);
				Units.Windows.InflateRect(ref R, -3, -3);
				if( FState == TButtonState.bsDown)
					Units.Types.OffsetRect(ref R, 1, 1);
				Units.Windows.DrawFocusRect(Canvas.Handle, ref R);
			}
		}

		protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseDown(Button, Shift, X, Y);
			// Each press re-arms the timer with the longer initial delay. The handler is
			// reassigned every time because the timer is reused.
			if( (FTimeBtnState & TTimeBtnState.tbAllowTimer) != 0)
			{
				if( FRepeatTimer == null)
					FRepeatTimer = new TTimer(this);
				FRepeatTimer.set_OnTimer(TimerExpired);
				FRepeatTimer.Interval = 400;
				FRepeatTimer.Enabled = true;
			}
		}

		protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
		{
			base.MouseUp(Button, Shift, X, Y);
			// Stops repeating but keeps the timer for the next press.
			if( FRepeatTimer != null)
				FRepeatTimer.Enabled = false;
		}

		public override void Dispose()
		{
			if (!Disposed_) {
				// Frees the owned timer before the base class disposes the button.
				if( FRepeatTimer != null) FRepeatTimer.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public TTimeBtnState TimeBtnState {
			get { TTimeBtnState b = FTimeBtnState; return b; } 
			set { FTimeBtnState = value; } 
		}

		/// <summary>
		/// TimeBtnState starts at its default value, so repeat stays off unless the creator sets
		/// tbAllowTimer, as CreateButton does.
		/// </summary>
		public TTimerSpeedButton(Component AOwner) : base(AOwner)
		{
		}
	}
}
