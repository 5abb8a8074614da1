object ChooseRowZoneForm: TChooseRowZoneForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  ClientHeight = 130
  ClientWidth = 260
  Position = poOwnerFormCenter
  object BeforeRadioButton: TRadioButton
    Left = 16
    Top = 12
    Width = 228
    Height = 17
  end
  object AsChildRadioButton: TRadioButton
    Left = 16
    Top = 36
    Width = 228
    Height = 17
  end
  object AfterRadioButton: TRadioButton
    Left = 16
    Top = 60
    Width = 228
    Height = 17
  end
  object OKButton: TButton
    Left = 96
    Top = 96
    Width = 75
    Height = 25
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 176
    Top = 96
    Width = 75
    Height = 25
    ModalResult = 2
  end
end
