using Borland.Delphi;

namespace Borland.Vcl
{
    /// <summary>
    /// Delegate taking a TMessage by reference, so a handler can change the caller's message, and
    /// returning a bool.
    /// </summary>
    [TUnitName("Borland.Vcl.Forms")]
    public delegate bool TWindowHook(ref TMessage Message);
}
