object RendableReportModalForm: TRendableReportModalForm
  Left = 0
  Top = 0
  ClientHeight = 600
  ClientWidth = 800
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnKeyDown = FormKeyDown
  OnShow = FormShow
  object StatusPanel: TPanel
    Left = 0
    Top = 580
    Width = 800
    Height = 20
    Align = alBottom
  end
  object BtnPanel: TPanel
    Left = 0
    Top = 540
    Width = 800
    Height = 40
    Align = alBottom
    object HelpButton: TBitBtn
      Left = 8
      Top = 8
      Width = 75
      Height = 25
      OnClick = HelpButtonClick
    end
    object ExportButton: TBitBtn
      Left = 470
      Top = 8
      Width = 75
      Height = 25
      OnClick = ExportButtonClick
    end
    object PrintButton: TBitBtn
      Left = 550
      Top = 8
      Width = 75
      Height = 25
      OnClick = PrintButtonClick
    end
    object PrintPopupMenuBitBtn: TBitBtn
      Left = 625
      Top = 8
      Width = 20
      Height = 25
      OnClick = PrintPopupMenuBitBtnClick
    end
    object CloseButton: TBitBtn
      Left = 710
      Top = 8
      Width = 75
      Height = 25
      ModalResult = 2
    end
  end
  object CYVEVIAViewManager: TMEPViewManager
  end
  object PrintPopupMenu: TPopupMenu
    object All1: TMenuItem
      OnClick = PrintButtonClick
    end
    object Currentpage1: TMenuItem
      OnClick = Currentpage1Click
    end
  end
end
