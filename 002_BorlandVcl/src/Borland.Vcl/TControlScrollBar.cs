/*
 * Keeps the scroll state of one axis of a TScrollingWinControl and turns it into Windows scroll
 * bar settings and scrolling of the control's contents. Property setters store a value and call
 * the owner's UpdateScrollBars. Update derives FCalcRange, the highest reachable position, from
 * Range and the visible client size given by ControlSize, writes it to the window with
 * SetScrollInfo and re-applies the position. ScrollMessage maps scroll messages onto SetPosition,
 * which clamps to 0..FCalcRange and scrolls the contents by the difference. CalcAutoRange rebuilds
 * Range from the child controls when the owner auto-scrolls, and the remaining members forward
 * persistence and class-reference calls to helpers.
 */
namespace Borland.Vcl
{
    [Borland.Delphi.TUnitNameAttribute("Borland.Vcl.Forms")]
    public partial class TControlScrollBar : System.MarshalByRefObject, Borland.Vcl.IPersistent
    {
		/// <summary>
		/// Zero means the system metric; SetButtonSize keeps 0 stored after using the metric for
		/// one refresh.
		/// </summary>
		internal int FButtonSize;
		/// <summary>
		/// Highest position SetPosition allows: Range minus the visible size, never below 0, set by
		/// Update and 0 while the bar is hidden.
		/// </summary>
		internal int FCalcRange;
		internal TColor FColor;
		internal TScrollingWinControl FControl;
		/// <summary>
		/// Minimum milliseconds between the steps of a smooth scroll.
		/// </summary>
		internal int FDelay;
		internal TScrollBarInc FIncrement;
		internal TScrollBarKind FKind;
		/// <summary>
		/// Number of steps a smooth line scroll is split into.
		/// </summary>
		internal int FLineDiv;
		internal ushort FMargin;
		/// <summary>
		/// Number of steps a smooth page scroll is split into.
		/// </summary>
		internal int FPageDiv;
		internal TScrollBarInc FPageIncrement;
		internal bool FParentColor;
		internal int FPosition;
		internal int FRange;
		/// <summary>
		/// Set by SetRange when Range is given explicitly rather than computed by CalcAutoRange.
		/// </summary>
		internal bool FScaled;
		internal int FSize;
		internal bool FSmooth;
		internal TScrollBarStyle FStyle;
		internal int FThumbSize;
		internal bool FTracking;
		/// <summary>
		/// Raised by setters that change the bar's look and cleared by Update.
		/// </summary>
		internal bool FUpdateNeeded;
		internal bool FVisible;

		internal TControlScrollBar(TScrollingWinControl AControl, TScrollBarKind AKind) {
			TPersistentHelper.Create((System.MarshalByRefObject) this);
			FControl = AControl;
			FKind = AKind;
			// The page step starts at 80 and the line step at a tenth of it, 8; Update later
			// replaces the page step with 90% of the visible size.
			FPageIncrement = (TScrollBarInc) 80;
			FIncrement = (TScrollBarInc) (ushort) ((ushort) FPageIncrement / (ushort) 10);
			FVisible = true;
			FDelay = 10;
			FLineDiv = 4;
			FPageDiv = 12;
			FColor = (TColor) (-16777196);
			FParentColor = true;
			FUpdateNeeded = true;
		}

		static TControlScrollBar() {
			// Runs the Forms unit's class constructor before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
		}
    
		public virtual void Assign(System.MarshalByRefObject Source) {
			// Range is assigned before Position, so the new position is applied after the range
			// change has gone through UpdateScrollBars and is clamped against it; setting Range
			// also turns off the owner's auto scrolling.
			if (Source is TControlScrollBar) {
				{
					Visible = ((TControlScrollBar) Source).Visible;
					Range = ((TControlScrollBar) Source).Range;
					Position = ((TControlScrollBar) Source).Position;
					Increment = ((TControlScrollBar) Source).Increment;
				}
			} else {
				// Any other source goes to the shared persistence helper.
				TPersistentHelper.Assign((System.MarshalByRefObject) this, Source);
			}
		}
    
		public void ChangeBiDiPosition() {
			// Only a shown horizontal bar moves; a vertical bar or hidden bar keeps its position.
			if ((Kind == TScrollBarKind.sbHorizontal) && IsScrollBarVisible()) {
				if (!FControl.UseRightToLeftScrollBar()) {
					Position = 0;
				} else {
					// Range is clamped by SetPosition to FCalcRange, so this lands on the
					// right-hand end of the scroll span.
					Position = Range;
				}
			}
		}
    
