/*
 * Handles the main form's grid data. The Set*Grid methods parse 81-character puzzle strings into
 * OrgGrid, Grid or SolvedGrid, storing -1 for an empty cell and 0..8 for the digits 1..9.
 * SetScratchData parses 729 Y/N flags into ScratchGrid. CalcPossibles builds a [column,
 * row][value] candidate table from Grid and then prunes it with singles and the Find* techniques,
 * one of which is FindXYZWing3rdPart. Further helpers list or count filled and empty cells, and
 * EncryptGrid XORs the solved grid's digits with the puzzle's givens.
 */
namespace MainUnit {
using System;
using Borland.Vcl;
using Borland.Vcl.Units;

[Borland.Delphi.TUnitNameAttribute("MainUnit")]
public partial class TfrmMain : Borland.Vcl.TForm
{
  /* tfrmMain.FindXYZWing3rdPart */
  internal bool FindXYZWing3rdPart (ref bool[,][] Poss, [System.Runtime.InteropServices.In]int gx1, [System.Runtime.InteropServices.In]int gy1, [System.Runtime.InteropServices.In]int gx2, [System.Runtime.InteropServices.In]int gy2, [System.Runtime.InteropServices.In]int MaskValue1, [System.Runtime.InteropServices.In]int MaskValue2)
  {
  	// Pivot (gx1, gy1) holds MaskValue1 and wing (gx2, gy2) holds MaskValue2. This searches the
  	// pivot's row, column and sector for a third cell that completes a three-candidate pattern,
  	// then strips the shared candidate from cells that see all cells involved. Returns true if any
  	// candidate was cleared.
  	int cellX, cellY, cellMask, cellSector, candidate, targetX, targetY, overlap, pivotSector, wingSector, sectorCell;
  	bool changed;
  	
  	// A two-candidate pivot must share exactly one candidate with the third cell; otherwise two
  	// must be shared, and targets must also see the pivot.
  	if (BitCounts[MaskValue1] == 2)
  	{
  		overlap = 1;
  	}
  	else
  	{
  		overlap = 2;
  	}
  	changed = false;
  	pivotSector = CalcSector(gx1, gy1);
  	wingSector = CalcSector(gx2, gy2);
  	// Skipped when the wing is in the pivot's row, since the search then stays inside the wing's
  	// row.
  	if (gy1 != gy2)
  	{
  		cellX = 0;
  		do {
  			if (cellX != gx1)
  			{
  				cellMask = GetCellMask(Poss, cellX, gy1);
  				// All three masks together hold exactly three candidates. Example: pivot {a,b,c},
  				// wing {a,c}, cell {b,c} gives union 3, pivot overlap 2 and wing overlap 1, so c
  				// is eliminated.
  				if (BitCounts[cellMask | MaskValue1 | MaskValue2] == 3
  					&& BitCounts[MaskValue1 & cellMask] == overlap
  					&& BitCounts[MaskValue2 & cellMask] == 1)
  				{
  					cellSector = CalcSector(cellX, gy1);
  					// The one candidate shared by wing and third cell is turned into an index into
  					// the nine-entry Poss arrays.
  					candidate = BitValues[MaskValue2 & cellMask];
  					targetX = 0;
  					do {
  						targetY = 0;
  						do {
  							// A target must share a row, column or sector with the wing and with
  							// the third cell, and with the pivot when overlap is 2. None of the
  							// three pattern cells may be a target.
  							if ((targetX == gx2 || targetY == gy2 || CalcSector(targetX, targetY) == wingSector)
  								&& (targetX == cellX || targetY == gy1 || CalcSector(targetX, targetY) == cellSector)
  								&& (overlap == 1 || targetX == gx1 || targetY == gy1 || CalcSector(targetX, targetY) == pivotSector)
  								&& (targetX != cellX || targetY != gy1)
  								&& (targetX != gx1 || targetY != gy1)
  								&& (targetX != gx2 || targetY != gy2))
  							{
  								// The flag is set only on a real removal, so an unchanged table
  								// returns false.
  								if (Poss[targetX, targetY][candidate])
  								{
  									Poss[targetX, targetY][candidate] = false;
  									changed = true;
  								}
  							}
  							targetY++;
  						} while (targetY != 9);
  						targetX++;
  					} while (targetX != 9);
  				}
  			}
  			cellX++;
  		} while (cellX != 9);
  	}
  	// Same as the row search, along the pivot's column, and skipped when the wing shares that
  	// column.
  	if (gx1 != gx2)
  	{
  		cellY = 0;
  		do {
  			if (cellY != gy1)
  			{
  				cellMask = GetCellMask(Poss, gx1, cellY);
  				if (BitCounts[cellMask | MaskValue1 | MaskValue2] == 3
  					&& BitCounts[MaskValue1 & cellMask] == overlap
  					&& BitCounts[MaskValue2 & cellMask] == 1)
  				{
  					cellSector = CalcSector(gx1, cellY);
  					candidate = BitValues[MaskValue2 & cellMask];
  					targetX = 0;
  					do {
  						targetY = 0;
  						do {
  							if ((targetX == gx2 || targetY == gy2 || CalcSector(targetX, targetY) == wingSector)
  								&& (targetX == gx1 || targetY == cellY || CalcSector(targetX, targetY) == cellSector)
  								&& (overlap == 1 || targetX == gx1 || targetY == gy1 || CalcSector(targetX, targetY) == pivotSector)
  								&& (targetX != gx1 || targetY != cellY)
  								&& (targetX != gx1 || targetY != gy1)
  								&& (targetX != gx2 || targetY != gy2))
  							{
  								if (Poss[targetX, targetY][candidate])
  								{
  									Poss[targetX, targetY][candidate] = false;
  									changed = true;
  								}
  							}
  							targetY++;
  						} while (targetY != 9);
  						targetX++;
  					} while (targetX != 9);
  				}
  			}
  			cellY++;
  		} while (cellY != 9);
  	}
  	// Third pass scans the pivot's own 3x3 sector, excluding both the pivot and the wing.
  	cellSector = CalcSector(gx1, gy1);
  	sectorCell = 0;
  	do {
  		// sectorCell 0..8 walks the sector left to right and top to bottom. For example, 5 gives x
  		// offset 2 and y offset 1.
  		cellX = checked (CalcSectorX(cellSector) + sectorCell % 3);
  		cellY = checked (CalcSectorY(cellSector) + sectorCell / 3);
  		if ((cellX != gx1 || cellY != gy1) && (cellX != gx2 || cellY != gy2))
  		{
  			cellMask = GetCellMask(Poss, cellX, cellY);
  			if (BitCounts[cellMask | MaskValue1 | MaskValue2] == 3
  				&& BitCounts[MaskValue1 & cellMask] == overlap
  				&& BitCounts[MaskValue2 & cellMask] == 1)
  			{
  				cellSector = CalcSector(cellX, cellY);
  				candidate = BitValues[MaskValue2 & cellMask];
  				targetX = 0;
  				do {
  					targetY = 0;
  					do {
  						if ((targetX == gx2 || targetY == gy2 || CalcSector(targetX, targetY) == wingSector)
  							&& (targetX == cellX || targetY == cellY || CalcSector(targetX, targetY) == cellSector)
  							&& (overlap == 1 || targetX == gx1 || targetY == gy1 || CalcSector(targetX, targetY) == pivotSector)
  							&& (targetX != cellX || targetY != cellY)
  							&& (targetX != gx1 || targetY != gy1)
  							&& (targetX != gx2 || targetY != gy2))
  						{
  							if (Poss[targetX, targetY][candidate])
  							{
  								Poss[targetX, targetY][candidate] = false;
  								changed = true;
  							}
  						}
  						targetY++;
  					} while (targetY != 9);
  					targetX++;
  				} while (targetX != 9);
  			}
  		}
  		sectorCell++;
  	} while (sectorCell != 9);
  	return changed;
  }
  

