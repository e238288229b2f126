using System.Windows.Forms;
using System.Net.Sockets;

namespace UdpThreadUnit.Units
{
	using System.Windows.Forms;
	using System.Net.Sockets;

	public sealed class UdpThreadUnit
	{
		/// <summary>
		/// Inicializa la clase si no ha sido utilizada antes.
		/// </summary>
		static UdpThreadUnit()
		{
			InitializeUdpThreadUnit();
		}

		/// <summary>
		/// This is public, so callers may also run it directly; repeat calls change no state.
		/// </summary>
		public static void InitializeUdpThreadUnit()
		{
		}
	}
}
