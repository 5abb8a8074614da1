object PreviewForm: TPreviewForm
  Left = 0
  Top = 0
  ClientHeight = 600
  ClientWidth = 800
  OnKeyDown = FormKeyDown
  object StatusPanel: TPanel
    Left = 0
    Top = 580
    Width = 800
    Height = 20
    Align = alBottom
  end
  object PercentageComboBox: TComboBox
    Left = 8
    Top = 4
    Width = 80
    Height = 21
  end
  object PrinterEdit: TEdit
    Left = 96
    Top = 4
    Width = 200
    Height = 21
  end
  object PageLabel: TLabel
    Left = 304
    Top = 8
    Width = 60
    Height = 13
  end
end
