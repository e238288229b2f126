/*
 * Declares two byte-sized enums, tagged with the Borland.Vcl.Printers unit name, for printer
 * orientation and printer state.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitNameAttribute("Borland.Vcl.Printers")]
    public enum TPrinterOrientation : byte
    {
        poPortrait,
        poLandscape
    }

    [TUnitNameAttribute("Borland.Vcl.Printers")]
    public enum TPrinterState : byte
    {
        psNoHandle,
        psHandleIC,
        psHandleDC
    }
}
