/*
 * Sudoku grading, puzzle building and board bookkeeping for the main form. Grid holds the game
 * board, with -1 for an empty cell and 0 to 8 for the digits one to nine. SolveIt copies Grid into
 * SolvedGrid and fills it with single-candidate placements, using TryValueInCell to build each
 * empty cell's candidates and raising the difficulty level whenever it gets stuck. RecurseSolve
 * blanks given cells at random and calls SolveIt to keep the puzzle solvable at the target
 * difficulty, with fTryCount capping the search. The copy helpers move boards among Grid, OrgGrid,
 * TempGrid and SolvedGrid, and the toolbar helpers map value buttons to and from board values.
 */
using System;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using ConstsUnit;
using TypesUnit;

using DelphiSystem = Borland.Delphi.Units.System;
using SysUtils = Borland.Vcl.Units.SysUtils;

namespace MainUnit
{
  [TUnitName("MainUnit")]
  public partial class TfrmMain : TForm
  {
    /*--------------------------------------------------------------------------*
       * TryValueInCell...
       *--------------------------------------------------------------------------*/
    //
    // new value must not appear in Cell's Row, Column or Sector
    //

    internal bool TryValueInCell([In] int XPos, [In] int YPos, [In] int NewValue)
    {
      // Returns true only when the cell is empty (-1) and NewValue, a 0-based value, is absent
      // from the cell's row, column and 3x3 block; each later check runs only while RESULT is
      // still true.
      bool RESULT;
      int I;
      int XStart, XEnd;
      int Y, YStart, YEnd;
      if (Grid[XPos, YPos] != -1)
      {
        RESULT = false;
      }
      else
      {
        //-- check column
        RESULT = true;
        // Holds YPos fixed and scans every X; the next check holds XPos fixed and scans every Y.
        for (I = 0; I <= 8; I++)
        {
          if (Grid[I, YPos] == NewValue)
          {
            RESULT = false;
            break;
          }
        }
      }
      if (RESULT)
      {
        //-- check row
        for (I = 0; I <= 8; I++)
        {
          if (Grid[XPos, I] == NewValue)
          {
            RESULT = false;
            break;
          }
        }
      }
      if (RESULT)
      {
        //-- check sector
        XStart = checked(XPos / 3 * 3);
        XEnd = checked((XPos / 3 * 3) + 2);
        for (I = XStart; I <= XEnd; I++)
        {
          YStart = checked(YPos / 3 * 3);
          YEnd = checked((YPos / 3 * 3) + 2);
          for (Y = YStart; Y <= YEnd; Y++)
          {
            if (Grid[I, Y] == NewValue)
            {
              RESULT = false;
              break;
            }
          }
          // The inner break leaves only the Y loop, so this one stops the X loop too.
          if (!RESULT)
          {
            break;
          }
        }
      }
      return RESULT;
    }


