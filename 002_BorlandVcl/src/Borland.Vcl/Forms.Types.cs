// The Forms unit's types and variables that the first commit uses and does not declare.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	public delegate void TShowHintEvent(ref string HintStr, ref bool CanShow, ref THintInfo HintInfo);

	// Marks an int that is a saved focus state (SaveFocusState).
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TFocusStateAttribute : Attribute { }

	public partial class TCustomForm
	{
		internal bool Disposed_;
		// The options of the form constructor that creates a form without reading its stream.
		public enum CreateOptions : byte
		{
			fnCreate = 0
		}

		// A form that is shown runs OnShow, then shows its window in its window state and becomes the active
		// window; a form that is hidden runs OnHide, then hides its window, and if it was the active window, the
		// task's top-most other window becomes active.
		[MessageMethod(45081)]
		public override void CMShowingChanged(ref TMessage Message)
		{
			if (Showing)
			{
				// An exception in OnShow goes to Application.HandleException, so the window is
				// still shown and activated.
				try { DoShow(); }
				catch (Exception E) { Borland.Delphi.Units.System.LastException = E; Forms.Application.HandleException(this); }
				// ShowWindow command: 3 (maximize) for wsMaximized, 6 (minimize) for wsMinimized,
				// 5 (show) otherwise.
				Windows.ShowWindow(Handle, WindowState == TWindowState.wsMaximized ? 3 : WindowState == TWindowState.wsMinimized ? 6 : 5);
				base.CMShowingChanged(ref Message);
				Windows.SetActiveWindow(Handle);
			}
			else
			{
				try { DoHide(); }
				catch (Exception E) { Borland.Delphi.Units.System.LastException = E; Forms.Application.HandleException(this); }
				// The next active window is picked before the base call hides this one. It is
				// picked only when this form is active and not minimized; otherwise it is 0 and
				// activation is left alone.
				uint NewActiveWindow = Windows.GetActiveWindow() == Handle && Windows.IsIconic(Handle) == (LongBool)(0) ? Forms.FindTopMostWindow(Handle) : 0;
				base.CMShowingChanged(ref Message);
				if (NewActiveWindow != 0)
					Windows.SetActiveWindow(NewActiveWindow);
			}
		}

		// CM_ACTIVATE, sent by SetFocusedControl when the form gets the focus: OnActivate runs (once read).
		[MessageMethod(45056)]
		public virtual void CMActivate(ref TMessage Message)
		{
			// While the form is being read, OnActivate is put off and fsActivated records it
			// instead.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csReading) == 0)
				Activate();
			else
				FFormState |= TFormState.fsActivated;
		}
	}

	/// <summary>A form's popup window, to be told when the form goes.</summary>
	public struct TPopupWnd
	{
		public int ID;
		[HWND] public uint ControlWnd;
	}

	/// <summary>One of the screen's custom cursors, in a list.</summary>
	public class TCursorRec
	{
		public TCursorRec Next;
		public int Index;
		public uint Handle;
	}

	/// <summary>The screen's cursors: the list of custom ones and the default cursor.</summary>
	public class TCursorInfo
	{
		public TCursorRec FList;
		public uint FDefaultCursor;
	}

	/// <summary>A display monitor; its bounds are read from the system each time.</summary>
	public class TMonitor
	{
		private const uint MONITORINFOF_PRIMARY = 1;

		internal int FHandle;
		internal int FMonitorNum;

		public int Handle
		{
			[return: HMONITOR] get { return FHandle; }
		}

		/// <summary>
		/// cbSize must be set before GetMonitorInfo. Every property calls this again, so two
		/// properties read in a row may come from different calls.
		/// </summary>
		private tagMONITORINFO Info()
		{
			tagMONITORINFO Result = new tagMONITORINFO();
			Result.cbSize = (uint)Marshal.SizeOf(typeof(tagMONITORINFO));
			MultiMon.GetMonitorInfo(FHandle, ref Result);
			return Result;
		}

		public int Left
		{
			get { return Info().rcMonitor.Left; }
		}

		public int Top
		{
			get { return Info().rcMonitor.Top; }
		}

		public int Width
		{
			get { TRect R = Info().rcMonitor; return R.Right - R.Left; }
		}

		public int Height
		{
			get { TRect R = Info().rcMonitor; return R.Bottom - R.Top; }
		}

		public TRect WorkareaRect
		{
			get { return Info().rcWork; }
		}

		public bool Primary
		{
			get { return (Info().dwFlags & MONITORINFOF_PRIMARY) != 0; }
		}

		public void Free()
		{
		}
	}

	/// <summary>The application's window: its handle, the window procedure instance and the popup control window.</summary>
	public class TApplicationResources : IDisposable
	{
		[HWND] public uint FHandle;
		public TFNWndProc FObjectInstance;
		[HWND] public uint FPopupControlWnd;

		/// <summary>
		/// Each handle is zeroed once freed, so a second Dispose frees nothing twice.
		/// </summary>
		public void Dispose()
		{
			if (FHandle != 0)
			{
				Windows.DestroyWindow(FHandle);
				FHandle = 0;
			}
			if (FObjectInstance != null)
			{
				WinUtils.FreeObjectInstance(FObjectInstance);
				FObjectInstance = null;
			}
			if (FPopupControlWnd != 0)
			{
				WinUtils.DeallocateHWnd(FPopupControlWnd);
				FPopupControlWnd = 0;
			}
		}
	}

	/// <summary>A container of controls designed like a form and placed on forms.</summary>
	public class TCustomFrame : TScrollingWinControl
	{
		public TCustomFrame(Component AOwner) : base(AOwner)
		{
			ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents
				| TControlStyle.csSetCaption | TControlStyle.csDoubleClicks | TControlStyle.csParentBackground;
			// A new frame is 320 by 240.
			Width = 320;
			Height = 240;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class FrameClassInfo : TScrollingWinControl.ScrollingWinControlClassInfo
		{
			public static FrameClassInfo FrameClass;

			public FrameClassInfo()
			{
				FInstanceTypeHandle = typeof(TCustomFrame).TypeHandle;
				FClassParent = TScrollingWinControl.ScrollingWinControlClassInfo.DefaultInstance;
			}

			static FrameClassInfo()
			{
				// FrameClass is made once, when the class is first used.
				FrameClass = new FrameClassInfo();
			}

			public override object CreateInstance(Component AOwner)
			{
				return new TCustomFrame(AOwner);
			}
		}
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class Forms
	{
		public static Borland.Vcl.TApplication Application;
		public static Borland.Vcl.TScreen Screen;
		public static Borland.Vcl.THintWindow.HintWindowFactory HintWindowClass;
	}
}
