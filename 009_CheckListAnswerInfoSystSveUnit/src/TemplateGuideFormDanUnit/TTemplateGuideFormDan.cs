using System;
using System.IO;
using Borland.Vcl;
using Borland.Vcl.Units;
using MvModelUnit;

namespace TemplateGuideFormDanUnit
{
    /// <summary>
    /// The template guide: the user picks the templates a new document is made from, and the guide sets them in the
    /// document: the account row manager template (the ".arm" files of the document's template folders), the audit step
    /// template (the program's standard ones beside it and the user's own in the template library, for the document's
    /// law) and the word-processor template archive (as the program's template functions list them). A list the
    /// library gives nothing for is left empty, and that template is not set.
    /// </summary>
    [Borland.Delphi.TUnitName("TemplateGuideFormDanUnit")]
    public class TTemplateGuideFormDan : TForm
    {
        public TLabel AccountsManagerLabel;
        public TComboBox AccountsManagerComboBox;
        public TLabel AuditStepLabel;
        public TComboBox AuditStepComboBox;
        public TLabel WpTemplateLabel;
        public TComboBox WpTemplateComboBox;
        public TButton OkButton;
        public TButton CancelButton;

        readonly SortedObjectListUnit.TSortedObjectList FWpArchives = new SortedObjectListUnit.TSortedObjectList(AuditWpTemplateArchiveUnit.TWpTemplateItem.CompareNames);

        public TTemplateGuideFormDan(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        /// <summary>Fills the three lists for the document; where nothing else is named, the first template is chosen.</summary>
        void Init(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
        {
            TStringList Paths = new TStringList();
            AccountRowModelManagerUnit.TGetTemplatePathsEvent GetPaths = AuditStorageUnit.AccountRowModelManager.get_OnGetTemplatePaths();
            if (GetPaths != null)
                GetPaths(this, Paths);
            for (int I = 0; I < Paths.Count; I++)
                if (Directory.Exists(Paths.get_Strings(I)))
                    foreach (string FileName in Directory.GetFiles(Paths.get_Strings(I), "*.arm"))
                        if (AccountsManagerComboBox.Items.IndexOf(Path.GetFileName(FileName)) < 0)
                            AccountsManagerComboBox.Items.Add(Path.GetFileName(FileName));
            Paths.Free();

            // the program's standard templates first, the one of the document's law chosen
            string Standard = TemplatesUnit.TTemplateHandler.GetStandardTemplateFile(AuditStorageUnit, TemplatesUnit.TTemplate.tpAuditStepTemplate);
            string ProgramFolder = SysUtils.ExtractFilePath(Standard);
            if (Directory.Exists(ProgramFolder))
                foreach (string FileName in Directory.GetFiles(ProgramFolder, "StdAuditTemplate*.dat"))
                {
                    TemplatesUnit.TTemplateMetaDataRec MetaData = default(TemplatesUnit.TTemplateMetaDataRec);
                    if (TemplatesUnit.TTemplateHandler.GetMetaDataFromFile(FileName, ref MetaData))
                    {
                        AuditStepComboBox.AddItem(MetaData.Name, new TemplatesUnit.TTemplateFile(FileName, MetaData));
                        if (string.Equals(FileName, Standard, StringComparison.OrdinalIgnoreCase))
                            AuditStepComboBox.ItemIndex = AuditStepComboBox.Items.Count - 1;
                    }
                }
            TObjectList OwnTemplates = TemplatesUnit.TTemplateHandler.GetTemplateList(TemplatesUnit.TTemplate.tpAuditStepTemplate, TemplatesUnit.TTemplateHandler.GetLawOfTemplate(AuditStorageUnit, TemplatesUnit.TTemplate.tpAuditStepTemplate));
            for (int I = 0; I < OwnTemplates.Count; I++)
                AuditStepComboBox.AddItem(((TemplatesUnit.TTemplateFile)OwnTemplates[I]).TemplateMetaDataRec.Name, OwnTemplates[I]);

            // the country's default archive chosen when it is listed
            byte[] UsedNumbers = null;
            if (AuditWpTemplateFunctionsUnit.TWpTemplateFunctions.Instance != null)
                AuditWpTemplateFunctionsUnit.TWpTemplateFunctions.Instance.AddMallToCollection(FWpArchives, ReSimpleTypesUnit.Units.ReSimpleTypesUnit.AllTemplateTypes, ref UsedNumbers);
            string DefaultArchive, DefaultTemplateType;
            AuditStorageUnit.CountrySpecific.GetDefaultWpTemplateArchive(out DefaultArchive, out DefaultTemplateType);
            for (int I = 0; I < FWpArchives.Count; I++)
            {
                AuditWpTemplateArchiveUnit.TWpTemplateItem Item = (AuditWpTemplateArchiveUnit.TWpTemplateItem)FWpArchives.get_Items(I);
                WpTemplateComboBox.Items.Add(Item.Name);
                if (string.Equals(Item.FileName, DefaultArchive, StringComparison.OrdinalIgnoreCase))
                    WpTemplateComboBox.ItemIndex = I;
            }

            foreach (TComboBox ComboBox in new[] { AccountsManagerComboBox, AuditStepComboBox, WpTemplateComboBox })
            {
                if (ComboBox.ItemIndex < 0 && ComboBox.Items.Count > 0)
                    ComboBox.ItemIndex = 0;
                ComboBox.Enabled = ComboBox.Items.Count > 0;
            }
        }

        /// <summary>
        /// Puts the audit step template file's models (its metadata, posts and steps ...) into the document as the current
        /// year's "audit-template", in place of any it had (the document gets a current year when it has none), and keeps
        /// the template's file and name in the document's metadata.
        /// </summary>
        static void SetAuditStepTemplate(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, TemplatesUnit.TTemplateFile Template)
        {
            TStream Str = TemplatesUnit.TTemplateHandler.GetDataStreamFromFile(Template.FileName);
            if (Str == null)
                return;
            TMd Loaded;
            try
            {
                string AppVersion;
                Loaded = new TModelManager(null).LoadModel("", Str, out AppVersion);
            }
            finally
            {
                Str.Free();
            }
            if (Loaded == null)
                return;
            TMd Year = AuditStorageUnit.ModelManager.GetModelWithAddress(CompDataUnit.TCompData.MakeYearsStr(1));
            if (Year == null)
            {
                TMd Root = AuditStorageUnit.GetMetadataModel().Owner; // the models' root, made when the document has none
                TMd Years = Root.FindModel("years", false) ?? Root.AddModel(new TMd("years"), false);
                Year = Years.AddModel(new TMd("current"), false);
            }
            TMd Old = Year.FindModel("audit-template", false);
            if (Old != null)
                Year.ExtractModel(Old);
            TMd AuditTemplate = Year.AddModel(new TMd("audit-template"), false);
            while (Loaded.ModelCount() > 0)
                AuditTemplate.AddModel(Loaded.ExtractModel(Loaded.GetModel(0)), false);
            AuditStorageUnit.SetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAuditStepTemplateFileName, Path.GetFileName(Template.FileName));
            AuditStorageUnit.SetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAuditStepTemplateName, Template.TemplateMetaDataRec.Name);
        }

