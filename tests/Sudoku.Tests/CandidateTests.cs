using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Vcl;
using MainUnit;
using Xunit;

namespace Sudoku.Tests
{
    // Candidates set by hand in play: a right click on a cell with a number chosen, Alt+digit at the cell cursor.
    // Each test plays a new Very Easy game and returns to an empty design grid (number-then-cell).
    [Collection("Program")]
    public class CandidateTests
    {
        [DllImport("user32.dll")] static extern int SendMessage(uint hWnd, uint Msg, int wParam, int lParam);
        [DllImport("user32.dll")] static extern int PostMessage(uint hWnd, uint Msg, int wParam, int lParam);
        [DllImport("user32.dll")] static extern int SetCursorPos(int X, int Y);
        [DllImport("user32.dll")] static extern uint GetFocus();

        const uint WM_KEYUP = 0x0101, WM_SYSKEYUP = 0x0105, WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202,
            WM_RBUTTONDOWN = 0x0204, WM_RBUTTONUP = 0x0205;
        readonly ProgramFixture program;
        int x, y;

        public CandidateTests(ProgramFixture Program) { program = Program; }

        TfrmMain F { get { return program.MainForm; } }
        T Field<T>(string Name) { return (T)typeof(TfrmMain).GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(F); }
        bool Candidate5 { get { return Field<bool[,,]>("ScratchGrid")[x, y, 4]; } }

        void Gui(GamePrefsUnit.TGuiSystem Gui)
        {
            Field<GamePrefsUnit.TGamePrefs>("fGamePrefs").GuiSystem = Gui;
            typeof(TfrmMain).GetMethod("SetupCursor", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(F, null);
        }

        // a new game in the given GUI system, no auto candidates; x,y = its first empty cell
        void Play(GamePrefsUnit.TGuiSystem System)
        {
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", "IDYES");
            program.Run(() =>
            {
                F.mnuLevelVeryEasy.Click();
                Field<GamePrefsUnit.TGamePrefs>("fGamePrefs").AutoCandidates = false;
                F.actGenerateGrid.Execute();
                Gui(System);
                string g = "";
                for (int i = 0; i < 81; i++) g += Field<sbyte[,]>("Grid")[i % 9, i / 9] < 0 ? '_' : '1';
                x = g.IndexOf('_') % 9; y = g.IndexOf('_') / 9;
            });
        }

        void Finish()
        {
            program.Run(() =>
            {
                Gui(GamePrefsUnit.TGuiSystem.gsSelectNumberThenCell);
                F.actSolve.Execute(); F.actNewGrid.Execute(); F.mnuLevelMedium.Click();
            });
        }

        // a mouse button pressed and released at the centre of cell x,y: the cursor there, the messages to Image1's parent
        void ClickCell(uint Down, uint Up)
        {
            program.Run(() =>
            {
                TPoint p = Borland.Vcl.Units.Types.Point(x * 40 + 20, y * 40 + 20), s = F.Image1.ClientToScreen(p);
                SetCursorPos(s.X, s.Y);
                int lp = (F.Image1.Left + p.X) | ((F.Image1.Top + p.Y) << 16);
                SendMessage(F.panClient.Handle, Down, Down == WM_RBUTTONDOWN ? 2 : 1, lp);
                SendMessage(F.panClient.Handle, Up, 0, lp);
            });
        }

        // a key released as the message loop delivers it to the focused window
        void Key(uint Msg, int Vk, int KeyData)
        {
            uint focus = 0;
            program.Run(() => focus = GetFocus() != 0 ? GetFocus() : F.Handle);
            PostMessage(focus, Msg, Vk, KeyData);
            program.Run(() => { });
        }

        [Fact]
        public void RightClick_TogglesTheChosenNumbersCandidateInTheCell()
        {
            Play(GamePrefsUnit.TGuiSystem.gsSelectNumberThenCell);
            try
            {
                Key(WM_KEYUP, '5', 1);   // number-then-cell: the key chooses the toolbar number
                program.Run(() => Assert.True(F.tb5.Down));
                ClickCell(WM_RBUTTONDOWN, WM_RBUTTONUP);
                Assert.True(Candidate5);
                ClickCell(WM_RBUTTONDOWN, WM_RBUTTONUP);
                Assert.False(Candidate5);
                Assert.Equal(-1, Field<sbyte[,]>("Grid")[x, y]);
            }
            finally { Finish(); }
        }

        [Fact]
        public void AltDigit_TogglesThatCandidateAtTheCellCursor()
        {
            Play(GamePrefsUnit.TGuiSystem.gsSelectCellThenNumber);
            try
            {
                ClickCell(WM_LBUTTONDOWN, WM_LBUTTONUP);
                Key(WM_SYSKEYUP, '5', 1 | 1 << 29);   // bit 29: Alt is down
                Assert.True(Candidate5);
                Assert.Equal(-1, Field<sbyte[,]>("Grid")[x, y]);
            }
            finally { Finish(); }
        }
    }
}