		internal void CalcAutoRange() {
			// Nothing happens unless the owner auto-scrolls; when auto scrolling is on but not
			// enabled, the range drops to 0.
			if (FControl.FAutoScroll) {
				if (FControl.AutoScrollEnabled()) {
					AlignSpacing b;
					b.NewRange = 0;
					b.AlignMargin = 0;
					int i = 0;
					// g runs from 0 to ControlCount - 1; with no child controls the loop is
					// skipped and the range becomes just the margin.
					int d = FControl.ControlCount - 1;
					int g = i;
					if (d >= g) {
						d += 1;
						do {
							if (Kind == TScrollBarKind.sbHorizontal) {
								AlignHorizontalControl(this, ref b, FControl.get_Controls(g));
							} else {
								AlignVerticalControl(this, ref b, FControl.get_Controls(g));
							}
							g += 1;
						} while (g != d);
					}
					// Example: Position 50 and a left-anchored child at Left 100, Width 200 give
					// NewRange 350; a 40-wide right-aligned child adds 40 and Margin 10 gives a
					// range of 400.
					DoSetRange(b.NewRange + b.AlignMargin + Margin);
				} else {
					DoSetRange(0);
				}
			}
		}
    
		/// <summary>
		/// Returns the visible length along this axis: client height for a vertical bar, client
		/// width for a horizontal one, adjusted by ControlSBAdjust for the other bar's thickness.
		/// </summary>
		internal int ControlSize(bool ControlSB, bool AssumeSB) {
			ScrollBarAdjust b;
			b.AssumeSB = AssumeSB;
			b.ControlSB = ControlSB;
			// BorderAdjust is 1 when the window style has any of the tested bits, and is taken off
			// each scroll bar thickness adjustment.
			b.BorderAdjust = ((Borland.Vcl.Units.Windows.GetWindowLong(FControl.Handle, -16) & 8650752) != 0) ? 1 : 0;
			int d;
			if (Kind == TScrollBarKind.sbVertical) {
				// A vertical bar passes code 0, so the horizontal bar's presence, which eats
				// client height, decides the adjustment.
				d = FControl.ClientHeight + ControlSBAdjust(this, ref b, 0, 21);
			} else {
				d = FControl.ClientWidth + ControlSBAdjust(this, ref b, 1, 20);
			}
			return d;
		}
    
		/// <summary>
		/// Unlike SetRange this leaves auto scrolling on, which is why CalcAutoRange uses it;
		/// negative values are raised to 0.
		/// </summary>
		internal void DoSetRange(int Value) {
			FRange = Value;
			if (FRange < 0) {
				FRange = 0;
			}
			FControl.UpdateScrollBars();
		}
    
		/// <summary>
		/// Reports 0 while the bar is hidden, whatever FPosition holds.
		/// </summary>
		internal int GetScrollPos() {
			int b = 0;
			if (Visible) {
				b = Position;
			}
			return b;
		}
    
		/// <summary>
		/// Measured without assuming a bar, so a shown bar of the other kind adds its thickness
		/// back before the comparison.
		/// </summary>
		internal bool NeedsScrollBarVisible() {
			bool b = FRange > ControlSize(false, false);
			return b;
		}
    
		[System.ComponentModel.BrowsableAttribute(false)]
		public TScrollBarKind Kind {
			get {
				TScrollBarKind b = FKind;
				return b;
			}
		}
    
