object OwnReportOptionsForm: TOwnReportOptionsForm
  Left = 0
  Top = 0
  BorderStyle = bsDialog
  ClientHeight = 90
  ClientWidth = 300
  object IncludeNotesCheckBox: TCheckBox
    Left = 16
    Top = 16
    Width = 268
    Height = 17
  end
  object OkButton: TButton
    Left = 128
    Top = 56
    Width = 75
    Height = 25
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 209
    Top = 56
    Width = 75
    Height = 25
    ModalResult = 2
  end
end
