/*
 * Pairs a node name and namespace URI with a node class; its static constructor initializes the
 * XmlDoc unit first.
 */
using System.Runtime.InteropServices;
namespace Borland.Vcl
{
	[StructLayout(LayoutKind.Auto), Borland.Delphi.TUnitName("Borland.Vcl.XmlDoc")]
	public struct TNodeClassInfo
	{
		public string NodeName;
		public string NamespaceURI;
		public TXMLNode.TXMLNodeClass NodeClass;
		static TNodeClassInfo()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlDoc).TypeHandle);
		}
	}
}
