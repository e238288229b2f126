/*
 * Form logic for a 9x9 Sudoku game. Gen2 builds a full random grid cell by cell, then blanks cells
 * and keeps a removal only when RecurseSolve succeeds and reports the difficulty chosen in the
 * menu, retrying whole grids until one passes. Grid holds the play state, OrgGrid the starting
 * puzzle and SolvedGrid the answer, and the Get* methods flatten these into 81-character strings.
 * Multiplayer notifications write or forward moves from other players and then check for
 * completion. The nested factory lets the VCL create the form through either constructor.
 */
using System;
using System.ComponentModel;

using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using TypesUnit;
using ConstsUnit;
using GamePrefsUnit;

namespace MainUnit
{
  [TUnitNameAttribute("MainUnit")]
  public partial class TfrmMain : TForm
  {
    // Components (created from the form's view)
    public TAction actSolve, actCheck, actHint, actReset, actPlay, actUndo, actNewGrid, actGenerateGrid;
    public TImage Image1;
    public TStatusBar StatusBar1;
    public TTimer Timer1;
    public TShape shpCursor;
    public TPanel panClient, panGenerating, panPaused;
    public TOpenDialog dlgSudokuLoad;
    public TSaveDialog dlgSudokuSave;
    public TToolButton tb1, tb2, tb3, tb4, tb5, tb6, tb7, tb8, tb9, tbErase;
    public TMenuItem mnuLevelVeryEasy, mnuLevelEasy, mnuLevelMedium, mnuLevelHard, mnuLevelVeryHard, mnuLevelCustom, mnuHostMultiPlayer;

    // Grids: -1 = empty, 0..8 = digits 1..9; ScratchGrid holds the candidates
    internal sbyte[,] Grid, OrgGrid, SolvedGrid, TempGrid;
    /// <summary>
    /// Candidate flags indexed [x, y, digit]; GetScratchData serialises them.
    /// </summary>
    internal bool[,,] ScratchGrid;
    /// <summary>
    /// Both arrays have 512 entries, one for each 9-bit value 0..511.
    /// </summary>
    internal int[] BitValues, BitCounts;
    internal TStringList Combo2s, Combo3s, Combo4s, fUndoList;
    internal TGamePrefs fGamePrefs;
    internal TGameMode GameMode;
    internal TNetGameType NetMode;
    internal double Seconds;
    internal int BestTime;
    internal string BestName, LastName;
    internal int GridX, GridY;
    internal TPoint fGameCursorPos;
    internal int fHintCount, fTryCount;
    internal bool fAppLoading;
    internal string fDailySudokuDir;
    internal TCustomDifficulty CustomDifficulty, CustomDifficultySettings;

