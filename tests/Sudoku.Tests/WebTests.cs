/*
 * Tests the program's web features against a local HTTP server process. Each test starts the
 * server on a port found free just before, and sets the preferences' URLs to its address on the
 * program's thread. It drives menu items and modal forms by reading handles inside program.Run and
 * posting clicks from the test thread. A finally block returns to an empty Medium design grid with
 * both URLs cleared. The server is also fed and queried directly: games are published as other
 * players before the program lists them, and the site is queried afterwards to see what the
 * program sent. Message boxes and shell launches are seen through log files named in
 * WIN32_STANDIN_* variables, set only around the step that needs them.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Borland.Vcl;
using Xunit;
using S = StringConstsUnit.Units.StringConstsUnit;

namespace Sudoku.Tests
{
    // What talks to the puzzle web site: the Daily Sudoku download, the published games and publishing a
    // completed game. Each test starts the site's stand-in (stubs/sudoku-web) on a free port of 127.0.0.1, points
    // the preferences at it, and starts from, and leaves, an empty design grid.
    [Collection("Program")]
    public class WebTests : Ui
    {
        // The site's stand-in, running for one test.
        sealed class TWebSite : IDisposable
        {
            readonly Process server;
            /// <summary>
            /// The port is chosen when the site object is built, before the process starts, and the
            /// process receives it on its command line.
            /// </summary>
            public readonly int Port = FreePort();
            public string Address { get { return "127.0.0.1:" + Port + "/"; } }

            public TWebSite(string DailyPuzzle)
            {
                string exe = Path.Combine(Path.GetDirectoryName(typeof(WebTests).Assembly.Location), "SudokuWeb.exe");
                // The port and the daily puzzle are passed as arguments; a null puzzle leaves only
                // a trailing space after the port.
                var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + Port + " " + DailyPuzzle)
                    { UseShellExecute = false, RedirectStandardOutput = true };
                // Removing the variable keeps the server from loading the libraries preloaded into
                // the test process.
                start.EnvironmentVariables.Remove("LD_PRELOAD");
                server = Process.Start(start);
                // The constructor blocks until the server's first output line, so no request is
                // made before it listens. If the process dies first, ReadLine returns null and the
                // check fails.
                Assert.StartsWith("listening", server.StandardOutput.ReadLine());
                // The rest of the output is drained on a background thread so that the redirected
                // pipe cannot fill and block the server.
                new Thread(() => server.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
            }

            // What another player's program sends when publishing a game.
            public void Publish(string Start, string Solved, string Name, int Time, int Difficulty)
            {
                var request = (HttpWebRequest)WebRequest.Create("http://" + Address + "publish.pl");
                request.Method = "POST";
                // The body is one key=value pair per CRLF-ended line. The tests use difficulty 1
                // for easy games and 3 for hard ones.
                byte[] body = Encoding.ASCII.GetBytes("gamever=2\r\nstartgrid=" + Start + "\r\nsolvedgrid=" + Solved +
                    "\r\nplayername=" + Name + "\r\nplayertime=" + Time + "\r\ndifficulty=" + Difficulty + "\r\n");
                using (Stream s = request.GetRequestStream()) s.Write(body, 0, body.Length);
                // Only the response's arrival matters; closing it releases the connection without
                // reading the body.
                request.GetResponse().Close();
            }

            public string Query(string Difficulty)
            {
                // The reply text is returned as is; the tests search it for XML fragments.
                using (var reply = new WebClient())
                    return reply.DownloadString("http://" + Address + "querygames.pl?count=10&gamever=2&difficulty=" + Difficulty);
            }

            public void Dispose()
            {
                // WaitForExit after Kill makes Dispose return only once the process has ended.
                if (!server.HasExited) server.Kill();
                server.WaitForExit();
            }
        }

        public WebTests(ProgramFixture Program) : base(Program) { }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        // Back to an empty design grid at the medium level, the preferences pointing nowhere.
        void NewDesignGrid()
        {
            // Any message box shown while the grid is cleared is answered Yes, so the reset cannot
            // wait on a question.
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", "IDYES");
            program.Run(() =>
            {
                // The URLs are cleared so that no later test can reach a site that has already
                // been stopped.
                Prefs.DailySudokuUrl = "";
                Prefs.PublishedGamesUrl = "";
                F.actNewGrid.Execute();
                F.mnuLevelMedium.Click();
            });
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", null);
        }

        [Fact]
        public void DailySudoku_TheDownloadedPuzzleIsPlayedAfterItsCategoryIsShown()
        {
            var form = DailySudokuCopyrightUnit.Units.DailySudokuCopyrightUnit.frmDailySudoku;
            string category = null, grid = null, state = null, shell = Path.GetTempFileName();
            uint ok = 0;
            // The site serves the shared valid puzzle as its daily download.
            using (var site = new TWebSite(Puzzle))
                try
                {
                    program.Run(() => Prefs.DailySudokuUrl = site.Address + "daily.png");
                    Choose("mnuDailySudoku");
                    Assert.True(Until(() => form.Visible), "the Daily Sudoku form is shown");
                    uint window = 0;
                    program.Run(() =>   // inside ShowModal's loop
                    {
                        category = Caption(form.lblCategory);
                        ok = Button(form, "btnOk");
                        window = form.Handle;
                    });
                    // the site's link opens in the browser (the stand-in's shell logs it)
                    Environment.SetEnvironmentVariable("WIN32_STANDIN_SHELL_LOG", shell);
                    // The lParam packs y in the high 16 bits and x in the low 16 bits, in the
                    // form's client coordinates, 5 pixels inside the link label. For example, Left
                    // 10 and Top 100 give (105 << 16) | 15.
                    int at = (form.lblDailySudokuLink.Top + 5) << 16 | (form.lblDailySudokuLink.Left + 5);
                    PostMessage(window, WM_LBUTTONDOWN, 1, at);
                    PostMessage(window, WM_LBUTTONUP, 0, at);
                    // The shell log is written on the program's thread, so it is polled until the
                    // link's address appears.
                    Assert.True(Until(() => File.ReadAllText(shell).Contains("http://www.dailysudoku.com/sudoku/index.shtml")), "the link is opened");
                    PostMessage(ok, BM_CLICK, 0, 0);
                    Assert.True(Until(() => !form.Visible), "OK closes the form");
                    // the download ends giving back the default cursor (its grid drawing lets messages through before)
                    Assert.True(Until(() => Borland.Vcl.Units.Forms.Screen.Cursor == TCursor.crDefault), "the download ends");
                    // The grid and status are read only after the cursor is back, when the
                    // downloaded game is in play.
                    program.Run(() => { grid = GridText(); state = F.StatusBar1.Panels[3].Text; });
                }
                finally { Environment.SetEnvironmentVariable("WIN32_STANDIN_SHELL_LOG", null); NewDesignGrid(); }
            // The daily puzzle served here is expected to be shown with the Easy category.
            Assert.Equal("This puzzle is categorised as " + S.srEasy, category);
            Assert.Equal(Puzzle, grid);
            Assert.Equal(S.srStatusPlaying, state);
        }

        [Fact]
        public void DailySudoku_ASiteThatCannotBeReachedGivesTheDownloadError()
        {
            string log = Path.GetTempFileName(), state = null;
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_LOG", log);
            try
            {
                // Nothing listens on a port returned by FreePort, so the download's connection
                // fails.
                program.Run(() => Prefs.DailySudokuUrl = "127.0.0.1:" + FreePort() + "/daily.png");   // nothing listens
                Choose("mnuDailySudoku");
                // The error is a message box rather than a form, so the test waits for the log to
                // receive any text.
                Assert.True(Until(() => File.ReadAllText(log) != ""), "a message is shown");
                program.Run(() => state = F.StatusBar1.Panels[3].Text);
            }
            finally
            {
                Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_LOG", null);
                NewDesignGrid();
            }
            // A log line's tab-separated fields start with its kind, caption and text. Only the
            // text's prefix is checked, because the error detail that follows depends on the
            // failure.
            string[] message = File.ReadAllText(log).Split('\t');
            File.Delete(log);
            Assert.Equal("MESSAGEBOX", message[0]);
            Assert.StartsWith(S.srDailySudokuError + ": " + S.srErrorLoadingGrid + ": ", message[2]);
            // The failed download leaves the program in design mode, with no game in play.
            Assert.Equal(S.srStatusDesigning, state);
        }
        // The puzzle with its digits renamed (1 to 2, ..., 9 to 1): another valid puzzle.
        static string Renamed(string Grid)
        {
            var s = new StringBuilder(Grid);
            // Each digit d becomes '1' + d % 9: '1' becomes '2', and '9' becomes 0, so '1'.
            // Renaming digits one-to-one keeps every row, column and box valid and the solution
            // unique. Applying it twice gives a third distinct puzzle.
            for (int i = 0; i < s.Length; i++) if (s[i] != '_') s[i] = (char)('1' + (s[i] - '0') % 9);
            return s.ToString();
        }

        // A resource string's %d and %s filled in, as Format does.
        static string Fmt(string Format, params object[] Args)
        {
            int i = 0;
            // Each %d or %s is replaced in order by the next argument. Any other specifier stays
            // as written.
            return Regex.Replace(Format, "%[ds]", m => Args[i++].ToString());
        }

        // Published games: "Easy" chosen in the form's difficulty box (Inside then runs in the form's modal loop), a
        // click on the game in row Row, Play. Waits until the game's best time is shown (its grid
        // drawing lets messages through before).
        void PlayPublished(int Row, int BestTime, Action Inside)
        {
            var form = PublishedGamesUnit.Units.PublishedGamesUnit.frmPublished;
            uint grd = 0, play = 0;
            // x is 200, and y is 20 pixels into row Row. For Row 2, y = 18 + 128 + 20 = 166, and
            // lParam = 200 | (166 << 16).
            int at = 200 | ((18 + 128 * (Row - 1) + 20) << 16);   // in the row: heading 18 pixels, games 128
            Choose("mnuPublishedGames");
            Assert.True(Until(() => form.Visible), "the published games form is shown");
            program.Run(() =>
            {
                // Setting ItemIndex in code does not fire the box's OnChange, so the handler is
                // called directly to run the site query.
                form.cboDifficulty.ItemIndex = 2;
                form.cboDifficultyChange(form.cboDifficulty);
                // Inside runs after that query and before the handles are read, still in the
                // form's modal loop.
                Inside?.Invoke();
                grd = form.grdGames.Handle;
                play = form.btnPlay.Handle;
            });
            // The grid clicks are sent, so the row is selected before Play's posted click is
            // queued.
            SendMessage(grd, WM_LBUTTONDOWN, 1, at);
            SendMessage(grd, WM_LBUTTONUP, 0, at);
            PostMessage(play, BM_CLICK, 0, 0);
            Assert.True(Until(() => !form.Visible), "Play closes the form");
            // Status panel 2 is expected to show the chosen game's best time from the site.
            Assert.True(Until(() => F.StatusBar1.Panels[2].Text == S.srBestTime + ": " + BestTime), "the best time is shown");
        }

        // In the game complete form's modal loop: the name typed, then a click on Publish or OK. Returns the form's
        // text and whether Publish was enabled; waits until the form is closed and the name is kept.
        string Answer(string Name, string Button, out bool PublishEnabled)
        {
            var form = GameCompleteUnit.Units.GameCompleteUnit.frmGameComplete;
            string text = null;
            bool enabled = false;
            uint button = 0;
            program.Run(() =>
            {
                // The congratulation text is read before the name is typed.
                text = Caption(form.lblMain);
                form.txtName.Text = Name;
                enabled = form.btnPublish.Enabled;
                button = ((TButton)form.FindComponent(Button)).Handle;
            });
            PostMessage(button, BM_CLICK, 0, 0);
            Assert.True(Until(() => !form.Visible), "the form is closed");
            // LastName equal to the typed name shows that the form's result was processed after it
            // closed.
            Assert.True(Until(() => (string)Field(F, "LastName") == Name), "the name is kept");
            PublishEnabled = enabled;
            return text;
        }

        // The stand-in's log of the dialogs shown while Action runs: their captions and texts
        string[] Dialogs(Action Action)
        {
            string log = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_LOG", log);
            try { Action(); }
            finally { Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_LOG", null); }
            string[] lines = File.ReadAllLines(log);
            File.Delete(log);
            // Only the first three tab-separated fields of each line are kept (kind, caption and
            // text); any further fields are dropped.
            return Array.ConvertAll(lines, l => string.Join("\t", l.Split('\t'), 0, 3));
        }

        [Fact]
        public void PublishedGames_TheSiteGamesOfADifficultyAreListedAndTheChosenOneIsPlayedWithItsBestTime()
        {
            var form = PublishedGamesUnit.Units.PublishedGamesUnit.frmPublished;
            string[] first = null, second = null;
            string grid = null, bestName = null, state = null;
            using (var site = new TWebSite(null))
                try
                {
                    // Three easy games and one hard game are published. The second and third share
                    // a renamed puzzle, so the site should list it once, with the lower time of 80
                    // and its player. The hard game must not appear in the Easy list.
                    site.Publish(Puzzle, Solution, "Ann", 95, 1);                       // easy
                    site.Publish(Renamed(Puzzle), Renamed(Solution), "Bob", 120, 1);
                    site.Publish(Renamed(Puzzle), Renamed(Solution), "Cy", 80, 1);      // the best time of two
                    site.Publish(Renamed(Renamed(Puzzle)), Renamed(Renamed(Solution)), "Dee", 60, 3);   // hard
                    program.Run(() => Prefs.PublishedGamesUrl = site.Address);
                    PlayPublished(2, 80, () =>
                    {
                        // Rows 1 and 2 are read in the modal loop, after the Easy query has filled
                        // the grid.
                        first = form.grdGames.get_Rows(1).ToStringArray();
                        second = form.grdGames.get_Rows(2).ToStringArray();
                    });
                    program.Run(() =>
                    {
                        grid = GridText(); bestName = (string)Field(F, "BestName"); state = F.StatusBar1.Panels[3].Text;
                    });
                }
                finally { NewDesignGrid(); }
            // The fifth column counts publications: 1 for the game published once and 2 for the
            // one published twice. The solution and the start grid follow it.
            Assert.Equal(new[] { "1", "", "95", "Ann", "1", Solution, Puzzle }, first);
            Assert.Equal(new[] { "2", "", "80", "Cy", "2", Renamed(Solution), Renamed(Puzzle) }, second);
            // Row 2 was played, so the main grid holds the renamed puzzle and BestName holds the
            // best player from the site.
            Assert.Equal(Renamed(Puzzle), grid);
            Assert.Equal("Cy", bestName);
            Assert.Equal(S.srStatusPlaying, state);
        }

        [Fact]
        public void GameComplete_PublishingANewGameSendsItToTheSiteWhichThenListsIt()
        {
            string start = null, games = null;
            bool enabled = false;
            int best = 0;
            string[] dialogs;
            using (var site = new TWebSite(null))
                try
                {
                    program.Run(() =>
                    {
                        Prefs.PublishedGamesUrl = site.Address;
                        F.mnuLevelVeryEasy.Click();
                        F.actGenerateGrid.Execute();
                        // The start grid is taken before FinishGame fills the cells, so it can be
                        // matched with the startgrid the site stores.
                        start = F.GetOrgGrid();
                    });
                    FinishGame();
                    // Dialogs are logged only while the Publish click is handled, so the success
                    // message is the only line expected.
                    dialogs = Dialogs(() => Answer("Tester", "btnPublish", out enabled));
                    program.Run(() => best = (int)Field(F, "BestTime"));
                    games = site.Query("very easy");
                }
                finally { NewDesignGrid(); }
            Assert.True(enabled);
            Assert.Equal(new[] { "DIALOG\tInformation\t" + S.srFirstPublishSuccessful }, dialogs);
            Assert.Contains("<game><startgrid>" + start + "</startgrid>", games);
            // The best time the program keeps must equal the site's besttime, and timesplayed is 1
            // for a game the site did not list before.
            Assert.Contains("<besttime>" + best + "</besttime><bestplayer>Tester</bestplayer><timesplayed>1</timesplayed>", games);
        }

        [Fact]
        public void GameComplete_APublishedGameBeatenKeepsTheNewBestTimeAndPublishingCountsIt()
        {
            var form = PublishedGamesUnit.Units.PublishedGamesUnit.frmPublished;
            string text = null, games = null, bestName = null;
            int best = 0;
            string[] dialogs;
            using (var site = new TWebSite(null))
                try
                {
                    // The site's best time is 95 seconds. FinishGame completes the game after two
                    // timer ticks, well under that, so the published time is beaten.
                    site.Publish(Puzzle, Solution, "Ann", 95, 1);
                    program.Run(() => Prefs.PublishedGamesUrl = site.Address);
                    // Each difficulty change queries the site again. Ending on index 2 leaves the
                    // Easy list shown, so row 1 is the published game.
                    PlayPublished(1, 95, () =>   // Very Easy, then Easy again: more queries than the site's two connections
                    {
                        form.cboDifficulty.ItemIndex = 1;
                        form.cboDifficultyChange(form.cboDifficulty);
                        form.cboDifficulty.ItemIndex = 2;
                        form.cboDifficultyChange(form.cboDifficulty);
                    });
                    FinishGame();
                    dialogs = Dialogs(() => text = Answer("Zed", "btnPublish", out bool enabled));
                    program.Run(() => { best = (int)Field(F, "BestTime"); bestName = (string)Field(F, "BestName"); });
                    games = site.Query("easy");
                }
                finally { NewDesignGrid(); }
            // The text is filled with the new time, the old best time and the old best player.
            Assert.Equal(Fmt(S.srCongratulations3, best, 95, "Ann"), text);
            Assert.Equal("Zed", bestName);
            // Publishing a game the site already lists gives the other success message, filled
            // with 2 and 2 here.
            Assert.Equal(new[] { "DIALOG\tInformation\t" + Fmt(S.srPublishSuccessful, 2, 2) }, dialogs);
            Assert.Contains("<besttime>" + best + "</besttime><bestplayer>Zed</bestplayer><timesplayed>2</timesplayed>", games);
        }

        [Fact]
        public void GameComplete_APublishedGameNotBeatenKeepsItsBestTimeAndName()
        {
            string text = null, bestName = null;
            int best = 0;
            double seconds = 0;
            using (var site = new TWebSite(null))
                try
                {
                    // A best time of 1 second cannot be beaten by a game finished after two timer
                    // ticks.
                    site.Publish(Puzzle, Solution, "Ann", 1, 1);
                    program.Run(() => Prefs.PublishedGamesUrl = site.Address);
                    PlayPublished(1, 1, null);
                    FinishGame();
                    // OK is clicked instead of Publish, so nothing is sent and the enabled flag is
                    // not used.
                    text = Answer("Yan", "btnOk", out bool enabled);
                    program.Run(() =>
                    {
                        best = (int)Field(F, "BestTime"); bestName = (string)Field(F, "BestName");
                        seconds = (double)Field(F, "Seconds");
                    });
                }
                finally { NewDesignGrid(); }
            // The text holds the program's elapsed Seconds, rounded. The best time and its player
            // stay those from the site.
            Assert.Equal(Fmt(S.srCongratulations4, (int)Math.Round(seconds), 1, "Ann"), text);
            Assert.Equal(1, best);
            Assert.Equal("Ann", bestName);
        }
    }
}
