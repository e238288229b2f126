/*
 * Byte-sized enums for the Sudoku program: what a save holds, the game mode, the network game type
 * and the difficulty.
 */
using Borland.Vcl;

namespace TypesUnit
{
    [Borland.Delphi.TUnitNameAttribute("TypesUnit")]
    public enum TSaveType : byte
    {  
        stNone, stDesign, stGameOnly, stGameWithScratch  
    }

    [Borland.Delphi.TUnitNameAttribute("TypesUnit")]
    public enum TGameMode : byte
    {  
        gmDesign, gmPlay, gmPause, gmComplete   
    }

    [Borland.Delphi.TUnitNameAttribute("TypesUnit")]
    public enum TNetGameType : byte
    {  
        gtSingle, gtBattle, gtHeadToHead   
    }

    [Borland.Delphi.TUnitNameAttribute("TypesUnit")]
    public enum TDifficulty : byte
    { 
        /// <summary>
        /// diffInvalid follows every real level, so the valid levels run in order from very easy to
        /// very hard.
        /// </summary>
        diffVeryEasy, diffEasy, diffMedium, diffHard, diffVeryHard, diffInvalid  
    }
}
