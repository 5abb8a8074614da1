object MvUnderstandingTheClientFrame: TMvUnderstandingTheClientFrame
  Left = 0
  Top = 0
  Width = 600
  Height = 500
  object ModelView: TView
  end
  object BottomScrollBox: TScrollBox
    Left = 8
    Top = 0
    Width = 600
    Height = 300
  end
  object ScrollBox1: TScrollBox
    Left = 8
    Top = 0
    Width = 600
    Height = 300
  end
  object BottomPanel: TPanel
    Left = 8
    Top = 0
    Width = 600
    Height = 40
  end
  object ConclusionPanel: TPanel
    Left = 8
    Top = 0
    Width = 600
    Height = 40
  end
  object MainTopPanel: TPanel
    Left = 8
    Top = 0
    Width = 600
    Height = 40
  end
  object RiskPanel: TPanel
    Left = 8
    Top = 0
    Width = 600
    Height = 40
  end
  object LabelPanel: TPanel
    Left = 8
    Top = 0
    Width = 600
    Height = 40
  end
  object Shape2: TShape
    Left = 8
    Top = 40
    Width = 400
    Height = 2
  end
  object CaptionLabel: TLabel
    Left = 8
    Top = 48
    Width = 400
    Height = 13
    Caption = 'Conclusion'
  end
  object Text_Label: TLabel
    Left = 8
    Top = 30
    Width = 400
    Height = 13
    Caption = 'Understanding the client'
  end
  object ConclusionMvMemo: TMvMemo
    Left = 8
    Top = 64
    Width = 400
    Height = 120
    View = ModelView
    Address = 'descriptiontext-memo'
  end
  object Print_to_PM_Conclusion_MvCheckBox: TMvCheckBox
    Left = 8
    Top = 190
    Width = 400
    Height = 17
    View = ModelView
    Address = 'add-to-pm-description'
  end
  object AddToLetter_Conclusion_MvCheckBox: TMvCheckBox
    Left = 8
    Top = 210
    Width = 400
    Height = 17
    View = ModelView
    Address = 'add-to-letter-description'
  end
  object AddToMidified_Conclusion_MvCheckBox: TMvCheckBox
    Left = 8
    Top = 230
    Width = 400
    Height = 17
    View = ModelView
    Address = 'add-to-modified-description'
  end
end
