/*
 * Tests TDgdXbrlHiddenFieldForm, which tags a hidden field and its value with XBRL elements per
 * taxonomy. A handler on Screen.OnActiveFormChange drives both the field dialog and the element
 * picker it opens. The project comes from a temporary XML file with a master taxonomy and a copy
 * of it. Error messages are recorded, and any question throws so it fails the test.
 */
using System;
using System.IO;
using Borland.Vcl;
using DgdXbrlHiddenFieldFormUnit;
using XbrlEnumValueDefinitionUnit;
using XbrlExportElementSettingsFormUnit;
using XbrlProjectUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>A hidden XBRL field of a template section, set in its dialog: the field's tag and its value's, per taxonomy.</summary>
    public class XbrlHiddenFieldFormTests : IDisposable
    {
        class MessageRecorder : CYVEVIAMessagesUnit.Interface.IMEPMessages
        {
            /// <summary>
            /// Collects the text of each error message, in order.
            /// </summary>
            public readonly System.Collections.Generic.List<string> Shown = new System.Collections.Generic.List<string>();

            public void ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details)
            {
                Shown.Add(Text);
            }

            public CYVEVIAMessagesUnit.TAskMsgResult AskMsg(int HelpId, string Text, CYVEVIAMessagesUnit.TAskMsgBtn Buttons, string Action)
            {
                // No question is expected from these dialogs. Any question throws.
                throw new NotSupportedException();
            }
        }

        readonly MessageRecorder Messages = new MessageRecorder();

        public XbrlHiddenFieldFormTests()
        {
            // Installed per test instance and cleared in Dispose.
            CYVEVIAMessagesUnit.TMEPMessages.SetInterface(Messages);
        }

        public void Dispose()
        {
            CYVEVIAMessagesUnit.TMEPMessages.SetInterface(null);
        }

        /// <summary>A project with a master taxonomy (64) and a copy of it (66) that holds the same elements.</summary>
        static TXbrlProject NewProject()
        {
            // Two string elements and one tuple. Both taxonomies list the same three.
            const string Elements = "<element ref=\"se-gen-base:RevisionsberattelseTyp\" kind=\"element\" type=\"string\"/><element ref=\"se-mem-base:RevisionsberattelseUtanModifieringMember\" kind=\"element\" type=\"string\"/><element ref=\"se-gen-base:Underskrifter\" kind=\"tuple\"/>";
            string File_ = Path.GetTempFileName();
            File.WriteAllText(File_, "<xbrl-project><archive description=\"BV\"><taxonomy id=\"64\" description=\"RAR\" type=\"master\">" + Elements + "</taxonomy>"
                + "<taxonomy id=\"66\" description=\"RAR 2021\" type=\"copy\" master=\"64\">" + Elements + "</taxonomy></archive></xbrl-project>");
            try
            {
                return new TXbrlProject(File_);
            }
            finally
            {
                // The file is deleted as soon as the constructor returns, so the project must not
                // need it afterwards.
                File.Delete(File_);
            }
        }

        /// <summary>In the element dialog the user picks the element of this reference name and confirms.</summary>
        static void PickElement(TXbrlExportElementSettingsForm Picker, string RefName)
        {
            // Matches on "(RefName)" within the list text. If nothing matches, ItemIndex keeps its
            // old value.
            for (int I = 0; I < Picker.ElementListBox.Items.Count; I++)
                if (Picker.ElementListBox.Items.get_Strings(I).Contains("(" + RefName + ")"))
                    Picker.ElementListBox.ItemIndex = I;
            // The OK handler is called directly instead of through a button click.
            Picker.OkButtonClick(Picker.OkButton);
        }

        [Fact]
        public void TheUserTagsTheFieldAndItsValue_TheCopyTaxonomyGetsTheMastersTags()
        {
            TXbrlProject Project = NewProject();
            TXbrlEnumValueDefinition Field = null;
            // The delegate captures this variable, so changing it before the second picker opens
            // changes what that picker selects.
            string Picking = "se-gen-base:RevisionsberattelseTyp";
            bool TupleRefused = false;
            TNotifyEvent Handler = delegate
            {
                TXbrlExportElementSettingsForm Picker = Borland.Vcl.Units.Forms.Screen.ActiveForm as TXbrlExportElementSettingsForm;
                if (Picker != null)
                {
                    // a tuple is no field: the dialog refuses it
                    PickElement(Picker, "se-gen-base:Underskrifter");
                    TupleRefused = Picker.ModalResult != TModalResult.mrOk;
                    PickElement(Picker, Picking);
                    return;
                }
                TDgdXbrlHiddenFieldForm Form = Borland.Vcl.Units.Forms.Screen.ActiveForm as TDgdXbrlHiddenFieldForm;
                if (Form == null)
                    return;
                // The combo lists each taxonomy as archive description, a slash, and taxonomy
                // description. The change handler is then called by hand.
                Form.TaxonomyComboBox.ItemIndex = Form.TaxonomyComboBox.Items.IndexOf("BV/RAR");
                Form.TaxonomyComboBoxChange(Form.TaxonomyComboBox);
                Form.SelectElementButtonClick(Form.SelectElementButton);
                // the values' tab
                bool Allow = true;
                // The changing handler runs first, then the index is set and the change handler
                // runs, in the order the control raises them.
                Form.TabControlChanging(Form.TabControl, ref Allow);
                Form.TabControl.TabIndex = 1;
                Form.TabControlChange(Form.TabControl);
                Picking = "se-mem-base:RevisionsberattelseUtanModifieringMember";
                Form.SelectElementButtonClick(Form.SelectElementButton);
                // Holds a non-ASCII letter and a trailing space. Both are gone from the saved
                // caption.
                Form.CaptionEdit.Text = "Revisionsberättelsens typ ";
                Form.ModalResult = TModalResult.mrOk;
            };
            Borland.Vcl.Units.Forms.Screen.OnActiveFormChange += Handler;
            try
            {
                // Field starts as null and is filled in by Execute when the user confirms.
                Assert.True(TDgdXbrlHiddenFieldForm.Execute(Project, ref Field, null));
            }
            finally
            {
                Borland.Vcl.Units.Forms.Screen.OnActiveFormChange -= Handler;
            }

            Assert.True(TupleRefused);
            // Two refusals, because the picker opens twice (field, then value) and each time the
            // tuple is tried first.
            Assert.Equal(new[] { "Only standard elements can be selected.", "Only standard elements can be selected." }, Messages.Shown.ToArray());
            // the caption is kept in plain ASCII, trimmed
            Assert.Equal("Revisionsberttelsens typ", Field.Caption);
            Assert.Equal("se-gen-base:RevisionsberattelseTyp", Field.FieldDefinitions.FindByTaxonomy(64).ExportElementSetting.RefName);
            Assert.Equal("se-mem-base:RevisionsberattelseUtanModifieringMember", Field.ValueDefinitions.FindByTaxonomy(64).ExportElementSetting.RefName);
            // the copy taxonomy reports the field with the master's elements
            Assert.NotEqual(-1, Field.FieldDefinitions.FindByTaxonomy(66).ExportElementSettingUniqueId);
            // A unique id other than -1 shows that the copy taxonomy's settings are linked for
            // both the field and the value.
            Assert.NotEqual(-1, Field.ValueDefinitions.FindByTaxonomy(66).ExportElementSettingUniqueId);
        }

        [Fact]
        public void TheFieldModeTheUserChoseStaysWhenAnotherTaxonomyIsPicked()
        {
            TXbrlProject Project = NewProject();
            TXbrlEnumValueDefinition Field = null;
            bool FieldMode = false;
            TNotifyEvent Handler = delegate
            {
                TDgdXbrlHiddenFieldForm Form = Borland.Vcl.Units.Forms.Screen.ActiveForm as TDgdXbrlHiddenFieldForm;
                if (Form == null)
                    return;
                Form.TaxonomyComboBox.ItemIndex = Form.TaxonomyComboBox.Items.IndexOf("BV/RAR");
                Form.TaxonomyComboBoxChange(Form.TaxonomyComboBox);
                // Field mode is chosen under the master taxonomy, then the copy is selected. The
                // mode must survive the switch.
                Form.XbrlFieldRadioButton.Checked = true;
                Form.TaxonomyComboBox.ItemIndex = Form.TaxonomyComboBox.Items.IndexOf("BV/RAR 2021");
                Form.TaxonomyComboBoxChange(Form.TaxonomyComboBox);
                FieldMode = Form.XbrlFieldRadioButton.Checked;
                Form.ModalResult = TModalResult.mrCancel;
            };
            Borland.Vcl.Units.Forms.Screen.OnActiveFormChange += Handler;
            try
            {
                // Cancel makes Execute return false. The checked state was read before the dialog
                // closed.
                Assert.False(TDgdXbrlHiddenFieldForm.Execute(Project, ref Field, null));
            }
            finally
            {
                Borland.Vcl.Units.Forms.Screen.OnActiveFormChange -= Handler;
            }
            Assert.True(FieldMode);
        }
    }
}
