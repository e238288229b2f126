object frmMultiplayerSetup: TfrmMultiplayerSetup
  BorderStyle = bsDialog
  Caption = 'Multiplayer Game'
  ClientHeight = 330
  ClientWidth = 560
  Color = clBtnFace
  Position = poMainFormCenter
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  object lblAddresses: TLabel
    Left = 8
    Top = 8
    Width = 120
    Height = 13
    Caption = 'Addresses to search:'
  end
  object lblGames: TLabel
    Left = 200
    Top = 8
    Width = 120
    Height = 13
    Caption = 'Games found:'
  end
  object txtIpAddr: TEdit
    Left = 8
    Top = 24
    Width = 180
    Height = 21
    TabOrder = 0
    OnChange = txtIpAddrChange
  end
  object btnAdd: TButton
    Left = 8
    Top = 52
    Width = 85
    Height = 25
    Caption = '&Add'
    Enabled = False
    TabOrder = 1
    OnClick = btnAddClick
  end
  object btnDel: TButton
    Left = 103
    Top = 52
    Width = 85
    Height = 25
    Caption = '&Delete'
    Enabled = False
    TabOrder = 2
    OnClick = btnDelClick
  end
  object lvAddresses: TListView
    Left = 8
    Top = 84
    Width = 180
    Height = 200
    Columns = <
      item
        Caption = 'Address'
        Width = 170
      end>
    HideSelection = False
    ReadOnly = True
    RowSelect = True
    TabOrder = 3
    ViewStyle = vsReport
    OnChange = lvAddressesChange
    OnSelectItem = lvAddressesSelectItem
  end
  object lvGames: TListView
    Left = 200
    Top = 24
    Width = 352
    Height = 260
    Columns = <
      item
        Caption = 'Host'
        Width = 80
      end
      item
        Caption = 'Players'
        Width = 50
      end
      item
        Caption = 'Type'
        Width = 70
      end
      item
        Caption = 'Last seen'
        Width = 0
      end
      item
        Caption = 'Address'
        Width = 90
      end
      item
        Caption = 'Port'
        Width = 50
      end>
    HideSelection = False
    ReadOnly = True
    RowSelect = True
    TabOrder = 4
    ViewStyle = vsReport
    OnSelectItem = lvGamesSelectItem
  end
  object btnJoin: TButton
    Left = 200
    Top = 296
    Width = 85
    Height = 25
    Caption = '&Join'
    Enabled = False
    TabOrder = 5
    OnClick = btnJoinClick
  end
  object BtnHost: TButton
    Left = 295
    Top = 296
    Width = 85
    Height = 25
    Caption = '&Host...'
    TabOrder = 6
    OnClick = BtnHostClick
  end
  object btnCancel: TButton
    Left = 467
    Top = 296
    Width = 85
    Height = 25
    Cancel = True
    Caption = 'Cancel'
    ModalResult = mrCancel
    TabOrder = 7
  end
  object panWaitingGameStart: TPanel
    Left = 180
    Top = 130
    Width = 200
    Height = 60
    Caption = 'Waiting for the game to start...'
    TabOrder = 8
    Visible = False
  end
  object Timer1: TTimer
    Enabled = False
    Interval = 1000
    OnTimer = Timer1Timer
  end
end
