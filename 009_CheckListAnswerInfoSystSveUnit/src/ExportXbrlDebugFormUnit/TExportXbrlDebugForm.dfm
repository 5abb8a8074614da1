object ExportXbrlDebugForm: TExportXbrlDebugForm
  BorderStyle = bsDialog
  Caption = 'XBRL export'
  ClientHeight = 170
  ClientWidth = 460
  Position = poScreenCenter
  object Label1: TLabel
    Left = 8
    Top = 8
    Width = 100
    Height = 13
    Caption = 'iXBRL file'
  end
  object iXbrlFileNameEdit: TEdit
    Left = 8
    Top = 24
    Width = 416
    Height = 21
  end
  object iXbrlFileDlgSpeedButton: TSpeedButton
    Left = 428
    Top = 24
    Width = 23
    Height = 22
    Caption = '...'
    OnClick = iXbrlFileDlgSpeedButtonClick
  end
  object HighLightCheckBox: TCheckBox
    Left = 8
    Top = 52
    Width = 200
    Height = 17
    Caption = 'Highlight XBRL'
  end
  object CreateInstanceDocCheckBox: TCheckBox
    Left = 8
    Top = 76
    Width = 200
    Height = 17
    Caption = 'Instance document'
    OnClick = CreateInstanceDocCheckBoxClick
  end
  object InstanceDocumentFileNameEdit: TEdit
    Left = 8
    Top = 96
    Width = 416
    Height = 21
    Enabled = False
  end
  object InstanceFileDlgSpeedButton: TSpeedButton
    Left = 428
    Top = 96
    Width = 23
    Height = 22
    Caption = '...'
    Enabled = False
    OnClick = InstanceFileDlgSpeedButtonClick
  end
  object CreateButton: TButton
    Left = 296
    Top = 136
    Width = 75
    Height = 25
    Caption = 'Create'
    OnClick = CreateButtonClick
  end
  object CloseButton: TButton
    Left = 377
    Top = 136
    Width = 75
    Height = 25
    Caption = 'Close'
    ModalResult = 2
  end
  object iXbrlSaveDialog: TSaveDialog
    DefaultExt = 'xhtml'
    Filter = 'XHTML|*.xhtml'
  end
  object XbrlInstanceSaveDialog: TSaveDialog
    DefaultExt = 'xml'
    Filter = 'XML|*.xml'
  end
end
