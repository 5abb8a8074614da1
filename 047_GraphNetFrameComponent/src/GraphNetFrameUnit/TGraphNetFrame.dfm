object GraphNetFrame: TGraphNetFrame
  Left = 0
  Top = 0
  Width = 320
  Height = 240
  object Image: TImage
    Left = 0
    Top = 0
    Width = 320
    Height = 240
    Align = alClient
  end
end
