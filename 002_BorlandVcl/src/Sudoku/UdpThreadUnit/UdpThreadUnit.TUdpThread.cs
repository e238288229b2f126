using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using TypesUnit;
using HostingInfoUnit;

namespace UdpThreadUnit
{
    // The multiplayer messages, as UDP datagrams of text between the players' programs. A background
    // thread per socket receives them; a utility window hands them to the main thread, where the events
    // are raised. The messages (hex fields are fixed width):
    //   SudokuLocateGame                          player -> address:GamePort, "do you host a game?"
    //   SudokuHostingInfo + THostingInfo.Encode   host -> player, the answer while the game is open
    //   SudokuJoinRequest + ident(8) + name       player -> host
    //   SudokuJoinRefused                         host -> player, the game is full or gone
    //   SudokuGameStart + no(2) + grid(81) + solved(81) + players' CommaText    host -> each player
    //   SudokuGameCancel                          host -> the players who joined, the host gave up
    //   SudokuGamePiecePlaced + no(2) + x(1) + y(1) + n(2)    player -> each other player (n 255 = erased)
    [TUnitName("UdpThreadUnit")]
    public class TUdpThread
    {
        // The game's one UDP port: a host takes its messages on it. Players use any free port.
        public static int GamePort = 38765;
        // The most players a game holds (srMultiPlayerLimit).
        public const int MaxPlayers = 7;

        private const string msgLocateGame = "SudokuLocateGame";
        private const string msgHostingInfo = "SudokuHostingInfo";
        private const string msgJoinRequest = "SudokuJoinRequest";
        private const string msgJoinRefused = "SudokuJoinRefused";
        private const string msgGameStart = "SudokuGameStart";
        private const string msgGameCancel = "SudokuGameCancel";
        private const string msgPiecePlaced = "SudokuGamePiecePlaced";
        /// <summary>
        /// A private window message, posted once per received datagram and handled only by this
        /// class's window.
        /// </summary>
        private const uint WM_UDPDATAGRAM = Messages.WM_USER + 1;

        public TGameStartNotification OnGameStartEvent;
        public TGameCancelNotification OnGameCancelEvent;
        public TGamePiecePlacedNotification OnPiecePlacedEvent;
        public THostingInfoNotification OnHostingInfoEvent;
        public TNewPlayerNotification OnNewPlayerEvent;

        private UdpClient FClient;          // this player's socket
        private UdpClient FHostSocket;      // the host's socket, on GamePort, while hosting
        private THostingInfo FHostingInfo;  // the game hosted here
        private TStringList FPlayerList = new TStringList();
        private bool FGameStarted;
        private int FJoinIdent;             // the game asked to join, 0 for none
        private uint FWindow;
        /// <summary>
        /// Set on the main thread by Terminate and read by the receive threads, hence volatile.
        /// </summary>
        private volatile bool FTerminated;
        private bool FHandling;             // an event is running on the main thread
        private readonly Queue<KeyValuePair<IPEndPoint, string>> FReceived = new Queue<KeyValuePair<IPEndPoint, string>>();

        public TUdpThread()
        {
            FWindow = WinUtils.AllocateHWnd(WndProc);
            // Port 0 lets the system pick a free port; the host's replies and the game messages
            // come back to it.
            FClient = new UdpClient(new IPEndPoint(IPAddress.Any, 0));
            Listen(FClient);
        }

        // The players of the game, "address:port=name"; the host is player 0.
        public TStringList PlayerList
        {
            get { return FPlayerList; }
        }

        public bool IsHosting()
        {
            return FHostingInfo != null;
        }

        // Asks the program at Address ("host" or "host:port") whether it hosts a game.
        public void LocateGameRequest(string Address)
        {
            try
            {
                Send(EndPoint(Address, GamePort), msgLocateGame);
            }
            catch (Exception)
            {
                // an address that does not resolve: no game there
            }
        }

        public void JoinRequest(int Ident, string Address, int Port, string Name)
        {
            FJoinIdent = Ident;
            FGameStarted = false;
            // The ident goes as eight hex digits, the width HandleJoinRequest reads back; the name
            // is the rest of the datagram.
            Send(EndPoint(Address, Port), msgJoinRequest + SysUtils.IntToHex(Ident, 8) + Name);
        }

        // Player is a line of PlayerList.
        public void SendMessage(string Player, string Msg)
        {
            int P = Player.IndexOf('=');
            string Address = P < 0 ? Player : Player.Substring(0, P);
            if (Address != "")
                Send(EndPoint(Address, GamePort), Msg);
        }

