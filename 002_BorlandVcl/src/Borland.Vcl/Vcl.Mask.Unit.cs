// The Mask unit: its unit class and the error its masked edits raise, which the first commit uses and does not declare.
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
	/// <summary>Raised when the text of a masked edit does not fit its mask.</summary>
	[TUnitName("Borland.Vcl.Mask")]
	public class EDBEditError : Exception
	{
		/// <summary>
		/// Raised with the message text as given; this type adds nothing to the Exception it
		/// extends.
		/// </summary>
		public EDBEditError(string Msg) : base(Msg) { }
	}
}

namespace Borland.Vcl.Units
{
	[TUnitName("Borland.Vcl.Mask")]
	public sealed class Mask
	{
		/// <summary>
		/// Forces MaskUtils' class constructor to run before anything in the Mask unit class is
		/// used.
		/// </summary>
		static Mask()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MaskUtils).TypeHandle);
		}
	}
}
