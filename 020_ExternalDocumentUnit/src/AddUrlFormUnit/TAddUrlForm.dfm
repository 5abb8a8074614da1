object AddUrlForm: TAddUrlForm
  Width = 420
  Height = 170
  Caption = 'Web address'
  object UrlEdit: TEdit
    Left = 8
    Top = 16
    Width = 396
    Height = 21
  end
  object UrlOnlyEdit: TEdit
    Left = 8
    Top = 56
    Width = 396
    Height = 21
  end
  object OkButton: TButton
    Left = 248
    Top = 100
    Width = 75
    Height = 25
    Caption = 'OK'
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 329
    Top = 100
    Width = 75
    Height = 25
    Caption = 'Cancel'
    ModalResult = 2
  end
end
