/*
 * Handles part of the Sudoku main form's work. It routes right-clicks on the ten number toolbar
 * buttons to Rightclick for the cursor cell, and runs the test-grid and level menu actions. It
 * sets up the 9x9 grid and its cursor, and saves and loads preferences and a file association in
 * the registry. It also precomputes digit-combination lists and bitmask tables, and places random
 * digits from a candidate grid. The methods share form state: fGamePrefs, fGameCursorPos, the cell
 * sizes GridX and GridY, Grid, ScratchGrid, BitCounts and BitValues. GridX and GridY are set by
 * Init and used by SetupCursor and ShowCursor. fGamePrefs.GuiSystem, which ReadPrefsFromRegistry
 * may load, decides how the toolbar and mouse handlers behave.
 */
using System;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using ConstsUnit;
using GamePrefsUnit;
using TypesUnit;

namespace MainUnit {
  [Borland.Delphi.TUnitNameAttribute("MainUnit")]
  public partial class TfrmMain: Borland.Vcl.TForm {

    #region " GridButtonMouse "

    /// <summary>
    /// Shared mouse-up handler for tb1 to tb9 and tbErase. It acts only on a right-click while the
    /// cell-then-number mode is active. It releases the pressed look set by tb1MouseDown, then
    /// passes the cursor cell and a zero-based digit index to Rightclick: tb1 gives 0, tb5 gives 4,
    /// tb9 gives 8, and the erase button gives -1.
    /// </summary>
    public void tb1MouseUp(System.Object Sender, Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y) {
      // In the other mode the buttons are grouped check buttons, so this handler leaves their Down
      // state alone.
      if (Button == Borland.Vcl.TMouseButton.mbRight && fGamePrefs.GuiSystem == TGuiSystem.gsSelectCellThenNumber) {
        ((Borland.Vcl.TToolButton)Sender).Down = false;
        if (object.Equals(Sender, tbErase)) {
          Rightclick(fGameCursorPos.X, fGameCursorPos.Y, -1);
        } else if (object.Equals(Sender, tb1)) {
          Rightclick(fGameCursorPos.X, fGameCursorPos.Y, 0);
        } else if (object.Equals(Sender, tb2)) {
          Rightclick(fGameCursorPos.X, fGameCursorPos.Y, 1);
        } else if (object.Equals(Sender, tb3)) {
          Rightclick(fGameCursorPos.X, fGameCursorPos.Y, 2);
        } else if (object.Equals(Sender, tb4)) {
          Rightclick(fGameCursorPos.X, fGameCursorPos.Y, 3);
        } else if (object.Equals(Sender, tb5)) {
          Rightclick(fGameCursorPos.X, fGameCursorPos.Y, 4);
        } else if (object.Equals(Sender, tb6)) {
          Rightclick(fGameCursorPos.X, fGameCursorPos.Y, 5);
        } else if (object.Equals(Sender, tb7)) {
          Rightclick(fGameCursorPos.X, fGameCursorPos.Y, 6);
        } else if (object.Equals(Sender, tb8)) {
          Rightclick(fGameCursorPos.X, fGameCursorPos.Y, 7);
        } else if (object.Equals(Sender, tb9)) {
          Rightclick(fGameCursorPos.X, fGameCursorPos.Y, 8);
        }
      }
    }
    
    /// <summary>
    /// Counterpart of tb1MouseUp. Under the same conditions it shows the right-clicked button as
    /// pressed until mouse-up clears it.
    /// </summary>
    public void tb1MouseDown(System.Object Sender, Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y) {
      if (Button == Borland.Vcl.TMouseButton.mbRight && fGamePrefs.GuiSystem == TGuiSystem.gsSelectCellThenNumber) {
        ((Borland.Vcl.TToolButton)Sender).Down = true;
      }
    }
    #endregion

    #region " ChangeMenuItems "
    /// <summary>
    /// Asks for a grid string and loads it in designing state, with all custom options enabled. It
    /// then solves it with diffInvalid, copies the solution into the game grid and redraws. If the
    /// user cancels the input box, nothing changes.
    /// </summary>
    public void actTestGridExecute(System.Object Sender) {
      string s = null;
      TDifficulty d = default(TDifficulty);
      if (Borland.Vcl.Units.Dialogs.InputQuery("Test Grid", "Enter grid string", ref s)) {
        // The grid is reset before SetGameGrid fills it, so no digits from the previous game
        // remain.
        InitGrid(false);
        SetDesigningState();
        SetGameGrid(s);
        EnableAllCustom();
        SolveIt(TDifficulty.diffInvalid, ref d, true);
        // The grid is displayed only after the solver's result is copied over, so the shown grid
        // is the solved one.
        CopySolvedGridToGameGrid();
        ShowGrid(false, false);
      }
    }

