object PrintReportGeneratorSettingsForm: TPrintReportGeneratorSettingsForm
  Left = 0
  Top = 0
  BorderStyle = bsDialog
  ClientHeight = 150
  ClientWidth = 300
  object ToPMCheckBox: TCheckBox
    Left = 16
    Top = 16
    Width = 268
    Height = 17
  end
  object LetterToBoardCheckBox: TCheckBox
    Left = 16
    Top = 40
    Width = 268
    Height = 17
  end
  object ToModifiedCheckBox: TCheckBox
    Left = 16
    Top = 64
    Width = 268
    Height = 17
  end
  object SumOfRisksCheckBox: TCheckBox
    Left = 16
    Top = 88
    Width = 268
    Height = 17
  end
  object OkButton: TButton
    Left = 128
    Top = 116
    Width = 75
    Height = 25
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 209
    Top = 116
    Width = 75
    Height = 25
    ModalResult = 2
  end
end