    /// <summary>
    /// Shows the generating panel and the status text, and leaves both up until the finally block
    /// hides the panel and restores the cursor. It ends with OrgGrid holding the puzzle and
    /// SolvedGrid the full solution, and with the undo list empty.
    /// </summary>
    public void Gen2()
    {
      bool fail;
      bool aok;
      int row, col, cellcount, pc, x, y, target;
      sbyte savedvalue;
      string splitstr;
      TStringList list;
      TDifficulty difficulty, td2;

      panGenerating.Show();
      StatusBar1.Panels[3].Text = StringConstsUnit.Units.StringConstsUnit.srGenerating;
      // Lets the panel and status text paint before the long generation loop blocks the UI.
      Forms.Application.ProcessMessages();
      difficulty = GetDifficulty();
      // With Custom checked, GetDifficulty returns diffVeryHard, so these grids use the 81 target
      // and the stored custom settings.
      if (mnuLevelCustom.Checked)
      {
        CustomDifficulty = CustomDifficultySettings;
      }
      else
      {
        EnableAllCustom();
      }
      switch (difficulty)
      {
        case TDifficulty.diffVeryEasy:
          // Random(5) yields 0..4, so very easy targets are 36..40, easy 41..45 and medium 46..50.
          target = 40 - Borland.Delphi.Units.System.Random(5);
          break;
        case TDifficulty.diffEasy:
          target = 45 - Borland.Delphi.Units.System.Random(5);
          break;
        case TDifficulty.diffMedium:
          target = 50 - Borland.Delphi.Units.System.Random(5);
          break;
        case TDifficulty.diffHard:
          target = 60;
          break;
        case TDifficulty.diffVeryHard:
          target = 81;
          break;
        default:
          throw new Exception(StringConstsUnit.Units.StringConstsUnit.srInvalidDifficulty);
      }
      // RecurseSolve writes the rating it reached into td2 through ref.
      td2 = default(TDifficulty);
      try
      {
        Forms.Screen.Cursor = TCursor.crHourGlass;
        do
        {
          fHintCount = 0;
          // Fills cells row by row. If GeneratePiece fails on any cell, the grid is discarded and
          // the fill starts again from a fresh InitGrid.
          do
          {
            fail = false;
            InitGrid(true);
            for (row = 0; row <= 8; row++)
            {
              for (col = 0; col <= 8; col++)
              {
                if (!GeneratePiece( row, col))
                {
                  fail = true;
                  break;
                }
              }
              if (fail)
              {
                break;
              }
            }
          }
          while (fail);
          // TempGrid keeps the complete filled grid, which later becomes SolvedGrid.
          CopyGameGridToTempGrid();
          aok = false;
          // Every target is at least 36, so cellcount is always 8. The loop then runs 9 times,
          // blanking one cell for each second index 0..8 at a random first index.
          cellcount = Borland.Vcl.Units.Math.Min(8, target);
          for (row = 0; row <= cellcount; row++)
          {
            Grid[Borland.Delphi.Units.System.Random(8), row] = -1;
          }
          list = FindUsedCells();
          Shuffle( list);
          do
          {
            // Entries are removed as they are tried, so the loop ends once the list is used up. If
            // no removal succeeds, the outer loop throws this grid away and builds a new one.
            pc = Borland.Delphi.Units.System.Random(list.Count);
            splitstr = list.get_Strings(pc);
            // The first two characters of each entry are read as single-digit x and y.
            x = SysUtils.StrToInt(splitstr[0].ToString());
            y = SysUtils.StrToInt(splitstr[1].ToString());
            list.Delete(pc);
            savedvalue = Grid[x, y];
            Grid[x, y] = -1;
            fTryCount = 0;
            // A removal counts only if the solver succeeds and its rating matches the requested
            // difficulty exactly. The second argument is the number of cells not in the remaining
            // list.
            if (RecurseSolve( list, 81 - list.Count, target, difficulty, ref td2) && (td2 == difficulty))
            {
              aok = true;
            }
            if (!aok)
            {
              // Restores the digit so the next attempt starts from the same grid.
              Grid[x, y] = savedvalue;
            }
          }
          while (!(aok || (list.Count == 0)));
          list.Free();
        }
        while (!aok);
        CopyGameGridToOrgGrid();
        CopyTempGridToSolvedGrid();
        fUndoList.Clear();
      }
      finally
      {
        panGenerating.Hide();
        Forms.Screen.Cursor = TCursor.crDefault;
      }
    }

