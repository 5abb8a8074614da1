object ValidateSruSIAFileForm: TValidateSruSIAFileForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  Caption = 'SIA file'
  ClientHeight = 200
  ClientWidth = 440
  Position = poDefaultPosOnly
  object HeaderLabel: TLabel
    Left = 8
    Top = 8
    Width = 424
    Height = 32
    Caption = '"%s" is not found in %s'
  end
  object KeepRadioButton: TRadioButton
    Left = 8
    Top = 48
    Width = 424
    Height = 17
    Caption = 'Keep the reference'
    Checked = True
  end
  object FolderRadioButton: TRadioButton
    Left = 8
    Top = 72
    Width = 424
    Height = 17
    Caption = 'Find "%s" in this folder:'
  end
  object FolderEdit: TEdit
    Left = 24
    Top = 94
    Width = 380
    Height = 21
  end
  object FolderSpeedButton: TSpeedButton
    Left = 408
    Top = 94
    Width = 23
    Height = 22
    Caption = '...'
    OnClick = FolderSpeedButtonClick
  end
  object RemoveRadioButton: TRadioButton
    Left = 8
    Top = 124
    Width = 424
    Height = 17
    Caption = 'Remove the reference'
  end
  object OkButton: TButton
    Left = 276
    Top = 164
    Width = 75
    Height = 25
    Caption = 'OK'
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 357
    Top = 164
    Width = 75
    Height = 25
    Caption = 'Cancel'
    ModalResult = 2
  end
  object OpenDialog: TOpenDialog
  end
end
