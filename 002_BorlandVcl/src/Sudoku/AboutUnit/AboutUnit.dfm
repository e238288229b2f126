object frmAbout: TfrmAbout
  BorderStyle = bsDialog
  Caption = 'About Windows Sudoku'
  ClientHeight = 150
  ClientWidth = 300
  Color = clBtnFace
  Position = poMainFormCenter
  object lblTitle: TLabel
    Left = 16
    Top = 16
    Width = 268
    Height = 19
    Caption = 'Windows Sudoku'
    Font.Height = -16
    Font.Style = [fsBold]
    ParentFont = False
  end
  object lblVersion: TLabel
    Left = 16
    Top = 48
    Width = 268
    Height = 13
    Caption = 'Version'
  end
  object btnOk: TButton
    Left = 113
    Top = 110
    Width = 75
    Height = 25
    Cancel = True
    Caption = 'OK'
    Default = True
    ModalResult = mrOk
    TabOrder = 0
  end
end
