/*
 * A windowed control that owns a TControlCanvas bound to itself and paints through it. For each
 * paint, PaintWindow points the canvas at the DC it is given, refreshes its text flags and calls
 * the overridable Paint. It then unbinds the handle and unlocks the canvas even if Paint throws.
 * WMPaint sets CustomPaintFlag in the control state while the base handling runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	[TUnitName("Borland.Vcl.Controls")]
	public partial class TCustomControl : TWinControl
	{
		internal bool Disposed_;
		internal TCanvas FCanvas;

		private const int CustomPaintFlag = 256;

		internal TCanvas GetCanvas()
		{
			TCanvas RESULT = FCanvas;
			return RESULT;
		}

		[MessageMethod(Messages.WM_PAINT)]
		public virtual void WMPaint(ref TWMPaint Message)
		{
			FControlState = (TControlState)((int)FControlState | CustomPaintFlag);
			base.WMPaint(ref Message);
			FControlState = (TControlState)((int)FControlState & ~CustomPaintFlag);
		}

		/// <summary>
		/// Empty hook for descendants; it runs inside PaintWindow with Canvas bound to the paint
		/// DC.
		/// </summary>
		protected internal virtual void Paint()
		{
		}

		protected internal override void PaintWindow([HDC] uint DC)
		{
			// The canvas is locked before its handle is swapped, and unlocked only after the
			// handle has been reset to 0.
			FCanvas.Lock();
			try
			{
				// The following as-cast relies on FCanvas being the TControlCanvas made in the
				// constructor.
				FCanvas.Handle = DC;
				try
				{
					(FCanvas as TControlCanvas).UpdateTextFlags();
					this.Paint();
				}
				finally
				{
					FCanvas.Handle = 0;
				};
			}
			finally
			{
				FCanvas.Unlock();
			};
		}

		[Browsable(false)]
		public TCanvas Canvas
		{
			get
			{
				TCanvas RESULT = GetCanvas();
				return RESULT;
			}

		}

		/// <summary>
		/// The Color accessors and stored_Color only forward to the base control.
		/// </summary>
		[SpecialName]
		public TColor get_Color()
		{
			return base.Color;
		}

		[SpecialName]
		public void set_Color(TColor Value)
		{
			base.Color = Value;
		}

		public bool stored_Color()
		{
			bool RESULT = base.stored_Color();
			return RESULT;
		}

		public TCustomControl(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			// The canvas is bound to this control, so outside PaintWindow its CreateHandle asks
			// this control for a context.
			FCanvas = new global::Borland.Vcl.TControlCanvas();
			(FCanvas as TControlCanvas).Control = this;
		}

		public override void Dispose()
		{
			// Frees the canvas once, before base disposal; Disposed_ turns a repeat call into a
			// no-op.
			if (!Disposed_)
			{
				FCanvas.Free();
				base.Dispose();
				Disposed_ = true;
			}

		}

		static TCustomControl()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Controls).TypeHandle);
		}

		[ComVisibleAttribute(false), CLSCompliantAttribute(false)]
		public partial class CustomControlClass : global::Borland.Vcl.TWinControl.WinControlFactory
		{
			// The class reference of TCustomControl.
			public static new CustomControlClass Instance;

			public CustomControlClass() : base()
			{
				FInstanceTypeHandle = typeof(TCustomControl).TypeHandle;
				FClassParent = TWinControl.WinControlFactory.DefaultInstance;
			}

			static CustomControlClass()
			{
				Instance = new global::Borland.Vcl.TCustomControl.CustomControlClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomControl).TypeHandle);
			}

			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				object RESULT = new Borland.Vcl.TCustomControl(AOwner);
				return RESULT;
			}

		}
	}
}
