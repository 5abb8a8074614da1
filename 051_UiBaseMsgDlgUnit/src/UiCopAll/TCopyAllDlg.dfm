object CopyAllDlg: TCopyAllDlg
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  ClientHeight = 150
  ClientWidth = 460
  Position = poOwnerFormCenter
  OnKeyDown = FormKeyDown
  OnShow = FormShow
  object Bevel1: TBevel
    Left = 8
    Top = 8
    Width = 444
    Height = 96
  end
  object FromLabel: TLabel
    Left = 16
    Top = 20
    Width = 60
    Height = 13
  end
  object FromComboBox: TComboBox
    Left = 88
    Top = 16
    Width = 280
    Height = 21
    OnChange = FromComboBoxChange
  end
  object FromBrowseButton: TButton
    Left = 376
    Top = 14
    Width = 68
    Height = 25
    OnClick = FromBrowseButtonClick
  end
  object ToLabel: TLabel
    Left = 16
    Top = 60
    Width = 60
    Height = 13
  end
  object ToComboBox: TComboBox
    Left = 88
    Top = 56
    Width = 280
    Height = 21
    OnChange = ToComboBoxChange
  end
  object ToBrowseButton: TButton
    Left = 376
    Top = 54
    Width = 68
    Height = 25
    OnClick = ToBrowseButtonClick
  end
  object OKButton: TButton
    Left = 216
    Top = 116
    Width = 75
    Height = 25
    OnClick = OKButtonClick
  end
  object CancelButton: TButton
    Left = 296
    Top = 116
    Width = 75
    Height = 25
    ModalResult = 2
  end
  object HelpButton: TButton
    Left = 376
    Top = 116
    Width = 75
    Height = 25
    OnClick = HelpButtonClick
  end
end