    /// <summary>
    /// Shared click handler for the level menu items; it checks the clicked item. The custom level
    /// also opens the custom difficulty dialog, which gets CustomDifficultySettings by reference
    /// and so can change the stored settings directly.
    /// </summary>
    public void mnuLevelClick(System.Object Sender) {
      (Sender as Borland.Vcl.TMenuItem).Checked = true;
      if (object.Equals(Sender, mnuLevelCustom)) {
        CustomDifficultyUnit.Units.CustomDifficultyUnit.frmCustomDifficulty.SetCustomDifficulty(ref CustomDifficultySettings);
      }
    }

    /// <summary>
    /// Redraws the grid with ShowGrid's second flag set, whereas Init and the test-grid action pass
    /// false.
    /// </summary>
    public void actShowDupesExecute(System.Object Sender) {
      ShowGrid(false, true);
    }
    #endregion

    #region " DebugUnit "
    /// <summary>
    /// Returns the Windows temporary folder, as filled into a 512-character buffer by GetTempPathW.
    /// </summary>
    internal string TempDir() {
      StringBuilder TempPath = new StringBuilder(512);
      Windows.GetTempPathW(512, TempPath);
      string Result = TempPath.ToString();
      Borland.Delphi.TObjectHelper.Free(TempPath);

      return Result;
    }
    #endregion

    #region " Init Methods "
    /// <summary>
    /// Resets the board for drawing. It clears the pieces counter, derives the cell size from the
    /// image, marks every cell empty, applies the border colour and draws the grid.
    /// </summary>
    internal void Init() {
      int Row, Col;
      StatusBar1.Panels[0].Text = StringConstsUnit.Units.StringConstsUnit.srPieces + ": " + StringConstsUnit.Units.StringConstsUnit.srNA;

      // Calculate the size of the grid segment cells.
      GridX = Image1.Width / 9;
      // Integer division drops any remainder: a 452-pixel-wide image gives GridX = 50, and the
      // last 2 pixels lie outside any cell.
      GridY = Image1.Height / 9;

      // Initially leave all grid cells empty.
      for (Row = 0; Row <= 8; Row++) {
        for (Col = 0; Col <= 8; Col++) {
          // -1 marks an empty cell; placed digits are stored as 0 to 8, as GeneratePiece does.
          Grid[Row, Col] = - 1;
        }
      }

      // The panel behind the image shows through as the grid border, so its colour comes from the
      // preferences.
      panClient.Color = fGamePrefs.GridBorder;
      ShowGrid(false, false);

      // Set after ShowGrid, so this font applies to later text drawn on the canvas.
      Image1.Canvas.Font.Name = "Arial";
    }
    #endregion

    #region " Unit1 "
    /// <summary>
    /// Registers the .wsg extension under HKEY_CLASSES_ROOT (root key 0x80000000). Opening such a
    /// file runs this executable with the file path. Any exception is caught, stored in
    /// LastException and then cleared straight away, so a failed registration is silent.
    /// </summary>
    internal void AddFileAssociationToRegistry() {
      try {
        TRegIniFile RegFile = new TRegIniFile("");
        try {
          ((TRegistry)RegFile).RootKey = 0x80000000u;

          // The empty value name writes each key's default value, which is what Windows reads for
          // the extension's type name.
          RegFile.WriteString(".wsg", "", "WinsudokuGame");

          RegFile.WriteString("WinsudokuGame", "", "Winsudoku saved games");

          // ",0" selects the first icon resource inside the executable named by ParamStr(0).
          RegFile.WriteString("WinsudokuGame\\DefaultIcon", "", Borland.Delphi.Units.System.ParamStr(0) + ",0");

          RegFile.WriteString("WinsudokuGame\\Shell", "", "Open");

          RegFile.WriteString("WinsudokuGame\\Shell\\Open", "", "");

          // Both the executable path and %1 are quoted so paths with spaces stay single arguments;
          // Windows replaces %1 with the opened file's path.
          RegFile.WriteString("WinsudokuGame\\Shell\\Open\\command", "", "\"" + Borland.Delphi.Units.System.ParamStr(0) + "\"" + " \"%1\"");
        } finally {
          ((TRegistry)RegFile).Free();
        }
      } catch (System.Exception e) {
        object LastError = e is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e;
        Borland.Delphi.Units.System.LastException = LastError;
        Borland.Delphi.Units.System.LastException = null;
      }
    }
    #endregion

