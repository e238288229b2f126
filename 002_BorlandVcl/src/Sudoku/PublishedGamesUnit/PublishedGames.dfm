object frmPublished: TfrmPublished
  BorderStyle = bsDialog
  Caption = 'Published Games'
  ClientHeight = 420
  ClientWidth = 600
  Color = clBtnFace
  Position = poMainFormCenter
  object lblDifficulty: TLabel
    Left = 8
    Top = 12
    Width = 50
    Height = 13
    Caption = 'Difficulty:'
  end
  object cboDifficulty: TComboBox
    Left = 72
    Top = 8
    Width = 145
    Height = 21
    Style = csDropDownList
    ItemHeight = 13
    TabOrder = 0
    OnChange = cboDifficultyChange
    Items.Strings = (
      ''
      'Very Easy'
      'Easy'
      'Medium'
      'Hard'
      'Very Hard')
  end
  object grdGames: TStringGrid
    Left = 8
    Top = 36
    Width = 584
    Height = 340
    ColCount = 7
    DefaultRowHeight = 128
    FixedCols = 0
    RowCount = 2
    Options = [goFixedVertLine, goFixedHorzLine, goVertLine, goHorzLine, goRowSelect]
    TabOrder = 1
    OnDblClick = grdGamesDblClick
    OnDrawCell = grdGamesDrawCell
  end
  object btnPlay: TButton
    Left = 436
    Top = 386
    Width = 75
    Height = 25
    Caption = '&Play'
    Default = True
    Enabled = False
    ModalResult = mrOk
    TabOrder = 2
  end
  object btnCancel: TButton
    Left = 517
    Top = 386
    Width = 75
    Height = 25
    Cancel = True
    Caption = 'Cancel'
    ModalResult = mrCancel
    TabOrder = 3
  end
end
