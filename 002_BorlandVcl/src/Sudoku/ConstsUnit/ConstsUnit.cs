/*
 * Pairs eight item ordinals (TCustomItems, 0 to 7) with a flags set (TCustomDifficulty) holding
 * one bit per ordinal.
 */
using System;
using Borland.Delphi;

namespace ConstsUnit
{
    [TUnitName("ConstsUnit")]
    [Serializable]
    [Flags]
    [TSetElementType(typeof(TCustomItems))]
    public enum TCustomDifficulty : byte
    {
        /// <summary>
        /// Each bit is 1 shifted left by the ordinal, so cuXWing (3) gives 8; the eight members
        /// fill the byte, so all selected is 0xFF and none is 0.
        /// </summary>
        cuNakedQuads = 1,
        cuHiddenTriplets = 2,
        cuHiddenQuads = 4,
        cuXWing = 8,
        cuSwordFish = 0x10,
        cuJellyFish = 0x20,
        cuXYWing = 0x40,
        cuXYZWing = 0x80
    }

    [TUnitName("ConstsUnit")]
    public enum TCustomItems : byte
    {
        cuNakedQuads = 0,
        cuHiddenTriplets = 1,
        cuHiddenQuads = 2,
        cuXWing = 3,
        cuSwordFish = 4,
        cuJellyFish = 5,
        cuXYWing = 6,
        cuXYZWing = 7
    }
}
