/*
 * Drives the shared running program's main form from xUnit facts, each working inside program.Run
 * and asserting only afterwards. NewGame presets the message box answer, picks a level and
 * generates a puzzle. Finish solves, clears the grid, restores the Medium level and removes the
 * preset answer, so the next fact starts from the same design state. Values are copied into locals
 * inside the closure and checked after Finish, so a failing assertion never leaves the program
 * mid-game. IncorrectCells hooks the image canvas's change event to learn which cells a redraw
 * paints in the IncorrectNumbers colour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Borland.Vcl;
using TypesUnit;
using Xunit;
using S = StringConstsUnit.Units.StringConstsUnit;

namespace Sudoku.Tests
{
    // Playing: new game by difficulty, solve, reset, undo, pause and resume, check / duplicates / auto check.
    // Each test starts from the design state the program starts in and returns to it (solve, then design a puzzle).
    [Collection("Program")]
    public class PlayTests : Ui
    {
        /// <summary>
        /// The ProgramFixture goes to the Ui base; facts in the "Program" collection share it, and
        /// xUnit runs one of them at a time.
        /// </summary>
        public PlayTests(ProgramFixture Program) : base(Program) { }

        // a new game of the level chosen through the level menu, every question answered Yes
        void NewGame(TMenuItem Level)
        {
            // Set before the click, so any question raised by the click or by generation already
            // finds its answer; it stays set until Finish removes it.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", "IDYES");
            Level.Click();
            // Generation uses the level the click just checked, so Easy gives 36 to 40 givens, as
            // the first fact expects.
            F.actGenerateGrid.Execute();
        }

        // back to the start: solved (no question), then an empty design grid at the default level
        void Finish()
        {
            // Runs even when the fact has already solved; the answer variable is still set here,
            // so any question these steps raise gets that answer.
            F.actSolve.Execute();
            F.actNewGrid.Execute();
            // Medium is the starting level: the first fact expects it to be unchecked only after
            // Easy is chosen.
            F.mnuLevelMedium.Click();
            // Null removes the variable, so later facts start with no preset answer.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", null);
        }

        // first empty cell of the current grid
        int[] EmptyCell()
        {
            // Text is row-major, with '_' for an empty cell, so index i is column i % 9 and row i
            // / 9; for example, 20 gives (2, 2). The grid must hold an empty cell.
            int i = Text(Grid()).IndexOf('_');
            return new[] { i % 9, i / 9 };
        }

        // The cells whose digit Action's redraw draws in the IncorrectNumbers colour: each TextOut leaves the pen
        // at the end of its text, in the cell it drew, when the canvas reports the change.
        HashSet<int> IncorrectCells(Action Action)
        {
            var cells = new HashSet<int>();
            TCanvas canvas = F.Image1.Canvas;
            TNotifyEvent saved = canvas.get_OnChange();
            // The cell size in pixels; a pen at X 95 with GridX 30 falls in column 3.
            int gridX = (int)Field(F, "GridX"), gridY = (int)Field(F, "GridY");
            TColor incorrect = Prefs.IncorrectNumbers;
            canvas.set_OnChange(Sender =>
            {
                int x = canvas.PenPos.X / gridX, y = canvas.PenPos.Y / gridY;
                // Bounds drop text drawn outside the 9 by 9 grid, and empty cells are skipped; the
                // key y * 9 + x matches the Text index.
                if (canvas.Font.Color == incorrect && x < 9 && y < 9 && Grid()[x, y] != -1) cells.Add(y * 9 + x);
                // Chains to the original handler so the canvas keeps its normal behaviour while
                // recording.
                saved?.Invoke(Sender);
            });
            // The finally restores the original handler even if Action throws, so later redraws
            // are not recorded.
            try { Action(); } finally { canvas.set_OnChange(saved); }
            return cells;
        }

        [Fact]
        public void NewGame_OfTheChosenLevel_ShowsANewPuzzleInPlayWithTheTimeAtZero()
        {
            string puzzle = null, start = null, pieces = null, time = null, state = null, play = null;
            bool easy = false, medium = true, timer = false;
            program.Run(() =>
            {
                NewGame(F.mnuLevelEasy);
                puzzle = Text(Grid()); start = Text(Grid("OrgGrid"));
                pieces = Status(0); time = Status(1); state = Status(3); play = F.actPlay.Caption;
                easy = F.mnuLevelEasy.Checked; medium = F.mnuLevelMedium.Checked; timer = F.Timer1.Enabled;
                Finish();
            });
            int givens = puzzle.Count(c => c != '_');
            Assert.True(easy && !medium, "the level menu's radio item");
            Assert.Equal(81, puzzle.Length);
            // Easy leaves 45 - Random(5) cells empty, that is 41 to 45, so 36 to 40 digits are
            // given.
            Assert.InRange(givens, 81 - 45, 81 - 41);   // Easy: 45 - Random(5) empty cells
            // OrgGrid matches the shown grid because no move has been made yet.
            Assert.Equal(puzzle, start);
            Assert.Equal(S.srPieces + ": " + givens, pieces);
            Assert.Equal(S.srTime + ": 0", time);
            Assert.Equal(S.srStatusPlaying, state);
            Assert.Equal(S.srPause, play);
            Assert.True(timer);
        }

        // Rule: the generator's puzzle has exactly one solution: the program's logical solver (no guessing)
        // completes it, at the chosen level, into the solution the generator kept.
        [Fact]
        public void GeneratedPuzzle_HasOneSolution_TheOneTheGameKeeps()
        {
            string kept = null, solved = null;
            bool solvable = false;
            var level = TDifficulty.diffInvalid;
            program.Run(() =>
            {
                NewGame(F.mnuLevelMedium);
                kept = Text(Grid("SolvedGrid"));
                // The level is read back from args[1] after the call, so SolveIt writes its result
                // through that slot.
                var args = new object[] { TDifficulty.diffVeryHard, TDifficulty.diffVeryEasy, false };
                // SolveIt fills SolvedGrid again, which is why the kept solution was read first.
                solvable = (bool)Call("SolveIt", args);
                level = (TDifficulty)args[1];
                solved = Text(Grid("SolvedGrid"));
                Finish();
            });
            Assert.True(solvable);
            Assert.DoesNotContain('_', solved);
            Assert.Equal(kept, solved);
            // The solver's level matches the level the puzzle was generated at.
            Assert.Equal(TDifficulty.diffMedium, level);
        }

        [Fact]
        public void Solve_ShowsTheSolutionAndCompletesTheGame()
        {
            string grid = null, solution = null, state = null, pieces = null;
            bool solveEnabled = true, timer = true;
            program.Run(() =>
            {
                NewGame(F.mnuLevelVeryEasy);
                solution = Text(Grid("SolvedGrid"));
                F.actSolve.Execute();
                grid = Text(Grid()); state = Status(3); pieces = Status(0);
                solveEnabled = F.actSolve.Enabled; timer = F.Timer1.Enabled;
                Finish();
            });
            Assert.Equal(solution, grid);
            Assert.Equal(S.srStatusGameComplete, state);
            Assert.Equal(S.srPieces + ": 81", pieces);
            Assert.False(solveEnabled);
            Assert.False(timer);
        }

        [Fact]
        public void Reset_AnsweredYes_ShowsTheStartGridAgainWithTheTimeAtZero()
        {
            string start = null, played = null, grid = null, timeBefore = null, time = null, state = null;
            program.Run(() =>
            {
                NewGame(F.mnuLevelVeryEasy);
                start = Text(Grid());
                int[] c = EmptyCell();
                // Places the correct digit from SolvedGrid, so the grid changes without becoming
                // wrong.
                Call("PlacePiece", c[0], c[1], (int)Grid("SolvedGrid")[c[0], c[1]]);
                // Two ticks while playing give the time of 2 checked below.
                Tick(); Tick();
                played = Text(Grid()); timeBefore = Status(1);
                F.actReset.Execute();   // srQueryResetGrid, answered Yes
                grid = Text(Grid()); time = Status(1); state = Status(3);
                Finish();
            });
            Assert.NotEqual(start, played);
            Assert.Equal(S.srTime + ": 2", timeBefore);
            Assert.Equal(start, grid);
            Assert.Equal(S.srTime + ": 0", time);
            Assert.Equal(S.srStatusPlaying, state);
        }

        [Fact]
        public void Reset_AnsweredNo_KeepsTheGridAndTheTime()
        {
            string played = null, grid = null, time = null;
            program.Run(() =>
            {
                NewGame(F.mnuLevelVeryEasy);
                int[] c = EmptyCell();
                Call("PlacePiece", c[0], c[1], (int)Grid("SolvedGrid")[c[0], c[1]]);
                Tick();
                played = Text(Grid());
                // Overrides IDYES for this reset only; Finish removes the variable afterwards.
                Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", "IDNO");
                F.actReset.Execute();   // srQueryResetGrid, answered No
                grid = Text(Grid()); time = Status(1);
                Finish();
            });
            Assert.Equal(played, grid);
            Assert.Equal(S.srTime + ": 1", time);
        }

        // Rule: an undo entry is "x,y,old value" then "x,y,candidate" for each candidate the move cleared.
        [Fact]
        public void Undo_RestoresTheCellAndTheCandidatesItsEntryLists()
        {
            string entry = null, before = null, placed = null, after = null;
            bool candidate = false, undoEnabled = true;
            int x = 0, y = 0;
            program.Run(() =>
            {
                NewGame(F.mnuLevelVeryEasy);
                int[] c = EmptyCell(); x = c[0]; y = c[1];
                // Digit values are zero-based here, so 4 is the digit 5.
                Call("Rightclick", x, y, 4);   // the candidate 5, as a right click with 5 selected sets it
                before = Text(Grid());
                // Placing a 3 clears the candidate 5 the cell held, so the undo entry must list
                // it.
                Call("PlacePiece", x, y, 2);   // a 3
                placed = Text(Grid());
                var undo = (TStringList)Field(F, "fUndoList");
                // The last entry belongs to the move just made.
                entry = undo.get_Strings(undo.Count - 1);
                F.actUndo.Execute();
                after = Text(Grid());
                candidate = ((bool[,,])Field(F, "ScratchGrid"))[x, y, 4];
                // Update refreshes Enabled; with the one move undone, the list is empty and Undo
                // is disabled.
                F.actUndo.Update();
                undoEnabled = F.actUndo.Enabled;
                Finish();
            });
            Assert.Equal('3', placed[y * 9 + x]);
            // For cell (2, 0) the entry reads "2,0,-1,2,0,4": old value -1 (empty), then candidate
            // 4.
            Assert.Equal(x + "," + y + ",-1," + x + "," + y + ",4", entry);
            Assert.Equal(before, after);
            Assert.True(candidate, "the candidate the move cleared is back");
            Assert.False(undoEnabled);
        }

        [Fact]
        public void PauseAndResume_HidesTheGridAndKeepsTheTime()
        {
            string grid = null, resumed = null, pausedTime = null, resumedTime = null, pausedState = null;
            string pauseCaption = null, playCaption = null;
            bool paused = false, hidden = true;
            program.Run(() =>
            {
                NewGame(F.mnuLevelVeryEasy);
                grid = Text(Grid());
                Tick();
                F.actPlay.Execute();
                paused = F.panPaused.Visible; playCaption = F.actPlay.Caption; pausedState = Status(3);
                Tick(); Tick();   // paused: the time stands, random digits are drawn
                pausedTime = Status(1);
                F.actPlay.Execute();
                hidden = !F.panPaused.Visible; pauseCaption = F.actPlay.Caption; resumed = Text(Grid());
                Tick();
                resumedTime = Status(1);
                Finish();
            });
            Assert.True(paused);
            Assert.Equal(S.srPlay, playCaption);
            Assert.Equal(S.srStatusPaused, pausedState);
            Assert.Equal(S.srTime + ": 1", pausedTime);
            Assert.True(hidden);
            Assert.Equal(S.srPause, pauseCaption);
            Assert.Equal(grid, resumed);
            Assert.Equal(S.srTime + ": 2", resumedTime);
        }

        [Fact]
        public void CheckDuplicatesAndAutoCheck_DrawWrongOrDuplicateDigitsInTheIncorrectColour()
        {
            HashSet<int> check = null, dupes = null, auto = null, autoOff = null;
            int wrong = -1, dupe = 0, given = 0;
            program.Run(() =>
            {
                NewGame(F.mnuLevelVeryEasy);
                sbyte[,] g = Grid(), solved = Grid("SolvedGrid");
                // a wrong digit that repeats nothing, below the top boxes: another candidate of a cell with two or more
                for (int i = 27; i < 81 && wrong < 0; i++)
                {
                    // The search starts at cell 27, row 3, so the wrong digit is not in row 0,
                    // where the duplicate goes.
                    int x = i % 9, y = i / 9;
                    if (g[x, y] != -1) continue;
                    // Takes a digit other than the solution's that is absent from the cell's row,
                    // column and box, where k % 3 and k / 3 step through the box; it is wrong only
                    // against the solution, so ShowDupes must not mark it.
                    for (int v = 0; v < 9; v++)
                        if (v != solved[x, y] && !Enumerable.Range(0, 9).Any(k =>
                                g[k, y] == v || g[x, k] == v || g[x / 3 * 3 + k % 3, y / 3 * 3 + k / 3] == v))
                        { wrong = i; Call("PlacePiece", x, y, v); break; }
                }
                // a duplicate: an empty cell of row 0 given the digit of a given cell in that row
                for (int x = 0; x < 9; x++) if (g[x, 0] != -1) { given = x; break; }
                // Skips the wrong digit's column, so the duplicate cannot share a column with it.
                for (int x = 0; x < 9; x++) if (g[x, 0] == -1 && x != wrong % 9) { dupe = x; break; }
                // The repeated digit cannot be the cell's solution, since the row already holds
                // it, so Check marks dupe as well as wrong; the given stays correct.
                Call("PlacePiece", dupe, 0, (int)g[given, 0]);
                check = IncorrectCells(() => F.actCheck.Execute());
                dupes = IncorrectCells(() => Action("actShowDupes").Execute());
                // With AutoCheck on, the action marks the same cells as Check; off, it marks none.
                Prefs.AutoCheck = true;
                auto = IncorrectCells(() => Action("actAutoCheck").Execute());
                Prefs.AutoCheck = false;
                autoOff = IncorrectCells(() => Action("actAutoCheck").Execute());
                Finish();
            });
            Assert.True(wrong >= 0, "a cell for a wrong digit");
            Assert.Equal(new[] { dupe, wrong }.OrderBy(i => i), check.OrderBy(i => i));
            Assert.Contains(dupe, dupes);
            Assert.Contains(given, dupes);
            Assert.DoesNotContain(wrong, dupes);
            Assert.Equal(check.OrderBy(i => i), auto.OrderBy(i => i));
            Assert.Empty(autoOff);
        }
    }
}
