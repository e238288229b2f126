using System;
using Xunit;
using S = StringConstsUnit.Units.StringConstsUnit;

namespace Sudoku.Tests
{
    // A new game completed by the user's last digit: the game-complete form, answered OK from the test thread.
    // Starts from, and leaves, an empty design grid.
    [Collection("Program")]
    public class CompleteTests : Ui
    {
        public CompleteTests(ProgramFixture Program) : base(Program) { }

        [Fact]
        public void LastDigitOfANewGame_ShowsTheCongratulationsWithTheTimeAndKeepsItAsTheBestTime()
        {
            var form = GameCompleteUnit.Units.GameCompleteUnit.frmGameComplete;
            int bestBefore = 0, best = 0;
            uint ok = 0;
            string text = null, state = null;
            // Answers Yes to any message box until it is cleared after the last Run.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", "IDYES");
            program.Run(() =>
            {
                F.mnuLevelVeryEasy.Click();
                F.actGenerateGrid.Execute();
                bestBefore = (int)Field(F, "BestTime");
            });
            // FinishGame returns while the form is shown modally, so the next Run executes inside
            // that modal loop.
            FinishGame();   // the last digit entered as the user does: the form is shown modally
            program.Run(() =>   // inside ShowModal's loop
            {
                text = Caption(form.lblMain);
                ok = Button(form, "btnOk");
            });
            // Posted, not sent: PostMessage returns at once and the click is handled on the
            // program's thread, and Until then waits for the form to hide.
            PostMessage(ok, BM_CLICK, 0, 0);
            Assert.True(Until(() => !form.Visible), "OK closes the form");
            program.Run(() =>
            {
                state = F.StatusBar1.Panels[3].Text;
                best = (int)Field(F, "BestTime");
                F.actNewGrid.Execute();
                F.mnuLevelMedium.Click();
            });
            // Setting the variable to null removes it, so later tests see no preset answer.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", null);
            // These checks run after the cleanup in the Run above, so a failure here still leaves
            // an empty design grid and the Medium level.
            Assert.Equal(-1, bestBefore);
            Assert.Equal("Congratulations! You completed the puzzle in 2 seconds.", text);
            Assert.Equal(S.srStatusGameComplete, state);
            Assert.Equal(2, best);
        }
    }
}
