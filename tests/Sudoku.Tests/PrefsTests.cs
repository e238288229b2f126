/*
 * Drives the Preferences and About menu items on the running program. Each test chooses the item
 * and waits for the modal form to be shown. It reads control handles on the program's thread, then
 * posts button clicks from the test thread so that the form's modal loop handles them. The
 * preferences test also copies the preferences before and after the form is used, and puts the
 * original copy back on the program's thread before checking anything. Later tests in the
 * collection therefore start from the same settings.
 */
using System;
using Borland.Vcl;
using GamePrefsUnit;
using Xunit;

namespace Sudoku.Tests
{
    // Preferences (actSetPreferences: TfrmPrefs) and About (actHelpAbout: TfrmAbout), chosen in the main menu; their
    // modal forms are answered from the test thread. The preferences are put back as they were.
    [Collection("Program")]
    public class PrefsTests : Ui
    {
        public PrefsTests(ProgramFixture Program) : base(Program) { }

        [Fact]
        public void Preferences_OkAppliesTheColoursGuiSystemOptionsUrlsAndProxy()
        {
            // The same form instance is reused on every run, so its Visible property shows whether
            // ShowModal is currently running.
            var form = SetupPrefsUnit.Units.SetupPrefsUnit.frmPrefs;
            var saved = new TGamePrefs();
            TGamePrefs after = new TGamePrefs();
            // Values read on the program's thread are kept in these locals and checked only after
            // the restore below, so a failing check cannot skip putting the preferences back.
            uint border = 0, candidates = 0, proxy = 0, ok = 0;
            bool proxyFieldsEnabled = false, cursor = false;
            TColor panel = 0;
            // The copy is taken before the form opens, so it holds the values the negated
            // expectations below are measured against.
            program.Run(() => saved.Assign(Prefs));
            // The colour dialog opened by the grid border button answers with this colour; the
            // variable is cleared in finally so that no later dialog gets it.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_COLOR", "#0080FF");
            try
            {
                Choose("mnuPreferences");
                Assert.True(Until(() => form.Visible), "the preferences form is shown");
                // Run's action is handled inside ShowModal's loop, where the form's controls
                // already have window handles.
                program.Run(() =>   // inside ShowModal's loop
                {
                    border = Button(form, "btnGridBorder"); candidates = form.cbAutoCandidates.Handle;
                    proxy = form.cbHttpProxy.Handle; ok = Button(form, "btnOk");
                });
                // The three clicks are posted, so the modal loop handles them in order. Each check
                // box click flips the saved value, which is why the checks compare with the
                // negation of the saved copy.
                PostMessage(border, BM_CLICK, 0, 0);       // the colour dialog answers #0080FF
                PostMessage(candidates, BM_CLICK, 0, 0);
                PostMessage(proxy, BM_CLICK, 0, 0);
                program.Run(() =>   // what the user types and selects
                {
                    proxyFieldsEnabled = form.txtProxyAddress.Enabled;
                    // Index 1 is expected to become gsSelectCellThenNumber, the GUI system that
                    // shows the cell cursor.
                    form.cboGuiSystem.ItemIndex = 1;
                    form.txtDailySudokuUrl.Text = "127.0.0.1:8080/daily.png";
                    form.txtPublishedSudokuUrl.Text = "127.0.0.1:8080/";
                    form.txtProxyAddress.Text = "127.0.0.1";
                    form.seProxyPort.Value = 3128;
                });
                PostMessage(ok, BM_CLICK, 0, 0);
                Assert.True(Until(() => !form.Visible), "OK closes the form");
                program.Run(() =>
                {
                    // OK has already applied the changes to the form itself, so the panel colour
                    // and the cursor are read here. Restoring the preferences alone would leave
                    // both changed, hence the explicit colour reset and the SetupCursor call.
                    after.Assign(Prefs);
                    panel = F.panClient.Color; cursor = F.shpCursor.Visible;
                    Prefs.Assign(saved);
                    F.panClient.Color = saved.GridBorder;
                    Call("SetupCursor");
                });
            }
            finally { Environment.SetEnvironmentVariable("WIN32_STANDIN_COLOR", null); }
            // The stored colour and the panel colour must both equal the number the dialog was
            // told to answer.
            Assert.Equal((TColor)0x0080FF, after.GridBorder);
            Assert.Equal((TColor)0x0080FF, panel);
            Assert.Equal(!saved.AutoCandidates, after.AutoCandidates);
            Assert.Equal(TGuiSystem.gsSelectCellThenNumber, after.GuiSystem);
            Assert.True(cursor, "the cell cursor of the second GUI system");
            Assert.Equal("127.0.0.1:8080/daily.png", after.DailySudokuUrl);
            Assert.Equal("127.0.0.1:8080/", after.PublishedGamesUrl);
            Assert.Equal(!saved.ProxyEnabled, after.ProxyEnabled);
            Assert.Equal(after.ProxyEnabled, proxyFieldsEnabled);
            Assert.Equal("127.0.0.1", after.ProxyAddress);
            Assert.Equal(3128, after.ProxyPort);
        }

        [Fact]
        public void About_ShowsTheProgramsVersion()
        {
            var form = AboutUnit.Units.AboutUnit.frmAbout;
            string version = null;
            uint ok = 0;
            Choose("mnuAbout");
            Assert.True(Until(() => form.Visible), "the about form is shown");
            program.Run(() =>
            {
                // The label is read while the About form's modal loop runs; after OK the check
                // needs only this saved copy.
                version = Caption(form.lblVersion);
                ok = Button(form, "btnOk");
            });
            PostMessage(ok, BM_CLICK, 0, 0);
            Assert.True(Until(() => !form.Visible), "OK closes the form");
            // The caption is the version resource string, one space, then the program's version
            // number.
            Assert.Equal(StringConstsUnit.Units.StringConstsUnit.srVersion + " 5.3.0.0", version);
        }
    }
}
