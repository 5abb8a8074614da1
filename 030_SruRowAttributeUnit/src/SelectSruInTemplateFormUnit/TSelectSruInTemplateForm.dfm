object SelectSruInTemplateForm: TSelectSruInTemplateForm
  Left = 300
  Top = 200
  BorderStyle = bsDialog
  Caption = 'SRU'
  ClientHeight = 280
  ClientWidth = 480
  Position = poDefaultPosOnly
  object ModelManager: TModelManager
  end
  object View: TView
    ModelManager = ModelManager
    BaseAddress = '/base'
  end
  object FilenameStrMvEdit: TStrMvEdit
    Left = 8
    Top = 8
    Width = 200
    Height = 21
    Visible = False
    View = View
    Address = 'grid/filename'
  end
  object SruMvStrPicker: TMvStrPicker
    Left = 212
    Top = 8
    Width = 120
    Height = 21
    Visible = False
    View = View
    Address = 'grid/sru'
    OnBtnClick = SruMvStrPickerBtnClick
  end
  object ParentMvCheckBox: TMvCheckBox
    Left = 336
    Top = 8
    Width = 60
    Height = 17
    Visible = False
    View = View
    Address = 'grid/parent'
  end
  object MvEndless: TMvEndless
    Left = 8
    Top = 8
    Width = 464
    Height = 228
    View = View
    Address = 'grid'
    Columns = <
      item
        Control = FilenameStrMvEdit
        Title = 'File'
        Width = 200
      end
      item
        Control = SruMvStrPicker
        Title = 'SRU'
        Width = 120
      end
      item
        Control = ParentMvCheckBox
        Title = 'Parent'
        Width = 60
      end>
  end
  object OkButton: TButton
    Left = 316
    Top = 244
    Width = 75
    Height = 25
    Caption = 'OK'
    ModalResult = 1
  end
  object CancelButton: TButton
    Left = 397
    Top = 244
    Width = 75
    Height = 25
    Caption = 'Cancel'
    ModalResult = 2
  end
end
