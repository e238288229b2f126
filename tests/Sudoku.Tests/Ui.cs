using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Borland.Vcl;
using MainUnit;
using Xunit;

namespace Sudoku.Tests
{
    // What the tests of the running program share: the fixture, the Win32 calls and messages they send through the
    // stand-in, a wait, and reflection into the main form's internal state.
    public abstract class Ui
    {
        [DllImport("user32.dll")] public static extern int SendMessage(uint hWnd, uint Msg, int wParam, int lParam);
        [DllImport("user32.dll")] public static extern int PostMessage(uint hWnd, uint Msg, int wParam, int lParam);
        [DllImport("user32.dll")] public static extern int SetCursorPos(int X, int Y);
        [DllImport("user32.dll")] public static extern uint GetFocus();

        public const uint WM_KEYUP = 0x0101, WM_SYSKEYUP = 0x0105, WM_COMMAND = 0x0111, WM_TIMER = 0x0113, BM_CLICK = 0x00F5,
            WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202, WM_RBUTTONDOWN = 0x0204, WM_RBUTTONUP = 0x0205;
        /// <summary>
        /// Both private and public instance members, for reflection into the main form.
        /// </summary>
        public const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        // A valid puzzle (one solution) and its solution, row by row
        public const string Puzzle = "53__7____6__195____98____6_8___6___34__8_3__17___2___6_6____28____419__5____8__79";
        public const string Solution = "534678912672195348198342567859761423426853791713924856961537284287419635345286179";

        protected readonly ProgramFixture program;
        protected Ui(ProgramFixture Program) { program = Program; }

        protected TfrmMain F { get { return program.MainForm; } }
        /// <summary>
        /// This is the form's own object, so changes through Prefs take effect in the running
        /// program.
        /// </summary>
        protected GamePrefsUnit.TGamePrefs Prefs { get { return (GamePrefsUnit.TGamePrefs)Field(F, "fGamePrefs"); } }
        protected static object Field(object Of, string Name) { return Of.GetType().GetField(Name, Any).GetValue(Of); }
        protected object Call(string Name, params object[] Args) { return typeof(TfrmMain).GetMethod(Name, Any).Invoke(F, Args); }
        /// <summary>
        /// The form's own array: writing to it changes the game.
        /// </summary>
        protected sbyte[,] Grid(string Name = "Grid") { return (sbyte[,])Field(F, Name); }
        protected string GridText() { return Text(Grid()); }
        protected TAction Action(string Name) { return (TAction)F.FindComponent(Name); }
        protected string Status(int Panel) { return F.StatusBar1.Panels[Panel].Text; }
        protected static string Caption(TControl Control) { return (string)typeof(TControl).GetProperty("Caption", Any).GetValue(Control); }
        protected static uint Button(TForm Form, string Name) { return ((TWinControl)Form.FindComponent(Name)).Handle; }

        // the GUI system, as the preferences set it
        protected void Gui(GamePrefsUnit.TGuiSystem Gui)
        {
            Prefs.GuiSystem = Gui;
            Call("SetupCursor");
        }

        // a grid as the game writes it: 81 cells row by row, '_' = empty
        public static string Text(sbyte[,] G)
        {
            var s = new StringBuilder();
            // G is indexed [column, row]. A value v from 0 to 8 is written as '1' + v; any
            // negative value as '_'.
            for (int i = 0; i < 81; i++) s.Append(G[i % 9, i / 9] < 0 ? '_' : (char)('1' + G[i % 9, i / 9]));
            return s.ToString();
        }

        public static bool Until(Func<bool> Condition)
        {
            // Polls every 20 ms for up to 30 s. Condition runs on the test thread.
            for (DateTime end = DateTime.Now.AddSeconds(30); DateTime.Now < end; Thread.Sleep(20))
                if (Condition()) return true;
            return false;
        }

        // one tick of Timer1, as the stand-in delivers it to the timer's window
        protected void Tick() { SendMessage((uint)Field(F.Timer1, "FWindowHandle"), WM_TIMER, 1, 0); }

        // The main menu's item, chosen as Windows sends it (posted: the command may show a modal form).
        protected void Choose(string MenuItem)
        {
            uint main = 0;
            int command = 0;
            program.Run(() => { main = F.Handle; command = ((TMenuItem)F.FindComponent(MenuItem)).Command; });
            // Posted: this returns before any modal form the command opens is closed.
            PostMessage(main, WM_COMMAND, command, 0);
        }

