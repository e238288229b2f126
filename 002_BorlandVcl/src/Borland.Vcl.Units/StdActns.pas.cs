/*
 * Sets up a two-entry ActionFlags table in the static constructor and then calls
 * InitializeActions, whose body is empty.
 */
namespace Borland.Vcl.Units
{
	#pragma warning disable 465
	public sealed class StdActns
	{
		internal static readonly ushort[] ActionFlags;

		public static void InitializeActions()
		{
		}

		static StdActns()
		{
			ActionFlags = new ushort[] { 1, 0 };
			InitializeActions();
		}
	}

	#pragma warning restore 465
}