    /*--------------------------------------------------------------------------*
     * SolveIt...
     *--------------------------------------------------------------------------*/
    internal bool SolveIt([In] TDifficulty MaxDifficulty, ref TDifficulty ActualDifficulty, [DefaultParameterValue(false)] bool UpdateScratch)
    {
      // Candidate table: PossibleUsage[X, Y][V] is true while 0-based value V may still go in cell
      // (X, Y). It is built once and passed by reference to every technique below, so eliminations
      // made at one difficulty carry into the next.
      bool[,][] PossibleUsage = new bool[9, 9][];
      int X, Y, PVal;
      int Index;
      bool Found;
      bool result;
      int FreeCount;
      int PossibleCount;
      bool Solved, FoundHigh;
      for (X = 0; X <= 8; X++)
      {
        for (Y = 0; Y <= 8; Y++)
        {
          PossibleUsage[X, Y] = new bool[9];
        }
      }
      try
      {
        // Grading starts at the easiest level whatever the caller passed in, so ActualDifficulty
        // acts only as an output.
        ActualDifficulty = TDifficulty.diffVeryEasy;
        FreeCount = CountFreeCells();
        FoundHigh = false;
        // Any of the nine 3x3 blocks with fewer than two givens marks the puzzle hard from the
        // start; X * 3, Y * 3 is each block's top-left cell.
        for (Y = 0; Y <= 2; Y++)
        {
          for (X = 0; X <= 2; X++)
          {
            if (CountUsedCellsInSector(X * 3, Y * 3) < 2)
            {
              FoundHigh = true;
            }
          }
        }
        for (Y = 0; Y <= 8; Y++)
        {
          for (X = 0; X <= 8; X++)
          {
            // SolvedGrid is the working board and Grid is not written here; candidates are read
            // from Grid, which matches SolvedGrid at this point.
            SolvedGrid[X, Y] = Grid[X, Y];
            if (SolvedGrid[X, Y] == -1)
            {
              for (Index = 8; Index >= 0; Index--)
              {
                PossibleUsage[X, Y][Index] = TryValueInCell(X, Y, Index);
              }
            }
            else
            {
              for (Index = 8; Index >= 0; Index--)
              {
                PossibleUsage[X, Y][Index] = false;
              }
            }
          }
        }
        if (FoundHigh)
        {
          ActualDifficulty = TDifficulty.diffHard;
        }
        // More than 40 empty cells moves a puzzle that had no sparse block from very easy to easy.
        if ((ActualDifficulty == TDifficulty.diffVeryEasy) && (FreeCount > 40))
        {
          ActualDifficulty = TDifficulty.diffEasy;
        }
        Solved = (FreeCount == 0);
        // Outer loop: solve as far as the current level allows, and if stuck, raise the level and
        // carry on with the same partly filled board and candidates, until solved, past
        // MaxDifficulty or at diffInvalid.
        while (!Solved && ((ActualDifficulty <= MaxDifficulty) && (ActualDifficulty != TDifficulty.diffInvalid)))
        {
          do
          {
            // Each pass places every cell left with exactly one candidate; PVal ends as the last
            // candidate seen, which is the only one when PossibleCount is 1.
            Found = false;
            for (Y = 0; Y <= 8; Y++)
            {
              for (X = 0; X <= 8; X++)
              {
                if (SolvedGrid[X, Y] == -1)
                {
                  PossibleCount = 0;
                  PVal = -1;
                  for (Index = 0; Index <= 8; Index++)
                  {
                    if (PossibleUsage[X, Y][Index])
                    {
                      PossibleCount = checked(PossibleCount + 1);
                      PVal = Index;
                    }
                  }
                  if (PossibleCount == 1)
                  {
                    // FreeCount drops only here, so the board can be finished only through this
                    // singles step. RemovePossibles receives the placed cell and value together
                    // with the shared table, so later cells in this same pass work from the
                    // updated table.
                    SolvedGrid[X, Y] = (sbyte)PVal;
                    FreeCount = checked(FreeCount - 1);
                    RemovePossibles(ref PossibleUsage, X, Y, PVal);
                    Found = true;
                  }
                }
              }
            }
            // When a pass places nothing, techniques are tried in this fixed order; the first one
            // allowed at this level that returns true ends the chain and sends control back to the
            // singles pass. Most of the very hard techniques also need their bit in
            // CustomDifficulty.
            if ((FreeCount != 0) && !Found)
            {
              if ((ActualDifficulty >= TDifficulty.diffMedium) && BasicRemoves(ref PossibleUsage))
              {
                Found = true;
              }
              else if ((ActualDifficulty >= TDifficulty.diffHard) && FindSectorPossibilities(ref PossibleUsage))
              {
                Found = true;
              }
              else if ((ActualDifficulty >= TDifficulty.diffHard) && FindSectorPossibilities2(ref PossibleUsage))
              {
                Found = true;
              }
              else if ((ActualDifficulty >= TDifficulty.diffVeryHard) && FindHiddenPattern(ref PossibleUsage, Combo2s, 2))
              {
                Found = true;
              }
              else if ((ActualDifficulty >= TDifficulty.diffVeryHard)
                       && ((CustomDifficulty & TCustomDifficulty.cuHiddenTriplets) != 0)
                       && FindHiddenPattern(ref PossibleUsage, Combo3s, 3))
              {
                Found = true;
              }
              else if ((ActualDifficulty >= TDifficulty.diffVeryHard)
                       && ((CustomDifficulty & TCustomDifficulty.cuHiddenQuads) != 0)
                       && FindHiddenPattern(ref PossibleUsage, Combo4s, 4))
              {
                Found = true;
              }
              else if ((ActualDifficulty >= TDifficulty.diffHard) && FindNakedPattern(ref PossibleUsage, Combo2s, 2))
              {
                Found = true;
              }
              else if ((ActualDifficulty >= TDifficulty.diffHard) && FindNakedPattern(ref PossibleUsage, Combo3s, 3))
              {
                Found = true;
              }
              else if ((ActualDifficulty >= TDifficulty.diffVeryHard)
                       && ((CustomDifficulty & TCustomDifficulty.cuNakedQuads) != 0)
                       && FindNakedPattern(ref PossibleUsage, Combo4s, 4))
              {
                Found = true;
              }
              else if ((ActualDifficulty >= TDifficulty.diffVeryHard)
                       && ((CustomDifficulty & TCustomDifficulty.cuXWing) != 0)
                       && FindFishPattern(ref PossibleUsage, Combo2s, 2))
              {
                Found = true;
              }
              else if ((ActualDifficulty >= TDifficulty.diffHard)
                       && ((CustomDifficulty & TCustomDifficulty.cuSwordFish) != 0)
                       && FindFishPattern(ref PossibleUsage, Combo3s, 3))
              {
                Found = true;
              }
              else if ((ActualDifficulty >= TDifficulty.diffVeryHard)
                       && ((CustomDifficulty & TCustomDifficulty.cuJellyFish) != 0)
                       && FindFishPattern(ref PossibleUsage, Combo4s, 4))
              {
                Found = true;
              }
              else if (ActualDifficulty >= TDifficulty.diffVeryHard)
              {
                // XY-wing and XYZ-wing share one search, which runs if either flag is set.
                if ((((CustomDifficulty & TCustomDifficulty.cuXYWing) != 0) ||
                     (CustomDifficulty & TCustomDifficulty.cuXYZWing) != 0))
                {
                  if (FindXYZWing(ref PossibleUsage))
                  {
                    Found = true;
                  }
                }
              }
            }
          } while ((FreeCount != 0) && Found);
          // Not solved means no allowed technique made progress, and raising the level admits more
          // of them. Example: stuck at diffMedium with MaxDifficulty diffHard, the level becomes
          // diffHard and the loop runs again; if it is stuck there too, the level passes diffHard
          // and the method returns false.
          Solved = (FreeCount == 0);
          if (!Solved)
          {
            ActualDifficulty++;
          }
        }
        result = Solved;
        // Copies the final candidates into ScratchGrid; RecurseSolve passes false, so its trial
        // solves leave ScratchGrid untouched.
        if (UpdateScratch)
        {
          for (X = 0; X <= 8; X++)
          {
            for (Y = 0; Y <= 8; Y++)
            {
              for (Index = 0; Index <= 8; Index++)
              {
                ScratchGrid[X, Y, Index] = PossibleUsage[X, Y][Index];
              }
            }
          }
        }
      }
      catch (Exception E)
      {
        // Any failure is rethrown as a plain Exception whose message is the inner message after a
        // fixed prefix.
        throw new Exception("solve it error " + E.Message);
      }
      return result;
    }


