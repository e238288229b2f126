using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi.Classes;

namespace Borland.Vcl
{
	[TUnitName("Borland.Vcl.Controls")]
	public partial class TControlCanvas : TCanvas
	{
		internal bool Disposed_;
		internal TControl FControl;

		private const int RightToLeftReadingFlag = 128;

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
						if (DCList.Count >= 4)
							Controls.FreeDeviceContext();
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
			if (!Disposed_)
			{
				FreeHandle();
				base.Dispose();
				Disposed_ = true;
			}

		}

		public void FreeHandle()
		{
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
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Controls).TypeHandle);
		}

		public TControlCanvas()
		{
		}

		[ComVisibleAttribute(false), CLSCompliantAttribute(false)]
		public partial class ControlCanvasClass : global::Borland.Vcl.TCanvas.CanvasClassRef
		{
			public ControlCanvasClass() : base()
			{
				FInstanceTypeHandle = typeof(TControlCanvas).TypeHandle;
				FClassParent = TCanvas.CanvasClassRef.Instance2;
			}

			static ControlCanvasClass()
			{
				ahg = new global::Borland.Vcl.TControlCanvas.ControlCanvasClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TControlCanvas).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				object RESULT = new Borland.Vcl.TControlCanvas();
				return RESULT;
			}

		}
	}
}
