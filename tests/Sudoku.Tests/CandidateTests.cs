using System;
using Xunit;

namespace Sudoku.Tests
{
    // Candidates set by hand in play: a right click on a cell with a number chosen, Alt+digit at the cell cursor.
    // Each test plays a new Very Easy game and returns to an empty design grid (number-then-cell).
    [Collection("Program")]
    public class CandidateTests : Ui
    {
        int x, y;

        public CandidateTests(ProgramFixture Program) : base(Program) { }

        /// <summary>
        /// The third index is the digit minus one, so 4 holds the candidate for 5.
        /// </summary>
        bool Candidate5 { get { return ((bool[,,])Field(F, "ScratchGrid"))[x, y, 4]; } }

        // a new game in the given GUI system, no auto candidates; x,y = its first empty cell
        void Play(GamePrefsUnit.TGuiSystem System)
        {
            // Any message box the setup raises is answered Yes, so Run does not wait on a dialog.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", "IDYES");
            program.Run(() =>
            {
                F.mnuLevelVeryEasy.Click();
                Prefs.AutoCandidates = false;
                F.actGenerateGrid.Execute();
                Gui(System);
                string g = GridText();
                // GridText runs row by row, nine cells to a row: an '_' at index 20 gives x = 2, y
                // = 2. The generated game must have an empty cell, or IndexOf gives -1 and x
                // becomes -1.
                x = g.IndexOf('_') % 9; y = g.IndexOf('_') / 9;
            });
        }

        void Finish()
        {
            program.Run(() =>
            {
                // The GUI system goes back to number-then-cell before the grid is solved and
                // cleared, so the next test starts from the state the class comment names.
                Gui(GamePrefsUnit.TGuiSystem.gsSelectNumberThenCell);
                F.actSolve.Execute(); F.actNewGrid.Execute(); F.mnuLevelMedium.Click();
            });
        }

        [Fact]
        public void RightClick_TogglesTheChosenNumbersCandidateInTheCell()
        {
            Play(GamePrefsUnit.TGuiSystem.gsSelectNumberThenCell);
            try
            {
                Key('5');   // number-then-cell: the key chooses the toolbar number
                program.Run(() => Assert.True(F.tb5.Down));
                ClickCell(x, y, WM_RBUTTONDOWN, WM_RBUTTONUP);
                Assert.True(Candidate5);
                // The second right click on the same cell clears what the first set, so the game
                // keeps no candidate.
                ClickCell(x, y, WM_RBUTTONDOWN, WM_RBUTTONUP);
                Assert.False(Candidate5);
                // A candidate never fills the cell: its value stays -1, the empty value.
                Assert.Equal(-1, Grid()[x, y]);
            }
            finally { Finish(); }
        }

        [Fact]
        public void AltDigit_TogglesThatCandidateAtTheCellCursor()
        {
            Play(GamePrefsUnit.TGuiSystem.gsSelectCellThenNumber);
            try
            {
                ClickCell(x, y);
                // The lParam is 0x20000001: a repeat count of 1 in the low word, with bit 29 set.
                Key('5', WM_SYSKEYUP, 1 | 1 << 29);   // bit 29: Alt is down
                Assert.True(Candidate5);
                Assert.Equal(-1, Grid()[x, y]);
            }
            finally { Finish(); }
        }
    }
}
