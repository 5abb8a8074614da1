object AttributeTreeFrame: TAttributeTreeFrame
  Left = 0
  Top = 0
  Width = 420
  Height = 300
  object ModelManager: TModelManager
  end
  object View: TView
    ModelManager = ModelManager
  end
  object TextStrMvEdit: TStrMvEdit
    Left = 8
    Top = 8
    Width = 200
    Height = 21
    Visible = False
    View = View
    Address = 'caption'
  end
  object ClosingFloatMvEdit: TFloatMvEdit
    Left = 212
    Top = 8
    Width = 90
    Height = 21
    Visible = False
    View = View
    Address = 'closing'
  end
  object OpeningFloatMvEdit: TFloatMvEdit
    Left = 306
    Top = 8
    Width = 90
    Height = 21
    Visible = False
    View = View
    Address = 'opening'
  end
  object MvEndless: TMvEndless
    Left = 0
    Top = 0
    Width = 420
    Height = 300
    View = View
    OnDragDrop = MvEndlessDragDrop
    OnDragOver = MvEndlessDragOver
    OnStartDrag = MvEndlessStartDrag
    OnEndDrag = MvEndlessEndDrag
    OnGetCellFont = MvEndlessGetCellFont
    Columns = <
      item
        Control = TextStrMvEdit
        Title = 'Text'
        Width = 200
      end
      item
        Control = ClosingFloatMvEdit
        Title = 'Closing'
        Width = 90
      end
      item
        Control = OpeningFloatMvEdit
        Title = 'Opening'
        Width = 90
      end>
  end
  object ScrollTimer: TTimer
    Enabled = False
    OnTimer = ScrollTimerTimer
  end
end
