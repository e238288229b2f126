/*
 * Declares an internal drag operation kind and the drag-over callback. The callback's ref Accept
 * lets a handler report acceptance back to the caller.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
  internal enum DragOperation : byte
  {
    dopNone = 0,
    dopDrag = 1,
    dopDock = 2
  }

  /// <summary>Represents the Borland.Vcl.Controls.TDragOverEvent delegate.</summary>
  [TUnitName("Borland.Vcl.Controls")]
  public delegate void TDragOverEvent(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept);
}