		[System.ComponentModel.DefaultValueAttribute(0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public int ButtonSize {
			get {
				int b = FButtonSize;
				return b;
			}
			set {
				SetButtonSize(value);
			}
		}

		/// <summary>
		/// A value of 0 is replaced by the system metric for this kind during the refresh, then
		/// FButtonSize is set back to 0 so the property keeps asking for the system default.
		/// </summary>
		internal void SetButtonSize(int Value) {
			if (Value != ButtonSize) {
				int b = Value;
				if (b == 0) {
					Value = Borland.Vcl.Units.MultiMon.GetSystemMetrics(ScrollButtonMetrics.SysConsts[(int) Kind]);
				}
				FButtonSize = Value;
				FUpdateNeeded = true;
				FControl.UpdateScrollBars();
				if (b == 0) {
					FButtonSize = 0;
				}
			}
		}
    
		[System.ComponentModel.DefaultValueAttribute(-16777196)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public TColor Color {
			get {
				TColor b = FColor;
				return b;
			}
			set {
				SetColor(value);
			}
		}

		internal void SetColor(TColor Value) {
			// An explicit color detaches the bar from its parent's color.
			if (Value != Color) {
				FColor = Value;
				FParentColor = false;
				FUpdateNeeded = true;
				FControl.UpdateScrollBars();
			}
		}
    
		internal bool IsIncrementStored() {
			// In smooth mode Update recomputes Increment from the page step, so it is only worth
			// storing when Smooth is off.
			bool b = !Smooth;
			return b;
		}
    
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short) 0)]
		public ushort Margin {
			get {
				ushort b = FMargin;
				return b;
			}
			set {
				FMargin = value;
			}
		}
    
		internal void ScrollMessage(ref TWMScroll Msg) {
			// Smooth mode covers only scroll codes 0 to 3 (line and page steps); thumb, end and
			// other codes take the plain path below.
			if (FSmooth && (Msg.ScrollCode >= 0) && (Msg.ScrollCode < 4)) {
				uint b;
				uint d;
				int g;
				uint i;
				int n;
				int r;
				uint x;
				switch (Msg.ScrollCode) {
					case 0:
					case 1:
						// Line step: Increment is split into FLineDiv parts, the remainder applied
						// last; the default 8 with FLineDiv 4 gives four steps of 2 and no
						// remainder.
						n = (ushort) FIncrement / FLineDiv;
						r = (ushort) FIncrement % FLineDiv;
						g = FLineDiv;
						break;
					case 2:
					case 3:
						// Page step: the default 80 with FPageDiv 12 gives twelve steps of 6 then
						// a last step of 8, totalling 80.
						n = (ushort) FPageIncrement;
						r = n % FPageDiv;
						n = n / FPageDiv;
						g = FPageDiv;
						break;
					default:
						g = 0;
						n = 0;
						r = 0;
						break;
				}
				// i starts at 0, so the first step only waits if the tick count is itself below
				// FDelay.
				i = 0;
				if (g > 0) {
					do {
						b = Borland.Vcl.Units.Windows.GetTickCount();
						d = b - i;
						// Sleeps for whatever is left of FDelay since the previous step, so steps
						// are spaced at least FDelay apart.
						if ((d) < FDelay) {
							x = (uint) (FDelay - (long) d);
							System.Threading.Thread.Sleep((int) x);
						}
						i = b;
						switch (Msg.ScrollCode) {
							case 0:
								SetPosition(FPosition - n);
								break;
							case 1:
								SetPosition(FPosition + n);
								break;
							case 2:
								SetPosition(FPosition - n);
								break;
							case 3:
								SetPosition(FPosition + n);
								break;
						}
						// Repaints the control between steps so each step is shown.
						FControl.Update();
						g--;
					} while (g > 0);
				}
				// Applies the remainder that did not divide evenly, with no delay.
				if (r > 0) {
					switch (Msg.ScrollCode) {
						case 0:
							SetPosition(FPosition - r);
							break;
						case 1:
							SetPosition(FPosition + r);
							break;
						case 2:
							SetPosition(FPosition - r);
							break;
						case 3:
							SetPosition(FPosition + r);
							break;
					}
				}
			} else {
				// Codes 0 and 1 step by Increment, 2 and 3 by the current visible size, 4 and 5
				// move to the thumb position (5 only when Tracking), 6 goes to 0 and 7 to
				// FCalcRange.
				switch (Msg.ScrollCode) {
					case 0:
						SetPosition(FPosition - (ushort) FIncrement);
						break;
					case 1:
						SetPosition(FPosition + (ushort) FIncrement);
						break;
					case 2:
						SetPosition(FPosition - ControlSize(true, false));
						break;
					case 3:
						SetPosition(FPosition + ControlSize(true, false));
						break;
					case 4:
						if (FCalcRange > 32767) {
							// For ranges above 32767 the position is read from the window's scroll
							// info rather than Msg.Pos.
							SetPosition(GetTrackPos(ref Msg, this));
						} else {
							SetPosition(Msg.Pos);
						}
						break;
					case 5:
						if (Tracking) {
							if (FCalcRange > 32767) {
								SetPosition(GetTrackPos(ref Msg, this));
							} else {
								SetPosition(Msg.Pos);
							}
						}
						break;
					case 6:
						SetPosition(0);
						break;
					case 7:
						SetPosition(FCalcRange);
						break;
				}
			}
		}

