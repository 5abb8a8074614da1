/*
 * Stores one choice, compact or one note per page, in the application's settings store. It uses
 * the section FieldNoteMainPrintSettings and the key CompactPrintOut, which defaults to false.
 * TFieldnotesPrintOptionsForm.ShowDlg loads that choice into the compact radio button and shows
 * the form modally. Only when the result is OK does it copy the choice back into the settings
 * object. The form is freed in a finally block either way.
 */
using Borland.Vcl;
using System.ComponentModel;

namespace FieldNotesPrintOptionsDlgUnit
{
  [Borland.Delphi.TUnitName("FieldNotesPrintOptionsDlgUnit")]
  public class TFieldNoteMainPrintSettings
  {
    internal bool FCompactPrintOut;

    internal static bool ReadCompactPrintout()
    {
      // Returns false when no value is stored.
      return CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadBool("FieldNoteMainPrintSettings", "CompactPrintOut", false, false);
    }

    public TFieldNoteMainPrintSettings()
    {
      // Stays false until ReadFromRegistry or the setter changes it.
      this.FCompactPrintOut = false;
    }

    public void ReadFromRegistry()
    {
      this.FCompactPrintOut = TFieldNoteMainPrintSettings.ReadCompactPrintout();
    }

    public void WriteToRegistry()
    {
      CYVEVIASettingsUnit.TMEPSettings instance = CYVEVIASettingsUnit.TMEPSettings.GetInstance();
      // The section's version number is written before the value.
      instance.WriteVersionNr("FieldNoteMainPrintSettings", false);
      instance.WriteBool("FieldNoteMainPrintSettings", "CompactPrintOut", this.FCompactPrintOut, false);
    }

    public static void PreReadSettings()
    {
      // The value read is discarded.
      TFieldNoteMainPrintSettings.ReadCompactPrintout();
    }

    [Browsable(false)]
    public bool CompactPrintOut
    {
      get
      {
        return this.FCompactPrintOut;
      }
      set
      {
        this.FCompactPrintOut = value;
      }
    }

    public void Free()
    {
      Borland.Delphi.TObjectHelper.Free((object) this);
    }
  }

  [Borland.Delphi.TUnitName("FieldNotesPrintOptionsDlgUnit")]
  public class TFieldnotesPrintOptionsForm : TForm
  {
    public TButton HelpButton;
    public TButton CancelButton;
    public TButton OKButton;
    public LabeledLine.TLabeledLine LabeledLine1;
    public TBevel Bevel1;
    public TRadioButton OnePerPageRadioButton;
    public TRadioButton CompactRadioButton;

    public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift)
    {
      // Key 112 is F1 in Windows virtual-key codes. It opens help only when no modifier key is
      // held.
      if (Key == 112 && Shift == default(TShiftState))
        this.HelpButtonClick(Sender);
    }

    public void HelpButtonClick(object Sender)
    {
      HelpSystemUnit.THelpSystem.ShowHelp("FieldNotesPrintOptions_DLG");
    }

    public static bool ShowDlg(TFieldNoteMainPrintSettings aSettings)
    {
      bool flag = false;
      TFieldnotesPrintOptionsForm fieldnotesPrintOptionsForm = new TFieldnotesPrintOptionsForm((System.ComponentModel.Component) null);
      try
      {
        // The settings object is left untouched unless the dialog returns OK, so Cancel keeps the
        // earlier value.
        fieldnotesPrintOptionsForm.CompactRadioButton.Checked = aSettings.CompactPrintOut;
        if (IDelphiFormServiceUnit.TDelphiFormServiceHelper.ShowModal((TForm) fieldnotesPrintOptionsForm, (IDelphiFormServiceUnit.TDelphiFormOptions) null) == TModalResult.OK)
        {
          aSettings.CompactPrintOut = fieldnotesPrintOptionsForm.CompactRadioButton.Checked;
          flag = true;
        }
      }
      finally
      {
        // The form is freed even if showing it throws.
        IDelphiFormServiceUnit.TDelphiFormServiceHelper.FreeForm((TForm) fieldnotesPrintOptionsForm);
      }
      return flag;
    }

    public TFieldnotesPrintOptionsForm(System.ComponentModel.Component AOwner)
      : base(AOwner)
    {
    }
  }
}
