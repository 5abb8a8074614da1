/*
 * Manages word processor templates kept in archive files: a form picks the archive, its metadata
 * is read, a dialog picks which templates to take, and those are extracted into the storage unit's
 * generator and word processor model managers. One path turns a single generator template into a
 * new word processor document, replacing any document with the same title and financial-year
 * setting. Another opens templates for editing and remembers the archive name, so a later
 * SaveEditableDgdTemplate writes back to that archive. Archive files on disk are also scanned by
 * their numbered extensions to fill a selection list.
 */
using System;
using System.Linq;
using AuditBasicUnit;
using AuditStorageUnit;
using AuditWpAttributeUnit;
using AuditWpRoutinesUnit;
using AuditWpTemplateArchiveUnit;
using AuditWpTemplateAttributeUnit;
using AuditWpTemplateFunctionsUnit;
using BaseAppStorageUnit;
using CompDataUnit;
using DocumentGeneratorModelManagerUnit;
using DocumentGeneratorModelUnit;
using OpenWpTemplateFormUnit;
using ReSimpleTypesUnit;
using RptName;
using SortedObjectListUnit;
using VersionUnit;
using ViewUtils;
using WordProcessorModelUnit;
using WpFileUnit;
using WpMetadataUnit;
using WpSelectionListUnit;

namespace WeltaTix
{
    class TemplateFunctions : IWpTemplateFunctions
    {
        #region IWpTemplateFunctions Members

        /// <summary>
		/// Add the selected wp template
		/// </summary>
        public int CreateNewWpModelFromDgdTemplate(TBaseAppStorageUnit appStorageUnit, string templateGuid, string name)
        {
            // With `as`, any other storage type gives null, and the null check further down then
            // skips creation.
            TAuditStorageUnit AppStorageUnit = appStorageUnit as TAuditStorageUnit;
			TDocumentGeneratorModel DGDTemplate = TWpRoutines.GetTemplateFromTemplateDocIdGuid(AppStorageUnit, templateGuid);
            if (DGDTemplate != null)
            {
                TAuditWpTemplateAttribute WpTemplateAttribute = TWpRoutines.GetWpTemplateAttribute(DGDTemplate);
                // Only templates marked to make a plain word processor document are handled; any
                // other template returns -1.
                if (WpTemplateAttribute.MakePureWp)
                {
                    // The suggested title is the given name, a space and a standard date name. The
                    // dialog may change both the title and the financial-year flag, and a false
                    // result cancels with -1.
                    string docName = name + " " + TCompData.GetStandardDateName();
                    bool connectedToFinancialYear = true;
                    if (TGetRptNameForm.Execute(ref docName, ref connectedToFinancialYear, 0))
                    {
                        // An existing document with the chosen title and flag is found so it can
                        // be replaced rather than duplicated.
                        TWordProcessorModel wordProcess = TWpRoutines.FindWpWithTitle(AppStorageUnit, docName, connectedToFinancialYear, 0);

                        // The document view is closed before any model is deleted or inserted.
                        TViewUtils.CloseWp();

                        if (AppStorageUnit != null)
                        {
                            if (wordProcess != null)
                                AppStorageUnit.WpModelManager.DeleteModel(wordProcess.Identifier); // Remove the old doc.

                            // The new model is inserted under the first free identifier.
                            wordProcess = AppStorageUnit.WpModelManager.InsertModel(TWpRoutines.FirstEmptyWpId(AppStorageUnit));

                            TAuditWpAttribute AuditAttributes = TWpRoutines.GetWpAttribute(wordProcess);
                            AuditAttributes.IsConnectedToFinancialYear = connectedToFinancialYear;
                            AuditAttributes.FinancialYearIndex = 0;
                            wordProcess.Title = docName;
                            AuditAttributes.Category = WpTemplateAttribute.Category;
                            // Each new document gets a fresh unique id; in a shared file, the
                            // title and id are also registered as an access item.
                            AuditAttributes.UniqueGuid = TAuditBasic.CreateGUID(false);
                            if (AppStorageUnit.AccessManager.FileShared())
                                AppStorageUnit.AddAccessItem(wordProcess.Title, AuditAttributes.UniqueGuid, null);

                            // The template fills the new document only after its title and
                            // attributes are set.
                            DGDTemplate.CompileDoc(wordProcess, null);

                            AppStorageUnit.AnythingChanged = true; // To enable save dialog.
                            return wordProcess.Identifier;
                        }
                    }
                }
            }
            // -1 means no document was created: the template was not found, it was not marked for
            // plain documents, or the dialog was cancelled.
            return -1;
        }

