/*
 * Declares control-level types: a scaling flag set, a drag-start event whose handler can replace
 * the drag object through its ref parameter, and a tab-order subrange held in a short.
 */
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
    [Serializable]
    [Flags]
    [TUnitNameAttribute("Borland.Vcl.Controls")]
    [TSetElementTypeAttribute(typeof(FormStoredFields))]
    public enum TScalingFlags : byte
    {
        sfLeft = 1,
        sfTop = 2,
        sfWidth = 4,
        sfHeight = 8,
        sfFont = 16,
        sfDesignSize = 32
    }

    [TUnitNameAttribute("Borland.Vcl.Controls")]
    public delegate void TStartDragEvent(object Sender, ref TDragObject DragObject);

    [TSubrangeAttribute]
    [TUnitNameAttribute("Borland.Vcl.Controls")]
    [TInt32SubrangeAttribute(-1, 32767, typeof(short))]
    public enum TTabOrder : short
    {
        /// <summary>
        /// Only the two bounds are named; orders between them are plain short values cast to the
        /// enum.
        /// </summary>
        MinValue = -1,
        MaxValue = 32767
    }
}
