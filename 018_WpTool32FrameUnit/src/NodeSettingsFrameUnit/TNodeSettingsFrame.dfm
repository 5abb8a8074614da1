object NodeSettingsFrame: TNodeSettingsFrame
  Left = 0
  Top = 0
  Width = 320
  Height = 130
  object StartWithPageBreakCheckBox: TCheckBox
    Left = 8
    Top = 8
    Width = 300
    Height = 17
    Caption = 'Ny sida f'#246're avsnittet'
  end
  object NoPageBreakCheckBox: TCheckBox
    Left = 8
    Top = 32
    Width = 300
    Height = 17
  end
  object DocumentKindLabel: TLabel
    Left = 8
    Top = 60
    Width = 100
    Height = 13
    Caption = 'Dokumenttyp'
  end
  object DocumentKindComboBox: TComboBox
    Left = 112
    Top = 56
    Width = 196
    Height = 21
    Style = csDropDownList
  end
  object SystemTemplateCheckBox: TCheckBox
    Left = 8
    Top = 88
    Width = 300
    Height = 17
    Caption = 'Systemmall'
  end
end
