/*
 * Removes Sudoku candidates from the per-cell grid Poss[x, y][digit] using subset and wing
 * techniques. The three pattern methods work the same way. Each builds nine bitmasks for one row,
 * column or 3x3 sector and asks FindBitMaskPattern for a pattern of Size using Combos. It then
 * clears every candidate outside what the returned patternBits and patternIndices select.
 * FindXYZWing instead pairs a pivot cell with partners in its row, column and sector, and hands
 * each pair to FindXYZWing3rdPart. Every method returns true when a candidate was cleared, and
 * later units read the grid after earlier removals.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using ConstsUnit;

namespace MainUnit
{
    [TUnitName("MainUnit")]
    public partial class TfrmMain : TForm
    {
        /// <summary>
        /// Naked subsets: each mask stands for one cell of the unit. On success, patternBits
        /// selects candidate indices and patternIndices selects the unit positions that hold them,
        /// and those candidates are cleared from every other position. There is one
        /// FindBitMaskPattern call per unit, so at most one pattern per unit is applied per call.
        /// </summary>
        internal bool FindNakedPattern(ref bool[,][] Poss, 
            [In] TStringList Combos, [In] int Size)
        {
            bool changed = false;
            // Reused for every unit; all nine entries are rewritten before each FindBitMaskPattern
            // call, so nothing carries over from the previous unit.
            int[] masks = new int[9];
            // Outputs of FindBitMaskPattern, read only after it returns true.
            int patternBits = 0, patternIndices = 0;

            for (int y = 0; y < 9; y++)
            {
                for (int x = 0; x < 9; x++)
                    masks[x] = GetCellMask(Poss, x, y);
                if (FindBitMaskPattern(masks, Size, Combos, ref patternBits, ref patternIndices))
                {
                    for (int i = 0; i < 9; i++)
                    {
                        if ((patternBits & 1 << i) == 0)
                            continue;
                        for (int x = 0; x < 9; x++)
                        {
                            // Example: a pattern over candidate indices 3 and 7 at x=1 and x=5
                            // gives patternIndices bits 1 and 5, so indices 3 and 7 are cleared in
                            // the other seven cells of row y.
                            if (Poss[x, y][i] && (patternIndices & 1 << x) == 0)
                            {
                                Poss[x, y][i] = false;
                                changed = true;
                            }
                        }
                    }
                }
            }

            for (int x = 0; x < 9; x++)
            {
                for (int y = 0; y < 9; y++)
                    masks[y] = GetCellMask(Poss, x, y);
                if (FindBitMaskPattern(masks, Size, Combos, ref patternBits, ref patternIndices))
                {
                    for (int i = 0; i < 9; i++)
                    {
                        if ((patternBits & 1 << i) == 0)
                            continue;
                        for (int y = 0; y < 9; y++)
                        {
                            if (Poss[x, y][i] && (patternIndices & 1 << y) == 0)
                            {
                                Poss[x, y][i] = false;
                                changed = true;
                            }
                        }
                    }
                }
            }

            for (int sector = 0; sector < 9; sector++)
            {
                int sx = CalcSectorX(sector);
                int sy = CalcSectorY(sector);
                for (int cell = 0; cell < 9; cell++)
                {
                    // Cell numbers run left to right, then top to bottom inside the sector, so
                    // cell 5 maps to (sx + 2, sy + 1). The clearing loop repeats this mapping so
                    // that patternIndices bits line up with the masks entries.
                    int cx = sx + cell % 3;
                    int cy = sy + cell / 3;
                    masks[cell] = GetCellMask(Poss, cx, cy);
                }
                if (FindBitMaskPattern(masks, Size, Combos, ref patternBits, ref patternIndices))
                {
                    for (int i = 0; i < 9; i++)
                    {
                        if ((patternBits & 1 << i) == 0)
                            continue;
                        for (int cell = 0; cell < 9; cell++)
                        {
                            int cx = sx + cell % 3;
                            int cy = sy + cell / 3;
                            if (Poss[cx, cy][i] && (patternIndices & 1 << cell) == 0)
                            {
                                Poss[cx, cy][i] = false;
                                changed = true;
                            }
                        }
                    }
                }
            }
            return changed;
        }

        /// <summary>
        /// Hidden subsets: here the two outputs swap roles. Each mask is built per digit,
        /// patternBits is read as unit positions and patternIndices as digits. Inside the selected
        /// cells, every candidate outside the digit set is removed.
        /// </summary>
        internal bool FindHiddenPattern(ref bool[,][] Poss, 
            [In] TStringList Combos, [In] int Size)
        {
            bool changed = false;
            int[] masks = new int[9];
            int patternBits = 0, patternIndices = 0;

            for (int y = 0; y < 9; y++)
            {
                for (int digit = 0; digit < 9; digit++)
                    masks[digit] = GetRowMask(Poss, y, digit);
                if (FindBitMaskPattern(masks, Size, Combos, ref patternBits, ref patternIndices))
                {
                    for (int x = 0; x < 9; x++)
                    {
                        if ((patternBits & 1 << x) == 0)
                            continue;
                        for (int digit = 0; digit < 9; digit++)
                        {
                            // Example: if patternBits holds bits 0 and 4 and patternIndices holds
                            // digit indices 2 and 6, cells x=0 and x=4 of row y lose every
                            // candidate except 2 and 6.
                            if (Poss[x, y][digit] && (patternIndices & 1 << digit) == 0)
                            {
                                Poss[x, y][digit] = false;
                                changed = true;
                            }
                        }
                    }
                }
            }

            for (int x = 0; x < 9; x++)
            {
                for (int digit = 0; digit < 9; digit++)
                    masks[digit] = GetColumnMask(Poss, x, digit);
                if (FindBitMaskPattern(masks, Size, Combos, ref patternBits, ref patternIndices))
                {
                    for (int y = 0; y < 9; y++)
                    {
                        if ((patternBits & 1 << y) == 0)
                            continue;
                        for (int digit = 0; digit < 9; digit++)
                        {
                            if (Poss[x, y][digit] && (patternIndices & 1 << digit) == 0)
                            {
                                Poss[x, y][digit] = false;
                                changed = true;
                            }
                        }
                    }
                }
            }

            for (int sector = 0; sector < 9; sector++)
            {
                int sx = CalcSectorX(sector);
                int sy = CalcSectorY(sector);
                for (int digit = 0; digit < 9; digit++)
                    masks[digit] = GetSectorMask(Poss, sx, sy, digit);
                if (FindBitMaskPattern(masks, Size, Combos, ref patternBits, ref patternIndices))
                {
                    for (int cell = 0; cell < 9; cell++)
                    {
                        int cx = sx + cell % 3;
                        int cy = sy + cell / 3;
                        // In a sector, patternBits is indexed by the cell number, not by x or y.
                        if ((patternBits & 1 << cell) == 0)
                            continue;
                        for (int digit = 0; digit < 9; digit++)
                        {
                            if (Poss[cx, cy][digit] && (patternIndices & 1 << digit) == 0)
                            {
                                Poss[cx, cy][digit] = false;
                                changed = true;
                            }
                        }
                    }
                }
            }
            return changed;
        }

        /// <summary>
        /// Fish patterns, one digit at a time. In the first pass masks are taken per column,
        /// patternIndices picks columns and patternBits picks rows, and the digit is cleared from
        /// the picked rows outside the picked columns. The second pass swaps rows and columns.
        /// </summary>
        internal bool FindFishPattern(ref bool[,][] Poss, 
            [In] TStringList Combos, [In] int Size)
        {
            bool changed = false;
            int[] masks = new int[9];
            int patternBits = 0, patternIndices = 0;

            for (int digit = 0; digit < 9; digit++)
            {
                for (int x = 0; x < 9; x++)
                    masks[x] = GetColumnMask(Poss, x, digit);
                if (FindBitMaskPattern(masks, Size, Combos, ref patternBits, ref patternIndices))
                {
                    for (int y = 0; y < 9; y++)
                    {
                        if ((patternBits & 1 << y) == 0)
                            continue;
                        for (int x = 0; x < 9; x++)
                        {
                            // Example: if patternIndices holds columns 2 and 6 and patternBits
                            // holds rows 1 and 7, digit index d stays in those four crossings and
                            // is cleared from every other column of rows 1 and 7.
                            if (Poss[x, y][digit] && (patternIndices & 1 << x) == 0)
                            {
                                Poss[x, y][digit] = false;
                                changed = true;
                            }
                        }
                    }
                }
            }

            for (int digit = 0; digit < 9; digit++)
            {
                for (int y = 0; y < 9; y++)
                    masks[y] = GetRowMask(Poss, y, digit);
                if (FindBitMaskPattern(masks, Size, Combos, ref patternBits, ref patternIndices))
                {
                    for (int x = 0; x < 9; x++)
                    {
                        if ((patternBits & 1 << x) == 0)
                            continue;
                        for (int y = 0; y < 9; y++)
                        {
                            if (Poss[x, y][digit] && (patternIndices & 1 << y) == 0)
                            {
                                Poss[x, y][digit] = false;
                                changed = true;
                            }
                        }
                    }
                }
            }
            // True if the digit was cleared anywhere in either pass.
            return changed;
        }

        internal bool FindXYZWing(ref bool[,][] Poss)
        {
            bool changed = false;
            for (int x = 0; x < 9; x++)
            {
                for (int y = 0; y < 9; y++)
                {
                    int pivot = GetCellMask(Poss, x, y);
                    // The cell is skipped unless BitCounts of its mask is 2 with cuXYWing set in
                    // CustomDifficulty, or 3 with cuXYZWing set.
                    if ((BitCounts[pivot] != 2 || (CustomDifficulty & TCustomDifficulty.cuXYWing) == 0) && 
                        (BitCounts[pivot] != 3 || (CustomDifficulty & TCustomDifficulty.cuXYZWing) == 0))
                        continue;

                    for (int ox = 0; ox < 9; ox++)
                    {
                        if (ox == x)
                            continue;
                        int other = GetCellMask(Poss, ox, y);
                        // A partner needs BitCounts 2, and the union with the pivot must give 3. A
                        // pivot mask 011 with partner 110 gives 111, which qualifies; so does
                        // pivot 111 with partner 101. Finding the third cell and making any
                        // removal is left to FindXYZWing3rdPart.
                        if (BitCounts[other] == 2 && 
                            BitCounts[pivot | other] == 3 && FindXYZWing3rdPart(ref Poss, x, y, ox, y, pivot, other))
                            changed = true;
                    }

                    for (int oy = 0; oy < 9; oy++)
                    {
                        if (oy == y)
                            continue;
                        int other = GetCellMask(Poss, x, oy);
                        if (BitCounts[other] == 2 && 
                            BitCounts[pivot | other] == 3 && FindXYZWing3rdPart(ref Poss, x, y, x, oy, pivot, other))
                            changed = true;
                    }

                    // pivotCell is the pivot's own number inside its sector, so the pivot is not
                    // paired with itself. A partner that shares both row and sector with the pivot
                    // is passed to FindXYZWing3rdPart again here, after the row loop.
                    int sector = CalcSector(x, y);
                    int pivotCell = CalcCell(x, y);
                    for (int cell = 0; cell < 9; cell++)
                    {
                        if (cell == pivotCell)
                            continue;
                        int ox = CalcSectorX(sector) + cell % 3;
                        int oy = CalcSectorY(sector) + cell / 3;
                        int other = GetCellMask(Poss, ox, oy);
                        if (BitCounts[other] == 2 && 
                            BitCounts[pivot | other] == 3 && FindXYZWing3rdPart(ref Poss, x, y, ox, oy, pivot, other))
                            changed = true;
                    }
                }
            }
            return changed;
        }
    }
}