    #region " Unit3 "
    /// <summary>
    /// Loads preferences from the WinSudoku key. Each value overrides its setting only if present,
    /// so missing values keep whatever fGamePrefs already holds. If the key cannot be opened, only
    /// LastName is reset to empty. Unlike the write method, exceptions are not caught here, but the
    /// registry object is still freed.
    /// </summary>
    internal void ReadPrefsFromRegistry() {
      LastName = "";
      TRegistry Reg = new TRegistry();

      try {
        if (Reg.OpenKeyReadOnly("\\Software\\WinSudoku")) {
          if (Reg.ValueExists("Difficulty")) {
            // Difficulty is stored as an integer and narrowed through byte back to the enum,
            // matching how WritePrefsToRegistry saves it.
            SetDifficulty((TDifficulty)((byte)(Reg.ReadInteger("Difficulty"))));
          }
          if (Reg.ValueExists("CustomDifficulty") && Reg.ReadBool("CustomDifficulty")) {
            mnuLevelCustom.Checked = true;
          }

          // Backwards compatibility if Reg saved when custom solving had different values
          CustomDifficultySettings = (TCustomDifficulty)0;
          // Each of the 8 custom items is stored as a boolean named after the TCustomItems enum
          // member at that position. Bit i is set when that value exists and is true; for example,
          // only item 1 true gives the byte value 2.
          int CustIdx;
          bool AnyFound = false;
          for (CustIdx = 0; CustIdx < 8; CustIdx++) {
            if (Reg.ValueExists(TypInfo.GetEnumName(typeof(TCustomItems), CustIdx)) && Reg.ReadBool(TypInfo.GetEnumName(typeof(TCustomItems), CustIdx))) {
              CustomDifficultySettings = (TCustomDifficulty)((byte)CustomDifficultySettings | (byte)(1 << CustIdx));
              AnyFound = true;
            }
          }

          // Apply default if no entries were found
          if (AnyFound == false) {
            // When no item is true, whether absent or all saved as false, every bit is set (value
            // 255). A saved set with every item off therefore reads back as all on.
            for (CustIdx = 0; CustIdx < 8; CustIdx++) {
              CustomDifficultySettings = (TCustomDifficulty)((byte)CustomDifficultySettings | (byte)(1 << CustIdx));
            }
          }

          if (Reg.ValueExists("LastUserName")) {
            LastName = Reg.ReadString("LastUserName");
          }

          if (Reg.ValueExists("AutoCheck")) {
            fGamePrefs.AutoCheck = Reg.ReadBool("AutoCheck");
          }

          if (Reg.ValueExists("AutoDupes")) {
            fGamePrefs.AutoDupes = Reg.ReadBool("AutoDupes");
          }

          if (Reg.ValueExists("AutoCandidates")) {
            fGamePrefs.AutoCandidates = Reg.ReadBool("AutoCandidates");
          }

          if (Reg.ValueExists("GridBorder")) {
            fGamePrefs.GridBorder = (Borland.Vcl.TColor)(Reg.ReadInteger("GridBorder"));
          }

          if (Reg.ValueExists("GridBackground")) {
            fGamePrefs.GridBackground = (Borland.Vcl.TColor)(Reg.ReadInteger("GridBackground"));
          }

          if (Reg.ValueExists("HighlightBackground")) {
            fGamePrefs.HighlightBackground = (Borland.Vcl.TColor)(Reg.ReadInteger("HighlightBackground"));
          }

          if (Reg.ValueExists("MainGridLines")) {
            fGamePrefs.MainGridLines = (Borland.Vcl.TColor)(Reg.ReadInteger("MainGridLines"));
          }

          if (Reg.ValueExists("InnerGridLines")) {
            fGamePrefs.InnerGridLines = (Borland.Vcl.TColor)(Reg.ReadInteger("InnerGridLines"));
          }

          if (Reg.ValueExists("FixedNumbers")) {
            fGamePrefs.FixedNumbers = (Borland.Vcl.TColor)(Reg.ReadInteger("FixedNumbers"));
          }

          if (Reg.ValueExists("UserNumbers")) {
            fGamePrefs.UserNumbers = (Borland.Vcl.TColor)(Reg.ReadInteger("UserNumbers"));
          }

          if (Reg.ValueExists("IncorrectNumbers")) {
            fGamePrefs.IncorrectNumbers = (Borland.Vcl.TColor)(Reg.ReadInteger("IncorrectNumbers"));
          }

          if (Reg.ValueExists("HintNumbers")) {
            fGamePrefs.HintNumbers = (Borland.Vcl.TColor)(Reg.ReadInteger("HintNumbers"));
          }

          if (Reg.ValueExists("Candidates")) {
            fGamePrefs.Candidates = (Borland.Vcl.TColor)(Reg.ReadInteger("Candidates"));
          }

          if (Reg.ValueExists("AutoStart")) {
            fGamePrefs.AutoStart = Reg.ReadBool("AutoStart");
          }

          if (Reg.ValueExists("GuiSystem")) {
            // GuiSystem is stored as an integer and narrowed through byte back to the enum.
            fGamePrefs.GuiSystem = (TGuiSystem)((byte)(Reg.ReadInteger("GuiSystem")));
          }

          if (Reg.ValueExists("DailySudokuUrl")) {
            fGamePrefs.DailySudokuUrl = Reg.ReadString("DailySudokuUrl");
          }

          if (Reg.ValueExists("PublishUrl")) {
            // The registry name "PublishUrl" maps to PublishedGamesUrl; keep both names in step
            // with the writer.
            fGamePrefs.PublishedGamesUrl = Reg.ReadString("PublishUrl");
          }

          if (Reg.ValueExists("ProxyEnabled")) {
            fGamePrefs.ProxyEnabled = Reg.ReadBool("ProxyEnabled");
          }

          if (Reg.ValueExists("ProxyAddress")) {
            fGamePrefs.ProxyAddress = Reg.ReadString("ProxyAddress");
          }

          if (Reg.ValueExists("ProxyPort")) {
            fGamePrefs.ProxyPort = Reg.ReadInteger("ProxyPort");
          }

          if (Reg.ValueExists("ProxyUserName")) {
            fGamePrefs.ProxyUserName = Reg.ReadString("ProxyUserName");
          }

          if (Reg.ValueExists("ProxyPassword")) {
            fGamePrefs.ProxyPassword = Reg.ReadString("ProxyPassword");
          }

          if (Reg.ValueExists("HintWarning")) {
            fGamePrefs.HintWarning = Reg.ReadBool("HintWarning");
          }

          if (Reg.ValueExists("HighlightSelected")) {
            fGamePrefs.HighlightSelected = Reg.ReadBool("HighlightSelected");
          }

        }

        // Reached even when the key failed to open.
        Reg.CloseKey();
      } finally {
        Reg.Free();
      }
    }

