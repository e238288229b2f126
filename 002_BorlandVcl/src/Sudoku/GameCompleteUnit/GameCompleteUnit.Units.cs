using System.Windows.Forms;
using System.Resources;

namespace GameCompleteUnit.Units
{
	public sealed class GameCompleteUnit
	{
		/// <summary>
		/// The game complete dialog shared through this unit.
		/// </summary>
		public static global::GameCompleteUnit.TfrmGameComplete frmGameComplete;

		/// <summary>
		/// Inicializa la clase si no ha sido utilizada antes.
		/// </summary>
		static GameCompleteUnit()
		{
			InitializeGameCompleteUnit();
		}

		public static void InitializeGameCompleteUnit()
		{
		}
	}
}
