/*
 * Draws a 330 by 330 board in memory, stamps a digit shape in each filled cell at the position the
 * decoder itself reports for that row and column, and hands the PNG to DecodeImage. Because the
 * same GetPixel places the shapes and is used by the decoder, drawing and reading agree on where
 * each cell lies.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using DailySudoku;
using Xunit;

namespace Sudoku.Tests
{
    // Decoding the Daily Sudoku: a board image in, the game as INI text out.
    public class DailySudokuDecoderTests
    {
        // Digit shapes whose corner pixels (black pixels with two black neighbours) are the
        // points that the decoder's own tables list for 1, 4 and 7.
        static readonly string[][] Glyphs =
        {
            null,
            new[] { ".....#.#", "#.#..#..", "..#####.", "#.##.#.#", ".##.#..#", ".#......", "...#.#.#",
                    ".....#.#", "##.#....", "..#.#...", "#.#..#..", ".#....#.", ".....#.#", ".#...#..",
                    ".#......", "..#...#.", "#....#..", ".#.###.#", "#.#.##..", "#..#..#.", ".#....#." },
            null, null,
            new[] { ".#...#.###..#.#", "#...###.#..##.#", ".#.....##...#..", "#.####.###.....", "...##.#...#.#.#",
                    "#.###.#.#.#.#.#", "....##.......#.", "##..#..##.##..#", "......#.....##.", ".#...#....##...",
                    "#..#..........#", "###...##...###.", "#...........#..", "#.....#.....#..", "#.#.#.....#.#.#",
                    "....##.....#...", ".##.#.#.#.#....", "#......#####...", "#.#..##.##...#.", ".#..#.....##..#",
                    "#..#..##.#..##." },
            null, null,
            new[] { "##.#.#...###.#", "#.#.......##..", "#.#...#.#.#..#", "....####.#.#.#", "#.#..#..#.....",
                    "##.#..#.#.#...", "#..#.#.#.#.###", ".#......#...#.", "###...###.....", ".#.#...#####..",
                    "#.#.#..#.##.#.", "..#..#..####..", "#...#.#...#..#", ".##.#..#....#.", "...##.#.#...##",
                    ".#.##.....#.#.", "#..#.#.......#", ".#.#....##...#", "#..#......#.#.", ".#.##.#...#..#",
                    "#..#.......#.#" },
        };

        /// <summary>
        /// Puzzle is 81 characters, row by row; '_' leaves a cell white, and any other character
        /// must index an entry of Glyphs that is not null, so only 1, 4 and 7 can be drawn.
        /// </summary>
        static MemoryStream DrawBoard(DailySudokuDecoder decoder, string puzzle)
        {
            var board = new Bitmap(330, 330);
            using (var g = Graphics.FromImage(board))
                g.Clear(Color.White);
            for (int i = 0; i < 81; i++)
            {
                if (puzzle[i] == '_')
                    continue;
                string[] glyph = Glyphs[puzzle[i] - '0'];
                // Column is i % 9 and row is i / 9; for i = 10 that is column 1, row 1, and the
                // shape starts 5 pixels right of and below the reported origin of each.
                int left = (int)decoder.GetPixel((uint)(i % 9)) + 5, top = (int)decoder.GetPixel((uint)(i / 9)) + 5;
                for (int y = 0; y < glyph.Length; y++)
                    for (int x = 0; x < glyph[y].Length; x++)
                        if (glyph[y][x] == '#')
                            board.SetPixel(left + x, top + y, Color.Black);
            }
            var png = new MemoryStream();
            board.Save(png, ImageFormat.Png);
            // Rewinding is needed because Save leaves the stream at its end, where the decoder
            // would find no data.
            png.Position = 0;
            return png;
        }

        [Fact]
        public void DecodeImage_ReadsEachCellOfTheBoardIntoTheStartGrid()
        {
            // Only the digits that have shapes in Glyphs appear, spread over different rows and
            // columns.
            const string puzzle =
                "1___4___7" + "_4_______" + "__7____1_" + "_________" + "____1____" +
                "_________" + "_7____4__" + "_______7_" + "4___1___1";
            var decoder = new DailySudokuDecoder();

            string game = decoder.DecodeImage(DrawBoard(decoder, puzzle));

            // Carriage returns are dropped so either line ending passes, and the last empty string
            // comes from the newline that ends the text; the game fields are expected at their
            // new-game values.
            Assert.Equal(new[] { "[Game]", "InPlay=0", "Timer=0", "BestTime=-1", "BestName=", "Difficulty=0",
                                 "[Grids]", "StartGrid=" + puzzle, "" }, game.Replace("\r", "").Split('\n'));
        }
    }
}
