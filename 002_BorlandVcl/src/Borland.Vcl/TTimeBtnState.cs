/*
 * Byte-sized flags enum: tbFocusRect (1) and tbAllowTimer (2) combine by OR, so both set gives 3.
 */
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitName("Borland.Vcl.Spin")]
    [Serializable]
    [Flags]
    [TSetElementType(typeof(ToolButtonFlags))]
    public enum TTimeBtnState : byte
    {
        tbFocusRect = 1,
        tbAllowTimer = 2
    }
}
