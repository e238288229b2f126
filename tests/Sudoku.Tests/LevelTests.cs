using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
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
    public class LevelTests
    {
        [DllImport("user32.dll")] static extern int PostMessage(uint hWnd, uint Msg, int wParam, int lParam);

        const uint WM_COMMAND = 0x0111, BM_CLICK = 0x00F5;
        const string Puzzle = "53__7____6__195____98____6_8___6___34__8_3__17___2___6_6____28____419__5____8__79";
        const string Solution = "534678912672195348198342567859761423426853791713924856961537284287419635345286179";

        readonly ProgramFixture program;
        TfrmMain F { get { return program.MainForm; } }

        public LevelTests(ProgramFixture Program) { program = Program; }

        FieldInfo Field(string Name) { return typeof(TfrmMain).GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance); }

        string GridText()
        {
            var g = (sbyte[,])Field("Grid").GetValue(F);
            string s = "";
            for (int i = 0; i < 81; i++) s += g[i % 9, i / 9] < 0 ? "_" : (g[i % 9, i / 9] + 1).ToString();
            return s;
        }

        static bool Until(Func<bool> Condition)
        {
            for (DateTime end = DateTime.Now.AddSeconds(30); DateTime.Now < end; Thread.Sleep(20))
                if (Condition()) return true;
            return false;
        }

        [Fact]
        public void TestGrid_ShowsTheSolutionOfTheEnteredGridInDesignMode()
        {
            string grid = null, state = null;
            Environment.SetEnvironmentVariable("WIN32_STANDIN_INPUT", Puzzle);
            try
            {
                program.Run(() =>
                {
                    ((TAction)F.FindComponent("actTestGrid")).Execute();   // InputQuery, answered with Puzzle
                    grid = GridText(); state = F.StatusBar1.Panels[3].Text;
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("WIN32_STANDIN_INPUT", null);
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
            var settings = Field("CustomDifficultySettings");
            var before = (TCustomDifficulty)settings.GetValue(F);
            uint menu = 0, xWing = 0, xyWing = 0, ok = 0;
            bool xWingShown = true, custom = false;
            program.Run(() => menu = F.Handle);
            // the menu item's command, as Windows sends it when the item is chosen: the form is shown modally
            PostMessage(menu, WM_COMMAND, F.mnuLevelCustom.Command, 0);
            Assert.True(Until(() => form.Visible), "the custom difficulty form is shown");
            program.Run(() =>   // inside ShowModal's loop
            {
                xWingShown = form.cbXWing.Checked;
                xWing = form.cbXWing.Handle; xyWing = form.cbXYWing.Handle;
                ok = ((TButton)form.FindComponent("btnOk")).Handle;
            });
            PostMessage(xWing, BM_CLICK, 0, 0);
            PostMessage(xyWing, BM_CLICK, 0, 0);
            PostMessage(ok, BM_CLICK, 0, 0);
            Assert.True(Until(() => !form.Visible), "OK closes the form");
            TCustomDifficulty after = 0;
            program.Run(() =>
            {
                after = (TCustomDifficulty)settings.GetValue(F);
                custom = F.mnuLevelCustom.Checked;
                settings.SetValue(F, before);
                F.mnuLevelMedium.Click();
            });
            Assert.Equal((before & TCustomDifficulty.cuXWing) != 0, xWingShown);
            Assert.Equal(before ^ TCustomDifficulty.cuXWing ^ TCustomDifficulty.cuXYWing, after);
            Assert.True(custom);
        }
    }
}
