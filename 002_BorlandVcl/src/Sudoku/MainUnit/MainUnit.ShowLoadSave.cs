/*
 * Draws, loads and saves the Sudoku board held in the form's shared arrays. Grid holds cell values
 * 0..8, with -1 for an empty cell, and ScratchGrid holds nine candidate flags per cell; OrgGrid
 * and SolvedGrid hold the starting and solved boards. InitGrid and FillScratch reset or derive the
 * candidates. ShowGrid repaints the whole image from the arrays, calling DrawScratchData for each
 * set candidate and UpdateInfo for the status bar. LoadFromGrid reads an INI-style file, or the
 * plain first line of a file, sets the grids, mode and difficulty, then repaints; SaveToGrid
 * writes the same keys according to the save type. Values are stored zero-based and always
 * displayed plus one.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using StringConstsUnit.Units;
using TypesUnit;
using GamePrefsUnit;

namespace MainUnit
{
  [global::Borland.Delphi.TUnitNameAttribute("MainUnit")]
  public partial class TfrmMain : global::Borland.Vcl.TForm
  {
    /// <summary>
    /// Empties every cell of the 9x9 board by setting it to -1, and sets all nine candidate flags
    /// of each cell to ScratchValue.
    /// </summary>
    internal void InitGrid(bool ScratchValue = false)
    {

      {
        // Each loop covers 0 through 8 inclusive: the end test runs after the body, so the final
        // value is processed before the break.
        int YYY = 0;
        int YYY_Step = +1;
        int YYY_Final = 8;
        while (true)
        {
          {
            int XXX = 0;
            int XXX_Step = +1;
            int XXX_Final = 8;
            while (true)
            {
              Grid[XXX, YYY] = -1;
              {
                int NNN = 0;
                int NNN_Step = +1;
                int NNN_Final = 8;
                while (true)
                {
                  ScratchGrid[XXX, YYY, NNN] = ScratchValue;
                  if ((NNN == NNN_Final))
                    break;
                  NNN += NNN_Step;
                }
              }
              if ((XXX == XXX_Final))
                break;
              XXX += XXX_Step;
            }
          }
          if ((YYY == YYY_Final))
            break;
          YYY += YYY_Step;
        }
      }

    }

    /// <summary>
    /// Rebuilds candidates in two passes. The first pass sets every flag of an empty cell to
    /// ScratchValue and clears every flag of a filled cell. The second pass runs only when
    /// ScratchValue is true. Each placed value N then removes candidate N from its row, its column
    /// and its 3x3 box. Example: Grid[4,0]=2 clears ScratchGrid[x,0,2] for every x,
    /// ScratchGrid[4,y,2] for every y, and flag 2 in the nine cells of that box.
    /// </summary>
    internal void FillScratch(bool ScratchValue)
    {

      {
        int YYY = 0;
        int YYY_Step = +1;
        int YYY_Final = 8;
        while (true)
        {
          {
            int XXX = 0;
            int XXX_Step = +1;
            int XXX_Final = 8;
            while (true)
            {
              {
                int NNN = 0;
                int NNN_Step = +1;
                int NNN_Final = 8;
                while (true)
                {
                  if ((Grid[XXX, YYY] == -1))
                    ScratchGrid[XXX, YYY, NNN] = ScratchValue;
                  else
                    ScratchGrid[XXX, YYY, NNN] = false;
                  if ((NNN == NNN_Final))
                    break;
                  NNN += NNN_Step;
                }
              }
              if ((XXX == XXX_Final))
                break;
              XXX += XXX_Step;
            }
          }
          if ((YYY == YYY_Final))
            break;
          YYY += YYY_Step;
        }
      }

      {
        int YYY = 0;
        int YYY_Step = +1;
        int YYY_Final = 8;
        while (true)
        {
          {
            int XXX = 0;
            int XXX_Step = +1;
            int XXX_Final = 8;
            while (true)
            {
              // When ScratchValue is false, the first pass has already cleared every flag, so
              // there is nothing to prune.
              if (ScratchValue)
              {
                if ((Grid[XXX, YYY] != -1))
                {
                  {
                    int N = Grid[XXX, YYY];
                    int NNN = 0;
                    int NNN_Step = +1;
                    int NNN_Final = 8;
                    while (true)
                    {
                      // The first index varies here, so this clears value N across row YYY.
                      ScratchGrid[NNN, YYY, N] = false;
                      if ((NNN == NNN_Final))
                        break;
                      NNN += NNN_Step;
                    }
                  }
                  {
                    int N = Grid[XXX, YYY];
                    int NNN = 0;
                    int NNN_Step = +1;
                    int NNN_Final = 8;
                    while (true)
                    {
                      // The second index varies here, so this clears value N down column XXX.
                      ScratchGrid[XXX, NNN, N] = false;
                      if ((NNN == NNN_Final))
                        break;
                      NNN += NNN_Step;
                    }
                  }
                  {
                    int N = Grid[XXX, YYY];
                    // The sector helpers give the corner of the cell's box, and the loops below
                    // span that corner plus two in each direction.
                    int X = CalcSectorX(CalcSector(XXX, YYY));
                    int Y = CalcSectorY(CalcSector(XXX, YYY));

                    {
                      int XX = X;
                      int XX_Step = +1;
                      int XX_Final = checked(X + 2);
                      while (true)
                      {
                        {
                          int YY = Y;
                          int YY_Step = +1;
                          int YY_Final = checked(Y + 2);
                          while (true)
                          {
                            ScratchGrid[XX, YY, N] = false;
                            if ((YY == YY_Final))
                              break;
                            YY += YY_Step;
                          }
                        }
                        if ((XX == XX_Final))
                          break;
                        XX += XX_Step;
                      }
                    }
                  }
                }
              }
              if ((XXX == XXX_Final))
                break;
              XXX += XXX_Step;
            }
          }
          if ((YYY == YYY_Final))
            break;
          YYY += YYY_Step;
        }
      }

    }

    /// <summary>
    /// Repaints the whole board. For each cell it fills the background, draws the value in a colour
    /// chosen by the checks below, and then draws its candidates. Grid lines go on top of all
    /// cells, and the status bar is refreshed last. ShowIncorrect compares values against
    /// SolvedGrid; ShowDupes flags values that repeat among a cell's peers.
    /// </summary>
    internal void ShowGrid(bool ShowIncorrect, bool ShowDupes)
    {
      Image1.Canvas.Brush.Color = fGamePrefs.GridBackground;
      Image1.Canvas.FillRect(Borland.Vcl.Units.Types.Rect(0, 0, Image1.Width, Image1.Height));
      {
        int YYY = 0;
        int YYY_Step = +1;
        int YYY_Final = 8;
        while (true)
        {
          {
            int XXX = 0;
            int XXX_Step = +1;
            int XXX_Final = 8;
            while (true)
            {
              // Highlights cells that hold the currently selected number. This applies only in
              // play mode, with the select-number-then-cell input style and the highlight
              // preference on. The -1 test keeps empty cells from ever being highlighted.
              if ((((GameMode == TGameMode.gmPlay)) && (TGuiSystem.gsSelectNumberThenCell == fGamePrefs.GuiSystem) && (fGamePrefs.HighlightSelected) && (Grid[XXX, YYY] == FindSelected()) && (Grid[XXX, YYY] != -1)))
                Image1.Canvas.Brush.Color = fGamePrefs.HighlightBackground;
              else
                Image1.Canvas.Brush.Color = fGamePrefs.GridBackground;
              // GridX and GridY are the pixel width and height of one cell, so cell (XXX, YYY)
              // starts at XXX*GridX, YYY*GridY.
              Image1.Canvas.FillRect(checked(Borland.Vcl.Units.Types.Rect(XXX * GridX, YYY * GridY, XXX * GridX + GridX, YYY * GridY + GridY)));
              if ((Grid[XXX, YYY] != -1))
              {
                Image1.Canvas.Font.Size = 16;
                int TextW = Image1.Canvas.TextWidth(SysUtils.IntToStr(checked(Grid[XXX, YYY] + 1)));
                int TextH = Image1.Canvas.TextHeight(SysUtils.IntToStr(checked(Grid[XXX, YYY] + 1)));
                // S becomes 1 if any other cell in the same row, column or box holds the same
                // value.
                int S = 0;
                {
                  int I = 0;
                  int I_Step = +1;
                  int I_Final = 8;
                  while (true)
                  {
                    if ((I != XXX))
                    {
                      if ((Grid[I, YYY] == Grid[XXX, YYY]))
                        S = 1;
                    }
                    if ((I == I_Final))
                      break;
                    I += I_Step;
                  }
                }
                {
                  int I = 0;
                  int I_Step = +1;
                  int I_Final = 8;
                  while (true)
                  {
                    if ((I != YYY))
                    {
                      if ((Grid[XXX, I] == Grid[XXX, YYY]))
                        S = 1;
                    }
                    if ((I == I_Final))
                      break;
                    I += I_Step;
                  }
                }
                int N = CalcSector(XXX, YYY);
                int X = CalcSectorX(N);
                int Y = CalcSectorY(N);
                {
                  int XX = X;
                  int XX_Step = +1;
                  int XX_Final = checked(X + 2);
                  while (true)
                  {
                    {
                      int YY = Y;
                      int YY_Step = +1;
                      int YY_Final = checked(Y + 2);
                      while (true)
                      {
                        // Skips only the cell itself; other cells in its box that share its row or
                        // column are still compared.
                        if ((YY != YYY || XX != XXX))
                        {
                          if ((Grid[XX, YY] == Grid[XXX, YYY]))
                            S = 1;
                        }
                        if ((YY == YY_Final))
                          break;
                        YY += YY_Step;
                      }
                    }
                    if ((XX == XX_Final))
                      break;
                    XX += XX_Step;
                  }
                }
                // Colour priority, when the matching option is on: a duplicate comes first, then a
                // value that differs from SolvedGrid. Otherwise a cell empty in OrgGrid is a user
                // entry, and the rest are fixed. In design mode every number uses the fixed
                // colour.
                if ((ShowDupes && S == 1))
                  Image1.Canvas.Font.Color = fGamePrefs.IncorrectNumbers;
                else
                {
                  if ((ShowIncorrect && Grid[XXX, YYY] != -1 && Grid[XXX, YYY] != SolvedGrid[XXX, YYY]))
                    Image1.Canvas.Font.Color = fGamePrefs.IncorrectNumbers;
                  else
                  {
                    if (((GameMode != TGameMode.gmDesign) && OrgGrid[XXX, YYY] == -1))
                      Image1.Canvas.Font.Color = fGamePrefs.UserNumbers;
                    else
                      Image1.Canvas.Font.Color = fGamePrefs.FixedNumbers;
                  }
                }
                // Centres the text in the cell: with GridX=40 and TextW=10, the x offset inside
                // the cell is 20-5=15.
                Image1.Canvas.TextOut(XXX * GridX + GridX / 2 - TextW / 2, YYY * GridY + GridY / 2 - TextH / 2, SysUtils.IntToStr(checked(Grid[XXX, YYY] + 1)));
              }
              {
                // Draws every set candidate flag, whether or not the cell also holds a value.
                int N = 0;
                int N_Step = +1;
                int N_Final = 8;
                while (true)
                {
                  if ((ScratchGrid[XXX, YYY, N]))
                    DrawScratchData(XXX, YYY, N);
                  if ((N == N_Final))
                    break;
                  N += N_Step;
                }
              }
              if ((XXX == XXX_Final))
                break;
              XXX += XXX_Step;
            }
          }
          if ((YYY == YYY_Final))
            break;
          YYY += YYY_Step;
        }
      }

      {
        // Runs 0 through 9 to draw ten lines in each direction. Indexes 0, 3, 6 and 9 get 3-pixel
        // box borders shifted up and left by one pixel. The rest get 1-pixel inner lines inset one
        // pixel from the image edges.
        int XXX = 0;
        int XXX_Step = +1;
        int XXX_Final = 9;
        while (true)
        {
          if ((XXX % 3 == 0))
          {
            Image1.Canvas.Pen.Color = fGamePrefs.MainGridLines;
            Image1.Canvas.Pen.Width = 3;
            Image1.Canvas.MoveTo(0, checked(XXX * GridY - 1));
            Image1.Canvas.LineTo(Image1.Width, checked(XXX * GridY - 1));
            Image1.Canvas.MoveTo(checked(XXX * GridX - 1), 0);
            Image1.Canvas.LineTo(checked(XXX * GridX - 1), Image1.Height);
          }
          else
          {
            Image1.Canvas.Pen.Color = fGamePrefs.InnerGridLines;
            Image1.Canvas.Pen.Width = 1;
            Image1.Canvas.MoveTo(1, checked(XXX * GridY));
            Image1.Canvas.LineTo(checked(Image1.Width - 1), checked(XXX * GridY));
            Image1.Canvas.MoveTo(checked(XXX * GridX), 1);
            Image1.Canvas.LineTo(checked(XXX * GridX), checked(Image1.Height - 1));
          }
          if ((XXX == XXX_Final))
            break;
          XXX += XXX_Step;
        }
      }

      UpdateInfo();
      // Lets pending messages run so the repaint appears before control returns to the caller.
      Borland.Vcl.Units.Forms.Application.ProcessMessages();
    }

    /// <summary>
    /// Loads a puzzle or a saved game. GridData, when given, replaces the file's contents in the
    /// in-memory INI via SetStrings. Missing keys fall back to the defaults passed to each Read
    /// call. With a solved grid present, the board enters play mode; without one, it is loaded for
    /// design. An empty start grid changes nothing. Quiet suppresses the confirmation dialogs.
    /// </summary>
    internal void LoadFromGrid(string GridFile, TStringList GridData = null, bool Quiet = false)
    {
      TMemIniFile LoadFile = new TMemIniFile(GridFile);
      if (GridData != null)
        LoadFile.SetStrings(GridData);
      try
      {
        string sOrg;
        string sCurrent;
        string sSolved;
        string sScratch;
        bool Saved = LoadFile.ReadBool("Game", "InPlay", false);
        double SliderValue = LoadFile.ReadFloat("Game", "Timer", 0);
        // A BestTime of -1 means no best time is recorded; UpdateInfo then shows N/A.
        BestTime = LoadFile.ReadInteger("Game", "BestTime", -1);
        BestName = LoadFile.ReadString("Game", "BestName", "Unknown");
        int Set = LoadFile.ReadInteger("Game", "Difficulty", 0);
        sOrg = LoadFile.ReadString("Grids", "StartGrid", "");
        sCurrent = LoadFile.ReadString("Grids", "CurrentGrid", "");
        sSolved = LoadFile.ReadString("Grids", "SolvedGrid", "");
        sScratch = LoadFile.ReadString("Grids", "ScratchData", "");
        // Without a Grids section, the first line of the file on disk is taken as the start grid.
        // The file is read even when GridData was supplied.
        if (!LoadFile.SectionExists("Grids"))
        {
          {
            TStringList GridToLoad = new TStringList();
            try
            {
              GridToLoad.LoadFromFile(GridFile);
              if (GridToLoad.Count > 0)
                sOrg = GridToLoad.get_Strings(0);
            }
            finally
            {
              GridToLoad.Free();
            }
          }
        }
        if (String.Compare(sOrg, "") != 0)
        {
          SetOrgGrid(sOrg);
          SetGameGrid(sOrg);
          if ((String.Compare(sSolved, "") != 0))
          {
            if (String.Compare(sCurrent, "") == 0)
              sCurrent = sOrg;
            // SaveToGrid runs the same EncryptGrid call, keyed by the start grid, before writing
            // SolvedGrid, and this load repeats that call on the stored text.
            sSolved = EncryptGrid(sOrg, sSolved);
            // A saved game restores its candidates and timer. A challenge that is not in play
            // restarts from the start grid with the timer at zero, discarding any stored current
            // grid.
            if (Saved)
            {
              SetScratchData(sScratch);
              Seconds = SliderValue;
            }
            else
            {
              sCurrent = sOrg;
              Seconds = 0;
            }
            SetGameGrids(sOrg, sCurrent, sSolved);
            SetDifficulty((TDifficulty)Set);
            // Candidates are recomputed after SetGameGrids, so they reflect the current board.
            // This happens for a fresh challenge or when the save held no scratch data.
            if (!Saved || String.Compare(sScratch, "") == 0)
            FillScratch(fGamePrefs.AutoCandidates);
            NetMode = TNetGameType.gtSingle;
            GameMode = TGameMode.gmPlay;
            // Clearing the undo list stops undo from reaching moves made in the previous game.
            fUndoList.Clear();
            ShowGrid(fGamePrefs.AutoCheck, fGamePrefs.AutoDupes);
            if (Saved)
            {
              if (!Quiet)
                Dialogs.MessageDlg(StringConstsUnit.Units.StringConstsUnit.srSavedGameLoadedok, global::Borland.Vcl.TMsgDlgType.mtInformation, global::Borland.Vcl.TMsgDlgButtons.mbOK, 0);
            }
            else
            {
              if (!Quiet)
                Dialogs.MessageDlg(SysUtils.WideFormat(StringConstsUnit.Units.StringConstsUnit.srChallengeGameOk, new object[]{BestTime, BestName}), global::Borland.Vcl.TMsgDlgType.mtInformation, global::Borland.Vcl.TMsgDlgButtons.mbOK, 0);
            }
            SetGameInplayState();
          }
          else
          {
            // With no solved grid, the start grid is shown for editing without incorrect or
            // duplicate colouring.
            SetDesigningState();
            ShowGrid(false, false);
            if (!Quiet)
              Dialogs.MessageDlg(StringConstsUnit.Units.StringConstsUnit.srGridDesignLoadOk, global::Borland.Vcl.TMsgDlgType.mtInformation, global::Borland.Vcl.TMsgDlgButtons.mbOK, 0);
          }
        }
      }
      finally
      {
        LoadFile.Free();
      }
    }

    /// <summary>
    /// Writes the board to an INI file. stDesign writes only StartGrid. stGameOnly also writes the
    /// Game section, CurrentGrid and SolvedGrid, and stGameWithScratch adds ScratchData. InPlay is
    /// written true only in play mode, so a paused or completed game saved this way loads as a
    /// fresh challenge.
    /// </summary>
    internal void SaveToGrid(string GridFile, TSaveType SaveType)
    {
      TIniFile SaveFile = new TIniFile(GridFile);
      try
      {
        if ((SaveType == TSaveType.stGameOnly || SaveType == TSaveType.stGameWithScratch))
        {
          SaveFile.WriteBool("Game", "InPlay", GameMode == TGameMode.gmPlay);
          // Rounds the timer to two decimals: 12.3456 becomes 1234.56, rounds to 1235, and is
          // stored as 12.35.
          SaveFile.WriteFloat("Game", "Timer", System.Math.Round(Seconds * 100) / 100);
          SaveFile.WriteInteger("Game", "BestTime", BestTime);
          SaveFile.WriteString("Game", "BestName", BestName);
          SaveFile.WriteInteger("Game", "Difficulty", (int)GetDifficulty());
        }
        // When saving a design in design mode, the board being edited becomes the start grid; in
        // every other case the existing start grid is kept.
        if (SaveType == TSaveType.stDesign && GameMode == TGameMode.gmDesign)
          SaveFile.WriteString("Grids", "StartGrid", GetGameGrid());
        else
          SaveFile.WriteString("Grids", "StartGrid", GetOrgGrid());
        if ((SaveType == TSaveType.stGameOnly || SaveType == TSaveType.stGameWithScratch))
        {
          SaveFile.WriteString("Grids", "CurrentGrid", GetGameGrid());
          SaveFile.WriteString("Grids", "SolvedGrid", EncryptGrid(GetOrgGrid(), GetSolvedGrid()));
        }
        if (SaveType == TSaveType.stGameWithScratch)
          SaveFile.WriteString("Grids", "ScratchData", GetScratchData());
      }
      finally
      {
        SaveFile.Free();
      }
    }

    /// <summary>
    /// Draws candidate n (0..8) in small text on a 3x3 layout inside cell (gx, gy). Its column
    /// follows n mod 3 and its row follows n div 3, and it is labelled n+1. Any other n throws.
    /// </summary>
    internal void DrawScratchData(int gx, int gy, int n)
    {
      Image1.Canvas.Font.Size = 8;
      Image1.Canvas.Font.Color = fGamePrefs.Candidates;
      // Uses the same highlight test as ShowGrid, so the text background matches the cell fill.
      if (((GameMode == TGameMode.gmPlay)) && (TGuiSystem.gsSelectNumberThenCell == fGamePrefs.GuiSystem) && (fGamePrefs.HighlightSelected) && (Grid[gx, gy] == FindSelected()) && (Grid[gx, gy] != -1))
        Image1.Canvas.Brush.Color = fGamePrefs.HighlightBackground;
      else
        Image1.Canvas.Brush.Color = fGamePrefs.GridBackground;
      int TextW = Image1.Canvas.TextWidth(SysUtils.IntToStr(n));
      int TextH = Image1.Canvas.TextHeight(SysUtils.IntToStr(n));
      int X;
      switch (n)
      {
        case 0:
        case 3:
        case 6:

          {
            X = checked(gx * GridX + 2);
            break;
          }
        case 1:
        case 7:

          {
            X = checked(gx * GridX + GridX / 2 - TextW / 2);
            break;
          }
        case 4:

          {
            X = checked(gx * GridX + GridY / 2 + 10 - TextW / 2);
            break;
          }
        case 2:
        case 5:
        case 8:

          {
            // Right column: the text ends 3 pixels inside the cell's right edge. With GridX=40,
            // gx=1 and TextW=6, X = 40+40-6-3 = 71.
            X = checked(gx * GridX + GridX - TextW - 3);
            break;
          }
        default:

          throw new Exception(StringConstsUnit.Units.StringConstsUnit.srInvalidNValueError);
      }
      int Y;
      switch (n)
      {
        case 0:
        case 1:
        case 2:
          {
            Y = checked(gy * GridY + 2);
            break;
          }
        case 3:
        case 4:
        case 5:
          {
            Y = checked(gy * GridY + GridY / 2 - TextH / 2);
            break;
          }
        case 6:
        case 7:
        case 8:
          {
            // Bottom row: the text ends 2 pixels above the cell's bottom edge.
            Y = checked(gy * GridY + GridY - TextH - 2);
            break;
          }
        default:
          throw new Exception(StringConstsUnit.Units.StringConstsUnit.srInvalidNValueError);
      }
      Image1.Canvas.TextOut(X, Y, SysUtils.IntToStr(checked(n + 1)));
    }

    /// <summary>
    /// Fills four status panels: pieces placed, elapsed time, best time and a mode label. The piece
    /// count is left unchanged while paused, and time shows N/A in design mode. Best time shows N/A
    /// in design mode or when none is recorded (-1).
    /// </summary>
    internal void UpdateInfo()
    {
      if (GameMode != TGameMode.gmPause)
        StatusBar1.Panels[0].Text = StringConstsUnit.Units.StringConstsUnit.srPieces + ": " + SysUtils.IntToStr(CountUsedCells());
      if (GameMode == TGameMode.gmDesign)
        StatusBar1.Panels[1].Text = StringConstsUnit.Units.StringConstsUnit.srTime + ": " + StringConstsUnit.Units.StringConstsUnit.srNA;
      else
        StatusBar1.Panels[1].Text = StringConstsUnit.Units.StringConstsUnit.srTime + ": " + SysUtils.IntToStr((long)System.Math.Round(Seconds));
      if ((GameMode == TGameMode.gmDesign) || (BestTime == -1))
        StatusBar1.Panels[2].Text = StringConstsUnit.Units.StringConstsUnit.srBestTime + ": " + StringConstsUnit.Units.StringConstsUnit.srNA;
      else
        StatusBar1.Panels[2].Text = StringConstsUnit.Units.StringConstsUnit.srBestTime + ": " + SysUtils.IntToStr(BestTime);
      switch (GameMode)
      {
        case TGameMode.gmDesign:

          {
            StatusBar1.Panels[3].Text = StringConstsUnit.Units.StringConstsUnit.srStatusDesigning;
            break;
          }
        case TGameMode.gmPlay:

          {
            StatusBar1.Panels[3].Text = StringConstsUnit.Units.StringConstsUnit.srStatusPlaying;
            break;
          }
        case TGameMode.gmPause:

          {
            StatusBar1.Panels[3].Text = StringConstsUnit.Units.StringConstsUnit.srStatusPaused;
            break;
          }
        case TGameMode.gmComplete:

          {
            StatusBar1.Panels[3].Text = StringConstsUnit.Units.StringConstsUnit.srStatusGameComplete;
            break;
          }
      }
    }

    /// <summary>
    /// Ticks the menu item for the given difficulty; a value outside the five known levels falls
    /// back to Very Easy.
    /// </summary>
    internal void SetDifficulty(TDifficulty Value)
    {
      switch (Value)
      {
        case TDifficulty.diffVeryEasy:

          {
            mnuLevelVeryEasy.Checked = true;
            break;
          }
        case TDifficulty.diffEasy:

          {
            mnuLevelEasy.Checked = true;
            break;
          }
        case TDifficulty.diffMedium:

          {
            mnuLevelMedium.Checked = true;
            break;
          }
        case TDifficulty.diffHard:

          {
            mnuLevelHard.Checked = true;
            break;
          }
        case TDifficulty.diffVeryHard:

          {
            mnuLevelVeryHard.Checked = true;
            break;
          }
        default:

          mnuLevelVeryEasy.Checked = true;
          break;
      }
    }
  }
}
