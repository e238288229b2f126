/*
 * Handlers for the main Sudoku form's actions, grid clicks, keys and timer, translating user input
 * into changes to the shared Grid, ScratchGrid and game state and then redrawing through ShowGrid.
 * Cell values are held as 0 to 8 for the digits 1 to 9, with -1 for an empty cell. The GameMode,
 * NetMode and fGamePrefs.GuiSystem settings decide each handler's behaviour: number-then-cell
 * input places on click, while cell-then-number input moves a cursor that keys and toolbar buttons
 * fill. Most handlers that start a new game share one guard: go ahead silently when the game is
 * complete or the design grid is empty, and ask the user otherwise. FormShow must run first, since
 * it creates fGamePrefs, fUndoList and the combo lists that later handlers and FormClose use.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using static Borland.Delphi.Units.System;
using static Borland.Vcl.Units.SysUtils;
using static Borland.Vcl.Units.Controls;
using static Borland.Vcl.Units.Dialogs;
using static Borland.Vcl.Units.Forms;
using TypesUnit;
using ConstsUnit;
using GetVersionInfoUnit;
using GamePrefsUnit;

namespace MainUnit
{
  [TUnitNameAttribute("MainUnit")]
  public partial class TfrmMain : TForm
  {
    /// <summary>
    /// Pops the newest undo entry, a comma text of whole x,y,value triples. The first triple
    /// restores one Grid cell; each later triple sets a candidate in ScratchGrid. For example,
    /// "3,4,-1,3,4,2,3,4,5" empties Grid[3,4] and sets candidates 2 and 5 there. The list must be
    /// non-empty; actUndoUpdate only enables the action when it has entries.
    /// </summary>
    public void actUndoExecute(Object Sender)
    {
      TStringList lStringList;
      byte lX = default;
      byte lY = default;
      sbyte lVal = default;
      string lUndoString = fUndoList.get_Strings(fUndoList.Count - 1);
      // The entry is removed before it is parsed, so a failed parse still uses it up.
      fUndoList.Delete(fUndoList.Count - 1);
      lStringList = new TStringList();
      try
      {
        lStringList.CommaText = lUndoString;
        lX = (byte)StrToInt(lStringList.get_Strings(0));
        lY = (byte)StrToInt(lStringList.get_Strings(1));
        lVal = (sbyte)StrToInt(lStringList.get_Strings(2));
        Grid[lX, lY] = lVal;
        // Deleting index 2, then 1, then 0 keeps the lower indexes valid while the front triple is
        // dropped.
        lStringList.Delete(2);
        lStringList.Delete(1);
        lStringList.Delete(0);
        while (lStringList.Count > 0)
        {
          lX = (byte)StrToInt(lStringList.get_Strings(0));
          lY = (byte)StrToInt(lStringList.get_Strings(1));
          lVal = (sbyte)StrToInt(lStringList.get_Strings(2));
          ScratchGrid[lX, lY, lVal] = true;
          lStringList.Delete(2);
          lStringList.Delete(1);
          lStringList.Delete(0);
        }
        // The two flags turn on auto-checking and duplicate marking only during single-player play
        // with the matching preference set; the same expression recurs in the other handlers that
        // redraw.
        ShowGrid(GameMode == TGameMode.gmPlay && fGamePrefs.AutoCheck && NetMode == TNetGameType.gtSingle, GameMode == TGameMode.gmPlay && fGamePrefs.AutoDupes && NetMode == TNetGameType.gtSingle);
      }

      finally
      {
        lStringList.Free();
      }

    }

    public void actUndoUpdate(Object Sender)
    {
      // Undo is available only while playing, so design edits and finished games can't be undone.
      actUndo.Enabled = fUndoList.Count > 0 && GameMode == TGameMode.gmPlay;
    }

    public void actPublishedGamesExecute(Object Sender)
    {
      int lRow = default;
      string lInitialGrid = default;
      string lSolvedGrid = default;
      int lTime = default;
      string lName = default;
      TDifficulty lDifficulty = default;
      // The published-game dialog runs first, and the new-grid confirmation is only reached if it
      // returns true.
      if (PublishedGamesUnit.Units.PublishedGamesUnit.frmPublished.ShowPublished(fGamePrefs, ref lInitialGrid, ref lSolvedGrid, ref lTime, ref lName, ref lDifficulty) && (GameMode == TGameMode.gmComplete || GameMode == TGameMode.gmDesign && CountUsedCells() == 0 || MessageDlg(StringConstsUnit.Units.StringConstsUnit.srQueryNewGrid, TMsgDlgType.mtWarning, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo, 0) != mrNo))
      {
        MultiPlayerSetupUnit.Units.MultiPlayerSetupUnit.frmMultiplayerSetup.CloseNetGame();
        GameMode = TGameMode.gmPlay;
        NetMode = TNetGameType.gtSingle;
        SetDifficulty(lDifficulty);
        // The grid strings hold 81 characters in row order, so cell (col, row) is at row*9+col.
        // For col 2, row 1 that is index 11, and a character '5' is stored as 4.
        for (var lCol = 0; lCol <= 8; lCol++)
        {
          for (lRow = 0; lRow <= 8; lRow++)
          {
            Grid[lCol, lRow] = (sbyte)(StrToInt(lInitialGrid[lRow * 9 + lCol].ToString()) - 1);
            SolvedGrid[lCol, lRow] = (sbyte)(StrToInt(lSolvedGrid[lRow * 9 + lCol].ToString()) - 1);
          }

        }

        // The loaded puzzle is copied as the original grid only after Grid is filled, so a reset
        // returns to these givens.
        CopyGameGridToOrgGrid();
        FillScratch(fGamePrefs.AutoCandidates);
        ShowGrid(false, false);
        // Undo history from the previous game is dropped, and the published best time and name are
        // shown for this puzzle.
        fUndoList.Clear();
        Seconds = 0;
        BestTime = lTime;
        BestName = lName;
        SetGameInplayState();
      }

    }

    /// <summary>
    /// Sets up the form once. fGamePrefs is created before the registry prefs are read into it, and
    /// the combo lists exist before CalcCombos fills them.
    /// </summary>
    public void FormShow(Object Sender)
    {
      TVersionInfo lVersionInfo;
      Randomize();
      PrecalcBitmasks();
      lVersionInfo = new TVersionInfo(ParamStr(0));
      AboutUnit.Units.AboutUnit.frmAbout.lblVersion.Caption = StringConstsUnit.Units.StringConstsUnit.srVersion + ' ' + lVersionInfo.ProductVersion;
      Caption = StringConstsUnit.Units.StringConstsUnit.srSudoku + ' ' + lVersionInfo.ProductVersion;
      // Daily puzzles live in a DailySudoku folder next to the executable.
      fDailySudokuDir = ExtractFilePath(ParamStr(0)) + "DailySudoku\\";
      fGamePrefs = new TGamePrefs();
      AddFileAssociationToRegistry();
      CustomDifficulty = (TCustomDifficulty)0;
      CustomDifficultySettings = (TCustomDifficulty)0;
      ReadPrefsFromRegistry();
      Combo2s = new TStringList();
      // Sorted lists with dupIgnore hold each combination string once, however often CalcCombos
      // adds it.
      Combo2s.Sorted = true;
      Combo2s.Duplicates = TDuplicates.dupIgnore;
      Combo3s = new TStringList();
      Combo3s.Sorted = true;
      Combo3s.Duplicates = TDuplicates.dupIgnore;
      Combo4s = new TStringList();
      Combo4s.Sorted = true;
      Combo4s.Duplicates = TDuplicates.dupIgnore;
      CalcCombos();
      fUndoList = new TStringList();
      Init();
      InitGrid(false);
      SetupCursor();
      SetDesigningState();
      // Flags the first activation, so FormActivate loads the command-line file or starts a game
      // just once.
      fAppLoading = true;
    }

    public void Image1Click(Object Sender)
    {
      int lX = default;
      int lY = default;
      // Integer division turns the cursor pixel into a cell index; with GridX 30, x = 95 gives
      // column 3.
      lX = Image1.ScreenToClient(Mouse.CursorPos).X / GridX;
      lY = Image1.ScreenToClient(Mouse.CursorPos).Y / GridY;
      if (GameMode == TGameMode.gmDesign)
      {
        if (fGamePrefs.GuiSystem == TGuiSystem.gsSelectNumberThenCell)
        {
          // In design mode a click writes the cell directly with no undo entry, then recalculates
          // all candidates.
          Grid[lX, lY] = (sbyte)FindSelected();
          FillScratch(true);
          ShowGrid(false, false);
        }
        else if (fGamePrefs.GuiSystem == TGuiSystem.gsSelectCellThenNumber)
        {
          fGameCursorPos.X = lX;
          fGameCursorPos.Y = lY;
          ShowCursor();
        }

      }
      else if (GameMode == TGameMode.gmPlay)
      {
        if (fGamePrefs.GuiSystem == TGuiSystem.gsSelectNumberThenCell)
        {
          // During play, PlacePiece handles the move, so checks and undo are left to it.
          PlacePiece(lX, lY, FindSelected());
        }
        else if (fGamePrefs.GuiSystem == TGuiSystem.gsSelectCellThenNumber)
        {
          fGameCursorPos.X = lX;
          fGameCursorPos.Y = lY;
          ShowCursor();
        }

      }

    }

    public void Timer1Timer(Object Sender)
    {
      if (GameMode == TGameMode.gmPlay)
      {
        // Play time accumulates only in play mode; a 500 ms interval adds 0.5 seconds per tick.
        Seconds = Seconds + Timer1.Interval / 1000d;
      }

      UpdateInfo();
      if (GameMode == TGameMode.gmPause)
      {
        // While paused, the grid view is refreshed every tick instead of the clock.
        UpdatePausedGrid();
      }

    }

    public void Image1MouseUp(Object Sender, TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      int lX;
      int lY;
      if (Button == TMouseButton.mbRight)
      {
        lX = Image1.ScreenToClient(Mouse.CursorPos).X / GridX;
        lY = Image1.ScreenToClient(Mouse.CursorPos).Y / GridY;
        // Right-clicks go to Rightclick with the cell under the cursor and the currently selected
        // value.
        Rightclick(lX, lY, FindSelected());
      }

    }

    public void FormClose(Object Sender, ref TCloseAction Action)
    {
      // Preferences are written before fGamePrefs is freed, because the write reads from it.
      WritePrefsToRegistry();
      fUndoList.Free();
      fGamePrefs.Free();
      MultiPlayerSetupUnit.Units.MultiPlayerSetupUnit.frmMultiplayerSetup.CloseNetGame();
      Combo2s.Free();
      Combo3s.Free();
      Combo4s.Free();
    }

    public void FormKeyUp(Object Sender, ref ushort Key, TShiftState Shift)
    {
      // -2 means no value key was pressed. -1 is erase and 0 to 8 are the digits.
      int lVal = -2;
      if (fGamePrefs.GuiSystem == TGuiSystem.gsSelectNumberThenCell)
      {
        switch (Key)
        {
          // Codes 46, 48 and 96 erase. Each later pair of codes (49/97 up to 57/105) gives the
          // values 0 to 8.
          case 46:
          case 48:
          case 96:
            lVal = -1;
            break;
          case 49:
          case 97:
            lVal = 0;
            break;
          case 50:
          case 98:
            lVal = 1;
            break;
          case 51:
          case 99:
            lVal = 2;
            break;
          case 52:
          case 100:
            lVal = 3;
            break;
          case 53:
          case 101:
            lVal = 4;
            break;
          case 54:
          case 102:
            lVal = 5;
            break;
          case 55:
          case 103:
            lVal = 6;
            break;
          case 56:
          case 104:
            lVal = 7;
            break;
          case 57:
          case 105:
            lVal = 8;
            break;
        }
        if (lVal != -2)
        {
          // In number-then-cell mode a key only changes the selected value; the grid is redrawn
          // whether or not a value key was pressed.
          SelectValue(lVal);
        }

        ShowGrid(GameMode == TGameMode.gmPlay && fGamePrefs.AutoCheck && NetMode == TNetGameType.gtSingle, GameMode == TGameMode.gmPlay && fGamePrefs.AutoDupes && NetMode == TNetGameType.gtSingle);
      }
      else if (fGamePrefs.GuiSystem == TGuiSystem.gsSelectCellThenNumber)
      {
        switch (Key)
        {
          case 46:
          case 48:
          case 96:
            lVal = -1;
            break;
          case 49:
          case 97:
            lVal = 0;
            break;
          case 50:
          case 98:
            lVal = 1;
            break;
          case 51:
          case 99:
            lVal = 2;
            break;
          case 52:
          case 100:
            lVal = 3;
            break;
          case 53:
          case 101:
            lVal = 4;
            break;
          case 54:
          case 102:
            lVal = 5;
            break;
          case 55:
          case 103:
            lVal = 6;
            break;
          case 56:
          case 104:
            lVal = 7;
            break;
          case 57:
          case 105:
            lVal = 8;
            break;
          // Codes 37 to 40 move the cursor in this mode only and leave lVal at -2, so nothing is
          // placed.
          case 40:
            MoveCursorDown();
            break;
          case 38:
            MoveCursorUp();
            break;
          case 37:
            MoveCursorLeft();
            break;
          case 39:
            MoveCursorRight();
            break;
        }
        if (lVal != -2)
        {
          // With Alt held, a digit toggles that candidate at the cursor instead of placing it, and
          // only during play. Alt with an erase key does nothing.
          if ((Shift & TShiftState.ssAlt) != 0)
          {
            if (lVal >= 0 && GameMode == TGameMode.gmPlay)
            {
              ScratchGrid[fGameCursorPos.X, fGameCursorPos.Y, lVal] = !ScratchGrid[fGameCursorPos.X, fGameCursorPos.Y, lVal];
              ShowGrid(GameMode == TGameMode.gmPlay && fGamePrefs.AutoCheck && NetMode == TNetGameType.gtSingle, GameMode == TGameMode.gmPlay && fGamePrefs.AutoDupes && NetMode == TNetGameType.gtSingle);
            }
          }
          else
          {
            PlacePiece(fGameCursorPos.X, fGameCursorPos.Y, lVal);
          }
        }
      }
    }

    public void actNewGridExecute(Object Sender)
    {
      // Going ahead needs no prompt when the game is complete or the design grid is empty;
      // otherwise any answer but No clears the grid.
      if (GameMode == TGameMode.gmComplete || GameMode == TGameMode.gmDesign && CountUsedCells() == 0 || MessageDlg(StringConstsUnit.Units.StringConstsUnit.srQueryNewGrid, TMsgDlgType.mtWarning, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo, 0) != mrNo)
      {
        // Any network game is closed before the grid is cleared for design.
        MultiPlayerSetupUnit.Units.MultiPlayerSetupUnit.frmMultiplayerSetup.CloseNetGame();
        InitGrid(false);
        SetDesigningState();
        ShowGrid(false, false);
      }

    }

    public void actGenerateGridExecute(Object Sender)
    {
      if (GameMode == TGameMode.gmComplete || GameMode == TGameMode.gmDesign && CountUsedCells() == 0 || MessageDlg(StringConstsUnit.Units.StringConstsUnit.srQueryNewGrid, TMsgDlgType.mtWarning, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo, 0) != mrNo)
      {
        MultiPlayerSetupUnit.Units.MultiPlayerSetupUnit.frmMultiplayerSetup.CloseNetGame();
        GameMode = TGameMode.gmPlay;
        NetMode = TNetGameType.gtSingle;
        // Gen2 fills the grids for a new puzzle. Candidates are then filled according to the
        // AutoCandidates preference.
        Gen2();
        FillScratch(fGamePrefs.AutoCandidates);
        ShowGrid(false, false);
        Seconds = 0;
        // A generated puzzle has no recorded best, so the time is set to -1 and the name emptied.
        BestTime = -1;
        BestName = "";
        SetGameInplayState();
      }

    }

    public void actSolveExecute(Object Sender)
    {
      // The state is set to complete before the solution is copied in and drawn.
      SetGameCompleteState();
      CopySolvedGridToGameGrid();
      ShowGrid(false, false);
    }

    public void actLoadGridExecute(Object Sender)
    {
      if (dlgSudokuLoad.Execute() && dlgSudokuLoad.FileName != "")
      {
        LoadFromGrid(dlgSudokuLoad.FileName, null, false);
      }

    }

    /// <summary>
    /// The timer is stopped while the save dialog is open, so time spent in it isn't counted. The
    /// finally block restores its earlier state even if saving throws.
    /// </summary>
    public void actSaveGridExecute(Object Sender)
    {
      Boolean lTimerEnabled;
      lTimerEnabled = Timer1.Enabled;
      try
      {
        Timer1.Enabled = false;
        if (GameMode == TGameMode.gmDesign)
        {
          // In design mode only the first format is offered; otherwise three are offered and the
          // third is preselected.
          dlgSudokuSave.Filter = StringConstsUnit.Units.StringConstsUnit.srFileFormat1 + "|*.wsg";
        }
        else
        {
          dlgSudokuSave.Filter = StringConstsUnit.Units.StringConstsUnit.srFileFormat1 + "|*.wsg|" + StringConstsUnit.Units.StringConstsUnit.srFileFormat2 + "|*.wsg|" + StringConstsUnit.Units.StringConstsUnit.srFileFormat3 + "|*.wsg";
          dlgSudokuSave.FilterIndex = 3;
        }

        if (dlgSudokuSave.Execute() && dlgSudokuSave.FileName != "")
        {
          // The dialog's 1-based FilterIndex is cast straight to TSaveType to pick the save
          // format.
          SaveToGrid(dlgSudokuSave.FileName, (TSaveType)((byte)dlgSudokuSave.FilterIndex));
        }

      }

      finally
      {
        Timer1.Enabled = lTimerEnabled;
      }

    }

    public void actCheckExecute(Object Sender)
    {
      ShowGrid(true, false);
    }

    public void actHintExecute(Object Sender)
    {
      TStringList lFreeCells;
      int lIndex;
      int lX;
      int lY;
      string lText;
      // With HintWarning on, anything other than Yes cancels the hint.
      if (fGamePrefs.HintWarning && MessageDlg(StringConstsUnit.Units.StringConstsUnit.srHintWarning, TMsgDlgType.mtWarning, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo, 0) != mrYes)
      {
        return;
      }

      lFreeCells = FindFreeCells();
      try
      {
        if (lFreeCells.Count == 0)
        {
          return;
        }

        lIndex = Random(lFreeCells.Count);
        // Each free-cell string starts with two digits, x then y; "34" gives x = 3, y = 4. A
        // random free cell is picked, and nothing happens when none is left.
        lX = StrToInt(lFreeCells.get_Strings(lIndex)[0].ToString());
        lY = StrToInt(lFreeCells.get_Strings(lIndex)[1].ToString());
      }

      finally
      {
        lFreeCells.Free();
      }

      // Counted first: CheckGameComplete (run by PlacePiece) passes fHintCount on
      fHintCount++;
      PlacePiece(lX, lY, SolvedGrid[lX, lY]);
      // Draw the hinted number over the grid in the hint colour
      lText = IntToStr(SolvedGrid[lX, lY] + 1);
      Image1.Canvas.Font.Size = 16;
      Image1.Canvas.Font.Color = fGamePrefs.HintNumbers;
      Image1.Canvas.Brush.Style = TBrushStyle.bsClear;
      // The text is centred in the cell by offsetting from the cell's midpoint by half its
      // measured width and height.
      Image1.Canvas.TextOut(lX * GridX + GridX / 2 - Image1.Canvas.TextWidth(lText) / 2, lY * GridY + GridY / 2 - Image1.Canvas.TextHeight(lText) / 2, lText);
      Image1.Canvas.Brush.Style = TBrushStyle.bsSolid;
    }

    public void actResetExecute(Object Sender)
    {
      // Confirmation is asked only during play; in other modes the reset goes ahead straight away.
      if (GameMode != TGameMode.gmPlay || MessageDlg(StringConstsUnit.Units.StringConstsUnit.srQueryResetGrid, TMsgDlgType.mtWarning, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo, 0) != mrNo)
      {
        // Restores the original givens, refills candidates and restarts the clock at zero.
        CopyOrgGridToGameGrid();
        FillScratch(fGamePrefs.AutoCandidates);
        Seconds = 0;
        SetGameInplayState();
        ShowGrid(false, false);
      }

    }

    public void actPrintExecute(Object Sender)
    {
      // PrintGrids shows the print dialog, and its result says whether to print at all.
      if (PrintUnit.Units.PrintUnit.frmPrint.PrintGrids(GameMode == TGameMode.gmPlay))
      {
        if (PrintUnit.Units.PrintUnit.frmPrint.cbPrintCurrent.Checked)
        {
          PrintCurrentGame();
        }
        else
        {
          // Printing multiple grids clears the current grid first without asking. The grid is
          // emptied again after printing, so the board is left blank for design.
          MultiPlayerSetupUnit.Units.MultiPlayerSetupUnit.frmMultiplayerSetup.CloseNetGame();
          InitGrid(false);
          SetDesigningState();
          ShowGrid(false, false);
          PrintMultipleGrids(PrintUnit.Units.PrintUnit.frmPrint.edtGridsPerPage.Value, PrintUnit.Units.PrintUnit.frmPrint.edtNumPages.Value);
          InitGrid(false);
        }
      }

    }

    public void actExitExecute(Object Sender)
    {
      Close();
    }

    public void actMultiExecute(Object Sender)
    {
      // Leaving a running network game needs a Yes; after that actNewGrid's own guard and prompt
      // also apply.
      if (GameMode == TGameMode.gmPlay && NetMode != TNetGameType.gtSingle)
      {
        if (MessageDlg(StringConstsUnit.Units.StringConstsUnit.srQueryTerminateMultiplay, TMsgDlgType.mtWarning, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo, 0) != mrYes)
        {
          return;
        }

        actNewGrid.Execute();
      }

      // Hosting is chosen when the action was fired from the host menu item. The setup form writes
      // the chosen NetMode back through the ref parameter.
      if (MultiPlayerSetupUnit.Units.MultiPlayerSetupUnit.frmMultiplayerSetup.SetupMultiplayerGame(Equals(((TAction)Sender).ActionComponent, mnuHostMultiPlayer), ref NetMode))
      {
        SetGameInplayState();
        fUndoList.Clear();
        ShowGrid(false, false);
        Seconds = 0;
        BestTime = -1;
        BestName = "";
      }

    }

    public void actHelpAboutExecute(Object Sender)
    {
      AboutUnit.Units.AboutUnit.frmAbout.ShowModal();
    }

    public void actPlayExecute(Object Sender)
    {
      PlayGrid(false);
    }

    public void actAutoCheckExecute(Object Sender)
    {
      Boolean lAutoCheck;
      Boolean lAutoDupes;
      // Unlike the other redraws, this one does not test GameMode, so the checks also show outside
      // play in single-player mode.
      lAutoCheck = fGamePrefs.AutoCheck && NetMode == TNetGameType.gtSingle;
      lAutoDupes = fGamePrefs.AutoDupes && NetMode == TNetGameType.gtSingle;
      ShowGrid(lAutoCheck, lAutoDupes);
    }

    public void actSetPreferencesExecute(Object Sender)
    {
      if (SetupPrefsUnit.Units.SetupPrefsUnit.frmPrefs.SetPrefs(fGamePrefs))
      {
        panClient.Color = fGamePrefs.GridBorder;
        SetupCursor();
        ShowGrid(GameMode == TGameMode.gmPlay && fGamePrefs.AutoCheck && NetMode == TNetGameType.gtSingle, GameMode == TGameMode.gmPlay && fGamePrefs.AutoDupes && NetMode == TNetGameType.gtSingle);
      }

    }

    public void FormActivate(Object Sender)
    {
      if (fAppLoading)
      {
        // A file named as the first command-line argument takes precedence over the AutoStart
        // preference.
        if (ParamCount() > 0 && FileExists(ParamStr(1)))
        {
          LoadFromGrid(ParamStr(1), null, false);
        }
        else if (fGamePrefs.AutoStart)
        {
          actGenerateGrid.Execute();
        }

        fAppLoading = false;
      }

    }

    public void actDailySudokuExecute(Object Sender)
    {
      TStringList lStringList;
      String lFilename;
      DailySudoku.DailySudokuDecoder lDecoder;
      System.Net.HttpWebRequest lRequest;
      if (GameMode == TGameMode.gmComplete || GameMode == TGameMode.gmDesign && CountUsedCells() == 0 || MessageDlg(StringConstsUnit.Units.StringConstsUnit.srQueryNewGrid, TMsgDlgType.mtWarning, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo, 0) != mrNo)
      {
        // The temp name gets a random five-digit number from 10000 to 99998. This name and its
        // .png counterpart are only deleted in the finally block.
        lFilename = TempDir() + "today" + IntToStr(Random(89999) + 10000) + ".wsg";
        Screen.Cursor = crHourGlass;
        try
        {
          try
          {
            lRequest = System.Net.WebRequest.CreateDefault(new Uri(StringReplace("http://" + fGamePrefs.DailySudokuUrl, " ", "%20", TReplaceFlags.rfReplaceAll))) as System.Net.HttpWebRequest;
            if (fGamePrefs.ProxyEnabled)
            {
              System.Net.WebProxy lProxy = new System.Net.WebProxy(fGamePrefs.ProxyAddress, fGamePrefs.ProxyPort);
              System.Net.NetworkCredential lCredentials = new System.Net.NetworkCredential(fGamePrefs.ProxyUserName, fGamePrefs.ProxyPassword);
              lProxy.Credentials = lCredentials;
              lRequest.Proxy = lProxy;
            }

            try
            {
              lDecoder = new DailySudoku.DailySudokuDecoder();
              lStringList = new TStringList();
              try
              {
                // The response stream is decoded into grid text and loaded from memory, with no
                // file involved.
                lStringList.Text = lDecoder.DecodeImage(lRequest.GetResponse().GetResponseStream());
                LoadFromGrid("", lStringList, true);
              }

              finally
              {
                TObjectHelper.Free(lDecoder);
                lStringList.Free();
              }

            }

            catch (Exception E)
            {
              // Download and decode failures get the loading-error prefix here. The outer catch
              // adds the daily-puzzle prefix, so such messages carry both.
              throw new Exception(StringConstsUnit.Units.StringConstsUnit.srErrorLoadingGrid + ": " + E.Message);
            }

            // The grid is only played after it loaded without an exception.
            PlayGrid(true);
          }

          catch (Exception E)
          {
            throw new Exception(StringConstsUnit.Units.StringConstsUnit.srDailySudokuError + ": " + E.Message);
          }

        }

        finally
        {
          DeleteFile(ChangeFileExt(lFilename, ".png"));
          DeleteFile(lFilename);
          // The hourglass cursor set before the request is restored even when an exception is
          // thrown.
          Screen.Cursor = crDefault;
        }

      }

    }

    public void tb1Click(Object Sender)
    {
      int lVal;
      // The sender button decides the value: erase gives -1 and buttons 1 to 9 give 0 to 8. Any
      // other sender is ignored.
      if (Equals(Sender, tbErase))
      {
        lVal = -1;
      }
      else if (Equals(Sender, tb1))
      {
        lVal = 0;
      }
      else if (Equals(Sender, tb2))
      {
        lVal = 1;
      }
      else if (Equals(Sender, tb3))
      {
        lVal = 2;
      }
      else if (Equals(Sender, tb4))
      {
        lVal = 3;
      }
      else if (Equals(Sender, tb5))
      {
        lVal = 4;
      }
      else if (Equals(Sender, tb6))
      {
        lVal = 5;
      }
      else if (Equals(Sender, tb7))
      {
        lVal = 6;
      }
      else if (Equals(Sender, tb8))
      {
        lVal = 7;
      }
      else if (Equals(Sender, tb9))
      {
        lVal = 8;
      }
      else
      {
        return;
      }

      // In cell-then-number mode the value goes to the cursor cell; in number-then-cell mode the
      // grid is only redrawn.
      if (fGamePrefs.GuiSystem == TGuiSystem.gsSelectCellThenNumber)
      {
        PlacePiece(fGameCursorPos.X, fGameCursorPos.Y, lVal);
      }
      else
      {
        ShowGrid(GameMode == TGameMode.gmPlay && fGamePrefs.AutoCheck && NetMode == TNetGameType.gtSingle, GameMode == TGameMode.gmPlay && fGamePrefs.AutoDupes && NetMode == TNetGameType.gtSingle);
      }

    }
  }

}
