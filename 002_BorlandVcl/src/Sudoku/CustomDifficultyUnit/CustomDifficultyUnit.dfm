object frmCustomDifficulty: TfrmCustomDifficulty
  BorderStyle = bsDialog
  Caption = 'Custom Difficulty'
  ClientHeight = 250
  ClientWidth = 240
  Color = clBtnFace
  object lblTechniques: TLabel
    Left = 16
    Top = 8
    Width = 208
    Height = 13
    Caption = 'Solving techniques the puzzle may need:'
  end
  object cbNakedQuads: TCheckBox
    Left = 16
    Top = 28
    Width = 208
    Height = 17
    Caption = 'Naked quads'
    TabOrder = 0
  end
  object cbHiddenTriplets: TCheckBox
    Left = 16
    Top = 50
    Width = 208
    Height = 17
    Caption = 'Hidden triplets'
    TabOrder = 1
  end
  object cbHiddenQuads: TCheckBox
    Left = 16
    Top = 72
    Width = 208
    Height = 17
    Caption = 'Hidden quads'
    TabOrder = 2
  end
  object cbXWing: TCheckBox
    Left = 16
    Top = 94
    Width = 208
    Height = 17
    Caption = 'X-Wing'
    TabOrder = 3
  end
  object cbSwordFish: TCheckBox
    Left = 16
    Top = 116
    Width = 208
    Height = 17
    Caption = 'Swordfish'
    TabOrder = 4
  end
  object cbJellyFish: TCheckBox
    Left = 16
    Top = 138
    Width = 208
    Height = 17
    Caption = 'Jellyfish'
    TabOrder = 5
  end
  object cbXYWing: TCheckBox
    Left = 16
    Top = 160
    Width = 208
    Height = 17
    Caption = 'XY-Wing'
    TabOrder = 6
  end
  object cbXYZWing: TCheckBox
    Left = 16
    Top = 182
    Width = 208
    Height = 17
    Caption = 'XYZ-Wing'
    TabOrder = 7
  end
  object btnOk: TButton
    Left = 36
    Top = 214
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = mrOk
    TabOrder = 8
  end
  object btnCancel: TButton
    Left = 129
    Top = 214
    Width = 75
    Height = 25
    Cancel = True
    Caption = 'Cancel'
    ModalResult = mrCancel
    TabOrder = 9
  end
end
