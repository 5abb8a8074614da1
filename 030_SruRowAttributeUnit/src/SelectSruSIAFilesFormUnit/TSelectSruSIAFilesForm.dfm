object SelectSruSIAFilesForm: TSelectSruSIAFilesForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  Caption = 'SIA files'
  ClientHeight = 260
  ClientWidth = 480
  Position = poDefaultPosOnly
  object StringGrid: TStringGrid
    Left = 8
    Top = 8
    Width = 464
    Height = 208
    ColCount = 2
    RowCount = 1
    FixedCols = 0
  end
  object AddButton: TButton
    Left = 8
    Top = 224
    Width = 75
    Height = 25
    Caption = 'Add'
    OnClick = AddButtonClick
  end
  object DeleteButton: TButton
    Left = 89
    Top = 224
    Width = 75
    Height = 25
    Caption = 'Delete'
    OnClick = DeleteButtonClick
  end
  object Ok: TButton
    Left = 316
    Top = 224
    Width = 75
    Height = 25
    Caption = 'OK'
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 397
    Top = 224
    Width = 75
    Height = 25
    Caption = 'Cancel'
    ModalResult = 2
  end
  object OpenDialog: TOpenDialog
  end
end