    /// <summary>
    /// The menu items are tested in order and the first checked one wins. If none is checked, the
    /// result is diffVeryEasy.
    /// </summary>
    public TDifficulty GetDifficulty()
    {
      TDifficulty result;
      result = TDifficulty.diffVeryEasy;
      if (mnuLevelVeryEasy.Checked)
      {
        result = TDifficulty.diffVeryEasy;
      }
      else
      {
        if (mnuLevelEasy.Checked)
        {
          result = TDifficulty.diffEasy;
        }
        else
        {
          if (mnuLevelMedium.Checked)
          {
            result = TDifficulty.diffMedium;
          }
          else
          {
            if (mnuLevelHard.Checked)
            {
              result = TDifficulty.diffHard;
            }
            else
            {
              if (mnuLevelVeryHard.Checked)
              {
                result = TDifficulty.diffVeryHard;
              }
              else
              {
                if (mnuLevelCustom.Checked)
                {
                  result = TDifficulty.diffVeryHard;
                }
              }
            }
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Reads row by row, with y in the outer loop. It gives 81 characters: "_" for an empty cell,
    /// otherwise the stored digit plus 1.
    /// </summary>
    public string GetOrgGrid()
    {
      string result;
      int x, y;
      result = "";
      for (y = 0; y <= 8; y++)
      {
        for (x = 0; x <= 8; x++)
        {
          if (OrgGrid[x, y] == -1)
          {
            result = result + "_";
          }
          else
          {
            result = result + SysUtils.IntToStr(OrgGrid[x, y] + 1);
          }
        }
      }
      return result;
    }

    public string GetGameGrid()
    {
      string result;
      int x, y;
      result = "";
      for (y = 0; y <= 8; y++)
      {
        for (x = 0; x <= 8; x++)
        {
          if (Grid[x, y] == -1)
          {
            result = result + "_";
          }
          else
          {
            result = result + SysUtils.IntToStr(Grid[x, y] + 1);
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Has no empty-cell check, so each cell becomes IntToStr(value + 1).
    /// </summary>
    public string GetSolvedGrid()
    {
      string result;
      int x, y;
      result = "";
      for (y = 0; y <= 8; y++)
      {
        for (x = 0; x <= 8; x++)
        {
          result = result + SysUtils.IntToStr(SolvedGrid[x, y] + 1);
        }
      }
      return result;
    }

    /// <summary>
    /// Gives 729 characters, nine Y/N flags per cell, with the digit index changing fastest and the
    /// cells in row order.
    /// </summary>
    public string GetScratchData()
    {
      string result;
      int x, y, z;
      result = "";
      for (y = 0; y <= 8; y++)
      {
        for (x = 0; x <= 8; x++)
        {
          for (z = 0; z <= 8; z++)
          {
            if (ScratchGrid[x, y, z])
            {
              result = result + "Y";
            }
            else
            {
              result = result + "N";
            }
          }
        }
      }
      return result;
    }

    public int GetGameGridValue( int x,  int y)
    {
      return Grid[x, y];
    }

    /// <summary>
    /// An empty or null original string falls back to the game string, so the puzzle start equals
    /// the current board.
    /// </summary>
    public void SetGameGrids( string OrgGrid,  string GameGrid,  string SolvedGrid)
    {
      if (string.IsNullOrEmpty(OrgGrid))
      {
        OrgGrid = GameGrid;
      }
      SetSolvedGrid( SolvedGrid);
      SetOrgGrid( OrgGrid);
      SetGameGrid( GameGrid);
    }

    public void BattleModePiecePlacedNotification( int PlayerNo,  int x,  int y,  int n)
    {
      // A value of 255 is treated as the empty marker and stored as -1.
      if (n == 255)
      {
        n = -1;
      }
      Grid[x, y] = (sbyte) n;
      ShowGrid( false, false);
      // Update score
      if (Grid[x, y] == SolvedGrid[x, y])
      {
        MultiPlayerSetupUnit.Units.MultiPlayerSetupUnit.frmMultiplayerSetup.IncrementPlayerScore( PlayerNo);
      }
      else
      {
        if (n != -1)
        {
          MultiPlayerSetupUnit.Units.MultiPlayerSetupUnit.frmMultiplayerSetup.DecrementPlayerScore( PlayerNo);
        }
      }
      CheckGameComplete();
    }

    /// <summary>
    /// Only forwards the move to the multiplayer form; Grid is not written here.
    /// </summary>
    public void HeadtoHeadModePiecePlacedNotification( int PlayerNo,  int x,  int y,  int n)
    {
      if (n == 255)
      {
        n = -1;
      }
      // Update display
      MultiPlayerSetupUnit.Units.MultiPlayerSetupUnit.frmMultiplayerSetup.HeadToHeadPiecePlaced( PlayerNo, x, y, n);
      CheckGameComplete();
    }

    public TfrmMain( Component AOwner) : base( AOwner)
    {
      // Both constructors allocate the same arrays. The grids themselves are filled later by
      // InitGrid or the Set* calls.
      this.BitValues = new  int [512];
      this.BitCounts = new  int [512];
      this.ScratchGrid = new bool[9, 9, 9];
      this.TempGrid = new  sbyte [9, 9];
      this.Grid = new  sbyte [9, 9];
      this.SolvedGrid = new  sbyte [9, 9];
      this.OrgGrid = new  sbyte [9, 9];
    }

    public TfrmMain( Component AOwner,  int Dummy = 0,  TCustomForm.CreateOptions options = default(TCustomForm.CreateOptions)) : base( AOwner, Dummy, options)
    {
      this.BitValues = new  int [512];
      this.BitCounts = new  int [512];
      this.ScratchGrid = new bool[9, 9, 9];
      this.TempGrid = new  sbyte [9, 9];
      this.Grid = new  sbyte [9, 9];
      this.SolvedGrid = new  sbyte [9, 9];
      this.OrgGrid = new  sbyte [9, 9];
    }

    [System.Runtime.InteropServices.ComVisibleAttribute(false), System.CLSCompliantAttribute(false)]
    public class TfrmMainFactory : TForm.FormFactory
    {
      /// <summary>
      /// Created once by the static constructor.
      /// </summary>
      public static TfrmMainFactory Instance; // the TfrmMain metaclass instance

      static TfrmMainFactory()
      {
        Instance = new TfrmMainFactory();
      }

      public TfrmMainFactory()
      {
        FInstanceTypeHandle = typeof(TfrmMain).TypeHandle;
        // Links this factory to the base form factory as its parent.
        FClassParent = TForm.FormFactory.Instance;
      }

      public override object CreateInstance( Component AOwner)
      {
        return new TfrmMain( AOwner);
      }

      /// <summary>
      /// Passes Dummy and options through to the matching TfrmMain constructor.
      /// </summary>
      public override object CreateFormWithOptions( Component AOwner,  int Dummy = 0,  TCustomForm.CreateOptions options = default(TCustomForm.CreateOptions))
      {
        return new TfrmMain( AOwner, Dummy, options);
      }
    }
  }
}
