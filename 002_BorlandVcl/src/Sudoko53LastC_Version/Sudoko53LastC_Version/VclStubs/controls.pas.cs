namespace Borland.Vcl {
using System.ComponentModel;
[Borland.Delphi.TUnitName(@"Borland.Vcl.Controls")]
public interface IControl {
[Browsable(false)]
TDragMode DragMode {
get ;
set ;
}
void HookDelegate(string EventName,System.MulticastDelegate Handler);
void UnhookDelegate(string EventName,System.MulticastDelegate Handler);
void WndProc(ref TMessage Msg);
void RestoreWndProc();
[Browsable(false)]
bool MouseCapture {
get ;
set ;
}
}
}
