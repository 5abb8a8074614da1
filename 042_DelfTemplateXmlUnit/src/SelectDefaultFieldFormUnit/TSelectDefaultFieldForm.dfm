object SelectDefaultFieldForm: TSelectDefaultFieldForm
  Width = 360
  Height = 400
  Caption = 'Default field'
  object AddressGroupBox: TGroupBox
    Left = 8
    Top = 8
    Width = 336
    Height = 220
    Caption = 'Field'
    object DcCyveviaAddressFrame: TDcCyveviaAddressFrame
      Left = 8
      Top = 16
      Width = 320
      Height = 200
    end
  end
  object ValueGroupBox: TGroupBox
    Left = 8
    Top = 232
    Width = 336
    Height = 100
    Caption = 'Value'
    object ValueMemo: TMemo
      Left = 8
      Top = 16
      Width = 320
      Height = 76
    end
  end
  object OKButton: TButton
    Left = 188
    Top = 340
    Width = 75
    Height = 25
    Caption = 'OK'
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 269
    Top = 340
    Width = 75
    Height = 25
    Caption = 'Cancel'
    ModalResult = 2
  end
end
