object FieldSettingFrame: TFieldSettingFrame
  Left = 0
  Top = 0
  Width = 320
  Height = 56
  object AddressLabel: TLabel
    Left = 8
    Top = 8
    Width = 100
    Height = 13
    Caption = 'F'#228'lt'
  end
  object AddressEdit: TEdit
    Left = 8
    Top = 24
    Width = 304
    Height = 21
  end
end
