using System;
using Borland.Delphi;
using Borland.Vcl;
using TypesUnit;

namespace HostingInfoUnit
{
    // What a host tells the players who look for games: the game's identity and type, the port that
    // takes the join requests and the players already in, one "address:port=name" line each (the host
    // first, with no address: the players reach it where its messages come from).
    [TUnitName("HostingInfoUnit")]
    public class THostingInfo
    {
        public int GameIdent;
        public TNetGameType GameType;
        public int ReplyPort;
        public TStringList PlayerHosts = new TStringList();

        /// <summary>
        /// Returns the name part of an "address:port=name" line; Index 0 is the host.
        /// </summary>
        public string PlayerName(int Index)
        {
            return PlayerHosts.get_ValueFromIndex(Index);
        }

        public string GameTypeText()
        {
            switch (GameType)
            {
                case TNetGameType.gtBattle: return HostingInfoUnit.Units.HostingInfoUnit.srBattle;
                case TNetGameType.gtHeadToHead: return HostingInfoUnit.Units.HostingInfoUnit.srHeadToHead;
                default: return "";
            }
        }

        // As a message carries it: ident (8 hex digits), type (2), reply port (4), then the players' CommaText.
        public string Encode()
        {
            // The fixed widths let Decode split by position. For example, ident 255, type 1 and
            // port 8080 give "000000FF" + "01" + "1F90". A port above 0xFFFF would take more than
            // 4 digits and shift every later field.
            return Borland.Vcl.Units.SysUtils.IntToHex(GameIdent, 8) + Borland.Vcl.Units.SysUtils.IntToHex((int)GameType, 2)
                + Borland.Vcl.Units.SysUtils.IntToHex(ReplyPort, 4) + PlayerHosts.CommaText;
        }

        /// <summary>
        /// Needs at least 14 characters: a shorter string throws from Substring, and a non-hex
        /// header throws from Convert.ToInt32. The type is cast unchecked, so an unknown value
        /// makes GameTypeText return "".
        /// </summary>
        public static THostingInfo Decode(string S)
        {
            THostingInfo Result = new THostingInfo();
            Result.GameIdent = Convert.ToInt32(S.Substring(0, 8), 16);
            Result.GameType = (TNetGameType)Convert.ToInt32(S.Substring(8, 2), 16);
            Result.ReplyPort = Convert.ToInt32(S.Substring(10, 4), 16);
            // Everything after the header is CommaText, so quoted names with commas or spaces come
            // back whole.
            Result.PlayerHosts.CommaText = S.Substring(14);
            return Result;
        }
    }
}

namespace HostingInfoUnit.Units
{
    [TUnitName("HostingInfoUnit")]
    public sealed class HostingInfoUnit
    {
        public static string srBattle = "Battle";
        public static string srHeadToHead = "Head to Head";

        static HostingInfoUnit()
        {
        }
    }
}
