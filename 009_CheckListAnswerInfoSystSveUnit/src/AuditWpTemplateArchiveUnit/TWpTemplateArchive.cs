using System.IO;
using AuditWpRoutinesUnit;
using Borland.Vcl;
using CYVEVIAZipFileUnit;
using DocumentGeneratorModelManagerUnit;
using DocumentGeneratorModelUnit;
using ReSimpleTypesUnit;
using SortedObjectListUnit;
using WordProcessorModelManagerUnit;
using WordProcessorModelUnit;
using WpFileUnit;
using WpSelectionListUnit;

namespace AuditWpTemplateArchiveUnit
{
    /// <summary>A template archive whose templates are saved into it and taken out of it.</summary>
    [Borland.Delphi.TUnitName("AuditWpTemplateArchiveUnit")]
    public class TWpTemplateArchive : TBaseWpTemplateArchive
    {
        /// <summary>
        /// Saves the templates as the user's own archive named aName: into the user's archive file of that name, whose
        /// other templates stay, else into a new file of the user's (the first number the user's files do not take) in
        /// the template library.
        /// </summary>
        public void SaveAs(TDocumentGeneratorModelManager aModelManager, string aName)
        {
            Directory.CreateDirectory(RePaths.Units.RePaths.GetTemplatesPath(false));
            TSortedObjectList Archives = new TSortedObjectList(TWpTemplateItem.CompareNames);
            byte[] UsedNumbers = null;
            if (AuditWpTemplateFunctionsUnit.TWpTemplateFunctions.Instance != null)
                AuditWpTemplateFunctionsUnit.TWpTemplateFunctions.Instance.AddMallToCollection(Archives, ReSimpleTypesUnit.Units.ReSimpleTypesUnit.AllTemplateTypes, ref UsedNumbers);
            string ArchiveFileName = "";
            for (int i = 0; i < Archives.Count; i++)
            {
                TWpTemplateItem Item = (TWpTemplateItem)Archives.get_Items(i);
                if (!Item.SystemTemplate && !Item.MasterFile && string.Equals(Item.Name, aName, System.StringComparison.OrdinalIgnoreCase))
                    ArchiveFileName = Item.FileName;
            }
            if (ArchiveFileName != "")
                LoadMetadata(ArchiveFileName);
            else
            {
                byte Number = 0;
                while (Number < 255 && TNumbersHelper.InSet(Number, ref UsedNumbers))
                    Number++;
                ArchiveFileName = RePaths.Units.RePaths.GetTemplatesPath(true) + GetTemlpateUserFile() + "." + Number;
            }
            Save(aModelManager, ArchiveFileName, aName);
        }

        /// <summary>
        /// Writes the templates into the archive file under the name aName (each as its archive file, found by its
        /// template id or added; a template without an id gets one), with the program's version; the templates then
        /// come from this archive.
        /// </summary>
        internal void Save(TDocumentGeneratorModelManager aModelManager, string aFileName, string aName)
        {
            AuditAppUnit.TAuditApp App = AuditAppUnit.Units.AuditAppUnit.AuditApp;
            FMetadata.Name = aName;
            if (App != null)
                FMetadata.Version = App.Version.Internal;
            if (aModelManager.ModelsCount > 0)
                FMetadata.TemplateType = TWpRoutines.GetWpTemplateAttribute(aModelManager[0]).TemplateType;
            System.DateTime Now = System.DateTime.Now;
            IZipFile Zip = TZipFileFactory.GetZipFile();
            Zip.Open(aFileName, false);
            try
            {
                for (int i = 0; i < aModelManager.ModelsCount; i++)
                {
                    TDocumentGeneratorModel Template = aModelManager[i];
                    AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute Attribute = TWpRoutines.GetWpTemplateAttribute(Template);
                    if (Attribute.TemplateDocIdGuid == "")
                        Attribute.TemplateDocIdGuid = AuditBasicUnit.TAuditBasic.CreateGUID(false);
                    TWpFile File = FMetadata.FileList.FindGuid(Attribute.TemplateDocIdGuid);
                    if (File == null)
                    {
                        File = new TWpFile(Attribute.TemplateDocIdGuid.Trim('{', '}') + ".dgd", "", "", "", "", Attribute.TemplateDocIdGuid, "", "", false, "", "", "");
                        FMetadata.FileList.Add(File);
                    }
                    File.TemplateName = Template.Title;
                    File.Caption = Attribute.TemplateDocCaption;
                    File.Language = Attribute.Lang;
                    File.LanguageText = Attribute.LangText;
                    File.Category = Attribute.Category;
                    File.MakePureWp = Attribute.MakePureWp;
                    File.ChangedByApp = FMetadata.Version.ToString();
                    File.ChangesOnDate = Now.ToString("yyyy-MM-dd");
                    File.ChangesOnTime = Now.ToString("HH:mm:ss");
                    TMemoryStream Stream = new TMemoryStream();
                    Template.DGDStream.SaveToStream(Stream);
                    Zip.Zip(Stream, File.FileName);
                    Attribute.TemplateArchiveName = aName;
                    Attribute.TemplateArchiveFileName = aFileName;
                    Attribute.TemplateArchiveVersion = FMetadata.Version;
                }
                WriteMetadata(Zip);
            }
            finally
            {
                Zip.Close();
            }
            FFileName = aFileName;
        }

