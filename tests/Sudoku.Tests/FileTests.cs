using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MainUnit;
using TypesUnit;
using Xunit;
using S = StringConstsUnit.Units.StringConstsUnit;

namespace Sudoku.Tests
{
    // Saved games (.wsg): what the file tests read and write.
    static class WsgFiles
    {
        // The solution as a saved game keeps it: each digit XORed with the next given digit of the start grid
        // (round and round), written as one hex digit.
        public static string Obscure(string Start, string Solved)
        {
            // The key is the start grid's given digits in order. A start grid with no givens makes
            // key.Length 0, and the modulo below then throws DivideByZeroException.
            string key = new string(Start.Where(c => c >= '1' && c <= '9').ToArray());
            // Digits 1..9 XORed together give 0..15, which is always one hex digit. For example,
            // solution 9 with key digit 5 gives 9^5 = 12, written 'C'. The key wraps, so cell i
            // uses given i % key.Length.
            return new string(Solved.Select((c, i) => "0123456789ABCDEF"[(c - '0') ^ (key[i % key.Length] - '0')]).ToArray());
        }

        // "Section.Key" = value, for each line of an INI file
        public static Dictionary<string, string> Ini(string File)
        {
            // A later duplicate key overwrites an earlier one. Lines before the first section get
            // keys that begin with '.'. The value is everything after the first '='.
            var values = new Dictionary<string, string>();
            string section = "";
            foreach (string line in System.IO.File.ReadAllLines(File))
                if (line.StartsWith("[")) section = line.Trim('[', ']');
                else if (line.Contains("=")) values[section + "." + line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            return values;
        }

        public static string Temp(string Name)
        {
            // Each call gets a fresh directory, so tests that reuse a name such as game.wsg never
            // meet each other's files.
            string dir = Path.Combine(Path.GetTempPath(), "sudoku-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, Name);
        }

        public static string SavedGame(string Current, int Seconds, bool InPlay = true, int BestTime = -1, string BestName = "")
        {
            // Lines end with \n only. InPlay=0 makes the file a challenge, and Difficulty=1 is
            // read back as the Easy level. The solution is obscured with Puzzle's givens, the way
            // a saved game keeps it.
            return "[Game]\nInPlay=" + (InPlay ? 1 : 0) + "\nTimer=" + Seconds + "\nBestTime=" + BestTime + "\nBestName=" + BestName +
                   "\nDifficulty=1\n[Grids]\nStartGrid=" + Ui.Puzzle + "\nCurrentGrid=" + Current + "\nSolvedGrid=" + Obscure(Ui.Puzzle, Ui.Solution) + "\n";
        }

        // the lines the stand-in's message boxes and dialogs log while Action runs
        public static string[] Messages(Action Action)
        {
            // The log file appears only once something is logged, hence the File.Exists check. The
            // answer variable is left as the caller set it.
            string log = Temp("messages.log");
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_LOG", log);
            try { Action(); }
            finally { Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_LOG", null); }
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }
    }

    // Save (actSaveGrid: dlgSudokuSave, SaveToGrid) and Load (actLoadGrid: dlgSudokuLoad, LoadFromGrid) of .wsg files.
    // Each test starts from, and leaves, an empty design grid at the Medium level.
    [Collection("Program")]
    public class FileTests : Ui
    {
        public FileTests(ProgramFixture Program) : base(Program) { }

        // a new Very Easy game with the candidate 5 in its first empty cell; returns that cell's index
        int NewGameWithACandidate()
        {
            // Yes answers any question the new game asks.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", "IDYES");
            F.mnuLevelVeryEasy.Click();
            F.actGenerateGrid.Execute();
            // i is the first empty cell, which GridText shows as '_'.
            int i = GridText().IndexOf('_');
            // Candidate index 4 is the digit 5.
            Call("Rightclick", i % 9, i / 9, 4);
            return i;
        }

        // back to the start: an empty design grid at the default level
        void Finish()
        {
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", "IDYES");
            F.actNewGrid.Execute();
            F.mnuLevelMedium.Click();
            // Cleared so that a later test's questions get no Yes it did not set.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", null);
        }

        [Fact]
        public void Save_WritesTheGameWithItsCandidatesToTheFileChosen()
        {
            string file = WsgFiles.Temp("game.wsg"), start = null, current = null, solved = null;
            int cell = 0;
            // The save dialog returns this path.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_SAVE_FILE", file);
            try
            {
                program.Run(() =>
                {
                    cell = NewGameWithACandidate();
                    start = Text(Grid("OrgGrid")); current = GridText(); solved = Text(Grid("SolvedGrid"));
                    Action("actSaveGrid").Execute();   // the dialog offers three formats, "with candidates" chosen
                    Finish();
                });
            }
            finally { Environment.SetEnvironmentVariable("WIN32_STANDIN_SAVE_FILE", null); }
            var ini = WsgFiles.Ini(file);
            Assert.Equal("1", ini["Game.InPlay"]);
            Assert.Equal(start, ini["Grids.StartGrid"]);
            Assert.Equal(current, ini["Grids.CurrentGrid"]);
            Assert.Equal(WsgFiles.Obscure(start, solved), ini["Grids.SolvedGrid"]);
            // ScratchData holds 9 characters per cell, at cell * 9 + digit index; 'Y' marks a
            // candidate that is set.
            Assert.Equal('Y', ini["Grids.ScratchData"][cell * 9 + 4]);
        }

        [Fact]
        public void Load_ASavedGame_ShowsItInPlayWithItsTimeAndTheSavedGameMessage()
        {
            // Puzzle with its given 5 kept and the solution's 4 in cell 3 of row 1, the first
            // empty cell.
            string file = WsgFiles.Temp("saved.wsg"), current = "5" + Puzzle.Substring(1, 1) + "4" + Puzzle.Substring(3);
            File.WriteAllText(file, WsgFiles.SavedGame(current, 42));
            string grid = null, solved = null, time = null, state = null;
            bool easy = false;
            Environment.SetEnvironmentVariable("WIN32_STANDIN_OPEN_FILE", file);
            string[] messages;
            try
            {
                messages = WsgFiles.Messages(() => program.Run(() =>
                {
                    Action("actLoadGrid").Execute();
                    grid = GridText(); solved = Text(Grid("SolvedGrid")); time = Status(1); state = Status(3);
                    easy = F.mnuLevelEasy.Checked;
                }));
            }
            finally { Environment.SetEnvironmentVariable("WIN32_STANDIN_OPEN_FILE", null); }
            // Finish runs outside Messages, so its dialogs do not appear in the log checked below.
            program.Run(Finish);
            Assert.Equal(current, grid);
            Assert.Equal(Solution, solved);
            Assert.Equal(S.srTime + ": 42", time);
            Assert.Equal(S.srStatusPlaying, state);
            Assert.True(easy, "the saved level");
            // Exactly one message is shown during the load.
            Assert.Equal(new[] { "DIALOG\tInformation\t" + S.srSavedGameLoadedok + "\tOK" }, messages);
        }

        // Rule: the three formats of the save dialog (TSaveType 1..3) and what LoadFromGrid reads back from each
        // (the candidates it reads; without them FillScratch sets them as the AutoCandidates preference says).
        [Fact]
        public void SaveFormats_DesignGameAndGameWithCandidates_AreReadBackByLoad()
        {
            string design = WsgFiles.Temp("design.wsg"), game = WsgFiles.Temp("game.wsg"), full = WsgFiles.Temp("full.wsg");
            string designed = WsgFiles.Temp("designed.wsg");
            string start = null, current = null, solved = null, fromFull = null, fromGame = null, fromDesign = null;
            string designState = null, designGrid = null;
            double seconds = 0;
            bool candidate = false;
            int cell = 0;
            program.Run(() =>
            {
                cell = NewGameWithACandidate();
                // A second empty cell gets its solution digit, so the current grid differs from
                // the start grid.
                int other = GridText().IndexOf('_', cell + 1);
                Call("PlacePiece", other % 9, other / 9, (int)Grid("SolvedGrid")[other % 9, other / 9]);
                // A fractional time shows that Timer is written as 12.5, not rounded.
                typeof(TfrmMain).GetField("Seconds", Any).SetValue(F, 12.5);
                start = Text(Grid("OrgGrid")); current = GridText(); solved = Text(Grid("SolvedGrid"));
                Call("SaveToGrid", design, TSaveType.stDesign);
                Call("SaveToGrid", game, TSaveType.stGameOnly);
                Call("SaveToGrid", full, TSaveType.stGameWithScratch);
                // The files load in the order full, game, design. Each load replaces the last, and
                // the design load leaves design mode for the PlacePiece below.
                Call("LoadFromGrid", full, null, true);
                fromFull = GridText(); seconds = (double)Field(F, "Seconds"); candidate = ((bool[,,])Field(F, "ScratchGrid"))[cell % 9, cell / 9, 4];
                Call("LoadFromGrid", game, null, true);
                fromGame = GridText();
                Call("LoadFromGrid", design, null, true);
                fromDesign = GridText(); designState = Status(3);
                Call("PlacePiece", cell % 9, cell / 9, 8);   // designing: a 9 added to the puzzle
                designGrid = GridText();
                Call("SaveToGrid", designed, TSaveType.stDesign);
                Finish();
            });
            var d = WsgFiles.Ini(design);
            var g = WsgFiles.Ini(game);
            var f = WsgFiles.Ini(full);
            Assert.Equal((byte)'[', File.ReadAllBytes(design)[0]);   // the profile format: no byte-order mark
            Assert.Equal(new[] { "Grids.StartGrid" }, d.Keys);
            Assert.Equal(start, d["Grids.StartGrid"]);
            Assert.Equal(new[] { "Game.InPlay", "Game.Timer", "Game.BestTime", "Game.BestName", "Game.Difficulty",
                                 "Grids.StartGrid", "Grids.CurrentGrid", "Grids.SolvedGrid" }, g.Keys);
            // Timer keeps 12.5 and the Very Easy game writes Difficulty=0. BestTime is -1 with an
            // empty BestName.
            Assert.Equal(new[] { "1", "12.5", "-1", "", "0" }, g.Keys.Take(5).Select(k => g[k]));
            Assert.Equal(new[] { start, current, WsgFiles.Obscure(start, solved) }, g.Keys.Skip(5).Select(k => g[k]));
            // The full format is the game format with ScratchData added last.
            Assert.Equal(g.Keys.Concat(new[] { "Grids.ScratchData" }), f.Keys);
            // 81 cells × 9 candidates = 729.
            Assert.Equal(729, f["Grids.ScratchData"].Length);
            Assert.Equal('Y', f["Grids.ScratchData"][cell * 9 + 4]);
            Assert.Equal(current, fromFull);
            Assert.Equal(12.5, seconds);
            Assert.True(candidate, "the saved candidate is read back");
            Assert.Equal(current, fromGame);
            Assert.Equal(start, fromDesign);
            Assert.Equal(S.srStatusDesigning, designState);
            // A design saved in design mode writes its current grid, including the added 9, as
            // StartGrid.
            Assert.Equal(designGrid, WsgFiles.Ini(designed)["Grids.StartGrid"]);
        }

        // Rule: the solution in a saved game is obscured by the start grid's given digits; the same XOR reads it back.
        [Fact]
        public void SavedSolution_IsObscuredByTheGivenDigits()
        {
            string obscured = null, back = null;
            program.Run(() =>
            {
                obscured = (string)Call("EncryptGrid", Puzzle, Solution);
                // XOR with the same key undoes itself, so a second call restores the solution.
                back = (string)Call("EncryptGrid", Puzzle, obscured);
            });
            // the givens are 5,3,7,6,1,9,5,...: 5^5=0, 3^3=0, 4^7=3, 6^6=0, 7^1=6, 8^9=1, 9^5=C, ...
            Assert.StartsWith("00306" + "1C", obscured);
            Assert.Equal(WsgFiles.Obscure(Puzzle, Solution), obscured);
            Assert.NotEqual(Solution, obscured);
            Assert.Equal(Solution, back);
        }

        // Rule: a challenge (InPlay=0) starts from its start grid at 0 s with its best time and name; a file with no
        // [Grids] section is a design whose first line is the grid; a grid that is not 81 cells is the code's error.
        [Fact]
        public void Load_AChallengeADesignAndAnInvalidGrid_ShowTheirMessages()
        {
            string challenge = WsgFiles.Temp("challenge.wsg"), design = WsgFiles.Temp("design.wsg"), invalid = WsgFiles.Temp("invalid.wsg");
            // InPlay=0 with Timer 42 and a best time of 95 by Ann. It loads as a challenge: the
            // start grid at 0 s, not the current grid.
            File.WriteAllText(challenge, WsgFiles.SavedGame("5" + Puzzle.Substring(1, 1) + "4" + Puzzle.Substring(3), 42, false, 95, "Ann"));
            // No [Grids] section, so the first line is the grid.
            File.WriteAllText(design, Puzzle + "\r\n");
            // 80 cells, one short.
            File.WriteAllText(invalid, "[Grids]\nStartGrid=" + Puzzle.Substring(1) + "\n");
            string challengeGrid = null, challengeTime = null, designGrid = null, designState = null, invalidGrid = null;
            var messages = new List<string>();
            try
            {
                Environment.SetEnvironmentVariable("WIN32_STANDIN_OPEN_FILE", challenge);
                messages.AddRange(WsgFiles.Messages(() => program.Run(() =>
                {
                    Action("actLoadGrid").Execute();
                    challengeGrid = GridText(); challengeTime = Status(1);
                })));
                program.Run(Finish);
                Environment.SetEnvironmentVariable("WIN32_STANDIN_OPEN_FILE", design);
                messages.AddRange(WsgFiles.Messages(() => program.Run(() =>
                {
                    Action("actLoadGrid").Execute();
                    designGrid = GridText(); designState = Status(3);
                })));
                program.Run(Finish);
                // File > Open chosen in the menu: the error goes to the application's exception handler
                Environment.SetEnvironmentVariable("WIN32_STANDIN_OPEN_FILE", invalid);
                messages.AddRange(WsgFiles.Messages(() =>
                {
                    Choose("mnuLoadGrid");
                    program.Run(() => invalidGrid = GridText());
                }));
            }
            finally { Environment.SetEnvironmentVariable("WIN32_STANDIN_OPEN_FILE", null); }
            Assert.Equal(Puzzle, challengeGrid);
            Assert.Equal(S.srTime + ": 0", challengeTime);
            Assert.Equal(Puzzle, designGrid);
            Assert.Equal(S.srStatusDesigning, designState);
            // The invalid grid leaves the empty grid that Finish made.
            Assert.Equal(new string('_', 81), invalidGrid);
            Assert.Equal(new[] {
                "DIALOG\tInformation\tChallenge loaded. The best time is 95 seconds, by Ann.\tOK",
                "DIALOG\tInformation\t" + S.srGridDesignLoadOk + "\tOK",
                "MESSAGEBOX\tWindows Sudoku\t" + S.srInvalidGridString2 + ".\t16\tIDOK" }, messages);
        }
    }
}
