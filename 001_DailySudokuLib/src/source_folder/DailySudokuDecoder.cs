using System;
using System.IO;
using System.Drawing;
using System.Text;

namespace DailySudoku
{
    /// <summary>
    /// Reads a 9x9 board image cell by cell and matches each cell against the encoded digit shapes.
    /// </summary>
    public class DailySudokuDecoder
    {
        /// <summary>
        /// The first index selects the horizontal pixel position, the second the vertical one.
        /// </summary>
        private uint[,] Board = new uint[9, 9];
        private Bitmap bmpBoard;
        private string[] Numbers;
        private Graphics gfxBoard;

        /// <summary>
        /// Decodes the image stream.
        /// </summary>
        /// <param name="InStream">The image stream</param>
        /// <returns>The game state as INI-style text</returns>
        public string DecodeImage(Stream InStream)
        {
            StringBuilder oState = new StringBuilder();
            bmpBoard = (Bitmap)Bitmap.FromStream(InStream);
            gfxBoard = Graphics.FromImage(bmpBoard);
            uint uRow;
            uint uCol;
            uint uId;
            // Each cell is copied into this 30x30 bitmap before encoding.
            Bitmap bmpCell = new Bitmap(30, 30);
            Graphics gfxCell;
            gfxCell = Graphics.FromImage(bmpCell);
            // Index 0 stands for an empty cell: a white cell matches any list, and id 0 is tried
            // first.
            Numbers = new string[10];
            // In this array are the "points" where we can have a black pixel for each number, in a encoded form.
            // Check cBmp.GeneratePoints for more details.
            Numbers[0] = "";
            Numbers[1] = "1,4;2,4;3,3;4,2;4,18;5,1;5,18;";
            Numbers[2] = "0,17;0,18;1,3;1,15;1,16;2,2;2,4;2,13;2,14;2,15;3,1;3,2;3,12;3,13;4,1;5,0;7,0;8,1;8,9;8,10;9,1;9,2;9,8;9,9;10,2;10,8;11,3;11,7;11,17;11,18;";
            Numbers[3] = "1,4;1,5;1,16;2,16;2,17;3,17;4,1;4,18;5,0;6,0;6,9;6,18;7,1;7,8;7,17;8,1;8,9;8,17;9,1;9,8;10,2;10,7;10,10;11,4;11,5;11,11;11,15;";
            Numbers[4] = "0,12;0,13;1,11;7,2;7,3;8,1;8,18;9,18;12,12;12,13;";
            Numbers[5] = "0,6;0,9;0,16;1,0;1,2;1,3;1,4;1,5;1,9;1,16;1,17;2,17;3,18;4,7;5,6;5,18;6,6;6,17;7,7;7,17;8,7;8,8;8,16;8,17;9,8;9,16;10,0;10,1;10,9;10,15;11,12;11,13;";
            Numbers[6] = "0,5;0,6;0,7;0,8;0,12;0,13;0,14;0,15;1,11;1,15;1,16;2,16;2,17;3,17;4,1;4,8;4,18;5,0;5,7;6,0;6,7;6,18;7,1;7,8;7,17;8,1;8,2;8,8;8,9;8,16;8,17;9,2;9,3;9,5;9,9;9,16;10,4;10,5;10,10;10,15;11,12;11,13;";
            Numbers[7] = "0,0;0,1;3,14;3,16;3,17;3,18;4,13;4,15;11,0;11,1;";
            Numbers[8] = "0,4;0,5;0,13;0,14;1,3;1,6;1,11;1,16;2,7;2,10;2,17;3,9;3,10;3,17;4,1;4,8;4,17;5,0;5,18;6,0;7,1;7,18;8,1;8,8;8,17;9,1;9,7;9,9;9,10;9,16;9,17;10,2;10,7;10,10;10,16;11,4;11,5;11,11;11,15;";
            Numbers[9] = "0,5;0,6;1,3;1,9;2,2;2,10;2,15;2,16;2,17;3,1;3,2;3,10;3,17;4,1;4,10;4,17;5,0;5,11;5,18;6,0;6,11;6,18;7,1;7,10;7,17;8,1;9,1;9,2;9,15;9,16;10,2;10,3;10,4;10,7;10,16;11,4;11,5;11,6;11,14;";
            // Search numbers
            for (uRow = 0; uRow < 9; uRow++)
                for (uCol = 0; uCol < 9; uCol++)
                {
                    // The source X offset comes from uRow and the Y offset from uCol.
                    gfxCell.DrawImage(bmpBoard, new Rectangle(0, 0, 30, 30),
                                      GetPixel(uRow), GetPixel(uCol), 30, 30, GraphicsUnit.Pixel);
                    // 10 marks an unrecognised cell, since valid ids run from 0 to 9.
                    Board[uRow, uCol] = 10;
                    // Ids are tried in ascending order and the first match wins; the points are
                    // regenerated for every candidate.
                    for (uId = 0; uId <= 9; uId++)
                        if (cBmp.Compare(Numbers[uId], cBmp.GeneratePoints(bmpCell)))
                        {
                            Board[uRow, uCol] = uId;
                            break;
                        }
                    if (Board[uRow, uCol] == 10)
                        Console.WriteLine("Proccess failed. Couldn't recognize the number at " + uRow + ", " + uCol + ".");
                }
            // Write the grid
            StringWriter oStream = new StringWriter(oState);

            oStream.WriteLine("[Game]");
            oStream.WriteLine("InPlay=0");
            oStream.WriteLine("Timer=0");
            oStream.WriteLine("BestTime=-1");
            oStream.WriteLine("BestName=");
            oStream.WriteLine("Difficulty=0");
            oStream.WriteLine("[Grids]");
            oStream.Write("StartGrid=");
            // uCol is the outer loop, so cells are written top row first, left to right, with '_'
            // for empty cells.
            for (uCol = 0; uCol < 9; uCol++)
                for (uRow = 0; uRow < 9; uRow++)
                    if (Board[uRow, uCol] == 0)
                        oStream.Write("_");
                    else
                        oStream.Write(Board[uRow, uCol]);
            oStream.Write("\n");
            oStream.Close();
            return oState.ToString();
        }

        /// <summary>
        /// Gets the pixel position of a cell in the board image.
        /// </summary>
        /// <param name="x">The cell position</param>
        /// <returns>The pixel position for the top left corner</returns>
        public uint GetPixel(uint x)
        {

            /* Each element in the following expression is the spacing between
             * beginning of the cell and the end:
             *        5      : the margin
             *        x / 3  : the margin padding
             *        x * 32 : the number and the bold line cell
             *        x * 2  : the cells borders
             *        x / 3* : the bold lines
             *        4      : the size of a bold border
             *        x % 3  : the padding for every 3 numbers
             *        x / 3  : the padding for every 3 numbers padding
             *        1      : the padding for the third in a row number */
            uint y = 5 + x / 3 + x * 32 + x * 2 + x / 3 * 4 + x % 3 + x / 3 + (uint)(x % 3 == 2 ? 1 : 0);
            // Skip first pixel
            y++;
            // For x = 0 this gives 6, x = 1 gives 41, x = 3 gives 114 and x = 8 gives 293, so the
            // last 30-pixel cell ends at 323.
            return y;
        }
    }
}
