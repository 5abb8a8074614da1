object DGDTableAdvancedHeaderGuideForm: TDGDTableAdvancedHeaderGuideForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  ClientHeight = 420
  ClientWidth = 600
  Position = poOwnerFormCenter
  object View: TView
  end
  object Label1: TLabel
    Left = 8
    Top = 8
    Width = 200
    Height = 13
  end
  object RowIntMvEdit: TIntMvEdit
    Left = 8
    Top = 24
    Width = 60
    Height = 21
    Visible = False
    View = View
    Address = 'base/advancedRows/row'
  end
  object ColCountIntMvEdit: TIntMvEdit
    Left = 72
    Top = 24
    Width = 60
    Height = 21
    Visible = False
    View = View
    Address = 'base/advancedRows/columns'
  end
  object TotalWidthFloatMvEdit: TFloatMvEdit
    Left = 136
    Top = 24
    Width = 80
    Height = 21
    Visible = False
    View = View
    Address = 'base/advancedRows/width'
  end
  object RowMvEndless: TMvEndless
    Left = 8
    Top = 24
    Width = 300
    Height = 140
    View = View
    Address = 'base/advancedRows'
    OnSelectCell = RowMvEndlessSelectCell
    Columns = <
      item
        Control = RowIntMvEdit
        Title = 'Row'
        Width = 60
      end
      item
        Control = ColCountIntMvEdit
        Title = 'Columns'
        Width = 60
      end
      item
        Control = TotalWidthFloatMvEdit
        Title = 'Width'
        Width = 80
      end>
  end
  object AddButton: TButton
    Left = 316
    Top = 24
    Width = 75
    Height = 25
    OnClick = AddButtonClick
  end
  object InsertButton: TButton
    Left = 316
    Top = 56
    Width = 75
    Height = 25
    OnClick = InsertButtonClick
  end
  object DeleteButton: TButton
    Left = 316
    Top = 88
    Width = 75
    Height = 25
    OnClick = DeleteButtonClick
  end
  object HeaderRowLabel: TLabel
    Left = 8
    Top = 176
    Width = 200
    Height = 13
    Caption = '%d'
  end
  object ColCountIntMvComboBox: TIntMvComboBox
    Left = 216
    Top = 172
    Width = 60
    Height = 21
    View = View
  end
  object ColIntMvEdit: TIntMvEdit
    Left = 8
    Top = 200
    Width = 40
    Height = 21
    Visible = False
    View = View
  end
  object WidthFloatMvEdit: TFloatMvEdit
    Left = 52
    Top = 200
    Width = 60
    Height = 21
    Visible = False
    View = View
  end
  object TextStrMvEdit: TStrMvEdit
    Left = 116
    Top = 200
    Width = 160
    Height = 21
    Visible = False
    View = View
  end
  object FontStyleStrMvComboBox: TStrMvComboBox
    Left = 280
    Top = 200
    Width = 100
    Height = 21
    Visible = False
    View = View
  end
  object CellStyleStrMvComboBox: TStrMvComboBox
    Left = 384
    Top = 200
    Width = 100
    Height = 21
    Visible = False
    View = View
  end
  object RightAlignedMvCheckBox: TMvCheckBox
    Left = 488
    Top = 200
    Width = 100
    Height = 17
    Visible = False
    View = View
  end
  object ColumnsMvEndless: TMvEndless
    Left = 8
    Top = 200
    Width = 584
    Height = 170
    View = View
    Columns = <
      item
        Control = ColIntMvEdit
        Title = 'Column'
        Width = 40
      end
      item
        Control = WidthFloatMvEdit
        Title = 'Width'
        Width = 60
      end
      item
        Control = TextStrMvEdit
        Title = 'Text'
        Width = 160
      end
      item
        Control = FontStyleStrMvComboBox
        Title = 'Font style'
        Width = 100
      end
      item
        Control = CellStyleStrMvComboBox
        Title = 'Cell style'
        Width = 100
      end
      item
        Control = RightAlignedMvCheckBox
        Title = 'Right aligned'
        Width = 100
      end>
  end
  object OkButton: TButton
    Left = 436
    Top = 384
    Width = 75
    Height = 25
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 516
    Top = 384
    Width = 75
    Height = 25
    ModalResult = 2
  end
end