		internal void SetPosition(int Value) {
			// When state bit 2 is set the value is stored as is, with no clamping, scrolling or
			// window update.
			if (((int) TComponentHelper.get_ComponentState(FControl) & 2) != 0) {
				FPosition = Value;
			} else {
				// Clamps to 0..FCalcRange; with Range 1000 and a 300 visible size, FCalcRange is
				// 700, so 750 becomes 700.
				if (Value > FCalcRange) {
					Value = FCalcRange;
				} else if (Value < 0) {
					Value = 0;
				}
				ushort b;
				if (Kind == TScrollBarKind.sbHorizontal) {
					b = 0;
				} else {
					b = 1;
				}
				if (Value != FPosition) {
					int d = FPosition;
					FPosition = Value;
					if (Kind == TScrollBarKind.sbHorizontal) {
						// Contents move opposite to the position: going from 100 to 150 scrolls by
						// -50.
						FControl.ScrollBy(d - Value, 0);
					} else {
						FControl.ScrollBy(0, d - Value);
					}
					// With state bit 16 set, the parent form's designer, if there is one, is told
					// of the change.
					if (((int) TComponentHelper.get_ComponentState(FControl) & 16) != 0) {
						TCustomForm g = Borland.Vcl.Units.Forms.GetParentForm(FControl, false);
						if (g != null && g.Designer != null) {
							g.Designer.Modified();
						}
					}
				}
				// The window's scroll bar is only written when it disagrees, including when the
				// position itself did not change.
				if (Borland.Vcl.Units.Windows.GetScrollPos(FControl.Handle, b) != FPosition) {
					Borland.Vcl.Units.Windows.SetScrollPos(FControl.Handle, b, FPosition, unchecked((Borland.Delphi.LongBool) (-1)));
				}
			}
		}

		internal void SetRange(int Value) {
			// An explicit range turns off the owner's auto scrolling, so CalcAutoRange stops
			// overwriting it.
			FControl.FAutoScroll = false;
			FScaled = true;
			DoSetRange(Value);
		}

