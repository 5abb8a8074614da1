object FileListFrame: TFileListFrame
  Left = 0
  Top = 0
  Width = 443
  Height = 270
  object ListView: TListView
    Left = 0
    Top = 0
    Width = 443
    Height = 270
    Align = alClient
    Columns = <
      item
        Caption = 'Description'
        Width = 160
      end
      item
        Caption = 'File name'
        Width = 120
      end
      item
        Caption = 'Path'
        Width = 100
      end
      item
        Caption = 'Date'
        Width = 70
      end>
    OnColumnClick = ListViewColumnClick
    OnResize = ListViewResize
  end
  object UpdateMsgPanel: TPanel
    Left = 96
    Top = 112
    Width = 250
    Height = 45
    object CancelSpeedButton: TSpeedButton
      Left = 216
      Top = 12
      Width = 23
      Height = 22
      OnClick = CancelSpeedButtonClick
    end
  end
  object ImageList1: TImageList
  end
end
