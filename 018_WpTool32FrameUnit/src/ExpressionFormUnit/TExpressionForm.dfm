object ExpressionForm: TExpressionForm
  BorderStyle = bsDialog
  Caption = 'Villkor'
  ClientHeight = 100
  ClientWidth = 460
  Position = poScreenCenter
  object ExpressionLabel: TLabel
    Left = 8
    Top = 8
    Width = 100
    Height = 13
    Caption = 'Uttryck'
  end
  object ExpressionEdit: TEdit
    Left = 8
    Top = 24
    Width = 444
    Height = 21
  end
  object AddFieldButton: TButton
    Left = 8
    Top = 64
    Width = 100
    Height = 25
    Caption = 'F'#228'lt...'
    OnClick = AddFieldButtonClick
  end
  object OkButton: TButton
    Left = 296
    Top = 64
    Width = 75
    Height = 25
    Caption = 'OK'
    OnClick = OkButtonClick
  end
  object CancelButton: TButton
    Left = 377
    Top = 64
    Width = 75
    Height = 25
    Caption = 'Avbryt'
    ModalResult = 2
  end
end