		internal void Update(bool ControlSB, bool AssumeSB) {
			// A hidden bar gets FCalcRange 0, which later clamps the position to 0.
			FCalcRange = 0;
			ushort b = 0;
			if (Kind == TScrollBarKind.sbVertical) {
				b = 1;
			}
			if (Visible) {
				FCalcRange = Range - ControlSize(ControlSB, AssumeSB);
				if (FCalcRange < 0) {
					FCalcRange = 0;
				}
			}
			tagSCROLLINFO d = default(tagSCROLLINFO);
			d.cbSize = (uint) System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagSCROLLINFO));
			d.fMask = 23;
			d.nMin = 0;
			// nMax is Range only when there is something to scroll, so a fitting view gets an
			// empty span.
			if (FCalcRange > 0) {
				d.nMax = Range;
			} else {
				d.nMax = 0;
			}
			// With Range 1000 and a visible size of 300 this writes nMax 1000 and nPage 301.
			d.nPage = (uint) (ControlSize(ControlSB, AssumeSB) + 1);
			d.nPos = FPosition;
			d.nTrackPos = FPosition;
			FUpdateNeeded = false;
			Borland.Vcl.Units.Windows.SetScrollInfo(FControl.Handle, b, ref d, unchecked((Borland.Delphi.LongBool) (-1)));
			// Re-applies the position so it is clamped to the new FCalcRange and the contents and
			// window follow.
			SetPosition(FPosition);
			// Page step becomes 90% of the visible size, e.g. 300 gives 270, and in smooth mode
			// the line step a tenth of that, 27.
			FPageIncrement = (TScrollBarInc) (ushort) (ControlSize(true, false) * 9 / 10);
			if (Smooth) {
				FIncrement = (TScrollBarInc) (ushort) ((ushort) FPageIncrement / (ushort) 10);
			}
		}
    
		public TScrollBarInc Increment {
			get {
				TScrollBarInc b = FIncrement;
				return b;
			}
			set {
				FIncrement = value;
			}
		}
    
		/// <summary>
		/// Persistence hook that decides whether Increment is written out.
		/// </summary>
		public bool stored_Increment() {
			bool b = IsIncrementStored();
			return b;
		}
    
		[System.ComponentModel.DefaultValueAttribute((short) (-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool ParentColor {
			get {
				bool b = FParentColor;
				return b;
			}
			set {
				SetParentColor(value);
			}
		}

		internal void SetParentColor(bool Value) {
			if (ParentColor != Value) {
				FParentColor = Value;
				if (Value) {
					Color = (TColor) (-16777196);
				}
			}
		}
    
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute(0)]
		public int Position {
			get {
				int b = FPosition;
				return b;
			}
			set {
				SetPosition(value);
			}
		}
    
		public int Range {
			get {
				int b = FRange;
				return b;
			}
			set {
				SetRange(value);
			}
		}
    
		/// <summary>
		/// Range is only worth storing when the owner does not auto-scroll, since CalcAutoRange
		/// recomputes it otherwise.
		/// </summary>
		internal bool IsRangeStored() {
			bool b = !FControl.AutoScroll;
			return b;
		}
    
		public bool stored_Range() {
			bool b = IsRangeStored();
			return b;
		}
    
		[System.ComponentModel.DefaultValueAttribute((short) 0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool Smooth {
			get {
				bool b = FSmooth;
				return b;
			}
			set {
				FSmooth = value;
			}
		}
    
		[System.ComponentModel.DefaultValueAttribute(0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public int Size {
			get {
				int b = FSize;
				return b;
			}
			set {
				SetSize(value);
			}
		}

		internal void SetSize(int Value) {
			// Same rule as SetButtonSize: 0 uses the system thickness for this kind during the
			// refresh and stays stored as 0.
			if (Value != Size) {
				int b = Value;
				if (b == 0) {
					Value = Borland.Vcl.Units.MultiMon.GetSystemMetrics(ScrollSizeMetrics.SysConsts[(int) Kind]);
				}
				FSize = Value;
				FUpdateNeeded = true;
				FControl.UpdateScrollBars();
				if (b == 0) {
					FSize = 0;
				}
			}
		}
    
		[System.ComponentModel.DefaultValueAttribute((short) 0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public TScrollBarStyle Style {
			get {
				TScrollBarStyle b = FStyle;
				return b;
			}
			set {
				SetStyle(value);
			}
		}

		internal void SetStyle(TScrollBarStyle Value) {
			if (Style != Value) {
				FStyle = Value;
				FUpdateNeeded = true;
				FControl.UpdateScrollBars();
			}
		}
    
		[System.ComponentModel.DefaultValueAttribute(0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public int ThumbSize {
			get {
				int b = FThumbSize;
				return b;
			}
			set {
				SetThumbSize(value);
			}
		}

		internal void SetThumbSize(int Value) {
			if (Value != ThumbSize) {
				FThumbSize = Value;
				FUpdateNeeded = true;
				FControl.UpdateScrollBars();
			}
		}
    
		[System.ComponentModel.DefaultValueAttribute((short) 0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool Tracking {
			get {
				bool b = FTracking;
				return b;
			}
			set {
				FTracking = value;
			}
		}
    
		[System.ComponentModel.DefaultValueAttribute((short) -1)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool Visible {
			get {
				bool b = FVisible;
				return b;
			}
			set {
				SetVisible(value);
			}
		}

		internal void SetVisible(bool Value) {
			// Refreshes the owner even when the value is unchanged.
			FVisible = Value;
			FControl.UpdateScrollBars();
		}
    
		/// <summary>
		/// True only when both this object's Visible is set and the window's style carries the bit
		/// for this kind.
		/// </summary>
		public bool IsScrollBarVisible() {
			int b = 1048576;
			if (Kind == TScrollBarKind.sbVertical) {
				b = 2097152;
			}
			int g;
			if (Visible && ((Borland.Vcl.Units.Windows.GetWindowLong(FControl.Handle, -16) & (b)) != 0)) {
				g = 1;
			} else {
				g = 0;
			}
			bool d = g != 0;
			return d;
		}
    
		[System.ComponentModel.BrowsableAttribute(false)]
		public int ScrollPos {
			get {
				int b = GetScrollPos();
				return b;
			}
		}

		/// <summary>
		/// Persistence calls go to TPersistentHelper; the explicit interface members below forward
		/// to these virtual ones so overrides are reached through IPersistent.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
			TPersistentHelper.AssignTo((System.MarshalByRefObject) this, Dest);
		}

		void Borland.Vcl.IPersistent.AssignTo(System.MarshalByRefObject Dest) {
			this.AssignTo(Dest);
		}

		protected internal virtual void DefineProperties(TFiler Filer) {
			TPersistentHelper.DefineProperties((System.MarshalByRefObject) this, Filer);
		}

		void Borland.Vcl.IPersistent.DefineProperties(TFiler Filer) {
			this.DefineProperties(Filer);
		}

		protected internal virtual System.MarshalByRefObject GetOwner() {
			return TPersistentHelper.GetOwner((System.MarshalByRefObject) this);
		}

		System.MarshalByRefObject Borland.Vcl.IPersistent.GetOwner() {
			return this.GetOwner();
		}

		public virtual string GetNamePath() {
			return TPersistentHelper.GetNamePath((System.MarshalByRefObject) this);
		}

		public virtual IDesignerNotify GetRootDesigner() {
			return TPersistentHelper.GetRootDesigner((System.MarshalByRefObject) this);
		}

		public void Free() {
			Borland.Delphi.TObjectHelper.Free(this);
		}

		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.ClassReference))]
		public Borland.Delphi.ClassReference ClassType() {
			return Borland.Delphi.TObjectHelper.ClassType(this);
		}

		[Borland.Delphi.TMethodAttribute(4u)]
		public static string ClassName(TControlScrollBar.ControlScrollBarMetaclass Self) {
			return Borland.Delphi.TObjectHelper.ClassName(Self);
		}

		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(TControlScrollBar.ControlScrollBarMetaclass Self, string Name) {
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}

		[Borland.Delphi.TMethodAttribute(4u)]
		[return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.ClassReference))]
		public static Borland.Delphi.ClassReference ClassParent(TControlScrollBar.ControlScrollBarMetaclass Self) {
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
		}

		[Borland.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(TControlScrollBar.ControlScrollBarMetaclass Self) {
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}

		[Borland.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(TControlScrollBar.ControlScrollBarMetaclass Self, Borland.Delphi.ClassReference AClass) {
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}

		[Borland.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TControlScrollBar.ControlScrollBarMetaclass Self, string AName) {
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}

		[Borland.Delphi.TMethodAttribute(4u)]
		public static string MethodName(TControlScrollBar.ControlScrollBarMetaclass Self, System.Reflection.MemberInfo ACode) {
			return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress(string AName) {
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message) {
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Returns 0 when ControlSB is set; otherwise subtracts the metric minus BorderAdjust when
		/// a bar is assumed but not shown, and adds it when a bar is shown but not assumed. A
		/// metric of 17 with BorderAdjust 1 gives -16 or +16.
		/// </summary>
		private static int ControlSBAdjust(TControlScrollBar Self, ref ScrollBarAdjust Size, ushort Code, ushort Metric) {
			int b = 0;
			if (!Size.ControlSB) {
				if (Size.AssumeSB && !GetVisible(Self, Code)) {
					b = -((Borland.Vcl.Units.MultiMon.GetSystemMetrics(Metric)) - (Size.BorderAdjust));
				} else if (!Size.AssumeSB && GetVisible(Self, Code)) {
					b = (Borland.Vcl.Units.MultiMon.GetSystemMetrics(Metric)) - (Size.BorderAdjust);
				}
			}
			return b;
		}
    
		/// <summary>
		/// Visible left-aligned children, and unaligned ones anchored left but not right, push
		/// NewRange to their right edge in content coordinates by adding the current Position;
		/// right-aligned children add their width to AlignMargin.
		/// </summary>
		private static void AlignHorizontalControl(TControlScrollBar Self, ref AlignSpacing AutoRange, TControl Control) {
			if (Control.Visible) {
				switch (Control.Align) {
					case TAlign.alNone:
					case TAlign.alLeft:
						if ((Control.Align == TAlign.alLeft) || ((Control.Anchors & (TAnchors.akLeft | TAnchors.akRight)) == TAnchors.akLeft)) {
							int _ = AutoRange.NewRange;
							int d = Self.Position + Control.Left + Control.Width;
							int g = System.Math.Max(_, d);
							AutoRange.NewRange = g;
						}
						break;
					case TAlign.alRight:
						AutoRange.AlignMargin = (AutoRange.AlignMargin) + (Control.Width);
						break;
				}
			}
		}
    
		/// <summary>
		/// Vertical counterpart: top-aligned or top-only anchored children push NewRange to their
		/// bottom edge, bottom-aligned ones add their height to AlignMargin.
		/// </summary>
		private static void AlignVerticalControl(TControlScrollBar Self, ref AlignSpacing AutoRange, TControl Control) {
			if (Control.Visible) {
				switch (Control.Align) {
					case TAlign.alTop:
					case TAlign.alNone:
						if ((Control.Align == TAlign.alTop) || ((Control.Anchors & (TAnchors.akTop | TAnchors.akBottom)) == TAnchors.akTop)) {
							int _ = AutoRange.NewRange;
							int d = Self.Position + Control.Top + Control.Height;
							int g = System.Math.Max(_, d);
							AutoRange.NewRange = g;
						}
						break;
					case TAlign.alBottom:
						AutoRange.AlignMargin = (AutoRange.AlignMargin) + (Control.Height);
						break;
				}
			}
		}
    
		private static bool GetVisible(TControlScrollBar Self, ushort Code) {
			int b = 1048576;
			// Code 1 tests the vertical bar's style bit and any other code the horizontal one, the
			// same bits IsScrollBarVisible uses.
			if (Code == 1) {
				b = 2097152;
			}
			bool d = (Borland.Vcl.Units.Windows.GetWindowLong(Self.FControl.Handle, -16) & (b)) != 0;
			return d;
		}
    
		private static int GetTrackPos(ref TWMScroll Msg, TControlScrollBar Self) {
			int b, d;
			tagSCROLLINFO g = default(tagSCROLLINFO);
			g.cbSize = (uint) System.Runtime.InteropServices.Marshal.SizeOf(typeof(tagSCROLLINFO));
			g.fMask = 16;
			b = 0;
			if (Self.FKind == TScrollBarKind.sbVertical) {
				b = 1;
			}
			d = Msg.Pos;
			// Falls back to Msg.Pos when GetScrollInfo fails.
			if (Borland.Vcl.Units.Windows.GetScrollInfo(Self.FControl.Handle, b, ref g) != (Borland.Delphi.LongBool) 0) {
				d = g.nTrackPos;
			}
			return d;
		}

        [System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class ControlScrollBarMetaclass : Borland.Delphi.ClassReference
        {
			// The class reference of TControlScrollBar.
			public static ControlScrollBarMetaclass Instance;
			public ControlScrollBarMetaclass() {
				// Points the class reference at TControlScrollBar.
				FInstanceTypeHandle = typeof(TControlScrollBar).TypeHandle;
			}
            static ControlScrollBarMetaclass() {
				// Creates the shared Instance, then makes sure TControlScrollBar's own class
				// constructor has run.
				Instance = new TControlScrollBar.ControlScrollBarMetaclass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TControlScrollBar).TypeHandle);
            }
            internal virtual object CreateInstance(TScrollingWinControl AControl, TScrollBarKind AKind)
            {
                object result = new TControlScrollBar(AControl, AKind);
                return result;
            }
        }
    }

	// The frame of CalcAutoRange: the farthest edge of the controls and the room the aligned ones take.
	internal struct AlignSpacing
	{
		/// <summary>
		/// Farthest right or bottom edge found among the children, including the current Position.
		/// </summary>
		public int NewRange;
		/// <summary>
		/// Summed width or height of children aligned to the far side.
		/// </summary>
		public int AlignMargin;
	}

	// The frame of ControlSize: whether the scroll bar is counted, assumed, and the border it leaves.
	internal struct ScrollBarAdjust
	{
		public bool ControlSB;
		public bool AssumeSB;
		public int BorderAdjust;
	}

	// The system metric of the button width of each TScrollBarKind: SM_CXHSCROLL, SM_CXVSCROLL.
	internal static class ScrollButtonMetrics
	{
		/// <summary>
		/// Indexed by (int)Kind in SetButtonSize.
		/// </summary>
		public static readonly int[] SysConsts = { 21, 2 };
	}

	// The system metric of the thickness of each TScrollBarKind: SM_CYHSCROLL, SM_CYVSCROLL.
	internal static class ScrollSizeMetrics
	{
		/// <summary>
		/// Indexed by (int)Kind in SetSize.
		/// </summary>
		public static readonly int[] SysConsts = { 3, 20 };
	}
}