        // A mouse button pressed and released at the centre of cell X,Y of Image1: the cursor there, the button
        // messages to Image1's parent
        protected void ClickCell(int X, int Y, uint Down = WM_LBUTTONDOWN, uint Up = WM_LBUTTONUP)
        {
            program.Run(() =>
            {
                // Cells are 40 pixels square, so cell X, Y has its centre at X*40+20, Y*40+20; for
                // example, cell 2,3 is at 60,140.
                TPoint p = Borland.Vcl.Units.Types.Point(X * 40 + 20, Y * 40 + 20), s = F.Image1.ClientToScreen(p);
                SetCursorPos(s.X, s.Y);
                // Image1 has no window of its own, so the point is given in panClient's client
                // coordinates: x in the low 16 bits, y in the high.
                int lp = (F.Image1.Left + p.X) | ((F.Image1.Top + p.Y) << 16);
                // wParam is MK_RBUTTON (2) for the right button and MK_LBUTTON (1) otherwise.
                SendMessage(F.panClient.Handle, Down, Down == WM_RBUTTONDOWN ? 2 : 1, lp);
                SendMessage(F.panClient.Handle, Up, 0, lp);
            });
        }

        // A click on toolbar button tbN: the button messages to the toolbar's window at the button's centre
        protected void ToolbarClick(int N)
        {
            program.Run(() =>
            {
                var b = (TToolButton)F.FindComponent("tb" + N);
                // The button's position is relative to the toolbar, its parent window.
                int lp = (b.Left + b.Width / 2) | ((b.Top + b.Height / 2) << 16);
                SendMessage(b.Parent.Handle, WM_LBUTTONDOWN, 1, lp);
                SendMessage(b.Parent.Handle, WM_LBUTTONUP, 0, lp);
            });
        }

        // A key released as the message loop delivers it to the focused window
        protected void Key(int Vk, uint Msg = WM_KEYUP, int KeyData = 1)
        {
            uint focus = 0;
            // The focused window, or the main form when nothing has focus.
            program.Run(() => focus = GetFocus() != 0 ? GetFocus() : F.Handle);
            PostMessage(focus, Msg, Vk, KeyData);
            // Returns once the posted key has been handled.
            program.Run(() => { });
        }

        // The game in play completed after two timer ticks: every empty cell but the last through PlacePiece, the last
        // as the user enters it (its toolbar number, then a click on its cell, posted: the form is shown modally).
        // Returns once the game complete form is shown.
        protected void FinishGame()
        {
            int x = -1, y = -1;
            uint panel = 0;
            program.Run(() =>
            {
                // Number-then-cell, so the toolbar number followed by a cell click enters the
                // digit.
                Gui(GamePrefsUnit.TGuiSystem.gsSelectNumberThenCell);
                Tick(); Tick();
                sbyte[,] g = Grid(), solved = Grid("SolvedGrid");
                for (int i = 0; i < 81; i++)
                    if (g[i % 9, i / 9] == -1)
                    {
                        // Each empty cell is placed when the next one is found, so the last empty
                        // cell stays for the user-style entry. A grid with no empty cell leaves x
                        // at -1 and fails below.
                        if (x >= 0) Call("PlacePiece", x, y, (int)solved[x, y]);
                        x = i % 9; y = i / 9;
                    }
                var b = (TToolButton)F.FindComponent("tb" + (solved[x, y] + 1));
                int lp = (b.Left + b.Width / 2) | ((b.Top + b.Height / 2) << 16);
                SendMessage(b.Parent.Handle, WM_LBUTTONDOWN, 1, lp);
                SendMessage(b.Parent.Handle, WM_LBUTTONUP, 0, lp);
                TPoint p = F.Image1.ClientToScreen(Borland.Vcl.Units.Types.Point(x * 40 + 20, y * 40 + 20));
                SetCursorPos(p.X, p.Y);
                panel = F.panClient.Handle;
            });
            int cell = (F.Image1.Left + x * 40 + 20) | ((F.Image1.Top + y * 40 + 20) << 16);
            // Posted: the click completes the game and shows a modal form, which a send would wait
            // on.
            PostMessage(panel, WM_LBUTTONDOWN, 1, cell);
            PostMessage(panel, WM_LBUTTONUP, 0, cell);
            Assert.True(Until(() => GameCompleteUnit.Units.GameCompleteUnit.frmGameComplete.Visible), "the game complete form is shown");
        }
    }
}
