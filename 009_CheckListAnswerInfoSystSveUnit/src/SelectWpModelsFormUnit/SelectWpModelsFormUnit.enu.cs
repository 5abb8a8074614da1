/*
 * A modal dialog that lets the user pick which files from the workpaper metadata to regenerate
 * from a template model. Execute is the entry point. It marks the selection list as covering all
 * files, then checks the first template model when the manager has any. If the metadata version
 * matches that model's template archive version, it builds the form, passes in the metadata and
 * selection list, and fills the check list through UpdateItems. After the modal dialog closes, an
 * OK narrows the selection to the checked entries. Other cases ask a yes/no/cancel question, and
 * Result is true only for a yes.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace SelectWpModelsFormUnit {
    [Borland.Delphi.TUnitNameAttribute("SelectWpModelsFormUnit")]
    public class TSelectWpModelsForm : TForm {
        public TSelectWpModelsForm(System.ComponentModel.Component AOwner) : 
                base(AOwner) {
        }
        /// <summary>
        /// Passes its arguments unchanged to the base form constructor.
        /// </summary>
        [Borland.Delphi.TIdentifierAttribute("CreateNew")]
        public TSelectWpModelsForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.DefaultParameterValue(((TCustomForm.__n0be0df517a220723ab663310)(0)))] TCustomForm.__n0be0df517a220723ab663310 Options) : 
                base(AOwner, Dummy, Options) {
        }
        public TCheckListBox CheckListBox;
        public TButton SelectAllButton;
        public TButton CancelButton;
        public TButton HelpButton;
        public TButton OkButton;
        public TRichEdit RichEdit;
        internal bool FSameTemplateType;
        /// <summary>
        /// Set by Execute before the form is shown, and read by FormShow to pick the help keyword.
        /// </summary>
        internal bool FTemplate;
        /// <summary>
        /// Source of the check list items; check list index i corresponds to FileList index i.
        /// </summary>
        internal WpMetadataUnit.TWpMetadata FMetadata;
        internal WpSelectionListUnit.TWpSelectionList FWpSelectionList;
        public void HelpButtonClick(object Sender) {
            HelpSystemUnit.THelpSystem.ShowHelp(this.HelpKeyword);
        }
        /// <summary>
        /// Key 112 is the F1 virtual key. It opens help only when no Shift, Ctrl or Alt modifier is
        /// held.
        /// </summary>
        public void FormKeyDown(object Sender, ref System.UInt16 Key, TShiftState Shift) {
            if ((Key == 112) 
                        && (Shift == default(TShiftState))) {
                this.HelpButtonClick(Sender);
            }
        }
        /// <summary>
        /// The help keyword depends on the template flag, so it is chosen each time the form is
        /// shown, after Execute has set FTemplate.
        /// </summary>
        public void FormShow(object Sender) {
            if (FTemplate) {
                this.HelpKeyword = "GL01";
            }
            else {
                this.HelpKeyword = "GL02";
            }
            this.Caption = "Opret";
            ControlUtilsUnit.TCtrlUtils.SetRichEditFromHtml(ControlUtilsUnit.TCtrlUtils.it.bki, this.RichEdit, 8, "Anvend mellemstasten eller musen for at markere de dele du vil ændre. Disse v" +
                    "il blive oprettet efter den valgte skabelon og dine egne tidligere ændringer " +
                    "vil blive slettet");
        }
        /// <summary>
        /// Appends one caption per metadata file in list order. Execute maps checked indexes
        /// straight back to FileList, so this order must be kept. The items are not cleared first,
        /// so this is meant to run once on a fresh form.
        /// </summary>
        internal void UpdateItems() {
            this.CheckListBox.Items.BeginUpdate();
            int LastIndex;
            int Index;
            LastIndex = (FMetadata.FileList.Count - 1);
            Index = 0;
            // The guard stops the do-while from running on an empty list; a count of 0 gives
            // LastIndex -1, which skips the loop.
            if ((Index <= LastIndex)) {
                do {
                    this.CheckListBox.Items.Add(FMetadata.FileList[Index].Caption);
                    Index++;
                }
                while ((Index != (LastIndex + 1)));
            }
            // The first item is selected only if one exists; an empty list keeps the default
            // ItemIndex.
            if ((this.CheckListBox.Count > 0)) {
                this.CheckListBox.ItemIndex = 0;
            }
            this.CheckListBox.Items.EndUpdate();
        }
        public static bool Execute(DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager TemplateDgdModelManager, bool SameTemplateType, bool Template, [System.Runtime.InteropServices.In()] WpMetadataUnit.TWpMetadata Metadata, [System.Runtime.InteropServices.In()] WpSelectionListUnit.TWpSelectionList WpSelectionList) {
            bool Result;
            Result = true;
            // Set first so that every outcome except OK in the dialog leaves the whole file list
            // selected.
            WpSelectionList.AllFiles = true;
            // With no template models, no question is asked and the result stays true.
            if ((TemplateDgdModelManager.ModelsCount > 0)) {
                AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute AuditWpTemplateAttribute;
                DocumentGeneratorModelUnit.TDocumentGeneratorModel DummyTemplateDgdModel;
                DummyTemplateDgdModel = TemplateDgdModelManager.get_Models(0);
                if (SameTemplateType) {
                    Core.BuildVersion DummyTemplateArchiveVersion;
                    AuditWpTemplateAttribute = AuditWpRoutinesUnit.TWpRoutines.GetWpTemplateAttribute(DummyTemplateDgdModel);
                    DummyTemplateArchiveVersion = AuditWpTemplateAttribute.TemplateArchiveVersion;
                    // The release part is dropped before comparing. For example, archive versions
                    // that differ only in release match the same metadata version, and Compare
                    // returns 0 on a match.
                    DummyTemplateArchiveVersion.TruncRelease();
                    if ((Metadata.Version.Compare(DummyTemplateArchiveVersion.ToString()) == 0)) {
                        TSelectWpModelsForm Form;
                        // The form has no owner, so the finally block must free it.
                        Form = new TSelectWpModelsForm(null);
                        try {
                            Form.FSameTemplateType = SameTemplateType;
                            Form.FTemplate = Template;
                            Form.FMetadata = Metadata;
                            Form.FWpSelectionList = WpSelectionList;
                            Form.UpdateItems();
                            // Any modal result other than these three leaves Result at its initial
                            // true.
                            switch (Form.ShowModal()) {
                                case Borland.Vcl.Units.Controls.mrOk:
                                    {
                                        // Clearing AllFiles means only explicitly added entries
                                        // count. If nothing is checked, the list gains no entries
                                        // yet still is not all files.
                                        WpSelectionList.AllFiles = false;
                                        int LastIndex;
                                        int Index;
                                        LastIndex = (Form.CheckListBox.Count - 1);
                                        Index = 0;
                                        if ((Index <= LastIndex)) {
                                            do {
                                                if (Form.CheckListBox.get_Checked(Index)) {
                                                    // The Duplicate of the entry is added, not the
                                                    // metadata's own file object.
                                                    WpSelectionList.Add(Metadata.FileList[Index].Duplicate());
                                                }
                                                Index++;
                                            }
                                            while ((Index != (LastIndex + 1)));
                                        }
                                        break;
                                    }
                                case Borland.Vcl.Units.Controls.mrYes:
                                    {
                                        Result = true;
                                        break;
                                    }
                                case Borland.Vcl.Units.Controls.mrCancel:
                                    {
                                        Result = false;
                                        break;
                                    }
                            }
                        }
                        finally {
                            Form.Free();
                        }
                    }
                    else {
                        // On a version mismatch the wording depends on the template flag. The
                        // answers No and Cancel both give false.
                        if (Template) {
                            Result = (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(868, "Den valgte skabelon er fra en tidligere version af programmet. Skabelonen vil " +
                                        "blive erstattet. Vil du fortsætte?", CYVEVIAMessagesUnit.TAskMsgBtn.abYesNoCancel) 
                                        == CYVEVIAMessagesUnit.TAskMsgResult.amrYes);
                        }
                        else {
                            Result = (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(867, "Dokumenterne findes allerede. Alle dokumenter vil blive opdateret og dine e" +
                                        "gne tidligere ændringer vil blive slettet", CYVEVIAMessagesUnit.TAskMsgBtn.abYesNoCancel) 
                                        == CYVEVIAMessagesUnit.TAskMsgResult.amrYes);
                        }
                    }
                }
                else {
                    // When the template types differ outside template mode, no question is asked
                    // and Result stays true.
                    if (Template) {
                        Result = (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(869, "Du kan ikke blande skabeloner af forskellig art. Skabelonen vil blive erst" +
                                    "attet. Vil du fortsætte?", CYVEVIAMessagesUnit.TAskMsgBtn.abYesNoCancel) 
                                    == CYVEVIAMessagesUnit.TAskMsgResult.amrYes);
                    }
                }
            }
            // A true result means the caller may go on, with the selection described by
            // WpSelectionList.AllFiles and its added entries.
            return Result;
        }
    }
}
