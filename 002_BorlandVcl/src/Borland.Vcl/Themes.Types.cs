// The Themes unit's types that the first commit uses and does not declare, and its ThemeServicesClass variable.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	/// <summary>A themed element: the theme class, and the part and state within it.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TThemedElementDetails
	{
		/// <summary>
		/// Sequential layout lets DrawParentBackground read this struct from native memory with
		/// PtrToStructure.
		/// </summary>
		public TThemedElement Element;
		public int Part;
		public int State;
	}

	/// <summary>Draws controls with the visual styles of the system, when themes are on.</summary>
	public class TThemeServices
	{
		private const int GWL_STYLE = -16;
		private const int GWL_EXSTYLE = -20;
		private const int WS_EX_CLIENTEDGE = 0x0200;
		private const int WS_HSCROLL = 0x00100000;
		private const int WS_VSCROLL = 0x00200000;
		private const int SM_CXVSCROLL = 2;
		private const int SM_CYHSCROLL = 3;
		private const int COLOR_BTNFACE = 15;

		private bool FThemesAvailable;
		private bool FUseThemes;
		/// <summary>
		/// One slot per element ordinal up to teWindow; 0 means the theme data is not open yet.
		/// </summary>
		private readonly int[] FThemeData = new int[(int)TThemedElement.teWindow + 1];

		public TThemeServices()
		{
			// Loads the theme settings once at construction; ApplyThemeChange reloads them.
			UpdateThemes();
		}

		public bool ThemesAvailable
		{
			get { return FThemesAvailable; }
		}

		public bool ThemesEnabled
		{
			get { return FThemesAvailable && FUseThemes; }
		}

		// The theme data of an element class, opened on first use.
		private int Theme(TThemedElement Element)
		{
			// Nothing is opened while themes are off, so an element that was never opened keeps 0.
			if (FUseThemes && FThemeData[(int)Element] == 0)
				FThemeData[(int)Element] = UxTheme.OpenThemeData(0, Themes.ThemeDataNames(Element));
			return FThemeData[(int)Element];
		}

		private void UnloadThemeData()
		{
			// Each open handle is closed and its slot zeroed, so Theme opens it again on next use.
			for (int I = 0; I < FThemeData.Length; I++)
			{
				if (FThemeData[I] != 0)
				{
					UxTheme.CloseThemeData(FThemeData[I]);
					FThemeData[I] = 0;
				}
			}
		}

		private void UpdateThemes()
		{
			// Handles opened under the old settings are closed before the library is initialized
			// again.
			if (FThemesAvailable)
				UnloadThemeData();
			FThemesAvailable = UxTheme.InitThemeLibrary();
			FUseThemes = FThemesAvailable && UxTheme.UseThemes();
		}

		// Rereads the system's theme settings after WM_THEMECHANGED.
		public void ApplyThemeChange()
		{
			UpdateThemes();
		}

		// Each element enum lists, after its DontCare and Root values, the states of part 1, then those of part 2, ...;
		// PartStates gives the number of states of each part.
		private static TThemedElementDetails Details(TThemedElement Element, int Detail, params int[] PartStates)
		{
			TThemedElementDetails Result = new TThemedElementDetails();
			Result.Element = Element;
			// Part stays 0 and State is Detail + 1 when Detail falls in no part's range, as it
			// does for DontCare (0) and Root (1).
			Result.State = Detail + 1;
			int First = 2;
			for (int Part = 1; Part <= PartStates.Length; Part++)
			{
				// Example with PartStates 5, 8, 12, 2, 1 and Detail 8: part 1 covers 2 through 6,
				// so First becomes 7, and part 2 covers 7 through 14, giving Part 2 and State 8 −
				// 7 + 1 = 2.
				if (Detail >= First && Detail < First + PartStates[Part - 1])
				{
					Result.Part = Part;
					Result.State = Detail - First + 1;
					break;
				}
				First += PartStates[Part - 1];
			}
			return Result;
		}

		public TThemedElementDetails GetElementDetails(TThemedButton Detail)
		{
			// The counts must follow the enum's order of parts, or Details gives the wrong part
			// and state.
			return Details(TThemedElement.teButton, (int)Detail, 5, 8, 12, 2, 1);
		}

		public TThemedElementDetails GetElementDetails(TThemedStatus Detail)
		{
			return Details(TThemedElement.teStatus, (int)Detail, 1, 1, 1);
		}

		public TThemedElementDetails GetElementDetails(TThemedToolBar Detail)
		{
			return Details(TThemedElement.teToolBar, (int)Detail, 6, 6, 6, 6, 6, 6);
		}

		public TThemedElementDetails GetElementDetails(TThemedWindow Detail)
		{
			return Details(TThemedElement.teWindow, (int)Detail, 3, 3, 3, 3, 3, 3, 2, 2, 2, 2, 2, 2,
				4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 1, 1, 1, 1, 1, 1, 1, 1, 1);
		}

		public TRect ContentRect([HDC] uint DC, TThemedElementDetails Details, TRect BoundingRect)
		{
			TRect Result;
			UxTheme.GetThemeBackgroundContentRect(Theme(Details.Element), DC, Details.Part, Details.State, BoundingRect, out Result);
			return Result;
		}

		public void DrawEdge([HDC] uint DC, TThemedElementDetails Details, TRect R, uint Edge, uint Flags)
		{
			// Draws nothing when themes are off.
			if (ThemesEnabled)
				UxTheme.DrawThemeEdge(Theme(Details.Element), DC, Details.Part, Details.State, R, Edge, Flags, IntPtr.Zero);
		}

		public void DrawElement([HDC] uint DC, TThemedElementDetails Details, TRect R)
		{
			if (ThemesEnabled)
				UxTheme.DrawThemeBackground(Theme(Details.Element), DC, Details.Part, Details.State, R, IntPtr.Zero);
		}

		// Details, when given, points at a TThemedElementDetails in native memory.
		public void DrawParentBackground([HWND] uint Window, [HDC] uint Target, IntPtr Details, bool OnlyIfTransparent)
		{
			bool DoDraw = true;
			// Unless OnlyIfTransparent is set and details are given, the parent background is
			// always drawn; otherwise only when the element is partly transparent.
			if (OnlyIfTransparent && Details != IntPtr.Zero)
			{
				TThemedElementDetails D = (TThemedElementDetails)Marshal.PtrToStructure(Details, typeof(TThemedElementDetails));
				DoDraw = UxTheme.IsThemeBackgroundPartiallyTransparent(Theme(D.Element), D.Part, D.State) != (LongBool)0;
			}
			if (DoDraw)
				UxTheme.DrawThemeParentBackground(Window, Target, IntPtr.Zero);
		}

		public void DrawText([HDC] uint DC, TThemedElementDetails Details, string S, TRect R, uint Flags, uint Flags2)
		{
			// S.Length is passed as the character count.
			if (ThemesEnabled)
				UxTheme.DrawThemeText(Theme(Details.Element), DC, Details.Part, Details.State, S, S.Length, Flags, Flags2, R);
		}

		// Draws a themed edit frame in place of the client edge of Control's window.
		public void PaintBorder(TWinControl Control, bool EraseLRCorner)
		{
			// Returns without drawing unless the window has a client edge.
			if ((Windows.GetWindowLong(Control.Handle, GWL_EXSTYLE) & WS_EX_CLIENTEDGE) == 0)
				return;
			TRect DrawRect;
			Windows.GetWindowRect(Control.Handle, out DrawRect);
			// Moved to window-relative coordinates, since the window DC's origin is the window's
			// top-left corner.
			Borland.Vcl.Units.Types.OffsetRect(ref DrawRect, -DrawRect.Left, -DrawRect.Top);
			uint DC = Windows.GetWindowDC(Control.Handle);
			try
			{
				int Style = Windows.GetWindowLong(Control.Handle, GWL_STYLE);
				// With both scroll bars shown, the corner box where they meet is filled. For
				// example, a 100×50 window with scroll bar sizes of 17 is inset to (2,2,98,48),
				// giving the box (81,31,98,48); a right-to-left scroll bar puts it at the left
				// side.
				if (EraseLRCorner && (Style & WS_HSCROLL) != 0 && (Style & WS_VSCROLL) != 0)
				{
					int W = Windows.GetSystemMetrics(SM_CXVSCROLL);
					int H = Windows.GetSystemMetrics(SM_CYHSCROLL);
					TRect EmptyRect = DrawRect;
					Windows.InflateRect(ref EmptyRect, -2, -2);
					if (Control.UseRightToLeftScrollBar())
						EmptyRect = new TRect(EmptyRect.Left, EmptyRect.Bottom - H, EmptyRect.Left + W, EmptyRect.Bottom);
					else
						EmptyRect = new TRect(EmptyRect.Right - W, EmptyRect.Bottom - H, EmptyRect.Right, EmptyRect.Bottom);
					Windows.FillRect(DC, ref EmptyRect, Windows.GetSysColorBrush(COLOR_BTNFACE));
				}
				// The inside is clipped out, so the themed edit frame paints only the 2-pixel
				// border ring around it.
				Windows.ExcludeClipRect(DC, DrawRect.Left + 2, DrawRect.Top + 2, DrawRect.Right - 2, DrawRect.Bottom - 2);
				DrawElement(DC, Details(TThemedElement.teEdit, (int)TThemedEdit.teEditTextNormal, 7, 1), DrawRect);
			}
			finally
			{
				// The window DC is released in finally even if drawing throws.
				Windows.ReleaseDC(Control.Handle, DC);
			}
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class ThemeServicesClassRef : ClassReference
		{
			public static ThemeServicesClassRef Instance;

			public ThemeServicesClassRef()
			{
				FInstanceTypeHandle = typeof(TThemeServices).TypeHandle;
			}

			static ThemeServicesClassRef()
			{
				// Instance is created once, before first use of the class.
				Instance = new ThemeServicesClassRef();
			}

			public override object CreateInstance()
			{
				return new TThemeServices();
			}
		}
	}
}

namespace Borland.Vcl.Units
{
	public sealed partial class Themes
	{
		// The class ThemeServices() creates its object of.
		public static Borland.Vcl.TThemeServices.ThemeServicesClassRef ThemeServicesClass;
	}
}
