using System.Windows.Forms;
using System.Resources;

namespace CustomDifficultyUnit.Units
{
	using System.Windows.Forms;

	public sealed class CustomDifficultyUnit
	{
		/// <summary>
		/// The program's custom difficulty form, reached through this unit.
		/// </summary>
		public static global::CustomDifficultyUnit.TfrmCustomDifficulty frmCustomDifficulty;

		/// <summary>
		/// Inicializa la clase si no ha sido utilizada antes.
		/// </summary>
		static CustomDifficultyUnit()
		{
			InitializeCustomDifficultyUnit();
		}

		public static void InitializeCustomDifficultyUnit()
		{
		}
	}
}
