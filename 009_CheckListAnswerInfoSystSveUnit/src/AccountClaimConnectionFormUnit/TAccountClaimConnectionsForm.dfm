object AccountClaimConnectionsForm: TAccountClaimConnectionsForm
  Width = 360
  Height = 320
  Caption = 'Assertions'
  object ClaimsCheckListBox: TCheckListBox
    Left = 8
    Top = 8
    Width = 336
    Height = 230
  end
  object OkButton: TButton
    Left = 188
    Top = 250
    Width = 75
    Height = 25
    Caption = 'OK'
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 269
    Top = 250
    Width = 75
    Height = 25
    Caption = 'Cancel'
    ModalResult = 2
  end
end
