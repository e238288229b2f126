using System;
using Borland.Delphi;
using TypesUnit;

namespace MiscFuncs.Units
{
    // Small routines the forms share.
    [TUnitName("MiscFuncs")]
    public static class MiscFuncs
    {
        // The difficulty's name, as the player reads it.
        public static string GetDifficultyText(TDifficulty Difficulty)
        {
            switch (Difficulty)
            {
                case TDifficulty.diffVeryEasy: return StringConstsUnit.Units.StringConstsUnit.srVeryEasy;
                case TDifficulty.diffEasy: return StringConstsUnit.Units.StringConstsUnit.srEasy;
                case TDifficulty.diffMedium: return StringConstsUnit.Units.StringConstsUnit.srMedium;
                case TDifficulty.diffHard: return StringConstsUnit.Units.StringConstsUnit.srHard;
                case TDifficulty.diffVeryHard: return StringConstsUnit.Units.StringConstsUnit.srVeryHard;
                // A value outside the five levels gets the unknown text rather than an exception.
                default: return StringConstsUnit.Units.StringConstsUnit.srUnknown;
            }
        }

        // A number written in hexadecimal digits, as IntToHex writes it.
        public static int HexToInt(string S)
        {
            // The "$" prefix makes StrToInt read the text as hexadecimal, so " 1F40 " gives 8000
            // once trimmed. Text that isn't hex raises a conversion error.
            return Borland.Vcl.Units.SysUtils.StrToInt("$" + S.Trim());
        }
    }
}
