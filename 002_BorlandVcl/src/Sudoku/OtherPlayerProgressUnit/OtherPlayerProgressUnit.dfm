object frmOtherPlayerProgress: TfrmOtherPlayerProgress
  BorderStyle = bsToolWindow
  Caption = 'Opponent'
  ClientHeight = 180
  ClientWidth = 180
  Color = clBtnFace
  object imgGrid: TImage
    Left = 0
    Top = 0
    Width = 180
    Height = 180
    Align = alClient
  end
end
