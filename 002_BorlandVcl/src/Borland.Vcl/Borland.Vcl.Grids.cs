/*
 * Declares grid cell events; TSelectCellEvent handlers can change CanSelect, which is passed by
 * reference, to answer the caller.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitNameAttribute("Borland.Vcl.Grids")]
    public delegate void TSelectCellEvent(object Sender, int ACol, int ARow, ref bool CanSelect);

    [TUnitNameAttribute("Borland.Vcl.Grids")]
    public delegate void TSetEditEvent(object Sender, int ACol, int ARow, string Value);
}
