/*
 * Declares scroll-bar and application types for the Forms unit: a 1 to 32767 increment subrange
 * held in a ushort, byte enums, and delegates whose ref parameters carry results back to the
 * caller.
 */
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitNameAttribute("Borland.Vcl.Forms")]
    [TSubrangeAttribute]
    [TUInt32SubrangeAttribute(1u, 32767u, typeof(ushort))]
    public enum TScrollBarInc : ushort
    {
        MinValue = 1,
        MaxValue = 32767
    }

    [TUnitNameAttribute("Borland.Vcl.Forms")]
    public enum TScrollBarKind : byte
    {
        sbHorizontal,
        sbVertical
    }

    [TUnitNameAttribute("Borland.Vcl.Forms")]
    public enum TScrollBarStyle : byte
    {
        ssRegular,
        ssFlat,
        ssHotTrack
    }

    [TUnitNameAttribute("Borland.Vcl.Forms")]
    public delegate void TSettingChangeEvent(object Sender, int Flag, string Section, ref int Result);

    /// <summary>
    /// Handled is passed by reference so the handler can tell the caller whether it dealt with the
    /// key message.
    /// </summary>
    [TUnitNameAttribute("Borland.Vcl.Forms")]
    public delegate void TShortCutEvent(ref TWMKey Msg, ref bool Handled);

    [TUnitNameAttribute("Borland.Vcl.Forms")]
    public enum TShowAction : byte
    {
        saIgnore,
        saRestore,
        saMinimize,
        saMaximize
    }
}
