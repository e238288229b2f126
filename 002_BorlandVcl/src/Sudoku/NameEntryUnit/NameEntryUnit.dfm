object frmEnterName: TfrmEnterName
  BorderStyle = bsDialog
  Caption = 'Enter Your Name'
  ClientHeight = 100
  ClientWidth = 280
  Color = clBtnFace
  object lblName: TLabel
    Left = 16
    Top = 20
    Width = 60
    Height = 13
    Caption = 'Your name:'
  end
  object txtName: TEdit
    Left = 88
    Top = 16
    Width = 176
    Height = 21
    MaxLength = 40
    TabOrder = 0
    OnChange = txtNameChange
  end
  object btnOk: TButton
    Left = 60
    Top = 60
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = mrOk
    TabOrder = 1
  end
  object btnCancel: TButton
    Left = 145
    Top = 60
    Width = 75
    Height = 25
    Cancel = True
    Caption = 'Cancel'
    ModalResult = mrCancel
    TabOrder = 2
  end
end
