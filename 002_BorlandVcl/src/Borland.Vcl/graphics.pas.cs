/*
 * Declares a GUID-tagged interface whose one member, Changed, takes no arguments and returns
 * nothing.
 */
namespace Borland.Vcl {
using System.Runtime.InteropServices;
[GuidAttribute("1FB62321-44A7-11D0-9E93-0020AF3D82DA")]
[Borland.Delphi.TUnitName(@"Borland.Vcl.Graphics")]
public interface IChangeNotifier {
void Changed();
}
}
