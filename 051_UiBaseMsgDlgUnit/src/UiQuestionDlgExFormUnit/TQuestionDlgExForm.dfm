object QuestionDlgExForm: TQuestionDlgExForm
  Left = 0
  Top = 0
  BorderStyle = bsDialog
  ClientHeight = 250
  ClientWidth = 400
  OnKeyDown = FormKeyDown
  object MainMessageMemo: TMemo
    Left = 56
    Top = 8
    Width = 330
    Height = 96
  end
  object HelpMessageMemo: TMemo
    Left = 56
    Top = 110
    Width = 330
    Height = 80
  end
  object DontTellMeAgainCheckBox: TCheckBox
    Left = 56
    Top = 194
    Width = 330
    Height = 17
    OnClick = DontTellMeAgainCheckBoxClick
  end
  object YesButton: TButton
    Left = 8
    Top = 218
    Width = 75
    Height = 25
    Visible = False
    ModalResult = 6
  end
  object NoButton: TButton
    Left = 88
    Top = 218
    Width = 75
    Height = 25
    Visible = False
    ModalResult = 7
  end
  object OkButton: TButton
    Left = 168
    Top = 218
    Width = 75
    Height = 25
    Visible = False
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 248
    Top = 218
    Width = 75
    Height = 25
    Visible = False
    ModalResult = 2
  end
  object BtnHelp: TButton
    Left = 328
    Top = 218
    Width = 65
    Height = 25
    OnClick = BtnHelpClick
  end
end
