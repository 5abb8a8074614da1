object NoUsernameAndPasswordForm: TNoUsernameAndPasswordForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  ClientHeight = 160
  ClientWidth = 380
  Position = poScreenCenter
  object Image1: TImage
    Left = 8
    Top = 8
    Width = 48
    Height = 48
  end
  object Image2: TImage
    Left = 8
    Top = 64
    Width = 48
    Height = 48
  end
  object Label3: TLabel
    Left = 64
    Top = 8
    Width = 300
    Height = 104
  end
end
