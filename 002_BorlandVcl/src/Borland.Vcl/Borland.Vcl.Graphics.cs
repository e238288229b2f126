/*
 * Declares graphics types: a progress callback that reports a stage, a percentage and a rectangle,
 * the stage enum itself, and text format options in two forms, a bit-flag set and an ordinal enum.
 */
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitNameAttribute("Borland.Vcl.Graphics")]
    public delegate void TProgressEvent(object Sender, TProgressStage Stage, byte PercentDone, bool RedrawNow, TRect R, string Msg);

    [TUnitNameAttribute("Borland.Vcl.Graphics")]
    public enum TProgressStage : byte
    {
        psStarting,
        psRunning,
        psEnding
    }

    [Serializable]
    [Flags]
    [TSetElementTypeAttribute(typeof(TTextFormats))]
    [TUnitNameAttribute("Borland.Vcl.Graphics")]
    public enum TTextFormat : uint
    {
        /// <summary>
        /// Each flag is 1 shifted left by the matching TTextFormats ordinal; for example, tfLeft
        /// has ordinal 8, so its flag is 1 &lt;&lt; 8 = 256.
        /// </summary>
        tfBottom = 1,
        tfCalcRect = 2,
        tfCenter = 4,
        tfEditControl = 8,
        tfEndEllipsis = 16,
        tfPathEllipsis = 32,
        tfExpandTabs = 64,
        tfExternalLeading = 128,
        tfLeft = 256,
        tfModifyString = 512,
        tfNoClip = 1024,
        tfNoPrefix = 2048,
        tfRight = 4096,
        tfRtlReading = 8192,
        tfSingleLine = 16384,
        tfTop = 32768,
        tfVerticalCenter = 65536,
        tfWordBreak = 131072
    }

    [TUnitNameAttribute("Borland.Vcl.Graphics")]
    public enum TTextFormats : byte
    {
        /// <summary>
        /// Ordinals run from 0 to 17 in the same order as the TTextFormat bits, which keeps the two
        /// forms aligned.
        /// </summary>
        tfBottom,
        tfCalcRect,
        tfCenter,
        tfEditControl,
        tfEndEllipsis,
        tfPathEllipsis,
        tfExpandTabs,
        tfExternalLeading,
        tfLeft,
        tfModifyString,
        tfNoClip,
        tfNoPrefix,
        tfRight,
        tfRtlReading,
        tfSingleLine,
        tfTop,
        tfVerticalCenter,
        tfWordBreak
    }
}
