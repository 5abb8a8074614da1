object XbrlExportElementSettingsForm: TXbrlExportElementSettingsForm
  BorderStyle = bsDialog
  Caption = 'XBRL element'
  ClientHeight = 360
  ClientWidth = 420
  Position = poScreenCenter
  object ElementListBox: TListBox
    Left = 8
    Top = 8
    Width = 404
    Height = 305
  end
  object OkButton: TButton
    Left = 256
    Top = 324
    Width = 75
    Height = 25
    Caption = 'OK'
    OnClick = OkButtonClick
  end
  object CancelButton: TButton
    Left = 337
    Top = 324
    Width = 75
    Height = 25
    Caption = 'Avbryt'
    ModalResult = 2
  end
end
