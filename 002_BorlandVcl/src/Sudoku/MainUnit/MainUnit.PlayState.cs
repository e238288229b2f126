/*
 * Runs the form's game modes and move handling for a 9×9 Sudoku grid. Four state setters each set
 * GameMode, which actions are enabled, the Play/Pause caption, the paused panel and Timer1 to a
 * fixed combination, then call UpdateInfo. PlayGrid chooses among them: it validates a designed
 * grid before play and toggles between play and pause. PlacePiece and Rightclick are how cell
 * values and candidate marks reach Grid and ScratchGrid; PlacePiece also records undo text and, in
 * network games, scores and relays the move. The remaining helpers map coordinates to 3×3 sectors
 * and prune per-cell candidate arrays.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
#region Units
using TypesUnit;
using Borland.Delphi.Units;
using DailySudokuCopyrightUnit.Units;
using Borland.Vcl.Units;
using MiscFuncs.Units;
using MultiPlayerSetupUnit.Units;
using StringConstsUnit.Units;
using TypesUnit.Units;
#endregion

namespace MainUnit
{
    [TUnitName("MainUnit")]
    public partial class TfrmMain : TForm
    {
        /// <summary>
        /// Design mode: only Play is available, since solving, checking, hinting and resetting need
        /// a grid that has been validated and started.
        /// </summary>
        internal void SetDesigningState()
        {
            GameMode = TGameMode.gmDesign;
            actSolve.Enabled = false;
            actCheck.Enabled = false;
            actHint.Enabled = false;
            actReset.Enabled = false;
            actPlay.Enabled = true;
            actPlay.Caption = StringConstsUnit.Units.StringConstsUnit.srPlay;
            panPaused.Visible = false;
            Timer1.Enabled = false;
            UpdateInfo();
        }

        /// <summary>
        /// Finished game: Reset is the only action left enabled, and the timer stops so the elapsed
        /// time stays fixed.
        /// </summary>
        internal void SetGameCompleteState()
        {
            GameMode = TGameMode.gmComplete;
            actSolve.Enabled = false;
            actCheck.Enabled = false;
            actHint.Enabled = false;
            actReset.Enabled = true;
            actPlay.Enabled = false;
            actPlay.Caption = StringConstsUnit.Units.StringConstsUnit.srPlay;
            panPaused.Visible = false;
            Timer1.Enabled = false;
            UpdateInfo();
        }

        /// <summary>
        /// Paused: the paused panel is shown, and Play stays enabled with its caption set back to
        /// the play text so the same action resumes the game.
        /// </summary>
        internal void SetGamePausedState()
        {
            GameMode = TGameMode.gmPause;
            actSolve.Enabled = false;
            actCheck.Enabled = false;
            actHint.Enabled = false;
            actReset.Enabled = false;
            actPlay.Enabled = true;
            actPlay.Caption = StringConstsUnit.Units.StringConstsUnit.srPlay;
            panPaused.Visible = true;
            Timer1.Enabled = true;
            UpdateInfo();
        }

        /// <summary>
        /// In play: every game action is enabled, and the Play action's caption switches to the
        /// pause text, so PlayGrid sees gmPlay on its next call and pauses.
        /// </summary>
        internal void SetGameInplayState()
        {
            GameMode = TGameMode.gmPlay;
            actSolve.Enabled = true;
            actCheck.Enabled = true;
            actHint.Enabled = true;
            actReset.Enabled = true;
            actPlay.Enabled = true;
            actPlay.Caption = StringConstsUnit.Units.StringConstsUnit.srPause;
            panPaused.Visible = false;
            Timer1.Enabled = true;
            UpdateInfo();
        }

        /// <summary>
        /// Play/Pause/Validate toggle driven by the current GameMode; DailySudoku only chooses
        /// which dialog announces a validated grid's difficulty.
        /// </summary>
        internal void PlayGrid(bool DailySudoku)
        {
            if (GameMode == TGameMode.gmPlay)
            {
                // The grid is saved to the temp grid before pausing so that resuming can restore
                // it with CopyTempGridToGameGrid.
                CopyGameGridToTempGrid();
                SetGamePausedState();
            }
            else if (GameMode == TGameMode.gmPause)
            {
                // The state is set before the grid is restored and redrawn, so ShowGrid runs with
                // the game already in gmPlay.
                SetGameInplayState();
                CopyTempGridToGameGrid();
                ShowGrid(false, false);
            }
            else if (GameMode == TGameMode.gmDesign)
            {
                EnableAllCustom();
                TDifficulty Dummy = default(TDifficulty);
                // SolveIt is asked to check the designed grid, and it writes the difficulty it
                // finds into Dummy; on failure the form drops back to design mode.
                if (!SolveIt(TDifficulty.diffInvalid, ref Dummy, false))
                {
                    Dialogs.MessageDlg(StringConstsUnit.Units.StringConstsUnit.srInvalidGridError, TMsgDlgType.mtError, TMsgDlgButtons.mbOK, 0);
                    SetDesigningState();
                }
                else
                {
                    string TextDifficulty = MiscFuncs.Units.MiscFuncs.GetDifficultyText(Dummy);
                    if (DailySudoku)
                    {
                        DailySudokuCopyrightUnit.Units.DailySudokuCopyrightUnit.frmDailySudoku.DailySudoku(TextDifficulty);
                    }
                    else
                    {
                        Dialogs.MessageDlg(Borland.Vcl.Units.SysUtils.WideFormat(StringConstsUnit.Units.StringConstsUnit.srValidatedOk, new object[] { TextDifficulty }), TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
                    }
                    // On success the current grid becomes OrgGrid, which PlacePiece treats as the
                    // givens (non -1 cells cannot be changed). The game then starts as a
                    // single-player game with an empty undo list, zero seconds and no best time or
                    // name.
                    CopyGameGridToOrgGrid();
                    NetMode = TNetGameType.gtSingle;
                    fUndoList.Clear();
                    SetGameInplayState();
                    ShowGrid(false, false);
                    Seconds = 0.0;
                    BestTime = -1;
                    BestName = "";
                }
            }
        }

        /// <summary>
        /// Sets cell gx,Gy to Value, where -1 empties the cell and 0..8 is used directly as a
        /// ScratchGrid candidate index. In design mode it just writes the cell and refreshes the
        /// candidates with FillScratch.
        /// </summary>
        internal void PlacePiece(int gx, int Gy, int Value)
        {
            if (GameMode == TGameMode.gmDesign)
            {
                Grid[gx, Gy] = (sbyte)Value;
                FillScratch(true);
                ShowGrid(false, false);
            }
            else if (OrgGrid[gx, Gy] == -1 && !((NetMode == TNetGameType.gtBattle) && (Grid[gx, Gy] == SolvedGrid[gx, Gy])))
            {
                // The undo entry is a comma list of number triples. The first triple is the cell
                // and its old value; each later triple is a candidate flag cleared here. Example:
                // placing 4 in empty cell 2,5 that had candidates 1 and 4 gives
                // "2,5,-1,2,5,1,2,5,4".
                string Undo = SysUtils.IntToStr(gx) + "," + SysUtils.IntToStr(Gy) + "," + SysUtils.IntToStr((int)Grid[gx, Gy]);
                Grid[gx, Gy] = (sbyte)Value;
                // Clearing a cell (Value -1) keeps its candidates and records only the first
                // triple.
                if (Value != -1)
                {
                    for (int i = 0; i < 9; i++)
                    {
                        if (ScratchGrid[gx, Gy, i])
                        {
                            Undo = Undo + "," + SysUtils.IntToStr(gx) + "," + SysUtils.IntToStr(Gy) + "," + SysUtils.IntToStr(i);
                            ScratchGrid[gx, Gy, i] = false;
                        }
                    }
                    // remove this from all cells in this column, row and sector
                    if (fGamePrefs.AutoCandidates)
                    {
                        for (int x = 0; x < 9; x++)
                        {
                            if (ScratchGrid[x, Gy, Value])
                            {
                                Undo = Undo + "," + SysUtils.IntToStr(x) + "," + SysUtils.IntToStr(Gy) + "," + SysUtils.IntToStr((int)Value);
                                ScratchGrid[x, Gy, Value] = false;
                            }
                        }
                        for (int y = 0; y < 9; y++)
                        {
                            if (ScratchGrid[gx, y, Value])
                            {
                                Undo = Undo + "," + SysUtils.IntToStr(gx) + "," + SysUtils.IntToStr(y) + "," + SysUtils.IntToStr((int)Value);
                                ScratchGrid[gx, y, Value] = false;
                            }
                        }
                        // Finds the top-left corner of the cell's 3×3 sector; for cell 4,7 the
                        // sector is 7, giving corner 3,6.
                        int CurrX = CalcSectorX(CalcSector(gx, Gy));
                        int CurrY = CalcSectorY(CalcSector(gx, Gy));
                        for (int x = CurrX; x <= CurrX + 2; x++)
                        {
                            for (int y = CurrY; y <= CurrY + 2; y++)
                            {
                                if (ScratchGrid[x, y, Value])
                                {
                                    Undo = Undo + "," + SysUtils.IntToStr(x) + "," + SysUtils.IntToStr(y) + "," + SysUtils.IntToStr((int)Value);
                                    ScratchGrid[x, y, Value] = false;
                                }
                            }
                        }
                    }
                }
                // An undo entry is added for every accepted move, including clearing a cell.
                fUndoList.Add(Undo);
                if (NetMode != TNetGameType.gtSingle)
                {
                    if (NetMode == TNetGameType.gtBattle)
                    {
                        // In battle mode a correct value raises the player's score and a wrong
                        // non-empty value lowers it; emptying a cell leaves the score alone.
                        if (Grid[gx, Gy] == SolvedGrid[gx, Gy])
                        {
                            MultiPlayerSetupUnit.Units.MultiPlayerSetupUnit.frmMultiplayerSetup.IncrementPlayerScore();
                        }
                        else
                        {
                            if (Grid[gx, Gy] != SolvedGrid[gx, Gy])
                            {
                                if (Grid[gx, Gy] != -1)
                                {
                                    MultiPlayerSetupUnit.Units.MultiPlayerSetupUnit.frmMultiplayerSetup.DecrementPlayerScore();
                                }
                            }
                        }
                    }
                    // Every non-single network mode relays the placed value to the other players.
                    MultiPlayerSetupUnit.Units.MultiPlayerSetupUnit.frmMultiplayerSetup.InformPlayersPiecePlaced(gx, Gy, Grid[gx, Gy]);
                }
                // Automatic checking and duplicate highlighting only apply in single-player games.
                ShowGrid(fGamePrefs.AutoCheck && NetMode == TNetGameType.gtSingle, fGamePrefs.AutoDupes && NetMode == TNetGameType.gtSingle);
                CheckGameComplete();
                if (NetMode == TNetGameType.gtSingle)
                {
                    // The hint action stays enabled unless CountUsedCells returns 80.
                    actHint.Enabled = (CountUsedCells() != 80);
                }
            }
            else
            {
                SysUtils.Beep();
            }

        }
        /// <summary>
        /// Right-click clears a cell in design mode and edits candidate marks only in gmPlay; it
        /// adds no undo entry, and nothing happens in the paused or complete modes.
        /// </summary>
        internal void Rightclick(int gx, int gy, int Value)
        {
            if (GameMode == TGameMode.gmDesign)
            {
                Grid[gx, gy] = -1;
                ShowGrid(false, false);
            }
            else if (GameMode == TGameMode.gmPlay)
            {
                // Value -1 wipes all nine candidates of the cell; any other value toggles that one
                // candidate.
                if (Value == -1)
                {
                    for (int i = 0; i < 9; i++)
                    {
                        ScratchGrid[gx, gy, i] = false;
                    }
                }
                else
                {
                    ScratchGrid[gx, gy, Value] = !ScratchGrid[gx, gy, Value];
                }
                ShowGrid(fGamePrefs.AutoCheck && NetMode == TNetGameType.gtSingle, fGamePrefs.AutoDupes && NetMode == TNetGameType.gtSingle);
            }
        }

        /// <summary>
        /// Builds a string with one character per set flag, whose char code is the index plus one
        /// (codes 1..9), not the digit characters. Flags 0 and 2 give two chars with codes 1 and 3;
        /// no flags give an empty string.
        /// </summary>
        internal String CellPossiblitiesToChar(in bool[] CellPoss)
        {
            string result = "";
            for (int i = 0; i < 9; i++)
            {
                if (CellPoss[i])
                {
                    result = result + (char)(i + 1);
                }
            }
            return result;
        }


        /// <summary>
        /// Sectors are numbered 0..8 row by row from the top left; CalcSectorX and CalcSectorY
        /// return a sector's top-left corner, e.g. sector 5 gives x 6, y 3.
        /// </summary>
        internal int CalcSectorX(in int Sector)
        {
            int result;
            result = (Sector % 3) * 3;
            return result;
        }

        internal int CalcSectorY(in int Sector)
        {
            int result;
            result = ((int)(Sector / 3)) * 3;
            return result;
        }

        /// <summary>
        /// Inverse of the two functions above: cell 4,7 is in sector (7/3)*3 + 4/3 = 7.
        /// </summary>
        internal int CalcSector(in int X, in int Y)
        {
            int result;
            result = (((int)(Y / 3)) * 3) + (int)(X / 3);
            return result;
        }

        /// <summary>
        /// Position of the cell inside its sector, numbered 0..8 row by row; cell 4,7 gives 1*3 + 1
        /// = 4, the sector's centre.
        /// </summary>
        internal int CalcCell(in int X, in int Y)
        {
            int result;
            result = (((Y % 3) * 3) + (X % 3));
            return result;
        }

        /// <returns>true if removed</returns>
        internal bool BasicRemoves(ref bool[,][] Poss)
        {
            int x, y, i;
            int TempX = 0, TempY = 0;
            int xsector, ysector, tempxsector, tempysector;
            bool result = false;

            for (i = 0; i < 9; i++)
            {
                for (y = 0; y < 9; y++)
                {
                    int Count = 0;
                    for (x = 0; x < 9; x++)
                    {
                        if (Poss[x, y][i])
                        {
                            Count++;
                            // TempX and TempY keep the last cell seen with candidate i; they
                            // identify the right cell only when Count ends at 1, which the &&
                            // guard ensures before the call.
                            TempX = x;
                        }
                    }
                    if ((Count == 1) && RemovePossiblesFromCell(ref Poss, TempX, y, i))
                    {
                        result = true;
                    }
                }
                for (x = 0; x < 9; x++)
                {
                    int Count = 0;
                    for (y = 0; y < 9; y++)
                    {
                        if (Poss[x, y][i])
                        {
                            Count++;
                            TempY = y;
                        }
                    }
                    if ((Count == 1) && RemovePossiblesFromCell(ref Poss, x, TempY, i))
                    {
                        result = true;
                    }
                }
                for (int j = 0; j < 9; j++)
                {
                    int Count = 0;
                    xsector = CalcSectorX(j);
                    ysector = CalcSectorY(j);
                    for (tempxsector = xsector; tempxsector <= xsector + 2; tempxsector++)
                    {
                        for (tempysector = ysector; tempysector <= ysector + 2; tempysector++)
                        {
                            if (Poss[tempxsector, tempysector][i])
                            {
                                Count++;
                                TempX = tempxsector; TempY = tempysector;
                            }
                        }
                    }
                    if ((Count == 1) && RemovePossiblesFromCell(ref Poss, TempX, TempY, i))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Remove Value from the other cells in the row, column and sector of cell X,Y because cell X,Y is Value
        /// </summary>
        /// <returns>true if changed, false if not changed</returns>
        internal bool RemovePossibles(ref bool[,][] Poss, in int x, in int y, in int Value)
        {
            int n, m;
            bool result = false;

            for (n = 0; n < 9; n++)
            {
                if (n != x)
                {
                    if (Poss[n, y][Value])
                    {
                        result = true;
                        Poss[n, y][Value] = false;
                    }
                }
            }

            for (m = 0; m < 9; m++)
            {
                if (m != y)
                {
                    if (Poss[x, m][Value])
                    {
                        result = true;
                        Poss[x, m][Value] = false;
                    }
                }
            }

            // Same sector corner that CalcSectorX(CalcSector(x, y)) and CalcSectorY give, computed
            // inline; x 4, y 7 gives corner 3,6.
            int xsector = (int)(x / 3) * 3;
            int ysector = (int)(y / 3) * 3;
            for (n = xsector; n <= xsector + 2; n++)
            {
                for (m = ysector; m <= ysector + 2; m++)
                {
                    if (!((m == y) && (n == x)))
                    {
                        if (Poss[n, m][Value])
                        {
                            result = true;
                            Poss[n, m][Value] = false;
                        }
                    }
                }
            }
            return result;
        }
    }
}//TfrmMain
