using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using XbrlExportSettingsUnit;
using XbrlPackageTypes;
using XbrlTupleValueDefinitionUnit;
using XbrlValueDefinitionUnit;

namespace XbrlComponents
{
    /// <summary>
    /// Shows a value definition of a taxonomy and lets the user set it: its element (shown; the dialogs pick it), the
    /// tuple it is reported in (one of the tuples given, of its taxonomy), its year and whether its texts are joined.
    /// SaveData writes the choices back into the definition.
    /// </summary>
    [TUnitName("XbrlComponents")]
    public class TXbrlDefinitionView : TPanel
    {
        public TLabel ElementLabel;
        public TComboBox TupleComboBox;
        public TComboBox PeriodComboBox;
        public TCheckBox JoinDuplicatesCheckBox;
        internal TXbrlValueDefinition FValueDefinition;

        public TXbrlDefinitionView(Component AOwner) : base(AOwner)
        {
            ElementLabel = new TLabel(this) { Parent = this, Left = 8, Top = 8, Width = 300 };
            TupleComboBox = new TComboBox(this) { Parent = this, Left = 8, Top = 32, Width = 200, Style = TComboBoxStyle.csDropDownList };
            PeriodComboBox = new TComboBox(this) { Parent = this, Left = 8, Top = 60, Width = 200, Style = TComboBoxStyle.csDropDownList };
            for (TXbrlPeriod Period = TXbrlPeriod.xpLocal0; Period <= TXbrlPeriod.xpLocal5; Period++)
                PeriodComboBox.Items.Add(Period == TXbrlPeriod.xpLocal0 ? "Innevarande år" : "År -" + (int)Period);
            JoinDuplicatesCheckBox = new TCheckBox(this) { Parent = this, Left = 8, Top = 88, Width = 200, Caption = "Sammanfoga texter" };
        }

        /// <summary>The definition shown; nil when none is.</summary>
        public TXbrlValueDefinition ValueDefinition
        {
            get { return FValueDefinition; }
        }

        public void ShowValue(TXbrlValueDefinition aValueDefinition, TXbrlTupleValueDefinitionList aTupleDefs, TXbrlExportSettings aExportSettings, IXbrlTaxonomy aTaxonomy)
        {
            ShowValue(aValueDefinition, aTupleDefs, aExportSettings, aTaxonomy, default(TXbrlValueHideOptions));
        }

        /// <summary>
        /// Shows the definition (its element looked up in the taxonomy's export settings) with the tuples of its taxonomy
        /// (none without aTupleDefs: the tuple is not shown), leaving out what aHideOptions names; nil clears the view.
        /// </summary>
        public void ShowValue(TXbrlValueDefinition aValueDefinition, TXbrlTupleValueDefinitionList aTupleDefs, TXbrlExportSettings aExportSettings, IXbrlTaxonomy aTaxonomy, TXbrlValueHideOptions aHideOptions)
        {
            FValueDefinition = aValueDefinition;
            TupleComboBox.Items.Clear();
            if (aValueDefinition == null)
            {
                ElementLabel.Caption = "";
                Enabled = false;
                return;
            }
            Enabled = true;
            aValueDefinition.ResolveExportElementSetting(aExportSettings);
            ElementLabel.Caption = aValueDefinition.ExportElementSetting == null ? "" : aValueDefinition.ExportElementSetting.Caption + " (" + aValueDefinition.ExportElementSetting.RefName + ")";
            TupleComboBox.Items.Add("");
            for (int I = 0; aTupleDefs != null && I < aTupleDefs.Count; I++)
                if (aTupleDefs[I].TaxonomyUniqueId == aValueDefinition.TaxonomyUniqueId)
                    TupleComboBox.Items.Add(aTupleDefs[I].TupleId);
            TupleComboBox.ItemIndex = System.Math.Max(0, TupleComboBox.Items.IndexOf(aValueDefinition.TupleId));
            PeriodComboBox.ItemIndex = (int)aValueDefinition.Period;
            JoinDuplicatesCheckBox.Checked = aValueDefinition.JoinDuplicates;
            TupleComboBox.Visible = aTupleDefs != null && (aHideOptions & TXbrlValueHideOptions.xhoTuple) == 0;
            PeriodComboBox.Visible = (aHideOptions & TXbrlValueHideOptions.xhoPeriod) == 0;
            JoinDuplicatesCheckBox.Visible = (aHideOptions & TXbrlValueHideOptions.xhoJoinDuplicates) == 0;
        }

        /// <summary>Writes the choices shown into the definition (nothing when none is shown).</summary>
        public void SaveData()
        {
            if (FValueDefinition == null)
                return;
            if (TupleComboBox.Visible)
                FValueDefinition.TupleId = TupleComboBox.ItemIndex > 0 ? TupleComboBox.Items.get_Strings(TupleComboBox.ItemIndex) : "";
            FValueDefinition.Period = (TXbrlPeriod)System.Math.Max(0, PeriodComboBox.ItemIndex);
            FValueDefinition.JoinDuplicates = JoinDuplicatesCheckBox.Checked;
        }
    }
}

namespace XbrlComponents.Units
{
    [TUnitName("XbrlComponents")]
    public sealed class XbrlComponents
    {
    }
}