  /* tfrmMain.CalcPossibles */
  internal bool[,][] CalcPossibles ([System.Runtime.InteropServices.In]TypesUnit.TDifficulty DifficultyLevel, [System.Runtime.InteropServices.DefaultParameterValue(false)]bool SingleIteration)
  {
  	// Builds a fresh candidate table from Grid, then repeats elimination passes until one removes
  	// nothing, and returns the table. Grid itself is never written.
  	int col, row, value, count, lastValue;
  	bool[,][] result = null;
  	bool changed;
  	
  	result = new bool[9, 9][];
  	for (int first = 0; first < 9; first++)
  	{
  		for (int second = 0; second < 9; second++)
  		{
  			result[first, second] = new bool[9];
  		}
  	}
  	row = 0;
  	do {
  		col = 0;
  		do {
  			// Empty cells get TryValueInCell for each value, and filled cells have no candidates
  			// at all.
  			if (Grid[col, row] == -1)
  			{
  				value = 8;
  				do {
  					result[col, row][value] = TryValueInCell(col, row, value);
  					value--;
  				} while (value != -1);
  			}
  			else
  			{
  				value = 8;
  				do {
  					result[col, row][value] = false;
  					value--;
  				} while (value != -1);
  			}
  			col++;
  		} while (col != 9);
  		row++;
  	} while (row != 9);
  	changed = false;
  	do {
  		// changed is false on entry, so the first pass always runs. With SingleIteration, the loop
  		// stops after the first pass that changed something.
  		if (changed & SingleIteration)
  		{
  			break;
  		}
  		changed = false;
  		row = 0;
  		do {
  			col = 0;
  			do {
  				if (Grid[col, row] == -1)
  				{
  					// An empty cell with exactly one candidate left is a single, and lastValue
  					// holds that candidate.
  					count = 0;
  					lastValue = -1;
  					value = 0;
  					do {
  						if (result[col, row][value])
  						{
  							count = checked (count + 1);
  							lastValue = value;
  						}
  						value++;
  					} while (value != 9);
  					if (count == 1)
  					{
  						// Naked singles are rechecked on every pass because Grid is not filled in,
  						// so this reports changes only when RemovePossibles does.
  						if (RemovePossibles(ref result, col, row, lastValue))
  						{
  							changed = true;
  						}
  					}
  				}
  				col++;
  			} while (col != 9);
  			row++;
  		} while (row != 9);
  		if (! changed)
  		{
  			// Techniques run only when the singles pass found nothing. The else-if chain stops at
  			// the first technique that succeeds, so the loop goes back to singles before trying
  			// anything costlier. Each technique is gated by its own minimum difficulty.
  			if ((byte) DifficultyLevel >= 2 && BasicRemoves(ref result))
  			{
  				changed = true;
  			}
  			else if ((byte) DifficultyLevel >= 3 && FindSectorPossibilities(ref result))
  			{
  				changed = true;
  			}
  			else if ((byte) DifficultyLevel >= 3 && FindSectorPossibilities2(ref result))
  			{
  				changed = true;
  			}
  			else if ((byte) DifficultyLevel >= 4 && FindHiddenPattern(ref result, Combo2s, 2))
  			{
  				changed = true;
  			}
  			else if ((byte) DifficultyLevel >= 4 && FindHiddenPattern(ref result, Combo3s, 3))
  			{
  				changed = true;
  			}
  			else if ((byte) DifficultyLevel >= 4 && FindHiddenPattern(ref result, Combo4s, 4))
  			{
  				changed = true;
  			}
  			else if ((byte) DifficultyLevel >= 3 && FindNakedPattern(ref result, Combo2s, 2))
  			{
  				changed = true;
  			}
  			else if ((byte) DifficultyLevel >= 3 && FindNakedPattern(ref result, Combo3s, 3))
  			{
  				changed = true;
  			}
  			else if ((byte) DifficultyLevel >= 4 && FindNakedPattern(ref result, Combo4s, 4))
  			{
  				changed = true;
  			}
  			else if ((byte) DifficultyLevel >= 4 && FindFishPattern(ref result, Combo2s, 2))
  			{
  				changed = true;
  			}
  			else if ((byte) DifficultyLevel >= 3 && FindFishPattern(ref result, Combo3s, 3))
  			{
  				changed = true;
  			}
  			else if ((byte) DifficultyLevel >= 4 && FindFishPattern(ref result, Combo4s, 4))
  			{
  				changed = true;
  			}
  			else if ((byte) DifficultyLevel >= 4 && FindXYZWing(ref result))
  			{
  				changed = true;
  			}
  		}
  	} while (changed);
  	return result;
  }
  