    /*--------------------------------------------------------------------------*
     * Shuffle...
     *--------------------------------------------------------------------------*/
    internal void Shuffle(TStringList List)
    {
      int I;
      int Last = List.Count;
      for (I = 0; I <= Last; I++)
      {
        List.Move(DelphiSystem.Random(List.Count), 0);
      }
    }

    /*--------------------------------------------------------------------------*
     * RecurseSolve: Attempt to remove a cell and recursively attempt to solve.
         *               The Cells removed are left out to make a puzzle of the
         *               given difficulty.
     *--------------------------------------------------------------------------*/
    internal bool RecurseSolve(
      [In] TStringList UsedList,
      [In] int CurrentLevel,
      [In] int MaxLevel,
      [In] TDifficulty MaxDifficulty,
      ref TDifficulty ActualDifficulty
    )
    {
      // Blanks one more given cell per level until MaxLevel levels deep, keeping the puzzle
      // solvable within MaxDifficulty. UsedList entries are two-character strings, the X digit
      // then the Y digit. Every path returns true; success shows instead as ActualDifficulty set
      // to MaxDifficulty, with the blanked cells left at -1 in Grid.
      bool RESULT;
      int I, X, Y;
      TStringList RemList;
      int Max;
      int RemoveIndex;
      TDifficulty TempDifficulty;
      int Val;
      bool IsOk;
      string S;
      // fTryCount is a field that counts calls across the whole recursion and is not reset here,
      // so the 250 limit below caps the total search.
      fTryCount = checked(fTryCount + 1);
      if (CurrentLevel == MaxLevel)
      {
        RESULT = true;
      }
      else
      {
        RemList = new TStringList();
        IsOk = false;
        // First pass: blank each listed cell alone, test-solve, then restore it. Cells whose
        // removal keeps the puzzle solvable go into RemList, with the grade from that solve boxed
        // as the entry's object.
        for (I = 0; I <= (UsedList.Count - 1); I++)
        {
          S = UsedList.get_Strings(I);
          X = SysUtils.StrToInt(S[0].ToString());
          Y = SysUtils.StrToInt(S[1].ToString());
          Val = Grid[X, Y];
          Grid[X, Y] = -1;
          TempDifficulty = ActualDifficulty;
          // SolveIt resets TempDifficulty before grading, so its starting value has no effect.
          if (SolveIt(MaxDifficulty, ref TempDifficulty, false))
          {
            RemList.AddObject(S, (object)TempDifficulty);
            if (TempDifficulty == MaxDifficulty)
            {
              IsOk = true;
            }
          }
          Grid[X, Y] = (sbyte)Val;
        }
        Max = RemList.Count;
        // If some removal grades exactly MaxDifficulty, those entries are moved to the front and
        // Max counts them, limiting the random pick below to them. Example: grades E, M, E, M with
        // MaxDifficulty M; moving index 1 gives M, E, E, M, moving index 3 gives M, M, E, E, and
        // Max is 2. Moving an entry to index 0 shifts only entries already visited, so no entry is
        // skipped.
        if (IsOk)
        {
          Max = 0;
          for (I = 0; I <= (RemList.Count - 1); I++)
          {
            if ((TDifficulty)RemList.get_Objects(I) == MaxDifficulty)
            {
              RemList.Move(I, 0);
              Max = checked(Max + 1);
            }
          }
        }
        IsOk = false;
        // Second pass: pick a random entry among the first Max, blank its cell and recurse with
        // the rest of RemList. Deleting inside the first Max keeps the remaining preferred entries
        // at the front, which is why Max drops by one each round.
        while ((fTryCount < 250) && (!IsOk && (Max > 0)))
        {
          RemoveIndex = DelphiSystem.Random(Max);
          S = RemList.get_Strings(RemoveIndex);
          X = SysUtils.StrToInt(S[0].ToString());
          Y = SysUtils.StrToInt(S[1].ToString());
          TempDifficulty = (TDifficulty)RemList.get_Objects(RemoveIndex);
          Val = Grid[X, Y];
          Grid[X, Y] = -1;
          RemList.Delete(RemoveIndex);
          // The recursive call always returns true, so the outcome rests on TempDifficulty: a
          // deeper success sets it to MaxDifficulty, and otherwise it keeps this cell's recorded
          // grade, so a removal that grades MaxDifficulty by itself still succeeds.
          if (((RemList.Count == 0) ||
               RecurseSolve(RemList, checked(CurrentLevel + 1), MaxLevel, MaxDifficulty, ref TempDifficulty)))
          {
            if (TempDifficulty == MaxDifficulty)
            {
              IsOk = true;
            }
          }
          // A failed removal puts the value back, leaving Grid as it was for the next try.
          if (!IsOk)
          {
            Grid[X, Y] = (sbyte)Val;
          }
          Max = checked(Max - 1);
        }
        RemList.Free();
        if (IsOk)
        {
          ActualDifficulty = MaxDifficulty;
        }
        RESULT = true;
      }
      return RESULT;
    }


