object MsgDlgForm: TMsgDlgForm
  Left = 0
  Top = 0
  BorderStyle = bsDialog
  ClientHeight = 170
  ClientWidth = 400
  OnKeyDown = FormKeyDown
  object ErrorCodeLabel: TLabel
    Left = 56
    Top = 8
    Width = 330
    Height = 13
  end
  object MainMsgMemo: TMemo
    Left = 56
    Top = 28
    Width = 330
    Height = 80
  end
  object DontTellMeAgainCheckBox: TCheckBox
    Left = 56
    Top = 112
    Width = 330
    Height = 17
    OnClick = DontTellMeAgainCheckBoxClick
  end
  object PrintButton: TButton
    Left = 80
    Top = 136
    Width = 75
    Height = 25
    OnClick = PrintButtonClick
  end
  object BtnClose: TButton
    Left = 162
    Top = 136
    Width = 75
    Height = 25
    ModalResult = 1
  end
  object BtnHelp: TButton
    Left = 244
    Top = 136
    Width = 75
    Height = 25
    OnClick = BtnHelpClick
  end
end