  /* tfrmMain.FindUsedCells */
  internal TStringList FindUsedCells ()
  {
  	// Lists filled cells as a column digit followed by a row digit, for example "30" for column 3,
  	// row 0. Columns are the outer loop.
  	int col, row;
  	TStringList result ;
  	
  	result = new TStringList();
  	col = 0;
  	do {
  		row = 0;
  		do {
  			if (Grid[col, row] != -1)
  			{
  				result.Add(SysUtils.IntToStr(col)+SysUtils.IntToStr(row));
  			}
  			row++;
  		} while (row != 9);
  		col++;
  	} while (col != 9);
  	return result;
  }

  /* tfrmMain.CountUsedCellsInSector */
  internal int CountUsedCellsInSector ([System.Runtime.InteropServices.In]int XPos, [System.Runtime.InteropServices.In]int YPos)
  {
  	int result = 0;
  	// Counts non-empty SolvedGrid cells in the 3x3 block around the position. For example, XPos 5
  	// gives columns 3..5.
  	int firstX = checked (XPos / 3 * 3);
  	int lastX = checked (XPos / 3 * 3 + 2);
  	
  	for (int col = firstX; col <= lastX; col++)
  	{
  		int firstY = checked (YPos / 3 * 3);
  		int lastY = checked (YPos / 3 * 3 + 2);
  		
  		for (int row = firstY; row <= lastY; row++)
  		{
  			if (SolvedGrid[col, row] != -1)
  			{
  				result = checked (result + 1);
  			}
  		}
  	}
  	return result;
  }
  