        /// <summary>
        /// Takes the chosen templates out of the archive (its metadata read) into aDgdModelManager: a template of the
        /// same id there is replaced, else a new one takes the first free identifier from 1000. Into a document
        /// (aWpModelManager given), each template that makes no plain word-processor document brings the document made
        /// from it (the document of its identifier), which is made anew from it. Opened to be saved again, a template may
        /// be edited beyond its texts.
        /// </summary>
        public void ExtractSelectedTemplates(TWpSelectionList aSelection, TDocumentGeneratorModelManager aDgdModelManager, TWordProcessorModelManager aWpModelManager, TTemplateUse aUse)
        {
            IZipFile Zip = TZipFileFactory.GetZipFile(FFileName);
            try
            {
                for (int i = 0; i < FMetadata.FileList.Count; i++)
                {
                    TWpFile File = FMetadata.FileList[i];
                    if (!aSelection.IsSelected(File.Guid))
                        continue;
                    TDocumentGeneratorModel Template = TWpRoutines.GetTemplateFromTemplateDocIdGuid(aDgdModelManager, File.Guid)
                        ?? aDgdModelManager.InsertModel(TWpRoutines.FirstEmptyTemplateId(aDgdModelManager, aWpModelManager));
                    TMemoryStream Stream = new TMemoryStream();
                    Zip.UnZip(Stream, File.FileName);
                    Template.DGDStream.LoadFromStream(Stream);
                    Template.DGDStream.ExtendedEdit = aUse == TTemplateUse.OpenAndSaveTemplate;
                    Template.Title = File.TemplateName;
                    AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute Attribute = TWpRoutines.GetWpTemplateAttribute(Template);
                    Attribute.TemplateArchiveName = FMetadata.Name;
                    Attribute.TemplateArchiveFileName = FFileName;
                    Attribute.TemplateArchiveVersion = FMetadata.Version;
                    Attribute.TemplateType = FMetadata.TemplateType;
                    Attribute.TemplateDocIdGuid = File.Guid;
                    Attribute.TemplateDocCaption = File.Caption;
                    Attribute.Lang = File.Language;
                    Attribute.LangText = File.LanguageText;
                    Attribute.Category = File.Category;
                    Attribute.MakePureWp = File.MakePureWp;
                    if (aWpModelManager != null && !File.MakePureWp)
                        MakeDocument(Template, File, aWpModelManager);
                }
            }
            finally
            {
                Zip.Close();
            }
            if (aDgdModelManager.StorageUnit != null)
                aDgdModelManager.StorageUnit.SetAnythingChanged(true);
        }

        static void MakeDocument(TDocumentGeneratorModel aTemplate, TWpFile aFile, TWordProcessorModelManager aWpModelManager)
        {
            TWordProcessorModel Document = aWpModelManager.FindModel(aTemplate.Identifier) ?? aWpModelManager.InsertModel(aTemplate.Identifier);
            Document.Title = aFile.Caption;
            AuditWpAttributeUnit.TAuditWpAttribute Attribute = TWpRoutines.GetWpAttribute(Document);
            Attribute.TemplateDocIdGuid = aFile.Guid;
            Attribute.Lang = aFile.Language;
            Attribute.LangText = aFile.LanguageText;
            Attribute.Category = aFile.Category;
            if (Attribute.UniqueGuid == "")
                Attribute.UniqueGuid = AuditBasicUnit.TAuditBasic.CreateGUID(false);
            aWpModelManager.Settings.DoOnSetDoNotCompile(Document, false);
        }
    }
}
