object MsgDlgExForm: TMsgDlgExForm
  Left = 0
  Top = 0
  BorderStyle = bsDialog
  ClientHeight = 262
  ClientWidth = 400
  OnKeyDown = FormKeyDown
  object ErrorCodeLabel: TLabel
    Left = 56
    Top = 8
    Width = 330
    Height = 13
  end
  object ErrBevel: TBevel
    Left = 56
    Top = 24
    Width = 330
    Height = 2
  end
  object MainMsgMemo: TMemo
    Left = 56
    Top = 30
    Width = 330
    Height = 80
  end
  object ActionLabel: TLabel
    Left = 56
    Top = 116
    Width = 330
    Height = 13
  end
  object ActionBevel: TBevel
    Left = 56
    Top = 132
    Width = 330
    Height = 2
  end
  object HelpMsgMemo: TMemo
    Left = 56
    Top = 138
    Width = 330
    Height = 64
  end
  object DontTellMeAgainCheckBox: TCheckBox
    Left = 56
    Top = 206
    Width = 330
    Height = 17
    OnClick = DontTellMeAgainCheckBoxClick
  end
  object PrintButton: TButton
    Left = 80
    Top = 230
    Width = 75
    Height = 25
    OnClick = PrintButtonClick
  end
  object BtnClose: TButton
    Left = 162
    Top = 230
    Width = 75
    Height = 25
    ModalResult = 1
  end
  object BtnHelp: TButton
    Left = 244
    Top = 230
    Width = 75
    Height = 25
    OnClick = BtnHelpClick
  end
end
