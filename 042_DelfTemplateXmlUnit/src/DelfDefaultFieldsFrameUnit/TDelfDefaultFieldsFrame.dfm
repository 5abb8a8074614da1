object DelfDefaultFieldsFrame: TDelfDefaultFieldsFrame
  Width = 320
  Height = 240
  object DefaultFieldsStringGrid: TStringGrid
    Left = 0
    Top = 0
    Width = 320
    Height = 240
    ColCount = 2
    RowCount = 2
    OnDblClick = DefaultFieldsStringGridDblClick
  end
end
