object TextImportForm: TTextImportForm
  Left = 200
  Top = 120
  BorderStyle = bsSizeable
  Caption = 'Import av saldobalanse fra tekstfil'
  ClientHeight = 480
  ClientWidth = 542
  Position = poOwnerFormCenter
  OnDestroy = FormDestroy
  OnKeyDown = FormKeyDown
  OnShow = FormShow
  object EmbeddedHelpPanel: TPanel
    Left = 0
    Top = 0
    Width = 542
    Height = 56
    Align = alTop
    object EmbeddedHelpHeaderLabel: TLabel
      Left = 56
      Top = 8
      Width = 300
      Height = 13
      Caption = 'Import av saldobalanse'
    end
    object EmbeddedHelpLabel: TLabel
      Left = 56
      Top = 26
      Width = 470
      Height = 26
      Caption = 'Velg tekstfil og angi hva hver kolonne inneholder ved å klikke på kolonneoverskriften.'
    end
    object EmbeddedHelpImagePanel: TPanel
      Left = 8
      Top = 8
      Width = 40
      Height = 40
      object EmbeddedHelpImage: TImage
        Left = 0
        Top = 0
        Width = 40
        Height = 40
      end
    end
    object EmbeddedHelpBevel: TBevel
      Left = 0
      Top = 54
      Width = 542
      Height = 2
    end
  end
  object Panel5: TPanel
    Left = 0
    Top = 56
    Width = 542
    Height = 112
    Align = alTop
    object Label10: TLabel
      Left = 8
      Top = 8
      Width = 20
      Height = 13
      Caption = 'Fil:'
    end
    object FileNameEdit: TEdit
      Left = 96
      Top = 4
      Width = 400
      Height = 21
    end
    object OpenButton: TSpeedButton
      Left = 500
      Top = 4
      Width = 23
      Height = 22
      OnClick = OpenButtonClick
    end
    object Label4: TLabel
      Left = 8
      Top = 36
      Width = 80
      Height = 13
      Caption = 'Feltseparator:'
    end
    object FieldSeparatorComboBox: TComboBox
      Left = 96
      Top = 32
      Width = 120
      Height = 21
      Style = csDropDownList
      OnChange = FieldSeparatorComboBoxChange
      Items.Strings = (
        'Semikolon'
        'Komma'
        'Kolon'
        'Tabulator'
        'Annet')
    end
    object OtherFieldSeparatorLabel: TLabel
      Left = 224
      Top = 36
      Width = 40
      Height = 13
      Caption = 'Tegn:'
      Visible = False
    end
    object OtherFieldSeparatorEdit: TEdit
      Left = 268
      Top = 32
      Width = 24
      Height = 21
      Visible = False
      OnChange = OtherFieldSeparatorEditChange
      OnExit = OtherFieldSeparatorEditExit
    end
    object OemCheckBox: TCheckBox
      Left = 300
      Top = 34
      Width = 200
      Height = 17
      Caption = 'DOS-tegnsett'
      OnClick = OemCheckBoxClick
    end
    object Label5: TLabel
      Left = 8
      Top = 62
      Width = 80
      Height = 13
      Caption = 'Desimaltegn:'
    end
    object KommaRadioButton: TRadioButton
      Left = 96
      Top = 60
      Width = 60
      Height = 17
      Caption = 'Komma'
      Checked = True
      OnClick = RadioButtonClick
    end
    object PunktumRadioButton: TRadioButton
      Left = 160
      Top = 60
      Width = 70
      Height = 17
      Caption = 'Punktum'
      OnClick = RadioButtonClick
    end
    object Label7: TLabel
      Left = 8
      Top = 88
      Width = 80
      Height = 13
      Caption = 'Ignorer linjer:'
    end
    object SkipFirstPanel: TPanel
      Left = 96
      Top = 84
      Width = 60
      Height = 21
      object SkipFirstEdit: TEdit
        Left = 0
        Top = 0
        Width = 44
        Height = 21
        Text = '0'
        OnChange = SkipFirstEditChange
        OnExit = SkipFirstEditExit
        OnKeyDown = SkipFirstEditKeyDown
        OnKeyPress = SkipFirstEditKeyPress
      end
      object SkipFirstUpDown: TUpDown
        Left = 44
        Top = 0
        Width = 16
        Height = 21
        Max = 32767
        OnChangingEx = SkipFirstUpDownChangingEx
      end
    end
    object Label1: TLabel
      Left = 240
      Top = 62
      Width = 200
      Height = 13
      Caption = 'Klikk på en kolonneoverskrift for å velge innhold.'
    end
    object ShowWarningsButton: TSpeedButton
      Left = 500
      Top = 84
      Width = 23
      Height = 22
      Visible = False
      OnClick = ShowWarningsButtonClick
    end
    object AccountGroupingButton: TButton
      Left = 400
      Top = 84
      Width = 90
      Height = 25
      Caption = 'Kontogruppering'
      Visible = False
      OnClick = AccountGroupingButtonClick
    end
  end
  object Panel1: TPanel
    Left = 0
    Top = 168
    Width = 542
    Height = 271
    Align = alClient
    object ListView: TListView
      Left = 0
      Top = 0
      Width = 542
      Height = 271
      Align = alClient
      OwnerData = True
      ShowHint = True
      OnColumnClick = ListViewColumnClick
      OnData = ListViewData
      OnSelectItem = ListViewSelectItem
    end
  end
  object Panel2: TPanel
    Left = 0
    Top = 439
    Width = 542
    Height = 41
    Align = alBottom
    object Label6: TLabel
      Left = 8
      Top = 12
      Width = 200
      Height = 13
      Caption = ''
    end
    object Bevel1: TBevel
      Left = 0
      Top = 0
      Width = 542
      Height = 2
    end
    object ImportButton: TButton
      Left = 376
      Top = 8
      Width = 75
      Height = 25
      Caption = 'Importer'
      Enabled = False
      OnClick = ImportButtonClick
    end
    object CancelButton: TButton
      Left = 459
      Top = 8
      Width = 75
      Height = 25
      Cancel = True
      Caption = 'Avbryt'
      ModalResult = 2
    end
  end
  object OpenDialog: TOpenDialog
    Filter = 'Tekstfiler (*.txt;*.csv;*.skv)|*.txt;*.csv;*.skv|Alle filer (*.*)|*.*'
  end
  object AdjustLineHeightImageList: TImageList
  end
  object ImportColumnMenu: TPopupMenu
  end
end
