/*
 * Runs a modal dialog that edits a hidden field definition: for each project taxonomy and for each
 * of two lists, it holds either XBRL tag definitions or a reference to a field address. InitForm
 * works on a copy of the caller's definition, or on a new one, and fills the taxonomy combo box
 * with entries that carry taxonomy unique ids. The tab chooses FieldDefinitions (tab 0) or
 * ValueDefinitions. Changing the tab or the taxonomy writes the view back through SaveFields and
 * reloads through InitFields. On OK, GetData saves, removes tag entries that have no element,
 * hands the copy to the caller and stores the chosen taxonomy as the default.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using FieldSettingFrameUnit;
using CYVEVIAMessagesUnit;
using CYVEVIASettingsUnit;
using NaCyveviaAddressUnit;
using NjXMLAddressManagerUnit;
using SimpleObjects;
using XbrlComponents;
using XbrlEnumValueDefinitionUnit;
using XbrlExportElementSettingsFormUnit;
using XbrlExportElementSettingUnit;
using XbrlPackageTypes;
using XbrlProjectUnit;
using XbrlTupleValueDefinitionUnit;
using XbrlUtilsUnit;
using XbrlValueBaseUnit;
using XbrlValueDefinitionUnit;

namespace DgdXbrlHiddenFieldFormUnit
{
    [TUnitName("DgdXbrlHiddenFieldFormUnit")]
    public class TDgdXbrlHiddenFieldForm : TForm
    {
        public TTabControl TabControl;
        public TPanel SelectTagOrFieldPanel;
        public TRadioButton XbrlTagRadioButton;
        public TRadioButton XbrlFieldRadioButton;
        public TFieldSettingFrame XbrlFieldSettingFrame;
        public TPanel XbrlTagPanel;
        public TLabel Label1;
        public TComboBox TaxonomyComboBox;
        public TButton SelectElementButton;
        public TButton ClearButton;
        public TXbrlDefinitionView XbrlDefinitionView;
        public TButton OKButton;
        public TButton CancelButton;
        public TLabel Label2;
        public TEdit CaptionEdit;

        TXbrlProject FXbrlProject;
        /// <summary>
        /// Working copy owned by the form until GetData hands it to the caller and sets this field
        /// to null.
        /// </summary>
        TXbrlEnumValueDefinition FHiddenFieldDef;
        TXbrlTupleValueDefinitionList FScoopTupleDefs;
        /// <summary>
        /// Holds "archive/taxonomy" captions, each with a TIntegerObject that carries the
        /// taxonomy's unique id. Its indexes match the combo box items.
        /// </summary>
        TStringList FTaxonomies;

        public void TaxonomyComboBoxChange(object Sender)
        {
            // The save runs only when the combo box itself fires the event and a definition is
            // shown. InitXbrlComboBox passes the form as Sender, so the first load saves nothing.
            if ((Sender == TaxonomyComboBox) && (XbrlDefinitionView.ValueDefinition != null))
                SaveFields();
            InitFields();
        }

        public void XbrlTagRadioButtonClick(object Sender)
        {
            XbrlTagPanel.Visible = XbrlTagRadioButton.Checked;
            XbrlFieldSettingFrame.Visible = !XbrlTagRadioButton.Checked;
        }

        public void SelectElementButtonClick(object Sender)
        {
            TXbrlProject.TProjectTaxonomy tax = GetCurrentTaxonomy();
            if (tax == null)
                return;
            // The validation callback accepts only element or leader string kinds. A chosen
            // setting replaces the shown definition's element and the view is redrawn.
            TXbrlExportElementSetting NewSetting = TXbrlExportElementSettingsForm.Execute(tax.ExportSettings, OnValueElementValidation, (TabControl.TabIndex == 1));
            if (NewSetting != null)
            {
                XbrlDefinitionView.ValueDefinition.ExportElementSetting = NewSetting;
                XbrlDefinitionView.ShowValue(XbrlDefinitionView.ValueDefinition, FScoopTupleDefs, tax.ExportSettings, tax.Taxonomy);
            }
        }

        public void TabControlChange(object Sender)
        {
            InitFields();
        }

        public void TabControlChanging(object Sender, ref bool AllowChange)
        {
            // Changing fires before TabIndex changes, so the list of the tab being left is saved.
            // TabControlChange then loads the new tab.
            SaveFields();
        }

        public void ClearButtonClick(object Sender)
        {
            if (XbrlDefinitionView.ValueDefinition != null)
                XbrlDefinitionView.ValueDefinition.ExportElementSetting = null;
            InitFields();
        }

        TXbrlProject.TProjectTaxonomy GetCurrentTaxonomy()
        {
            TXbrlProject.TProjectTaxonomy ResultValue;
            // Returns null when nothing is selected (ItemIndex -1) or the index falls outside
            // FTaxonomies.
            if ((TaxonomyComboBox.ItemIndex >= 0) && (TaxonomyComboBox.ItemIndex < FTaxonomies.Count))
            {
                int uniqueId = ((TIntegerObject)FTaxonomies.get_Objects(TaxonomyComboBox.ItemIndex)).Value;
                ResultValue = FXbrlProject.GetTaxonomy(uniqueId);
            }
            else
                ResultValue = null;
            return ResultValue;
        }

        TXbrlValueDefinitionList GetCurrentValueDefs()
        {
            TXbrlValueDefinitionList ResultValue;
            // Tab 0 maps to FieldDefinitions, and every other tab index maps to ValueDefinitions.
            if (TabControl.TabIndex == 0)
                ResultValue = FHiddenFieldDef.FieldDefinitions;
            else
                ResultValue = FHiddenFieldDef.ValueDefinitions;
            return ResultValue;
        }

        void InitXbrlComboBox()
        {
            ClearTaxonomyList();
            int archiveCount = FXbrlProject.ArchiveCount;
            for (int i = 0; i < archiveCount; i++)
            {
                TXbrlProject.TProjectArchive archive = FXbrlProject.get_Archives(i);
                int taxonomyCount = archive.Count;
                for (int i2 = 0; i2 < taxonomyCount; i2++)
                {
                    TXbrlProject.TProjectTaxonomy tax = archive.get_Items(i2);
                    // Taxonomies of type xptNone are left out. Items.Assign then copies the list
                    // so that combo box indexes match FTaxonomies.
                    if (tax.ProjectType != TXbrlProjectType.xptNone)
                        FTaxonomies.AddObject(archive.Description + "/" + tax.Description, new TIntegerObject(tax.UniqueId));
                }
            }
            TaxonomyComboBox.Items.Assign(FTaxonomies);
            // The default that GetData writes is selected only when it is non-empty and matches an
            // item exactly, e.g. a stored "A/B" selects the item "A/B".
            string tns = TMEPSettings.GetInstance().ReadString("Xbrl-taxonomy", "default", "", false);
            int ind = TaxonomyComboBox.Items.IndexOf(tns);
            if (string.Compare(tns, "", true) != 0 && ind != -1)
                TaxonomyComboBox.ItemIndex = ind;
            TaxonomyComboBoxChange(this);
        }

        void ClearTaxonomyList()
        {
            int count = FTaxonomies.Count;
            // The TIntegerObject instances are freed one by one before Clear drops the entries.
            for (int i = 0; i < count; i++)
                TObjectHelper.Free(FTaxonomies.get_Objects(i));
            FTaxonomies.Clear();
        }

        void InitFields()
        {
            TXbrlProject.TProjectTaxonomy tax = GetCurrentTaxonomy();
            if (tax != null)
            {
                TXbrlValueDefinitionList valueDefs = GetCurrentValueDefs();
                // If the taxonomy has no entry yet, one is created and added to the working copy,
                // so the view always has a definition to edit.
                var def = valueDefs.FindByTaxonomy(tax.UniqueId);
                if (def == null)
                {
                    def = new TXbrlValueDefinition(tax.UniqueId);
                    valueDefs.Add(def);
                }
                if (valueDefs.ListType == TXbrlListType.tTags)
                    XbrlTagRadioButton.Checked = true;
                else
                    XbrlFieldRadioButton.Checked = true;
                // Temporary address for the frame. It holds a duplicate of the list's field
                // reference, or an empty address, and is freed once the frame and view are set up.
                TXMLAddress NewAddress = new TXMLAddress();
                NewAddress.Kind = TXMLAddressKind.akCA;
                if (valueDefs.FieldReference != null)
                    NewAddress.CaAddress = valueDefs.FieldReference.Duplicate();
                else
                    NewAddress.CaAddress = new TNaCyveviaAddress();
                XbrlFieldSettingFrame.InitFrame(NewAddress);
                XbrlDefinitionView.ShowValue(def, FScoopTupleDefs, tax.ExportSettings, tax.Taxonomy);
                NewAddress.Free();
            }

        }

        void SaveFields()
        {
            TXbrlProject.TProjectTaxonomy tax = GetCurrentTaxonomy();
            if (tax != null)
            {
                // The view is saved into its definition first, before the list's mode is written.
                XbrlDefinitionView.SaveData();
                TXbrlValueDefinitionList valueDefs = GetCurrentValueDefs();
                if (XbrlTagRadioButton.Checked)
                {
                    valueDefs.ListType = TXbrlListType.tTags;
                    // Tag mode drops any field reference.
                    valueDefs.FieldReference = null;
                }
                else
                {
                    valueDefs.ListType = TXbrlListType.tFields;
                    TXMLAddress TempAddress = null;
                    XbrlFieldSettingFrame.GetData(ref TempAddress);
                    // The frame's address is duplicated into the list and then freed, and the
                    // list's entries are cleared because the field reference replaces them.
                    valueDefs.FieldReference = TempAddress.CaAddress.Duplicate();
                    TempAddress.Free();
                    valueDefs.Clear();
                }
            }
        }

        void ClearValueDefs(TXbrlValueDefinitionList aValueDefs)
        {
            // Only tag lists are pruned. Entries whose ExportElementSettingUniqueId is -1 are
            // deleted from last to first, so a deletion never shifts an entry not yet visited,
            // e.g. count 3 visits 2, 1 and 0.
            if (aValueDefs.ListType == TXbrlListType.tTags)
            {
                int i = aValueDefs.Count - 1;
                if (i >= 0)
                    do
                    {
                        if (aValueDefs.get_Items(i).ExportElementSettingUniqueId == -1)
                            aValueDefs.Delete(i);
                        i--;
                    } while (!(i == -1));
            }
        }

        internal void InitForm(TXbrlProject aXbrlProject, TXbrlEnumValueDefinition aHiddenFieldDef, TXbrlTupleValueDefinitionList aScoopTupleDefs)
        {
            FXbrlProject = aXbrlProject;
            if (aHiddenFieldDef != null)
            {
                // Editing a copy leaves the caller's object unchanged on cancel. A null input
                // starts a new definition with a default caption.
                FHiddenFieldDef = aHiddenFieldDef.CreateCopy();
                CaptionEdit.Text = aHiddenFieldDef.Caption;
            }
            else
            {
                FHiddenFieldDef = new TXbrlEnumValueDefinition();
                CaptionEdit.Text = "New hidden field";
            }
            // Set before InitXbrlComboBox, whose change handler calls InitFields and passes these
            // tuple definitions to the view.
            FScoopTupleDefs = aScoopTupleDefs;
            InitXbrlComboBox();
            InitFields();
        }

        internal void GetData(ref TXbrlEnumValueDefinition aHiddenFieldDef)
        {
            SaveFields();
            ClearValueDefs(FHiddenFieldDef.FieldDefinitions);
            ClearValueDefs(FHiddenFieldDef.ValueDefinitions);
            // The caller's old object is freed and replaced by the working copy. Clearing the
            // field stops Destroy from freeing what the caller now owns.
            aHiddenFieldDef?.Free();
            aHiddenFieldDef = FHiddenFieldDef;
            FHiddenFieldDef = null;
            // Characters above code 127 are removed before trimming, e.g. " Ärger " becomes
            // "rger".
            aHiddenFieldDef.Caption = SysUtils.Trim(RemoveInvalidChars(CaptionEdit.Text));
            TXbrlUtils.CopyTaxonomyDefinitionFromMasters(aHiddenFieldDef.ValueDefinitions, null, FXbrlProject);
            TXbrlUtils.CopyTaxonomyDefinitionFromMasters(aHiddenFieldDef.FieldDefinitions, null, FXbrlProject);
            // The selected taxonomy's text becomes the default that InitXbrlComboBox looks up next
            // time.
            if (TaxonomyComboBox.ItemIndex >= 0)
                TMEPSettings.GetInstance().WriteString("Xbrl-taxonomy", "default", TaxonomyComboBox.Text, false);
        }

        bool OnValueElementValidation(TXbrlExportElementSetting aElementSetting)
        {
            bool Result = ((aElementSetting.Kind == TXbrlExportElementKind.txekElement) ||
                (aElementSetting.Kind == TXbrlExportElementKind.txekLeaderString));
            if (!(Result))
            {
                TMEPMessages.ErrMsg(TErrMsgKind.emsgWarning, 0, "Only standard elements can be selected.");
                Result = false;
            }
            return Result;
        }

        string RemoveInvalidChars(string aStr)
        {
            string Result;
            int l;
            Result = "";
            l = aStr != null ? aStr.Length : 0;
            for (int i = 0; i < l; i++)
            {
                // Keeps only characters with codes 0 to 127. A null or empty input returns "".
                if (aStr[i] <= 127)
                    Result += aStr[i];
            }
            return Result;
        }

        public TDgdXbrlHiddenFieldForm(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
            FTaxonomies = new TStringList();
            // Limits the frame to CA addresses, the kind InitFields builds for it.
            XbrlFieldSettingFrame.SetUseOnlyCA(true);
        }

        public override void Destroy()
        {
            if (!Disposed_)
            {
                // Non-null only if GetData never ran, as after a cancel.
                FHiddenFieldDef?.Free();
                FTaxonomies.Free();
                base.Destroy();
                Disposed_ = true;
            }
        }

        public static bool Execute(TXbrlProject aXbrlProject, ref TXbrlEnumValueDefinition aHiddenFieldDef, TXbrlTupleValueDefinitionList aScoopTupleDefs)
        {
            bool isCompleted;
            TDgdXbrlHiddenFieldForm form = new TDgdXbrlHiddenFieldForm(null);
            try
            {
                form.InitForm(aXbrlProject, aHiddenFieldDef, aScoopTupleDefs);
                // GetData runs only on OK. The form is freed in every case.
                isCompleted = form.ShowModal() == (int)TModalResult.mrOk;
                if (isCompleted)
                    form.GetData(ref aHiddenFieldDef);
            }
            finally
            {
                form.Free();
            }
            return isCompleted;
        }
    }
}
