object SelectWordprocessorModelForm: TSelectWordprocessorModelForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  ClientHeight = 260
  ClientWidth = 420
  Position = poOwnerFormCenter
  object ListBox: TListBox
    Left = 8
    Top = 8
    Width = 300
    Height = 244
    ItemHeight = 13
    OnDblClick = ListBoxDblClick
    OnKeyDown = ListBoxKeyDown
  end
  object SimplePanel: TPanel
    Left = 316
    Top = 8
    Width = 96
    Height = 244
    object OkButton: TButton
      Left = 0
      Top = 0
      Width = 96
      Height = 25
    end
    object CancelButton: TButton
      Left = 0
      Top = 32
      Width = 96
      Height = 25
    end
    object HelpButton: TButton
      Left = 0
      Top = 64
      Width = 96
      Height = 25
      OnClick = HelpButtonClick
    end
  end
  object ComplexPanel: TPanel
    Left = 316
    Top = 8
    Width = 96
    Height = 244
    object Button1: TButton
      Left = 0
      Top = 0
      Width = 96
      Height = 25
    end
    object Button2: TButton
      Left = 0
      Top = 32
      Width = 96
      Height = 25
    end
    object Button3: TButton
      Left = 0
      Top = 64
      Width = 96
      Height = 25
    end
    object Button4: TButton
      Left = 0
      Top = 96
      Width = 96
      Height = 25
    end
    object Button5: TButton
      Left = 0
      Top = 128
      Width = 96
      Height = 25
    end
    object Button6: TButton
      Left = 0
      Top = 160
      Width = 96
      Height = 25
    end
  end
end
