using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Borland.Vcl;
using HostingInfoUnit;
using TypesUnit;
using UdpThreadUnit;
using Xunit;
using S = StringConstsUnit.Units.StringConstsUnit;

namespace Sudoku.Tests
{
    // Multiplayer over UDP on loopback: one side is the program's own forms, driven through the menus and buttons;
    // the other side is a second TUdpThread of the program, used the way TfrmMultiplayerSetup uses it (only a host
    // binds TUdpThread.GamePort: the test's player hosts when the program joins, and joins when the program hosts).
    // Each test starts from, and leaves, an empty design grid in single play.
    [Collection("Program")]
    public class MultiplayerTests : Ui
    {
        static MultiPlayerSetupUnit.TfrmMultiplayerSetup Setup { get { return MultiPlayerSetupUnit.Units.MultiPlayerSetupUnit.frmMultiplayerSetup; } }
        static SetupHostingUnit.TfrmSetupHosting Hosting { get { return SetupHostingUnit.Units.SetupHostingUnit.frmSetupHosting; } }
        static NameEntryUnit.TfrmEnterName EnterName { get { return NameEntryUnit.Units.NameEntryUnit.frmEnterName; } }
        static PlayerScoresUnit.TfrmPlayerScores Scores { get { return PlayerScoresUnit.Units.PlayerScoresUnit.frmPlayerScores; } }

        public MultiplayerTests(ProgramFixture Program) : base(Program) { }

        // The games of this run on a free port: another run on this machine may hold the usual one.
        static MultiplayerTests()
        {
            // Port 0 makes the system pick a free port. The static constructor sets GamePort
            // before any test here creates a TUdpThread.
            using (var probe = new System.Net.Sockets.UdpClient(0))
                TUdpThread.GamePort = ((System.Net.IPEndPoint)probe.Client.LocalEndPoint).Port;
        }

        // a value read on the program's thread
        T Read<T>(Func<T> Get) { T v = default(T); program.Run(() => v = Get()); return v; }

        /// <summary>
        /// Posted, not sent: the click may open a modal form, and the test must carry on while it
        /// is shown. The handle is read on the program's thread.
        /// </summary>
        void Click(TButton Button) { PostMessage(Read(() => Button.Handle), BM_CLICK, 0, 0); }

        // The test's player: a TUdpThread created on the program's thread (its events come there), the events kept.
        class Player
        {
            public TUdpThread Udp;
            public string Address;
            public THostingInfo Seen;
            public TStringList Players;
            public int No = -1;
            public string GameGrid, SolvedGrid;
            public readonly List<string> Pieces = new List<string>();   // "player x y n"
        }

        Player NewPlayer()
        {
            var p = new Player();
            // Created on the program's thread so that its events run there; the handlers only
            // store what they receive.
            program.Run(() =>
            {
                p.Udp = new TUdpThread();
                p.Udp.OnHostingInfoEvent = (Address, Info) => { p.Address = Address; p.Seen = Info; };
                p.Udp.OnGameStartEvent = (List, No, Game, Solved) => { p.Players = List; p.No = No; p.GameGrid = Game; p.SolvedGrid = Solved; };
                p.Udp.OnPiecePlacedEvent = (No, x, y, n) => p.Pieces.Add(No + " " + x + " " + y + " " + n);
            });
            return p;
        }

        // TfrmEnterName, shown modally: Name typed, OK clicked.
        void AnswerName(string Name)
        {
            Assert.True(Until(() => EnterName.Visible), "the name form is shown");
            program.Run(() => EnterName.txtName.Text = Name);
            Click(EnterName.btnOk);
            Assert.True(Until(() => !EnterName.Visible), "OK closes the name form");
        }

        // The program hosts through its menu: name, game type chosen in the hosting form, waiting for players.
        void ProgramHosts(string Name, TNetGameType Type)
        {
            program.Run(() => F.mnuLevelVeryEasy.Click());   // the host's new game: few pieces to send
            Choose("mnuHostMultiPlayer");   // actMulti runs modal forms
            AnswerName(Name);
            Assert.True(Until(() => Hosting.Visible), "the hosting form is shown");
            program.Run(() =>
            {
                // Index 1 is head to head and 0 is the other type. The change handler is called
                // the way a user's choice would call it.
                Hosting.cboGameType.ItemIndex = Type == TNetGameType.gtHeadToHead ? 1 : 0;
                Hosting.cboGameTypeChange(Hosting.cboGameType);
            });
        }

