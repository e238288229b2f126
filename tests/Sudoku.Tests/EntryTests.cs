using System;
using System.IO;
using Borland.Vcl;
using Xunit;
using S = StringConstsUnit.Units.StringConstsUnit;

namespace Sudoku.Tests
{
    // Entering numbers, candidates, hints, designing a puzzle and the test grid, through the UI's paths.
    // Each test starts from a new design grid (File > Design a Puzzle, any question answered Yes).
    [Collection("Program")]
    public class EntryTests : Ui
    {
        public EntryTests(ProgramFixture Program) : base(Program) { }

        // New design grid, number-then-cell GUI, no prefs left from other tests
        void NewDesign()
        {
            // Set before actNewGrid runs: the questions it asks take their answer from this
            // variable, and Yes lets the new grid go ahead.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", "IDYES");
            program.Run(() =>
            {
                F.actNewGrid.Execute();
                // The tests share one program, so any preference another test changed is set back
                // here. This also undoes HintWarning=true from the hint-warning test.
                Prefs.GuiSystem = GamePrefsUnit.TGuiSystem.gsSelectNumberThenCell;
                // With AutoCandidates off the candidates stay empty; with HintWarning off actHint
                // places a digit without asking.
                Prefs.AutoCandidates = false;
                Prefs.HintWarning = false;
                // Runs after GuiSystem is set, so the cursor matches the number-then-cell system.
                Call("SetupCursor");
            });
        }

        // The cell's text as the user sees it: '_' or a digit
        string Cell(int X, int Y) { sbyte v = Grid()[X, Y]; return v < 0 ? "_" : (v + 1).ToString(); }

        // Number-then-cell: the clicked toolbar number is the one selected (down)
        void ToolbarNumber(int N)
        {
            ToolbarClick(N);
            program.Run(() => Assert.True(((TToolButton)F.FindComponent("tb" + N)).Down));
        }

        // The cell-then-number GUI system, as the preferences set it
        void CellThenNumber() { program.Run(() => Gui(GamePrefsUnit.TGuiSystem.gsSelectCellThenNumber)); }

        // In design mode: each digit of the grid string entered as the toolbar number then a click on its cell
        void EnterGivens(string Grid)
        {
            // One toolbar number per digit, then every cell holding that digit is clicked.
            // Characters other than '1'..'9', such as '_', are skipped. Grid needs at least 81
            // characters.
            for (int n = 1; n <= 9; n++)
            {
                ToolbarNumber(n);
                for (int i = 0; i < 81; i++)
                    if (Grid[i] == '0' + n)
                        ClickCell(i % 9, i / 9);
            }
        }

        // Designs the valid puzzle by entering each given, then plays it (the validation message answered OK)
        void PlayPuzzle()
        {
            NewDesign();
            EnterGivens(Puzzle);
            // OK answers the validation message that actPlay shows.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", "IDOK");
            program.Run(() => F.actPlay.Execute());
            Assert.Equal(S.srStatusPlaying, F.StatusBar1.Panels[3].Text);
        }

