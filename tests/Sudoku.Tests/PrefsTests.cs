using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Borland.Vcl;
using GamePrefsUnit;
using MainUnit;
using Xunit;

namespace Sudoku.Tests
{
    // Preferences (actSetPreferences: TfrmPrefs) and About (actHelpAbout: TfrmAbout), chosen in the main menu; their
    // modal forms are answered from the test thread. The preferences are put back as they were.
    [Collection("Program")]
    public class PrefsTests
    {
        [DllImport("user32.dll")] static extern int PostMessage(uint hWnd, uint Msg, int wParam, int lParam);

        const uint WM_COMMAND = 0x0111, BM_CLICK = 0x00F5;
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        readonly ProgramFixture program;
        TfrmMain F { get { return program.MainForm; } }

        public PrefsTests(ProgramFixture Program) { program = Program; }

        TGamePrefs Prefs { get { return (TGamePrefs)typeof(TfrmMain).GetField("fGamePrefs", Any).GetValue(F); } }

        static bool Until(Func<bool> Condition)
        {
            for (DateTime end = DateTime.Now.AddSeconds(30); DateTime.Now < end; Thread.Sleep(20))
                if (Condition()) return true;
            return false;
        }

        // the main menu's item, chosen as Windows sends it: its form is shown modally
        void Choose(string MenuItem)
        {
            uint main = 0;
            int command = 0;
            program.Run(() => { main = F.Handle; command = ((TMenuItem)F.FindComponent(MenuItem)).Command; });
            PostMessage(main, WM_COMMAND, command, 0);
        }

        uint Button(TForm Form, string Name) { return ((TWinControl)Form.FindComponent(Name)).Handle; }

        [Fact]
        public void Preferences_OkAppliesTheColoursGuiSystemOptionsUrlsAndProxy()
        {
            var form = SetupPrefsUnit.Units.SetupPrefsUnit.frmPrefs;
            var saved = new TGamePrefs();
            TGamePrefs after = new TGamePrefs();
            uint border = 0, candidates = 0, proxy = 0, ok = 0;
            bool proxyFieldsEnabled = false, cursor = false;
            TColor panel = 0;
            program.Run(() => saved.Assign(Prefs));
            Environment.SetEnvironmentVariable("WIN32_STANDIN_COLOR", "#0080FF");
            try
            {
                Choose("mnuPreferences");
                Assert.True(Until(() => form.Visible), "the preferences form is shown");
                program.Run(() =>   // inside ShowModal's loop
                {
                    border = Button(form, "btnGridBorder"); candidates = form.cbAutoCandidates.Handle;
                    proxy = form.cbHttpProxy.Handle; ok = Button(form, "btnOk");
                });
                PostMessage(border, BM_CLICK, 0, 0);       // the colour dialog answers #0080FF
                PostMessage(candidates, BM_CLICK, 0, 0);
                PostMessage(proxy, BM_CLICK, 0, 0);
                program.Run(() =>   // what the user types and selects
                {
                    proxyFieldsEnabled = form.txtProxyAddress.Enabled;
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
                    after.Assign(Prefs);
                    panel = F.panClient.Color; cursor = F.shpCursor.Visible;
                    Prefs.Assign(saved);
                    F.panClient.Color = saved.GridBorder;
                    typeof(TfrmMain).GetMethod("SetupCursor", Any).Invoke(F, null);
                });
            }
            finally { Environment.SetEnvironmentVariable("WIN32_STANDIN_COLOR", null); }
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
                version = (string)typeof(TControl).GetProperty("Caption", Any).GetValue(form.lblVersion);
                ok = Button(form, "btnOk");
            });
            PostMessage(ok, BM_CLICK, 0, 0);
            Assert.True(Until(() => !form.Visible), "OK closes the form");
            Assert.Equal(StringConstsUnit.Units.StringConstsUnit.srVersion + " 5.3.0.0", version);
        }
    }
}