        /// <summary>
        /// Shows the guide for the document; when the user confirms, the chosen row manager template, audit step template
        /// and word-processor templates (all of the archive's) are set in it. False when the user cancels.
        /// </summary>
        public static bool Execute(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
        {
            TTemplateGuideFormDan Form = new TTemplateGuideFormDan(null);
            try
            {
                Form.Init(AuditStorageUnit);
                if (Form.ShowModal() != TModalResult.mrOk)
                    return false;
                if (Form.AccountsManagerComboBox.ItemIndex >= 0)
                    AuditStorageUnit.UpdateRowManagerTemplate(Form.AccountsManagerComboBox.Items.get_Strings(Form.AccountsManagerComboBox.ItemIndex), false);
                if (Form.AuditStepComboBox.ItemIndex >= 0)
                    SetAuditStepTemplate(AuditStorageUnit, (TemplatesUnit.TTemplateFile)Form.AuditStepComboBox.Items.get_Objects(Form.AuditStepComboBox.ItemIndex));
                if (Form.WpTemplateComboBox.ItemIndex >= 0)
                {
                    WpSelectionListUnit.TWpSelectionList DocSelect = new WpSelectionListUnit.TWpSelectionList();
                    DocSelect.AllFiles = true;
                    AuditWpTemplateFunctionsUnit.TWpTemplateFunctions.Instance.LoadTemplatesFromArchive(AuditStorageUnit, ((AuditWpTemplateArchiveUnit.TWpTemplateItem)Form.FWpArchives.get_Items(Form.WpTemplateComboBox.ItemIndex)).FileName, DocSelect);
                }
                AuditStorageUnit.AnythingChanged = true;
                return true;
            }
            finally
            {
                Form.Free();
            }
        }
    }
}
