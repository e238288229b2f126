using Xunit;

namespace Sudoku.Tests
{
    // Start-up: Main as written, on the Win32 stand-in, until its main form is closed.
    [Collection("Program")]
    public class StartTests : Ui
    {
        public StartTests(ProgramFixture Program) : base(Program) { }

        [Fact]
        public void Main_ShowsTheMainFormInDesignMode()
        {
            // An exception thrown by Main during start-up is kept by the fixture and shows here
            // first.
            Assert.Null(program.ProgramError);
            Assert.True(program.MainForm.Visible);
            string status = null;
            // The status bar is read on the program's thread.
            program.Run(() => status = program.MainForm.StatusBar1.Panels[3].Text);
            Assert.Equal(StringConstsUnit.Units.StringConstsUnit.srStatusDesigning, status);
            // that Main ends when the main form is closed is checked last, by the fixture's Dispose
        }
    }
}
