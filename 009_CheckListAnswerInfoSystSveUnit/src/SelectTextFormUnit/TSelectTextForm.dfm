object SelectTextForm: TSelectTextForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  ClientHeight = 320
  ClientWidth = 420
  Position = poOwnerFormCenter
  object ListBox: TListBox
    Left = 8
    Top = 8
    Width = 404
    Height = 270
    OnDblClick = ListBoxDblClick
  end
  object OkButton: TButton
    Left = 256
    Top = 288
    Width = 75
    Height = 25
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 337
    Top = 288
    Width = 75
    Height = 25
    ModalResult = 2
  end
end
