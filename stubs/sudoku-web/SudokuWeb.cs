// Stand-in for the puzzle web site that Windows Sudoku talks to: the daily puzzle site (the board image that
// actDailySudokuExecute downloads from "http://" + the DailySudokuUrl preference) and the game's own site with
// querygames.pl and publish.pl (under the PublishedGamesUrl preference). A plain HTTP server on 127.0.0.1.
//
//   usage: mono SudokuWeb.exe PORT [PUZZLE]
//     PUZZLE: the daily puzzle, 81 characters row by row (1-9, and '_', '0' or '.' for an empty cell), or a file
//     whose first line holds them. Without it the daily image is not served.
//
//   GET  /daily.png          the daily puzzle drawn as the board image that DailySudokuDecoder reads
//   GET  /querygames.pl?count=N&gamever=V&difficulty=TEXT
//                            the first N games published with that game version and difficulty ("very easy" ...),
//                            as <games><game><startgrid/><solvedgrid/><besttime/><bestplayer/><timesplayed/>
//                            <timessolved/></game>...</games>
//   POST /publish.pl         lines name=value: gamever, startgrid, solvedgrid, playername, playertime, difficulty
//                            (0 = very easy ... 4 = very hard). The game is kept in memory (one entry per start grid
//                            and game version); the reply is two lines, the times played and the times solved
//                            ("1", "1" for a first publication); a faster time becomes the best time and player.
//
// It prints "listening on http://127.0.0.1:PORT/" once it accepts requests, and runs until it is ended.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Security;
using System.Text;

namespace SudokuWeb
{
    class TPublishedGame
    {
        public string GameVer, StartGrid, SolvedGrid, Difficulty, BestPlayer;
        public int BestTime, TimesPlayed, TimesSolved;
    }

    static class TSudokuWeb
    {
        static readonly string[] Difficulties = { "very easy", "easy", "medium", "hard", "very hard" };
        static readonly List<TPublishedGame> Games = new List<TPublishedGame>();
        static byte[] DailyImage;

        // The digit shapes of the board image, one string a pixel row ('#' black). The decoder knows a digit by its
        // black pixels that have exactly two black neighbours (left, right, up, down), measured from the digit's top
        // left: these shapes give the points its tables list for each digit.
        static readonly string[][] Glyphs =
        {
            null,
            // 1
            new[] { ".......#", ".....###", "....####", "...##..#", ".#####..", ".#......", "........", "........",
                    "........", "........", "........", "........", "........", "........", "........", "........",
                    "........", "........", "....###.", "....#...", "#......." },
            // 2
            new[] { ".....###......", "...#######...#", "..##.....#####", ".##........###", ".##..........#",
                    ".#............", ".............#", "...........###", ".........#####", "........##...#",
                    "........#.....", "........#.....", "...##.........", "..##..........", "..#...........",
                    ".##...........", ".#...........#", "##.........###", "###........###", ".............#" },
            // 3
            new[] { ".....##......#", "....##########", "....#.....####", ".............#", ".###########..",
                    ".###########..", ".............#", "..........####", ".......#######", "......###....#",
                    "......#...###.", "..........##..", "..........#...", "..............", "..............",
                    ".#.........##.", ".##........#..", "..########....", "....###.......", "..............",
                    "#............." },
            // 4
            new[] { "..............#", "........##.....", ".......##......", ".......###.....", "...............",
                    "...............", "...............", "...............", "...............", "...............",
                    "...............", ".##...........#", "##..........###", "###.........###", "..............#",
                    "...............", "...............", "...............", "........###....", "........#......" },
            // 5
            new[] { ".##########...", ".##########...", ".#............", ".#............", ".#............",
                    ".#............", "###..##.......", "#...#####....#", "....#...######", "###.......####",
                    "#............#", "..............", "...........###", "...........##.", "............##",
                    "#.........###.", "##......######", ".########.....", "...###........" },
            // 6
            new[] { ".....##.......", "....#####.....", "....#...##....", ".........###..", "..........#...",
                    "##.......##...", "#........#....", "#....##.......", "##..#####.....", "....#...####..",
                    "..........#...", ".##########...", "############..", "#..........##.", "#............#",
                    "##........####", ".##.....######", "..#######....#", "....###......." },
            // 7
            new[] { "############", "############", "............", "............", "............", "............",
                    "............", "............", "............", "............", "............", "............",
                    "............", "....##......", "...##.......", "...##.......", "...#........", "...#........",
                    "...##......." },
            // 8
            new[] { ".....##......#", "....##########", "....#.....####", ".##.........##", "##.........###",
                    "##.........###", ".#####..#....#", "..###...####..", "....#...#.....", "...###.###...#",
                    "..##.....#####", ".##........###", ".###.........#", "##............", "#########....#",
                    ".#######...###", ".#....##.#####", ".#########...#", ".#...###......" },
            // 9
            new[] { ".....##.......", "...#######....", "..##.....##...", ".##.......#...", ".###......##..",
                    "##.........#..", "###........#..", "..........###.", ".#........#...", ".#............",
                    ".########.....", ".#...##.......", "..............", ".............#", "...........###",
                    "..##.....#####", "..#......##..#", "..#######.....", ".....##......." },
        };

