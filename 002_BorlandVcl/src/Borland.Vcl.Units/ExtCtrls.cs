/*
 * Draws 3D bevel frames on a canvas and sets up the unit's shared static state. Frame3D draws one
 * rectangle outline per unit of width, each one pixel further in, through DrawBevelEdges, and
 * passes the colours and canvas in an EdgeColors value. The static constructor sets DefaultInsets
 * and Registered, runs the class constructors of the listed units, and then registers the taskbar
 * message.
 */
namespace Borland.Vcl.Units {
    public sealed class ExtCtrls {
		/// <summary>
		/// Rect is changed in place: it comes back shrunk by Width on every side. For example,
		/// (0,0,10,10) with Width 2 becomes (0,0,9,9), then rings are drawn at (0,0,9,9) and
		/// (1,1,8,8), it shrinks to (2,2,7,7), and it comes back as (2,2,8,8). When Width is zero
		/// or less, nothing is drawn and Rect ends unchanged.
		/// </summary>
		public static void Frame3D (Borland.Vcl.TCanvas Canvas, ref Borland.Vcl.TRect Rect, Borland.Vcl.TColor TopColor, Borland.Vcl.TColor BottomColor, int Width)
		{
			Borland.Vcl.EdgeColors edgeColors = default(Borland.Vcl.EdgeColors);
			edgeColors.BottomColor = BottomColor;
			edgeColors.TopColor = TopColor;
			edgeColors.Canvas = Canvas;
			edgeColors.Canvas.Pen.Width = 1;
			Rect.Bottom = Rect.Bottom - 1;
			Rect.Right = Rect.Right - 1;
			// The loop runs only for a positive Width, so a negative value cannot cause extra
			// drawing.
			if (Width > 0) {
				do {
					Width--;
					Borland.Vcl.Units.ExtCtrls.DrawBevelEdges(ref edgeColors, ref Rect);
					Borland.Vcl.Units.Windows.InflateRect(ref Rect, -1, -1);
				} while (Width > 0);
			}
			Rect.Bottom = Rect.Bottom + 1;
			Rect.Right = Rect.Right + 1;
		}

		/// <summary>
		/// RegisterWindowMessage returns the same id for the same string in every process, so the
		/// tray icon code can recognise this message when it arrives.
		/// </summary>
		public static void RegisterTaskbarMessage ()
		{
			Borland.Vcl.TCustomTrayIcon.RM_TaskbarCreated = Borland.Vcl.Units.Windows.RegisterWindowMessage("TaskbarCreated");
		}

        /// <summary>
        /// Draws one rectangle outline with inclusive corners. TopColor draws the left and top
        /// edges, and BottomColor draws the right and bottom edges. The canvas pen is left set to
        /// BottomColor.
        /// </summary>
        internal static void DrawBevelEdges([System.Runtime.InteropServices.In] ref Borland.Vcl.EdgeColors edges,
        [System.Runtime.InteropServices.In] ref Borland.Vcl.TRect Rect) {
            Borland.Vcl.TPoint topRight;
            topRight.X = Rect.Right;
            topRight.Y = Rect.Top;
            Borland.Vcl.TPoint bottomLeft;
            bottomLeft.X = Rect.Left;
            bottomLeft.Y = Rect.Bottom;
            edges.Canvas.Pen.Color = edges.TopColor;
            Borland.Vcl.TPoint[] topPoints;
            topPoints = new Borland.Vcl.TPoint[3];
            topPoints[0] = bottomLeft;
            topPoints[1] = Rect.TopLeft;
            topPoints[2] = topRight;
            edges.Canvas.Polyline(topPoints);
            edges.Canvas.Pen.Color = edges.BottomColor;
            // The last point of a polyline is not drawn. Moving the end point one pixel past Left
            // lets the bottom edge reach the left column.
            bottomLeft.X = bottomLeft.X - 1;
            Borland.Vcl.TPoint[] bottomPoints;
            bottomPoints = new Borland.Vcl.TPoint[3];
            bottomPoints[0] = topRight;
            bottomPoints[1] = Rect.BottomRight;
            bottomPoints[2] = bottomLeft;
            edges.Canvas.Polyline(bottomPoints);
        }

		/// <summary>
		/// The values 11, 2, 2, 2 are set only here.
		/// </summary>
		internal static Borland.Vcl.TRect DefaultInsets;
		internal static bool Registered;
		/// <summary>
		/// The private constructor stops instances being created, so the class holds only static
		/// members.
		/// </summary>
		private ExtCtrls() {}
		static ExtCtrls()
		{
			Registered = false;
			Borland.Vcl.TRect tRect;
			tRect.Left = 11;
			tRect.Top = 2;
			tRect.Right = 2;
			tRect.Bottom = 2;
			DefaultInsets = tRect;
			// RunClassConstructor runs each type's static constructor if it has not run yet. This
			// sets up every listed unit before this class uses them.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.GraphUtil).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ShellAPI).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Themes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.WinUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Consts).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ImgList).TypeHandle);
			// This runs last, after Windows and the other units have been initialised.
			Borland.Vcl.Units.ExtCtrls.RegisterTaskbarMessage();
		}

		private class VclTypeHolder
		{
					private VclTypeHolder()
				{
				}

			private Borland.Vcl.TShapeType TShapeType;
			private Borland.Vcl.TBevelCut TPanelBevel;
			private Borland.Vcl.TBalloonFlags TBalloonFlags;
		}

	}

}

namespace Borland.Vcl {
	// The canvas and colours Frame3D draws each bevel edge with.
	internal struct EdgeColors {
		/// <summary>
		/// Frame3D sets this pen's width to 1 and does not restore it, so the caller's canvas keeps
		/// the pen settings used for drawing.
		/// </summary>
		public TCanvas Canvas;
		public TColor TopColor;
		public TColor BottomColor;
	}
}
