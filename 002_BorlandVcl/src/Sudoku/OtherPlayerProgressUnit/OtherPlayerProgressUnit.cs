/*
 * Mirrors another player's board in head-to-head play. SetupGrids loads the starting and solved
 * grids from 81-character strings. PiecePlaced records each move reported for that player, checks
 * whether the board now equals the solution and redraws. DrawGrid paints filled cells as coloured
 * blocks in the main form's preference colours, without their digits. fCompleted is the shared
 * state: PiecePlaced sets it, Completed reads it, and SetupGrids or ResetCompleted clear it;
 * CalcPosition places the window beside the main form.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
namespace OtherPlayerProgressUnit
{
  // Head-to-head: another player's progress on a small grid, the cells filled without their digits.
  [Borland.Delphi.TUnitName("OtherPlayerProgressUnit")]
  public partial class TfrmOtherPlayerProgress : Borland.Vcl.TForm
  {
    public Borland.Vcl.TImage imgGrid;
    /// <summary>
    /// Grids indexed [x, y], each 0..8; a cell holds 0..8 for the digits 1..9, or -1 when empty.
    /// fOrgGrid keeps the givens and fGrid the current board.
    /// </summary>
    internal sbyte[,] fOrgGrid = new sbyte[9, 9];
    internal sbyte[,] fGrid = new sbyte[9, 9];
    internal sbyte[,] fSolvedGrid = new sbyte[9, 9];
    internal bool fCompleted;

    // Beside the main form, the Index-th of the progress windows, one below another.
    public void CalcPosition(int Index)
    {
      MainUnit.TfrmMain Main = MainUnit.Units.MainUnit.frmMain;
      // The windows go on the side of the main form with more screen space. If its centre is right
      // of the screen's centre they stack on its left, otherwise on its right, 10 pixels away.
      if (Main.Left + Main.Width / 2 > Borland.Vcl.Units.Forms.Screen.Width / 2)
      {
        this.Left = Main.Left - (this.Width + 10);
      }
      else
      {
        this.Left = Main.Left + Main.Width + 10;
      }
      // Index 0 lines up with the main form's top; each further index moves down by one window
      // height plus 10.
      this.Top = Main.Top + Index * (this.Height + 10);
    }

    // The grids as strings of 81 characters, row by row: '1'..'9', anything else empty.
    public void SetupGrids(string GameGrid, string SolvedGrid)
    {
      for (int y = 0; y <= 8; y += 1)
      {
        for (int x = 0; x <= 8; x += 1)
        {
          this.fOrgGrid[x, y] = CellValue(GameGrid, x, y);
          this.fGrid[x, y] = this.fOrgGrid[x, y];
          this.fSolvedGrid[x, y] = CellValue(SolvedGrid, x, y);
        }
      }
      this.fCompleted = false;
    }

    internal static sbyte CellValue(string Grid, int x, int y)
    {
      char C = y * 9 + x < Grid.Length ? Grid[y * 9 + x] : '_';
      // Maps '1'..'9' to 0..8, so '7' gives 6; every other character, and any position past the
      // string's end, gives -1.
      return (sbyte)(C >= '1' && C <= '9' ? C - '1' : -1);
    }

    public void DrawGrid()
    {
      GamePrefsUnit.TGamePrefs Prefs = MainUnit.Units.MainUnit.frmMain.fGamePrefs;
      Borland.Vcl.TCanvas Canvas = this.imgGrid.Canvas;
      // Integer division: a 200-pixel image gives cells of 22 pixels, so the grid covers 198
      // pixels and the remainder stays background.
      int CellW = this.imgGrid.Width / 9;
      int CellH = this.imgGrid.Height / 9;
      Canvas.Brush.Color = Prefs.GridBackground;
      Canvas.FillRect(Borland.Vcl.Units.Types.Rect(0, 0, this.imgGrid.Width, this.imgGrid.Height));
      for (int y = 0; y <= 8; y += 1)
      {
        for (int x = 0; x <= 8; x += 1)
        {
          if (this.fGrid[x, y] != -1)
          {
            Canvas.Brush.Color = this.fOrgGrid[x, y] != -1 ? Prefs.FixedNumbers : Prefs.UserNumbers;
            // Each block is inset from its cell's lines, 2 pixels at the top-left and 1 at the
            // bottom-right, so it does not paint over them; its colour tells a given from a placed
            // piece.
            Canvas.FillRect(Borland.Vcl.Units.Types.Rect(x * CellW + 2, y * CellH + 2, x * CellW + CellW - 1, y * CellH + CellH - 1));
          }
        }
      }
      for (int I = 0; I <= 9; I += 1)
      {
        // Ten lines each way; every third one (0, 3, 6, 9) is the thicker box border.
        Canvas.Pen.Color = I % 3 == 0 ? Prefs.MainGridLines : Prefs.InnerGridLines;
        Canvas.Pen.Width = I % 3 == 0 ? 2 : 1;
        Canvas.MoveTo(0, I * CellH);
        Canvas.LineTo(9 * CellW, I * CellH);
        Canvas.MoveTo(I * CellW, 0);
        Canvas.LineTo(I * CellW, 9 * CellH);
      }
    }

    // n is -1 for an erased cell.
    public void PiecePlaced(int x, int y, int n)
    {
      // For the comparison below to hold, n must use the grids' scale: 0..8 for a digit, -1 for
      // empty.
      this.fGrid[x, y] = (sbyte)n;
      bool Solved = true;
      // Scans the whole board on every move, so completion is true only while all 81 cells equal
      // the solution; an erase after completing clears it again.
      for (int I = 0; I <= 8; I += 1)
      {
        for (int J = 0; J <= 8; J += 1)
        {
          if (this.fGrid[I, J] != this.fSolvedGrid[I, J])
          {
            Solved = false;
          }
        }
      }
      this.fCompleted = Solved;
      DrawGrid();
    }

    // True once the player has solved the puzzle, until ResetCompleted.
    public bool Completed()
    {
      return this.fCompleted;
    }

    public void ResetCompleted()
    {
      this.fCompleted = false;
    }

    static TfrmOtherPlayerProgress()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OtherPlayerProgressUnit.Units.OtherPlayerProgressUnit).TypeHandle);
    }
    public TfrmOtherPlayerProgress(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }
    [Borland.Delphi.TIdentifier("CreateNew")]
    public TfrmOtherPlayerProgress(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue((Borland.Vcl.TCustomForm.CreateOptions)0)] Borland.Vcl.TCustomForm.CreateOptions Options) : base(AOwner, Dummy, Options)
    {
    }
    #region Nested
    [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public partial class OtherPlayerProgressFormClass : Borland.Vcl.TForm.FormFactory
    {
      public static OtherPlayerProgressFormClass Instance;
      public OtherPlayerProgressFormClass() : base()
      {
        FInstanceTypeHandle = typeof(TfrmOtherPlayerProgress).TypeHandle;
        FClassParent = Borland.Vcl.TForm.FormFactory.Instance;
      }
      static OtherPlayerProgressFormClass()
      {
        Instance = new TfrmOtherPlayerProgress.OtherPlayerProgressFormClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TfrmOtherPlayerProgress).TypeHandle);
      }
      public override object CreateInstance(System.ComponentModel.Component AOwner) { return new global::OtherPlayerProgressUnit.TfrmOtherPlayerProgress(AOwner); }
      public override object CreateFormWithOptions(System.ComponentModel.Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.CreateOptions)0)] Borland.Vcl.TCustomForm.CreateOptions Options) { return new global::OtherPlayerProgressUnit.TfrmOtherPlayerProgress(AOwner, Dummy, Options); }
    }
    #endregion Nested
  }
}
