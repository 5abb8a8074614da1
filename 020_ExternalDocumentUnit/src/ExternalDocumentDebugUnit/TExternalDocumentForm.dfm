object ExternalDocumentForm: TExternalDocumentForm
  Width = 480
  Height = 360
  Caption = 'External documents'
  object ListBox: TListBox
    Left = 8
    Top = 8
    Width = 280
    Height = 250
    OnClick = ListBoxClick
  end
  object Image: TImage
    Left = 300
    Top = 8
    Width = 32
    Height = 32
  end
  object SmallImage: TImage
    Left = 340
    Top = 8
    Width = 16
    Height = 16
  end
  object MetaDataEdit: TEdit
    Left = 8
    Top = 268
    Width = 280
    Height = 21
  end
  object AddButton: TButton
    Left = 300
    Top = 56
    Width = 75
    Height = 25
    Caption = 'Add'
    OnClick = AddButtonClick
  end
  object UpdateButton: TButton
    Left = 300
    Top = 88
    Width = 75
    Height = 25
    Caption = 'Update'
    OnClick = UpdateButtonClick
  end
  object DeleteButton: TButton
    Left = 300
    Top = 120
    Width = 75
    Height = 25
    Caption = 'Delete'
    OnClick = DeleteButtonClick
  end
  object OpenButton: TButton
    Left = 300
    Top = 152
    Width = 75
    Height = 25
    Caption = 'Open'
    OnClick = OpenButtonClick
  end
  object PrintButton: TButton
    Left = 300
    Top = 184
    Width = 75
    Height = 25
    Caption = 'Print'
    OnClick = PrintButtonClick
  end
  object MetaDataButton: TButton
    Left = 300
    Top = 216
    Width = 75
    Height = 25
    Caption = 'Metadata'
    OnClick = MetaDataButtonClick
  end
end