        public void SaveEditableDgdTemplate(TDocumentGeneratorModelManager templateDgdModelManager)
        {
            TWpTemplateArchive TemplateArchive = new TWpTemplateArchive();
            // The target is the archive remembered by the last LoadEditableDgdTemplate that took
            // all files; before any such load, the name is empty.
            TemplateArchive.SaveAs(templateDgdModelManager, openTemplateArchivename);
        }

        /// <summary>
        /// A null list does nothing. AllFiles empties the manager. Otherwise each selected guid is
        /// looked up, and only matching templates are deleted.
        /// </summary>
        private void DeleteEditableDgdTemplate(TDocumentGeneratorModelManager templateDgdModelManager, TWpSelectionList wpSelectionList)
        {
            if (wpSelectionList != null)
            {
                if (wpSelectionList.AllFiles)
                {
                    templateDgdModelManager.DeleteAllModels();
                }
                else
                {
                    for (int i = 0; i < wpSelectionList.Count(); i++)
                    {
                        TWpFile wpFille = wpSelectionList.get_Selections(i);
                        TDocumentGeneratorModel wpDgdModel = TWpRoutines.GetTemplateFromTemplateDocIdGuid(templateDgdModelManager, wpFille.Guid);
                        if (wpDgdModel != null)
                            templateDgdModelManager.DeleteModel(wpDgdModel.Identifier);
                    }
                }
            }
        }

        /// <summary>
        /// Kept across calls and passed by ref to the archive form, so the form starts from the
        /// archive chosen last time.
        /// </summary>
        private string templateArchiveName = "";
        /// <summary>
        /// Set only when a whole archive is opened for editing, and used as the save target.
        /// </summary>
        private string openTemplateArchivename = "";

        /// <summary>
        /// Open dgd templates that can be saved.
        /// </summary>
        public bool LoadEditableDgdTemplate(TDocumentGeneratorModelManager templateDgdModelManager)
        {
            string selectedFilePath = "";

            // Any open generator document view is closed first.
            TViewUtils.CloseDgd();
            if (SelectTemplateArchive(ref templateArchiveName, ReSimpleTypesUnit.Units.ReSimpleTypesUnit.AllTemplateTypes, ref selectedFilePath, "AL11", "Öppna ordbehandlingsmall"))
            {
                TWpTemplateArchive archive = new TWpTemplateArchive();
                archive.LoadMetadata(selectedFilePath);

                TDocumentGeneratorModel firstExistingTemplate = null;
                if (templateDgdModelManager != null && templateDgdModelManager.ModelsCount > 0)
                    firstExistingTemplate = templateDgdModelManager.get_Models(0);

                // True only when templates are already loaded and the first one has the archive's
                // template type; an empty or null manager gives false.
                bool sameTemplateType = firstExistingTemplate != null && TWpRoutines.GetWpTemplateAttribute(firstExistingTemplate).TemplateType == archive.Metadata.TemplateType;

                TWpSelectionList wpSelectionList = new WpSelectionListUnit.TWpSelectionList();
                // Starts as all files; the selection dialog may narrow it.
                wpSelectionList.AllFiles = true;
                if (SelectWhichDocuments(templateDgdModelManager, sameTemplateType, false, archive.Metadata, wpSelectionList))
                {
                    if (wpSelectionList.AllFiles)
                    {
                        // Taking the whole archive closes the open templates and makes this
                        // archive the save target; a partial pick keeps the previous target.
                        App.auditApp.OpenDgdTemplates.Close(false);
                        openTemplateArchivename = templateArchiveName;
                    }
                    // No word processor manager is passed, so only generator templates are
                    // extracted, in the mode that allows saving.
                    archive.ExtractSelectedTemplates(wpSelectionList, templateDgdModelManager, null,
                        TTemplateUse.OpenAndSaveTemplate);
                    return true;
                }
            }
            return false;
        }
        public bool SelectTemplateArchive(ref string templateArchiveName, TTemplateTypes templateTypes, ref string archiveFileName, string keyStr, string header)
        {
            return TOpenWordProcessorTemplateForm.Execute(header, templateTypes, keyStr, ref templateArchiveName, ref archiveFileName);
        }

