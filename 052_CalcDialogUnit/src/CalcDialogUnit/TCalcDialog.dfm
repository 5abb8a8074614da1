object CalcDialog: TCalcDialog
  Left = 400
  Top = 200
  BorderStyle = bsDialog
  Caption = 'Calculator'
  ClientHeight = 300
  ClientWidth = 213
  Position = poDefaultPosOnly
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnShow = FormShow
  OnKeyDown = FormKeyDown
  OnKeyPress = FormKeyPress
  OnKeyUp = FormKeyUp
  object lbRemsa: TListBox
    Left = 0
    Top = 0
    Width = 168
    Height = 300
    Style = lbOwnerDrawFixed
    ItemHeight = 13
    TabStop = False
    OnDblClick = lbRemsaDblClick
    OnDrawItem = lbRemsaDrawItem
    OnKeyDown = lbRemsaKeyDown
  end
  object KeyboardPanel: TPanel
    Left = -1
    Top = 0
    Width = 214
    Height = 300
    object Display: TImage
      Left = 4
      Top = 4
      Width = 205
      Height = 57
    end
    object Segments: TImage
      Left = 4
      Top = 4
      Width = 204
      Height = 37
      Visible = False
    end
    object PnlResult: TPanel
      Left = 4
      Top = 64
      Width = 205
      Height = 21
      object LblResult: TLabel
        Left = 2
        Top = 2
        Width = 200
        Height = 17
        Caption = '0'
      end
    end
    object ToggleRemsaButton: TSpeedButton
      Left = 4
      Top = 90
      Width = 48
      Height = 30
      Caption = 'T'
      OnClick = ToggleRemsaButtonClick
    end
    object ClearButton: TSpeedButton
      Left = 56
      Top = 90
      Width = 48
      Height = 30
      Caption = 'C'
      OnClick = ClearButtonClick
    end
    object ClearRemsaButton: TSpeedButton
      Left = 108
      Top = 90
      Width = 48
      Height = 30
      Caption = 'L'
      OnClick = ClearRemsaButtonClick
    end
    object ClearEntryButton: TSpeedButton
      Left = 160
      Top = 90
      Width = 48
      Height = 30
      Caption = 'CE'
      OnClick = ClearEntryButtonClick
    end
    object PlusMinusButton: TSpeedButton
      Left = 4
      Top = 124
      Width = 48
      Height = 30
      Caption = '+/-'
      OnClick = PlusMinusButtonClick
    end
    object TransferButton: TSpeedButton
      Left = 56
      Top = 124
      Width = 48
      Height = 30
      Caption = 'V'
      OnClick = TransferButtonClick
    end
    object PercentButton: TSpeedButton
      Left = 108
      Top = 124
      Width = 48
      Height = 30
      Caption = '%'
      OnClick = PercentButtonClick
    end
    object DivButton: TSpeedButton
      Left = 160
      Top = 124
      Width = 48
      Height = 30
      Caption = '/'
      OnClick = DivButtonClick
    end
    object SevenButton: TSpeedButton
      Left = 4
      Top = 158
      Width = 48
      Height = 30
      Caption = '7'
      OnClick = SevenButtonClick
    end
    object EightButton: TSpeedButton
      Left = 56
      Top = 158
      Width = 48
      Height = 30
      Caption = '8'
      OnClick = EightButtonClick
    end
    object NineButton: TSpeedButton
      Left = 108
      Top = 158
      Width = 48
      Height = 30
      Caption = '9'
      OnClick = NineButtonClick
    end
    object MulButton: TSpeedButton
      Left = 160
      Top = 158
      Width = 48
      Height = 30
      Caption = '*'
      OnClick = MulButtonClick
    end
    object FourButton: TSpeedButton
      Left = 4
      Top = 192
      Width = 48
      Height = 30
      Caption = '4'
      OnClick = FourButtonClick
    end
    object FiveButton: TSpeedButton
      Left = 56
      Top = 192
      Width = 48
      Height = 30
      Caption = '5'
      OnClick = FiveButtonClick
    end
    object SixButton: TSpeedButton
      Left = 108
      Top = 192
      Width = 48
      Height = 30
      Caption = '6'
      OnClick = SixButtonClick
    end
    object SubButton: TSpeedButton
      Left = 160
      Top = 192
      Width = 48
      Height = 30
      Caption = '-'
      OnClick = SubButtonClick
    end
    object OneButton: TSpeedButton
      Left = 4
      Top = 226
      Width = 48
      Height = 30
      Caption = '1'
      OnClick = OneButtonClick
    end
    object TwoButton: TSpeedButton
      Left = 56
      Top = 226
      Width = 48
      Height = 30
      Caption = '2'
      OnClick = TwoButtonClick
    end
    object ThreeButton: TSpeedButton
      Left = 108
      Top = 226
      Width = 48
      Height = 30
      Caption = '3'
      OnClick = ThreeButtonClick
    end
    object AddButton: TSpeedButton
      Left = 160
      Top = 226
      Width = 48
      Height = 30
      Caption = '+'
      OnClick = AddButtonClick
    end
    object ZeroButton: TSpeedButton
      Left = 4
      Top = 260
      Width = 48
      Height = 30
      Caption = '0'
      OnClick = ZeroButtonClick
    end
    object DecButton: TSpeedButton
      Left = 56
      Top = 260
      Width = 48
      Height = 30
      Caption = ','
      OnClick = DecButtonClick
    end
    object EqualButton: TSpeedButton
      Left = 108
      Top = 260
      Width = 100
      Height = 30
      Caption = '='
      OnClick = EqualButtonClick
    end
  end
end
