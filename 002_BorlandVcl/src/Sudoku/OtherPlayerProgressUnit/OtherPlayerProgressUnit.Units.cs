using System.Windows.Forms;
using System.Resources;

namespace OtherPlayerProgressUnit.Units
{
	public sealed class OtherPlayerProgressUnit
	{
		/// <summary>
		/// Inicializa la clase si no ha sido utilizada antes.
		/// </summary>
		static OtherPlayerProgressUnit()
		{
			// The runtime runs this static constructor only once, before the class is first used.
			InitializeOtherPlayerProgressUnit();
		}

		public static void InitializeOtherPlayerProgressUnit()
		{
		}
	}
}