        /// <summary>
        /// Load selected wp templates.
        /// </summary>
		public void LoadTemplatesFromArchive(TBaseAppStorageUnit appStorageUnit, string templateArchiveFilePath, TWpSelectionList docSelect)
        {
            // No dialog is shown here; the caller supplies both the archive path and the
            // selection.
            TAuditStorageUnit AppStorageUnit = appStorageUnit as TAuditStorageUnit;
            TWpTemplateArchive DGDArchive = new TWpTemplateArchive();
            TViewUtils.CloseWp();

            DGDArchive.LoadMetadata(templateArchiveFilePath);
            if (AppStorageUnit != null)
                DGDArchive.ExtractSelectedTemplates(docSelect, AppStorageUnit.DgdModelManager, AppStorageUnit.WpModelManager, TTemplateUse.OpenTemplate);
        }

        public void ChooseArchiveAndLoadTemplates(TBaseAppStorageUnit appStorageUnit, TTemplateTypes templateTypes)
        {
            TAuditStorageUnit AppStorageUnit = appStorageUnit as TAuditStorageUnit;
            // Load all selected templates
            string templateArchiveName = "";
            string selectedFilePath = "";
            // The local name shadows the field, so the archive chosen here is not remembered for
            // later calls.
            if (SelectTemplateArchive(ref templateArchiveName, templateTypes, ref selectedFilePath, "", ""))
            {
                TWpTemplateArchive DGDArchive = new TWpTemplateArchive();
                TViewUtils.CloseWp();

                DGDArchive.LoadMetadata(selectedFilePath);

                TWpSelectionList docSelect = new TWpSelectionList();

                Core.BuildVersion currentVersion = default(Core.BuildVersion);
                string currentTemplateType = "";
                string templateName = "", displayName = "";
                bool AnyWpTemplates = TWpRoutines.WpTemplateExist(appStorageUnit, ref currentVersion, ref currentTemplateType, ref templateName, ref displayName, true);
                // Counts as a match only if word processor templates already exist and both their
                // type and their version equal the archive's.
                bool sameTemplateTypeAndVersion = AnyWpTemplates && currentTemplateType == DGDArchive.Metadata.TemplateType &&
                    currentVersion.Equal(DGDArchive.Metadata.Version);
                if (AppStorageUnit != null && SelectWhichDocuments(AppStorageUnit.DgdModelManager, sameTemplateTypeAndVersion, false, DGDArchive.Metadata, docSelect))
                {
                    DGDArchive.ExtractSelectedTemplates(docSelect, AppStorageUnit.DgdModelManager, AppStorageUnit.WpModelManager, TTemplateUse.OpenTemplate);
                }
            }
        }

        public bool SelectWhichDocuments(TDocumentGeneratorModelManager templateDgdModelManager, bool sameTemplateType, bool template, TWpMetadata metadata, TWpSelectionList wpSelectionList)
        {
            return Dialogs.SelectWpModelsDlg.SelectWpModelsDlg.Execute(templateDgdModelManager, sameTemplateType, template, metadata, wpSelectionList);
        }