    /// <summary>
    /// Saves every preference under the WinSudoku key, creating the key if needed, with the value
    /// names ReadPrefsFromRegistry expects. If the key cannot be opened, nothing is written.
    /// Exceptions are caught and cleared the same way as in AddFileAssociationToRegistry.
    /// </summary>
    internal void WritePrefsToRegistry() {
      try {
        TRegistry Reg = new TRegistry();
        try {
          if (Reg.OpenKey("\\Software\\WinSudoku", true)) {
            Reg.WriteInteger("Difficulty", ((int)(byte)(GetDifficulty())));
            Reg.WriteBool("CustomDifficulty", mnuLevelCustom.Checked);

            int CustIdx;
            for (CustIdx = 0; CustIdx < 8; CustIdx++) {
              // One boolean per bit of CustomDifficultySettings, named by the enum, so the reader
              // rebuilds the same bits.
              Reg.WriteBool(TypInfo.GetEnumName(typeof(TCustomItems), CustIdx), ((byte)CustomDifficultySettings & (1 << CustIdx)) != 0);
            }

            Reg.WriteString("LastUserName", LastName);
            Reg.WriteBool("AutoCheck", fGamePrefs.AutoCheck);
            Reg.WriteBool("AutoDupes", fGamePrefs.AutoDupes);
            Reg.WriteBool("AutoCandidates", fGamePrefs.AutoCandidates);
            Reg.WriteInteger("GridBorder", (int)(fGamePrefs.GridBorder));
            Reg.WriteInteger("GridBackground", (int)(fGamePrefs.GridBackground));
            Reg.WriteInteger("HighlightBackground", (int)(fGamePrefs.HighlightBackground));
            Reg.WriteInteger("MainGridLines", (int)(fGamePrefs.MainGridLines));
            Reg.WriteInteger("InnerGridLines", (int)(fGamePrefs.InnerGridLines));
            Reg.WriteInteger("FixedNumbers", (int)(fGamePrefs.FixedNumbers));
            Reg.WriteInteger("UserNumbers", (int)(fGamePrefs.UserNumbers));
            Reg.WriteInteger("IncorrectNumbers", (int)(fGamePrefs.IncorrectNumbers));
            Reg.WriteInteger("HintNumbers", (int)(fGamePrefs.HintNumbers));
            Reg.WriteInteger("Candidates", (int)(fGamePrefs.Candidates));
            Reg.WriteBool("AutoStart", fGamePrefs.AutoStart);
            Reg.WriteInteger("GuiSystem", (int)((byte)(fGamePrefs.GuiSystem)));
            Reg.WriteString("DailySudokuUrl", fGamePrefs.DailySudokuUrl);
            Reg.WriteString("PublishUrl", fGamePrefs.PublishedGamesUrl);
            Reg.WriteBool("ProxyEnabled", fGamePrefs.ProxyEnabled);
            Reg.WriteString("ProxyAddress", fGamePrefs.ProxyAddress);
            Reg.WriteInteger("ProxyPort", fGamePrefs.ProxyPort);
            Reg.WriteString("ProxyUserName", fGamePrefs.ProxyUserName);
            Reg.WriteString("ProxyPassword", fGamePrefs.ProxyPassword);
            Reg.WriteBool("HintWarning", fGamePrefs.HintWarning);
            Reg.WriteBool("HighlightSelected", fGamePrefs.HighlightSelected);
            Reg.CloseKey();
          }

        } finally {
          Reg.Free();
        }
      } catch (System.Exception e) {
        object LastError = e is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e;
        Borland.Delphi.Units.System.LastException = LastError;
        Borland.Delphi.Units.System.LastException = null;
      }
    }
    #endregion

