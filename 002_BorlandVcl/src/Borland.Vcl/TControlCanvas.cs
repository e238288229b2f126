/*
 * Binds a canvas to a control's device context, taken on demand and given back when the control
 * changes, when the canvas is disposed, or when the window handle behind the context is finalized.
 * CreateHandle takes the context and adds the canvas to the shared Controls.CanvasList under that
 * list's lock. FreeHandle releases the context and removes the canvas from the list. TCanvasDC
 * lets a finalized window wrapper release the context first, which leaves FDC at 0 so the next
 * CreateHandle fetches a new one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	[TUnitName("Borland.Vcl.Controls")]
	public partial class TControlCanvas : TCanvas
	{
		internal bool Disposed_;
		internal TControl FControl;
		internal TCanvasDC FDeviceContext;

		private const int RightToLeftReadingFlag = 128;

		/// <summary>
		/// A different control, or null, first releases the current context so the next
		/// CreateHandle asks the new control for one.
		/// </summary>
		internal void SetControl(TControl AControl)
		{
			if (!TObjectHelper.Equals(FControl, AControl))
			{
				FreeHandle();
				FControl = AControl;
			};
		}

		protected internal override void CreateHandle()
		{
			if (FControl == null)
				base.CreateHandle();
			else
				
			{
				if (FDeviceContext == null)
					FDeviceContext = new global::Borland.Vcl.TCanvasDC();
				if (FDeviceContext.FDC == 0)
				{
					TList DCList = Controls.CanvasList.LockList();
					try
					{
						// Once four or more canvases are listed, Controls.FreeDeviceContext runs
						// before this canvas takes its own context.
						if (DCList.Count >= 4)
							Controls.FreeDeviceContext();
						// FWindowHandle is filled by ref; if it stays null, FreeHandle later
						// releases the context against window 0.
						FDeviceContext.FDC = FControl.GetDeviceContext(ref FDeviceContext.FWindowHandle);
						if (FDeviceContext.FWindowHandle != null)
							FDeviceContext.FWindowHandle.RegisterFinalizeNotify(FDeviceContext.FNotifyDelegate);
						DCList.Add(this);
					}
					finally
					{
						Controls.CanvasList.UnlockList();
					}
				};
				Handle = FDeviceContext.FDC;
				UpdateTextFlags();
			};
		}

		public override void Dispose()
		{
			// Disposed_ makes a repeat Dispose do nothing.
			if (!Disposed_)
			{
				FreeHandle();
				base.Dispose();
				Disposed_ = true;
			}

		}

		public void FreeHandle()
		{
			// With no context held this does nothing, so repeated calls from SetControl and
			// Dispose are no-ops.
			if (FDeviceContext != null && FDeviceContext.FDC != 0)
			{
				Handle = 0;
				Controls.CanvasList.Remove(this);
				if (FDeviceContext.FWindowHandle != null)
					Windows.ReleaseDC(FDeviceContext.FWindowHandle.Handle, FDeviceContext.FDC);
				else
					Windows.ReleaseDC(0, FDeviceContext.FDC);
				FDeviceContext.FDC = 0;
			};
		}

		/// <summary>
		/// With a control, TextFlags 0 becomes 128 when the control reads right to left; with no
		/// control the flags are left unchanged.
		/// </summary>
		public void UpdateTextFlags()
		{
			if (Control != null)
			{
				if (Control.UseRightToLeftReading())
					TextFlags |= RightToLeftReadingFlag;
				else
					TextFlags &= ~RightToLeftReadingFlag;
			};
		}

		[Browsable(false)]
		public TControl Control
		{
			get
			{
				TControl RESULT = FControl;
				return RESULT;
			}
			
			set
			{
				SetControl(value);
			}
			
		}

		static TControlCanvas()
		{
			// Forces the Controls class constructor so that CanvasList is initialized before any
			// canvas uses it.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Controls).TypeHandle);
		}

		public TControlCanvas()
		{
		}

		[ComVisibleAttribute(false), CLSCompliantAttribute(false)]
		public partial class ControlCanvasClass : global::Borland.Vcl.TCanvas.CanvasClassRef
		{
			// The class reference of TControlCanvas.
			public static TControlCanvas.ControlCanvasClass Instance;

			public ControlCanvasClass() : base()
			{
				FInstanceTypeHandle = typeof(TControlCanvas).TypeHandle;
				FClassParent = TCanvas.CanvasClassRef.Instance2;
			}

			static ControlCanvasClass()
			{
				Instance = new global::Borland.Vcl.TControlCanvas.ControlCanvasClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TControlCanvas).TypeHandle);
			}

			public override object CreateInstance()
			{
				// The new canvas has no control, so its CreateHandle falls back to TCanvas until
				// Control is set.
				object RESULT = new Borland.Vcl.TControlCanvas();
				return RESULT;
			}

		}
	}

	// The device context a control canvas draws on, and the window handle it was taken from. When that window
	// handle is collected first, the context is given back.
	public class TCanvasDC
	{
		[HDC] internal uint FDC;
		internal THwndWrapper FWindowHandle;
		internal TNotifyEvent FNotifyDelegate;

		public TCanvasDC()
		{
			FNotifyDelegate = new TNotifyEvent(HandleFinalized);
		}

		private void HandleFinalized(object Sender)
		{
			if (FDC != 0)
			{
				Windows.ReleaseDC(((THwndWrapper)Sender).Handle, FDC);
				FDC = 0;
			}
			FWindowHandle = null;
		}
	}
}
