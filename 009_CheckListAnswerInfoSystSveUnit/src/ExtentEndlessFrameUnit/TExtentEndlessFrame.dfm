object ExtentEndlessFrame: TExtentEndlessFrame
  Left = 0
  Top = 0
  Width = 400
  Height = 280
  object ExtentView: TView
  end
  object ExtentPanel: TPanel
    Left = 8
    Top = 0
    Width = 400
    Height = 280
  end
  object Shape2: TShape
    Left = 8
    Top = 20
    Width = 400
    Height = 2
  end
  object MvLabel1: TMvLabel
    Left = 8
    Top = 4
    Width = 400
    Height = 13
    View = ExtentView
    Address = 'extent-caption'
  end
  object Extent_Label_StrMvEdit: TStrMvEdit
    Left = 8
    Top = 0
    Width = 300
    Height = 21
    View = ExtentView
    Address = 'extent-endless/labeltext-edit'
    Visible = False
  end
  object ExtentChkBox_MvCheckBox: TMvCheckBox
    Left = 8
    Top = 0
    Width = 60
    Height = 21
    View = ExtentView
    Address = 'extent-endless/chkbox'
    Visible = False
  end
  object Extent_MvEndless: TMvEndless
    Left = 8
    Top = 24
    Width = 385
    Height = 178
    View = ExtentView
    Address = 'extent-endless'
    OnSelectCell = Extent_MvEndlessSelectCell
    Columns = <
      item
        Control = Extent_Label_StrMvEdit
        Title = ''
        Width = 300
      end
      item
        Control = ExtentChkBox_MvCheckBox
        Title = ''
        Width = 60
      end>
  end
end
