object frmDailySudoku: TfrmDailySudoku
  BorderStyle = bsDialog
  Caption = 'Daily Sudoku'
  ClientHeight = 150
  ClientWidth = 320
  Color = clBtnFace
  Position = poMainFormCenter
  object lblCopyright: TLabel
    Left = 16
    Top = 16
    Width = 288
    Height = 26
    AutoSize = False
    Caption = 'Today'#39's puzzle is provided by Daily Sudoku.'
    WordWrap = True
  end
  object lblDailySudokuLink: TLabel
    Left = 16
    Top = 48
    Width = 288
    Height = 13
    Cursor = crHandPoint
    Caption = 'http://www.dailysudoku.com'
    Font.Color = clBlue
    Font.Style = [fsUnderline]
    ParentFont = False
    OnClick = lblDailySudokuLinkClick
  end
  object lblCategory: TLabel
    Left = 16
    Top = 76
    Width = 288
    Height = 13
    Caption = 'This puzzle is categorised as'
  end
  object btnOk: TButton
    Left = 80
    Top = 110
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = mrOk
    TabOrder = 0
  end
  object btnCancel: TButton
    Left = 165
    Top = 110
    Width = 75
    Height = 25
    Cancel = True
    Caption = 'Cancel'
    ModalResult = mrCancel
    TabOrder = 1
  end
end
