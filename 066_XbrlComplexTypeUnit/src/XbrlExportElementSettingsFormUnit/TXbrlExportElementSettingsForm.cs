using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using XbrlExportElementSettingUnit;
using XbrlExportSettingsUnit;

namespace XbrlExportElementSettingsFormUnit
{
    /// <summary>
    /// Picks an element of a taxonomy's export settings (the taxonomy's own elements, or also those inside its tuples): the
    /// caller's validation decides whether the element chosen may be taken; OK then closes the dialog.
    /// </summary>
    [TUnitName("XbrlExportElementSettingsFormUnit")]
    public class TXbrlExportElementSettingsForm : TForm
    {
        public TListBox ElementListBox;
        public TButton OkButton;
        public TButton CancelButton;
        internal TXbrlExportElementSettingsFormValidationEvent FOnValidation;

        public TXbrlExportElementSettingsForm(Component AOwner) : base(AOwner)
        {
        }

        internal void AddSetting(TXbrlExportElementSetting aSetting, string aIndent, bool aListAllElements)
        {
            ElementListBox.Items.AddObject(aIndent + aSetting.Caption + " (" + aSetting.RefName + ")", aSetting);
            for (int I = 0; aListAllElements && I < aSetting.Children.Count; I++)
                AddSetting(aSetting.Children.get_Items(I), aIndent + "  ", aListAllElements);
        }

        internal void InitForm(TXbrlExportSettings aExportSettings, TXbrlExportElementSettingsFormValidationEvent aOnValidation, bool aListAllElements)
        {
            FOnValidation = aOnValidation;
            for (int I = 0; aExportSettings != null && I < aExportSettings.Count; I++)
                AddSetting(aExportSettings.get_Items(I), "", aListAllElements);
        }

        /// <summary>The element chosen; nil when none is.</summary>
        internal TXbrlExportElementSetting GetSelected()
        {
            return ElementListBox.ItemIndex >= 0 ? (TXbrlExportElementSetting)ElementListBox.Items.get_Objects(ElementListBox.ItemIndex) : null;
        }

        public void OkButtonClick(object Sender)
        {
            TXbrlExportElementSetting Setting = GetSelected();
            if (Setting != null && (FOnValidation == null || FOnValidation(Setting)))
                ModalResult = TModalResult.mrOk;
        }

        /// <summary>The element the user picks (aListAllElements: also elements inside tuples); nil when cancelled.</summary>
        public static TXbrlExportElementSetting Execute(TXbrlExportSettings aExportSettings, TXbrlExportElementSettingsFormValidationEvent aOnValidation, bool aListAllElements)
        {
            TXbrlExportElementSettingsForm Form = new TXbrlExportElementSettingsForm(null);
            try
            {
                Form.InitForm(aExportSettings, aOnValidation, aListAllElements);
                return Form.ShowModal() == TModalResult.mrOk ? Form.GetSelected() : null;
            }
            finally
            {
                Form.Free();
            }
        }
    }
}

namespace XbrlExportElementSettingsFormUnit.Units
{
    [TUnitName("XbrlExportElementSettingsFormUnit")]
    public sealed class XbrlExportElementSettingsFormUnit
    {
    }
}
