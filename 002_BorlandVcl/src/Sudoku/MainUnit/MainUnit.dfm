object frmMain: TfrmMain
  Left = 200
  Top = 120
  BorderIcons = [biSystemMenu, biMinimize]
  BorderStyle = bsSingle
  Caption = 'Windows Sudoku'
  ClientHeight = 431
  ClientWidth = 380
  Color = clBtnFace
  Font.Color = clWindowText
  Font.Height = -11
  Font.Name = 'Tahoma'
  Font.Style = []
  KeyPreview = True
  Menu = MainMenu1
  Position = poScreenCenter
  OnActivate = FormActivate
  OnClose = FormClose
  OnKeyUp = FormKeyUp
  OnShow = FormShow
  object ToolBar1: TToolBar
    Left = 0
    Top = 0
    Width = 380
    Height = 24
    ButtonWidth = 34
    ShowCaptions = True
    TabOrder = 0
    object tb1: TToolButton
      Left = 0
      Top = 0
      Caption = '1'
      Grouped = True
      Style = tbsCheck
      OnClick = tb1Click
      OnMouseDown = tb1MouseDown
      OnMouseUp = tb1MouseUp
    end
    object tb2: TToolButton
      Left = 34
      Top = 0
      Caption = '2'
      Grouped = True
      Style = tbsCheck
      OnClick = tb1Click
      OnMouseDown = tb1MouseDown
      OnMouseUp = tb1MouseUp
    end
    object tb3: TToolButton
      Left = 68
      Top = 0
      Caption = '3'
      Grouped = True
      Style = tbsCheck
      OnClick = tb1Click
      OnMouseDown = tb1MouseDown
      OnMouseUp = tb1MouseUp
    end
    object tb4: TToolButton
      Left = 102
      Top = 0
      Caption = '4'
      Grouped = True
      Style = tbsCheck
      OnClick = tb1Click
      OnMouseDown = tb1MouseDown
      OnMouseUp = tb1MouseUp
    end
    object tb5: TToolButton
      Left = 136
      Top = 0
      Caption = '5'
      Grouped = True
      Style = tbsCheck
      OnClick = tb1Click
      OnMouseDown = tb1MouseDown
      OnMouseUp = tb1MouseUp
    end
    object tb6: TToolButton
      Left = 170
      Top = 0
      Caption = '6'
      Grouped = True
      Style = tbsCheck
      OnClick = tb1Click
      OnMouseDown = tb1MouseDown
      OnMouseUp = tb1MouseUp
    end
    object tb7: TToolButton
      Left = 204
      Top = 0
      Caption = '7'
      Grouped = True
      Style = tbsCheck
      OnClick = tb1Click
      OnMouseDown = tb1MouseDown
      OnMouseUp = tb1MouseUp
    end
    object tb8: TToolButton
      Left = 238
      Top = 0
      Caption = '8'
      Grouped = True
      Style = tbsCheck
      OnClick = tb1Click
      OnMouseDown = tb1MouseDown
      OnMouseUp = tb1MouseUp
    end
    object tb9: TToolButton
      Left = 272
      Top = 0
      Caption = '9'
      Grouped = True
      Style = tbsCheck
      OnClick = tb1Click
      OnMouseDown = tb1MouseDown
      OnMouseUp = tb1MouseUp
    end
    object tbErase: TToolButton
      Left = 306
      Top = 0
      Caption = 'Erase'
      Grouped = True
      Style = tbsCheck
      OnClick = tb1Click
      OnMouseDown = tb1MouseDown
      OnMouseUp = tb1MouseUp
    end
  end
  object panClient: TPanel
    Left = 0
    Top = 24
    Width = 380
    Height = 388
    Align = alClient
    BevelOuter = bvNone
    Color = clBlack
    TabOrder = 1
    object Image1: TImage
      Left = 0
      Top = 0
      Width = 360
      Height = 360
      OnClick = Image1Click
      OnMouseUp = Image1MouseUp
    end
    object shpCursor: TShape
      Left = 0
      Top = 0
      Width = 40
      Height = 40
      Brush.Style = bsClear
      Pen.Color = clRed
      Pen.Width = 2
      Visible = False
    end
    object panGenerating: TPanel
      Left = 90
      Top = 164
      Width = 200
      Height = 60
      Caption = 'Generating a new puzzle...'
      TabOrder = 0
      Visible = False
    end
    object panPaused: TPanel
      Left = 90
      Top = 164
      Width = 200
      Height = 60
      Caption = 'Paused'
      Font.Height = -16
      Font.Style = [fsBold]
      ParentFont = False
      TabOrder = 1
      Visible = False
    end
  end
  object StatusBar1: TStatusBar
    Left = 0
    Top = 412
    Width = 380
    Height = 19
    Panels = <
      item
        Width = 80
      end
      item
        Width = 80
      end
      item
        Width = 110
      end
      item
        Width = 110
      end>
  end
  object MainMenu1: TMainMenu
    object mnuFile: TMenuItem
      Caption = '&File'
      object mnuNewGrid: TMenuItem
        Action = actNewGrid
      end
      object mnuLoadGrid: TMenuItem
        Action = actLoadGrid
      end
      object mnuSaveGrid: TMenuItem
        Action = actSaveGrid
      end
      object mnuPrint: TMenuItem
        Action = actPrint
      end
      object mnuExit: TMenuItem
        Action = actExit
      end
    end
    object mnuGame: TMenuItem
      Caption = '&Game'
      object mnuGenerateGrid: TMenuItem
        Action = actGenerateGrid
      end
      object mnuLevel: TMenuItem
        Caption = '&Difficulty'
        object mnuLevelVeryEasy: TMenuItem
          Caption = '&Very Easy'
          GroupIndex = 1
          RadioItem = True
          OnClick = mnuLevelClick
        end
        object mnuLevelEasy: TMenuItem
          Caption = '&Easy'
          GroupIndex = 1
          RadioItem = True
          OnClick = mnuLevelClick
        end
        object mnuLevelMedium: TMenuItem
          Caption = '&Medium'
          Checked = True
          GroupIndex = 1
          RadioItem = True
          OnClick = mnuLevelClick
        end
        object mnuLevelHard: TMenuItem
          Caption = '&Hard'
          GroupIndex = 1
          RadioItem = True
          OnClick = mnuLevelClick
        end
        object mnuLevelVeryHard: TMenuItem
          Caption = 'Very H&ard'
          GroupIndex = 1
          RadioItem = True
          OnClick = mnuLevelClick
        end
        object mnuLevelCustom: TMenuItem
          Caption = '&Custom...'
          GroupIndex = 1
          RadioItem = True
          OnClick = mnuLevelClick
        end
      end
      object mnuPlay: TMenuItem
        Action = actPlay
      end
      object mnuCheck: TMenuItem
        Action = actCheck
      end
      object mnuHint: TMenuItem
        Action = actHint
      end
      object mnuSolve: TMenuItem
        Action = actSolve
      end
      object mnuReset: TMenuItem
        Action = actReset
      end
      object mnuUndo: TMenuItem
        Action = actUndo
      end
      object mnuAutoCheck: TMenuItem
        Action = actAutoCheck
      end
      object mnuShowDupes: TMenuItem
        Action = actShowDupes
      end
      object mnuTestGrid: TMenuItem
        Action = actTestGrid
      end
    end
    object mnuInternet: TMenuItem
      Caption = '&Internet'
      object mnuDailySudoku: TMenuItem
        Action = actDailySudoku
      end
      object mnuPublishedGames: TMenuItem
        Action = actPublishedGames
      end
      object mnuHostMultiPlayer: TMenuItem
        Action = actMulti
        Caption = '&Host a Multiplayer Game...'
      end
      object mnuJoinMultiPlayer: TMenuItem
        Action = actMulti
        Caption = '&Join a Multiplayer Game...'
      end
    end
    object mnuOptions: TMenuItem
      Caption = '&Options'
      object mnuPreferences: TMenuItem
        Action = actSetPreferences
      end
    end
    object mnuHelp: TMenuItem
      Caption = '&Help'
      object mnuAbout: TMenuItem
        Action = actHelpAbout
      end
    end
  end
  object ActionList1: TActionList
    object actNewGrid: TAction
      Caption = '&Design a Puzzle'
      OnExecute = actNewGridExecute
    end
    object actGenerateGrid: TAction
      Caption = '&New Game'
      OnExecute = actGenerateGridExecute
    end
    object actLoadGrid: TAction
      Caption = '&Open...'
      OnExecute = actLoadGridExecute
    end
    object actSaveGrid: TAction
      Caption = '&Save...'
      OnExecute = actSaveGridExecute
    end
    object actPrint: TAction
      Caption = '&Print...'
      OnExecute = actPrintExecute
    end
    object actExit: TAction
      Caption = 'E&xit'
      OnExecute = actExitExecute
    end
    object actPlay: TAction
      Caption = '&Play'
      OnExecute = actPlayExecute
    end
    object actCheck: TAction
      Caption = '&Check'
      OnExecute = actCheckExecute
    end
    object actHint: TAction
      Caption = '&Hint'
      OnExecute = actHintExecute
    end
    object actSolve: TAction
      Caption = 'S&olve'
      OnExecute = actSolveExecute
    end
    object actReset: TAction
      Caption = '&Reset'
      OnExecute = actResetExecute
    end
    object actUndo: TAction
      Caption = '&Undo'
      OnExecute = actUndoExecute
      OnUpdate = actUndoUpdate
    end
    object actAutoCheck: TAction
      Caption = '&Auto Check'
      OnExecute = actAutoCheckExecute
    end
    object actShowDupes: TAction
      Caption = 'Show &Duplicates'
      OnExecute = actShowDupesExecute
    end
    object actTestGrid: TAction
      Caption = '&Test Grid...'
      OnExecute = actTestGridExecute
    end
    object actDailySudoku: TAction
      Caption = '&Daily Sudoku'
      OnExecute = actDailySudokuExecute
    end
    object actPublishedGames: TAction
      Caption = '&Published Games...'
      OnExecute = actPublishedGamesExecute
    end
    object actMulti: TAction
      Caption = '&Multiplayer Game...'
      OnExecute = actMultiExecute
    end
    object actSetPreferences: TAction
      Caption = '&Preferences...'
      OnExecute = actSetPreferencesExecute
    end
    object actHelpAbout: TAction
      Caption = '&About...'
      OnExecute = actHelpAboutExecute
    end
  end
  object Timer1: TTimer
    Enabled = False
    Interval = 1000
    OnTimer = Timer1Timer
  end
  object dlgSudokuLoad: TOpenDialog
    DefaultExt = 'wsg'
    Filter = 'Windows Sudoku Game (*.wsg)|*.wsg'
    Options = [ofHideReadOnly, ofFileMustExist, ofEnableSizing]
  end
  object dlgSudokuSave: TSaveDialog
    DefaultExt = 'wsg'
    Filter = 'Windows Sudoku Game (*.wsg)|*.wsg'
    Options = [ofOverwritePrompt, ofHideReadOnly, ofEnableSizing]
  end
end
