/*
 * Declares the control contract: delegate hooking and unhooking keyed by event name,
 * window-message handling and restoring of the window procedure, plus get/set method pairs
 * alongside the DragMode and MouseCapture properties.
 */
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
bool GetMouseCapture();
void SetMouseCapture(bool Value);
TFont GetFont();
TPopupMenu GetPopupMenu();
void SetPopupMenu(TPopupMenu Value);
TDragMode GetDragMode();
void SetDragMode(TDragMode Value);
[Browsable(false)]
bool MouseCapture {
get ;
set ;
}
}
}