    #region " Unit2 "
    /// <summary>
    /// Fills Combo2s, Combo3s and Combo4s with every set of 2, 3 and 4 distinct digits. Each digit
    /// is a character with code 1 to 9, not '1' to '9', and each string is in ascending order
    /// because it is built by scanning Values from 0 to 8. The loops run over ordered choices, so a
    /// set is added once per ordering. That gives 72 calls to Combo2s.Add, 504 to Combo3s.Add and
    /// 3024 to Combo4s.Add; Col=0,Row=2 and Col=2,Row=0 both add the characters 1 and 3.
    /// </summary>
    internal void CalcCombos() {
      int Values, Row, Col, TmpCount, TmpCount2;
      for (Col = 0; Col <= 8; Col++) {
        for (Row = 0; Row <= 8; Row++) {
          if (Row != Col) {
            string TmpSt = "";
            for (Values = 0; Values <= 8; Values++) {
              if (Values == Col || Values == Row) {
                TmpSt += (char)(checked(Values + 1));
              }
            }
            Combo2s.Add(TmpSt);
            for (TmpCount = 0; TmpCount <= 8; TmpCount++) {
              if (TmpCount != Col && TmpCount != Row) {
                TmpSt = "";
                for (Values = 0; Values <= 8; Values++) {
                  if (Values == Col || Values == Row || Values == TmpCount) {
                    TmpSt += (char)(checked(Values + 1));
                  }
                }
                Combo3s.Add(TmpSt);

                for (TmpCount2 = 0; TmpCount2 <= 8; TmpCount2++) {
                  if (TmpCount2 != Col && TmpCount2 != Row && TmpCount2 != TmpCount) {
                    TmpSt = "";
                    for (Values = 0; Values <= 8; Values++) {
                      if (Values == Col || Values == Row || Values == TmpCount || Values == TmpCount2) {
                        TmpSt += (char)(checked(Values + 1));
                      }
                    }
                    Combo4s.Add(TmpSt);
                  }
                }
              }
            }
          }
        }
      }
    }
    #endregion

