object SelectUserFieldForm: TSelectUserFieldForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  ClientHeight = 360
  ClientWidth = 520
  Position = poOwnerFormCenter
  object LabeledLine1: TLabeledLine
    Left = 8
    Top = 8
    Width = 504
    Height = 17
  end
  object Label1: TLabel
    Left = 8
    Top = 32
    Width = 60
    Height = 13
  end
  object FieldListBox: TListBox
    Left = 8
    Top = 48
    Width = 180
    Height = 200
    ItemHeight = 13
    OnClick = FieldListBoxClick
  end
  object DescriptionLabel: TLabel
    Left = 196
    Top = 48
    Width = 316
    Height = 13
  end
  object SettingsPanel: TPanel
    Left = 196
    Top = 68
    Width = 316
    Height = 180
  end
  object LabeledLine2: TLabeledLine
    Left = 8
    Top = 256
    Width = 504
    Height = 17
  end
  object Label2: TLabel
    Left = 8
    Top = 280
    Width = 60
    Height = 13
  end
  object DescriptionEdit: TEdit
    Left = 8
    Top = 296
    Width = 504
    Height = 21
  end
  object OkButton: TButton
    Left = 356
    Top = 328
    Width = 75
    Height = 25
    Default = True
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 437
    Top = 328
    Width = 75
    Height = 25
    Cancel = True
    ModalResult = 2
  end
end
