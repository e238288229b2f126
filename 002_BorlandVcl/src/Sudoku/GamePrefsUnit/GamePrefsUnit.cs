/*
 * Defines two byte-sized choices of selection order: number first or cell first.
 */
using Borland.Delphi;

namespace GamePrefsUnit
{
    [TUnitName("GamePrefsUnit")]
    public enum TGuiSystem : byte
    {
        gsSelectNumberThenCell = 0,
        gsSelectCellThenNumber = 1
    }
}
