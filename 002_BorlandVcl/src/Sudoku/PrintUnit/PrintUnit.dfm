object frmPrint: TfrmPrint
  BorderStyle = bsDialog
  Caption = 'Print'
  ClientHeight = 150
  ClientWidth = 300
  Color = clBtnFace
  Position = poMainFormCenter
  object cbPrintCurrent: TCheckBox
    Left = 16
    Top = 12
    Width = 268
    Height = 17
    Caption = 'Print the &current game'
    Checked = True
    TabOrder = 0
    OnClick = cbPrintCurrentClick
  end
  object lblGridsPerPage: TLabel
    Left = 16
    Top = 44
    Width = 90
    Height = 13
    Caption = 'Grids per page:'
    Enabled = False
  end
  object edtGridsPerPage: TSpinEdit
    Left = 160
    Top = 40
    Width = 60
    Height = 21
    Enabled = False
    MaxValue = 9
    MinValue = 1
    TabOrder = 1
    Value = 4
  end
  object lblNumPages: TLabel
    Left = 16
    Top = 72
    Width = 90
    Height = 13
    Caption = 'Number of pages:'
    Enabled = False
  end
  object edtNumPages: TSpinEdit
    Left = 160
    Top = 68
    Width = 60
    Height = 21
    Enabled = False
    MaxValue = 100
    MinValue = 1
    TabOrder = 2
    Value = 1
  end
  object btnPrintSetup: TButton
    Left = 16
    Top = 112
    Width = 90
    Height = 25
    Caption = 'Print &Setup...'
    TabOrder = 3
    OnClick = btnPrintSetupClick
  end
  object btnOk: TButton
    Left = 128
    Top = 112
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    TabOrder = 4
    OnClick = btnOkClick
  end
  object btnCancel: TButton
    Left = 209
    Top = 112
    Width = 75
    Height = 25
    Cancel = True
    Caption = 'Cancel'
    ModalResult = mrCancel
    TabOrder = 5
  end
  object PrintDialog1: TPrintDialog
  end
end
