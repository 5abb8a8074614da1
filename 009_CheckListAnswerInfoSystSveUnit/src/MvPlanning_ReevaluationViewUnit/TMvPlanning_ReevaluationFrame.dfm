object MvPlanning_ReevaluationFrame: TMvPlanning_ReevaluationFrame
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
  object MainTopPanel: TPanel
    Left = 8
    Top = 0
    Width = 600
    Height = 40
  end
  object Panel1: TPanel
    Left = 8
    Top = 0
    Width = 600
    Height = 40
  end
  object Panel2: TPanel
    Left = 8
    Top = 0
    Width = 600
    Height = 40
  end
  object Panel3: TPanel
    Left = 8
    Top = 0
    Width = 600
    Height = 40
  end
  object Panel4: TPanel
    Left = 8
    Top = 0
    Width = 600
    Height = 40
  end
  object Panel5: TPanel
    Left = 8
    Top = 0
    Width = 600
    Height = 40
  end
  object Panel6: TPanel
    Left = 8
    Top = 0
    Width = 600
    Height = 40
  end
  object Panel7: TPanel
    Left = 8
    Top = 0
    Width = 600
    Height = 40
  end
  object Panel8: TPanel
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
  object Shape6: TShape
    Left = 8
    Top = 44
    Width = 400
    Height = 2
  end
  object ReconsiderationOfAccEstsLabel: TLabel
    Left = 8
    Top = 48
    Width = 400
    Height = 13
    Caption = 'Reconsideration of accounting estimates'
  end
  object MvMemo1: TMvMemo
    Left = 8
    Top = 64
    Width = 400
    Height = 80
    View = PlanningModelView
    Address = 'reconsideration-of-acc-est'
  end
  object Print_to_PM_Conclusion_MvCheckBox: TMvCheckBox
    Left = 8
    Top = 150
    Width = 400
    Height = 17
    View = PlanningModelView
    Address = 'add-to-pm'
  end
  object AddToLetterMvCheckBox: TMvCheckBox
    Left = 8
    Top = 170
    Width = 400
    Height = 17
    View = PlanningModelView
    Address = 'add-to-letter-description'
  end
  object AddToModifiedMvCheckBox: TMvCheckBox
    Left = 8
    Top = 190
    Width = 400
    Height = 17
    View = PlanningModelView
    Address = 'add-to-modified'
  end
  object ReconsiderationOfGroupsLabel: TLabel
    Left = 8
    Top = 210
    Width = 400
    Height = 13
    Caption = 'Reconsideration of groups'
  end
  object MvMemo4: TMvMemo
    Left = 8
    Top = 226
    Width = 400
    Height = 80
    View = PlanningModelView
    Address = 'reconsideration-of-groups'
  end
  object MvCheckBox1: TMvCheckBox
    Left = 8
    Top = 310
    Width = 400
    Height = 17
    View = PlanningModelView
    Address = 'add-to-pm-groups'
  end
  object MvCheckBox2: TMvCheckBox
    Left = 8
    Top = 330
    Width = 400
    Height = 17
    View = PlanningModelView
    Address = 'add-to-letter-description-groups'
  end
  object MvCheckBox3: TMvCheckBox
    Left = 8
    Top = 350
    Width = 400
    Height = 17
    View = PlanningModelView
    Address = 'add-to-modified-groups'
  end
  object ReconsiderationOfOverallRiskLabel: TLabel
    Left = 8
    Top = 370
    Width = 400
    Height = 13
    Caption = 'Reconsideration of overall risk'
  end
  object MvMemo3: TMvMemo
    Left = 8
    Top = 386
    Width = 400
    Height = 80
    View = PlanningModelView
    Address = 'reconsideration-of-overall-risk'
  end
  object MvCheckBox4: TMvCheckBox
    Left = 8
    Top = 470
    Width = 400
    Height = 17
    View = PlanningModelView
    Address = 'add-to-pm-risk'
  end
  object MvCheckBox5: TMvCheckBox
    Left = 8
    Top = 490
    Width = 400
    Height = 17
    View = PlanningModelView
    Address = 'add-to-letter-description-risk'
  end
  object MvCheckBox6: TMvCheckBox
    Left = 8
    Top = 510
    Width = 400
    Height = 17
    View = PlanningModelView
    Address = 'add-to-modified-risk'
  end
  object SummationMvLinkLabel: TMvLinkLabel
    Left = 8
    Top = 530
    Width = 400
    Height = 13
    View = PlanningModelView
    OnClick = SummationMvLinkLabelClick
  end
  object MvLinkLabel1: TMvLinkLabel
    Left = 8
    Top = 546
    Width = 400
    Height = 13
    View = PlanningModelView
    OnClick = MvLinkLabel1Click
  end
  object MvLinkLabel2: TMvLinkLabel
    Left = 8
    Top = 562
    Width = 400
    Height = 13
    View = PlanningModelView
    OnClick = MvLinkLabel2Click
  end
end