    /*--------------------------------------------------------------------------*
     * EnableAllCustom...
     *--------------------------------------------------------------------------*/
    internal void EnableAllCustom()
    {
      // Rebuilds CustomDifficulty as a byte-sized flag set, setting the bit at each TCustomItems
      // ordinal from cuNakedQuads to cuXYZWing inclusive.
      CustomDifficulty = 0;
      for (TCustomItems CurComp = TCustomItems.cuNakedQuads; CurComp <= TCustomItems.cuXYZWing; CurComp++)
      {
        CustomDifficulty = (TCustomDifficulty)(byte)((byte)CustomDifficulty | (byte)(1 << (byte)CurComp));
      }
    }


    /*--------------------------------------------------------------------------*
     * CopyGameGridToOrgGrid...
     *--------------------------------------------------------------------------*/
    internal void CopyGameGridToOrgGrid()
    {
      // Copies Grid into OrgGrid cell by cell, so later edits to Grid leave OrgGrid unchanged;
      // CopyOrgGridToGameGrid does the reverse.
      int I, Y;
      for (I = 0; I <= 8; I++)
      {
        for (Y = 0; Y <= 8; Y++)
        {
          OrgGrid[I, Y] = Grid[I, Y];
        }
      }
    }


    /*--------------------------------------------------------------------------*
     * CopySolvedGridToGameGrid...
     *--------------------------------------------------------------------------*/
    internal void CopySolvedGridToGameGrid()
    {
      // Writes the board SolveIt last filled into Grid, replacing the player's entries.
      int I, Y;
      for (I = 0; I <= 8; I++)
      {
        for (Y = 0; Y <= 8; Y++)
        {
          Grid[I, Y] = SolvedGrid[I, Y];
        }
      }
    }


