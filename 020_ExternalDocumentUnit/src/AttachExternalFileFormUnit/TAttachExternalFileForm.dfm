object AttachExternalFileForm: TAttachExternalFileForm
  Width = 420
  Height = 200
  Caption = 'Attach file'
  object FileLabel: TLabel
    Left = 8
    Top = 8
    Width = 396
    Height = 13
  end
  object DescriptionEdit: TEdit
    Left = 8
    Top = 32
    Width = 396
    Height = 21
  end
  object CopyCheckBox: TCheckBox
    Left = 8
    Top = 64
    Width = 396
    Height = 17
    Caption = 'Copy the file into the archive'
  end
  object AutoDeleteCheckBox: TCheckBox
    Left = 8
    Top = 88
    Width = 396
    Height = 17
    Caption = 'Remove the file with the entry'
  end
  object OkButton: TButton
    Left = 248
    Top = 128
    Width = 75
    Height = 25
    Caption = 'OK'
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 329
    Top = 128
    Width = 75
    Height = 25
    Caption = 'Cancel'
    ModalResult = 2
  end
end