    #region " Unit5 "
    /// <summary>
    /// Configures the digit toolbar for the chosen input mode. Number-then-cell mode hides the
    /// cursor and makes the ten buttons grouped check buttons, so one stays down at a time,
    /// starting with tb1. Cell-then-number mode makes them plain, released push buttons and shows a
    /// one-cell cursor. Any other GuiSystem value changes nothing.
    /// </summary>
    internal void SetupCursor() {
      if (fGamePrefs.GuiSystem == TGuiSystem.gsSelectNumberThenCell) {
        shpCursor.Hide();
        tb1.Grouped = true;
        tb2.Grouped = true;
        tb3.Grouped = true;
        tb4.Grouped = true;
        tb5.Grouped = true;
        tb6.Grouped = true;
        tb7.Grouped = true;
        tb8.Grouped = true;
        tb9.Grouped = true;
        tbErase.Grouped = true;
        tb1.Style = Borland.Vcl.TToolButtonStyle.tbsCheck;
        tb2.Style = Borland.Vcl.TToolButtonStyle.tbsCheck;
        tb3.Style = Borland.Vcl.TToolButtonStyle.tbsCheck;
        tb4.Style = Borland.Vcl.TToolButtonStyle.tbsCheck;
        tb5.Style = Borland.Vcl.TToolButtonStyle.tbsCheck;
        tb6.Style = Borland.Vcl.TToolButtonStyle.tbsCheck;
        tb7.Style = Borland.Vcl.TToolButtonStyle.tbsCheck;
        tb8.Style = Borland.Vcl.TToolButtonStyle.tbsCheck;
        tb9.Style = Borland.Vcl.TToolButtonStyle.tbsCheck;
        tbErase.Style = Borland.Vcl.TToolButtonStyle.tbsCheck;
        tb1.Down = true;
      } else if (fGamePrefs.GuiSystem == TGuiSystem.gsSelectCellThenNumber) {
        tb1.Grouped = false;
        tb2.Grouped = false;
        tb3.Grouped = false;
        tb4.Grouped = false;
        tb5.Grouped = false;
        tb6.Grouped = false;
        tb7.Grouped = false;
        tb8.Grouped = false;
        tb9.Grouped = false;
        tbErase.Grouped = false;
        tb1.Style = Borland.Vcl.TToolButtonStyle.tbsButton;
        tb2.Style = Borland.Vcl.TToolButtonStyle.tbsButton;
        tb3.Style = Borland.Vcl.TToolButtonStyle.tbsButton;
        tb4.Style = Borland.Vcl.TToolButtonStyle.tbsButton;
        tb5.Style = Borland.Vcl.TToolButtonStyle.tbsButton;
        tb6.Style = Borland.Vcl.TToolButtonStyle.tbsButton;
        tb7.Style = Borland.Vcl.TToolButtonStyle.tbsButton;
        tb8.Style = Borland.Vcl.TToolButtonStyle.tbsButton;
        tb9.Style = Borland.Vcl.TToolButtonStyle.tbsButton;
        tbErase.Style = Borland.Vcl.TToolButtonStyle.tbsButton;
        tb1.Down = false;
        tb2.Down = false;
        tb3.Down = false;
        tb4.Down = false;
        tb5.Down = false;
        tb6.Down = false;
        tb7.Down = false;
        tb8.Down = false;
        tb9.Down = false;
        tbErase.Down = false;

        // The cursor restarts at the top-left cell each time this mode is set up.
        fGameCursorPos = Borland.Vcl.Units.Types.Point(0, 0);
        shpCursor.Width = GridX;
        shpCursor.Height = GridY;
        shpCursor.Show();
        ShowCursor();
      }
    }

    /// <summary>
    /// Places the cursor shape at its cell's pixel position: X=4 with GridX=50 puts Left at 200.
    /// </summary>
    internal void ShowCursor() {
      shpCursor.Left = checked(fGameCursorPos.X * GridX);
      shpCursor.Top = checked(fGameCursorPos.Y * GridY);
    }

