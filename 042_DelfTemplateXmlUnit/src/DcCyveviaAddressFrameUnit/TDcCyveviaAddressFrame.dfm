object DcCyveviaAddressFrame: TDcCyveviaAddressFrame
  Width = 320
  Height = 200
  object FormEdit: TEdit
    Left = 100
    Top = 4
    Width = 120
    Height = 21
  end
  object InstanceEdit: TEdit
    Left = 100
    Top = 30
    Width = 60
    Height = 21
  end
  object PageEdit: TEdit
    Left = 100
    Top = 56
    Width = 60
    Height = 21
  end
  object FieldEdit: TEdit
    Left = 100
    Top = 82
    Width = 60
    Height = 21
  end
  object FieldAttributeEdit: TEdit
    Left = 100
    Top = 108
    Width = 120
    Height = 21
  end
  object RowEdit: TEdit
    Left = 100
    Top = 134
    Width = 60
    Height = 21
  end
  object AttributeEdit: TEdit
    Left = 100
    Top = 160
    Width = 120
    Height = 21
  end
end
