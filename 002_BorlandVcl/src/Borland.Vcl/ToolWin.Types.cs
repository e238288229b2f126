// The ToolWin unit's types that the first commit uses and does not declare.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	/// <summary>A windowed control with raised or lowered edges drawn in its non-client area (the base of TToolBar).</summary>
	public class TToolWindow : TWinControl
	{
		private const int WM_NCCALCSIZE = 0x0083;
		private const int WM_NCPAINT = 0x0085;
		private const uint CM_BORDERCHANGED = Messages.CM_BASE + 59;

		private TEdgeBorders FEdgeBorders;
		private TEdgeStyle FEdgeInner;
		private TEdgeStyle FEdgeOuter;

		public TToolWindow(Component AOwner) : base(AOwner)
		{
			// The defaults border all four sides with two edges, so each side gives two pixels to
			// them.
			FEdgeBorders = TEdgeBorders.ebLeft | TEdgeBorders.ebTop | TEdgeBorders.ebRight | TEdgeBorders.ebBottom;
			FEdgeInner = TEdgeStyle.esRaised;
			FEdgeOuter = TEdgeStyle.esLowered;
		}

		public TEdgeBorders EdgeBorders
		{
			get { return FEdgeBorders; }
			set
			{
				// Only a real change sends CM_BORDERCHANGED. EdgeInner and EdgeOuter work the same
				// way.
				if (FEdgeBorders == value)
					return;
				FEdgeBorders = value;
				Perform(CM_BORDERCHANGED, 0, 0);
			}
		}

		public TEdgeStyle EdgeInner
		{
			get { return FEdgeInner; }
			set
			{
				if (FEdgeInner == value)
					return;
				FEdgeInner = value;
				Perform(CM_BORDERCHANGED, 0, 0);
			}
		}

		public TEdgeStyle EdgeOuter
		{
			get { return FEdgeOuter; }
			set
			{
				if (FEdgeOuter == value)
					return;
				FEdgeOuter = value;
				Perform(CM_BORDERCHANGED, 0, 0);
			}
		}

		// The edges take one pixel per style from the window rectangle on each bordered side; lParam
		// points at that rectangle first, whatever wParam says.
		[MessageMethod(WM_NCCALCSIZE)]
		public virtual void WMNCCalcSize(ref TWMNCCalcSize Message)
		{
			IntPtr P = (IntPtr)Message.LParam;
			TRect R = (TRect)Marshal.PtrToStructure(P, typeof(TRect));
			Windows.InflateRect(ref R, -(int)BorderWidth, -(int)BorderWidth);
			// Example: with both styles set, EdgeSize is 2, so (0,0,100,30) with all sides and
			// BorderWidth 0 becomes (2,2,98,28).
			int EdgeSize = 0;
			if (FEdgeInner != TEdgeStyle.esNone)
				EdgeSize++;
			if (FEdgeOuter != TEdgeStyle.esNone)
				EdgeSize++;
			if ((FEdgeBorders & TEdgeBorders.ebLeft) != 0)
				R.Left += EdgeSize;
			if ((FEdgeBorders & TEdgeBorders.ebTop) != 0)
				R.Top += EdgeSize;
			if ((FEdgeBorders & TEdgeBorders.ebRight) != 0)
				R.Right -= EdgeSize;
			if ((FEdgeBorders & TEdgeBorders.ebBottom) != 0)
				R.Bottom -= EdgeSize;
			Marshal.StructureToPtr(R, P, false);
			// The shrunk rectangle has already been written back. DefaultHandler takes the message
			// by ref as object, so it is cast back afterwards.
			object DefMsg = Message;
			DefaultHandler(ref DefMsg);
			Message = DefMsg as TWMNCCalcSize;
		}

		// Draws the edges around the client area and fills what they leave with the brush.
		[MessageMethod(WM_NCPAINT)]
		public override void WMNCPaint(ref TWMNCPaint Message)
		{
			uint DC = Windows.GetWindowDC(Handle);
			try
			{
				TRect RC, RW;
				Windows.GetClientRect(Handle, out RC);
				Windows.GetWindowRect(Handle, out RW);
				// In client coordinates, RW.Left and RW.Top are minus the client's offset in the
				// window. The next line uses them to move RC into window-DC coordinates.
				Windows.MapWindowPoints(0u, Handle, ref RW, 2u);
				Types.OffsetRect(ref RC, -RW.Left, -RW.Top);
				// This keeps the edges and the fill from painting over the client area.
				Windows.ExcludeClipRect(DC, RC.Left, RC.Top, RC.Right, RC.Bottom);
				Types.OffsetRect(ref RW, -RW.Left, -RW.Top);
				// BF_ADJUST shrinks RW to the inside of the edges, so the fill covers only the
				// band left around the client area.
				Windows.DrawEdge(DC, ref RW, (uint)(ToolWin.InnerStyles[(int)FEdgeInner] | ToolWin.OuterStyles[(int)FEdgeOuter]),
					(uint)((int)FEdgeBorders | ToolWin.Ctl3DStyles[Ctl3D ? 1 : 0] | Windows.BF_ADJUST));
				Windows.IntersectClipRect(DC, RW.Left, RW.Top, RW.Right, RW.Bottom);
				Windows.FillRect(DC, ref RW, Brush.Handle);
			}
			finally
			{
				// A window DC must be released even when drawing throws.
				Windows.ReleaseDC(Handle, DC);
			}
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ToolWindowFactory : TWinControl.WinControlFactory
		{
			public static new ToolWindowFactory Instance;

			public ToolWindowFactory()
			{
				FInstanceTypeHandle = typeof(TToolWindow).TypeHandle;
				FClassParent = TWinControl.WinControlFactory.DefaultInstance;
			}

			static ToolWindowFactory()
			{
				Instance = new ToolWindowFactory();
			}

			public override object CreateInstance(Component AOwner)
			{
				return CreateToolWindow(AOwner);
			}

			// The window CreateInstance makes: TToolBar's factory overrides it.
			public virtual object CreateToolWindow(Component AOwner)
			{
				return new TToolWindow(AOwner);
			}
		}
	}
}

namespace Borland.Vcl
{
	/// <summary>The form a tool bar floats in when it is undocked.</summary>
	[TUnitName("Borland.Vcl.ToolWin")]
	public class TToolDockForm : TCustomDockForm
	{
		public TToolDockForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			BorderStyle = TFormBorderStyle.bsSizeToolWin;
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ToolDockFormClass : TCustomDockForm.CustomDockFormClass
		{
			public static new ToolDockFormClass Instance; // the TToolDockForm metaclass instance

			public ToolDockFormClass()
			{
				FInstanceTypeHandle = typeof(TToolDockForm).TypeHandle;
				FClassParent = TCustomDockForm.CustomDockFormClass.Instance;
			}

			static ToolDockFormClass()
			{
				Instance = new ToolDockFormClass();
			}

			public override object CreateInstance(System.ComponentModel.Component AOwner)
			{
				return new TToolDockForm(AOwner);
			}
		}
	}
}
