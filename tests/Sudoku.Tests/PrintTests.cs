using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Borland.Vcl;
using Xunit;
using S = StringConstsUnit.Units.StringConstsUnit;

namespace Sudoku.Tests
{
    // Printing through TfrmPrint, chosen from the File menu during a new Medium game, to the Win32 stand-in's
    // printer, whose log (WIN32_STANDIN_PRINT_LOG) keeps each document, its pages and the text drawn on each.
    // Each test leaves an empty design grid at Medium level.
    [Collection("Program")]
    public class PrintTests : Ui
    {
        readonly PrintUnit.TfrmPrint form = PrintUnit.Units.PrintUnit.frmPrint;

        public PrintTests(ProgramFixture Program) : base(Program) { }

        static string[] Read(string Path) { return File.Exists(Path) ? File.ReadAllLines(Path) : new string[0]; }

        // A new Medium game, then File > Print. Inside the print form's ShowModal, Answer sets its controls and
        // returns the controls to click, in order. Returns the text drawn on each printed page and the message
        // dialogs shown (the stand-in's logs); Screen gets the digits on screen, row by row, as the form opens.
        List<List<string>> Print(Func<TWinControl[]> Answer, out string[] Dialogs, out string Screen)
        {
            string log = Path.GetTempFileName(), dialogs = Path.GetTempFileName(), digits = "";
            TWinControl[] clicks = null;
            Environment.SetEnvironmentVariable("WIN32_STANDIN_PRINT_LOG", log);
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_LOG", dialogs);
            // The print dialog is answered OK, and message boxes Yes; that includes the warning
            // about ending the current game.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_PRINTDLG", "OK");
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", "IDYES");
            try
            {
                program.Run(() =>
                {
                    F.mnuLevelMedium.Click();
                    F.actGenerateGrid.Execute();
                    // Digits only, in screen order, to compare with the page's one-character
                    // texts.
                    digits = GridText().Replace("_", "");
                });
                Choose("mnuPrint");
                Assert.True(Until(() => form.Visible), "the print form is shown");
                program.Run(() => clicks = Answer());   // inside ShowModal's loop
                // Clicks are posted in the order Answer gives, with btnOk last; it closes the
                // form.
                foreach (TWinControl c in clicks) PostMessage(c.Handle, BM_CLICK, 0, 0);
                // Both conditions are awaited, because the form can hide before ENDDOC reaches the
                // log.
                Assert.True(Until(() => !form.Visible && Read(log).Any(l => l.StartsWith("ENDDOC"))), "the document is printed");
                program.Run(() => { });   // actPrintExecute has returned
                var pages = new List<List<string>>();
                // Log fields are tab-separated, and a TEXT line's fourth field is the text. A TEXT
                // line before any STARTPAGE would fail on Last().
                foreach (string[] e in Read(log).Select(l => l.Split('\t')))
                    if (e[0] == "STARTPAGE") pages.Add(new List<string>());
                    else if (e[0] == "TEXT") pages.Last().Add(e[3]);
                // Exactly one document per print.
                Assert.Single(Read(log), l => l.StartsWith("STARTDOC"));
                Dialogs = Read(dialogs);
                Screen = digits;
                return pages;
            }
            finally
            {
                // This runs before the variables are cleared, so any message box it raises is
                // still answered Yes.
                program.Run(() => { F.actSolve.Execute(); F.actNewGrid.Execute(); });
                foreach (string s in new[] { "PRINT_LOG", "MSGBOX_LOG", "PRINTDLG", "MSGBOX_ANSWER" })
                    Environment.SetEnvironmentVariable("WIN32_STANDIN_" + s, null);
                File.Delete(log); File.Delete(dialogs);
            }
        }

        [Fact]
        public void PrintCurrent_PrintsTheTitleAndTheGameOnScreenOnOnePage()
        {
            bool current = false;
            var pages = Print(() => { current = form.cbPrintCurrent.Checked; return new[] { form.btnOk }; },
                out string[] dialogs, out string screen);
            Assert.True(current, "a game in play is printed by default");
            Assert.Empty(dialogs);
            var page = Assert.Single(pages);
            Assert.Equal("Windows Sudoku - Medium", page[0]);   // srTitleText2
            // Everything after the title is the grid's digits, in the order they are on screen.
            Assert.Equal(screen, string.Concat(page.Skip(1)));
        }

        [Fact]
        public void PrintNewPuzzles_PrintsTheChosenPagesOfPuzzlesWithTheirTitles()
        {
            var pages = Print(() =>
            {
                form.edtGridsPerPage.Text = "3";
                form.edtNumPages.Text = "2";
                // cbPrintCurrent starts checked, so one click switches to new puzzles and brings
                // up the end-game warning.
                return new TWinControl[] { form.cbPrintCurrent, form.btnPrintSetup, form.btnOk };
            }, out string[] dialogs, out string screen);
            Assert.Equal(new[] { "DIALOG\tWarning\t" + S.srEndCurrentGame + "\t&Yes" }, dialogs);
            Assert.Equal(2, pages.Count);
            for (int p = 0; p < 2; p++)
            {
                Assert.Equal(new[] { "Windows Sudoku - Medium - Page " + (p + 1) + " of 2",   // srTitleText
                    "Puzzle " + (3 * p + 1), "Puzzle " + (3 * p + 2), "Puzzle " + (3 * p + 3) },   // srPuzzleNum
                    pages[p].Where(t => t.Length > 1));
                // There are 3 grids per page. Medium empties at most 50 of 81 cells, so at least 3
                // × 31 = 93 digits; each grid keeps an empty cell, so at most 3 × 80 = 240.
                Assert.InRange(pages[p].Count(t => t.Length == 1), 3 * (81 - 50), 3 * 80);   // Medium givens (Generate may stop removing early)
            }
        }
    }
}
