object MvRichEditForm: TMvRichEditForm
  Left = 300
  Top = 200
  ClientHeight = 420
  ClientWidth = 560
  Position = poOwnerFormCenter
  object RichEdit: TRichEdit
    Left = 8
    Top = 8
    Width = 544
    Height = 368
  end
  object CloseButton: TButton
    Left = 477
    Top = 386
    Width = 75
    Height = 25
    ModalResult = 1
  end
end
