object DgdXbrlHiddenFieldForm: TDgdXbrlHiddenFieldForm
  BorderStyle = bsDialog
  Caption = 'Hidden XBRL field'
  ClientHeight = 420
  ClientWidth = 460
  Position = poScreenCenter
  object Label2: TLabel
    Left = 8
    Top = 10
    Width = 60
    Height = 13
    Caption = 'Caption'
  end
  object CaptionEdit: TEdit
    Left = 80
    Top = 8
    Width = 372
    Height = 21
  end
  object TabControl: TTabControl
    Left = 8
    Top = 40
    Width = 444
    Height = 336
    Tabs.Strings = (
      'Field'
      'Values')
    TabIndex = 0
    OnChange = TabControlChange
    OnChanging = TabControlChanging
    object SelectTagOrFieldPanel: TPanel
      Left = 4
      Top = 28
      Width = 436
      Height = 28
      object XbrlTagRadioButton: TRadioButton
        Left = 8
        Top = 6
        Width = 120
        Height = 17
        Caption = 'XBRL tags'
        Checked = True
        OnClick = XbrlTagRadioButtonClick
      end
      object XbrlFieldRadioButton: TRadioButton
        Left = 140
        Top = 6
        Width = 120
        Height = 17
        Caption = 'Tags from a field'
        OnClick = XbrlTagRadioButtonClick
      end
    end
    object XbrlFieldSettingFrame: TFieldSettingFrame
      Left = 4
      Top = 60
      Width = 436
      Height = 56
      Visible = False
    end
    object XbrlTagPanel: TPanel
      Left = 4
      Top = 60
      Width = 436
      Height = 272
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
        Width = 348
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
        Width = 420
        Height = 196
      end
    end
  end
  object OKButton: TButton
    Left = 296
    Top = 386
    Width = 75
    Height = 25
    Caption = 'OK'
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 377
    Top = 386
    Width = 75
    Height = 25
    Caption = 'Cancel'
    ModalResult = 2
  end
end
