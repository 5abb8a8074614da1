object TemplateGuideFormDan: TTemplateGuideFormDan
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  Caption = 'Template guide'
  ClientHeight = 200
  ClientWidth = 420
  Position = poOwnerFormCenter
  object AccountsManagerLabel: TLabel
    Left = 8
    Top = 8
    Width = 404
    Height = 13
    Caption = 'Account rows'
  end
  object AccountsManagerComboBox: TComboBox
    Left = 8
    Top = 24
    Width = 404
    Height = 21
    Style = csDropDownList
  end
  object AuditStepLabel: TLabel
    Left = 8
    Top = 56
    Width = 404
    Height = 13
    Caption = 'Audit steps'
  end
  object AuditStepComboBox: TComboBox
    Left = 8
    Top = 72
    Width = 404
    Height = 21
    Style = csDropDownList
  end
  object WpTemplateLabel: TLabel
    Left = 8
    Top = 104
    Width = 404
    Height = 13
    Caption = 'Word-processor templates'
  end
  object WpTemplateComboBox: TComboBox
    Left = 8
    Top = 120
    Width = 404
    Height = 21
    Style = csDropDownList
  end
  object OkButton: TButton
    Left = 256
    Top = 168
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 337
    Top = 168
    Width = 75
    Height = 25
    Caption = 'Cancel'
    ModalResult = 2
  end
end
