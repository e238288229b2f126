/*
 * Implements a panel control that paints an optional outer bevel, a border band in the panel
 * colour, an optional inner bevel and a single-line caption, and shrinks the client area by the
 * same bands so child controls sit inside them. Setters for bevels and border width call Realign
 * and Invalidate, because AdjustClientRect and Paint read those values. BorderStyle is applied
 * only through CreateParams, so changing it recreates the window. During AutoSize docking, a
 * shared flag makes CanAutoSize refuse resizing while DockClient grows a zero-size panel to the
 * dock rectangle.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	[TUnitNameAttribute("Borland.Vcl.ExtCtrls")]
	public partial class TCustomPanel : TCustomControl
	{
		internal TAlignment FAlignment;
		/// <summary>
		/// Set only for the duration of an AutoSize DockClient call; CanAutoSize reads it.
		/// </summary>
		internal bool FAutoSizeDocking;
		internal TBorderStyle FBorderStyle;
		internal bool FFullRepaint;
		/// <summary>
		/// When true, CMIsToolControl leaves the message result unset.
		/// </summary>
		internal bool FLocked;
		/// <summary>
		/// Becomes true on the first SetParentBackground call and is what stored_ParentBackground
		/// reports.
		/// </summary>
		internal bool FParentBackgroundSet;
		internal TVerticalAlignment FVerticalAlignment;

		[MessageMethodAttribute(45115)]
		public virtual void CMBorderChanged(ref TMessage Message)
		{
			base.CMBorderChanged(ref Message);
			Invalidate();
		}

		[MessageMethodAttribute(Borland.Vcl.Units.Messages.CM_TEXTCHANGED)]
		public virtual void CMTextChanged(ref TMessage Message)
		{
			Invalidate();
		}

		[MessageMethodAttribute(Borland.Vcl.Units.Controls.CM_CTL3DCHANGED)]
		public virtual void CMCtl3DChanged(ref TMessage Message)
		{
			// CreateParams reads Ctl3D only for a bsSingle border, so only that case needs a new
			// window.
			if (Borland.Vcl.Units.Controls.NewStyleControls && (FBorderStyle == TBorderStyle.bsSingle)) {
				RecreateWnd();
			}
			base.CMCtl3DChanged(ref Message);
		}

		[MessageMethodAttribute(45106)]
		public virtual void CMIsToolControl(ref TMessage Message)
		{
			if (!FLocked) {
				// Any non-zero result answers the query; a locked panel leaves the result as it
				// arrived.
				Message.Result = 1;
			}
		}

		[MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_WINDOWPOSCHANGED)]
		public virtual void WMWindowPosChanged(ref TWMWindowPosMsg Message)
		{
			int BevelSize;
			TRect r = default(TRect);
			// With FullRepaint or a caption, the whole panel is repainted, since centred text
			// moves when the size changes.
			if ((FullRepaint) || !string.IsNullOrEmpty(Caption)) {
				Invalidate();
			}
			else {
				BevelSize = (int) BorderWidth;
				if (BevelInner!=0) {
					BevelSize += (int) BevelWidth;
				}
				if (BevelOuter!=0) {
					BevelSize += (int) BevelWidth;
				}
				if (BevelSize > 0)
				{
					r.Right = Width;
					r.Bottom = Height;
					// Only the strip along the right edge, BevelSize+1 pixels wide, is invalidated
					// when the width differs from cx. For example, BorderWidth 0 with one bevel of
					// width 1 gives BevelSize 1, so a Width of 185 invalidates x 183 to 185 over
					// the full height.
					if (Message.WindowPos.cx != r.Right)
					{
						r.Top = 0;
						r.Left = r.Right - BevelSize - 1;
						Windows.InvalidateRect(Handle, ref r, unchecked((LongBool)(-1)));
					}
					if (Message.WindowPos.cy != r.Bottom)
					{
						r.Left = 0;
						// The bottom strip keeps r.Right at Width, so it spans the whole width.
						r.Top = r.Bottom - BevelSize - 1;
						Windows.InvalidateRect(Handle, ref r, unchecked((LongBool)(-1)));
					}
				}
			}
			// The invalidation happens before the base handler, while Width and Height still hold
			// the values compared above.
			base.WMWindowPosChanged(ref Message);
		}

		internal void SetAlignment(TAlignment Value)
		{
			FAlignment = Value;
			Invalidate();
		}

		internal void SetBevelInner(TBevelCut Value)
		{
			FBevelInner = Value;
			// Realign is needed because AdjustClientRect insets children by the bevel widths.
			Realign();
			Invalidate();
		}

		internal void SetBevelOuter(TBevelCut Value)
		{
			FBevelOuter = Value;
			Realign();
			Invalidate();
		}

		internal void SetBevelWidth(TBevelWidth Value)
		{
			FBevelWidth = Value;
			Realign();
			Invalidate();
		}

		internal void SetBorderWidth(TBorderWidth Value)
		{
			FBorderWidth = Value;
			Realign();
			Invalidate();
		}

		internal void SetBorderStyle(TBorderStyle Value)
		{
			// Skipped when unchanged, because RecreateWnd destroys and rebuilds the window handle.
			if (FBorderStyle != Value)
			{
				FBorderStyle = Value;
				RecreateWnd();
			}
		}

		internal void SetVerticalAlignment([In]TVerticalAlignment Value)
		{
			FVerticalAlignment = Value;
			Invalidate();
		}

		[ComVisibleAttribute(false)]
		[CLSCompliantAttribute(false)]
		public class PanelClassFactory : TCustomControl.CustomControlClass
		{
			// The class reference of TCustomPanel.
			public static new PanelClassFactory Instance;

			static PanelClassFactory()
			{
				Instance = new PanelClassFactory();
				// Forces TCustomPanel's static constructor to run, which in turn initialises the
				// ExtCtrls unit.
				RuntimeHelpers.RunClassConstructor(typeof(TCustomPanel).TypeHandle);
			}

			public PanelClassFactory()
			{
				FInstanceTypeHandle = typeof(TCustomPanel).TypeHandle;
				FClassParent = TCustomControl.CustomControlClass.Instance;
			}

			public override object CreateInstance(global::System.ComponentModel.Component AOwner)
			{
				object result;
				result = new TCustomPanel(AOwner);
				return result;
			}
		}

		#region Methods

		protected internal override int DockClient(TDragDockObject DockSource, TPoint MousePos)
		{
			int result;
			if (AutoSize) {
				// Makes CanAutoSize return false so the size set below is not shrunk back while
				// the client docks.
				FAutoSizeDocking = true;
				try {
					{
						int w;
						TRect R = DockSource.DockRect;
						switch (Align)
						{
							case TAlign.alLeft: 
								if (Width == 0) Width = R.Right - R.Left;
								break;
							case TAlign.alRight: 
								if (Width == 0)
								{
									w = R.Right - R.Left;
									// For right alignment, Left moves back by the new width so the
									// right edge stays fixed. For example, Left 300 and a dock
									// rect 100 wide give SetBounds(200, Top, 100, Height).
									SetBounds(Left - w, Top, w, Height);
								}
								break;
							case TAlign.alTop: 
								if (Height == 0) Height = R.Bottom - R.Top;
								break;
							case TAlign.alBottom: 
								if (Height == 0)
								{
									w = R.Bottom - R.Top;
									SetBounds(Left, Top - w, Width, w);
								}
								break;
						}
						result = base.DockClient(DockSource, MousePos);
						Borland.Delphi.Units.System.LastException = null;
					}
				}
				finally {
					// Cleared in finally so that a failing dock cannot leave autosizing disabled.
					FAutoSizeDocking = false;
				}
			}
			else
			{
				result = base.DockClient(DockSource, MousePos);
			}
			return result;
		}

		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			// BorderStyles is indexed by the enum ordinal: bsNone adds nothing and bsSingle adds
			// 0x800000.
			Params.Style = Params.Style | BorderStyleTables.BorderStyles[(int)FBorderStyle];
			if ((Borland.Vcl.Units.Controls.NewStyleControls && Ctl3D)&&(FBorderStyle == TBorderStyle.bsSingle)) {
				// For a 3D single border, bit 0x800000 is cleared and extended style bit 0x200 is
				// set in its place.
				Params.Style = Params.Style & 0xff7fffffu;
				Params.ExStyle = Params.ExStyle | 0x200u;
			}
			ref TWndClassInfo WithVar = ref Params.WindowClass;
			// Clears the two lowest window class style bits.
			WithVar.style = WithVar.style & 0xfffffffcu;
		}

		protected internal override void AdjustClientRect(ref TRect Rect)
		{
			int Indent;
			base.AdjustClientRect(ref Rect);
			// The inset matches Paint's bands. For example, BorderWidth 2 with both bevels of
			// width 1 shrinks a 185x41 rect by 4 per side, to 177x33.
			Windows.InflateRect(ref Rect, -(int) (this.BorderWidth), -(int) (this.BorderWidth));
			Indent = 0;
			if (BevelOuter!=0) {
				Indent += (int) BevelWidth;
			}
			if (BevelInner!=0) {
				Indent += (int) BevelWidth;
			}
			Windows.InflateRect(ref Rect, -Indent, -Indent);
		}

		protected internal override bool CanAutoSize(ref int NewWidth, ref int NewHeight)
		{
			bool result;
			// Refuses while DockClient is sizing the panel; otherwise the base decides.
			result = (!FAutoSizeDocking)&&(base.CanAutoSize(ref NewWidth, ref NewHeight));
			return result;
		}

		private static void GetBevelColors([In]ref BevelColors Colors, TBevelCut Bevel)
		{
			Colors.TopColor = Graphics.clBtnHighlight;
			// A lowered bevel swaps the two colours; any other cut is drawn raised.
			if (Bevel == TBevelCut.bvLowered)
			{
				Colors.TopColor = Graphics.clBtnShadow;
			}
			Colors.BottomColor = Graphics.clBtnShadow;
			if (Bevel == TBevelCut.bvLowered)
			{
				Colors.BottomColor = Graphics.clBtnHighlight;
			}
		}

		protected internal override void Paint()
		{
			const int DT_EXPANDTABS = 0x40;
			const int DT_SINGLELINE = 0x20;
			BevelColors P = default(BevelColors);
			TCanvas ACanvas;
			int WriteStyle;
			TRect Rect = GetClientRect();
			if (BevelOuter != 0)
			{
				GetBevelColors(ref P, BevelOuter);
				ExtCtrls.Frame3D(Canvas, ref Rect, P.TopColor, P.BottomColor, (int) this.BevelWidth);
			}
			// The border band is painted in Color unless themes are on and the control has
			// csParentBackground. In that case Rect is only shrunk, so the parent shows through.
			if (!Themes.ThemeServices().ThemesEnabled || ((ControlStyle & TControlStyle.csParentBackground)==0))
			{
				ExtCtrls.Frame3D(Canvas, ref Rect, Color, Color, (int) this.BorderWidth);
			}
			else
			{
				Windows.InflateRect(ref Rect, -(int) (this.BorderWidth), -(int) (this.BorderWidth));
			}
			if (BevelInner != 0)
			{
				GetBevelColors(ref P, BevelInner);
				ExtCtrls.Frame3D(Canvas, ref Rect, P.TopColor, P.BottomColor, (int) this.BevelWidth);
			}
			ACanvas = Canvas;
			// The background fill is skipped when themed with ParentBackground, which leaves the
			// parent's drawing visible.
			if (!Themes.ThemeServices().ThemesEnabled || !ParentBackground)
			{
				ACanvas.Brush.Color = Color;
				ACanvas.FillRect(Rect);
			}
			ACanvas.Brush.Style = TBrushStyle.bsClear;
			ACanvas.Font = this.Font;
			// Vertical flags take effect only with DT_SINGLELINE. With the constructor's centred
			// defaults, the tables give 1 and 4, so WriteStyle is 0x40|0x20|4|1 = 0x65 before the
			// BiDi flags are added.
			WriteStyle = DT_EXPANDTABS | DT_SINGLELINE | AlignmentTables.VerticalAlignments[(int)FVerticalAlignment] | AlignmentTables.Alignments[(int)FAlignment];
			WriteStyle = DrawTextBiDiModeFlags(WriteStyle);
			Windows.DrawText(ACanvas.Handle, Caption, -1, ref Rect, (uint)WriteStyle);
		}

		protected internal bool stored_Color()
		{
			bool result;
			result = base.stored_Color();
			return result;
		}

		/// <summary>
		/// Child layout reads the panel's horizontal caption alignment.
		/// </summary>
		public override TAlignment GetControlsAlignment()
		{
			TAlignment result;
			result = FAlignment;
			return result;
		}

		public bool stored_ParentBackground()
		{
			bool result;
			result = FParentBackgroundSet;
			return result;
		}

		#endregion

		#region Properties

		protected internal TAlignment Alignment
		{
			get
			{
				TAlignment result;
				result = FAlignment;
				return result;
			}
			set
			{
				SetAlignment(value);
			}
		}

		protected internal TBevelCut BevelInner
		{
			get
			{
				TBevelCut result;
				result = FBevelInner;
				return result;
			}
			set
			{
				SetBevelInner(value);
			}
		}

		protected internal TBevelCut BevelOuter
		{
			get
			{
				TBevelCut result;
				result = FBevelOuter;
				return result;
			}
			set
			{
				SetBevelOuter(value);
			}
		}

		protected internal TBevelWidth BevelWidth
		{
			get
			{
				TBevelWidth result;
				result = FBevelWidth;
				return result;
			}
			set
			{
				SetBevelWidth(value);
			}
		}

		protected internal TBorderWidth BorderWidth
		{
			get
			{
				TBorderWidth result;
				result = FBorderWidth;
				return result;
			}
			set
			{
				SetBorderWidth(value);
			}
		}

		protected internal TBorderStyle BorderStyle
		{
			get
			{
				TBorderStyle result;
				result = FBorderStyle;
				return result;
			}
			set
			{
				SetBorderStyle(value);
			}
		}

		protected internal TColor Color
		{
			get
			{
				TColor result;
				result = base.Color;
				return result;
			}
			set
			{
				base.Color = value;
			}
		}

		protected internal bool FullRepaint
		{
			get
			{
				bool result;
				result = FFullRepaint;
				return result;
			}
			set
			{
				FFullRepaint = value;
			}
		}

		protected internal bool Locked
		{
			get
			{
				bool result;
				result = FLocked;
				return result;
			}
			set
			{
				FLocked = value;
			}
		}

		protected internal bool ParentColor
		{
			get
			{
				bool result;
				result = base.ParentColor;
				return result;
			}
			set
			{
				base.ParentColor = value;
			}
		}

		protected internal TVerticalAlignment VerticalAlignment
		{
			get
			{
				TVerticalAlignment result;
				result = FVerticalAlignment;
				return result;
			}
			[param: In]
			set
			{
				SetVerticalAlignment(value);
			}
		}

		protected internal override void SetParentBackground(bool Value)
		{
			if (Value)
			{
				// A parent background makes the panel non-opaque; otherwise csOpaque is restored.
				ControlStyle = (TControlStyle)((uint)(ControlStyle) & ~(uint)(TControlStyle.csOpaque));
			}
			else
			{
				ControlStyle |= TControlStyle.csOpaque;
			}
			// Records the explicit choice so that stored_ParentBackground streams the property.
			FParentBackgroundSet = true;
			base.SetParentBackground(Value);
		}

		public bool ParentBackground
		{
			get
			{
				bool result;
				result = base.ParentBackground;
				return result;
			}
			set
			{
				base.ParentBackground = value;
			}
		}

		#endregion

		#region Construction and Destruction

		static TCustomPanel()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
		}

		public TCustomPanel(global::System.ComponentModel.Component AOwner) : base(AOwner)
		{
			ControlStyle = TControlStyle.csAcceptsControls | TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csOpaque | TControlStyle.csDoubleClicks | TControlStyle.csReplicatable | TControlStyle.csPannable;
			if (Themes.ThemeServices().ThemesEnabled)
			{
				// Under themes, the panel starts transparent to its parent's background.
				ControlStyle = (TControlStyle)((uint)(ControlStyle | TControlStyle.csParentBackground) & ~(uint)(TControlStyle.csOpaque));
			}
			Width = 185;
			Height = 41;
			FAlignment = TAlignment.taCenter;
			FVerticalAlignment = TVerticalAlignment.taVerticalCenter;
			// Assigned through the property, unlike FAlignment, so Realign and Invalidate run.
			BevelOuter = TBevelCut.bvRaised;
			BevelWidth = TBevelWidth.MinValue;
			FBorderStyle = TBorderStyle.bsNone;
			Color = Graphics.clBtnFace;
			FFullRepaint = true;
			UseDockManager = true;
			ParentBackground = true;
		}

		#endregion
	}

	// The frame of Paint: the colours of a bevel's top-left and bottom-right edges.
	internal struct BevelColors
	{
		public TColor TopColor;
		public TColor BottomColor;
	}

	// The window style of each TBorderStyle: none, WS_BORDER.
	internal static class BorderStyleTables
	{
		public static readonly uint[] BorderStyles = { 0, 0x800000 };
	}

	// The DrawText flags of each TAlignment (DT_LEFT, DT_RIGHT, DT_CENTER) and TVerticalAlignment (DT_TOP, DT_BOTTOM, DT_VCENTER).
	internal static class AlignmentTables
	{
		/// <summary>
		/// Indexed in Paint by the enum ordinal cast to int, so the element order must follow each
		/// enum's declaration order.
		/// </summary>
		public static readonly int[] Alignments = { 0, 2, 1 };
		public static readonly int[] VerticalAlignments = { 0, 8, 4 };
	}
}
