object BvErrorForm: TBvErrorForm
  BorderStyle = bsDialog
  Caption = 'Bolagsverket'
  ClientHeight = 220
  ClientWidth = 420
  Position = poDefaultPosOnly
  object ErrorCodeLabel: TLabel
    Left = 12
    Top = 12
    Width = 396
    Height = 13
    Caption = 'Felkod: %s'
  end
  object ErrorMessageLabel: TLabel
    Left = 12
    Top = 36
    Width = 396
    Height = 40
  end
  object DetailsLabel: TLabel
    Left = 12
    Top = 84
    Width = 396
    Height = 90
  end
  object CloseButton: TButton
    Left = 333
    Top = 185
    Width = 75
    Height = 25
    Caption = 'St'#228'ng'
  end
end
