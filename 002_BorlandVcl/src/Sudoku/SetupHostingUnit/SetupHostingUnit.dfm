object frmSetupHosting: TfrmSetupHosting
  BorderStyle = bsDialog
  Caption = 'Host a Multiplayer Game'
  ClientHeight = 260
  ClientWidth = 320
  Color = clBtnFace
  Position = poMainFormCenter
  object lblGameType: TLabel
    Left = 8
    Top = 12
    Width = 60
    Height = 13
    Caption = 'Game type:'
  end
  object cboGameType: TComboBox
    Left = 88
    Top = 8
    Width = 224
    Height = 21
    Style = csDropDownList
    ItemHeight = 13
    TabOrder = 0
    OnChange = cboGameTypeChange
  end
  object lvPlayers: TListView
    Left = 8
    Top = 40
    Width = 304
    Height = 172
    Columns = <
      item
        Caption = 'Player'
        Width = 150
      end
      item
        Caption = 'Address'
        Width = 140
      end>
    ReadOnly = True
    RowSelect = True
    TabOrder = 1
    ViewStyle = vsReport
  end
  object btnStart: TButton
    Left = 156
    Top = 224
    Width = 75
    Height = 25
    Caption = '&Start'
    Default = True
    TabOrder = 2
    OnClick = btnStartClick
  end
  object btnCancel: TButton
    Left = 237
    Top = 224
    Width = 75
    Height = 25
    Cancel = True
    Caption = 'Cancel'
    TabOrder = 3
    OnClick = btnCancelClick
  end
end