        // The test's player looks for a game at 127.0.0.1, as the multiplayer form's timer does, and joins it.
        void PlayerJoins(Player P, string Name)
        {
            // A request goes out every 100 ms until OnHostingInfoEvent fills Seen; Address is
            // where the reply came from.
            Assert.True(Until(() => { program.Run(() => P.Udp.LocateGameRequest("127.0.0.1")); Thread.Sleep(100); return P.Seen != null; }), "the game is located");
            // The join goes to the address and reply port of the hosting info that was seen.
            program.Run(() => P.Udp.JoinRequest(P.Seen.GameIdent, P.Address, P.Seen.ReplyPort, Name));
        }

        // The program joins the game the test's player hosts: address added, game listed, selected, joined.
        void ProgramJoins(string Name)
        {
            // With the saved addresses gone, the list starts empty and Add is offered for
            // 127.0.0.1.
            program.Run(() => ClearAddresses());
            Choose("mnuJoinMultiPlayer");
            Assert.True(Until(() => Setup.Visible), "the multiplayer form is shown");
            program.Run(() => Setup.txtIpAddr.Text = "127.0.0.1");
            Assert.True(Read(() => Setup.btnAdd.Enabled), "Add offered");
            Click(Setup.btnAdd);
            // The same address typed again must find Add disabled.
            program.Run(() => Setup.txtIpAddr.Text = "127.0.0.1");
            Assert.False(Read(() => Setup.btnAdd.Enabled), "an address in the list is not offered again");
            program.Run(() => Setup.txtIpAddr.Text = "");
            // The game appears in the list some time after the address is added, hence Until.
            Assert.True(Until(() => Read(() => Setup.lvGames.Items.Count) == 1), "the host's game is listed");
            program.Run(() => Setup.lvGames.Items[0].Selected = true);
            Assert.True(Read(() => Setup.btnJoin.Enabled), "Join offered");
            Click(Setup.btnJoin);
            AnswerName(Name);
        }

        // No addresses kept from an earlier run: the test adds its own.
        static void ClearAddresses()
        {
            // The key is opened writable; if there is no key, there is nothing to delete.
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\WinSudoku", true))
                if (key != null)
                    foreach (string name in key.GetValueNames().Where(n => n.StartsWith("Address")))
                        key.DeleteValue(name);
        }

        // A digit placed as a user does: its toolbar number, then a click on the cell.
        void PlaceByClick(int x, int y, int n)
        {
            // Set each time so that the toolbar click selects a number and the cell click places
            // it.
            program.Run(() => Gui(GamePrefsUnit.TGuiSystem.gsSelectNumberThenCell));
            // n is 0..8, and its toolbar button is n + 1.
            ToolbarClick(n + 1);
            ClickCell(x, y);
        }

        // the empty cells of a grid, { x, y, n } with the solution's digit n (0..8)
        static List<int[]> EmptyCells(string Game, string Solved)
        {
            // Solved[i] - '1' turns '1'..'9' into 0..8.
            return Enumerable.Range(0, 81).Where(i => Game[i] == '_').Select(i => new[] { i % 9, i / 9, Solved[i] - '1' }).ToList();
        }

        // The message dialog shown by Act, answered by the stand-in with Answer and logged: its text.
        string Dialogs(Action Act, string Answer = "IDOK")
        {
            string log = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_LOG", log);
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", Answer);
            try
            {
                Act();
                // The dialog comes from the program's thread some time after Act, so the log is
                // polled until it has text.
                Assert.True(Until(() => File.ReadAllText(log) != ""), "a message is shown");
            }
            finally
            {
                // Both variables are cleared so that later modal questions are neither answered
                // nor logged from here.
                Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_LOG", null);
                Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", null);
            }
            string text = File.ReadAllText(log);
            File.Delete(log);
            return text;
        }

