object GetRptNameForm: TGetRptNameForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  Caption = 'Document name'
  ClientHeight = 120
  ClientWidth = 360
  Position = poOwnerFormCenter
  object NameLabel: TLabel
    Left = 8
    Top = 8
    Width = 344
    Height = 13
    Caption = 'Name'
  end
  object NameEdit: TEdit
    Left = 8
    Top = 26
    Width = 344
    Height = 21
  end
  object FinancialYearCheckBox: TCheckBox
    Left = 8
    Top = 56
    Width = 344
    Height = 17
    Caption = 'Connected to the financial year'
  end
  object OkButton: TButton
    Left = 196
    Top = 88
    Width = 75
    Height = 25
    Caption = 'OK'
    Default = True
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 277
    Top = 88
    Width = 75
    Height = 25
    Caption = 'Cancel'
    ModalResult = 2
  end
end
