object MvMemoEditForm: TMvMemoEditForm
  Left = 300
  Top = 200
  BorderStyle = bsSizeable
  Caption = 'Text'
  ClientHeight = 400
  ClientWidth = 560
  Position = poDefaultPosOnly
  object Memo: TMemo
    Left = 8
    Top = 8
    Width = 544
    Height = 348
    WordWrap = True
  end
  object OkBtn: TButton
    Left = 396
    Top = 366
    Width = 75
    Height = 25
    Caption = 'OK'
    OnClick = OkBtnClick
  end
  object CancelBtn: TButton
    Left = 477
    Top = 366
    Width = 75
    Height = 25
    Caption = 'Cancel'
    OnClick = CancelBtnClick
  end
end
