object MvPlanning_EventsAndObservationsPlanningFrame: TMvPlanning_EventsAndObservationsPlanningFrame
  Left = 0
  Top = 0
  Width = 600
  Height = 600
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
  object SignificantPanel: TPanel
    Left = 8
    Top = 0
    Width = 600
    Height = 40
  end
  object Shape1: TShape
    Left = 8
    Top = 40
    Width = 400
    Height = 2
  end
  object Shape2: TShape
    Left = 8
    Top = 42
    Width = 400
    Height = 2
  end
  object SignificantLabel: TLabel
    Left = 8
    Top = 48
    Width = 400
    Height = 13
    Caption = 'Significant events'
  end
  object OwnTextMvMemo: TMvMemo
    Left = 8
    Top = 84
    Width = 400
    Height = 100
    View = PlanningModelView
    Address = 'own-text'
  end
  object EditCheckBox: TMvCheckBox
    Left = 8
    Top = 64
    Width = 400
    Height = 17
    View = PlanningModelView
    Address = 'editnotes'
    OnClick = EditCheckBoxClick
  end
  object MvMemo1RichEdit: TRichEdit
    Left = 8
    Top = 84
    Width = 400
    Height = 100
    ReadOnly = True
    OnDblClick = MvMemo1RichEditDblClick
  end
  object Print_to_PM_Significant_MvCheckBox1: TMvCheckBox
    Left = 8
    Top = 190
    Width = 400
    Height = 17
    View = PlanningModelView
    Address = 'add-to-pm2'
  end
  object AddToLetter_Significant_MvCheckBox2: TMvCheckBox
    Left = 8
    Top = 210
    Width = 400
    Height = 17
    View = PlanningModelView
    Address = 'add-to-letter-description2'
  end
  object AddToModified_Significant_MvCheckBox2: TMvCheckBox
    Left = 8
    Top = 230
    Width = 400
    Height = 17
    View = PlanningModelView
    Address = 'add-to-modified2'
  end
  object ConclusionLabel: TLabel
    Left = 8
    Top = 250
    Width = 400
    Height = 13
    Caption = 'Observations from previous audits'
  end
  object ConclusionMvMemo: TMvMemo
    Left = 8
    Top = 266
    Width = 400
    Height = 100
    View = PlanningModelView
    Address = 'observations-previous-audits-text'
  end
  object Print_to_PM_Conclusion_MvCheckBox: TMvCheckBox
    Left = 8
    Top = 370
    Width = 400
    Height = 17
    View = PlanningModelView
    Address = 'add-to-pm'
  end
  object AddToLetter_Conclusion_MvCheckBox: TMvCheckBox
    Left = 8
    Top = 390
    Width = 400
    Height = 17
    View = PlanningModelView
    Address = 'add-to-letter-description'
  end
  object AddToMidified_Conclusion_MvCheckBox: TMvCheckBox
    Left = 8
    Top = 410
    Width = 400
    Height = 17
    View = PlanningModelView
    Address = 'add-to-modified'
  end
  object GetPrevYears_Conclusion_MvLinkLabel: TMvLinkLabel
    Left = 8
    Top = 430
    Width = 400
    Height = 13
    View = PlanningModelView
    OnClick = GetPrevYears_Conclusion_MvLinkLabelClick
  end
end
