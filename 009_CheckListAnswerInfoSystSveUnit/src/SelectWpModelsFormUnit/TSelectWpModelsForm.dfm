object SelectWpModelsForm: TSelectWpModelsForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  ClientHeight = 380
  ClientWidth = 440
  Position = poOwnerFormCenter
  OnKeyDown = FormKeyDown
  OnShow = FormShow
  object RichEdit: TRichEdit
    Left = 8
    Top = 8
    Width = 424
    Height = 56
    ReadOnly = True
  end
  object CheckListBox: TCheckListBox
    Left = 8
    Top = 72
    Width = 424
    Height = 262
  end
  object SelectAllButton: TButton
    Left = 8
    Top = 346
    Width = 90
    Height = 25
    Caption = 'Select all'
    ModalResult = 6
  end
  object HelpButton: TButton
    Left = 104
    Top = 346
    Width = 75
    Height = 25
    Caption = 'Help'
    OnClick = HelpButtonClick
  end
  object OkButton: TButton
    Left = 276
    Top = 346
    Width = 75
    Height = 25
    Caption = 'OK'
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 357
    Top = 346
    Width = 75
    Height = 25
    Caption = 'Cancel'
    ModalResult = 2
  end
end
