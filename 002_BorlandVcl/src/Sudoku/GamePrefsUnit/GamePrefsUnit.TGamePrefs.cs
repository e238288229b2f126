using System;
using Borland.Delphi;
using Borland.Vcl;

namespace GamePrefsUnit
{
    // The player's preferences: the grid's colours, the GUI system, the automatic helps, the web addresses
    // and the proxy. The main form reads and writes them in the registry; the preferences form edits a copy.
    [TUnitName("GamePrefsUnit")]
    public class TGamePrefs
    {
        public bool AutoCheck;
        public bool AutoDupes;
        public bool AutoCandidates;
        public bool AutoStart;
        /// <summary>
        /// These defaults are what a new instance holds until the registry values are read over
        /// them.
        /// </summary>
        public bool HintWarning = true;
        public bool HighlightSelected = true;
        public TGuiSystem GuiSystem = TGuiSystem.gsSelectNumberThenCell;

        public TColor GridBorder = TColor.clBlack;
        public TColor GridBackground = (TColor)0xFFFFFF;        // white
        public TColor HighlightBackground = (TColor)0xE0FFFF;   // light yellow
        public TColor MainGridLines = TColor.clBlack;
        public TColor InnerGridLines = TColor.clSilver;
        public TColor FixedNumbers = TColor.clBlack;
        public TColor UserNumbers = TColor.clBlue;
        public TColor IncorrectNumbers = (TColor)0x0000FF;      // red
        public TColor HintNumbers = (TColor)0x008000;           // green
        public TColor Candidates = TColor.clGray;

        // Host and path of the daily puzzle image and of the published-games scripts (PublishedGamesUrl ends with "/").
        public string DailySudokuUrl = "";
        public string PublishedGamesUrl = "";

        public bool ProxyEnabled;
        public string ProxyAddress = "";
        public int ProxyPort = 8080;
        public string ProxyUserName = "";
        public string ProxyPassword = "";

        /// <summary>
        /// Copies every field by hand, so a field added to the class must be added here too, or it
        /// is lost when the preferences are copied to or from the edited copy.
        /// </summary>
        public void Assign(TGamePrefs Source)
        {
            AutoCheck = Source.AutoCheck;
            AutoDupes = Source.AutoDupes;
            AutoCandidates = Source.AutoCandidates;
            AutoStart = Source.AutoStart;
            HintWarning = Source.HintWarning;
            HighlightSelected = Source.HighlightSelected;
            GuiSystem = Source.GuiSystem;
            GridBorder = Source.GridBorder;
            GridBackground = Source.GridBackground;
            HighlightBackground = Source.HighlightBackground;
            MainGridLines = Source.MainGridLines;
            InnerGridLines = Source.InnerGridLines;
            FixedNumbers = Source.FixedNumbers;
            UserNumbers = Source.UserNumbers;
            IncorrectNumbers = Source.IncorrectNumbers;
            HintNumbers = Source.HintNumbers;
            Candidates = Source.Candidates;
            DailySudokuUrl = Source.DailySudokuUrl;
            PublishedGamesUrl = Source.PublishedGamesUrl;
            ProxyEnabled = Source.ProxyEnabled;
            ProxyAddress = Source.ProxyAddress;
            ProxyPort = Source.ProxyPort;
            ProxyUserName = Source.ProxyUserName;
            ProxyPassword = Source.ProxyPassword;
        }

        /// <summary>
        /// The main form calls this when it closes, after the preferences have been written to the
        /// registry.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
