object frmPlayerScores: TfrmPlayerScores
  BorderStyle = bsToolWindow
  Caption = 'Scores'
  ClientHeight = 160
  ClientWidth = 220
  Color = clBtnFace
  object lvScores: TListView
    Left = 0
    Top = 0
    Width = 220
    Height = 160
    Align = alClient
    Columns = <
      item
        Caption = 'Player'
        Width = 140
      end
      item
        Caption = 'Score'
        Width = 60
      end>
    ReadOnly = True
    RowSelect = True
    SortType = stData
    TabOrder = 0
    ViewStyle = vsReport
    OnCompare = lvScoresCompare
  end
end
