object FieldNotesDlg: TFieldNotesDlg
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  ClientHeight = 420
  ClientWidth = 440
  Position = poOwnerFormCenter
  object GeographicLabel: TLabel
    Left = 8
    Top = 8
    Width = 424
    Height = 13
  end
  object TitleLabel: TLabel
    Left = 8
    Top = 32
    Width = 60
    Height = 13
  end
  object TitleEdit: TEdit
    Left = 72
    Top = 28
    Width = 360
    Height = 21
  end
  object ItemsGrid: TStringGrid
    Left = 8
    Top = 60
    Width = 424
    Height = 160
  end
  object SumLabel: TLabel
    Left = 8
    Top = 226
    Width = 200
    Height = 13
  end
  object FieldValueLabel: TLabel
    Left = 232
    Top = 226
    Width = 200
    Height = 13
  end
  object CommentLabel: TLabel
    Left = 8
    Top = 250
    Width = 60
    Height = 13
  end
  object CommentMemo: TMemo
    Left = 8
    Top = 266
    Width = 424
    Height = 90
  end
  object SpesCheckBox: TCheckBox
    Left = 8
    Top = 362
    Width = 200
    Height = 17
  end
  object PrintButton: TButton
    Left = 8
    Top = 388
    Width = 75
    Height = 25
    OnClick = PrintButtonClick
  end
  object OkButton: TButton
    Left = 276
    Top = 388
    Width = 75
    Height = 25
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 357
    Top = 388
    Width = 75
    Height = 25
    ModalResult = 2
  end
end
