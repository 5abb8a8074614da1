object MvPlanning_PlanningMemoFrame: TMvPlanning_PlanningMemoFrame
  Left = 0
  Top = 0
  Width = 600
  Height = 500
  object PlanningModelView: TView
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
  object Shape2: TShape
    Left = 8
    Top = 40
    Width = 400
    Height = 2
  end
  object ConclusionLabel: TLabel
    Left = 8
    Top = 48
    Width = 400
    Height = 13
    Caption = 'Conclusion'
  end
  object MvMemo1: TMvMemo
    Left = 8
    Top = 64
    Width = 400
    Height = 120
    View = PlanningModelView
    Address = 'conclusion'
  end
  object Print_to_PM_Conclusion_MvCheckBox: TMvCheckBox
    Left = 8
    Top = 190
    Width = 400
    Height = 17
    View = PlanningModelView
    Address = 'add-to-pm'
  end
  object AddToLetter_Conclusion_MvCheckBox: TMvCheckBox
    Left = 8
    Top = 210
    Width = 400
    Height = 17
    View = PlanningModelView
    Address = 'add-to-letter-description'
  end
  object AddToModified_Conclusion_MvCheckBox: TMvCheckBox
    Left = 8
    Top = 230
    Width = 400
    Height = 17
    View = PlanningModelView
    Address = 'add-to-modified'
  end
  object MvLinkLabel1: TMvLinkLabel
    Left = 8
    Top = 250
    Width = 400
    Height = 13
    View = PlanningModelView
    OnClick = MvLinkLabel1Click
  end
end
