/*
 * Maps theme element kinds to lowercase class-name strings and hands out one shared theme services
 * object. The static constructor first stores the services class reference, then calls
 * InitializeThemes. ThemeServices creates the instance from that class reference on first request
 * and caches it in InternalServices. Every later call returns the same cached object, so callers
 * share its state.
 */
using Borland.Delphi.Units;
using Borland.Vcl;

namespace Borland.Vcl.Units
{
	public sealed partial class Themes
	{
		internal static readonly string Copyright = "Theme manager © 2001-2003 Alex Sample";

		/// <summary>
		/// Cache for the object returned by ThemeServices, created lazily on the first call.
		/// </summary>
		internal static Borland.Vcl.TThemeServices InternalServices;

		private static class ThemeTypeRefs
		{
			private static Borland.Vcl.TThemedElement TThemedElement;
			private static Borland.Vcl.TThemedButton TThemedButton;
			private static Borland.Vcl.TThemedClock TThemedClock;
			private static Borland.Vcl.TThemedComboBox TThemedComboBox;
			private static Borland.Vcl.TThemedEdit TThemedEdit;
			private static Borland.Vcl.TThemedExplorerBar TThemedExplorerBar;
			private static Borland.Vcl.TThemedHeader TThemedHeader;
			private static Borland.Vcl.TThemedListview TThemedListview;
			private static Borland.Vcl.TThemedMenu TThemedMenu;
			private static Borland.Vcl.TThemedPage TThemedPage;
			private static Borland.Vcl.TThemedProgress TThemedProgress;
			private static Borland.Vcl.TThemedRebar TThemedRebar;
			private static Borland.Vcl.TThemedScrollBar TThemedScrollBar;
			private static Borland.Vcl.TThemedSpin TThemedSpin;
			private static Borland.Vcl.TThemedStartPanel TThemedStartPanel;
			private static Borland.Vcl.TThemedStatus TThemedStatus;
			private static Borland.Vcl.TThemedTab TThemedTab;
			private static Borland.Vcl.TThemedTaskBand TThemedTaskBand;
			private static Borland.Vcl.TThemedTaskBar TThemedTaskBar;
			private static Borland.Vcl.TThemedToolBar TThemedToolBar;
			private static Borland.Vcl.TThemedToolTip TThemedToolTip;
			private static Borland.Vcl.TThemedTrackBar TThemedTrackBar;
			private static Borland.Vcl.TThemedTrayNotify TThemedTrayNotify;
			private static Borland.Vcl.TThemedTreeview TThemedTreeview;
			private static Borland.Vcl.TThemedWindow TThemedWindow;
			private static int[] TThemeData;
			private static Borland.Vcl.TThemedElementDetails TThemedElementDetails;
			private static Borland.Vcl.TThemeServices TThemeServices;
		}

		/// <summary>
		/// The class reference has to be assigned before ThemeServices is called, because
		/// ThemeServices creates its instance from that reference.
		/// </summary>
		static Themes()
		{
			ThemeServicesClass = Borland.Vcl.TThemeServices.ThemeServicesClassRef.Instance;
			InitializeThemes();
		}

		/// <summary>
		/// Every listed element maps to a fixed lowercase name. The default branch returns
		/// "window", which covers teWindow and any other value not listed. For example, teTreeview
		/// gives "treeview".
		/// </summary>
		internal static string ThemeDataNames(Borland.Vcl.TThemedElement Element)
		{
			string result;

			switch (Element)
			{
				case Borland.Vcl.TThemedElement.teButton:
					result = "button";
					break;
				case Borland.Vcl.TThemedElement.teClock:
					result = "clock";
					break;
				case Borland.Vcl.TThemedElement.teComboBox:
					result = "combobox";
					break;
				case Borland.Vcl.TThemedElement.teEdit:
					result = "edit";
					break;
				case Borland.Vcl.TThemedElement.teExplorerBar:
					result = "explorerbar";
					break;
				case Borland.Vcl.TThemedElement.teHeader:
					result = "header";
					break;
				case Borland.Vcl.TThemedElement.teListView:
					result = "listview";
					break;
				case Borland.Vcl.TThemedElement.teMenu:
					result = "menu";
					break;
				case Borland.Vcl.TThemedElement.tePage:
					result = "page";
					break;
				case Borland.Vcl.TThemedElement.teProgress:
					result = "progress";
					break;
				case Borland.Vcl.TThemedElement.teRebar:
					result = "rebar";
					break;
				case Borland.Vcl.TThemedElement.teScrollBar:
					result = "scrollbar";
					break;
				case Borland.Vcl.TThemedElement.teSpin:
					result = "spin";
					break;
				case Borland.Vcl.TThemedElement.teStartPanel:
					result = "startpanel";
					break;
				case Borland.Vcl.TThemedElement.teStatus:
					result = "status";
					break;
				case Borland.Vcl.TThemedElement.teTab:
					result = "tab";
					break;
				case Borland.Vcl.TThemedElement.teTaskBand:
					result = "taskband";
					break;
				case Borland.Vcl.TThemedElement.teTaskBar:
					result = "taskbar";
					break;
				case Borland.Vcl.TThemedElement.teToolBar:
					result = "toolbar";
					break;
				case Borland.Vcl.TThemedElement.teToolTip:
					result = "tooltip";
					break;
				case Borland.Vcl.TThemedElement.teTrackBar:
					result = "trackbar";
					break;
				case Borland.Vcl.TThemedElement.teTrayNotify:
					result = "traynotify";
					break;
				case Borland.Vcl.TThemedElement.teTreeview:
					result = "treeview";
					break;
				default:
					result = "window";
					break;
			}
			return result;
		}

		/// <summary>
		/// Creates the instance only while the cache is empty. The "as" cast leaves the cache null
		/// if CreateInstance returns some other type, and in that case the next call tries again
		/// and returns null meanwhile.
		/// </summary>
		public static Borland.Vcl.TThemeServices ThemeServices()
		{
			Borland.Vcl.TThemeServices result;

			if (InternalServices == null)
			{
				InternalServices = ThemeServicesClass.CreateInstance() as Borland.Vcl.TThemeServices;
			}

			result = InternalServices;
			return result;
		}

		public static void InitializeThemes()
		{
		}

	}

}