    /// <summary>
    /// The four moves keep the cursor within cells 0 to 8, so a move at an edge leaves it in place
    /// but still redraws.
    /// </summary>
    internal void MoveCursorUp() {
      if (fGameCursorPos.Y > 0) {
        fGameCursorPos.Y = checked(fGameCursorPos.Y - 1);
      }
      ShowCursor();
    }

    internal void MoveCursorDown() {
      if (fGameCursorPos.Y < 8) {
        fGameCursorPos.Y = checked(fGameCursorPos.Y + 1);
      }
      ShowCursor();
    }

    internal void MoveCursorLeft() {
      if (fGameCursorPos.X > 0) {
        fGameCursorPos.X = checked(fGameCursorPos.X - 1);
      }
      ShowCursor();
    }

    internal void MoveCursorRight() {
      if (fGameCursorPos.X < 8) {
        fGameCursorPos.X = checked(fGameCursorPos.X + 1);
      }
      ShowCursor();
    }
    #endregion

    #region " Unit6 "
    /// <summary>
    /// Builds lookup tables for 9-bit candidate masks, where bit v stands for digit v. BitCounts[m]
    /// is the number of set bits: mask 5 (binary 101) gives 2.
    /// </summary>
    internal void PrecalcBitmasks() {
      int TmpMask;
      // First set the bitcounts
      int MaskIdx;
      for (MaskIdx = 0; MaskIdx <= 511; MaskIdx++) {
        int TempCount = 0;
        TmpMask = MaskIdx;
        if (TmpMask != 0) {
          do {
            if ((TmpMask & 1) == 1) {
              TempCount = checked(TempCount + 1);
            }
            TmpMask >>= 1;
          } while (TmpMask != 0);
        }
        BitCounts[MaskIdx] = TempCount;
        // Clears every entry, so masks with more than one bit, or none, map to 0 in BitValues.
        // Only masks with a BitCounts of 1 give a meaningful BitValues entry.
        BitValues[MaskIdx] = 0;
      }

      // And then the bit values
      for (MaskIdx = 0; MaskIdx <= 8; MaskIdx++) {
        uint Message = (uint)((1) << MaskIdx);
        // Maps each single-bit mask to its bit index: mask 16 gives 4, so BitValues turns a
        // one-candidate mask into its digit.
        BitValues[(int)Message] = MaskIdx;
      }
    }

    /// <summary>
    /// Picks a random remaining candidate for ScratchGrid cell (Col, Row), writes it into Grid and
    /// removes it as a candidate from the cell's lines and box. It returns false without changing
    /// anything when the cell has no candidates left.
    /// </summary>
    internal bool GeneratePiece(int Col, int Row) {
      bool Result = false;
      // First build a string of all of the possible values
      string TempString = "";
      int Value;
      for (Value = 0; Value <= 8; Value++) {
        if (ScratchGrid[Col, Row, Value]) {
          // Appending an int adds its decimal digit, so candidates 2, 5 and 7 give "257".
          TempString += Value;
        }
      }

      // If there're any found, pick one at random and assign it
      if (checked(TempString?.Length ?? 0) > 0) {
        Result = true;
        // Random(n) returns 0 to n-1, and the +1 and -1 cancel out. With "257", Random(3)=1 gives
        // Index 2, character '5' and PosNo 5.
        int Index = checked(Borland.Delphi.Units.System.Random(TempString?.Length ?? 0) + 1);
        int PosNo = SysUtils.StrToInt(TempString[Index - 1].ToString());
        for (Value = 0; Value <= 8; Value++) {
          ScratchGrid[Col, Row, Value] = false;
          ScratchGrid[Col, Value, PosNo] = false;
          ScratchGrid[Value, Row, PosNo] = false;
          // Covers the 3x3 box containing the cell: for Col=4, Row=7 the box origin is (3,6), and
          // Value 0 to 8 walks offsets 0 to 2 in each direction.
          ScratchGrid[Col / 3 * 3 + Value % 3, Row / 3 * 3 + Value / 3, PosNo] = false;
        }
        // The grid holds 0-based digits, matching the -1 empty marker set in Init.
        Grid[Col, Row] = (sbyte)PosNo;
      }
      return Result;
    }
    #endregion

  }
}
