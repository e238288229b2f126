using System;
using Borland.Vcl;
using ConstsUnit;
using MainUnit;
using Xunit;
using S = StringConstsUnit.Units.StringConstsUnit;

namespace Sudoku.Tests
{
    // Test grid (a grid string solved by the program's solver) and the custom difficulty's modal form.
    // Each test starts from, and leaves, an empty design grid.
    [Collection("Program")]
    public class LevelTests : Ui
    {
        public LevelTests(ProgramFixture Program) : base(Program) { }

        [Fact]
        public void TestGrid_ShowsTheSolutionOfTheEnteredGridInDesignMode()
        {
            string grid = null, state = null;
            // Cleared in the finally block so no later test's input query is answered with this
            // grid.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_INPUT", Puzzle);
            try
            {
                program.Run(() =>
                {
                    Action("actTestGrid").Execute();   // InputQuery, answered with Puzzle
                    grid = GridText(); state = F.StatusBar1.Panels[3].Text;
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("WIN32_STANDIN_INPUT", null);
                // Answers Yes to any question actNewGrid asks, so the reset does not wait on a
                // dialog.
                Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", "IDYES");
                program.Run(() => F.actNewGrid.Execute());
                Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", null);
            }
            Assert.Equal(Solution, grid);
            Assert.Equal(S.srStatusDesigning, state);
        }

        [Fact]
        public void CustomLevel_TheTechniquesCheckedInItsFormBecomeTheCustomSettings()
        {
            var form = CustomDifficultyUnit.Units.CustomDifficultyUnit.frmCustomDifficulty;
            var settings = typeof(TfrmMain).GetField("CustomDifficultySettings", Any);
            var before = (TCustomDifficulty)settings.GetValue(F);
            uint xWing = 0, xyWing = 0, ok = 0;
            bool xWingShown = true, custom = false;
            // Choose is used instead of program.Run because ShowModal keeps the program's thread
            // busy until the form closes; Until waits for the form to appear.
            Choose("mnuLevelCustom");   // the form is shown modally
            Assert.True(Until(() => form.Visible), "the custom difficulty form is shown");
            program.Run(() =>   // inside ShowModal's loop
            {
                xWingShown = form.cbXWing.Checked;
                xWing = form.cbXWing.Handle; xyWing = form.cbXYWing.Handle;
                ok = Button(form, "btnOk");
            });
            // The clicks are queued and handled in order by the modal loop, so both check boxes
            // toggle before OK closes the form.
            PostMessage(xWing, BM_CLICK, 0, 0);
            PostMessage(xyWing, BM_CLICK, 0, 0);
            PostMessage(ok, BM_CLICK, 0, 0);
            Assert.True(Until(() => !form.Visible), "OK closes the form");
            TCustomDifficulty after = 0;
            program.Run(() =>
            {
                after = (TCustomDifficulty)settings.GetValue(F);
                custom = F.mnuLevelCustom.Checked;
                // Putting the earlier flags back keeps later tests from inheriting this test's
                // custom settings.
                settings.SetValue(F, before);
                F.mnuLevelMedium.Click();
            });
            Assert.Equal((before & TCustomDifficulty.cuXWing) != 0, xWingShown);
            // Each click flips one flag: with cuXWing set and cuXYWing clear before, after has
            // cuXWing clear and cuXYWing set.
            Assert.Equal(before ^ TCustomDifficulty.cuXWing ^ TCustomDifficulty.cuXYWing, after);
            Assert.True(custom);
        }
    }
}