        static int Main(string[] Args)
        {
            if (Args.Length < 1)
            {
                Console.Error.WriteLine("usage: SudokuWeb.exe PORT [PUZZLE or a file holding it]");
                return 2;
            }
            if (Args.Length > 1)
            {
                string Puzzle = File.Exists(Args[1]) ? File.ReadAllLines(Args[1])[0].Trim() : Args[1];
                if (Puzzle.Length != 81)
                {
                    Console.Error.WriteLine("the puzzle has 81 characters, not " + Puzzle.Length);
                    return 2;
                }
                DailyImage = DrawBoard(Puzzle);
            }
            var Listener = new HttpListener();
            Listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(Args[0]) + "/");
            Listener.Start();
            Console.WriteLine("listening on http://127.0.0.1:" + Args[0] + "/");
            Console.Out.Flush();
            while (true)
            {
                HttpListenerContext Context = Listener.GetContext();
                try { Answer(Context); }
                catch (Exception E) { Console.Error.WriteLine(E); }
                finally { Context.Response.Close(); }
            }
        }

        static void Answer(HttpListenerContext Context)
        {
            HttpListenerRequest Request = Context.Request;
            string Path = Request.Url.AbsolutePath;
            Console.WriteLine(Request.HttpMethod + " " + Request.RawUrl);
            if (Request.HttpMethod == "GET" && Path == "/daily.png" && DailyImage != null)
                Reply(Context, "image/png", DailyImage);
            else if (Request.HttpMethod == "GET" && Path.EndsWith("/querygames.pl"))
                Reply(Context, "text/xml", Encoding.ASCII.GetBytes(QueryGames(Request.QueryString["count"],
                    Request.QueryString["gamever"], Request.QueryString["difficulty"])));
            else if (Request.HttpMethod == "POST" && Path.EndsWith("/publish.pl"))
            {
                string Body;
                using (var Reader = new StreamReader(Request.InputStream, Encoding.ASCII))
                    Body = Reader.ReadToEnd();
                Reply(Context, "text/plain", Encoding.ASCII.GetBytes(Publish(Body)));
            }
            else
            {
                Context.Response.StatusCode = 404;
                Reply(Context, "text/plain", Encoding.ASCII.GetBytes("not found: " + Path + "\r\n"));
            }
        }

        static void Reply(HttpListenerContext Context, string ContentType, byte[] Body)
        {
            Context.Response.ContentType = ContentType;
            Context.Response.ContentLength64 = Body.Length;
            Context.Response.OutputStream.Write(Body, 0, Body.Length);
        }

