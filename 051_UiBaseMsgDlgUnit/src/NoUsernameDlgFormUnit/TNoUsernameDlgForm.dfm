object NoUsernameDlgForm: TNoUsernameDlgForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  ClientHeight = 120
  ClientWidth = 360
  Position = poScreenCenter
  OnKeyDown = FormKeyDown
  object Image1: TImage
    Left = 8
    Top = 8
    Width = 48
    Height = 48
  end
end