  /* tfrmMain.CountUsedCells */
  internal int CountUsedCells ()
  {
  	// The list is created here only to read its size and is freed straight away.
  	TStringList UsedList = FindUsedCells();
  	int result = ( UsedList ).Count;
  	( UsedList ).Free();
  	return result;
  }

  /* tfrmMain.CountFreeCells */
  internal int CountFreeCells ()
  {
  	TStringList FreeList = FindFreeCells();
  	int result = ( FreeList ).Count;
  	( FreeList ).Free();
  	return result;
  }
  
  /* tfrmMain.SetOrgGrid */
  internal void SetOrgGrid (string GameGrid)
  {
  	// Scans backwards so each Remove only shifts characters already checked. Only spaces, digits
  	// and '_' survive.
  	int pos = GameGrid?.Length ?? 0;
  	while (pos >= 1)
  	{
  		char c = GameGrid[pos - 1];
  		if (c != ' ')
  		{
  			if (c < '0' || (c > '9' && c != '_'))
  			{
  				GameGrid = GameGrid.Remove(pos - 1, 1);
  			}
  		}
  		pos--;
  	}
  	// After filtering, exactly 81 cells are required, otherwise a resource-string exception is
  	// raised.
  	if ((GameGrid?.Length ?? 0) != 81)
  	{
  		throw new System.Exception(Borland.Delphi.Units.System.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srInvalidGridString2"));
  	}
  	pos = 0;
  	do {
  		char c = GameGrid[pos];
  		if (c == ' ' || c == '_')
  		{
  			// The string is row-major. For example, pos 10 is column 1, row 1.
  			OrgGrid[pos % 9, pos / 9] = -1;
  		}
  		else
  		{
  			// Digits '1'..'9' become 0..8, and '0' becomes -1, the same as an empty cell.
  			OrgGrid[pos % 9, pos / 9] = (sbyte) checked (SysUtils.StrToInt(c.ToString()) - 1);
  		}
  		pos++;
  	} while (pos != 81);
  }

  /* tfrmMain.SetGameGrid */
  internal void SetGameGrid (string GameGrid)
  {
  	// Same parsing as SetOrgGrid, but fills Grid.
  	int pos = GameGrid?.Length ?? 0;
  	while (pos >= 1)
  	{
  		char c = GameGrid[pos - 1];
  		if (c != ' ')
  		{
  			if (c < '0' || (c > '9' && c != '_'))
  			{
  				GameGrid = GameGrid.Remove(pos - 1, 1);
  			}
  		}
  		pos--;
  	}
  	if ((GameGrid?.Length ?? 0) != 81)
  	{
  		throw new System.Exception(Borland.Delphi.Units.System.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srInvalidGridString2"));
  	}
  	pos = 0;
  	do {
  		char c = GameGrid[pos];
  		if (c == ' ' || c == '_')
  		{
  			Grid[pos % 9, pos / 9] = -1;
  		}
  		else
  		{
  			Grid[pos % 9, pos / 9] = (sbyte) checked (SysUtils.StrToInt(c.ToString()) - 1);
  		}
  		pos++;
  	} while (pos != 81);
  }

  /* tfrmMain.SetSolvedGrid */
  internal void SetSolvedGrid (string GameGrid)
  {
  	// Same parsing as SetOrgGrid, but fills SolvedGrid.
  	int pos = GameGrid?.Length ?? 0;
  	while (pos >= 1)
  	{
  		char c = GameGrid[pos - 1];
  		if (c != ' ')
  		{
  			if (c < '0' || (c > '9' && c != '_'))
  			{
  				GameGrid = GameGrid.Remove(pos - 1, 1);
  			}
  		}
  		pos--;
  	}
  	if ((GameGrid?.Length ?? 0) != 81)
  	{
  		throw new System.Exception(Borland.Delphi.Units.System.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srInvalidGridString2"));
  	}
  	pos = 0;
  	do {
  		char c = GameGrid[pos];
  		if (c == ' ' || c == '_')
  		{
  			SolvedGrid[pos % 9, pos / 9] = -1;
  		}
  		else
  		{
  			SolvedGrid[pos % 9, pos / 9] = (sbyte) checked (SysUtils.StrToInt(c.ToString()) - 1);
  		}
  		pos++;
  	} while (pos != 81);
  }
  
  /* tfrmMain.SetScratchData */
  internal void SetScratchData (string ScratchData)
  {
  	// Keeps only 'Y' and 'N' characters, again scanning backwards so removal does not skip any.
  	int pos = ScratchData?.Length ?? 0;
  	while (pos >= 1)
  	{
  		char c = ScratchData[pos - 1];
  		if (c != 'N' && c != 'Y')
  		{
  			ScratchData = ScratchData.Remove(pos - 1, 1);
  		}
  		pos--;
  	}
  	// A null or empty string is accepted and clears every flag. Any other string must hold 729
  	// flags, nine per cell.
  	if (!string.IsNullOrEmpty(ScratchData))
  	{
  		if (ScratchData.Length != 729)
  		{
  			throw new System.Exception(Borland.Delphi.Units.System.LoadResString(typeof(StringConstsUnit.Units.StringConstsUnit), "StringConstsUnit:srInvalidScratchString"));
  		}
  	}
  	pos = 0;
  	do {
  		// Each run of nine flags belongs to one cell. For example, pos 100 gives column 2, row 1,
  		// value 1.
  		ScratchGrid[pos / 9 % 9, pos / 9 / 9, pos % 9] = pos < (ScratchData?.Length ?? 0) && ScratchData[pos] == 'Y';
  		pos++;
  	} while (pos != 729);
  }
  
  /* tfrmMain.EncryptGrid */
  internal string EncryptGrid (string GameGrid, string SolvedGrid)
  {
  	// The key is the game grid reduced to its digits '1'..'9'.
  	int pos = GameGrid?.Length ?? 0;
  	while (pos >= 1)
  	{
  		char c = GameGrid[pos - 1];
  		if (c < '1' || c > '9')
  		{
  			GameGrid = GameGrid.Remove(pos - 1, 1);
  		}
  		pos--;
  	}
  	// A null or empty solved grid is returned unchanged.
  	if (string.IsNullOrEmpty(SolvedGrid))
  	{
  		return SolvedGrid;
  	}
  	char[] result = SolvedGrid.ToCharArray();
  	int keyPos = 1;
  	for (int i = 0; i < result.Length; i++)
  	{
  		// Each solved character is read as a hex digit (the "$" prefix) and XORed with the key
  		// digit, giving 0..15, one hex character. For example, '5' with key '3' gives '6'. Running
  		// digits through again with the same key restores them.
  		int value = SysUtils.StrToInt("$" + result[i]) ^ SysUtils.StrToInt(GameGrid[keyPos - 1].ToString());
  		result[i] = SysUtils.IntToHex(value, 1)[0];
  		// keyPos is 1-based and wraps to 1 after the key's last character.
  		if (keyPos == GameGrid.Length)
  		{
  			keyPos = 1;
  		}
  		else
  		{
  			keyPos = checked (keyPos + 1);
  		}
  	}
  	return new string(result);
  }

  /* tfrmMain.FindFreeCells */
  internal TStringList FindFreeCells ()
  {
  	// Lists empty cells in the same "column row" format and order as FindUsedCells.
  	int col, row;
  	TStringList result ;
  	
  	result = new TStringList();
  	col = 0;
  	do {
  		row = 0;
  		do {
  			if (Grid[col, row] == -1)
  			{
  				result.Add(SysUtils.IntToStr(col)+SysUtils.IntToStr(row));
  			}
  			row++;
  		} while (row != 9);
  		col++;
  	} while (col != 9);
  	return result;
  }
}
}
