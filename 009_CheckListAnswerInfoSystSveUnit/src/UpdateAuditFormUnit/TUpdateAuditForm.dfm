object UpdateAuditForm: TUpdateAuditForm
  Width = 1000
  Height = 700
  Caption = 'Opdater handlingsbanken'
  OnShow = FormShow
  OnClose = FormClose
  OnDestroy = FormDestroy
  object Top_Panel: TPanel
    Align = alTop
    Height = 110
    object Template_Panel: TPanel
      Left = 0
      Top = 0
      Width = 330
      Height = 110
      object Label5: TLabel
        Left = 8
        Top = 8
      end
      object Shape3: TShape
        Left = 8
        Top = 26
        Width = 314
        Height = 1
      end
      object TemplateSelectionComboBox: TComboBox
        Left = 8
        Top = 36
        Width = 314
        OnChange = TemplateSelectionComboBoxChange
      end
      object ChoosenATG_Label: TLabel
        Left = 8
        Top = 66
      end
    end
    object Post_Panel: TPanel
      Left = 330
      Top = 0
      Width = 330
      Height = 110
      object Label2: TLabel
        Left = 8
        Top = 8
      end
      object Shape4: TShape
        Left = 8
        Top = 26
        Width = 314
        Height = 1
      end
      object ProgrammeComboBox: TComboBox
        Left = 8
        Top = 36
        Width = 314
        OnChange = ProgrammeComboBoxChange
      end
      object Label3: TLabel
        Left = 8
        Top = 62
      end
      object Label7: TLabel
        Left = 160
        Top = 62
      end
      object SelectionMainComboBox: TComboBox
        Left = 8
        Top = 80
        Width = 314
        OnChange = SelectionMainComboBoxChange
      end
    end
    object Information_Panel: TPanel
      Left = 660
      Top = 0
      Width = 330
      Height = 110
      object TeplateType_Label: TLabel
        Left = 8
        Top = 8
      end
      object Label8: TLabel
        Left = 8
        Top = 30
      end
      object Label15: TLabel
        Left = 8
        Top = 52
      end
    end
  end
  object MainPanel: TPanel
    Align = alClient
    object Label1: TLabel
      Left = 8
      Top = 4
    end
    object Label4: TLabel
      Left = 500
      Top = 4
    end
    object Shape1: TShape
      Left = 8
      Top = 20
      Width = 480
      Height = 1
    end
    object Shape2: TShape
      Left = 500
      Top = 20
      Width = 480
      Height = 1
    end
    object StepsListBox: TListBox
      Left = 8
      Top = 26
      Width = 480
      Height = 460
      Style = lbOwnerDrawVariable
      OnClick = StepsListBoxClick
      OnDblClick = StepsListBoxDblClick
      OnDrawItem = StepsListBoxDrawItem
      OnMeasureItem = StepsListBoxMeasureItem
      OnMouseDown = StepsListBoxMouseDown
    end
    object MainListBox: TListBox
      Left = 500
      Top = 26
      Width = 480
      Height = 460
      Style = lbOwnerDrawVariable
      OnClick = MainListBoxClick
      OnDblClick = MainListBoxDblClick
      OnDrawItem = MainListBoxDrawItem
      OnMeasureItem = MainListBoxMeasureItem
      OnMouseDown = MainListBoxMouseDown
    end
    object ClientListBox: TListBox
      Left = 8
      Top = 26
      Width = 480
      Height = 460
      Visible = False
    end
  end
  object Button_Panel: TPanel
    Align = alBottom
    Height = 45
    object SelectCheckBox: TCheckBox
      Left = 8
      Top = 12
      Width = 120
      Caption = 'Vælg alle'
      OnClick = SelectCheckBoxClick
    end
    object UpdateHeaderBitBtn: TBitBtn
      Left = 140
      Top = 8
      Width = 100
      Height = 25
      Caption = 'Opdater'
      OnClick = UpdateHeaderBitBtnClick
    end
    object DeleteButton: TButton
      Left = 250
      Top = 8
      Width = 100
      Height = 25
      Caption = 'Slet'
      OnClick = DeleteButtonClick
    end
    object VersionNrButton: TButton
      Left = 360
      Top = 8
      Width = 100
      Height = 25
      Caption = 'Versionsnummer'
      OnClick = VersionNrButtonClick
    end
    object RemoveDblButton: TSpeedButton
      Left = 470
      Top = 8
      Width = 120
      Height = 25
      Caption = 'Fjern dubletter'
      OnClick = RemoveDblButtonClick
    end
    object Button1: TButton
      Left = 880
      Top = 8
      Width = 100
      Height = 25
      Caption = 'Luk'
      ModalResult = 1
    end
  end
  object ImageList: TImageList
  end
  object ApplicationEvents: TApplicationEvents
  end
  object SearchTimer: TTimer
    Enabled = False
    OnTimer = SearchTimerTimer
  end
end
