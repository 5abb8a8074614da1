object PostConnectionsForm: TPostConnectionsForm
  Width = 420
  Height = 400
  Caption = 'Posts'
  object PostsCheckListBox: TCheckListBox
    Left = 8
    Top = 8
    Width = 396
    Height = 310
  end
  object AuditStepsButton: TButton
    Left = 8
    Top = 330
    Width = 120
    Height = 25
    Caption = 'Audit steps'
    ModalResult = 6
  end
  object OkButton: TButton
    Left = 248
    Top = 330
    Width = 75
    Height = 25
    Caption = 'OK'
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 329
    Top = 330
    Width = 75
    Height = 25
    Caption = 'Cancel'
    ModalResult = 2
  end
end