        /// <summary>
        /// Runs of spaces and line breaks become one space, so a wrapped message compares as one
        /// line: "won\r\nwith" becomes "won with".
        /// </summary>
        static string Flat(string S) { return string.Join(" ", S.Split(new[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)); }

        // back to single play: the net game closed by a new game, solved, then an empty design grid
        void Finish(params Player[] Players)
        {
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", "IDYES");
            program.Run(() =>
            {
                // The test's players stop first. Then a new game ends the net game, and solving
                // plus a new grid return to an empty design.
                foreach (Player p in Players) p.Udp.Terminate();
                F.actGenerateGrid.Execute();
                F.actSolve.Execute();
                F.actNewGrid.Execute();
                F.mnuLevelMedium.Click();
            });
            Environment.SetEnvironmentVariable("WIN32_STANDIN_MSGBOX_ANSWER", null);
        }

        // The test's player hosts a game of Type at GamePort.
        Player PlayerHosts(string Name, TNetGameType Type)
        {
            Player p = NewPlayer();
            program.Run(() => p.Udp.StartHosting(Name, Type));
            return p;
        }

        // The hosting player starts the game with Puzzle once the program has joined (the program's wait ends).
        void HostStarts(Player Host)
        {
            // Two entries in the host's list: the host and the program.
            Assert.True(Until(() => Read(() => Host.Udp.PlayerList.Count) == 2), "the program's join request reaches the host");
            Assert.True(Read(() => Setup.panWaitingGameStart.Visible), "the program waits for the game to start");
            program.Run(() => Host.Udp.StartGame(Puzzle, Solution));
            // Waits until both hold: the program's grid is Puzzle and its status reads playing.
            Assert.True(Until(() => Read(() => F.GetGameGrid() == Puzzle && F.StatusBar1.Panels[3].Text == S.srStatusPlaying)), "the game starts");
        }

        // A piece placed by player No of P's game, sent to the other players as InformPlayersPiecePlaced sends it.
        void Send(Player P, int No, int x, int y, int n)
        {
            program.Run(() =>
            {
                // Sent to every player but the sender No. The message carries No as 2 hex digits,
                // x and y as 1 each, and n as 2; No 0 at (3,8) with n 4 sends
                // ...PiecePlaced003804.
                for (int i = 0; i < P.Udp.PlayerList.Count; i++)
                    if (i != No)
                        P.Udp.SendMessage(P.Udp.PlayerList.get_Strings(i), "SudokuGamePiecePlaced" + No.ToString("X2") + x.ToString("X1") + y.ToString("X1") + n.ToString("X2"));
            });
        }

        [Fact]
        public void Join_TheGameFoundAtTheAddedAddressIsJoined_BothPlayTheHostsGrid()
        {
            Player alice = PlayerHosts("Alice", TNetGameType.gtHeadToHead);
            try
            {
                ProgramJoins("Bob");
                string listed = Read(() => Setup.lvGames.Items[0].Caption + "," + Setup.lvGames.Items[0].SubItems.get_Strings(0) + "," + Setup.lvGames.Items[0].SubItems.get_Strings(1));
                HostStarts(alice);
                // Name, player count and game type, as the list shows them.
                Assert.Equal("Alice,1,Head to Head", listed);
                Assert.Equal("Bob", Read(() => alice.Udp.PlayerList.get_ValueFromIndex(1)));
                Assert.Equal(Puzzle, Read(() => F.GetGameGrid()));
                Assert.Equal(Solution, Read(() => F.GetSolvedGrid()));
                Assert.Equal(S.srStatusPlaying, Read(() => F.StatusBar1.Panels[3].Text));
                Assert.Equal(TNetGameType.gtHeadToHead, Read(() => (TNetGameType)Field(F, "NetMode")));
                // The host is player 0; the program joined as player 1.
                Assert.Equal(1, Read(() => (int)Field(Setup, "fPlayerNo")));
                var players = Read(() => (TStringList)Field(Setup, "fPlayerList"));
                Assert.Equal("Alice,Bob", Read(() => players.get_ValueFromIndex(0) + "," + players.get_ValueFromIndex(1)));
                // the host's progress window, its caption the host's name
                var forms = Read(() => (TList)Field(Setup, "fPlayerProgressForms"));
                Assert.Equal("Alice", Read(() => ((TForm)forms.get_Items(0)).Caption));
            }
            finally { Finish(alice); }
        }

        [Fact]
        public void Battle_PiecesReachTheOtherPlayer_ScoresShown_WinnerAnnouncedAtTheEnd()
        {
            Player alice = PlayerHosts("Alice", TNetGameType.gtBattle);
            try
            {
                ProgramJoins("Bob");
                HostStarts(alice);
                List<int[]> empty = EmptyCells(Puzzle, Solution);
                int[] mine = empty[0];
                // The program places the first empty cell as player 1.
                PlaceByClick(mine[0], mine[1], mine[2]);
                Assert.True(Until(() => Read(() => alice.Pieces.Count) == 1), "the piece reaches the host");
                Assert.Equal("1 " + mine[0] + " " + mine[1] + " " + mine[2], alice.Pieces[0]);
                // Bob has the one piece placed so far.
                Assert.Equal("Bob 1,Alice 0", Read(() => string.Join(",", Enumerable.Range(0, Scores.lvScores.Items.Count).Select(i => Scores.lvScores.Items[i].Caption + " " + Scores.lvScores.Items[i].SubItems.get_Strings(0)))));
                // the host places the rest: each reaches the program's grid and scores; the last completes it
                string text = Dialogs(() =>
                {
                    // The host sends every other empty cell as player 0.
                    foreach (int[] c in empty.Skip(1)) Send(alice, 0, c[0], c[1], c[2]);
                    Assert.True(Until(() => Read(() => F.StatusBar1.Panels[3].Text) == S.srStatusGameComplete), "the game completes");
                });
                Assert.Equal(Solution, Read(() => F.GetGameGrid()));
                // Alice's score counts every empty cell except the one Bob placed.
                Assert.Contains("Alice won with a score of " + (empty.Count - 1) + ", in ", Flat(text));
            }
            finally { Finish(alice); }
        }

        [Fact]
        public void HeadToHead_TheOtherPlayersProgressWindowFollowsEachPiece_AndItsCompletionEndsTheGame()
        {
            Player bob = NewPlayer();
            try
            {
                ProgramHosts("Alice", TNetGameType.gtHeadToHead);
                PlayerJoins(bob, "Bob");
                // Start is enabled once a player has joined.
                Assert.True(Until(() => Read(() => Hosting.btnStart.Enabled)), "the player joins");
                Click(Hosting.btnStart);
                Assert.True(Until(() => bob.No == 1), "the player gets the game");
                var forms = Read(() => (TList)Field(Setup, "fPlayerProgressForms"));
                // Index 1 is the window for player 1, Bob.
                var progress = Read(() => (OtherPlayerProgressUnit.TfrmOtherPlayerProgress)forms.get_Items(1));
                Assert.Equal("Bob", Read(() => progress.Caption));
                Assert.True(Read(() => progress.Visible));
                List<int[]> empty = EmptyCells(Read(() => F.GetGameGrid()), Read(() => F.GetSolvedGrid()));
                // the program's own piece reaches the player
                PlaceByClick(empty[0][0], empty[0][1], empty[0][2]);
                Assert.True(Until(() => Read(() => bob.Pieces.Count) == 1), "the piece reaches the player");
                // The host's own piece goes out as player 0.
                Assert.Equal("0 " + empty[0][0] + " " + empty[0][1] + " " + empty[0][2], bob.Pieces[0]);
                // the player's pieces fill its progress window, not the program's grid; the last one completes it
                Send(bob, 1, empty[1][0], empty[1][1], empty[1][2]);
                Assert.True(Until(() => Read(() => ((sbyte[,])Field(progress, "fGrid"))[empty[1][0], empty[1][1]]) == empty[1][2]), "the progress window shows the piece");
                // The program's cell stays -1, because the other player's piece is not placed
                // there.
                Assert.Equal(-1, Read(() => Grid()[empty[1][0], empty[1][1]]));
                // No answers the keep-playing question, after which the progress windows are all
                // closed.
                string text = Dialogs(() =>
                {
                    foreach (int[] c in empty.Skip(2)) Send(bob, 1, c[0], c[1], c[2]);
                    // The program's cell comes last, so Bob's grid completes with his final piece.
                    Send(bob, 1, empty[0][0], empty[0][1], empty[0][2]);
                    Assert.True(Until(() => Read(() => F.StatusBar1.Panels[3].Text) == S.srStatusGameComplete), "the game ends");
                }, "IDNO");
                Assert.Contains("Bob has completed the puzzle. Do you want to keep playing?", Flat(text));
                Assert.Equal(0, Read(() => forms.Count));
            }
            finally { Finish(bob); }
        }

        [Fact]
        public void Cancel_TheHostsCancelIsShownAndPlayStaysSingle_AFullGameIsRefused()
        {
            Player alice = PlayerHosts("Alice", TNetGameType.gtBattle);
            var others = new List<Player>();
            try
            {
                string cancelled = Dialogs(() =>
                {
                    ProgramJoins("Bob");
                    Assert.True(Until(() => Read(() => alice.Udp.PlayerList.Count) == 2), "the program's join request reaches the host");
                    // The host stops while the program waits for the start.
                    program.Run(() => alice.Udp.StopHosting());
                    Assert.True(Until(() => Read(() => !Setup.panWaitingGameStart.Visible)), "the wait ends");
                });
                Assert.Contains(S.srHostCancelled, Flat(cancelled));
                Assert.True(Read(() => Setup.Visible), "back in the multiplayer form");
                // a new game filled by six other players: listed with 7 players, and refused
                program.Run(() => alice.Udp.StartHosting("Alice", TNetGameType.gtBattle));
                for (int i = 0; i < 6; i++)
                {
                    Player p = NewPlayer();
                    others.Add(p);
                    PlayerJoins(p, "P" + i);
                    // i + 2 counts the host, the players before this one, and this one.
                    Assert.True(Until(() => Read(() => alice.Udp.PlayerList.Count) == i + 2), "the host takes the player");
                }
                // The game whose players column reads 7.
                Func<TListItem> full = () => Enumerable.Range(0, Setup.lvGames.Items.Count).Select(k => Setup.lvGames.Items[k]).FirstOrDefault(g => g.SubItems.get_Strings(0) == "7");
                Assert.True(Until(() => Read(() => full() != null)), "the full game is listed");
                program.Run(() => full().Selected = true);
                string refused = Dialogs(() => Click(Setup.btnJoin));
                Assert.Contains(S.srMultiPlayerLimit, Flat(refused));
                Assert.False(EnterName.Visible, "no name is asked");
                Click((TButton)Read(() => Setup.FindComponent("btnCancel")));
                Assert.True(Until(() => !Setup.Visible), "the multiplayer form closes");
                Assert.Equal(TNetGameType.gtSingle, Read(() => (TNetGameType)Field(F, "NetMode")));
                // Cancel leaves no UDP thread and returns to single play.
                Assert.Null(Read(() => Field(Setup, "fUdpThread")));
            }
            finally { others.Add(alice); Finish(others.ToArray()); }
        }

        [Fact]
        public void Host_TheNamedGameOfTheChosenTypeIsFoundAndTheJoiningPlayerListed_StartSendsTheGrids()
        {
            Player bob = NewPlayer();
            try
            {
                ProgramHosts("Alice", TNetGameType.gtBattle);
                // The host lists itself first.
                Assert.Equal("Alice", Read(() => Hosting.lvPlayers.Items.Count == 1 ? Hosting.lvPlayers.Items[0].Caption : ""));
                Assert.False(Read(() => Hosting.btnStart.Enabled), "Start waits for a player");
                PlayerJoins(bob, "Bob");
                Assert.True(Until(() => Read(() => Hosting.lvPlayers.Items.Count) == 2), "the host's form lists the player");
                Assert.Equal("Alice", bob.Seen.PlayerName(0));
                Assert.Equal("Battle", bob.Seen.GameTypeText());
                Assert.Equal("Bob", Read(() => Hosting.lvPlayers.Items[1].Caption));
                Click(Hosting.btnStart);
                Assert.True(Until(() => bob.No >= 0), "the player gets the game");
                Assert.True(Until(() => Read(() => Scores.Visible)), "the scores are shown");
                // The player gets the program's grids and the player list with the host first.
                Assert.Equal(1, bob.No);
                Assert.Equal(Read(() => F.GetGameGrid()), bob.GameGrid);
                Assert.Equal(Read(() => F.GetSolvedGrid()), bob.SolvedGrid);
                Assert.Equal(new[] { "Alice", "Bob" }, Enumerable.Range(0, bob.Players.Count).Select(i => bob.Players.get_ValueFromIndex(i)).ToArray());
                Assert.Equal(S.srStatusPlaying, Read(() => F.StatusBar1.Panels[3].Text));
            }
            finally { Finish(bob); }
        }
    }
}
