object frmPrefs: TfrmPrefs
  BorderStyle = bsDialog
  Caption = 'Preferences'
  ClientHeight = 430
  ClientWidth = 520
  Color = clBtnFace
  Position = poMainFormCenter
  object imgBorder: TImage
    Left = 16
    Top = 16
    Width = 150
    Height = 150
  end
  object imgMain: TImage
    Left = 26
    Top = 26
    Width = 130
    Height = 130
  end
  object btnGridBorder: TButton
    Left = 180
    Top = 16
    Width = 155
    Height = 25
    Action = actGridBorder
    TabOrder = 0
  end
  object btnGridBackground: TButton
    Left = 345
    Top = 16
    Width = 155
    Height = 25
    Action = actGridBackground
    TabOrder = 1
  end
  object btnBackgroundHighlight: TButton
    Left = 180
    Top = 46
    Width = 155
    Height = 25
    Action = actBackgroundHighlight
    TabOrder = 2
  end
  object btnMainGridlines: TButton
    Left = 345
    Top = 46
    Width = 155
    Height = 25
    Action = actMainGridlines
    TabOrder = 3
  end
  object btnInnerGridLines: TButton
    Left = 180
    Top = 76
    Width = 155
    Height = 25
    Action = actInnerGridLines
    TabOrder = 4
  end
  object btnFixedNumbers: TButton
    Left = 345
    Top = 76
    Width = 155
    Height = 25
    Action = actFixedNumbers
    TabOrder = 5
  end
  object btnUserNumbers: TButton
    Left = 180
    Top = 106
    Width = 155
    Height = 25
    Action = actUserNumbers
    TabOrder = 6
  end
  object btnIncorrectNumbers: TButton
    Left = 345
    Top = 106
    Width = 155
    Height = 25
    Action = actIncorrectNumbers
    TabOrder = 7
  end
  object btnHintNumbers: TButton
    Left = 180
    Top = 136
    Width = 155
    Height = 25
    Action = actHintNumbers
    TabOrder = 8
  end
  object btnCandidates: TButton
    Left = 345
    Top = 136
    Width = 155
    Height = 25
    Action = actCandidates
    TabOrder = 9
  end
  object cbAutoCheck: TCheckBox
    Left = 16
    Top = 176
    Width = 240
    Height = 17
    Caption = 'Automatically &check the numbers'
    TabOrder = 10
  end
  object cbShowDupes: TCheckBox
    Left = 16
    Top = 198
    Width = 240
    Height = 17
    Caption = 'Show &duplicate numbers'
    TabOrder = 11
  end
  object cbAutoCandidates: TCheckBox
    Left = 16
    Top = 220
    Width = 240
    Height = 17
    Caption = 'Automatic ca&ndidates'
    TabOrder = 12
  end
  object cbHintWarning: TCheckBox
    Left = 16
    Top = 242
    Width = 240
    Height = 17
    Caption = '&Warn before giving a hint'
    TabOrder = 13
  end
  object cbAutoStart: TCheckBox
    Left = 16
    Top = 264
    Width = 240
    Height = 17
    Caption = 'Start a new game when the program &starts'
    TabOrder = 14
  end
  object cbHighlightSelected: TCheckBox
    Left = 16
    Top = 286
    Width = 240
    Height = 17
    Caption = '&Highlight the selected number'
    TabOrder = 15
    OnClick = cbHighlightSelectedClick
  end
  object lblGuiSystem: TLabel
    Left = 16
    Top = 312
    Width = 70
    Height = 13
    Caption = 'Entering numbers:'
  end
  object cboGuiSystem: TComboBox
    Left = 110
    Top = 308
    Width = 146
    Height = 21
    Style = csDropDownList
    ItemHeight = 13
    TabOrder = 16
    OnChange = cboGuiSystemChange
    Items.Strings = (
      'Select number then cell'
      'Select cell then number')
  end
  object lblDailySudokuUrl: TLabel
    Left = 272
    Top = 180
    Width = 100
    Height = 13
    Caption = 'Daily Sudoku URL:'
  end
  object txtDailySudokuUrl: TEdit
    Left = 380
    Top = 176
    Width = 124
    Height = 21
    TabOrder = 17
  end
  object lblPublishedSudokuUrl: TLabel
    Left = 272
    Top = 208
    Width = 100
    Height = 13
    Caption = 'Published games URL:'
  end
  object txtPublishedSudokuUrl: TEdit
    Left = 380
    Top = 204
    Width = 124
    Height = 21
    TabOrder = 18
  end
  object cbHttpProxy: TCheckBox
    Left = 272
    Top = 232
    Width = 232
    Height = 17
    Caption = 'Use an HTTP &proxy'
    TabOrder = 19
    OnClick = cbHttpProxyClick
  end
  object lblProxyAddress: TLabel
    Left = 272
    Top = 262
    Width = 100
    Height = 13
    Caption = 'Address:'
    Enabled = False
  end
  object txtProxyAddress: TEdit
    Left = 380
    Top = 258
    Width = 124
    Height = 21
    Enabled = False
    TabOrder = 20
  end
  object lblPort: TLabel
    Left = 272
    Top = 290
    Width = 100
    Height = 13
    Caption = 'Port:'
    Enabled = False
  end
  object seProxyPort: TSpinEdit
    Left = 380
    Top = 286
    Width = 124
    Height = 21
    Enabled = False
    MaxValue = 65535
    MinValue = 0
    Value = 8080
    TabOrder = 21
  end
  object lblProxyUsername: TLabel
    Left = 272
    Top = 318
    Width = 100
    Height = 13
    Caption = 'User name:'
    Enabled = False
  end
  object txtProxyUsername: TEdit
    Left = 380
    Top = 314
    Width = 124
    Height = 21
    Enabled = False
    TabOrder = 22
  end
  object lblProxyPassword: TLabel
    Left = 272
    Top = 346
    Width = 100
    Height = 13
    Caption = 'Password:'
    Enabled = False
  end
  object txtProxyPassword: TEdit
    Left = 380
    Top = 342
    Width = 124
    Height = 21
    Enabled = False
    PasswordChar = '*'
    TabOrder = 23
  end
  object btnOk: TButton
    Left = 348
    Top = 394
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = mrOk
    TabOrder = 24
  end
  object btnCancel: TButton
    Left = 429
    Top = 394
    Width = 75
    Height = 25
    Cancel = True
    Caption = 'Cancel'
    ModalResult = mrCancel
    TabOrder = 25
  end
  object ActionList1: TActionList
    object actGridBorder: TAction
      Caption = 'Grid &border...'
      OnExecute = actGridBorderExecute
    end
    object actGridBackground: TAction
      Caption = 'Grid b&ackground...'
      OnExecute = actGridBackgroundExecute
    end
    object actBackgroundHighlight: TAction
      Caption = '&Highlight background...'
      OnExecute = actBackgroundHighlightExecute
    end
    object actMainGridlines: TAction
      Caption = '&Main grid lines...'
      OnExecute = actMainGridlinesExecute
    end
    object actInnerGridLines: TAction
      Caption = '&Inner grid lines...'
      OnExecute = actInnerGridLinesExecute
    end
    object actFixedNumbers: TAction
      Caption = '&Fixed numbers...'
      OnExecute = actFixedNumbersExecute
    end
    object actUserNumbers: TAction
      Caption = '&User numbers...'
      OnExecute = actUserNumbersExecute
    end
    object actIncorrectNumbers: TAction
      Caption = 'In&correct numbers...'
      OnExecute = actIncorrectNumbersExecute
    end
    object actHintNumbers: TAction
      Caption = 'Hi&nt numbers...'
      OnExecute = actHintNumbersExecute
    end
    object actCandidates: TAction
      Caption = 'Ca&ndidates...'
      OnExecute = actCandidatesExecute
    end
  end
  object dlgChooseColour: TColorDialog
  end
end
