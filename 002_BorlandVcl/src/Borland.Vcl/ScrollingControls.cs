/*
 * Adds scroll bars to a windowed control, keeping a horizontal and a vertical TControlScrollBar
 * whose ranges and positions decide where child controls sit inside the client area. Size, scroll,
 * scale and bidi-mode messages come in through the message methods and lead to CalcAutoRange,
 * which recomputes ranges, and UpdateScrollBars, which pushes both bars to the window. Two pieces
 * of shared state limit that work: FAutoRangeCount holds off range recalculation while it is
 * positive, and FUpdatingScrollBars stops UpdateScrollBars from re-entering itself. A nested
 * factory class lets instances be created by class reference.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;
namespace Borland.Vcl
{
    [TUnitName("Borland.Vcl.Forms")]
    public partial class TScrollingWinControl : TWinControl
    {
        /// <summary>
        /// Backing store for AutoScroll; changed only through SetAutoScroll so that turning it on
        /// or off also recalculates or clears the ranges.
        /// </summary>
        internal bool FAutoScroll;
        internal TControlScrollBar FHorzScrollBar;
        /// <summary>
        /// Re-entrancy flag: while true, UpdateScrollBars returns at once. WMSize also sets it
        /// around CalcAutoRange so a range change there cannot push the bars early.
        /// </summary>
        internal bool FUpdatingScrollBars;
        internal TControlScrollBar FVertScrollBar;
        /// <summary>
        /// Nesting counter for DisableAutoRange/EnableAutoRange and WMSize; CalcAutoRange does
        /// nothing while it is above zero.
        /// </summary>
        internal int FAutoRangeCount;

        #region Fields
        #region Constructors
        public TScrollingWinControl(Component AOwner)
            : base(AOwner)
        {
            // The bars are created here and never replaced afterward, because the property setters
            // copy into them with Assign. AutoScroll starts off.
            this.ControlStyle |= TControlStyle.csNeedsBorderPaint;
            this.FHorzScrollBar = new TControlScrollBar(this, TScrollBarKind.sbHorizontal);
            this.FVertScrollBar = new TControlScrollBar(this, TScrollBarKind.sbVertical);
            this.FAutoScroll = false;
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ScrollingWinControlClassInfo : TWinControl.WinControlFactory
        {
            /// <summary>
            /// Shared factory instance, built by the static constructor below with the TWinControl
            /// factory as its parent.
            /// </summary>
            public static new ScrollingWinControlClassInfo DefaultInstance;

            public ScrollingWinControlClassInfo()
            {
                this.FInstanceTypeHandle = typeof(TScrollingWinControl).TypeHandle;
                this.FClassParent = TWinControl.WinControlFactory.DefaultInstance;
            }

            static ScrollingWinControlClassInfo()
            {
                DefaultInstance = new ScrollingWinControlClassInfo();
                // Runs the control's own class constructor once the factory exists, so the unit's
                // static setup has happened before any instance is made.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TScrollingWinControl).TypeHandle);
            }

            public override object CreateInstance(Component AOwner)
            {
                object result;
                result = new TScrollingWinControl(AOwner);
                return result;
            }

        }

        static TScrollingWinControl()
        {
            // Makes sure the Forms unit's class constructor has run before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
        }
        #endregion
        #endregion

        #region Methods
        public override void Dispose()
        {
            // Disposed_ guards against a second call; both bars are freed before the base class is
            // disposed.
            if (!this.Disposed_)
            {
                this.FHorzScrollBar.Free();
                this.FVertScrollBar.Free();
                base.Dispose();
                this.Disposed_ = true;
            }
        }

        internal void CalcAutoRange()
        {
            // Any positive count from DisableAutoRange or an active WMSize makes this a no-op. The
            // caller that brings the count back to zero must recalculate.
            if (this.FAutoRangeCount <= 0)
            {
                this.HorzScrollBar.CalcAutoRange();
                this.VertScrollBar.CalcAutoRange();
            }
        }

        internal void ScaleScrollBars(int M, int D)
        {
            // With M equal to D there is nothing to scale and only the FScaled flags are cleared
            // at the end.
            if (M != D)
            {
                // While the control is loading the flags are not raised, so only a bar whose
                // FScaled was already true gets its range rescaled.
                if ((((int)TComponentHelper.get_ComponentState((Component)this) & (int)ComponentStates.csLoading)) == 0)
                {
                    this.FHorzScrollBar.FScaled = true;
                    this.FVertScrollBar.FScaled = true;
                }

                // Positions go back to 0 on any real scale change, even when AutoScroll is on.
                this.FHorzScrollBar.Position = 0;
                this.FVertScrollBar.Position = 0;
                if (!this.FAutoScroll)
                {
                    TControlScrollBar horzBar = this.FHorzScrollBar;
                    if (horzBar.FScaled)
                    {
                        // Example: Range 400 with M = 120 and D = 96 gives MulDiv(400, 120, 96) =
                        // 500. With AutoScroll on, ranges are left for CalcAutoRange to rebuild.
                        horzBar.Range = Borland.Vcl.Units.Windows.MulDiv(horzBar.Range, M, D);
                    }

                    TControlScrollBar vertBar = this.FVertScrollBar;
                    if (vertBar.FScaled)
                    {
                        vertBar.Range = Borland.Vcl.Units.Windows.MulDiv(vertBar.Range, M, D);
                    }

                }

            }

            // Cleared on every call, so one scale change cannot affect the next.
            this.FHorzScrollBar.FScaled = false;
            this.FVertScrollBar.FScaled = false;
        }

        internal void SetAutoScroll(bool Value)
        {
            // Nothing happens if the value does not change. Turning AutoScroll off sets both
            // ranges to 0 and does not keep the last computed ones.
            if (this.FAutoScroll != Value)
            {
                this.FAutoScroll = Value;
                if (Value)
                {
                    this.CalcAutoRange();
                }
                else
                {
                    this.HorzScrollBar.Range = 0;
                    this.VertScrollBar.Range = 0;
                }

            }

        }

        internal void SetHorzScrollBar(TControlScrollBar Value)
        {
            // Copies the given bar's settings onto the existing bar; the field keeps its own
            // instance.
            this.FHorzScrollBar.Assign(Value);
        }

        internal void SetVertScrollBar(TControlScrollBar Value)
        {
            this.FVertScrollBar.Assign(Value);
        }

        internal void UpdateScrollBars()
        {
            // Needs a window handle; before one exists, CreateWnd makes this call later.
            if (!this.FUpdatingScrollBars && this.HandleAllocated())
            {
                try
                {
                    this.FUpdatingScrollBars = true;
                    // The vertical bar is checked first. The bar that needs to be shown is updated
                    // last with the first argument true, and the other bar first with false, true.
                    // When neither is needed, vertical goes first and horizontal last.
                    if (this.FVertScrollBar.NeedsScrollBarVisible())
                    {
                        this.FHorzScrollBar.Update(false, true);
                        this.FVertScrollBar.Update(true, false);
                    }
                    else if (this.FHorzScrollBar.NeedsScrollBarVisible())
                    {
                        this.FVertScrollBar.Update(false, true);
                        this.FHorzScrollBar.Update(true, false);
                    }
                    else
                    {
                        this.FVertScrollBar.Update(false, false);
                        this.FHorzScrollBar.Update(true, false);
                    }

                }
                finally
                {
                    // Reset in finally so an exception from Update cannot leave scroll bar updates
                    // blocked for good.
                    this.FUpdatingScrollBars = false;
                }

            }

        }

        [MessageMethod(Messages.WM_SIZE)]
        public virtual void WMSize(ref TWMSize Message)
        {
            // Raising the count during the base handler and Resizing stops CalcAutoRange from
            // running there, for example through AlignControls. The range is computed once below.
            this.FAutoRangeCount++;
            try
            {
                base.WMSize(ref Message);
                TWindowState state = TWindowState.wsNormal;
                // A SizeType value other than 0, 1 or 2 leaves the state as wsNormal.
                switch (Message.SizeType)
                {
                    case 0:
                        state = TWindowState.wsNormal;
                        break;
                    case 1:
                        state = TWindowState.wsMinimized;
                        break;
                    case 2:
                        state = TWindowState.wsMaximized;
                        break;
                }

                this.Resizing(state);
            }
            finally
            {
                this.FAutoRangeCount--;
            }

            // The caller's flag is saved and restored, so a WMSize that arrives during
            // UpdateScrollBars does not clear that method's guard.
            bool wasUpdating = this.FUpdatingScrollBars;
            this.FUpdatingScrollBars = true;
            try
            {
                this.CalcAutoRange();
            }
            finally
            {
                this.FUpdatingScrollBars = wasUpdating;
            }

            // Skipped when neither bar is visible.
            if (this.FHorzScrollBar.Visible || this.FVertScrollBar.Visible)
            {
                this.UpdateScrollBars();
            }

        }

        [MessageMethod(Messages.WM_HSCROLL)]
        public virtual void WMHScroll(ref TWMScroll Message)
        {
            // A zero ScrollBar handle means the message came from the window's own standard scroll
            // bar, not from a child scroll bar control. Only that case, with the bar visible, is
            // handled here.
            if (Message.ScrollBar == (uint)0 && this.FHorzScrollBar.Visible)
            {
                this.FHorzScrollBar.ScrollMessage(ref Message);
            }
            else
            {
                base.WMHScroll(ref Message);
            }

        }

        [MessageMethod(Messages.WM_VSCROLL)]
        public virtual void WMVScroll(ref TWMScroll Message)
        {
            if (Message.ScrollBar == (uint)0 && this.FVertScrollBar.Visible)
            {
                this.FVertScrollBar.ScrollMessage(ref Message);
            }
            else
            {
                base.WMVScroll(ref Message);
            }

        }

        [MessageMethod(Messages.CM_BIDIMODECHANGED)]
        public virtual void CMBiDiModeChanged(ref TMessage Message)
        {
            int savedWParam = Message.WParam;
            try
            {
                // Every type except TScrollBox passes WParam 1 to the base handler. The caller's
                // value is restored in finally even if the base handler throws.
                if (!(this is TScrollBox))
                {
                    Message.WParam = 1;
                }

                base.CMBiDiModeChanged(ref Message);
            }
            finally
            {
                Message.WParam = savedWParam;
            }

            // The horizontal position is recomputed for the new reading direction and the bars are
            // refreshed, but only once a handle exists.
            if (this.HandleAllocated())
            {
                this.HorzScrollBar.ChangeBiDiPosition();
                this.UpdateScrollBars();
            }

        }

        protected internal override void AdjustClientRect(ref TRect Rect)
        {
            // The client rect starts at the negated scroll positions and is at least the visible
            // size in each direction. Example: Range 800, ClientWidth 300, Position 100 gives Left
            // -100 and width 800.
            int horzRange = this.HorzScrollBar.Range;
            int clientWidth = this.ClientWidth;
            int width = System.Math.Max(horzRange, clientWidth);
            int clientHeight = this.ClientHeight;
            int vertRange = this.VertScrollBar.Range;
            int height = System.Math.Max(clientHeight, vertRange);
            Rect = Borland.Vcl.Units.Types.Bounds(-this.HorzScrollBar.Position, -this.VertScrollBar.Position, width, height);
            base.AdjustClientRect(ref Rect);
        }

        protected internal override void AlignControls(TControl AControl, ref TRect ARect)
        {
            // Ranges are recalculated before children are aligned (unless auto-range is held off),
            // so alignment sees the current ranges.
            this.CalcAutoRange();
            base.AlignControls(AControl, ref ARect);
        }

        protected internal virtual bool AutoScrollEnabled()
        {
            int enabledFlag;
            // True only when AutoSize is off and the control is not a dock site that uses a dock
            // manager.
            if (!this.AutoSize && (!(this.DockSite && this.UseDockManager)))
            {
                enabledFlag = 1;
            }
            else
            {
                enabledFlag = 0;
            }

            bool result = enabledFlag != 0;
            return result;
        }

        protected internal bool AutoScroll
        {
            get
            {
                bool result = this.FAutoScroll;
                return result;
            }

            set
            {
                this.SetAutoScroll(value);
            }

        }

        protected internal virtual void AutoScrollInView(TControl AControl)
        {
            // Does nothing for a null control or while either this control or AControl is loading.
            if ((AControl != null) && ((((int)TComponentHelper.get_ComponentState((Component)AControl) & (int)ComponentStates.csLoading)) == 0) && ((((int)TComponentHelper.get_ComponentState((Component)this) & (int)ComponentStates.csLoading)) == 0))
            {
                this.ScrollInView(AControl);
            }

        }

        protected internal override void ChangeScale(int M, int D)
        {
            // The scroll bars are scaled first, which also resets their positions to 0, before the
            // base class rescales the children.
            this.ScaleScrollBars(M, D);
            base.ChangeScale(M, D);
        }

        protected internal override unsafe void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            fixed (TWndClassInfo* windowClass = &Params.WindowClass)
            {
                (*windowClass).style = (*windowClass).style & 4294967292u;
                return;
            }

        }

        protected internal override void CreateWnd()
        {
            base.CreateWnd();
            // UpdateScrollBars returns early without a handle, so this is where the bars are first
            // pushed to the new window.
            this.UpdateScrollBars();
        }

        protected internal override void DoFlipChildren()
        {
            int index;
            TControl control;
            TList controls = new TList();
            try
            {
                int lastIndex;
                int width = this.ClientWidth;
                bool scrolled;
                TControlScrollBar horzBar = this.HorzScrollBar;
                int scrolledFlag;
                // Children are mirrored across the whole scroll range only when the horizontal bar
                // is visible and its range is larger than the client width. The position is then
                // reset to 0 first, so Left values are measured from the unscrolled origin.
                if (!horzBar.IsScrollBarVisible() || width >= horzBar.Range)
                {
                    scrolledFlag = 0;
                }
                else
                {
                    scrolledFlag = 1;
                }

                scrolled = scrolledFlag != 0;
                if (scrolled)
                {
                    width = horzBar.Range;
                    horzBar.Position = 0;
                }

                int firstIndex = 0;
                lastIndex = this.ControlCount - 1;
                index = firstIndex;
                if (lastIndex >= index)
                {
                    // The end bound is raised by one so the do-while covers indexes 0 through
                    // ControlCount - 1 inclusive.
                    lastIndex++;
                    do
                    {
                        control = this.get_Controls(index);
                        controls.Add((object)this.get_Controls(index));
                        // Mirror across the width. Example: width 500, Left 20 and Width 100 gives
                        // a new Left of 380.
                        control.Left = width - control.Width - control.Left;
                        index++;
                    }
                    while (index != lastIndex);
                }

                // The notice goes out in a second pass, after every child has moved, so each child
                // sees its siblings already flipped.
                int firstItem = 0;
                int lastItem = controls.Count - 1;
                index = firstItem;
                if (lastItem >= index)
                {
                    lastItem++;
                    do
                    {
                        (controls.get_Items(index) as TControl).Perform(Messages.CM_ALLCHILDRENFLIPPED, 0, 0);
                        index++;
                    }
                    while (index != lastItem);
                }

                if (scrolled)
                {
                    // Only after a mirror across the range is the horizontal bar moved to match
                    // the reading direction.
                    this.HorzScrollBar.ChangeBiDiPosition();
                }

            }
            finally
            {
                // Freed in finally, so the list is released even if moving a child throws.
                controls.Free();
            }

        }

        public void DisableAutoRange()
        {
            // Calls nest; each must be matched by one EnableAutoRange.
            this.FAutoRangeCount++;
        }

        public void EnableAutoRange()
        {
            // Extra calls at a count of zero are ignored, so the count never goes negative.
            if (this.FAutoRangeCount > 0)
            {
                this.FAutoRangeCount--;
                if (this.FAutoRangeCount == 0)
                {
                    // Once the last hold is released, the range is recalculated only if a bar is
                    // visible.
                    if (this.FHorzScrollBar.Visible || this.FVertScrollBar.Visible)
                    {
                        this.CalcAutoRange();
                    }

                }

            }

        }

        public void ScrollInView(TControl AControl)
        {
            if (AControl != null)
            {
                TControlScrollBar scrollBar, clampedBar;
                // The control's client rect is widened by each bar's Margin and then mapped
                // through screen coordinates into this control's client coordinates.
                TRect rect = AControl.ClientRect;
                rect.Left = rect.Left - this.HorzScrollBar.Margin;
                rect.Right = rect.Right + this.HorzScrollBar.Margin;
                rect.Top = rect.Top - this.VertScrollBar.Margin;
                rect.Bottom = rect.Bottom + this.VertScrollBar.Margin;
                rect.TopLeft = this.ScreenToClient(AControl.ClientToScreen(rect.TopLeft));
                rect.BottomRight = this.ScreenToClient(AControl.ClientToScreen(rect.BottomRight));
                // Example with ClientWidth 300: a rect from 250 to 400 moves Position by +100. A
                // rect from 250 to 700 is wider than the client, so Right is cut to 550 and
                // Position moves by +250, which brings its left edge to 0.
                if (rect.Left < 0)
                {
                    scrollBar = this.HorzScrollBar;
                    scrollBar.Position = scrollBar.Position + rect.Left;
                }
                else if (rect.Right > this.ClientWidth)
                {
                    if ((rect.Right - rect.Left) > this.ClientWidth)
                    {
                        rect.Right = rect.Left + this.ClientWidth;
                    }

                    clampedBar = this.HorzScrollBar;
                    clampedBar.Position = clampedBar.Position + rect.Right - this.ClientWidth;
                }

                // The vertical direction works the same way, using Top, Bottom, ClientHeight and
                // VertScrollBar.
                if (rect.Top < 0)
                {
                    scrollBar = this.VertScrollBar;
                    scrollBar.Position = scrollBar.Position + rect.Top;
                }
                else if (rect.Bottom > this.ClientHeight)
                {
                    if ((rect.Bottom - rect.Top) > this.ClientHeight)
                    {
                        rect.Bottom = rect.Top + this.ClientHeight;
                    }

                    clampedBar = this.VertScrollBar;
                    clampedBar.Position = clampedBar.Position + rect.Bottom - this.ClientHeight;
                }

            }

        }

        public event TAlignInsertBeforeEvent OnAlignInsertBefore
        {
            // Accessors lock on the instance and forward to the base event, which makes it public
            // on this class.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnAlignInsertBefore += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnAlignInsertBefore -= value;
            }

        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TAlignInsertBeforeEvent get_OnAlignInsertBefore()
        {
            TAlignInsertBeforeEvent handler = base.get_OnAlignInsertBefore();
            return handler;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnAlignInsertBefore(TAlignInsertBeforeEvent Value)
        {
            base.set_OnAlignInsertBefore(Value);
        }

        public event TAlignPositionEvent OnAlignPosition
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                base.OnAlignPosition += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                base.OnAlignPosition -= value;
            }

        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TAlignPositionEvent get_OnAlignPosition()
        {
            TAlignPositionEvent handler = base.get_OnAlignPosition();
            return handler;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnAlignPosition(TAlignPositionEvent Value)
        {
            base.set_OnAlignPosition(Value);
        }

        /// <summary>
        /// Empty hook that WMSize calls after the base size handler, with the window state taken
        /// from the message.
        /// </summary>
        protected internal virtual void Resizing(TWindowState State)
        {
        }

        [Browsable(true)]
        public TControlScrollBar HorzScrollBar
        {
            get
            {
                TControlScrollBar result = this.FHorzScrollBar;
                return result;
            }

            set
            {
                // Assigns into the existing bar, so references already held to HorzScrollBar stay
                // valid.
                this.SetHorzScrollBar(value);
            }

        }

        [Browsable(true)]
        public TControlScrollBar VertScrollBar
        {
            get
            {
                TControlScrollBar result = this.FVertScrollBar;
                return result;
            }

            set
            {
                // Assigns into the existing bar, so references already held to VertScrollBar stay
                // valid.
                this.SetVertScrollBar(value);
            }

        }
        #endregion
    }

    // The component states the scrolling control tests, as numbers.
    internal enum ComponentStates
    {
        /// <summary>
        /// Same value as TComponentState.csLoading, so after a cast to int it can be tested as a
        /// bit in the component state.
        /// </summary>
        csLoading = (int)TComponentState.csLoading
    }
}
