// Replaces the Delphi for .NET runtime unit Types (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. Only the members that the first commit calls.
using System;
using System.Runtime.InteropServices;

namespace Borland.Vcl
{
	[StructLayout(LayoutKind.Sequential)]
	public struct TPoint
	{
		public int X;
		public int Y;

		public TPoint(int AX, int AY) { X = AX; Y = AY; }

		public static TPoint Empty() { return new TPoint(0, 0); }
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TSmallPoint
	{
		public short X;
		public short Y;

		public TSmallPoint(short AX, short AY) { X = AX; Y = AY; }

		// Splits an lParam: X in the low word, Y in the high word.
		public static TSmallPoint Create(uint Value) { return new TSmallPoint((short)(Value & 0xFFFF), (short)(Value >> 16)); }
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TSize
	{
		public int cx;
		public int cy;

		public TSize(int ACx, int ACy) { cx = ACx; cy = ACy; }

		public int Width { get { return cx; } set { cx = value; } }
		public int Height { get { return cy; } set { cy = value; } }

		public static TSize Empty() { return new TSize(0, 0); }
	}

	[StructLayout(LayoutKind.Sequential)]
	public struct TRect
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;

		public TRect(int ALeft, int ATop, int ARight, int ABottom) { Left = ALeft; Top = ATop; Right = ARight; Bottom = ABottom; }

		public TPoint TopLeft { get { return new TPoint(Left, Top); } set { Left = value.X; Top = value.Y; } }
		public TPoint BottomRight { get { return new TPoint(Right, Bottom); } set { Right = value.X; Bottom = value.Y; } }

		public static TRect Bounds(int ALeft, int ATop, int AWidth, int AHeight) { return new TRect(ALeft, ATop, ALeft + AWidth, ATop + AHeight); }
	}
}

namespace Borland.Vcl.Units
{
	/// <summary>The Types unit's routines.</summary>
	public static class Types
	{
		public static readonly TRect EmptyRect = new TRect(0, 0, 0, 0);

		public static TPoint Point(int X, int Y) { return new TPoint(X, Y); }
		public static TSmallPoint SmallPoint(short X, short Y) { return new TSmallPoint(X, Y); }
		public static TRect Rect(int Left, int Top, int Right, int Bottom) { return new TRect(Left, Top, Right, Bottom); }
		public static TRect Bounds(int Left, int Top, int Width, int Height) { return TRect.Bounds(Left, Top, Width, Height); }

		public static bool OffsetRect(ref TRect Rect, int DX, int DY)
		{
			Rect.Left += DX; Rect.Right += DX; Rect.Top += DY; Rect.Bottom += DY;
			return true;
		}

		public static bool IsRectEmpty(TRect Rect) { return Rect.Right <= Rect.Left || Rect.Bottom <= Rect.Top; }
		public static bool PtInRect(TRect Rect, TPoint P) { return P.X >= Rect.Left && P.X < Rect.Right && P.Y >= Rect.Top && P.Y < Rect.Bottom; }
		public static bool EqualRect(TRect R1, TRect R2) { return R1.Left == R2.Left && R1.Top == R2.Top && R1.Right == R2.Right && R1.Bottom == R2.Bottom; }
		public static bool InvalidPoint(TPoint P) { return P.X == -1 && P.Y == -1; }
		public static bool InvalidPoint(TSmallPoint P) { return P.X == -1 && P.Y == -1; }
		/// <summary>
		/// In this stub the midpoint is (Left + Right) / 2, whereas Delphi's CenterPoint computes
		/// (Right - Left) div 2 + Left. The results differ when the sum is negative and odd, and
		/// when the sum overflows. For example, Left -3 and Right 0 give -1 here but -2 in Delphi.
		/// </summary>
		public static TPoint CenterPoint(TRect Rect) { return new TPoint((Rect.Left + Rect.Right) / 2, (Rect.Top + Rect.Bottom) / 2); }

		public static bool IntersectRect(out TRect Rect, TRect R1, TRect R2)
		{
			Rect = new TRect(global::System.Math.Max(R1.Left, R2.Left), global::System.Math.Max(R1.Top, R2.Top), global::System.Math.Min(R1.Right, R2.Right), global::System.Math.Min(R1.Bottom, R2.Bottom));
			if (IsRectEmpty(Rect)) Rect = EmptyRect;
			return !IsRectEmpty(Rect);
		}

		public static bool UnionRect(out TRect Rect, TRect R1, TRect R2)
		{
			if (IsRectEmpty(R1)) Rect = R2;
			else if (IsRectEmpty(R2)) Rect = R1;
			else Rect = new TRect(global::System.Math.Min(R1.Left, R2.Left), global::System.Math.Min(R1.Top, R2.Top), global::System.Math.Max(R1.Right, R2.Right), global::System.Math.Max(R1.Bottom, R2.Bottom));
			return !IsRectEmpty(Rect);
		}
	}
}
