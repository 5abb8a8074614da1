object SelectAccountsFrame: TSelectAccountsFrame
  Left = 0
  Top = 0
  Width = 320
  Height = 360
  object InfoPanel: TPanel
    Left = 0
    Top = 0
    Width = 320
    Height = 80
    Align = alTop
    object Label1: TLabel
      Left = 8
      Top = 4
      Width = 300
      Height = 13
      Caption = 'Velg kontoene i listen,'
    end
    object Label2: TLabel
      Left = 8
      Top = 18
      Width = 300
      Height = 13
      Caption = 'eller angi et kontointervall,'
    end
    object Label3: TLabel
      Left = 8
      Top = 32
      Width = 300
      Height = 13
      Caption = 'for eksempel 1000-1999,3000.'
    end
    object Label4: TLabel
      Left = 8
      Top = 46
      Width = 300
      Height = 13
      Caption = ''
    end
    object Label5: TLabel
      Left = 8
      Top = 60
      Width = 300
      Height = 13
      Caption = ''
    end
  end
  object IntervalPanel: TPanel
    Left = 0
    Top = 80
    Width = 320
    Height = 72
    Align = alTop
    object SelectIntervalRadioButton: TRadioButton
      Left = 8
      Top = 4
      Width = 120
      Height = 17
      Caption = 'Kontointervall'
      OnClick = SelectIntervalRadioButtonClick
    end
    object IntervalEdit: TEdit
      Left = 136
      Top = 2
      Width = 176
      Height = 21
    end
    object SelectAccountsRadioButton: TRadioButton
      Left = 8
      Top = 28
      Width = 120
      Height = 17
      Caption = 'Kontoer'
      OnClick = SelectAccountsRadioButtonClick
    end
    object ShowEmptyAccountsCheckBox: TCheckBox
      Left = 8
      Top = 50
      Width = 200
      Height = 17
      Caption = 'Vis kontoer uten saldo'
      OnClick = ShowEmptyAccountsCheckBoxClick
    end
  end
  object AccountsListComponent: TAccountsListComponent
    Left = 0
    Top = 152
    Width = 320
    Height = 176
    Align = alClient
  end
  object ChartOfAccountsButton: TButton
    Left = 8
    Top = 332
    Width = 120
    Height = 25
    Caption = 'Kontoplan'
    OnClick = ChartOfAccountsButtonClick
  end
end
