object ChangeExtFileDescriptionForm: TChangeExtFileDescriptionForm
  Width = 420
  Height = 130
  Caption = 'Description'
  object DescriptionEdit: TEdit
    Left = 8
    Top = 16
    Width = 396
    Height = 21
  end
  object OkButton: TButton
    Left = 248
    Top = 60
    Width = 75
    Height = 25
    Caption = 'OK'
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 329
    Top = 60
    Width = 75
    Height = 25
    Caption = 'Cancel'
    ModalResult = 2
  end
end
