using System.Windows.Forms;
using System.Resources;

namespace MultiPlayerSetupUnit.Units
{
	public sealed class MultiPlayerSetupUnit
	{
		/// <summary>
		/// The one setup form; the main form reaches the multiplayer code through this field.
		/// </summary>
		public static global::MultiPlayerSetupUnit.TfrmMultiplayerSetup frmMultiplayerSetup;

		/// <summary>
		/// Inicializa la clase si no ha sido utilizada antes.
		/// </summary>
		static MultiPlayerSetupUnit()
		{
			InitializeMultiPlayerSetupUnit();
		}

		public static void InitializeMultiPlayerSetupUnit()
		{
		}
	}
}
