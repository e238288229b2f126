using System;
using System.Drawing;
using System.Collections;

namespace DailySudoku
{
    /// <summary>
    /// Implements the black and white bitmap encoding algorithm.
    /// <para />
    /// We receive a black and white bitmap as parameter, and return
    /// an expression in the following format:
    ///     X1,Y1;X2,Y2;...Xn,Yn;
    /// Here each (Xi, Yi) is a point where the pixel color is set (in this case black).
    /// The coordinates are from the upper left corner, by width and height.
    /// </summary>
    internal class cBmp
    {
        /// <summary>
        /// Number of encoded positions searched before and after the expected index when a point is
        /// out of place.
        /// </summary>
        public const int intThreshold = 3;

        /// <summary>
        /// Compares the bitmap points with a encoded set of points.
        /// </summary>
        /// <param name="strPointList">The encoded set of points.</param>
        /// <param name="Points">The list of points to compare.</param>
        /// <returns>True if the points match</returns>
        public static bool Compare(string strPointList, ArrayList Points)
        {
            // Starts at -1 so the first pre-increment compares against index 0.
            int intItem = -1;
            int intX0 = -1;
            int intY0 = -1;
            // Points.Count includes the reference point, so with 8 pixel points plus the reference
            // the test needs more than 6.75, i.e. 7 matches.
            int intCoincidences = 0;
            // Encoded lists end with ';', so the last element is empty and never matches a point.
            string[] strPoints = strPointList.Split(';');
            int intTmp;
            // Compare
            foreach (Point Item in Points)
            {
                // The first point is the top-left reference from GeneratePoints and is not
                // compared.
                if (intX0 < 0 || intY0 < 0)
                {
                    intX0 = Item.X;
                    intY0 = Item.Y;
                    // (-10, -10) is the blank-image marker from GeneratePoints; any list, even an
                    // empty one, matches a lone marker.
                    if (intX0 == -10 || intY0 == -10)
                    {
                        // Image is white.
                        if (Points.Count <= 1) return true;
                        return false;
                    }
                    continue;
                }
                intItem++;
                // More bitmap points than encoded entries means no match.
                if (intItem > strPoints.Length - 1) return false;
                // Points are matched in order, so both lists must be sorted by X, then Y, as
                // GeneratePoints produces them.
                if (strPoints[intItem] == Item.X + "," + Item.Y)
                    intCoincidences++;
                else
                {
                    // Not in position. But we will search point at intThreshhold points before and after.
                    for (intTmp = intItem - 1; (intTmp >= (intItem - intThreshold)) && (intTmp >= 0); intTmp--)
                        if (strPoints[intTmp] == Item.X + "," + Item.Y)
                        {
                            // Moving the index back means the following points are compared from
                            // this position.
                            intItem = intTmp;
                            intCoincidences++;
                            break;
                        }
                    // The backward loop ends with intTmp equal to intItem only when it found the
                    // point; the forward search stops before the trailing empty element.
                    if (intItem != intTmp)
                        // If we didn't found it before, search it forward.
                        for (intTmp = intItem + 1; (intTmp <= (intItem + intThreshold)) && (intTmp < (strPoints.Length - 1)); intTmp++)
                            if (strPoints[intTmp] == Item.X + "," + Item.Y)
                            {
                                intItem = intTmp;
                                intCoincidences++;
                                break;
                            }
                }
            }
            // If bitmap points have a 75% (at least) coincidences with encoded points, return true
            if (intCoincidences > Points.Count * 0.75) return true;
            return false;
        }

        /// <summary>
        /// Generates the list of points.
        /// </summary>
        /// <param name="Bmp">The bitmap to encode.</param>
        /// <returns>The top left reference followed by the points relative to it</returns>
        public static ArrayList GeneratePoints(Bitmap Bmp)
        {
            int intX, intY;
            int intDiffX = -1;
            int intDiffY = -1;
            int intCount;
            // Every non-black pixel is set to white in place, so the caller's bitmap changes and
            // later "not white" tests mean black.
            ArrayList Points = new ArrayList();
            // Clean the background
            for (intX = 0; intX < Bmp.Width; intX++)
                for (intY = 0; intY < Bmp.Width; intY++)
                    if (Bmp.GetPixel(intX, intY).ToArgb() != Color.Black.ToArgb()) Bmp.SetPixel(intX, intY, Color.White);
            // Search the left border
            for (intX = 0; intX < Bmp.Width; intX++)
            {
                // The left border is the first column holding any black pixel.
                for (intY = 0; intY < Bmp.Height; intY++)
                    if (Bmp.GetPixel(intX, intY).ToArgb() != Color.White.ToArgb())
                    {
                        intDiffX = intX;
                        break;
                    }
                if (intDiffX >= 0)
                    break;
            }
            // border not found
            if (intDiffX < 0)
            {
                // A blank image yields only the marker point, which Compare treats as a match.
                Points.Add(new Point(-10, -10));
                return Points;
            }
            // Search the upper border
            for (intY = 0; intY < Bmp.Height; intY++)
            {
                for (intX = 0; intX < Bmp.Width; intX++)
                    if (Bmp.GetPixel(intX, intY).ToArgb() != Color.White.ToArgb())
                    {
                        intDiffY = intY;
                        break;
                    }
                if (intDiffY >= 0)
                    break;
            }
            // border not found
            if (intDiffY < 0)
            {
                Points.Add(new Point(-10, -10));
                return Points;
            }
            // don't let intDiffX or intDiffY to get 0
            if (intDiffX <= 0) intDiffX = 1;
            if (intDiffY <= 0) intDiffY = 1;
            // add the top left reference
            Points.Add(new Point(intDiffX, intDiffY));
            // Check the position of each pixel
            for (intX = intDiffX; intX < Bmp.Width - 1; intX++)
                for (intY = intDiffY; intY < Bmp.Height - 1; intY++)
                {
                    // Only black pixels with exactly two black 4-neighbours are kept.
                    if (Bmp.GetPixel(intX, intY).ToArgb() != Color.Black.ToArgb())
                        continue;
                    intCount = 0;
                    if (Bmp.GetPixel(intX, intY - 1).ToArgb() != Color.White.ToArgb())
                        intCount++;
                    if (Bmp.GetPixel(intX, intY + 1).ToArgb() != Color.White.ToArgb())
                        intCount++;
                    if (Bmp.GetPixel(intX - 1, intY).ToArgb() != Color.White.ToArgb())
                        intCount++;
                    if (Bmp.GetPixel(intX + 1, intY).ToArgb() != Color.White.ToArgb())
                        intCount++;
                    if (intCount != 2)
                        continue;
                    // add the point
                    Points.Add(new Point(intX - intDiffX, intY - intDiffY));
                }
            // Points come out column by column, top to bottom, matching the order Compare expects.
            return Points;
        }
    }
}
