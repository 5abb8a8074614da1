object UserNameDlgForm: TUserNameDlgForm
  BorderStyle = bsDialog
  ClientHeight = 120
  ClientWidth = 360
  Position = poScreenCenter
  object OkButton: TButton
    Left = 272
    Top = 88
    Width = 75
    Height = 25
    Tag = 49972132
    Default = True
    ModalResult = 1
  end
end
