object SectionSettingForm: TSectionSettingForm
  BorderStyle = bsDialog
  Caption = 'Section'
  ClientHeight = 440
  ClientWidth = 480
  Position = poScreenCenter
  OnShow = FormShow
  object PageControl: TPageControl
    Left = 8
    Top = 8
    Width = 464
    Height = 384
    ActivePage = SectionTabSheet
    OnChange = PageControlChange
    object SectionTabSheet: TTabSheet
      Caption = 'Section'
      object SectionPanel: TPanel
        Left = 0
        Top = 0
        Width = 456
        Height = 200
        object DescriptionLabel: TLabel
          Left = 8
          Top = 12
          Width = 80
          Height = 13
          Caption = 'Description'
        end
        object DescriptionEdit: TEdit
          Left = 96
          Top = 8
          Width = 320
          Height = 21
        end
        object ConditionLabel: TLabel
          Left = 8
          Top = 44
          Width = 80
          Height = 13
          Caption = 'Condition'
        end
        object ConditionEdit: TEdit
          Left = 96
          Top = 40
          Width = 320
          Height = 21
          OnKeyPress = ConditionEditKeyPress
        end
        object Button1: TButton
          Left = 420
          Top = 40
          Width = 28
          Height = 21
          Caption = '...'
          OnClick = Button1Click
        end
        object LoopLabel: TLabel
          Left = 8
          Top = 76
          Width = 80
          Height = 13
          Caption = 'Loop'
        end
        object LoopEdit: TEdit
          Left = 96
          Top = 72
          Width = 320
          Height = 21
        end
        object Button2: TButton
          Left = 420
          Top = 72
          Width = 28
          Height = 21
          Caption = '...'
          OnClick = Button2Click
        end
        object Panel1: TPanel
          Left = 8
          Top = 104
          Width = 440
          Height = 56
          object AnythingInFieldsCheckBox: TCheckBox
            Left = 8
            Top = 8
            Width = 300
            Height = 17
            Caption = 'Only when a field has a value'
          end
          object PagebreakCheckBox: TCheckBox
            Left = 8
            Top = 32
            Width = 300
            Height = 17
            Caption = 'Page break before'
          end
        end
      end
    end
    object NodeTabSheet: TTabSheet
      Caption = 'Node'
      object NodeSettingsFrame: TNodeSettingsFrame
        Left = 0
        Top = 0
        Width = 456
        Height = 130
      end
    end
    object XbrlTabSheet: TTabSheet
      Caption = 'XBRL'
      object SelectTagOrFieldPanel: TPanel
        Left = 0
        Top = 0
        Width = 456
        Height = 28
        object XbrlTagRadioButton: TRadioButton
          Left = 8
          Top = 6
          Width = 120
          Height = 17
          Caption = 'XBRL tags'
          OnClick = XbrlRadioButtonClick
        end
        object XbrlFieldRadioButton: TRadioButton
          Left = 140
          Top = 6
          Width = 120
          Height = 17
          Caption = 'Tags from a field'
          OnClick = XbrlRadioButtonClick
        end
      end
      object XbrlFieldSettingFrame: TFieldSettingFrame
        Left = 0
        Top = 32
        Width = 456
        Height = 56
      end
      object XbrlTagPanel: TPanel
        Left = 0
        Top = 32
        Width = 456
        Height = 320
        object Label1: TLabel
          Left = 8
          Top = 10
          Width = 60
          Height = 13
          Caption = 'Taxonomy'
        end
        object TaxonomyComboBox: TComboBox
          Left = 80
          Top = 8
          Width = 368
          Height = 21
          Style = csDropDownList
          OnChange = TaxonomyComboBoxChange
        end
        object SelectElementButton: TButton
          Left = 8
          Top = 36
          Width = 100
          Height = 25
          Caption = 'Element...'
          OnClick = SelectElementButtonClick
        end
        object ClearButton: TButton
          Left = 114
          Top = 36
          Width = 75
          Height = 25
          Caption = 'Clear'
          OnClick = ClearButtonClick
        end
        object XbrlDefinitionView: TXbrlDefinitionView
          Left = 8
          Top = 68
          Width = 440
          Height = 200
        end
      end
    end
    object XbrlTupleTabSheet: TTabSheet
      Caption = 'XBRL tuples'
      object SelectTupleTagOrFieldPanel: TPanel
        Left = 0
        Top = 0
        Width = 456
        Height = 28
        object XbrlTupleTagRadioButton: TRadioButton
          Left = 8
          Top = 6
          Width = 120
          Height = 17
          Caption = 'XBRL tuples'
          OnClick = XbrlTupleRadioButtonClick
        end
        object XbrlTupleFieldRadioButton: TRadioButton
          Left = 140
          Top = 6
          Width = 120
          Height = 17
          Caption = 'Tuples from a field'
          OnClick = XbrlTupleRadioButtonClick
        end
      end
      object XbrlTupleFieldSettingFrame: TFieldSettingFrame
        Left = 0
        Top = 32
        Width = 456
        Height = 56
      end
      object XbrlTupleTagPanel: TPanel
        Left = 0
        Top = 32
        Width = 456
        Height = 320
        object Label2: TLabel
          Left = 8
          Top = 10
          Width = 60
          Height = 13
          Caption = 'Taxonomy'
        end
        object TupleTaxonomyComboBox: TComboBox
          Left = 80
          Top = 8
          Width = 368
          Height = 21
          Style = csDropDownList
          OnChange = TupleTaxonomyComboBoxChange
        end
        object Label3: TLabel
          Left = 8
          Top = 38
          Width = 60
          Height = 13
          Caption = 'Tuple'
        end
        object TupleComboBox: TComboBox
          Left = 80
          Top = 36
          Width = 200
          Height = 21
          Style = csDropDownList
          OnChange = TupleComboBoxChange
        end
        object AddTupleButton: TButton
          Left = 288
          Top = 34
          Width = 75
          Height = 25
          Caption = 'Add...'
          OnClick = AddTupleButtonClick
        end
        object DeleteTupleButton: TButton
          Left = 369
          Top = 34
          Width = 75
          Height = 25
          Caption = 'Delete'
          OnClick = DeleteTupleButtonClick
        end
        object TupleXbrlDefinitionView: TXbrlDefinitionView
          Left = 8
          Top = 68
          Width = 440
          Height = 200
        end
      end
    end
    object XbrlHiddenTabSheet: TTabSheet
      Caption = 'XBRL hidden fields'
      object Label4: TLabel
        Left = 8
        Top = 8
        Width = 300
        Height = 13
        Caption = 'Hidden fields'
      end
      object HiddenFieldsListBox: TListBox
        Left = 8
        Top = 28
        Width = 350
        Height = 300
      end
      object AddHiddenFieldButton: TButton
        Left = 366
        Top = 28
        Width = 82
        Height = 25
        Caption = 'Add...'
        OnClick = AddHiddenFieldButtonClick
      end
      object EditHiddenFieldButton: TButton
        Left = 366
        Top = 60
        Width = 82
        Height = 25
        Caption = 'Edit...'
        OnClick = EditHiddenFieldButtonClick
      end
      object DeleteHiddenFieldButton: TButton
        Left = 366
        Top = 92
        Width = 82
        Height = 25
        Caption = 'Delete'
        OnClick = DeleteHiddenFieldButtonClick
      end
      object Label5: TLabel
        Left = 8
        Top = 336
        Width = 300
        Height = 13
      end
    end
  end
  object Button3: TButton
    Left = 8
    Top = 404
    Width = 75
    Height = 25
    Caption = 'Clear'
    OnClick = Button3Click
  end
  object HelpButton: TButton
    Left = 89
    Top = 404
    Width = 75
    Height = 25
    Caption = 'Help'
    OnClick = HelpButtonClick
  end
  object OkButton: TButton
    Left = 316
    Top = 404
    Width = 75
    Height = 25
    Caption = 'OK'
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 397
    Top = 404
    Width = 75
    Height = 25
    Caption = 'Cancel'
    ModalResult = 2
  end
end