        public void AddMallToCollection(TSortedObjectList selColl, TTemplateTypes templateTypes, ref byte[] usedNumbers)
        {
            bool networkActive = true;
			// The initial true is always replaced by the customer's network setting.
			networkActive = CyveviaSystemTypes.TMEPGlobal.GetInstance(null).CustomerInfo.NetWorkActive; // Network active

            // Networked users other than "MASTER" get three sources: system, office (marked as
            // master files) and their own user file. Anyone else gets system and office only, with
            // office not marked as master files.
            if (networkActive && !(CyveviaSystemTypes.TMEPGlobal.UserName.Equals("MASTER")))
            {
                // Standard mallar
                AddFileNameCollection(selColl, ref usedNumbers, true, "WWSYSTEM", false, templateTypes);
                // Mallar för kontoret
                AddFileNameCollection(selColl, ref usedNumbers, false, "RWMASTER", true, templateTypes);
                // Clearing here drops the numbers of the system and office files, so on return the
                // set holds only the user file's numbers.
                TWpRoutines.ClearNumbers(ref usedNumbers);
                // Mallar för använadern
                AddFileNameCollection(selColl, ref usedNumbers, false, TBaseWpTemplateArchive.GetTemlpateUserFile(), false, templateTypes); // Mallar för användaren.
            }
            else
            {
                // Standard mallar
                AddFileNameCollection(selColl, ref usedNumbers, true, "WWSYSTEM", false, templateTypes);
                // In this branch only the office file's numbers are left in the set on return.
                TWpRoutines.ClearNumbers(ref usedNumbers);
                // Mallar för kontoret
                AddFileNameCollection(selColl, ref usedNumbers, false, "RWMASTER", false, templateTypes);
            }
        }

        private bool GetFileExtNumber(string fileName, out byte num)
        {
            // Fetch the file name without any folders and also remove the extenson.
            string fileNameNoPath = System.IO.Path.GetFileName(fileName);
            // The number is the text after the first dot. For example, "WWSYSTEM.12" gives "12"
            // and then 12, while "A.B.3" gives "B.3" and fails. Values above 255 also fail,
            // because they do not fit a byte.
            int pos = fileNameNoPath.IndexOf(".");
            string sNum = fileNameNoPath.Substring(pos + 1); // ditch the extension
            return byte.TryParse(sNum, out num);
        }

        // SystemTemplate = ProgramPath (true) or DocumentPath (false)
        public void AddFileNameCollection(TSortedObjectList selColl, ref byte[] numbers, bool systemTemplate,
            string templateFileName, bool masterFile, TTemplateTypes templateTypes)
        {
			// System archives are read from the program folder; the others come from the templates
			// path.
			string Path = systemTemplate ? CyveviaSystemTypes.TMEPGlobal.ProgramPath : RePaths.Units.RePaths.GetTemplatesPath(true);
            // Only files named after the archive with some extension are listed; the extension
            // carries the number.
            string[] files = System.IO.Directory.GetFiles(Path, templateFileName + ".*");
            foreach (string tempStr in files)
            {
                byte extNumber;
                if (GetFileExtNumber(tempStr, out extNumber))
                {
                    // The number is marked as used before the metadata is read, so it counts even
                    // if loading fails or the type is filtered out.
                    TNumbersHelper.IncludeInSet(extNumber, ref numbers);

                    TWpTemplateArchive templateArchive = new TWpTemplateArchive();
                    // An exception while reading one file skips only that file, and the scan goes
                    // on with the rest.
                    try
                    {
                        templateArchive.LoadMetadata(tempStr);
                        string templateType = templateArchive.Metadata.TemplateType;
                        Core.BuildVersion version = templateArchive.Metadata.Version;
                        // Archives whose template type is not among the requested types are left
                        // out of the collection.
                        if (TTemplateTypesHelper.InSet(templateType, ref templateTypes))
                        {
                            string fileName = templateArchive.Metadata.Name;
                            TWpTemplateItem model = new TWpTemplateItem(fileName, tempStr, masterFile,
                                systemTemplate, version, templateType);

                            selColl.Add(model);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        void IWpTemplateFunctions.LoadDefaultTemplate(TBaseAppStorageUnit appStorageUnit)
        {
            // A direct cast, so any other storage type throws instead of giving null.
            TAuditStorageUnit AppStorageUnit = (TAuditStorageUnit)appStorageUnit;
            string DocName;
            string TemplateType;
            TWpSelectionList docSelect = new TWpSelectionList();
            docSelect.AllFiles = true;

            // The whole default archive is loaded, if the country-specific settings name one.
            bool Exists = AppStorageUnit.CountrySpecific.GetDefaultWpTemplateArchive(out DocName, out TemplateType);
            if (Exists)
                TWpTemplateFunctions.Instance.LoadTemplatesFromArchive(AppStorageUnit, DocName, docSelect);
		}
        #endregion
    }
}
