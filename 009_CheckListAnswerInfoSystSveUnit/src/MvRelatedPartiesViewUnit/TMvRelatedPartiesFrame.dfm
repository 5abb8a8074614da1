object MvRelatedPartiesFrame: TMvRelatedPartiesFrame
  Left = 0
  Top = 0
  Width = 600
  Height = 500
  object RelatedPartiesModelView: TView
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
  object ColumnListPanel: TPanel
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
  object ConclusionLabel: TLabel
    Left = 8
    Top = 48
    Width = 400
    Height = 13
    Caption = 'Conclusion'
  end
  object Name_MvMemo: TMvMemo
    Left = 8
    Top = 0
    Width = 100
    Height = 21
    View = RelatedPartiesModelView
    Address = 'related-parties-gr/name'
    Visible = False
  end
  object Relations_StrMvComboBox: TStrMvComboBox
    Left = 8
    Top = 0
    Width = 100
    Height = 21
    View = RelatedPartiesModelView
    Address = 'related-parties-gr/relation'
    Visible = False
  end
  object TypeOfTrans_StrMvComboBox: TStrMvComboBox
    Left = 8
    Top = 0
    Width = 100
    Height = 21
    View = RelatedPartiesModelView
    Address = 'related-parties-gr/typeoftransact'
    Visible = False
  end
  object Amount_MvMemo: TMvMemo
    Left = 8
    Top = 0
    Width = 100
    Height = 21
    View = RelatedPartiesModelView
    Address = 'related-parties-gr/amount'
    Visible = False
  end
  object MarketTerms_MvMemo: TMvMemo
    Left = 8
    Top = 0
    Width = 100
    Height = 21
    View = RelatedPartiesModelView
    Address = 'related-parties-gr/marketterms'
    Visible = False
  end
  object Note_MvMemo: TMvMemo
    Left = 8
    Top = 0
    Width = 100
    Height = 21
    View = RelatedPartiesModelView
    Address = 'related-parties-gr/note'
    Visible = False
  end
  object Related_Endless__MvEndless: TMvEndless
    Left = 8
    Top = 64
    Width = 584
    Height = 160
    View = RelatedPartiesModelView
    Address = 'related-parties-gr'
    OnSelectCell = Related_Endless__MvEndlessSelectCell
    Columns = <
      item
        Control = Name_MvMemo
        Title = 'Name'
        Width = 100
      end
      item
        Control = Relations_StrMvComboBox
        Title = 'Relation'
        Width = 100
      end
      item
        Control = TypeOfTrans_StrMvComboBox
        Title = 'Type of transaction'
        Width = 100
      end
      item
        Control = Amount_MvMemo
        Title = 'Amount'
        Width = 80
      end
      item
        Control = MarketTerms_MvMemo
        Title = 'Market terms'
        Width = 80
      end
      item
        Control = Note_MvMemo
        Title = 'Note'
        Width = 100
      end>
  end
  object ConclusionMvMemo: TMvMemo
    Left = 8
    Top = 240
    Width = 400
    Height = 100
    View = RelatedPartiesModelView
    Address = 'descriptiontext-memo'
  end
  object Print_to_PM_Conclusion_MvCheckBox: TMvCheckBox
    Left = 8
    Top = 350
    Width = 400
    Height = 17
    View = RelatedPartiesModelView
    Address = 'add-to-pm-description'
  end
  object AddToLetter_Conclusion_MvCheckBox: TMvCheckBox
    Left = 8
    Top = 370
    Width = 400
    Height = 17
    View = RelatedPartiesModelView
    Address = 'add-to-letter-description'
  end
  object AddToMidified_Conclusion_MvCheckBox: TMvCheckBox
    Left = 8
    Top = 390
    Width = 400
    Height = 17
    View = RelatedPartiesModelView
    Address = 'add-to-modified-description'
  end
end
