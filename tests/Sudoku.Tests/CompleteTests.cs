using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Borland.Vcl;
using MainUnit;
using Xunit;
using S = StringConstsUnit.Units.StringConstsUnit;

namespace Sudoku.Tests
{
    // A new game completed by the user's last digit: the game-complete form, answered OK from the test thread.
    // Starts from, and leaves, an empty design grid.
    [Collection("Program")]
    public class CompleteTests
    {
        [DllImport("user32.dll")] static extern int SendMessage(uint hWnd, uint Msg, int wParam, int lParam);
        [DllImport("user32.dll")] static extern int PostMessage(uint hWnd, uint Msg, int wParam, int lParam);
        [DllImport("user32.dll")] static extern int SetCursorPos(int X, int Y);

        const uint WM_TIMER = 0x0113, WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202, BM_CLICK = 0x00F5;
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        readonly ProgramFixture program;
        TfrmMain F { get { return program.MainForm; } }

        public CompleteTests(ProgramFixture Program) { program = Program; }

        object Field(object Of, string Name) { return Of.GetType().GetField(Name, Any).GetValue(Of); }
        void Call(string Name, params object[] Args) { typeof(TfrmMain).GetMethod(Name, Any).Invoke(F, Args); }

        static bool Until(Func<bool> Condition)
        {
            for (DateTime end = DateTime.Now.AddSeconds(30); DateTime.Now < end; Thread.Sleep(20))
                if (Condition()) return true;
            return false;
        }

        [Fact]
        public void LastDigitOfANewGame_ShowsTheCongratulationsWithTheTimeAndKeepsItAsTheBestTime()
        {
            var form = GameCompleteUnit.Units.GameCompleteUnit.frmGameComplete;
            int x = -1, y = -1, bestBefore = 0, best = 0;
            uint panel = 0, ok = 0;
            string text = null, state = null;
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", "IDYES");
            program.Run(() =>
            {
                F.mnuLevelVeryEasy.Click();
                F.actGenerateGrid.Execute();
                var prefs = (GamePrefsUnit.TGamePrefs)Field(F, "fGamePrefs");
                prefs.GuiSystem = GamePrefsUnit.TGuiSystem.gsSelectNumberThenCell;
                Call("SetupCursor");
                bestBefore = (int)Field(F, "BestTime");
                for (int i = 0; i < 2; i++) SendMessage((uint)Field(F.Timer1, "FWindowHandle"), WM_TIMER, 1, 0);
                sbyte[,] g = (sbyte[,])Field(F, "Grid"), solved = (sbyte[,])Field(F, "SolvedGrid");
                for (int i = 0; i < 81; i++)   // every empty cell but the last through PlacePiece
                    if (g[i % 9, i / 9] == -1)
                    {
                        if (x >= 0) Call("PlacePiece", x, y, (int)solved[x, y]);
                        x = i % 9; y = i / 9;
                    }
            });
            // the last digit: its toolbar number, then a click on its cell, posted: the form is shown modally
            program.Run(() =>
            {
                var b = (TToolButton)F.FindComponent("tb" + (((sbyte[,])Field(F, "SolvedGrid"))[x, y] + 1));
                int lp = (b.Left + b.Width / 2) | ((b.Top + b.Height / 2) << 16);   // its centre
                SendMessage(b.Parent.Handle, WM_LBUTTONDOWN, 1, lp);
                SendMessage(b.Parent.Handle, WM_LBUTTONUP, 0, lp);
                TPoint s = F.Image1.ClientToScreen(Borland.Vcl.Units.Types.Point(x * 40 + 20, y * 40 + 20));
                SetCursorPos(s.X, s.Y);
                panel = F.panClient.Handle;
            });
            int cell = (F.Image1.Left + x * 40 + 20) | ((F.Image1.Top + y * 40 + 20) << 16);
            PostMessage(panel, WM_LBUTTONDOWN, 1, cell);
            PostMessage(panel, WM_LBUTTONUP, 0, cell);
            Assert.True(Until(() => form.Visible), "the game complete form is shown");
            program.Run(() =>   // inside ShowModal's loop
            {
                text = (string)typeof(TControl).GetProperty("Caption", Any).GetValue(form.lblMain);
                ok = ((TButton)form.FindComponent("btnOk")).Handle;
            });
            PostMessage(ok, BM_CLICK, 0, 0);
            Assert.True(Until(() => !form.Visible), "OK closes the form");
            program.Run(() =>
            {
                state = F.StatusBar1.Panels[3].Text;
                best = (int)Field(F, "BestTime");
                F.actNewGrid.Execute();
                F.mnuLevelMedium.Click();
            });
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", null);
            Assert.Equal(-1, bestBefore);
            Assert.Equal("Congratulations! You completed the puzzle in 2 seconds.", text);
            Assert.Equal(S.srStatusGameComplete, state);
            Assert.Equal(2, best);
        }
    }
}