        // Opens a game on GamePort, the host as its first player.
        public void StartHosting(string PlayerName, TNetGameType GameType)
        {
            if (FHostSocket == null)
            {
                // exclusive: a second host on this machine is told the port is in use
                UdpClient Socket = new UdpClient(AddressFamily.InterNetwork);
                // Must be set before Bind: a second process binding GamePort then fails with a
                // SocketException, which is rethrown to the caller.
                Socket.Client.ExclusiveAddressUse = true;
                try
                {
                    Socket.Client.Bind(new IPEndPoint(IPAddress.Any, GamePort));
                }
                catch (SocketException)
                {
                    Socket.Close();
                    throw;
                }
                FHostSocket = Socket;
                Listen(FHostSocket);
            }
            FHostingInfo = new THostingInfo();
            FHostingInfo.GameIdent = NewGameIdent();
            FHostingInfo.GameType = GameType;
            FHostingInfo.ReplyPort = ((IPEndPoint)FHostSocket.Client.LocalEndPoint).Port;
            // The host's entry has no address, so SendMessage never sends to the host itself; each
            // player fills it in from the sender's address.
            FHostingInfo.PlayerHosts.Add("=" + PlayerName);
            // The same list object, so the players who join are also in PlayerHosts.
            FPlayerList = FHostingInfo.PlayerHosts;
            FGameStarted = false;
        }

        // A new type makes a new game for the players looking: their lists show it afresh.
        public void SetGameType(TNetGameType GameType)
        {
            if (FHostingInfo != null && FHostingInfo.GameType != GameType)
            {
                FHostingInfo.GameType = GameType;
                // Join requests that still carry the old ident are refused from now on.
                FHostingInfo.GameIdent = NewGameIdent();
            }
        }

        // Sends each player who joined the game, its number and the players.
        public void StartGame(string GameGrid, string SolvedGrid)
        {
            FGameStarted = true;
            // CommaText quotes names holding spaces, commas or quotes, so each player can split
            // the list back.
            string Players = FPlayerList.CommaText;
            // From 1, as entry 0 is the host. The player's number goes as two hex digits, and
            // MaxPlayers keeps it under 256.
            for (int I = 1; I < FPlayerList.Count; I++)
                SendMessage(FPlayerList.get_Strings(I), msgGameStart + SysUtils.IntToHex(I, 2) + GameGrid + SolvedGrid + Players);
        }

        // Cancels the hosted game before it starts and frees GamePort.
        public void StopHosting()
        {
            if (FHostingInfo == null)
                return;
            // Once the game has started the players are not told; only the hosting ends.
            if (!FGameStarted)
                for (int I = 1; I < FPlayerList.Count; I++)
                    SendMessage(FPlayerList.get_Strings(I), msgGameCancel);
            FHostingInfo = null;
            FPlayerList = new TStringList();
            FHostSocket.Close();
            FHostSocket = null;
        }

        public void Terminate()
        {
            StopHosting();
            FTerminated = true;
            // FTerminated is set first, so the receive loop stops instead of retrying on the
            // closed socket.
            FClient.Close();
            WinUtils.DeallocateHWnd(FWindow);
            // Zero stops the receive threads from posting to the freed window.
            FWindow = 0;
        }

        // Unique across the hosts a player may see, whatever their random seeds.
        private static int NewGameIdent()
        {
            // Clearing the sign bit and bit 0, then adding 1, gives 1 to 0x7FFFFFFF. It is never
            // 0, which FJoinIdent uses for none, and never negative, so it fits eight hex digits.
            // A hash of -1 gives 0x7FFFFFFF; a hash of 0 gives 1.
            return (Guid.NewGuid().GetHashCode() & 0x7FFFFFFE) + 1;
        }

        private static IPEndPoint EndPoint(string Address, int Port)
        {
            string Host = Address.Trim();
            int P = Host.LastIndexOf(':');
            // Only a single colon after the first character marks a port: "host:4000" gives port
            // 4000, while an IPv6 address, with several colons, keeps the given Port.
            if (P > 0 && Host.IndexOf(':') == P)
            {
                Port = int.Parse(Host.Substring(P + 1));
                Host = Host.Substring(0, P);
            }
            IPAddress A;
            // Only an IPv4 address is taken; a name with none leaves A null, and the IPEndPoint
            // constructor then throws.
            if (!IPAddress.TryParse(Host, out A))
                A = Array.Find(Dns.GetHostAddresses(Host), X => X.AddressFamily == AddressFamily.InterNetwork);
            return new IPEndPoint(A, Port);
        }

        private void Send(IPEndPoint To, string Msg)
        {
            // While hosting, everything leaves from GamePort, so the players see the host at the
            // address they put into the first entry of their list.
            byte[] Data = Encoding.UTF8.GetBytes(Msg);
            (FHostSocket ?? FClient).Send(Data, Data.Length, To);
        }

        private void Listen(UdpClient Socket)
        {
            Thread T = new Thread(delegate() { ReceiveLoop(Socket); });
            T.IsBackground = true;
            T.Start();
        }

        // Runs on the socket's thread: queues each datagram and wakes the main thread.
        private void ReceiveLoop(UdpClient Socket)
        {
            while (!FTerminated && Socket.Client != null)
            {
                IPEndPoint From = new IPEndPoint(IPAddress.Any, 0);
                byte[] Data;
                try
                {
                    Data = Socket.Receive(ref From);
                }
                catch (SocketException)
                {
                    continue; // closed, or a reset from a port no one listens on
                }
                catch (ObjectDisposedException)
                {
                    break;
                }
                // Queued under the same lock that WndProc takes to dequeue, as the two run on
                // different threads.
                lock (FReceived)
                {
                    FReceived.Enqueue(new KeyValuePair<IPEndPoint, string>(From, Encoding.UTF8.GetString(Data)));
                    if (FWindow != 0)
                        Borland.Vcl.Units.Windows.PostMessage(FWindow, WM_UDPDATAGRAM, 0, 0);
                }
            }
        }

