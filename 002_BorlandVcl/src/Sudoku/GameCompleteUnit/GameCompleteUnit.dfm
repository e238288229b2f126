object frmGameComplete: TfrmGameComplete
  BorderStyle = bsDialog
  Caption = 'Game Complete'
  ClientHeight = 170
  ClientWidth = 340
  Color = clBtnFace
  Position = poMainFormCenter
  object lblMain: TLabel
    Left = 16
    Top = 16
    Width = 308
    Height = 52
    AutoSize = False
    Caption = 'Congratulations!'
    WordWrap = True
  end
  object lblName: TLabel
    Left = 16
    Top = 84
    Width = 60
    Height = 13
    Caption = 'Your name:'
  end
  object txtName: TEdit
    Left = 96
    Top = 80
    Width = 228
    Height = 21
    MaxLength = 40
    TabOrder = 0
    OnChange = txtNameChange
  end
  object btnPublish: TButton
    Left = 88
    Top = 128
    Width = 75
    Height = 25
    Caption = '&Publish'
    Enabled = False
    TabOrder = 1
    OnClick = btnPublishClick
  end
  object btnOk: TButton
    Left = 176
    Top = 128
    Width = 75
    Height = 25
    Cancel = True
    Caption = 'OK'
    Default = True
    ModalResult = mrOk
    TabOrder = 2
  end
end