        static string QueryGames(string Count, string GameVer, string Difficulty)
        {
            int Max;
            if (!int.TryParse(Count, out Max)) Max = 10;
            var Xml = new StringBuilder("<games>");
            foreach (TPublishedGame Game in Games)
            {
                if (Max <= 0) break;
                if (Game.GameVer != GameVer || !string.Equals(Game.Difficulty, Difficulty, StringComparison.OrdinalIgnoreCase))
                    continue;
                Max--;
                Xml.Append("<game><startgrid>" + Game.StartGrid + "</startgrid><solvedgrid>" + Game.SolvedGrid +
                    "</solvedgrid><besttime>" + Game.BestTime + "</besttime><bestplayer>" +
                    SecurityElement.Escape(Game.BestPlayer) + "</bestplayer><timesplayed>" + Game.TimesPlayed +
                    "</timesplayed><timessolved>" + Game.TimesSolved + "</timessolved></game>");
            }
            return Xml.Append("</games>").ToString();
        }

        static string Publish(string Body)
        {
            var Values = new Dictionary<string, string>();
            foreach (string Line in Body.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int Eq = Line.IndexOf('=');
                if (Eq > 0) Values[Line.Substring(0, Eq)] = Line.Substring(Eq + 1);
            }
            string Value(string Name) { string V; return Values.TryGetValue(Name, out V) ? V : ""; }
            int Level, Time;
            if (Value("startgrid").Length != 81 || Value("solvedgrid").Length != 81 ||
                !int.TryParse(Value("difficulty"), out Level) || Level < 0 || Level >= Difficulties.Length ||
                !int.TryParse(Value("playertime"), out Time))
                return "0\r\n0\r\n";
            TPublishedGame Game = Games.Find(G => G.GameVer == Value("gamever") && G.StartGrid == Value("startgrid"));
            if (Game == null)
            {
                Game = new TPublishedGame { GameVer = Value("gamever"), StartGrid = Value("startgrid"),
                    SolvedGrid = Value("solvedgrid"), Difficulty = Difficulties[Level], BestTime = -1, BestPlayer = "" };
                Games.Add(Game);
            }
            Game.TimesPlayed++;
            Game.TimesSolved++;
            if (Game.BestTime == -1 || Time < Game.BestTime)
            {
                Game.BestTime = Time;
                Game.BestPlayer = Value("playername");
            }
            return Game.TimesPlayed + "\r\n" + Game.TimesSolved + "\r\n";
        }

        // The left (or top) pixel of a cell's 30 x 30 area: a 5-pixel margin, cells 32 pixels apart plus 2-pixel
        // borders, a bold 4-pixel border after each third cell, and the padding of the site's layout.
        static int CellPixel(int X)
        {
            return 5 + X / 3 + X * 32 + X * 2 + X / 3 * 4 + X % 3 + X / 3 + (X % 3 == 2 ? 1 : 0) + 1;
        }

        // The board: white, grid lines in the gaps between the cells' areas (bold around each box), each given digit
        // drawn black in the middle of its cell's area.
        static byte[] DrawBoard(string Puzzle)
        {
            const int Size = 330, Cell = 30;
            using (var Board = new Bitmap(Size, Size))
            {
                using (Graphics G = Graphics.FromImage(Board))
                {
                    G.Clear(Color.White);
                    for (int K = 0; K <= 9; K++)
                    {
                        int From = K == 0 ? 0 : CellPixel(K - 1) + Cell, To = K == 9 ? Size : CellPixel(K);
                        int Width = K % 3 == 0 ? 4 : 2, Start = From + (To - From - Width) / 2;
                        G.FillRectangle(Brushes.Black, Start, 0, Width, Size);
                        G.FillRectangle(Brushes.Black, 0, Start, Size, Width);
                    }
                }
                for (int I = 0; I < 81; I++)
                {
                    int Digit = Puzzle[I] - '0';
                    if (Digit < 1 || Digit > 9) continue;
                    string[] Glyph = Glyphs[Digit];
                    int Left = CellPixel(I % 9) + (Cell - Glyph[0].Length) / 2, Top = CellPixel(I / 9) + (Cell - Glyph.Length) / 2;
                    for (int Y = 0; Y < Glyph.Length; Y++)
                        for (int X = 0; X < Glyph[Y].Length; X++)
                            if (Glyph[Y][X] == '#') Board.SetPixel(Left + X, Top + Y, Color.Black);
                }
                using (var Png = new MemoryStream())
                {
                    Board.Save(Png, ImageFormat.Png);
                    return Png.ToArray();
                }
            }
        }
    }
}
