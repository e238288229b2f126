using System;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

namespace Sudoku.Tests
{
    // Start-up: Main as written, on the Win32 stand-in, until its main form is closed.
    public class StartTests
    {
        [DllImport("user32.dll")]
        static extern int PostMessage(uint hWnd, uint Msg, int wParam, int lParam);

        [Fact]
        public void Main_ShowsTheMainFormInDesignModeAndEndsWhenItIsClosed()
        {
            // the units initialise first, here: the test thread reads their variables while the program runs
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Sudoku.Units.Sudoku).TypeHandle);
            Exception error = null;
            var program = new Thread(() => { try { global::Sudoku.Units.Sudoku.Main(); } catch (Exception e) { error = e; } });
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            DateTime deadline = DateTime.Now.AddSeconds(60);
            // shown, and OnShow has run (it leaves the grid in design mode)
            while (program.IsAlive && DateTime.Now < deadline &&
                   !(MainUnit.Units.MainUnit.frmMain != null && MainUnit.Units.MainUnit.frmMain.Visible &&
                     MainUnit.Units.MainUnit.frmMain.StatusBar1.Panels[3].Text != ""))
                Thread.Sleep(50);
            Assert.Null(error);
            var form = MainUnit.Units.MainUnit.frmMain;
            Assert.True(form.Visible);
            Assert.Equal(StringConstsUnit.Units.StringConstsUnit.srStatusDesigning, form.StatusBar1.Panels[3].Text);

            PostMessage(form.Handle, 0x0010 /* WM_CLOSE */, 0, 0);

            Assert.True(program.Join(30000), "the program did not end after WM_CLOSE");
            Assert.Null(error);
        }
    }
}
