using System.Globalization;
using System.Windows.Forms;
using System.Threading;
using System.Resources;

namespace MainUnit.Units
{
	using System.Globalization;
	using System.Timers;
	using System.Threading;
	using System.Windows.Forms;

	public sealed class MainUnit
	{
		public static readonly int Num0 = 0;
		public static readonly int Num1 = 1;

		public static CultureInfo[] AllCultures;
		public static int Culture;

		// The main form (Application.CreateForm in Main assigns it)
		public static TfrmMain frmMain;

		/// <summary>
		/// Inicializa la clase si no ha sido utilizada antes.
		/// </summary>
		static MainUnit()
		{
			SetUserUICulture();
		}

		public static void SetUserUICulture()
		{
			// Se crea la lista de culturas
			MainUnit.AllCultures = CultureInfo.GetCultures( CultureTypes.SpecificCultures | CultureTypes.NeutralCultures );

			// Sets the thread's UI culture to the listed culture whose LCID matches the installed
			// UI culture. The last match wins, and if nothing matches the culture is left as it
			// was.
			for( int n = 0; n <= MainUnit.AllCultures.Length - 1; ++n )
				if( CultureInfo.InstalledUICulture.LCID == MainUnit.AllCultures[ n ].LCID )
					Thread.CurrentThread.CurrentUICulture = MainUnit.AllCultures[ n ];
		}
	}
}
