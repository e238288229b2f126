using System;
using System.Reflection;
using ConstsUnit;
using MainUnit;
using TypesUnit;
using Xunit;

namespace Sudoku.Tests
{
    // Rules that new game, design validation and solve rest on: the solver (TfrmMain.SolveIt) rates a
    // puzzle by the techniques it needs: singles (Very Easy, Easy beyond 40 empty cells), hidden singles (Medium),
    // box/line and naked sets (Hard), hidden pairs and the custom difficulty's techniques (Very Hard). It refuses a
    // puzzle its logic cannot complete within the level asked: too hard, or with more than one solution.
    [Collection("Program")]
    public class SolverTests : Ui
    {
        public SolverTests(ProgramFixture Program) : base(Program) { }

        // SolveIt on Puzzle up to level Max with the custom techniques Custom: the level it reports, diffInvalid
        // when it refuses. SolveIt counts each box's givens in SolvedGrid before it fills it: the puzzle is put there
        // too. The program's grids and techniques are kept.
        TDifficulty Solve(string Puzzle, TDifficulty Max, int Custom)
        {
            var level = TDifficulty.diffInvalid;
            program.Run(() =>
            {
                // CustomDifficulty is private; it is set per case and put back in finally.
                FieldInfo custom = typeof(TfrmMain).GetField("CustomDifficulty", Any);
                sbyte[,] grid = Grid(), solved = Grid("SolvedGrid");
                // The game in play is copied so it can be restored into the same arrays the form
                // holds.
                sbyte[,] keepGrid = (sbyte[,])grid.Clone(), keepSolved = (sbyte[,])solved.Clone();
                object keepCustom = custom.GetValue(F);
                try
                {
                    for (int i = 0; i < 81; i++)
                        grid[i % 9, i / 9] = solved[i % 9, i / 9] = (sbyte)(Puzzle[i] == '_' ? -1 : Puzzle[i] - '1');
                    custom.SetValue(F, (TCustomDifficulty)Custom);
                    // The second argument is written back by SolveIt; Invoke copies by-ref results
                    // into args, which is read back below.
                    var args = new object[] { Max, TDifficulty.diffVeryEasy, false };
                    // False means refused, and level stays diffInvalid.
                    if ((bool)Call("SolveIt", args))
                        level = (TDifficulty)args[1];
                }
                finally
                {
                    // The form's own arrays are refilled rather than replaced; the 81 elements are
                    // copied in the same order Clone took them.
                    Array.Copy(keepGrid, grid, 81);
                    Array.Copy(keepSolved, solved, 81);
                    custom.SetValue(F, keepCustom);
                }
            });
            return level;
        }

        /// <summary>
        /// Custom is a set of TCustomDifficulty flags: 0xFF allows every technique, 0 none.
        /// </summary>
        [Theory]
        // The puzzles are rows of 81 cells, '_' empty; those rated Easy to Very Hard are the program's generator's.
        // singles, 40 empty cells or fewer: Very Easy (a full grid with its diagonal empty)
        [InlineData("_346789126_219534819_342567859_614234268_379171392_856961537_842874196_534528617_", TDifficulty.diffVeryHard, 0xFF, TDifficulty.diffVeryEasy)]
        // singles, more than 40 empty cells: Easy
        [InlineData("45____1_7_7153_6989_8__1534_3_______6__3_2_1___54__76_____7584_5_61__2__74_9_8_51", TDifficulty.diffVeryHard, 0xFF, TDifficulty.diffEasy)]
        // hidden singles: Medium; refused when the level asked is Easy (as the generator asks)
        [InlineData("97__315_21_8__5_97___8___1_6___5327_8__7___34_2_9__1____1_68__55_2_9__6___3______", TDifficulty.diffVeryHard, 0xFF, TDifficulty.diffMedium)]
        [InlineData("97__315_21_8__5_97___8___1_6___5327_8__7___34_2_9__1____1_68__55_2_9__6___3______", TDifficulty.diffEasy, 0xFF, TDifficulty.diffInvalid)]
        // box/line and naked sets: Hard
        [InlineData("3_9__1_2_____8_9_3__1____8___326___5_5______7___4____8_7__3_____3__46_____5____69", TDifficulty.diffVeryHard, 0, TDifficulty.diffHard)]
        // hidden pairs: Very Hard, with no custom technique
        [InlineData("_7_____522__9_________8_3___4______9___5_9_7_5_2_1___3___6_______4_3__973_____1_8", TDifficulty.diffVeryHard, 0, TDifficulty.diffVeryHard)]
        // an XY-wing: Very Hard with every custom technique, refused without cuXYWing
        [InlineData("___9_2_1__6_1_53___9_______7_____6____1__34_5__9_6___3____47_____6___5__8_73__1__", TDifficulty.diffVeryHard, 0xFF, TDifficulty.diffVeryHard)]
        [InlineData("___9_2_1__6_1_53___9_______7_____6____1__34_5__9_6___3____47_____6___5__8_73__1__", TDifficulty.diffVeryHard, 0xFF & ~(int)TCustomDifficulty.cuXYWing, TDifficulty.diffInvalid)]
        // two solutions (the 1s and 3s of a rectangle over two boxes, rows 4 and 5, can swap): refused at every level
        [InlineData("53467891267219534819834256785976_42_42685_79_713924856961537284287419635345286179", TDifficulty.diffInvalid, 0xFF, TDifficulty.diffInvalid)]
        public void SolveIt_RatesAPuzzleByTheTechniquesItNeeds_AndRefusesWhatItCannotComplete(string Puzzle, TDifficulty Max, int Custom, TDifficulty Expected)
        {
            Assert.Equal(Expected, Solve(Puzzle, Max, Custom));
        }
    }
}
