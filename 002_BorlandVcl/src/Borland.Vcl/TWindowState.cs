using Borland.Delphi;

namespace Borland.Vcl
{
    /// <summary>
    /// Three window states in a byte: normal 0, minimized 1, maximized 2.
    /// </summary>
    [TUnitName("Borland.Vcl.Forms")]
    public enum TWindowState : byte
    {
        wsNormal = 0,
        wsMinimized = 1,
        wsMaximized = 2
    }
}
