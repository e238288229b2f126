// The ExtCtrls unit's types that the first commit uses and does not declare.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	/// <summary>A component that calls OnTimer every Interval milliseconds while it is Enabled,
	/// through a window of its own that receives WM_TIMER.</summary>
	[TUnitName("Borland.Vcl.ExtCtrls")]
	public class TTimer : Component
	{
		private const int WM_TIMER = 0x0113;

		internal bool Disposed_;
		internal uint FInterval;
		[HWND] internal uint FWindowHandle;
		internal TNotifyEvent FOnTimer;
		internal bool FEnabled;

		public TTimer(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			FEnabled = true;
			FInterval = 1000;
			// The window gets WM_TIMER for this timer; no system timer starts yet, since
			// UpdateTimer needs a handler and none is set.
			FWindowHandle = WinUtils.AllocateHWnd(new TWndMethod(WndProc));
		}

		protected override void Dispose(bool Disposing)
		{
			// The flag makes a second Dispose harmless. Clearing FEnabled before UpdateTimer stops
			// the timer before its window is freed.
			if (!Disposed_)
			{
				FEnabled = false;
				UpdateTimer();
				WinUtils.DeallocateHWnd(FWindowHandle);
				Disposed_ = true;
			}
			base.Dispose(Disposing);
		}

		public void Free()
		{
			Dispose();
		}

		internal void WndProc(ref TMessage Msg)
		{
			if (Msg.Msg == WM_TIMER)
			{
				try
				{
					Timer();
				}
				catch (Exception E)
				{
					// A handler's exception goes to Application.HandleException with LastException
					// set, and is cleared afterwards, so it never leaves the window procedure.
					Borland.Delphi.Units.System.LastException = E;
					try
					{
						Forms.Application.HandleException(this);
					}
					finally
					{
						Borland.Delphi.Units.System.LastException = null;
					}
				}
			}
			else
			{
				// Any other message gets the default window handling.
				Msg.Result = Windows.DefWindowProc(FWindowHandle, (uint)Msg.Msg, Msg.WParam, Msg.LParam);
			}
		}

		// The window timer runs only while there is something to call.
		internal void UpdateTimer()
		{
			// Killing first means each change restarts the count from zero; timer id 1 is the only
			// one used.
			Windows.KillTimer(FWindowHandle, 1);
			// The timer runs only with a nonzero interval, Enabled and a handler; for example,
			// Interval 0 stops it.
			if (FInterval != 0 && FEnabled && FOnTimer != null)
			{
				if (Windows.SetTimer(FWindowHandle, 1, FInterval, null) == 0)
				{
					throw new EOutOfResources(Borland.Delphi.Units.System.LoadResString(typeof(Consts), "Borland.Vcl.Consts:SNoTimers"));
				}
			}
		}

		protected internal virtual void Timer()
		{
			if (FOnTimer != null)
			{
				FOnTimer(this);
			}
		}

		[DefaultValue(true)]
		public bool Enabled
		{
			get
			{
				return FEnabled;
			}
			set
			{
				// Assigning the current value does nothing, so the running count is not restarted.
				if (value != FEnabled)
				{
					FEnabled = value;
					UpdateTimer();
				}
			}
		}

		[DefaultValue(1000)]
		public uint Interval
		{
			get
			{
				return FInterval;
			}
			set
			{
				if (value != FInterval)
				{
					FInterval = value;
					UpdateTimer();
				}
			}
		}

		public TNotifyEvent get_OnTimer()
		{
			return FOnTimer;
		}

		public void set_OnTimer(TNotifyEvent Value)
		{
			FOnTimer = Value;
			UpdateTimer();
		}

		public event TNotifyEvent OnTimer
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Adding replaces any earlier handler, so only one handler is kept.
				set_OnTimer(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Only the handler now set is removed; removing any other does nothing.
				if (object.Equals(get_OnTimer(), value))
				{
					set_OnTimer(null);
				}
			}
		}
	}
}
