/*
 * Candidate-elimination helpers for a Sudoku solver that works on Possibles[x,y][d], a 9x9 grid of
 * per-cell flags for candidate index d from 0 to 8. The RemovePossibles methods clear one digit
 * from a cell, row, column or 3x3 sector, skipping the positions passed to keep, and return true
 * only if some flag changed. FindSectorPossibilities and FindSectorPossibilities2 use the
 * FindPossiblesIn methods to find where each digit can go, and call the remove methods when a
 * digit is confined to one line inside a sector or to one sector inside a line. The Get*Mask
 * methods pack flags into 9-bit ints. FindBitMaskPattern ORs such masks over index combinations
 * and checks them against BitCounts. CalcSectorX/CalcSectorY give the origin that sector offsets
 * are added to.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using DailySudoku;

namespace MainUnit
{
	[Borland.Delphi.TUnitName("MainUnit")]
	public partial class TfrmMain : Borland.Vcl.TForm
	{
		/// <summary>
		/// Clears every candidate of cell (x,y) except index Value, so Value is left as the only
		/// possible digit if it was one. A Value outside 0..8 clears all nine flags.
		/// </summary>
		internal bool RemovePossiblesFromCell(ref bool[,][] Possibles, [In] int x, [In] int y, [In] int Value)
		{
			int num = 0;
			bool flag = false;
			num = 0;
			do
			{
				if (num != Value && Possibles[x, y][num])
				{
					Possibles[x, y][num] = false;
					flag = true;
				}
				checked { ++num; }
			}
			while (num != 9);
			return flag;
		}

		/// <summary>
		/// Clears candidate Value from row y in every column not listed in Columns. A null or empty
		/// Columns clears the whole row.
		/// </summary>
		internal bool RemovePossiblesFromRow(ref bool[,][] Possibles, [In] int Value, [In] int y, [In] params int[] Columns)
		{
			int num = 0;
			int num2 = 0;
			int val = 0;
			bool flag = false;
			checked
			{
				for (num2 = 0; num2 < 9; num2++)
				{
					val = 1;
					for (num = 0; num < (Columns != null ? Columns.Length : 0); num++)
					{
						if (Columns[num] == num2)
						{
							val = 0;
							break;
						}
					}
					if (val != 0 && Possibles[num2, y][Value])
					{
						Possibles[num2, y][Value] = false;
						flag = true;
					}
				}
				return flag;
			}
		}

		/// <summary>
		/// Column counterpart of RemovePossiblesFromRow. Rows lists the y positions in column x
		/// that keep the candidate.
		/// </summary>
		internal bool RemovePossiblesFromColumn(ref bool[,][] Possibles, [In] int Value, [In] int x, [In] params int[] Rows)
		{
			int num = 0;
			int num2 = 0;
			int val = 0;
			bool flag = false;
			checked
			{
				for (num2 = 0; num2 < 9; num2++)
				{
					val = 1;
					for (num = 0; num < (Rows != null ? Rows.Length : 0); num++)
					{
						if (Rows[num] == num2)
						{
							val = 0;
							break;
						}
					}
					if (val != 0 && Possibles[x, num2][Value])
					{
						Possibles[x, num2][Value] = false;
						flag = true;
					}
				}
				return flag;
			}
		}

		/// <summary>
		/// Cells lists the positions to keep, numbered 0..8 in row-major order inside the sector:
		/// position p sits at column offset p%3 and row offset p/3. Each character of Value, after
		/// its code is reduced by one, names a candidate to clear. This means the character codes
		/// must lie in 1..9.
		/// </summary>
		internal bool RemovePossiblesFromSector(ref bool[,][] Possibles, [In] string Value, [In] int Sector, [In] params int[] Cells)
		{
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			bool flag = false;
			checked
			{
				for (num3 = 0; num3 < 9; num3++)
				{
					int val = 1;
					for (num2 = 0; num2 < (Cells != null ? Cells.Length : 0); num2++)
					{
						if (Cells[num2] == num3)
						{
							val = 0;
							break;
						}
					}
					if (val != 0)
					{
						int num4 = CalcSectorX(Sector) + num3 % 3;
						int num5 = CalcSectorY(Sector) + num3 / 3;
						int val2 = 1;
						// The loop walks Value with a 1-based index, so num2-1 is the character
						// position. An empty or null Value clears nothing.
						int num6 = Value?.Length ?? 0;
						num2 = val2;
						if (num6 >= num2)
						{
							num6++;
							do
							{
								num = Value[num2 - 1] - 1;
								if (Possibles[num4, num5][num])
								{
									Possibles[num4, num5][num] = false;
									flag = true;
								}
								num2++;
							}
							while (num2 != num6);
						}
					}
				}
				return flag;
			}
		}

		/// <summary>
		/// Clears Value from the sector, except where the cell matches Col and/or Row, with -1
		/// disabling that test. Col=4, Row=-1 clears every cell with x≠4 and keeps column 4. Both
		/// set keeps only (Col,Row). Both -1 clears nothing.
		/// </summary>
		internal bool RemovePossiblesFromSector(ref bool[,][] Possibles, [In] int Value, [In] int Sector, [In] int Col, [In] int Row)
		{
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			bool flag = false;
			num = 0;
			do
			{
				checked
				{
					num2 = CalcSectorX(Sector) + num % 3;
					num3 = CalcSectorY(Sector) + num / 3;
					bool flag2 = num2 != Col && Col != -1 || num3 != Row && Row != -1;
					if (flag2 && Possibles[num2, num3][Value])
					{
						Possibles[num2, num3][Value] = false;
						flag = true;
					}
					++num;
				}
			}
			while (num != 9);
			return flag;
		}

		/// <summary>
		/// Pointing pairs and triples. If a digit's candidates in a sector share one column but
		/// span several rows, the digit is removed from that column outside the sector. Rows are
		/// handled the same way. A lone candidate gives both counts 1 and is skipped.
		/// </summary>
		internal bool FindSectorPossibilities(ref bool[,][] Poss)
		{
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			int num4 = 0;
			bool flag = false;
			int num5 = 0;
			int xCount = default(int);
			int yCount = default(int);
			int coordX = default(int);
			int coordY = default(int);
			checked
			{
				for (num5 = 0; num5 < 9; num5++)
				{
					for (num = 0; num < 9; num++)
					{
						FindPossiblesInSector(Poss, num, num5, ref xCount, ref yCount, ref coordX, ref coordY);
						if (xCount == 1 && yCount != 1)
						{
							num3 = coordX;
							num4 = CalcSectorY(num5);
							// num4 is the sector's first row. Listing its three rows keeps the
							// sector's own cells and clears the rest of the column.
							if (RemovePossiblesFromColumn(ref Poss, num, num3, new[]
							{
								num4,
								num4 + 1,
								num4 + 2
							}))
							{
								flag = true;
							}
						}
						if (yCount == 1 && xCount != 1)
						{
							num2 = CalcSectorX(num5);
							num4 = coordY;
							if (RemovePossiblesFromRow(ref Poss, num, num4, new[]
							{
								num2,
								num2 + 1,
								num2 + 2
							}))
							{
								flag = true;
							}
						}
					}
				}
				return flag;
			}
		}

		/// <summary>
		/// Box/line reduction. For each digit and column, if its 2 or 3 candidates fall in one band
		/// of three rows, they lie in one sector, so the digit is removed from that sector's other
		/// columns. The same test then runs for rows.
		/// </summary>
		internal bool FindSectorPossibilities2(ref bool[,][] Poss)
		{
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			bool flag = false;
			TList Coords = null;
			TList Coords2 = null;
			checked
			{
				for (num = 0; num < 9; num++)
				{
					for (num3 = 0; num3 < 9; num3++)
					{
						FindPossiblesInColumn(Poss, num, num3, ref Coords);
						if (Coords.Count > 1 && Coords.Count <= 3)
						{
							bool flag2 = true;
							int val = 0;
							num2 = Coords.Count - 2;
							int num4 = val;
							if (num2 >= num4)
							{
								num2++;
								do
								{
									// Positions arrive in ascending order, so equal bands for each
									// adjacent pair mean a single band. Rows 3,5 give bands 1,1
									// and pass. Rows 2,3 give 0,1 and fail.
									if ((int)Coords.get_Items(num4) / 3 != (int)Coords.get_Items(num4 + 1) / 3)
									{
										flag2 = false;
										break;
									}
									num4++;
								}
								while (num4 != num2);
							}
							// The sector number is rowBand*3 + colBand. For example, rows 3 and 5
							// in column 7 give 1*3+2 = 5. Col=num3 with Row=-1 keeps this column's
							// cells.
							if (flag2 && RemovePossiblesFromSector(ref Poss, num, (int)Coords.get_Items(0) / 3 * 3 + num3 / 3, num3, -1))
							{
								flag = true;
							}
						}
						// Each FindPossiblesInColumn/Row call allocates a new TList, so it is
						// freed on every pass, including when the count test fails.
						Coords.Free();
					}
					for (num3 = 0; num3 < 9; num3++)
					{
						FindPossiblesInRow(Poss, num, num3, ref Coords2);
						if (Coords2.Count > 1 && Coords2.Count <= 3)
						{
							bool flag3 = true;
							int val2 = 0;
							int num5 = Coords2.Count - 2;
							num2 = val2;
							if (num5 >= num2)
							{
								num5++;
								do
								{
									if ((int)Coords2.get_Items(num2) / 3 != (int)Coords2.get_Items(num2 + 1) / 3)
									{
										flag3 = false;
										break;
									}
									num2++;
								}
								while (num2 != num5);
							}
							if (flag3 && RemovePossiblesFromSector(ref Poss, num, num3 / 3 * 3 + (int)Coords2.get_Items(0) / 3, -1, num3))
							{
								flag = true;
							}
						}
						Coords2.Free();
					}
				}
				return flag;
			}
		}

		/// <summary>
		/// XCount counts distinct column offsets and YCount distinct row offsets holding candidate
		/// n. CoordX/CoordY end as the absolute position of the last hit in row-major scan. For
		/// hits at (1,0) and (1,2), XCount=1, YCount=2 and Coord = origin+(1,2). With no hit, both
		/// counts are 0.
		/// </summary>
		internal void FindPossiblesInSector([In] bool[,][] Poss, [In] int n, [In] int Sector, ref int XCount, ref int YCount, ref int CoordX, ref int CoordY)
		{
			checked
			{
				int num = CalcSectorX(Sector);
				int num2 = CalcSectorY(Sector);
				int num3 = 0;
				int num4 = 0;
				int num5 = 0;
				int num6 = 0;
				int num7 = 0;
				int num8 = 0;
				if (Poss[num, num2][n])
				{
					num3 = 1;
					num6 = 1;
					CoordX = 0;
					CoordY = 0;
				}
				if (Poss[num + 1, num2][n])
				{
					num4 = 1;
					num6 = 1;
					CoordX = 1;
					CoordY = 0;
				}
				if (Poss[num + 2, num2][n])
				{
					num5 = 1;
					num6 = 1;
					CoordX = 2;
					CoordY = 0;
				}
				if (Poss[num, num2 + 1][n])
				{
					num3 = 1;
					num7 = 1;
					CoordX = 0;
					CoordY = 1;
				}
				if (Poss[num + 1, num2 + 1][n])
				{
					num4 = 1;
					num7 = 1;
					CoordX = 1;
					CoordY = 1;
				}
				if (Poss[num + 2, num2 + 1][n])
				{
					num5 = 1;
					num7 = 1;
					CoordX = 2;
					CoordY = 1;
				}
				if (Poss[num, num2 + 2][n])
				{
					num3 = 1;
					num8 = 1;
					CoordX = 0;
					CoordY = 2;
				}
				if (Poss[num + 1, num2 + 2][n])
				{
					num4 = 1;
					num8 = 1;
					CoordX = 1;
					CoordY = 2;
				}
				if (Poss[num + 2, num2 + 2][n])
				{
					num5 = 1;
					num8 = 1;
					CoordX = 2;
					CoordY = 2;
				}
				CoordX += num;
				CoordY += num2;
				XCount = num3 + num4 + num5;
				YCount = num6 + num7 + num8;
			}
		}

		/// <summary>
		/// Fills a newly allocated list, which the caller must free, with the ascending y positions
		/// where n is a candidate in column XPos.
		/// </summary>
		internal void FindPossiblesInColumn([In] bool[,][] Poss, [In] int n, [In] int XPos, ref TList CoordsY)
		{
			CoordsY = new TList();
			checked
			{
				for (int i = 0; i < 9; i++)
				{
					if (Poss[XPos, i][n])
					{
						CoordsY.Add(i);
					}
				}
			}
		}

		internal void FindPossiblesInRow([In] bool[,][] Poss, [In] int n, [In] int YPos, ref TList CoordsX)
		{
			CoordsX = new TList();
			checked
			{
				for (int i = 0; i < 9; i++)
				{
					if (Poss[i, YPos][n])
					{
						CoordsX.Add(i);
					}
				}
			}
		}

		/// <summary>
		/// Bit i is set when candidate index i is possible in the cell. Candidates 0 and 3 give 9.
		/// </summary>
		internal int GetCellMask([In] bool[,][] Poss, [In] int gx, [In] int gy)
		{
			int num = 0;
			int num2 = 0;
			checked
			{
				for (num = 0; num < 9; num++)
				{
					if (Poss[gx, gy][num])
					{
						num2 |= 1 << num;
					}
				}
				return num2;
			}
		}

		/// <summary>
		/// Bit i is set when column i of row gy can hold n.
		/// </summary>
		internal int GetRowMask([In] bool[,][] Poss, [In] int gy, [In] int n)
		{
			int num = 0;
			int num2 = 0;
			checked
			{
				for (num = 0; num < 9; num++)
				{
					if (Poss[num, gy][n])
					{
						num2 |= 1 << num;
					}
				}
				return num2;
			}
		}

		internal int GetColumnMask([In] bool[,][] Poss, [In] int gx, [In] int n)
		{
			int num = 0;
			int num2 = 0;
			checked
			{
				for (num = 0; num < 9; num++)
				{
					if (Poss[gx, num][n])
					{
						num2 |= 1 << num;
					}
				}
				return num2;
			}
		}

		/// <summary>
		/// gx, gy are the sector's top-left cell. Bit p is set when position p, in row-major order
		/// inside the sector, holds n.
		/// </summary>
		internal int GetSectorMask([In] bool[,][] Poss, [In] int gx, [In] int gy, [In] int n)
		{
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			int num4 = 0;
			checked
			{
				for (num = 0; num < 9; num++)
				{
					num3 = gx + num % 3;
					num4 = gy + num / 3;
					if (Poss[num3, num4][n])
					{
						num2 |= 1 << num;
					}
				}
				return num2;
			}
		}

		/// <summary>
		/// For each combination string, each character code minus one indexes MaskValues.
		/// MaskValue1 ORs the masks and MaskValue2 sets bit i for each index used. The first
		/// combination whose BitCounts entry for MaskValue1 equals Size wins. Example: indices 0
		/// and 4 with masks 3 and 2 give MaskValue1=3 and MaskValue2=17.
		/// </summary>
		internal bool FindBitMaskPattern([In] int[] MaskValues, [In] int Size, [In] TStringList Combos, ref int MaskValue1, ref int MaskValue2)
		{
			checked
			{
				int num = ((TStrings)Combos).Count - 1;
				for (int i = 0; i <= num; ++i)
				{
					MaskValue1 = 0;
					MaskValue2 = 0;
					int num2 = 0;
					int num3 = 1;
					int num4 = ((TStrings)Combos).get_Strings(i)?.Length ?? 0;
					int num5 = num3;
					if (num4 >= num5)
					{
						num4++;
						do
						{
							int num6 = ((TStrings)Combos).get_Strings(i)[num5 - 1] - 1;
							num2 = MaskValues[num6];
							// A zero mask ends this combination. num2 then stays 0 and the test
							// below rejects it, as it also does for an empty string.
							if (num2 == 0)
							{
								break;
							}
							MaskValue1 |= num2;
							MaskValue2 |= 1 << num6;
							num5++;
						}
						while (num5 != num4);
					}
					if (num2 != 0 && BitCounts[MaskValue1] == Size)
					{
						return true;
					}
				}
				// When nothing matches, both outputs are reset so callers never see a partial
				// union.
				MaskValue1 = 0;
				MaskValue2 = 0;
				return false;
			}
		}
	}
}
