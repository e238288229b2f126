// The Printers unit's types that the first commit uses and does not declare.
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
	[TUnitName("Borland.Vcl.Printers")]
	public class EPrinter : Exception
	{
		/// <summary>
		/// The message is passed unchanged to Exception.
		/// </summary>
		public EPrinter(string Msg) : base(Msg) { }
	}

	/// <summary>The class of TPrinter (Delphi's "class of TPrinter").</summary>
	public class PrinterClassReference : ClassReference
	{
		/// <summary>
		/// The instance type is TPrinter; no class parent is set here.
		/// </summary>
		public PrinterClassReference()
		{
			FInstanceTypeHandle = typeof(TPrinter).TypeHandle;
		}
	}

	/// <summary>The class of PrinterDevice.</summary>
	internal class PrinterDeviceClassReference : ClassReference
	{
		public PrinterDeviceClassReference()
		{
			FInstanceTypeHandle = typeof(PrinterDevice).TypeHandle;
		}
	}
}
