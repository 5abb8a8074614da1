object FieldnotesPrintOptionsForm: TFieldnotesPrintOptionsForm
  Left = 0
  Top = 0
  BorderStyle = bsDialog
  ClientHeight = 150
  ClientWidth = 330
  OnKeyDown = FormKeyDown
  object LabeledLine1: TLabeledLine
    Left = 8
    Top = 8
    Width = 314
    Height = 17
  end
  object Bevel1: TBevel
    Left = 8
    Top = 104
    Width = 314
    Height = 2
  end
  object OnePerPageRadioButton: TRadioButton
    Left = 16
    Top = 32
    Width = 300
    Height = 17
  end
  object CompactRadioButton: TRadioButton
    Left = 16
    Top = 56
    Width = 300
    Height = 17
  end
  object OKButton: TButton
    Left = 88
    Top = 116
    Width = 75
    Height = 25
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 168
    Top = 116
    Width = 75
    Height = 25
    ModalResult = 2
  end
  object HelpButton: TButton
    Left = 248
    Top = 116
    Width = 75
    Height = 25
    OnClick = HelpButtonClick
  end
end