        // Runs Action with the stand-in's dialogs answered Answer and logged; returns the log
        string Dialogs(string Answer, Action Action)
        {
            // GetTempFileName creates the file empty, so if nothing is logged the log reads back
            // as "".
            string log = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", Answer);
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_LOG", log);
            try { program.Run(Action); return File.ReadAllText(log); }
            finally { Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_LOG", null); File.Delete(log); }
        }

        [Fact]
        public void DesignPuzzle_AValidGridIsValidatedAndPlayedAnInvalidOneIsRefused()
        {
            NewDesign();
            // Two 5s side by side in row 1 and 79 empty cells: 81 characters with one clash.
            EnterGivens("55" + new string('_', 79));
            string log = Dialogs("IDOK", () => F.actPlay.Execute());
            Assert.Contains(S.srInvalidGridError, log);
            Assert.Equal(S.srStatusDesigning, F.StatusBar1.Panels[3].Text);

            NewDesign();
            EnterGivens(Puzzle);
            log = Dialogs("IDOK", () => F.actPlay.Execute());
            // Only the first 10 characters of the message are matched.
            Assert.Contains(S.srValidatedOk.Substring(0, 10), log);
            Assert.Equal(S.srStatusPlaying, F.StatusBar1.Panels[3].Text);
            // Panel 0 counts the pieces, here the 30 givens of Puzzle.
            Assert.Equal(S.srPieces + ": 30", F.StatusBar1.Panels[0].Text);
            Assert.True(F.actHint.Enabled);
        }

        [Fact]
        public void Hint_PlacesOneCorrectDigitAndCountsIt()
        {
            PlayPuzzle();
            program.Run(() => F.actHint.Execute());

            // One hint adds one piece, so 30 becomes 31.
            Assert.Equal(S.srPieces + ": 31", F.StatusBar1.Panels[0].Text);
            // Every cell is either still empty or holds the solution's digit, so the hint's digit
            // is a correct one.
            for (int i = 0; i < 81; i++)
                Assert.True(Cell(i % 9, i / 9) == "_" || Cell(i % 9, i / 9) == Solution[i].ToString());
            Assert.Equal(1, (int)Field(F, "fHintCount"));
        }

        [Fact]
        public void Hint_WithTheHintWarningOn_PlacesADigitOnlyWhenAnsweredYes()
        {
            PlayPuzzle();
            // HintWarning is on only for this test; NewDesign in the finally sets it back to
            // false.
            program.Run(() => Prefs.HintWarning = true);
            try
            {
                // No declines the hint, so nothing is placed and the count stays 30.
                string log = Dialogs("IDNO", () => F.actHint.Execute());
                Assert.Contains(S.srHintWarning.Substring(0, 10), log);
                Assert.Equal(S.srPieces + ": 30", F.StatusBar1.Panels[0].Text);

                Dialogs("IDYES", () => F.actHint.Execute());
                Assert.Equal(S.srPieces + ": 31", F.StatusBar1.Panels[0].Text);
            }
            finally { NewDesign(); }
        }

        [Fact]
        public void Candidates_AutoCandidatesFillsThemFromTheGivens()
        {
            PlayPuzzle();
            // The reset after turning AutoCandidates on fills the candidates from the givens.
            program.Run(() => { Prefs.AutoCandidates = true; F.actReset.Execute(); });
            // Indexed [x, y, n], with n 0..8 for the digits 1..9.
            bool[,,] scratch = (bool[,,])Field(F, "ScratchGrid");
            Assert.True(scratch[2, 0, 0] && scratch[2, 0, 1] && scratch[2, 0, 3]);   // 1, 2 and 4 fit cell 3 of row 1
            Assert.False(scratch[2, 0, 4] || scratch[0, 0, 4]);                      // 5 is given in the row; a given cell has none
        }

        [Fact]
        public void CellThenNumber_ArrowsMoveTheCursorDigitKeysPlaceButNotInAFixedCell()
        {
            PlayPuzzle();
            // The finally gives the next test the number-then-cell system again.
            try
            {
                CellThenNumber();
                // In cell-then-number a click only moves the cursor, so nothing is placed in
                // (1,1).
                ClickCell(1, 1);
                Key(0x27);          // right: cell 3 of row 2
                Key('2');
                Key(0x25);
                Key(0x25);          // left twice: the given 6
                Key('9');

                Assert.Equal("2", Cell(2, 1));
                Assert.Equal("_", Cell(1, 1));
                Assert.Equal("6", Cell(0, 1));
                // The cursor stays on the given 6 after the 9 is refused.
                Assert.Equal(0, F.shpCursor.Left);
                Assert.Equal(40, F.shpCursor.Top);
            }
            finally { NewDesign(); }
        }

        [Fact]
        public void CellThenNumber_AToolbarNumberGoesInTheCursorCell()
        {
            PlayPuzzle();
            try
            {
                CellThenNumber();
                // Cells are 40 pixels square, so column 2 starts 80 pixels to the right of Image1.
                ClickCell(2, 0);
                // the cursor frame stands on the clicked cell
                Assert.Equal(new[] { F.Image1.Left + 80, F.Image1.Top, 40, 40 },
                             new[] { F.shpCursor.Left, F.shpCursor.Top, F.shpCursor.Width, F.shpCursor.Height });
                // ToolbarClick rather than ToolbarNumber: only the placement is checked, not the
                // button's Down state.
                ToolbarClick(4);

                Assert.Equal("4", Cell(2, 0));
                Assert.Equal(S.srPieces + ": 31", F.StatusBar1.Panels[0].Text);
            }
            finally { NewDesign(); }
        }

        [Fact]
        public void NumberThenCell_PlacesTheToolbarNumberInTheClickedCellButNotInAFixedCell()
        {
            PlayPuzzle();
            ToolbarNumber(5);
            ClickCell(2, 0);   // empty
            // Givens are fixed: neither the given 5 nor the given 3 changes, so the count rises by
            // one only.
            ClickCell(0, 0);   // the given 5
            ClickCell(1, 0);   // the given 3

            Assert.Equal("5", Cell(2, 0));
            Assert.Equal("3", Cell(1, 0));
            Assert.Equal(S.srPieces + ": 31", F.StatusBar1.Panels[0].Text);
        }
    }
}