    /*--------------------------------------------------------------------------*
     * CopyOrgGridToGameGrid...
     *--------------------------------------------------------------------------*/
    internal void CopyOrgGridToGameGrid()
    {
      // Restores Grid from the board saved by CopyGameGridToOrgGrid.
      int I, Y;
      for (I = 0; I <= 8; I++)
      {
        for (Y = 0; Y <= 8; Y++)
        {
          Grid[I, Y] = OrgGrid[I, Y];
        }
      }
    }


    /*--------------------------------------------------------------------------*
     * CopyGameGridToTempGrid...
     *--------------------------------------------------------------------------*/
    internal void CopyGameGridToTempGrid()
    {
      // Saves Grid into TempGrid; the two helpers below copy TempGrid back out to SolvedGrid or
      // Grid.
      int I, Y;
      for (I = 0; I <= 8; I++)
      {
        for (Y = 0; Y <= 8; Y++)
        {
          TempGrid[I, Y] = Grid[I, Y];
        }
      }
    }


    /*--------------------------------------------------------------------------*
     * CopyTempGridToSolvedGrid...
     *--------------------------------------------------------------------------*/
    internal void CopyTempGridToSolvedGrid()
    {
      int I, Y;
      for (I = 0; I <= 8; I++)
      {
        for (Y = 0; Y <= 8; Y++)
        {
          SolvedGrid[I, Y] = TempGrid[I, Y];
        }
      }
    }


    /*--------------------------------------------------------------------------*
     * CopyTempGridToGameGrid...
     *--------------------------------------------------------------------------*/
    internal void CopyTempGridToGameGrid()
    {
      int I, Y;
      for (I = 0; I <= 8; I++)
      {
        for (Y = 0; Y <= 8; Y++)
        {
          Grid[I, Y] = TempGrid[I, Y];
        }
      }
    }

    /*--------------------------------------------------------------------------*
       * FindSelected...
       *--------------------------------------------------------------------------*/
    internal int FindSelected()
    {
      // Maps the pressed value button to the 0-based value used in Grid, with tb1 giving 0 and tb9
      // giving 8; earlier buttons are checked first. The erase button and no pressed button both
      // give -1, the empty-cell marker.
      int RESULT;
      if (tb1.Down) {
        RESULT = 0;
      } else if (tb2.Down) {
        RESULT = 1;
      } else if (tb3.Down) {
        RESULT = 2;
      } else if (tb4.Down) {
        RESULT = 3;
      } else if (tb5.Down) {
        RESULT = 4;
      } else if (tb6.Down) {
        RESULT = 5;
      } else if (tb7.Down) {
        RESULT = 6;
      } else if (tb8.Down) {
        RESULT = 7;
      } else if (tb9.Down) {
        RESULT = 8;
      } else if (tbErase.Down) {
        RESULT = -1;
      } else {
        RESULT = -1;
      }
      return RESULT;
    }


    /*--------------------------------------------------------------------------*
     * SelectValue...
     *--------------------------------------------------------------------------*/
    internal void SelectValue(int Value)
    {
      // Inverse of FindSelected: -1 presses tbErase and 0 to 8 press tb1 to tb9; any other value
      // presses no button.
      switch (Value)
      {
        case -1:
          tbErase.Down = true;
          break;
        case 0:
          tb1.Down = true;
          break;
        case 1:
          tb2.Down = true;
          break;
        case 2:
          tb3.Down = true;
          break;
        case 3:
          tb4.Down = true;
          break;
        case 4:
          tb5.Down = true;
          break;
        case 5:
          tb6.Down = true;
          break;
        case 6:
          tb7.Down = true;
          break;
        case 7:
          tb8.Down = true;
          break;
        case 8:
          tb9.Down = true;
          break;
      }
    }


    /*--------------------------------------------------------------------------*
     * UpdatePausedGrid...
     *--------------------------------------------------------------------------*/
    internal void UpdatePausedGrid()
    {
      int X, Y;
      // Writes a random value from 0 to 8 into a random cell of Grid itself, without checking the
      // puzzle rules, then redraws.
      X = DelphiSystem.Random(9);
      Y = DelphiSystem.Random(9);
      Grid[X, Y] = (sbyte)DelphiSystem.Random(9);
      ShowGrid(false, false);
    }
  }
}
