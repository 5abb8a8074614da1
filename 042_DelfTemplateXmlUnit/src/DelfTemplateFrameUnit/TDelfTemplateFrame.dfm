object DelfTemplateFrame: TDelfTemplateFrame
  Width = 320
  Height = 240
  object TemplatesCheckListBox: TCheckListBox
    Left = 0
    Top = 0
    Width = 320
    Height = 210
  end
  object Panel1: TPanel
    Left = 0
    Top = 210
    Width = 320
    Height = 30
    object TemplateDeleteButton: TSpeedButton
      Left = 4
      Top = 3
      Width = 24
      Height = 24
    end
  end
end
