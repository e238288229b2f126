using System.Windows.Forms;
using System.Resources;

namespace SetupHostingUnit.Units
{
	/// <summary>
	/// Holds the global frmSetupHosting; its static constructor runs the unit initializer, which is
	/// empty.
	/// </summary>
	public sealed class SetupHostingUnit
	{
		public static global::SetupHostingUnit.TfrmSetupHosting frmSetupHosting;

		/// <summary>
		/// Inicializa la clase si no ha sido utilizada antes.
		/// </summary>
		static SetupHostingUnit()
		{
			InitializeSetupHostingUnit();
		}

		public static void InitializeSetupHostingUnit()
		{
		}
	}
}