        // The utility window's procedure, on the main thread.
        private void WndProc(ref TMessage Message)
        {
            if (Message.Msg != WM_UDPDATAGRAM)
            {
                Message.Result = Borland.Vcl.Units.Windows.DefWindowProc(FWindow, (uint)Message.Msg, Message.WParam, Message.LParam);
                return;
            }
            // One event at a time, as Synchronize delivers them: an event that processes messages (ShowGrid does)
            // leaves the next datagrams queued until it returns.
            if (FHandling)
                return;
            FHandling = true;
            try
            {
                // Drains everything queued, so posts that arrive meanwhile find an empty queue and
                // return at once.
                while (!FTerminated)
                {
                    KeyValuePair<IPEndPoint, string> Datagram;
                    lock (FReceived)
                    {
                        if (FReceived.Count == 0)
                            break;
                        Datagram = FReceived.Dequeue();
                    }
                    try
                    {
                        HandleMessage(Datagram.Key, Datagram.Value);
                    }
                    catch (Exception)
                    {
                        // A failing message is reported, and the rest of the queue is still
                        // handled.
                        Forms.Application.HandleException(this);
                    }
                }
            }
            finally
            {
                FHandling = false;
            }
        }

        private static int Hex(string S, int Index, int Length)
        {
            // Text that is not hex throws FormatException and a message that is too short throws
            // ArgumentOutOfRangeException; WndProc reports both.
            return Convert.ToInt32(S.Substring(Index, Length), 16);
        }

        private void HandleMessage(IPEndPoint From, string Msg)
        {
            if (Msg.StartsWith(msgPiecePlaced))
            {
                string S = Msg.Substring(msgPiecePlaced.Length);
                // S holds no(2) x(1) y(1) n(2): "0135FF" is player 1, x 3, y 5, n 255 (erased).
                if (OnPiecePlacedEvent != null)
                    OnPiecePlacedEvent(Hex(S, 0, 2), Hex(S, 2, 1), Hex(S, 3, 1), Hex(S, 4, 2));
            }
            else if (Msg == msgLocateGame)
            {
                // A game that has started no longer answers, so it drops out of the lists of the
                // players looking.
                if (FHostingInfo != null && !FGameStarted)
                    Send(From, msgHostingInfo + FHostingInfo.Encode());
            }
            else if (Msg.StartsWith(msgHostingInfo))
            {
                if (OnHostingInfoEvent != null)
                    OnHostingInfoEvent(From.Address.ToString(), THostingInfo.Decode(Msg.Substring(msgHostingInfo.Length)));
            }
            else if (Msg.StartsWith(msgJoinRequest))
                HandleJoinRequest(From, Msg.Substring(msgJoinRequest.Length));
            else if (Msg == msgJoinRefused || Msg == msgGameCancel)
            {
                // Only a player that asked to join and is still waiting reacts; stray or late
                // refusals are ignored.
                if (FJoinIdent != 0 && !FGameStarted && OnGameCancelEvent != null)
                    OnGameCancelEvent();
            }
            else if (Msg.StartsWith(msgGameStart))
            {
                // A start with no join request behind it, or a second start, is ignored.
                if (FJoinIdent == 0 || FGameStarted)
                    return;
                string S = Msg.Substring(msgGameStart.Length);
                FPlayerList = new TStringList();
                // The players' CommaText follows the two-digit number and the two 81-character
                // grids, from offset 164.
                FPlayerList.CommaText = S.Substring(2 + 81 + 81);
                // the host, known by where its message came from
                FPlayerList.set_Strings(0, From.ToString() + FPlayerList.get_Strings(0));
                FGameStarted = true;
                if (OnGameStartEvent != null)
                    OnGameStartEvent(FPlayerList, Hex(S, 0, 2), S.Substring(2, 81), S.Substring(2 + 81, 81));
            }
        }

        private void HandleJoinRequest(IPEndPoint From, string S)
        {
            // A request for a game whose type has since changed carries the old ident and is
            // refused.
            if (FHostingInfo == null || FGameStarted || Hex(S, 0, 8) != FHostingInfo.GameIdent)
            {
                Send(From, msgJoinRefused);
                return;
            }
            string Name = S.Substring(8);
            string Player = From.ToString();
            // The same address and port joining again only renames its entry and takes no new
            // place.
            int I = FPlayerList.IndexOfName(Player);
            if (I >= 0)
                FPlayerList.set_Strings(I, Player + "=" + Name);
            else if (FPlayerList.Count >= MaxPlayers)
            {
                // The count includes the host, so at most six players join.
                Send(From, msgJoinRefused);
                return;
            }
            else
                FPlayerList.Add(Player + "=" + Name);
            if (OnNewPlayerEvent != null)
                OnNewPlayerEvent(Name, From.Address.ToString(), From.Port);
        }
    }
}
