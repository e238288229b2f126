/*
 * Shows hint text in its own window: ActivateHint sets the caption, clamps the given rectangle to
 * the desktop, positions and shows the window, and may animate it according to two system
 * parameters. FActivating spans that call so CMTextChanged does not resize the window while the
 * caption is set, and FLastActive records when the last activation finished so a hint shown within
 * 250 ms of the previous one skips the animation. CalcHintRect measures text for a maximum width,
 * Paint draws the caption inset by 2 pixels, and NCPaint draws the frame for both WMNCPaint and
 * WMPrint.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Borland.Vcl
{
	[TUnitNameAttribute("Borland.Vcl.Controls")]
	public  partial class THintWindow : TCustomControl	{
		internal bool FActivating;
		/// <summary>
		/// Tick count at the end of the last ActivateHint call; the unsigned subtraction against
		/// GetTickCount still gives elapsed time after the counter wraps.
		/// </summary>
		internal uint FLastActive;

		[MessageMethod(Borland.Vcl.Units.Messages.WM_NCHITTEST)]
		public virtual void WMNCHitTest(ref TWMPosition Message)
		{
			((TWMNoParams)Message).Result = -1;
		}

		[MessageMethod(133)]
		public virtual void WMNCPaint(ref TWMNCPaint Message)
		{
			// The window DC is released in finally even if NCPaint throws.
			UInt32 DC = default(UInt32);
			DC = Windows.GetWindowDC(Handle);
			try
			{
				NCPaint(DC);
			}
			finally
			{
				Windows.ReleaseDC(Handle, DC);
			}
		}

		[MessageMethod(Borland.Vcl.Units.Messages.CM_TEXTCHANGED)]
		public virtual void CMTextChanged(ref TMessage Message)
		{
			base.CMTextChanged(ref Message);
			// Outside ActivateHint the window grows to the text plus padding: text 80 by 13 gives
			// 86 by 17.
			if (!FActivating)
			{
				Width = Canvas.TextWidth(Caption) + 6;
				Height = Canvas.TextHeight(Caption) + 4;
			}
		}

		override protected internal void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			Params.Style = 2155872256U;
			Params.WindowClass.style |= 2048U;
			if (Controls.NewStyleControls)
			{
				// Assigns rather than ORs, replacing the extended style set by the base;
				// AddBiDiModeExStyle runs last so its flag is kept.
				Params.ExStyle = 128U;
			}
			if (SysUtils.CheckWin32Version(5, 1))
			{
				Params.WindowClass.style |= 131072U;
			}
			if (Controls.NewStyleControls)
			{
				Params.ExStyle = 128U;
			}
			AddBiDiModeExStyle(ref Params.ExStyle);
		}

		protected internal virtual void NCPaint([HDC]UInt32 DC)
		{
			// Covers the whole window from 0,0, not just the client area, because it paints on a
			// window DC.
			TRect R = Types.Rect(0, 0, Width, Height);
			if (!Themes.ThemeServices().ThemesEnabled)
			{
				Windows.DrawEdge(DC, ref R, 1U, 8U + 4U + 2U + 1U);
			}
			else
			{
				TThemedElementDetails D = Themes.ThemeServices().GetElementDetails(TThemedWindow.twWindowRoot);
				Themes.ThemeServices().DrawEdge(DC, D, R, 1U, 8U + 4U + 2U + 1U);
			}
		}

		override protected internal void Paint()
		{
			// Text starts 2 pixels in from the client's top-left corner and uses the screen hint
			// font's colour.
			TRect R = ClientRect;
			R.Left += 2;
			R.Top += 2;
			Canvas.Font.Color = Forms.Screen.HintFont.Color;
			Windows.DrawText(Canvas.Handle, Caption, -1, ref R, (UInt32)(16 | 2048 | DrawTextBiDiModeFlagsReadingOnly()));
		}

		[MessageMethod(Borland.Vcl.Units.Messages.WM_PRINT)]
		public virtual void WMPrint(ref TMessage Message)
		{
			// Client area is painted first, then the frame, both into the DC passed in WParam.
			PaintTo((UInt32)Message.WParam, 0, 0);
			NCPaint((UInt32)Message.WParam);
		}

		public THintWindow(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			Color = (TColor)8454143;
			// The brush is made clear so caption text draws without filling its background.
			Canvas.Font = Forms.Screen.HintFont;
			Canvas.Brush.Style = TBrushStyle.bsClear;
		}

		public virtual void ActivateHint(TRect Rect, [In] string AHint)
		{
			FActivating = true;
			try
			{
				Caption = AHint;
				// Four extra pixels of height are added before the bounds are applied and clamped.
				Rect.Bottom += 4;
				UpdateBoundsRect(Rect);
				// Example: desktop height 768, hint height 20, top 760, so top becomes 748 and the
				// hint fits.
				if (Rect.Top + Height > Forms.Screen.DesktopHeight)
				{
					Rect.Top = Forms.Screen.DesktopHeight - Height;
				}
				if (Rect.Left + Width > Forms.Screen.DesktopWidth)
				{
					Rect.Left = Forms.Screen.DesktopWidth - Width;
				}
				if (Rect.Left < Forms.Screen.DesktopLeft)
				{
					Rect.Left = Forms.Screen.DesktopLeft;
				}
				if (Rect.Bottom < Forms.Screen.DesktopTop)
				{
					Rect.Bottom = Forms.Screen.DesktopTop;
				}
				Windows.SetWindowPos(Handle, UInt32.MaxValue, Rect.Left, Rect.Top, Width, Height, 16U);
				if (Windows.GetTickCount() - FLastActive > 250)
				{
					// Animation needs a hint under 100 characters (null counts as 0) and
					// AnimateWindow support.
					if ((AHint != null ? AHint.Length : 0) < 100 && Controls.SupportsAnimateWindow)
					{
						LongBool AnimCursorValue = default(LongBool);
						HintAnimation AnimationTypeValue = default(HintAnimation);
						IntPtr P = Marshal.AllocHGlobal(4);
						try
						{
							// Both system parameters are read into a 4-byte unmanaged buffer; a
							// nonzero first value enables animation, and the second chooses blend
							// over slide.
							Windows.SystemParametersInfo(4118, 0, P, 0);
							AnimCursorValue = (LongBool)(-((Marshal.ReadInt32(P) != 0) ? 1 : 0));
							if (AnimCursorValue != (LongBool)0)
							{
								Windows.SystemParametersInfo(4120, 0, P, 0);
								AnimCursorValue = (LongBool)(-((Marshal.ReadInt32(P) != 0) ? 1 : 0));
								if (AnimCursorValue != (LongBool)0)
								{
									AnimationTypeValue = HintAnimation.atBlend;
								}
								else if (Controls.Mouse.GetCursorPos().Y > Rect.Top)
								{
									AnimationTypeValue = HintAnimation.atSlideNeg;
								}
								else
								{
									AnimationTypeValue = HintAnimation.atSlidePos;
								}
								Windows.AnimateWindow(Handle, 100, (UInt32)(AnimationStyleTable.AnimationStyle[(Int32)AnimationTypeValue] | 262144));
							}
						}
						finally
						{
							Marshal.FreeHGlobal(P);
						}
					}
				}
				ParentWindow = Forms.Application.Handle;
				Windows.ShowWindow(Handle, 4);
				Invalidate();
			}
			finally
			{
				// Runs even if showing fails, so the timestamp and the FActivating flag never stay
				// stale.
				FLastActive = Windows.GetTickCount();
				FActivating = false;
			}
		}

		/// <summary>
		/// AData is ignored here.
		/// </summary>
		public virtual void ActivateHintData(TRect Rect, [In] string AHint, object AData)
		{
			ActivateHint(Rect, AHint);
		}

		/// <summary>
		/// Starts MaxWidth wide and zero tall, lets DrawText adjust the rectangle by ref, then pads
		/// it: text measured 120 by 13 gives 126 by 15.
		/// </summary>
		public virtual TRect CalcHintRect(Int32 MaxWidth, [In] string AHint, object AData)
		{
			TRect result = default(TRect);
			result = Types.Rect(0, 0, MaxWidth, 0);
			Windows.DrawText(Canvas.Handle, AHint, -1, ref result, (UInt32)(16 | 1024 | 2048 | DrawTextBiDiModeFlagsReadingOnly()));
			result.Right += 6;
			result.Bottom += 2;
			return result;
		}

		public virtual bool IsHintMsg(ref tagMSG Msg)
		{
			bool result = default(bool);
			// True for 256 to 264, 513 to 522 (512 itself excluded), and the single codes 160,
			// 273, 45056, 45057, 45078 and 45079.
			result = Msg.message >= 256 && Msg.message <= 264 || Msg.message == 45056 || Msg.message == 45057 || Msg.message == 45078 || Msg.message == 45079 || Msg.message == 273 || Msg.message > 512 && Msg.message <= 522 || Msg.message == 160;
			return result;
		}

		public virtual bool ShouldHideHint()
		{
			// Always true in this class; descendants may override it.
			bool result = default(bool);
			result = true;
			return result;
		}

		new public void ReleaseHandle()
		{
			DestroyHandle();
		}

		/// <summary>
		/// These re-declared members pass straight through to the base, so reading through either
		/// type gives the same value.
		/// </summary>
		new public TBiDiMode BiDiMode
		{
			get
			{
				TBiDiMode result = default(TBiDiMode);
				result = base.BiDiMode;
				return result;
			}
			set
			{
				base.BiDiMode = value;
			}
		}

		new public bool stored_BiDiMode()
		{
			bool result = default(bool);
			result = base.stored_BiDiMode();
			return result;
		}

		new public string Caption
		{
			[return: TCaption]
			get
			{
				return base.Caption;
			}
			[param: In, TCaption]
			set
			{
				base.Caption = value;
			}
		}

		new public bool stored_Caption()
		{
			bool result = default(bool);
			result = base.stored_Caption();
			return result;
		}

		new public TColor Color
		{
			get
			{
				TColor result = default(TColor);
				result = base.Color;
				return result;
			}
			set
			{
				base.Color = value;
			}
		}

		new public bool stored_Color()
		{
			bool result = default(bool);
			result = base.stored_Color();
			return result;
		}

		[Browsable(false)]
		new public TCanvas Canvas
		{
			get
			{
				return base.Canvas;
			}
		}

		new public TFont Font
		{
			get
			{
				TFont result = default(TFont);
				result = base.Font;
				return result;
			}
			set
			{
				base.Font = value;
			}
		}

		new public bool stored_Font()
		{
			bool result = default(bool);
			result = base.stored_Font();
			return result;
		}

		static THintWindow  ()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.Controls).TypeHandle);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class HintWindowFactory : TCustomControl.CustomControlClass
		{
			// The class reference of THintWindow.
			public static new HintWindowFactory Instance;

			public HintWindowFactory() : base()
			{
				FInstanceTypeHandle = typeof(THintWindow).TypeHandle;
				FClassParent = TCustomControl.CustomControlClass.Instance;
			}

			static HintWindowFactory()
			{
				Instance = new HintWindowFactory();
				RuntimeHelpers.RunClassConstructor(typeof(THintWindow).TypeHandle);
			}

			public override Object CreateInstance(System.ComponentModel.Component AOwner)
			{
				Object result = default(Object);
				result = new THintWindow(AOwner);
				return result;
			}
		}

	}

	// How a hint window comes into view.
	internal enum HintAnimation
	{
		atSlideNeg,
		atSlidePos,
		atBlend
	}

	// The AnimateWindow flag of each HintAnimation: AW_VER_NEGATIVE, AW_VER_POSITIVE, AW_BLEND.
	internal static class AnimationStyleTable
	{
		/// <summary>
		/// Indexed by (Int32)HintAnimation, so its order must match the enum's members.
		/// </summary>
		public static readonly int[] AnimationStyle = { 8, 4, 0x80000 };
	}
}
