/*
 * Converts an audit file's stored data in three situations: when a file from an older build is
 * opened, when a financial year is rolled forward, and when user data is stripped from a file
 * under a stored set of options. For the first, a caller calls InitCnv with the file's version and
 * storage unit and then DoneCnv. DoneCnv compares that version with the running build, hands off
 * to the virtual FileNeedsConversion or SameVersion hooks, and then clears the state.
 * ConvertFinancialYear and ClearUserDataInRemFile set the same storage-unit field themselves, and
 * most helpers read it through the AppStorageUnit property and cast it to TAuditStorageUnit, so
 * they work only while it is set. Year roll-over runs a fixed sequence of account, word-processor,
 * XML-driven model and metadata updates, and ConvertByTask adds the optional clearing steps that
 * DoConvertByTask selects. The remaining protected helpers rename, move, extend or clear tree
 * nodes, grids and word-processor models one change at a time.
 */
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using CyveviaSystemTypes;
using VersionUnit;
using BaseAppStorageUnit;
using AccountsManagerInterfaceUnit;
using AccountsManagerUnit;
using AuditStorageUnit;
using TorvaVio;
using MvModelUnit;
using ReTypes;
using AuditFormMdUnit;
using WordProcessorModelUnit;
using MvNavigationTreeUnit;
using MvAuditStepModelsUnit;
using NavigationViewTypesUnit;
using CustomDataRows;
using AuditAppUnit.Units;
using static AuditAppUnit.Units.AuditAppUnit;
using AuditBasicUnit;
using MvUtilsUnit;
using ExternalDocumentUnit;
using DocumentGeneratorModelUnit;
using CompDataUnit;
using AuditWpRoutinesUnit;
using WordProcessorModelManagerUnit;
using MvErrorOnPostUnit;
using MvCompanyDescriptionUnit;
using MvPlanningUnit;
using MvDocumentationGuideUnit;
using AMUtilitiesUnit;
using AuditFormHelperUnit;
using MvConversionUnit;
using AuditTreeHelperUnit;
using RemFileOptionsUnit;
using RiskFrameUnit;
using AttachedFileExtenderUnit;
using BuildPrintTreeUnit.Units;
using PrintTreeUnit;
using PrintDlgUnit;
using NewYearDocumentationPdfUnit;
using MvFundamentalDataUnit;
using OptionsUnit;
using SignatureFrameUnit;
using CountrySpecificBaseUnit;
using KeyRatioRowAttributeUnit;
using MvKeyRatioTypesUnit;
using MvAccountReferenceModelUnit;
using AuditManagerUnit;
using MvErrorNotationSummaryDocumentUnit;
using MvAnalysisHeadUnit;
using MvKeyRatioSummaryReviewUnit;
using GenericCheckListDocumentUnit;
using MvAssignmentEntryUnit;
using OwnReportOptionsFormUnit;
using AuditWpUtilsUnit;
using AuditWpAttributeUnit;
using AuditWpTemplateAttributeUnit;

namespace AuditConversionUnit
{
    [TUnitNameAttribute("AuditConversionUnit")]
    public partial class TAuditConversion : IDisposable
    {
        /// <summary>
        /// Carries the storage unit through the recursive checklist walk, so each level can resolve
        /// a tree node's address to its form model.
        /// </summary>
        private struct TClearCheckListDataRecord
        {
            public TBaseAppStorageUnit AppStorageUnit;
        }
        /// <summary>
        /// True between InitCnv and DoneCnv or ResetCnv; ExecuteCnv does nothing unless it is set.
        /// </summary>
        internal bool FInitCalled;
        /// <summary>
        /// Version of the file being opened, with TruncRelease applied by InitCnv so that it
        /// compares on the same footing as the truncated application version; it is set to
        /// -1.-1.-1.-1 when no file conversion is in progress.
        /// </summary>
        internal Core.BuildVersion FFileVersion;
        /// <summary>
        /// Backing field of the AppStorageUnit property; every helper that casts AppStorageUnit to
        /// TAuditStorageUnit relies on InitCnv, ConvertFinancialYear or ClearUserDataInRemFile
        /// having set it first.
        /// </summary>
        internal TBaseAppStorageUnit FAppStorageUnit;
        /// <summary>
        /// Set once by Dispose; nothing else in this class reads it.
        /// </summary>
        protected internal bool Disposed_ = false;
        /// <summary>
        /// Runs only after InitCnv. The running build's internal version is truncated the same way
        /// as the file version and then compared with it. An older file goes to FileNeedsConversion
        /// and an equal one to SameVersion; a newer file matches no case and nothing happens. Both
        /// hooks are empty in this class.
        /// </summary>
        internal void ExecuteCnv()
        {
            Core.BuildVersion AppVersion;
            if (FInitCalled)
            {
                AppVersion = AuditApp.Version.Internal;
                AppVersion.TruncRelease();
                switch (FFileVersion.Compare(AppVersion))
                {
                    case Core.BuildVersionCompareResult.LessThan:
                        FileNeedsConversion(FFileVersion, AppVersion);
                        break;
                    case Core.BuildVersionCompareResult.EqualTo:
                        SameVersion(AppVersion);
                        break;
                }
            }
        }
        /// <summary>
        /// Rolls the file into a new financial year. Account rows move first, then word-processor
        /// documents, then the XML-driven model conversion and the audit-step conversion, then the
        /// per-form year conversions and finally the documentation-option flag and guide.
        /// </summary>
        internal void ConvertAppYear(TBaseAppStorageUnit AppStorageUnit, [In] TDateTime StartDate, [In] TDateTime EndDate)
        {
            TAuditStorageUnit vAuditStorageUnit;
            TConversionManager ConversionManager;
            TMvDocumentationGuideModel DocumentationGuideModel;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            YearConvertAccountRowManager(vAuditStorageUnit);
            YearConvertConnectedWp(vAuditStorageUnit);
            YearConvertInternalWp(vAuditStorageUnit);
            // ------- convert xml -------------
            ConversionManager = new TConversionManager(null);
            try
            {
                ConversionManager.OnConversionTag = ReConvertionTag;
                // Applies the "convert-financial-year" section of YearCnv.xml in the program
                // folder to the main model manager.
                ConversionManager.ConvertTag(vAuditStorageUnit.ModelManager, TMEPGlobal.ProgramPath + "YearCnv.xml", "convert-financial-year");
                // The flag is raised before the audit-step year conversion runs and is not lowered
                // in this method.
                AuditBasicUnit.Units.AuditBasicUnit.FromYearConvert = true;
                TMd vTemplateMd = vAuditStorageUnit.ModelManager.GetModelWithAddress(TCompData.MakeYearsStr(2));
                // The audit-step conversion runs after the XML conversion and inside the try
                // block, so an exception in either one still frees the manager.
                TAuditStepHandler.ConvertFinancialYear(vAuditStorageUnit);
            }
            finally
            {
                // Freed in finally, so the manager is released even when the XML conversion
                // throws; the remaining steps below then do not run.
                ConversionManager.Free();
            }
            // The per-form year conversions below run only after the XML and audit-step steps have
            // succeeded, and each works on the same storage unit.
            TMvAccountReferenceModel.YearConvert(TMvAccountReferenceModel.id.brq, vAuditStorageUnit);
            TErrorOnPost.YearConvertAllPosts(vAuditStorageUnit);
            TMvPlanningModel.ConvertYear(TMvPlanningModel.MetaTMvPlanningModel.Instance, vAuditStorageUnit);
            TMvAssignmentEntryModel.ConvertYear(AppStorageUnit);
            vAuditStorageUnit.AuditKeyRatioManager.YearConvert();
            TMvCompanyDescriptionModel.ConvertYear(vAuditStorageUnit);
            // Records in the file metadata, as "T" or "F", whether this build allows the
            // documentation option.
            vAuditStorageUnit.SetMetadataValue(TReMetaData.mdUseAptaDocPossibleOnInFinancialYear, Borland.Vcl.Units.StrUtils.IfThen(AuditApp.GetUseAptaDocumentationPossible(), "T", "F"));           
            // If the build does not allow the option but the documentation guide still has it
            // switched on, the option is removed from the guide model of the first year.
            if (!AuditApp.GetUseAptaDocumentationPossible() && TMvDocumentationGuideModel.IsDocumentationOptionsOn(TMvDocumentationGuideModel.hy.brm, vAuditStorageUnit, TDocumentationOption.doUseAptaDocumentation ))
            {
                DocumentationGuideModel = TMvDocumentationGuideModel.GetDocumentationGuideModel(TMvDocumentationGuideModel.hy.brm, vAuditStorageUnit, "/root/years[1]/" );
                if (DocumentationGuideModel != null)
                {
                    // The option set is treated as a byte bit mask: the bit at the option's
                    // ordinal is cleared and all other bits are kept. For an ordinal of 2 the mask
                    // is ~4, so option bits 0b0111 become 0b0011.
                    DocumentationGuideModel.DocumentationOptions = (TDocumentationOptionSet)((byte)(DocumentationGuideModel.DocumentationOptions) & ~(1 << (byte)TDocumentationOption.doUseAptaDocumentation));
                }
            }
        }
        /// <summary>
        /// Moves both the income-statement and the balance-sheet row managers on by one financial
        /// year; ConvertAppYear calls this before any other step.
        /// </summary>
        internal void YearConvertAccountRowManager(TBaseAppStorageUnit AppStorageUnit)
        {
            TAuditStorageUnit vAuditStorageUnit;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            vAuditStorageUnit.IncomeStatementDataRowManager.NewFinancialYear();
            vAuditStorageUnit.BalanceSheetDataRowManager.NewFinancialYear();
        }
        /// <summary>
        /// Ages the word-processor documents by one year. Reports whose type lies between
        /// rwtOwnReport and rwtEqualInReport are deleted outright. Documents tied to a financial
        /// year are deleted at index 2 or higher and otherwise move up one index; all other
        /// documents stay as they are.
        /// </summary>
        internal void YearConvertInternalWp(TBaseAppStorageUnit AppStorageUnit)
        {
            int vWpModelCounter;
            TAuditWpAttribute DynCallToParentAttribute;
            TWordProcessorModel WordProcessorModel;
            TAuditStorageUnit vAuditStorageUnit;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            TWordProcessorModelManager wrkWpModelManager = vAuditStorageUnit.WpModelManager;
            // Walks from the last model down to the first, so deleting a model never shifts one
            // that has not been visited yet; with no models the loop is skipped.
            vWpModelCounter = ((TMEPModelManager)(wrkWpModelManager)).ModelsCount - 1;
            if (vWpModelCounter >= 0)
                do
                {
                    // DeleteModel removes by identifier, not by index; because the walk goes
                    // backwards, the next index still points at an unvisited model.
                    WordProcessorModel = vAuditStorageUnit.WpModelManager.get_Models(vWpModelCounter);
                    DynCallToParentAttribute = TWpRoutines.GetWpAttribute(WordProcessorModel);
                    if (DynCallToParentAttribute.ReportType >= TReWpType.rwtOwnReport && DynCallToParentAttribute.ReportType <= TReWpType.rwtEqualInReport)
                        vAuditStorageUnit.WpModelManager.DeleteModel(WordProcessorModel.Identifier);
                    else if (DynCallToParentAttribute.IsConnectedToFinancialYear)
                    {
                        // A document at index 0 becomes 1 and one at 1 becomes 2; one already at 2
                        // is removed. At most the three year slots 0 to 2 survive a conversion.
                        if (DynCallToParentAttribute.FinancialYearIndex >= 2)
                            vAuditStorageUnit.WpModelManager.DeleteModel(WordProcessorModel.Identifier);
                        else
                            DynCallToParentAttribute.FinancialYearIndex = DynCallToParentAttribute.FinancialYearIndex + 1;
                    }
                    vWpModelCounter--;
                } while (vWpModelCounter != -1);
        }
        /// <summary>
        /// Ages or deletes the physical files of external documents, walking backwards so deletions
        /// keep unvisited indexes valid. A document year of -1 or below is left untouched.
        /// </summary>
        internal void YearConvertExternalDocuments(TBaseAppStorageUnit AppStorageUnit)
        {
            int DocumentYear, DocumentCounter;
            TExternalDocument Document;
            TAuditStorageUnit vAuditStorageUnit;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            if (vAuditStorageUnit.ExternalDocumentManager.Count > 0)
            {
                DocumentCounter = vAuditStorageUnit.ExternalDocumentManager.Count - 1;
                if (DocumentCounter >= 0)
                    do
                    {
                        Document = vAuditStorageUnit.ExternalDocumentManager.get_Documents(DocumentCounter);
                        if (Document != null)
                        {
                            DocumentYear = TAttachedFile.GetExternalDocumentYear(Document);
                            // Year 0, the only integer above -1 and below 1: the file is deleted
                            // when ctRinseLYExtDoc is selected, otherwise its year becomes 1. The
                            // inner if owns the first else, so the following else if belongs to
                            // the year-0 test. For year 1 or more, the file is deleted when either
                            // rinse task is selected or the year is above 5; otherwise the year
                            // goes up by one. A year-5 document becomes 6 and is deleted by the
                            // next roll-over.
                            if (DocumentYear > -1 && DocumentYear < 1) if (DoConvertByTask(this, OptionsUnit.TConvType.ctRinseLYExtDoc)) TMvUtil.DeleteAttachedPhysicalFile(Document, vAuditStorageUnit);
                                else
                                {
                                    DocumentYear = DocumentYear + 1;
                                    TAttachedFile.SetExternalDocumentYear(Document, DocumentYear);
                                }
                            else if (DocumentYear > -1) if (DoConvertByTask(this, OptionsUnit.TConvType.ctRinseExtDoc) || DoConvertByTask(this, OptionsUnit.TConvType.ctRinseLYExtDoc) || DocumentYear > 5) TMvUtil.DeleteAttachedPhysicalFile(Document, vAuditStorageUnit);
                                else
                                {
                                    DocumentYear = DocumentYear + 1;
                                    TAttachedFile.SetExternalDocumentYear(Document, DocumentYear);
                                }
                        }
                        DocumentCounter--;
                    } while (DocumentCounter != -1);
            }
        }
        /// <summary>
        /// Empties the account reference list only when the ctEmptAccRef task is selected.
        /// </summary>
        internal void YearConvertRemoveAccountReference(TBaseAppStorageUnit AppStorageUnit)
        {
            TMvAccountReferenceModel AccountReferenceModel;
            if (DoConvertByTask(this, OptionsUnit.TConvType.ctEmptAccRef))
            {
                AccountReferenceModel = TMvAccountReferenceModel.GetReferenceModel(TMvAccountReferenceModel.id.brq, AppStorageUnit);
                if (AccountReferenceModel != null) AccountReferenceModel.List.Clear();
            }
            else AccountReferenceModel = TMvAccountReferenceModel.GetReferenceModel(TMvAccountReferenceModel.id.brq, AppStorageUnit);
        }
        /// <summary>
        /// Clears answers, notes and add-to-pm flags on every checklist-bearing form in the subtree
        /// below the node with this GUID.
        /// </summary>
        internal void YearConvertEmptyChecklists(TBaseAppStorageUnit AppStorageUnit)
        {
            TItemMd vItemMd;
            TClearCheckListDataRecord Data;
            Data.AppStorageUnit = AppStorageUnit;
            //-------- AuditChecklists-------------------------
            vItemMd = TItemMd.FindItemMdFromGuid("{2311BC9B-2EEE-4076-9870-FFFE14C74D32}", Data.AppStorageUnit);
            ClearCheckListData_WalkThroughModel(ref Data, vItemMd);
        }
        /// <summary>
        /// Empties risks through TRisk_Frame, then clears the SpecialRisk flag on every when-entry
        /// of every step under every template-type post.
        /// </summary>
        internal void YearConvertEmptyRisc(TBaseAppStorageUnit AppStorageUnit)
        {
            int vStepCount, vWhenCounter;
            TStepMd vStepMd;
            TAuditStorageUnit vAuditStorageUnit;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            TRisk_Frame.EmptyRiscs(AppStorageUnit);
            TPostMd vPostMd;
            TMd vStepListMd;
            // Only the template-type post list is processed; when it is missing, only EmptyRiscs
            // has run.
            TMd vPostListMd = TAuditStepHandler.FindAuditPostList(vAuditStorageUnit, TAuditListKind.alTemplateType);
            if (vPostListMd != null)
            {
                int StopVal_2 = vPostListMd.ModelCount() - 1;
                for (int i = 0; i <= StopVal_2; i++)
                {
                    vPostMd = (TPostMd)(vPostListMd.GetModel(i));
                    if (vPostMd != null)
                    {
                        vStepListMd = TAuditStepHandler.FindAuditStepListModelUnderPost(vAuditStorageUnit, vPostMd.Id, TAuditListKind.alTemplateType);
                        if (vStepListMd != null)
                        {
                            int StopVal_4 = vStepListMd.ModelCount() - 1;
                            for (int j = 0; j <= StopVal_4; j++)
                            {
                                vStepMd = (TStepMd)(vStepListMd.GetModel(j));
                                if (vStepMd != null)
                                {
                                    // A WhenListCount of 0 gives -1 here, so the do-while is
                                    // skipped for a step without entries.
                                    vStepCount = vStepMd.WhenListCount() - 1;
                                    vWhenCounter = 0;
                                    if (vStepCount >= vWhenCounter)
                                        do
                                        {
                                            vStepMd[vWhenCounter].SpecialRisk = false;
                                            vWhenCounter++;
                                        } while (vWhenCounter <= vStepCount);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Full clear: KeepEvaluationTexts is false, so claims lose their risk and lock data and
        /// each post's evaluation text is emptied.
        /// </summary>
        internal void YearConvertEmptyPlan_5(TBaseAppStorageUnit AppStorageUnit) => ClearRisksOnPlan_5(AppStorageUnit, false);
        /// <summary>The new financial year is open to changes: a file its user locked is no longer locked.</summary>
        internal void YearConvertLockFile(TBaseAppStorageUnit AppStorageUnit)
        {
            ((TAuditStorageUnit)(AppStorageUnit)).UserHasLockedFile = false;
        }
        /// <summary>
        /// Callback for the conversion manager. It handles only nodes whose local name is exactly
        /// "create-form" (an ordinal, case-sensitive comparison) and returns false for every other
        /// node, to show it did not handle it.
        /// </summary>
        internal bool ReConvertionTag(TConversionManager Sender, TModelManager Data, IXMLNode Node)
        {
            bool Result = true;
            if (System.String.CompareOrdinal(Node.GetLocalName(), "create-form") == 0)
                CreateFormTag(Sender, Node);
            else Result = false;
            return Result;
        }
        /// <summary>
        /// Reads the text of the node's "form" child as a form class name, finds the tree's form
        /// item for that class and forces its form data to be created. A missing child, an unknown
        /// class or a missing item leaves the file unchanged.
        /// </summary>
        internal void CreateFormTag(TConversionManager Sender, IXMLNode Node)
        {
            TAuditStorageUnit StorageUnit = (TAuditStorageUnit)(FAppStorageUnit);
            TMvFormItemMd FormItemMd;
            string aFormTagtype;
            IXMLNode theFormNode = Node.GetChildNodes().GetNode("form");
            if (theFormNode != null)
            {
                aFormTagtype = theFormNode.GetText();
                var aForm = TAuditFormMd.MetaClass.FindFormClass(aFormTagtype);
                if (aForm != null)
                {
                    // The tree item is matched by the form class's name in the tree fetched with
                    // GetTreeModel(false).
                    FormItemMd = TMvFormItemMd.FindFormItemMd(TMvFormItemMd.fq.bpe, TMd.ClassName(aForm), StorageUnit.GetTreeModel(false));
                    if (FormItemMd != null)
                    {
                        FormItemMd.FormDataNeeded();
                    }
                }//if
            }
        }
        /// <summary>
        /// For each document-generator template, copies the template fields from the older
        /// word-processor attribute into the template attribute; byte-string fields pass through
        /// AnsiToStr. It must run before RemoveWIN32_TReWordProcessorAttribute, which deletes the
        /// attribute read here.
        /// </summary>
        internal void GenerateNET_WpTemplateAttributes()
        {
            TAuditWpTemplateAttribute TemplateAttribute;
            TReWordProcessorAttribute ReMallToolsAttribute;
            TDocumentGeneratorModel DocumentGeneratorModel;
            TAuditStorageUnit vAuditStorageUnit;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            //-------- AuditWpTemplates-------------------------
            int StopVal_1 = vAuditStorageUnit.DgdModelManager.ModelsCount - 1;
            for (int TemplateModelCounter = 0; TemplateModelCounter <= StopVal_1; TemplateModelCounter++)
            {
                DocumentGeneratorModel = vAuditStorageUnit.DgdModelManager.get_Models(TemplateModelCounter);
                TemplateAttribute = TWpRoutines.GetWpTemplateAttribute(DocumentGeneratorModel);
                // The older attribute is read from the word-processor model connected to this
                // template, not from the template itself.
                TWordProcessorModel WpModel = TWpRoutines.FindWpConnectedToTemplate(vAuditStorageUnit, DocumentGeneratorModel);
                ReMallToolsAttribute = TWpUtils.UseOnlyInCnv_GetAttribute(WpModel);
                TemplateAttribute.TemplateArchiveName = AnsiToStr(ReMallToolsAttribute.MallName.Data);
                TemplateAttribute.TemplateArchiveFileName = AnsiToStr(ReMallToolsAttribute.MallFileName.Data);
                TemplateAttribute.TemplateArchiveVersion = ReMallToolsAttribute.MallVersion;
                TemplateAttribute.TemplateType = ReMallToolsAttribute.TemplateType;
                TemplateAttribute.TemplateDocIdGuid = AnsiToStr(ReMallToolsAttribute.MallDocIdGuid.Data);
                TemplateAttribute.LangText = ReMallToolsAttribute.LangText;
                TemplateAttribute.Lang = ReMallToolsAttribute.Lang;
                TemplateAttribute.Category = ReMallToolsAttribute.Category;
                TemplateAttribute.MakePureWp = ReMallToolsAttribute.MakePureWp;
                TemplateAttribute.TemplateDocCaption = AnsiToStr(ReMallToolsAttribute.TemplateCaption.Data);
                TemplateAttribute.UniqueGuid = ReMallToolsAttribute.ReWpGuid;
            }
        }
        /// <summary>
        /// Fills each word-processor model's audit attribute from its older attribute. The year
        /// index is copied only for documents tied to a financial year; all others get 0.
        /// </summary>
        internal void GenerateNET_WpAttributes()
        {
            TAuditWpAttribute WpAttribute;
            TReWordProcessorAttribute ReMallToolsAttribute;
            TWordProcessorModel vWpModel;
            TAuditStorageUnit vAuditStorageUnit;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            int StopVal_1 = vAuditStorageUnit.WpModelManager.ModelsCount - 1;
            //-------- AuditWps-------------------------
            for (int WpModelCounter = 0; WpModelCounter <= StopVal_1; WpModelCounter++)
            {
                vWpModel = vAuditStorageUnit.WpModelManager.get_Models(WpModelCounter);
                ReMallToolsAttribute = TWpUtils.UseOnlyInCnv_GetAttribute(vWpModel);
                WpAttribute = TWpRoutines.GetWpAttribute(vWpModel);
                WpAttribute.TemplateDocIdGuid = AnsiToStr(ReMallToolsAttribute.MallDocIdGuid.Data);
                WpAttribute.User = AnsiToStr(ReMallToolsAttribute.User.Data);
                WpAttribute.LastUpdate.Assign(ReMallToolsAttribute.LastUpdate);
                WpAttribute.LangText = ReMallToolsAttribute.LangText;
                WpAttribute.Lang = ReMallToolsAttribute.Lang;
                WpAttribute.Category = ReMallToolsAttribute.Category;
                WpAttribute.UniqueGuid = ReMallToolsAttribute.ReWpGuid;
                WpAttribute.Reference = ReMallToolsAttribute.Reference;
                WpAttribute.IsConnectedToFinancialYear = TWpUtils.UseOnlyInCnv_IsConnectedToRYear(vWpModel);
                if (WpAttribute.IsConnectedToFinancialYear) WpAttribute.FinancialYearIndex = TWpUtils.UseOnlyInCnv_GetYearNo(vWpModel);
                else WpAttribute.FinancialYearIndex = 0;
            }
        }
        /// <summary>
        /// Deletes the attribute with this GUID key from every word-processor model; in
        /// ConvertWpModelsFromWin32IntoNET it runs after both Generate steps have read that
        /// attribute.
        /// </summary>
        internal void RemoveWIN32_TReWordProcessorAttribute()
        {
            TAuditStorageUnit vAuditStorageUnit;
            //-------- AuditWps-------------------------
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            int StopVal_1 = vAuditStorageUnit.WpModelManager.ModelsCount - 1;
            for (int WpModelCounter = 0; WpModelCounter <= StopVal_1; WpModelCounter++)
            {
                vAuditStorageUnit.WpModelManager.get_Models(WpModelCounter).DeleteAttribute("{FBDEAE1D-93B7-4C18-A04F-E534869127F7}");
            }//for WpModelCounter
        }
        internal void Dan2014_1_GenerateNET_WpTemplateAttributes()
        {
        }
        /// <summary>
        /// Fills the audit attribute only for models whose older attribute lacks both category and
        /// GUID, or lacks a language text. Because &amp;&amp; binds tighter than ||, an empty
        /// LangText alone is enough to select a model.
        /// </summary>
        internal void Dan2014_1_GenerateNET_WpAttributes()
        {
            TReWordProcessorAttribute vReWordProcessorAttribute;
            TAuditWpAttribute WpAttribute;
            TWordProcessorModel vWpModel;
            TAuditStorageUnit vAuditStorageUnit;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            int StopVal_1 = vAuditStorageUnit.WpModelManager.ModelsCount - 1;
            //-------- AuditWps-------------------------
            for (int WpModelCounter = 0; WpModelCounter <= StopVal_1; WpModelCounter++)
            {
                vWpModel = vAuditStorageUnit.WpModelManager.get_Models(WpModelCounter);
                vReWordProcessorAttribute = TWpUtils.UseOnlyInCnv_GetAttribute(vWpModel);
                WpAttribute = TWpRoutines.GetWpAttribute(vWpModel);
                if (System.String.IsNullOrEmpty(vReWordProcessorAttribute.Category)
                    && System.String.IsNullOrEmpty(vReWordProcessorAttribute.ReWpGuid)
                    || System.String.IsNullOrEmpty(vReWordProcessorAttribute.LangText))
                {
                    // The template GUID is copied when present and set to the empty string
                    // otherwise; user and reference are always blanked.
                    if (!System.String.IsNullOrEmpty(AnsiToStr(vReWordProcessorAttribute.MallDocIdGuid.Data)))
                        WpAttribute.TemplateDocIdGuid = AnsiToStr(vReWordProcessorAttribute.MallDocIdGuid.Data);
                    else WpAttribute.TemplateDocIdGuid = "";
                    WpAttribute.User = "";
                    WpAttribute.LangText = "dansk";
                    WpAttribute.Lang = "da";
                    // An empty category leaves the attribute's existing category unchanged.
                    if (!System.String.IsNullOrEmpty(vReWordProcessorAttribute.Category))
                        WpAttribute.Category = vReWordProcessorAttribute.Category;
                    // UniqueGuid is taken from the older attribute when present; otherwise an
                    // existing value is kept, and only an empty one gets a newly created GUID.
                    if (!System.String.IsNullOrEmpty(vReWordProcessorAttribute.ReWpGuid))
                        WpAttribute.UniqueGuid = vReWordProcessorAttribute.ReWpGuid;
                    else
                    {
                        if (System.String.IsNullOrEmpty(WpAttribute.UniqueGuid))
                            WpAttribute.UniqueGuid = TAuditBasic.CreateGUID(false);
                    }
                    WpAttribute.Reference = "";
                    // This test reads the connection flag already on the audit attribute, not the
                    // older attribute. The year number is copied only when that flag is on and a
                    // category exists; otherwise the index is 0.
                    if (WpAttribute.IsConnectedToFinancialYear
                        && !System.String.IsNullOrEmpty(vReWordProcessorAttribute.Category))
                        WpAttribute.FinancialYearIndex = TWpUtils.UseOnlyInCnv_GetYearNo(vWpModel);
                    else
                        WpAttribute.FinancialYearIndex = 0;
                }
            }
        }
        /// <summary>
        /// Performs the same removal as RemoveWIN32_TReWordProcessorAttribute, as the last step of
        /// the Dan2014_1 sequence.
        /// </summary>
        internal void Dan2014_1_RemoveWIN32_TReWordProcessorAttribute()
        {
            TAuditStorageUnit vAuditStorageUnit;
            //-------- AuditWps-------------------------
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            int StopVal_1 = vAuditStorageUnit.WpModelManager.ModelsCount - 1;
            for (int WpModelCounter = 0; WpModelCounter <= StopVal_1; WpModelCounter++)
            {
                vAuditStorageUnit.WpModelManager.get_Models(WpModelCounter).DeleteAttribute("{FBDEAE1D-93B7-4C18-A04F-E534869127F7}");
            }//for WpModelCounter
        }
        /// <summary>
        /// Returns the first word-processor model whose identifier lies inclusively between StartId
        /// and StopId and whose template GUID matches exactly, or null when none does. With StartId
        /// 1000 and StopId 1999, identifiers 999 and 2000 are skipped.
        /// </summary>
        internal TWordProcessorModel FindWpModelInRange(string TemplateDocIdGuid, int StartId, int StopId)
        {
            TWordProcessorModel WordProcessorModel;
            TAuditStorageUnit vAuditStorageUnit;
            TWordProcessorModel Result = null;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            int StopVal_1 = vAuditStorageUnit.WpModelManager.ModelsCount - 1;
            for (int WpModelCounter = 0; WpModelCounter <= StopVal_1; WpModelCounter++)
            {
                WordProcessorModel = vAuditStorageUnit.WpModelManager.get_Models(WpModelCounter);
                // The identifier test comes before the attribute lookup, so models outside the
                // range are never inspected.
                if ((StartId <= WordProcessorModel.Identifier) && (WordProcessorModel.Identifier <= StopId))
                {
                    if (System.String.CompareOrdinal(TWpRoutines.GetWpAttribute(WordProcessorModel).TemplateDocIdGuid, TemplateDocIdGuid) == 0)
                    {
                        Result = WordProcessorModel;
                        break;
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// Does the same search as FindWpModelInRange over the document-generator templates,
        /// comparing the template attribute's GUID; returns null when nothing matches.
        /// </summary>
        internal TDocumentGeneratorModel FindTemplateModelInRange(string TemplateDocIdGuid, int StartId, int StopId)
        {
            TDocumentGeneratorModel DocumentGeneratorModel;
            TAuditStorageUnit vAuditStorageUnit;
            TDocumentGeneratorModel Result = null;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            int StopVal_1 = vAuditStorageUnit.DgdModelManager.ModelsCount - 1;
            for (int WpModelCounter = 0; WpModelCounter <= StopVal_1; WpModelCounter++)
            {
                DocumentGeneratorModel = vAuditStorageUnit.DgdModelManager.get_Models(WpModelCounter);
                if ((StartId <= DocumentGeneratorModel.Identifier) && (DocumentGeneratorModel.Identifier <= StopId))
                {
                    if (System.String.CompareOrdinal(TWpRoutines.GetWpTemplateAttribute(DocumentGeneratorModel).TemplateDocIdGuid, TemplateDocIdGuid) == 0)
                    {
                        Result = DocumentGeneratorModel;
                        break;
                    }
                }
            }
            return Result;
        }
        /// <summary>
        /// Decides which older templates survive. First, every word-processor model and template
        /// with an identifier from 0 to 999 is deleted. Then each remaining word-processor model in
        /// the wprWithConnect range that has a template is matched by template GUID to a model and
        /// a template in the 1000 to 1999 range; the old pair is deleted whenever its template
        /// exists. Last, templates marked MakePureWp lose their connected word-processor model.
        /// </summary>
        internal void CheckWhatWIN32_WpTemplatesToKeep()
        {
            int vWpModelCounter;
            TWordProcessorModel WordProcessorModel, ConnectedToTemplateWordProcessorModel;
            TDocumentGeneratorModel DocumentGeneratorModel, ConnectedToWpDocumentGeneratorModel;
            string vTemplateDocIdGuid;
            TAuditStorageUnit vAuditStorageUnit;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            int StopVal_2 = vAuditStorageUnit.WpModelManager.ModelsCount - 1;
            // Backward loops here and in the next two passes keep indexes valid while models are
            // deleted.
            for (vWpModelCounter = StopVal_2; vWpModelCounter >= 0; vWpModelCounter--)
            {
                WordProcessorModel = vAuditStorageUnit.WpModelManager.get_Models(vWpModelCounter);
                if ((0 <= WordProcessorModel.Identifier) && (WordProcessorModel.Identifier <= 999)) vAuditStorageUnit.WpModelManager.DeleteModel(WordProcessorModel.Identifier);
            }
            int StopVal_3 = vAuditStorageUnit.DgdModelManager.ModelsCount - 1;
            for (vWpModelCounter = StopVal_3; vWpModelCounter >= 0; vWpModelCounter--)
            {
                DocumentGeneratorModel = vAuditStorageUnit.DgdModelManager.get_Models(vWpModelCounter);
                if ((0 <= DocumentGeneratorModel.Identifier) && (DocumentGeneratorModel.Identifier <= 999)) vAuditStorageUnit.DgdModelManager.DeleteModel(DocumentGeneratorModel.Identifier);
            }//for vWpModelCounter
            int StopVal_4 = vAuditStorageUnit.WpModelManager.ModelsCount - 1;
            for (vWpModelCounter = StopVal_4; vWpModelCounter >= 0; vWpModelCounter--)
            {
                WordProcessorModel = vAuditStorageUnit.WpModelManager.get_Models(vWpModelCounter);
                // Only models that TWpUtils places in the wprWithConnect range, with 0 as the
                // third argument, are migrated here.
                if (TWpUtils.UseOnlyInCnv_InRange(WordProcessorModel, TWpRange.wprWithConnect, 0))
                {
                    // All three lookups use the template GUID from the old model's audit
                    // attribute, which GenerateNET_WpAttributes filled earlier in the same
                    // sequence.
                    DocumentGeneratorModel = TWpRoutines.FindTemplateConnectedToWp(vAuditStorageUnit, WordProcessorModel);
                    vTemplateDocIdGuid = TWpRoutines.GetWpAttribute(WordProcessorModel).TemplateDocIdGuid;
                    ConnectedToTemplateWordProcessorModel = FindWpModelInRange(vTemplateDocIdGuid, 1000, 1999);
                    ConnectedToWpDocumentGeneratorModel = FindTemplateModelInRange(vTemplateDocIdGuid, 1000, 1999);
                    // Content is carried over only when the old template and both 1000-range
                    // counterparts exist; DoNotCompile is copied separately after Assign.
                    if ((DocumentGeneratorModel != null)
                        && (ConnectedToTemplateWordProcessorModel != null)
                        && (ConnectedToWpDocumentGeneratorModel != null))
                    {
                        // Assign copies the old model's content into the 1000-range counterpart,
                        // which is kept.
                        ConnectedToTemplateWordProcessorModel.Assign(WordProcessorModel);
                        ConnectedToWpDocumentGeneratorModel.Assign(DocumentGeneratorModel);
                        ConnectedToWpDocumentGeneratorModel.DoNotCompile =
                         DocumentGeneratorModel.DoNotCompile;
                    }
                    // The old pair is deleted whenever its template was found, even if no
                    // 1000-range counterpart received its content.
                    if ((WordProcessorModel != null) && (DocumentGeneratorModel != null))
                    {
                        vAuditStorageUnit.WpModelManager.DeleteModel(WordProcessorModel.Identifier);
                        vAuditStorageUnit.DgdModelManager.DeleteModel(DocumentGeneratorModel.Identifier);
                    }
                }
            }//for vWpModelCounter
            int StopVal_5 = vAuditStorageUnit.DgdModelManager.ModelsCount - 1;
            // This pass runs forwards because it deletes word-processor models, not the templates
            // it is iterating.
            for (vWpModelCounter = 0; vWpModelCounter <= StopVal_5; vWpModelCounter++)
            {
                DocumentGeneratorModel = vAuditStorageUnit.DgdModelManager.get_Models(vWpModelCounter);
                if (TWpRoutines.GetWpTemplateAttribute(DocumentGeneratorModel).MakePureWp)
                {
                    WordProcessorModel = TWpRoutines.FindWpConnectedToTemplate(vAuditStorageUnit, DocumentGeneratorModel);
                    if (WordProcessorModel != null) vAuditStorageUnit.WpModelManager.DeleteModel(WordProcessorModel.Identifier);
                }
            }//for vWpModelCounter
        }
        /// <summary>
        /// Removes every exact, case-sensitive occurrence of the given name from the first year's
        /// comma-separated documentation options and writes the list back. It returns true if at
        /// least one entry was removed and false when the model is missing or the name is absent.
        /// For example, "A,UseSpecialRisk,B" becomes "A,B" and the result is true.
        /// </summary>
        internal bool Remove_DocumentationOption(string DocumentationOption)
        {
            int vOptionCounter;
            TStringList StringList;
            TStrMd vTemplateMd;
            bool Result = false;
            TAuditStorageUnit vAuditStorageUnit;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            // Address of the first year's documentation-option string; the cast expects a TStrMd
            // there.
            vTemplateMd = (TStrMd)(vAuditStorageUnit.ModelManager.GetModelWithAddress("/root/years[1]//fundamentaldata/documentation-guide/documentation-options"));
            if (vTemplateMd != null)
            {
                StringList = new TStringList();
                // With a strict delimiter only commas split entries, so an option containing a
                // space stays whole.
                StringList.StrictDelimiter = true;
                StringList.CommaText = vTemplateMd.Value;
                vOptionCounter = StringList.Count - 1;
                if (vOptionCounter >= 0)
                    do
                    {
                        if (StringList.get_Strings(vOptionCounter) == DocumentationOption)
                        {
                            StringList.Delete(vOptionCounter);
                            Result = true;
                        }
                        vOptionCounter--;
                    } while (vOptionCounter != -1);
                // Written back even when nothing was removed, so the stored text always takes the
                // form CommaText produces.
                vTemplateMd.Value = StringList.CommaText;
                StringList.Free();
            }
            return Result;
        }
        /// <summary>
        /// Resets the planning risk data on every template-type post. Each account claim is cleared
        /// with accExclEvaluationText when KeepEvaluationTexts is true and with accRiskAndLock
        /// otherwise. Then substantive testing becomes obligatory, materiality and both risks go
        /// blank, both locks are released, and the evaluation text is emptied only when texts are
        /// not kept.
        /// </summary>
        internal void ClearRisksOnPlan_5(TBaseAppStorageUnit AppStorageUnit, bool KeepEvaluationTexts = false )
        {
            int vClaimCount, vClaimCounter;
            TPostMd vPostMd;
            TAuditStorageUnit vAuditStorageUnit;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            TMd vPostListMd = TAuditStepHandler.FindAuditPostList(vAuditStorageUnit, TAuditListKind.alTemplateType);
            if (vPostListMd != null)
            {
                int StopVal_1 = vPostListMd.ModelCount() - 1;
                for (int i = 0; i <= StopVal_1; i++)
                {
                    vPostMd = (TPostMd)vPostListMd.GetModel(i);
                    if (vPostMd != null)
                    {
                        // Count - 1 is -1 for an empty claim list, which skips the do-while.
                        vClaimCount = vPostMd.AccountClaimList.Count - 1;
                        vClaimCounter = 0;
                        if (vClaimCount >= vClaimCounter)
                            do
                            {
                                if ( KeepEvaluationTexts )
                                     vPostMd.AccountClaimList[vClaimCounter].Clear(TAccountClaimClearOptions.accExclEvaluationText);
                                else vPostMd.AccountClaimList[vClaimCounter].Clear(TAccountClaimClearOptions.accRiskAndLock);
                                vClaimCounter++;
                            } while (vClaimCounter <= vClaimCount);
                        vPostMd.SubstantiveTesting = TSubstantiveTesting.stObligatory;
                        vPostMd.Materiality = TMateriality.mtBlank;
                        // Both risks are set to blank in one call, each with a true flag; the two
                        // locks are released separately afterwards.
                        vPostMd.SetRiskIrAndCr(TInherentRisk.irBlank, true, TControlRisk.crBlank, true);
                        vPostMd.LockInherentRisk = false;
                        vPostMd.LockControlRisk = false;
                        if ( !KeepEvaluationTexts ) vPostMd.EvaluationText = "";
                    }
                }
            }
        }
        /// <summary>
        /// Appends one entry to the conversion-history metadata using the Delphi Format pattern:
        /// the file version, "=&gt;", the application version, and the visual version in
        /// parentheses. Does nothing if the metadata variable is missing.
        /// </summary>
        protected internal void InsertConversionHistory(TBaseAppStorageUnit AppStorageUnit, Core.BuildVersion FileVersion, Core.BuildVersion AppVersion)
        {
            TStrMd vHistoryMd;
            TAuditStorageUnit vAuditStorageUnit;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            vHistoryMd = vAuditStorageUnit.GetMetadataVariable(TReMetaData.mdConversionHistory);
            if (vHistoryMd != null)
            {
                string temp = "%0:S=>%1:S(visual %2:S)";
                object[] temp_2 = new object[3];
                temp_2[0] = FileVersion.ToString();
                temp_2[1] = AppVersion.ToString();
                temp_2[2] = AuditApp.Version.Visual.ToString();
                string NewHistory = Borland.Vcl.Units.SysUtils.Format(temp, temp_2);
                // Existing history is kept and each entry starts on a new line, so a history that
                // was empty now begins with CRLF.
                vHistoryMd.Value = vHistoryMd.Value + "\r\n" + NewHistory;
            }//if
        }
        /// <summary>
        /// Hook for a file whose truncated version equals the application's; empty in this class.
        /// </summary>
        protected internal virtual void SameVersion(Core.BuildVersion AppVersion)
        {
        }
        /// <summary>
        /// Hook for a file older than the application; empty in this class.
        /// </summary>
        protected internal virtual void FileNeedsConversion(Core.BuildVersion FileVersion, Core.BuildVersion AppVersion)
        {
        }
        /// <summary>
        /// Runs the word-processor migration in a required order. Template and document attributes
        /// are built from the older attribute before RemoveWIN32_TReWordProcessorAttribute deletes
        /// it; then the old templates are pruned, and RemoveBookmarks runs last (it is empty in
        /// this class).
        /// </summary>
        protected internal void ConvertWpModelsFromWin32IntoNET()
        {
            GenerateNET_WpTemplateAttributes();
            GenerateNET_WpAttributes();
            RemoveWIN32_TReWordProcessorAttribute();
            CheckWhatWIN32_WpTemplatesToKeep();
            RemoveBookmarks(AppStorageUnit);
        }
        /// <summary>
        /// Deletes all document-generator templates through TWpRoutines first, then fills missing
        /// audit attributes from the older attribute, and only then removes that attribute.
        /// </summary>
        protected internal void Dan2014_1_ConvertWpModelsFromWin32IntoNET(TBaseAppStorageUnit AppStorageUnit)
        {
            //Delete all DocumentGenerator models for WordProcessro templates
            TAuditStorageUnit vStorage = ( TAuditStorageUnit ) AppStorageUnit ;
            TWpRoutines.DeleteAllDgdTemplates( vStorage ) ;
            Dan2014_1_GenerateNET_WpAttributes();
            Dan2014_1_RemoveWIN32_TReWordProcessorAttribute();
        }
        /// <summary>
        /// Called by ConvertAppYear between the account-row step and the internal word-processor
        /// step; empty in this class.
        /// </summary>
        protected internal virtual void YearConvertConnectedWp(TBaseAppStorageUnit AppStorageUnit)
        {
        }
        /// <summary>
        /// Keeps only the newest years in the accounts database. The list is sorted by end date
        /// descending, so the oldest years sit at the end and are deleted from there. With 7 years
        /// and a maximum of 5, the counter starts at 6 and the loop runs for i = 5 and 6, deleting
        /// entries 6 and 5 and leaving the five newest. When there are no more years than the
        /// maximum, the loop does not run.
        /// </summary>
        protected internal virtual void RemoveTooOldYearsInAccountsDB(TBaseAppStorageUnit AppStorageUnit)
        {
            TAuditStorageUnit vAuditStorageUnit;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);

            IAccountsManager AccountsManager = vAuditStorageUnit.AccountsManager;
            IFinancialYearQuery Query = AccountsManager.NewFinancialYearQuery();
            Query.SetSortOrder(TFinancialYearSortOrder.ysSortOnEndDate);
            Query.SetSortDirection(TSortDirection.sdDescending);

            IFinancialYearList AccFinancialYearList = AccountsManager.GetFinancialYearList(Query);
            int LeftFinancialYearCounter = AccFinancialYearList.GetCount() - 1;
            for (int i = AuditApp.AppUtils.MaxAccountsManagerYears(), StopVal_1 = LeftFinancialYearCounter; i <= StopVal_1; i++)
            {
                AccountsManager.DeleteFinancialYear(AccFinancialYearList.GetFinancialYear(LeftFinancialYearCounter));
                LeftFinancialYearCounter--;
            }
        }
        /// <summary>
        /// Sets the caption of the tree node with this GUID; an unknown GUID changes nothing.
        /// </summary>
        protected internal void RenameTreeNode(string Guid, string NewName)
        {
            TItemMd vItemMd;
            TAuditStorageUnit vAuditStorageUnit;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            vItemMd = TItemMd.FindItemMdFromGuid(Guid, vAuditStorageUnit.GetTreeModel(false));
            if (vItemMd != null)
            {
                vItemMd.Caption = NewName;
            }
        }
        /// <summary>
        /// Appends text to the caption of the tree node with this GUID: caption "Plan" with " (x)"
        /// becomes "Plan (x)"; an unknown GUID changes nothing.
        /// </summary>
        protected internal void AddTextToTreeNode(string Guid, string TextToAdd)
        {
            TItemMd vItemMd;
            TAuditStorageUnit vAuditStorageUnit;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            vItemMd = TItemMd.FindItemMdFromGuid(Guid, vAuditStorageUnit.GetTreeModel(false));
            if (vItemMd != null)
            {
                vItemMd.Caption = vItemMd.Caption + TextToAdd;
            }
        }
        /// <summary>
        /// Deletes both the tree node with this GUID and the form model at the node's address,
        /// removing each from its own owner. The form is removed first, and either part is skipped
        /// if it is missing.
        /// </summary>
        protected internal void RemoveTreeNodeAndFormMd(string Guid)
        {
            TAuditStorageUnit vAuditStorageUnit;
            TItemMd ItemMd;
            TMd FormMd;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            TMd DaddyItemMd;
            FindTreeNodeAndFormMd(Guid, out ItemMd, out FormMd);
            if (FormMd != null)
            {
                DaddyItemMd = FormMd.Owner;
                DaddyItemMd.RemoveModel(FormMd);
            }
            if (ItemMd != null)
            {
                DaddyItemMd = ItemMd.Owner;
                DaddyItemMd.RemoveModel(ItemMd);
            }
        }
        /// <summary>
        /// Finds the node in the tree and resolves its address in the main model manager to the
        /// form model. Both outputs are null when the GUID is not found, and FormMd can still be
        /// null for a node that is found.
        /// </summary>
        protected internal void FindTreeNodeAndFormMd(string Guid, out TItemMd ItemMd, out TMd FormMd)
        {
            TAuditStorageUnit vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            ItemMd = TItemMd.FindItemMdFromGuid(Guid, vAuditStorageUnit.GetTreeModel(false));
            if (ItemMd != null) FormMd = vAuditStorageUnit.ModelManager.GetModelWithAddress(ItemMd.GetMvAddress());
            else FormMd = null;
        }
        /// <summary>
        /// Appends every non-empty row of the source inherent-risk grid to the target grid, copying
        /// the three risk columns. A trailing empty target row is reused before a new row is added,
        /// so copying two rows into a grid whose only row is empty yields two rows, not three.
        /// </summary>
        protected internal void CopyInherentRisk(TMd SourceFormMd, TMd TargetFormMd)
        {
            TGridMd SourceGridMd, TragetGridMd;
            int RowCounter;
            if ((SourceFormMd != null) && (TargetFormMd != null))
            {
                // Both grids sit at the same relative address "inherentrisk-grid" inside their
                // forms.
                SourceGridMd = (TGridMd)(SourceFormMd.GetModelWithAddress("inherentrisk-grid"));
                TragetGridMd = (TGridMd)(TargetFormMd.GetModelWithAddress("inherentrisk-grid"));
                if (SourceGridMd != null)
                {
                    int StopVal_2 = SourceGridMd.RowCount() - 1;
                    for (RowCounter = 0; RowCounter <= StopVal_2; RowCounter++)
                    {
                        if (!SourceGridMd.EmptyRow(RowCounter))
                        {
                            // The target's last row is written: it is either the empty row just
                            // checked or the row that AddRow has just created.
                            if (!TragetGridMd.EmptyRow(TragetGridMd.RowCount() - 1))
                                TragetGridMd.AddRow();
                            ((TStrMd)(TragetGridMd.GetCell("inherentrisknot-str", TragetGridMd.RowCount() - 1))).Value = ((TStrMd)(SourceGridMd.GetCell("inherentrisknot-str", RowCounter))).Value;
                            ((TBoolMd)(TragetGridMd.GetCell("inherentspecialrisk-toggel", TragetGridMd.RowCount() - 1))).Value = ((TBoolMd)(SourceGridMd.GetCell("inherentspecialrisk-toggel", RowCounter))).Value;
                            ((TStrMd)(TragetGridMd.GetCell("postconnectionlist-str", TragetGridMd.RowCount() - 1))).Value = ((TStrMd)(SourceGridMd.GetCell("postconnectionlist-str", RowCounter))).Value;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Merges the source form's control-risk text into the target. Source text that is blank
        /// after trimming changes nothing. A missing target model is created first. A non-empty
        /// target gets the source text on a new line separated by CRLF, so "A" plus "B" gives
        /// "A\r\nB".
        /// </summary>
        protected internal void CopyControlRisk(TMd SourceFormMd, TMd TargetFormMd)
        {
            TStrMd SourceStrMd, TargetStrMd;
            if ((SourceFormMd != null) && (TargetFormMd != null))
            {
                SourceStrMd = (TStrMd)(SourceFormMd.GetModelWithAddress("control-risk"));
                TargetStrMd = (TStrMd)(TargetFormMd.GetModelWithAddress("control-risk"));
                if ((SourceStrMd != null) && (Borland.Vcl.Units.SysUtils.Trim(SourceStrMd.Value) != ""))
                {
                    if (TargetStrMd == null)
                    {
                        TRisk_Frame.EstablishControlRiskMd(TargetFormMd);
                        TargetStrMd = (TStrMd)(TargetFormMd.GetModelWithAddress("control-risk"));
                    }
                    if (Borland.Vcl.Units.SysUtils.Trim(TargetStrMd.Value) != "") TargetStrMd.Value = Borland.Vcl.Units.SysUtils.Trim(TargetStrMd.Value) + "\r\n" + Borland.Vcl.Units.SysUtils.Trim(SourceStrMd.Value);
                    else TargetStrMd.Value = Borland.Vcl.Units.SysUtils.Trim(SourceStrMd.Value);
                }
            }
        }
        /// <summary>
        /// Sets the documentation amount on every node of the tree, starting at the root fetched
        /// with GetTreeModel(true).
        /// </summary>
        protected internal void ConvertSmallDocToAmountDoc( TBaseAppStorageUnit AppStorageUnit = null )
        {
            TItemMd TreeModel;
            TAuditStorageUnit vAuditStorageUnit;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            TreeModel = (vAuditStorageUnit.GetTreeModel(true));
            ConvertSmallDocToAmountDocHandler(TreeModel);
        }
        /// <summary>
        /// Thin wrappers that remove one named documentation option and report whether it was
        /// present.
        /// </summary>
        protected internal bool Remove_doUseSpecialRisk() => Remove_DocumentationOption("UseSpecialRisk");
        protected internal bool Remove_doTestOfInternalControls() => Remove_DocumentationOption("TestOfInternalControls");
        /// <summary>
        /// Moves the budget grid and annotations of the old budget form into the assignment-entry
        /// form and removes the old budget node. When there is no old budget model, a fresh
        /// seven-column budget grid and empty annotations are added to an existing assignment entry
        /// and filled from staff and template.
        /// </summary>
        protected internal void MoveBudgetIntoAssignment(string OldBudegtTreeGuid, string AssignmentEntryTreeGuid)
        {
            TAuditStorageUnit vAuditStorageUnit;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            TMvAssignmentEntryModel AssignmentEntryMd;
            TItemMd BudgetItemMd;
            TMvBudgetPlanningModel BudgetMd;
            TMd FromMd = null;
            TMd DaddyMd;
            // Both nodes are looked up by GUID in the tree fetched with GetTreeModel(false); the
            // budget model is then resolved from the old node's address, or is null when that node
            // is gone.
            BudgetItemMd = TItemMd.FindItemMdFromGuid(OldBudegtTreeGuid, vAuditStorageUnit.GetTreeModel(false));
            TItemMd AssignmentEntryItemMd = TItemMd.FindItemMdFromGuid(AssignmentEntryTreeGuid, vAuditStorageUnit.GetTreeModel(false));
            BudgetMd = (BudgetItemMd != null) ? (TMvBudgetPlanningModel)(vAuditStorageUnit.ModelManager.GetModelWithAddress(BudgetItemMd.GetMvAddress())) : null;
            // The assignment model is looked up under the first year, independently of the tree
            // node found above.
            AssignmentEntryMd = TMvAssignmentEntryModel.GetAssignmentEntryModel(vAuditStorageUnit, "/root/years[1]/");
            TItemMd UnderBudgetItemMd;
            if (BudgetMd != null)
            {
                // If the assignment form has no data yet, its data is created from the tree item,
                // and its default budget-grid and annotations are removed so the moved ones do not
                // sit beside them.
                if ((AssignmentEntryMd == null) && (AssignmentEntryItemMd != null))
                {
                    AssignmentEntryMd = (TMvAssignmentEntryModel)(AssignmentEntryItemMd.FormDataNeeded());
                    AssignmentEntryMd.RemoveModel(AssignmentEntryMd.FindModel("budget-grid", false));
                    AssignmentEntryMd.RemoveModel(AssignmentEntryMd.FindModel("annotations", false));
                }
                if (AssignmentEntryMd != null)
                {
                    // FindModel returns the child through FromMd; ExtractModel detaches it from
                    // the budget form before it is added to the assignment form.
                    if (BudgetMd.FindModel("budget-grid", ref FromMd, false))
                        AssignmentEntryMd.AddModel(BudgetMd.ExtractModel(FromMd), true);
                    if (BudgetMd.FindModel("annotations", ref FromMd, false))
                        AssignmentEntryMd.AddModel(BudgetMd.ExtractModel(FromMd), true);
                }
                // The old budget model is removed from its owner once its content has moved.
                DaddyMd = BudgetMd.Owner;
                DaddyMd.RemoveModel((TMd)BudgetMd);
            }
            else if (AssignmentEntryMd != null)
            {
                TGridMd BudgetGridMd = new TGridMd("budget-grid", "");
                BudgetGridMd.AddModel(new TColMd("code", new TStrMd("code")), true);
                BudgetGridMd.AddModel(new TColMd("text", new TStrMd("text")), true);
                BudgetGridMd.AddModel(new TColMd("tot-operation-hours", new TFloatMd("tot-operation-hours")), true);
                BudgetGridMd.AddModel(new TColMd("start", new TStrMd("start")), true);
                BudgetGridMd.AddModel(new TColMd("end", new TStrMd("end")), true);
                BudgetGridMd.AddModel(new TColMd("cost", new TFloatMd("cost")), true);
                BudgetGridMd.AddModel(new TColMd("cost-last-year", new TFloatMd("cost-last-year")), true);
                // The new grid is added before the staff and template updates, which fill its
                // rows.
                AssignmentEntryMd.AddModel(BudgetGridMd, true);
                AssignmentEntryMd.AddModel(new TStrMd("annotations", ""), true);
                TMvAssignmentEntryModel.UpdateAssignmentStaffInBudget(vAuditStorageUnit);
                TMvAssignmentEntryModel.UpdateBudgetRowsFromTemplate(vAuditStorageUnit);
            }
            // The old tree node hands its model extenders to the assignment node before it is
            // removed from its parent.
            if (BudgetItemMd != null)
            {
                UnderBudgetItemMd = (TItemMd)(BudgetItemMd.Owner);
                AssignmentEntryItemMd.GetModelsExtenders(BudgetItemMd);
                UnderBudgetItemMd.RemoveModel(BudgetItemMd);
            }
        }
        /// <summary>
        /// Adds account-claim columns to planning risk forms. It locates the plan-stage node and
        /// the child with the first GUID; for that form and each form listed under it, a
        /// company-description inherent-risk grid that has rows gets a column inserted at index 3.
        /// Then the controls grid of the form with the second GUID gets its own new column, or is
        /// created when missing. The old control text is appended to the first description cell.
        /// </summary>
        protected internal void AccountClaimHandle()
        {
            TMvFormItemMd RiscItemMd;
            TMd InherentRiscModell;
            TAuditStorageUnit vAuditStorageUnit;
            TMd WTester;
            TMvCompanyDescriptionModel CompanyDescriptionModel;
            TGridMd PlanningGrid;
            TColMd TempModel;
            int i;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            // The plan-stage node is found by the stage's text and then narrowed to the child with
            // this GUID.
            TItemMd ParentItemMd = TItemMd.FindProgramOrStageItemFromText(((TAuditStorageUnit)(AppStorageUnit)).AuditManager.GetTreeModel(true), TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asPlane));
            ParentItemMd = TItemMd.FindItemMdFromGuid("{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", ParentItemMd);
            RiscItemMd = (TMvFormItemMd)TItemMd.FindItemMdFromGuid("{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", ParentItemMd);
            if (RiscItemMd != null)
            {
                CompanyDescriptionModel = TMvCompanyDescriptionModel.GetCompanyDescriptionModel(RiscItemMd);
                if (CompanyDescriptionModel != null)
                {
                    PlanningGrid = (TGridMd)(CompanyDescriptionModel.FindModel("inherentrisk-grid", false));
                    if (PlanningGrid != null)
                    {
                        TempModel = (TColMd)(PlanningGrid.FindModel("inherentrisknot-str", false));
                        // The column is inserted only when the inherentrisknot-str column already
                        // holds cells, that is, when the grid is not empty.
                        if (TempModel.ModelCount() != 0)
                        {
                            TempModel = new TColMd("accountclaimconnection-str", new TStrMd("", ""));
                            PlanningGrid.InsertColumn(3, TempModel);
                        }
                    }
                }
            }
            // The bound is -1 when the risk item is missing, so the loop does not run.
            int StopVal_2 = (RiscItemMd != null) ? RiscItemMd.ModelCount() - 1 : -1;
            for (int TCounter = 0; TCounter <= StopVal_2; TCounter++)
            {
                if (RiscItemMd != null)
                {
                    InherentRiscModell = RiscItemMd.GetModel(TCounter);
                    // Each child is found again by its own Id under the stage node, to get a form
                    // item with a year string and a form id.
                    TMvFormItemMd ItemMd = (TMvFormItemMd)(TItemMd.FindItemMdFromGuid(((TItemMd)(InherentRiscModell)).Id, ParentItemMd));
                    InherentRiscModell = null;
                    // The model is looked up by the lower-cased address built from the year
                    // string, the group string, "/" and the form id; only a company-description
                    // model is processed.
                    if (TMvUtil.GetModel(AppStorageUnit, Borland.Vcl.Units.SysUtils.AnsiLowerCase(ItemMd.GetYearStr() + TMvCompanyDescriptionModel.ij.brv.GroupString() + "/" + ItemMd.FormId))
                        is TMvCompanyDescriptionModel) InherentRiscModell = TMvCompanyDescriptionModel.GetCompanyDescriptionModel(ItemMd);
                    if (InherentRiscModell != null)
                    {
                        PlanningGrid = (TGridMd)(InherentRiscModell.FindModel("inherentrisk-grid", false));
                        if (PlanningGrid != null)
                        {
                            TempModel = (TColMd)(PlanningGrid.FindModel("inherentrisknot-str", false));
                            if (TempModel.ModelCount() != 0)
                            {
                                TempModel = new TColMd("accountclaimconnection-str", new TStrMd("", ""));
                                PlanningGrid.InsertColumn(3, TempModel);
                            }
                        }
                    }
                }
            }
            ParentItemMd = TItemMd.FindProgramOrStageItemFromText(((TAuditStorageUnit)(AppStorageUnit)).AuditManager.GetTreeModel(true), TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asPlane));
            ParentItemMd = TItemMd.FindItemMdFromGuid("{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", ParentItemMd);
            // Second pass: the same stage node, but now the form item with a different GUID.
            RiscItemMd = (TMvFormItemMd)TItemMd.FindItemMdFromGuid("{29AB966B-F27A-4FE0-8FDD-62912AE772A1}", ParentItemMd);
            if (RiscItemMd != null)
            {
                CompanyDescriptionModel = TMvCompanyDescriptionModel.GetCompanyDescriptionModel(RiscItemMd);
                if (CompanyDescriptionModel != null)
                {
                    PlanningGrid = (TGridMd)(CompanyDescriptionModel.FindModel("controls-model-endless", false));
                    if (PlanningGrid != null)
                    {
                        TempModel = (TColMd)(PlanningGrid.FindModel("description-edit", false));
                        // As in the first pass, the new column is inserted only when the
                        // description column already has cells.
                        if (TempModel.ModelCount() != 0)
                        {
                            TempModel = new TColMd("accountclaims-edit", new TStrMd("", ""));
                            PlanningGrid.InsertColumn(3, TempModel);
                        }
                        // Any text in the form's "control" model is appended to the description
                        // cell of row 0.
                        WTester = CompanyDescriptionModel.FindModel("control", false);
                        TempModel = (TColMd)(PlanningGrid.FindModel("description-edit", false));
                        if ((WTester != null) && (TempModel != null))
                        {
                            if (WTester.ValueAsString() != "")
                            {
                                i = 0;
                                TStrMd strMd;
                                // Appending to an empty cell makes the cell equal to the control
                                // text.
                                strMd = (TStrMd)(TempModel.get_Value(i)); strMd.Value = strMd.Value + "" + WTester.ValueAsString();
                            }
                        }
                    }
                    else
                    {
                        // With no controls grid yet, the use-table-format flag is added, the
                        // four-column grid is built with one row and added, and the control text
                        // is then copied into that row.
                        CompanyDescriptionModel.AddModel(new TBoolMd("use-table-format", false, true), true);
                        PlanningGrid = new TGridMd("controls-model-endless", "");
                        PlanningGrid.AddModel(new TColMd("description-edit", new TStrMd("description-edit", "")), true);
                        PlanningGrid.AddModel(new TColMd("planned-edit", new TStrMd("planned-edit", "")), true);
                        PlanningGrid.AddModel(new TColMd("posts-edit", new TStrMd("posts-edit", "")), true);
                        PlanningGrid.AddModel(new TColMd("accountclaims-edit", new TStrMd("accountclaims-edit", "")), true);
                        PlanningGrid.AddRow();
                        CompanyDescriptionModel.AddModel(PlanningGrid, true);
                        WTester = CompanyDescriptionModel.FindModel("control", false);
                        TempModel = (TColMd)(PlanningGrid.FindModel("description-edit", false));
                        if ((WTester != null) && (TempModel != null))
                        {
                            if (WTester.ValueAsString() != "")
                            {
                                i = 0;
                                TStrMd strMd;
                                strMd = (TStrMd)(TempModel.get_Value(i)); strMd.Value = strMd.Value + "" + WTester.ValueAsString();
                            }
                        }
                    }
                }
            }//if RiscItemMd <> nil
        }
        /// <summary>
        /// Inserts the account-claim column into the inherent-risk grid of every
        /// company-description form in the tree, without the row check that AccountClaimHandle
        /// applies.
        /// </summary>
        protected internal void AddAccountClaimInInherentRiskList_2_03()
        {
            TAuditStorageUnit vAuditStorageUnit;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            AddAccountClaimInInherentRiskList_2_03Handler(vAuditStorageUnit.GetTreeModel(false));
        }
        /// <summary>
        /// Instance form of the static routine, acting on the current storage unit.
        /// </summary>
        protected internal void RemoveDuplicatedAccountClaims() => RemoveDuplicatedAccountClaims(this, AppStorageUnit);
        /// <summary>
        /// Sets the Signable flag on the tree node with this GUID, searching the tree fetched with
        /// GetTreeModel(true); an unknown GUID changes nothing.
        /// </summary>
        protected internal void ChangeSignable(string Guid, bool SignableOnOff)
        {
            TItemMd vItemMd;
            TAuditStorageUnit vAuditStorageUnit;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            vItemMd = TItemMd.FindItemMdFromGuid(Guid, vAuditStorageUnit.GetTreeModel(true));
            if (vItemMd != null)
            {
                vItemMd.Signable = SignableOnOff;
            }
        }
        /// <summary>
        /// Adds a LockSignedNodes boolean to the first year's assignment-entry form, if that form
        /// exists.
        /// </summary>
        protected internal void InsertUserControlHandlerModel()
        {
            TMvAssignmentEntryModel AssignmentMd;
            AssignmentMd = TMvAssignmentEntryModel.GetAssignmentEntryModel((TAuditStorageUnit)(AppStorageUnit), "/root/years[1]/");
            if (AssignmentMd != null) AssignmentMd.AddModel(new TBoolMd("LockSignedNodes", true, true), true);
        }
        /// <summary>
        /// Appends a password string column after the last existing column of the assignment staff
        /// grid; the null-conditional call skips a missing grid.
        /// </summary>
        protected internal void AddPasswordColumnInAssignmentGrid()
        {
            TMvAssignmentEntryModel AssignmentEntryMd = TMvAssignmentEntryModel.GetAssignmentEntryModel(AppStorageUnit, "/root/years[1]/");
            if (AssignmentEntryMd != null)
            {
                TGridMd Md = (TGridMd)AssignmentEntryMd.GetModelWithAddress("assignmentstaff-model-endless");
                Md?.InsertColInExistingGrid(Md.ModelCount(), "password", new TStrMd("password", ""));
            }
        }
        /// <summary>
        /// Restructures the share data in the fundamental-data form. Six summary fields are added,
        /// a new investments grid gets one row per share class, and the shareholder grid gains id,
        /// merged-name, share-type, amount, votes and date columns. Each shareholder's separate A
        /// and B amounts and votes are then spread over one or two rows by share type, and the old
        /// name and A/B columns are deleted.
        /// </summary>
        protected internal void EqualCnv2021_6_TO_2021_7()
        {
            TMvFundamentalDataModel FundamentalData;
            TGridMd InvestmentsData, NewInvestmentsData;
            TGridMd ShareData;
            TColMd IdCol, NamesOfSharesHolderCol, FirstNameCol, LastNameCol,
                   SsnCol, ShareTypeCol, ShareAmountCol, ShareVotesCol,
                   StartDateCol, EndDateCol, AShareAmountCol, BShareAmountCol,
                   AShareVotesCol, BShareVotesCol;
            int RowCount, I, RowNo, RowsPerShareholder, GridRow,
                SumAShareAmount, SumBShareAmount, SumAShareVotes, SumBShareVotes;
            int NoOfAShares, NoOfBShares, NoOfAVotes, NoOfBVotes;
            double NominalValueAsDouble;
            string ShareholderName, Ssn;
            bool bHasAShares, bHasBShares;
            TAuditStorageUnit vAuditStorageUnit;

            vAuditStorageUnit = ( TAuditStorageUnit ) AppStorageUnit ;

            FundamentalData = TMvFundamentalDataModel.GetFundamentalModel( TMvFundamentalDataModel.Meta.Instance , vAuditStorageUnit , "/root/years[1]/" );
            if ( FundamentalData != null )
            {
                // The summary fields start at 0 or empty; this method does not fill them.
                FundamentalData.AddModel(new TIntMd("sum-number-of-shares" , 0 ), true);
                FundamentalData.AddModel(new TIntMd("sum-number-of-votes" , 0 ), true);
                FundamentalData.AddModel(new TFloatMd("sum-nominal-capital" ), true);
                FundamentalData.AddModel(new TStrMd("sashnote" ,""), true);
                FundamentalData.AddModel(new TIntMd("share-amount-sum" , 0 ), true);
                FundamentalData.AddModel(new TIntMd("share-votes-sum" , 0 ), true);

                // The old totals are read before any new structure is built; each cast expects the
                // model to exist with that type.
                NominalValueAsDouble = ((TFloatMd)FundamentalData.GetModelWithAddress( "nominal-value-edit" )).ValueAsFloat();
                NoOfAShares = ((TIntMd)FundamentalData.GetModelWithAddress( "no-of-a-shares-intedit" )).ValueAsInteger();
                NoOfBShares = ((TIntMd)FundamentalData.GetModelWithAddress( "no-of-b-shares-intedit" )).ValueAsInteger();
                NoOfAVotes = ((TIntMd)FundamentalData.GetModelWithAddress( "no-of-a-votes-intedit" )).ValueAsInteger();
                NoOfBVotes = ((TIntMd)FundamentalData.GetModelWithAddress( "no-of-b-votes-intedit" )).ValueAsInteger();

                // Create and fill the investments grid
                // It did not exist before the Cnv 2021_6 TO 2021_7
                NewInvestmentsData = new TGridMd("investments");
                NewInvestmentsData.AddModel(new TColMd("investmenttype" , new TStrMd("", "")), true);
                NewInvestmentsData.AddModel(new TColMd("number-of-share" , new TIntMd("number-of-share" , 0 )), true);
                NewInvestmentsData.AddModel(new TColMd("number-of-votes" , new TIntMd("number-of-votes" , 0 )), true);
                NewInvestmentsData.AddModel(new TColMd("nominal-value" , new TFloatMd("nominal-value")), true);
                NewInvestmentsData.AddModel(new TColMd("nominal-capital" , new TFloatMd("nominal-capital")), true);

                FundamentalData.AddModel( NewInvestmentsData , true);

                // After being added, the grid is fetched again by its address, and all rows below
                // are written through it.
                InvestmentsData = ( TGridMd ) FundamentalData.GetModelWithAddress( "investments" ) ;

                // Each InsertRow(0) pushes earlier rows down and the new row is filled as grid row
                // 1, so SetGridCell rows count from 1. After four inserts the order from the top
                // is A-andele, B-andele, C-andele, Andre andele; only the A and B rows get counts
                // and the nominal value.
                InvestmentsData.InsertRow(0);
                TMvUtil.SetGridCell( InvestmentsData, "investmenttype" , 1 , "Andre andele");

                InvestmentsData.InsertRow(0);
                TMvUtil.SetGridCell( InvestmentsData, "investmenttype" , 1 , "C-andele");

                InvestmentsData.InsertRow(0);
                TMvUtil.SetGridCell( InvestmentsData, "investmenttype" , 1 , "B-andele");
                TMvUtil.SetGridCell( InvestmentsData, "number-of-share" , 1 , NoOfBShares);
                TMvUtil.SetGridCell( InvestmentsData, "number-of-votes" , 1 , NoOfBVotes);
                TMvUtil.SetGridCell( InvestmentsData, "nominal-value" , 1 , NominalValueAsDouble);

                InvestmentsData.InsertRow(0);
                TMvUtil.SetGridCell( InvestmentsData, "investmenttype" , 1 , "A-andele" );
                TMvUtil.SetGridCell( InvestmentsData , "number-of-share" , 1 , NoOfAShares );
                TMvUtil.SetGridCell( InvestmentsData, "number-of-votes" , 1 , NoOfAVotes);
                TMvUtil.SetGridCell( InvestmentsData, "nominal-value" , 1 , NominalValueAsDouble);

                // Extend the stock-and-shareholders grid with the new columns
                ShareData = (TGridMd)FundamentalData.GetModelWithAddress("stock-and-shareholders");
                if (ShareData != null)
                {
                    // id and namefirmname become the first two columns; the other new columns are
                    // appended after the existing ones.
                    ShareData.InsertModel(0 , new TColMd("id" , new TStrMd("id", "") ) , true );
                    ShareData.InsertModel(1 , new TColMd("namefirmname" , new TStrMd("namefirmname", "") ) , true );
                    ShareData.AddModel(new TColMd("share-type" , new TStrMd("share-type" , "" ) ), true);
                    ShareData.AddModel(new TColMd("share-amount" , new TIntMd("share-amount" , 0 ) ), true);
                    ShareData.AddModel(new TColMd("share-votes" , new TIntMd("share-votes" , 0 ) ), true);
                    // The date columns default to a zero TDateTime.
                    ShareData.AddModel(new TColMd("startdate" , new TDateMd("startdate", (TDateTime)0 ) ) , true );
                    ShareData.AddModel(new TColMd("enddate" , new TDateMd("enddate", (TDateTime)0 ) ) , true );

                    FirstNameCol = (TColMd)ShareData.GetModelWithAddress( "firstname" ) ;
                    LastNameCol = (TColMd)ShareData.GetModelWithAddress("last_companyname");
                    if (FirstNameCol != null && LastNameCol != null)
                    {
                        // The number of shareholder rows is taken from the first-name column, and
                        // each new column gets exactly that many cells below, so all columns stay
                        // the same length.
                        RowCount = FirstNameCol.ModelCount();
                        IdCol = (TColMd)ShareData.GetModelWithAddress("id");
                        NamesOfSharesHolderCol = (TColMd)ShareData.GetModelWithAddress("namefirmname");
                        SsnCol = (TColMd)ShareData.GetModelWithAddress("ssn");
                        ShareTypeCol = (TColMd)ShareData.GetModelWithAddress("share-type");
                        ShareAmountCol = (TColMd)ShareData.GetModelWithAddress("share-amount");
                        ShareVotesCol = (TColMd)ShareData.GetModelWithAddress("share-votes");
                        StartDateCol = (TColMd)ShareData.GetModelWithAddress("startdate");
                        EndDateCol = (TColMd)ShareData.GetModelWithAddress("enddate");
                        AShareAmountCol = (TColMd)ShareData.GetModelWithAddress("a-share-amount");
                        BShareAmountCol = (TColMd)ShareData.GetModelWithAddress("b-share-amount");
                        AShareVotesCol = (TColMd)ShareData.GetModelWithAddress("a-share-votes");
                        BShareVotesCol = (TColMd)ShareData.GetModelWithAddress("b-share-votes");

                        // Navn samles i den nye kolonne, og de øvrige nye kolonner får tomme rækker
                        for (I = 0; I < RowCount; ++I)
                        {
                            ShareholderName = FirstNameCol.GetModel(I).ValueAsString();
                            // Example: first name "X" and last name "Y" give "X Y"; an empty first
                            // name with "Y" gives just "Y".
                            if ( System.String.IsNullOrEmpty(ShareholderName) ) ShareholderName = LastNameCol.GetModel(I).ValueAsString() ; 
                            else ShareholderName = ShareholderName + " " + LastNameCol.GetModel(I).ValueAsString();
                            IdCol.AddModel(new TStrMd("id" , "") , true);
                            NamesOfSharesHolderCol.AddModel(new TStrMd("namefirmname" , ShareholderName ) , true);
                            ShareTypeCol.AddModel(new TStrMd("" , "") , true);
                            ShareAmountCol.AddModel(new TIntMd("" , 0 ) , true);
                            ShareVotesCol.AddModel(new TIntMd("" , 0 ) , true);
                            StartDateCol.AddModel(new TDateMd("startdate" , (TDateTime)0 ) , true );
                            EndDateCol.AddModel(new TDateMd("enddate" , (TDateTime)0 ) , true );
                        }

                        // A- og B-andele fordeles på rækker efter andelstype
                        for (I = RowCount - 1; I >= 0; I--)
                        {
                            ShareholderName = NamesOfSharesHolderCol.GetModel(I).ValueAsString();
                            // Rows whose name is blank after trimming are left as they are.
                            if (Borland.Vcl.Units.SysUtils.Trim(ShareholderName) != "")
                            {
                                Ssn = SsnCol.GetModel(I).ValueAsString();
                                SumAShareAmount = AShareAmountCol.GetModel(I).ValueAsInteger();
                                SumBShareAmount = BShareAmountCol.GetModel(I).ValueAsInteger();
                                SumAShareVotes = AShareVotesCol.GetModel(I).ValueAsInteger();
                                SumBShareVotes = BShareVotesCol.GetModel(I).ValueAsInteger();

                                // A shareholder holds a class when either its amount or its votes
                                // is positive; holding both classes needs two rows.
                                bHasAShares = SumAShareAmount > 0 || SumAShareVotes > 0;
                                bHasBShares = SumBShareAmount > 0 || SumBShareVotes > 0;

                                if (bHasAShares && bHasBShares) RowsPerShareholder = 2;
                                else RowsPerShareholder = 1;

                                for (RowNo = 1; RowNo <= RowsPerShareholder; RowNo++)
                                {
                                    // GridRow is the 1-based grid row that matches the 0-based
                                    // index I.
                                    GridRow = I + 1;
                                    if (RowsPerShareholder == 1)
                                    {
                                        // Kun én slags andele: data skrives i samme række
                                        TMvUtil.SetGridCell( ShareData , "namefirmname", GridRow, ShareholderName);
                                        if (SumAShareAmount > 0 || SumAShareVotes > 0) TMvUtil.SetGridCell( ShareData , "share-type" , GridRow , "A-andele" );
                                        else TMvUtil.SetGridCell( ShareData , "share-type", GridRow, "B-andele");
                                        // FirstPositive takes the A value if it is above 0 and the
                                        // B value otherwise. For example, A amount 0 with A votes
                                        // 10 and no B shares gives type A-andele, amount 0 and
                                        // votes 10.
                                        TMvUtil.SetGridCell( ShareData , "share-amount" , GridRow , FirstPositive(SumAShareAmount, SumBShareAmount) );
                                        TMvUtil.SetGridCell( ShareData , "share-votes" , GridRow , FirstPositive(SumAShareVotes, SumBShareVotes) );
                                    }
                                    else if (RowNo == 1)
                                    {
                                        // Både A- og B-andele: første andelstype i den eksisterende række
                                        TMvUtil.SetGridCell( ShareData , "namefirmname" , GridRow , ShareholderName);
                                        // When both classes are held, bHasAShares is true here, so
                                        // the existing row takes the A figures.
                                        if (bHasAShares)
                                        {
                                            TMvUtil.SetGridCell( ShareData , "share-type" , GridRow , "A-andele");
                                            TMvUtil.SetGridCell( ShareData , "share-amount" , GridRow , SumAShareAmount );
                                            TMvUtil.SetGridCell( ShareData , "share-votes" , GridRow , SumAShareVotes );
                                        }
                                        else
                                        {
                                            TMvUtil.SetGridCell( ShareData , "share-type" , GridRow , "B-andele" );
                                            TMvUtil.SetGridCell( ShareData, "share-amount" , GridRow , SumBShareAmount );
                                            TMvUtil.SetGridCell( ShareData , "share-votes" , GridRow , SumBShareVotes);
                                        }
                                    }
                                    else
                                    {
                                        // ..og B-andelene i en ny række
                                        ShareData.InsertRow(I + 1);
                                        // InsertRow(I + 1) adds the row directly below in 0-based
                                        // terms, which is GridRow + 1 in SetGridCell's 1-based
                                        // terms; name and ssn are written into the new row too.
                                        // For example, index 2 with A 50/50 and B 30/0 keeps A
                                        // 50/50 in grid row 3 and gains grid row 4 with B 30/0.
                                        TMvUtil.SetGridCell( ShareData , "namefirmname" , GridRow + 1 , ShareholderName);
                                        TMvUtil.SetGridCell( ShareData , "ssn" , GridRow + 1 , Ssn);
                                        TMvUtil.SetGridCell( ShareData , "share-type" , GridRow + 1 , "B-andele");
                                        TMvUtil.SetGridCell( ShareData , "share-amount" , GridRow + 1 , SumBShareAmount);
                                        TMvUtil.SetGridCell( ShareData , "share-votes" , GridRow + 1 , SumBShareVotes);
                                    }
                                }
                            }
                        }
                    }
                    // The old columns are removed even when the name columns were missing and no
                    // rows were converted.
                    ShareData.DeleteModelIfExists( "firstname" , true);
                    ShareData.DeleteModelIfExists( "last_companyname" , true);
                    ShareData.DeleteModelIfExists( "a-share-amount" , true);
                    ShareData.DeleteModelIfExists( "b-share-amount" , true);
                    ShareData.DeleteModelIfExists( "a-share-votes" , true);
                    ShareData.DeleteModelIfExists( "b-share-votes" , true);
                }
            }
        }
        /// <summary>
        /// Makes each template post's claim list match its post type one to one. Surplus claims are
        /// deleted from the end, each remaining claim is pointed at the post-type item at its
        /// index, and missing claims are added blank. Five claims against three items leaves claims
        /// 0 to 2 re-pointed; two claims against three items re-points 0 and 1 and adds one for
        /// item 2.
        /// </summary>
        protected internal static void RemoveDuplicatedAccountClaims(TAuditConversion Self, TBaseAppStorageUnit AppStorageUnit)
        {
            TMd ParentList, PostTypeMd;
            TAuditStorageUnit vAuditStorageUnit;
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            ParentList = TAuditStepHandler.FindAuditPostList(vAuditStorageUnit, TAuditListKind.alTemplateType);
            if (ParentList != null)
            {
                int StopVal_1 = ParentList.ModelCount() - 1;
                for (int i = 0; i <= StopVal_1; i++)
                {
                    TPostMd vPostMd = (TPostMd)(ParentList.GetModel(i));
                    if (vPostMd != null)
                    {
                        PostTypeMd = TAuditStepHandler.FindPostTypeModelFromRef(AppStorageUnit, vPostMd.PostTypeRef, TAuditListKind.alTemplateType);
                        // The post type's child count is the target number of claims; surplus
                        // claims are removed from the end one at a time.
                        while (vPostMd.AccountClaimList.Count > PostTypeMd.ModelCount())
                            vPostMd.AccountClaimList.Delete(vPostMd.AccountClaimList.Count - 1);
                        int StopVal_4 = PostTypeMd.ModelCount() - 1;
                        for (int j = 0; j <= StopVal_4; j++)
                        {
                            if (vPostMd.AccountClaimList.Count > j)
                                vPostMd.AccountClaimList[j].PostTypeItemRef = ((TItemMd)(PostTypeMd.GetModel(j))).Id;
                            else
                                vPostMd.AccountClaimList.Add(new TAccountClaim(vPostMd, ((TItemMd)(PostTypeMd.GetModel(j))).Id, false, TInherentRisk.irBlank, TControlRisk.crBlank, ""));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A new converter starts uninitialised; InitCnv must run before DoneCnv does any work.
        /// </summary>
        public TAuditConversion() => FInitCalled = false;
        /// <summary>
        /// Only marks the instance as disposed; it releases nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_) Disposed_ = true;
        }
        /// <summary>
        /// Stores the file version with TruncRelease applied and the storage unit, and marks the
        /// converter initialised for ExecuteCnv.
        /// </summary>
        public void InitCnv(Core.BuildVersion FileVersion, TBaseAppStorageUnit AppStorageUnit)
        {
            FFileVersion = FileVersion;
            FFileVersion.TruncRelease();
            FAppStorageUnit = AppStorageUnit;
            FInitCalled = true;
        }
        /// <summary>
        /// Runs the version check and its hook first. Then, if the converter was initialised, it
        /// clears the storage unit, resets the version to -1.-1.-1.-1 and marks the converter
        /// uninitialised.
        /// </summary>
        public void DoneCnv()
        {
            ExecuteCnv();
            if (FInitCalled)
            {
                FAppStorageUnit = null;
                FFileVersion.Init(-1, -1, -1, -1);
                FInitCalled = false;
            }
        }
        /// <summary>
        /// Drops the state without running any conversion; unlike DoneCnv, it parses the version
        /// from an empty string instead of setting -1 parts.
        /// </summary>
        public void ResetCnv()
        {
            FInitCalled = false;
            FFileVersion.ParseVersion("");
            FAppStorageUnit = null;
        }
        /// <summary>
        /// Entry point for year roll-over. It sets the storage-unit field first, because the XML
        /// tag callback and the helpers based on AppStorageUnit read it. It then marks the file
        /// version as -1.-1.-1.-1, runs ConvertAppYear, zeroes last year's closing balances, trims
        /// old accounts-database years and unlocks the file.
        /// </summary>
        public virtual void ConvertFinancialYear(TBaseAppStorageUnit AppStorageUnit, TDateTime NewStartDate, TDateTime NewEndDate)
        {
            TAuditStorageUnit vAuditStorageUnit;
            FAppStorageUnit = AppStorageUnit;
            FFileVersion.Init(-1, -1, -1, -1);
            vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            ConvertAppYear(vAuditStorageUnit, NewStartDate, NewEndDate);
            // Runs after ConvertAppYear, so the account rows have already moved to the new year.
            TAMUtilities.SetLastFinancialYearClosingBalancesToZero(vAuditStorageUnit.AccountsManager);
            RemoveTooOldYearsInAccountsDB(vAuditStorageUnit);
            YearConvertLockFile(vAuditStorageUnit);
        }
        /// <summary>
        /// Parses the removal options stored as a metadata string into a new options object.
        /// </summary>
        public TRemFileOptions ReadRemFileOptions(TBaseAppStorageUnit AppStorageUnit)
        {
            TRemFileOptions Result;
            TAuditStorageUnit vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            Result = new TRemFileOptions();
            Result.LoadFromString(vAuditStorageUnit.GetMetadataVariable(TReMetaData.mdRemTemplateOptions).Value);
            return Result;
        }
        public void RemoveRemFileOptions(TBaseAppStorageUnit AppStorageUnit)
        {
            TAuditStorageUnit vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            vAuditStorageUnit.SetMetadataValue(TReMetaData.mdRemTemplateOptions, "");
        }
        /// <summary>
        /// Strips user data from the file under the stored options. The options are read before
        /// RemoveRemFileOptions blanks the metadata, and every later step uses that copy; some
        /// steps always run, others check their own option flag. The storage-unit field is set for
        /// the duration and cleared in finally, even when a step throws.
        /// </summary>
        public virtual void ClearUserDataInRemFile(TBaseAppStorageUnit AppStorageUnit)
        {
            FAppStorageUnit = AppStorageUnit;
            TModelManager ModelManager;
            TRemFileOptions Options;
            TAuditStorageUnit vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            ModelManager = vAuditStorageUnit.ModelManager;
            try
            {
                Options = ReadRemFileOptions(vAuditStorageUnit);
                RemoveRemFileOptions(vAuditStorageUnit);
                // The bureau file is disconnected before any data is deleted.
                AuditApp.DisconnectBureauFile();
                // Financial years and the fundamental and assignment forms go first; then the
                // accounts database is recreated.
                DeletaAllFinancialYears(AppStorageUnit);
                ModelManager.DeleteModel("/root/years[1]/fundamentaldata/fundamental data");
                ModelManager.DeleteModel("/root/years[1]/fundamentaldata/AssignmentEntry");
                RemoveAllAccountsManagerData(AppStorageUnit);
                ModelManager.DeleteModel("/root/years[1]/" + TMvKeyRatioModel.Metaclass.Instance.GroupString() + "/" + TMvKeyRatioModel.Metaclass.Instance.HardCodedFormId());
                ModelManager.DeleteModel("/root/years[1]/" + TMvKeyRatioSummaryReviewModel.Metaclass.Instance.GroupString() + "/" + TMvKeyRatioSummaryReviewModel.Metaclass.Instance.HardCodedFormId());
                vAuditStorageUnit.AuditManager.ClearImportHistory();
                ModelManager.DeleteModel("/root/years[1]/" + TMvAnalysisHeadModel.Metaclass.Instance.GroupString() + "/" + TMvAnalysisHeadModel.Metaclass.Instance.HardCodedFormId());
                // Signatures and dates are cleared only when ClearSigning is set.
                if (Options.ClearSigning) TSignatureFrame.ClearSignAndDateOnAllForms(AppStorageUnit);
                ModelManager.DeleteModel("/root/years[1]/company-description/graph1");
                ModelManager.DeleteModel("/root/years[1]/company-description/graph2");
                ModelManager.DeleteModel("/root/years[1]/company-description/graph3");
                ModelManager.DeleteModel("/root/years[1]/company-description/graph4");
                ModelManager.DeleteModel("/root/years[1]/" + TMvMaterialityNumberModel.Metaclass.Instance.GroupString() + "/" + TMvMaterialityNumberModel.Metaclass.Instance.HardCodedFormId());
                // Year pages other than index 0 are removed before attachments, documents and
                // risks are cleared.
                RemoveAllYears_ButNotCurrentYearsPageData(AppStorageUnit);
                RemoveAllAttachedFiles(AppStorageUnit, Options);
                RemoveNotConnectedWpFiles(AppStorageUnit, Options);
                RemoveDoNotCompileOnConnectedWpFiles(AppStorageUnit, Options);
                // Plan risks are reset, but evaluation texts are kept because the flag is true.
                ClearRisksOnPlan_5(AppStorageUnit, true);
                TErrorOnPost.ClearAllErrorNotationModels(AppStorageUnit);
                ModelManager.DeleteModel("/root/years[1]/" + TMvErrorNotationSummaryModel.Metaclass.Instance.GroupString() + "/" + TMvErrorNotationSummaryModel.Metaclass.Instance.HardCodedFormId());
                ClearNotesStatusAndDateOnWorkpapers(AppStorageUnit, Options);
                RemoveAccountsReferences(AppStorageUnit);
                RemoveAllPM(AppStorageUnit, Options);
                ClearCheckLists(AppStorageUnit, Options);
                // Runs the risk-clearing callback on every form, passing the options object as its
                // parameter.
                TAuditFormHelper.CallbackOnAllFormsWithParam(AppStorageUnit, ClearInherentRiskAndControlRiskOnForm, Options);
            }
            finally
            {
                FAppStorageUnit = null;
            }
        }
        /// <summary>
        /// Form callback: Param must be the TRemFileOptions passed by ClearUserDataInRemFile.
        /// Inherent risk is removed when either inherent-risk flag is set; the call passes the IfSR
        /// flag and a second flag that is true only when both are set. Control risk is removed when
        /// its own flag is set.
        /// </summary>
        public void ClearInherentRiskAndControlRiskOnForm(TAuditFormMd Form, object Param)
        {
            if (Form != null)
            {
                TRemFileOptions Options = (TRemFileOptions)Param;
                if (Options.ClearInherentRisk_IfNotSR || Options.ClearInherentRisk_IfSR)
                    TRisk_Frame.RemoveInherentRiskWhen(Form, Options.ClearInherentRisk_IfSR, Options.ClearInherentRisk_IfNotSR && Options.ClearInherentRisk_IfSR);
                if (Options.ClearControlRisk) TRisk_Frame.RemoveControlRisk(Form);
            }
        }
        /// <summary>
        /// With ClearAttachments set, deletes the physical file of every external document, walking
        /// backwards, and then removes the attached links on every node of the tree.
        /// </summary>
        public void RemoveAllAttachedFiles(TBaseAppStorageUnit AppStorageUnit, TRemFileOptions Options)
        {
            if (Options.ClearAttachments)
            {
                TAuditStorageUnit vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
                TExternalDocument Document;
                int DocumentCount = vAuditStorageUnit.ExternalDocumentManager.Count;
                if (DocumentCount > 0)
                {
                    for (int DocumentCounter = DocumentCount - 1; DocumentCounter >= 0; DocumentCounter--)
                    {
                        Document = vAuditStorageUnit.ExternalDocumentManager.get_Documents(DocumentCounter);
                        TMvUtil.DeleteAttachedPhysicalFile(Document, AppStorageUnit);
                    }
                }
                TAuditTreeHelper.CallbackOnSubtree(vAuditStorageUnit.GetTreeModel(false), DeleteAttachedLinks);
            }
        }
        public void DeleteAttachedLinks(TItemMd ItemMd) => TMvUtil.DeleteAttachedLinks(ItemMd);
        /// <summary>
        /// With ClearNotConnectedWpFiles set, deletes every word-processor model not connected to a
        /// template, walking backwards so deletions skip no model.
        /// </summary>
        public void RemoveNotConnectedWpFiles(TBaseAppStorageUnit AppStorageUnit, TRemFileOptions Options)
        {
            if (Options.ClearNotConnectedWpFiles)
            {
                TWordProcessorModel WordProcessorModel;
                TAuditStorageUnit vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
                int StopVal_1 = vAuditStorageUnit.WpModelManager.ModelsCount - 1;
                for (int WpModelCounter = StopVal_1; WpModelCounter >= 0; WpModelCounter--)
                {
                    WordProcessorModel = vAuditStorageUnit.WpModelManager.get_Models(WpModelCounter);
                    if (!TWpRoutines.IsWpConnectedToTemplate(WordProcessorModel)) vAuditStorageUnit.WpModelManager.DeleteModel(WordProcessorModel.Identifier);
                }
            }
        }
        /// <summary>
        /// Turns DoNotCompile off on every word-processor model connected to a template; unlike the
        /// neighbouring steps, it does not consult Options.
        /// </summary>
        public void RemoveDoNotCompileOnConnectedWpFiles(TBaseAppStorageUnit AppStorageUnit, TRemFileOptions Options)
        {
            TWordProcessorModel WordProcessorModel;
            TAuditStorageUnit vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            int StopVal_1 = vAuditStorageUnit.WpModelManager.ModelsCount - 1;
            for (int WpModelCounter = 0; WpModelCounter <= StopVal_1; WpModelCounter++)
            {
                WordProcessorModel = vAuditStorageUnit.WpModelManager.get_Models(WpModelCounter);
                if (TWpRoutines.IsWpConnectedToTemplate(WordProcessorModel)) WordProcessorModel.DoNotCompile = false;
            }
        }
        /// <summary>
        /// Recreates the accounts data. The accounts manager is fetched through InsertModelManager,
        /// and its observers are stopped before the database closes and re-initialisation runs,
        /// then started again; the import-form setting is blanked last.
        /// </summary>
        public void RemoveAllAccountsManagerData(TBaseAppStorageUnit AppStorageUnit)
        {
            TAccountsManager AccountsManager;
            TAuditStorageUnit vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            AccountsManager = (TAccountsManager)(vAuditStorageUnit.StorageUnit.InsertModelManager(typeof(TAccountsManager)));
            AccountsManager.StopObservers();
            AccountsManager.CloseDB();
            vAuditStorageUnit.InitAccountsManager(AccountsManager, true);
            AccountsManager.StartObservers();
            TCompData.SetAccImport_FormOfImport(vAuditStorageUnit, "");
        }
        /// <summary>
        /// Deletes every year page after index 0, from the end backwards, then resets the financial
        /// year with two empty strings and 1 as the last argument.
        /// </summary>
        public void RemoveAllYears_ButNotCurrentYearsPageData(TBaseAppStorageUnit AppStorageUnit)
        {
            TMd YearsMd;
            TAuditStorageUnit vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            YearsMd = vAuditStorageUnit.ModelManager.GetModelWithAddress("/root/years");
            // Index 0 is kept because the loop stops at 1.
            for (int YearCounter = YearsMd.ModelCount() - 1; YearCounter >= 1; YearCounter--)
                YearsMd.DeleteModel(YearCounter, true);
            TCompData.SetFinancialYear(AppStorageUnit, "", "", 1);
        }
        public void RemoveAccountsReferences(TBaseAppStorageUnit AppStorageUnit)
        {
            TMvAccountReferenceModel AccountReferenceModel;
            AccountReferenceModel = TMvAccountReferenceModel.GetReferenceModel(TMvAccountReferenceModel.id.brq, AppStorageUnit);
            if (AccountReferenceModel != null) AccountReferenceModel.List.Clear();
        }
        /// <summary>
        /// Works through each template post and the when-entries of its steps. With
        /// ClearStatusOnWorkPapers, claims lose date, signature and reference, and when-entries
        /// lose status, status date and sign. With ClearNotesOnAuditSteps, notes are emptied. The
        /// when reference is blanked in every case.
        /// </summary>
        public void ClearNotesStatusAndDateOnWorkpapers(TBaseAppStorageUnit AppStorageUnit, TRemFileOptions Options)
        {
            TWhen vWhen;
            TStepMd vStepMd;
            TPostMd vPostMd;
            TAccountClaim AccountClaim;
            TMd vStepListMd;
            TMd vPostListMd = TAuditStepHandler.FindAuditPostList(AppStorageUnit, TAuditListKind.alTemplateType);
            if (vPostListMd != null)
            {
                int StopVal_1 = vPostListMd.ModelCount() - 1;
                for (int i = 0; i <= StopVal_1; i++)
                {
                    vPostMd = (TPostMd)(vPostListMd.GetModel(i));
                    if (Options.ClearStatusOnWorkPapers)
                    {
                        int StopVal_2 = vPostMd.AccountClaimList.Count - 1;
                        for (int j = 0; j <= StopVal_2; j++)
                        {
                            AccountClaim = vPostMd.AccountClaimList[j];
                            AccountClaim.Date = (TDateTime)0;
                            AccountClaim.Signature = "";
                            AccountClaim.Reference = "";
                        }
                    }
                    vStepListMd = vPostMd.FindStepListMd();
                    int StopVal_3 = vStepListMd.ModelCount() - 1;
                    for (int k = 0; k <= StopVal_3; k++)
                    {
                        vStepMd = (TStepMd)(vStepListMd.GetModel(k));
                        int StopVal_4 = vStepMd.WhenListCount() - 1;
                        for (int w = 0; w <= StopVal_4; w++)
                        {
                            vWhen = vStepMd[w];
                            if (Options.ClearStatusOnWorkPapers)
                            {
                                // default(TWhenStatusSet) is the empty set.
                                vWhen.Status = default(TWhenStatusSet);
                                vWhen.StatusDate = (TDateTime)0;
                                vWhen.StatusSign = "";
                            }
                            if (Options.ClearNotesOnAuditSteps)
                            {
                                vWhen.Note = "";
                                // When only notes are cleared, the status loses the members at
                                // bits 1 and 2 (mask ~6) and keeps the rest, so 0b1111 becomes
                                // 0b1001.
                                if (!Options.ClearStatusOnWorkPapers) vWhen.Status = (TWhenStatusSet)((ushort)vWhen.Status & ~6);
                            }
                            vWhen.Referens = "";
                        }
                    }
                }
            }
        }
        /// <summary>
        /// With ClearToPm set, clears the PM flags on every form.
        /// </summary>
        public void RemoveAllPM(TBaseAppStorageUnit AppStorageUnit, TRemFileOptions Options)
        {
            if (Options.ClearToPm) TAuditFormHelper.CallbackOnAllForms(AppStorageUnit, RemovePmOnForm);
        }
        /// <summary>
        /// For checklist forms, clears add-to-pm in every checklist row. Then, on any form, it
        /// clears each direct boolean child whose id starts with add-to-pm, add-to-letter or
        /// add-to-modified; because this is a prefix match, an id such as "add-to-pm2" is cleared
        /// too.
        /// </summary>
        public void RemovePmOnForm(TAuditFormMd Form)
        {
            if (Form != null)
            {
                TMd ChildMd;
                if (Form is TGenericCheckListModel)
                {
                    TGridMd CheckListGrid = (TGridMd)(Form.FindModel("checklist", false));
                    TColMd AddToPmCol = (TColMd)(CheckListGrid.FindModel("add-to-pm", false));
                    int StopVal_1 = CheckListGrid.RowCount() - 1;
                    for (int RowCounter = 0; RowCounter <= StopVal_1; RowCounter++)
                        ((TBoolMd)(AddToPmCol.GetModel(RowCounter))).Value = false;
                }
                int StopVal_2 = Form.ModelCount() - 1;
                for (int ModelCounter = 0; ModelCounter <= StopVal_2; ModelCounter++)
                {
                    ChildMd = Form.GetModel(ModelCounter);
                    // Only direct children of the form are scanned, not nested models.
                    if (ChildMd is TBoolMd)
                        if (Borland.Vcl.Units.StrUtils.AnsiStartsStr("add-to-pm", ChildMd.Id)
                            || Borland.Vcl.Units.StrUtils.AnsiStartsStr("add-to-letter", ChildMd.Id)
                            || Borland.Vcl.Units.StrUtils.AnsiStartsStr("add-to-modified", ChildMd.Id))
                            ((TBoolMd)(ChildMd)).Value = false;
                }
            }
        }
        /// <summary>
        /// With ClearCheckList set, empties the answers of every checklist form.
        /// </summary>
        public void ClearCheckLists(TBaseAppStorageUnit AppStorageUnit, TRemFileOptions Options)
        {
            if (Options.ClearCheckList) TAuditFormHelper.CallbackOnAllForms(AppStorageUnit, RemoveAnswersInCheckList);
        }
        /// <summary>
        /// Empties note and answer and clears add-to-pm in every row of a checklist form's grid;
        /// other forms are ignored.
        /// </summary>
        public void RemoveAnswersInCheckList(TAuditFormMd Form)
        {
            if (Form is TGenericCheckListModel)
            {
                TGridMd CheckListGrid = (TGridMd)(Form.FindModel("checklist", false));
                TColMd NoteCol = (TColMd)(CheckListGrid.FindModel("col-note", false));
                TColMd AnswerCol = (TColMd)(CheckListGrid.FindModel("answer", false));
                TColMd AddToPmCol = (TColMd)(CheckListGrid.FindModel("add-to-pm", false));
                int StopVal_1 = CheckListGrid.RowCount() - 1;
                for (int RowCounter = 0; RowCounter <= StopVal_1; RowCounter++)
                {
                    ((TStrMd)(NoteCol.GetModel(RowCounter))).Value = "";
                    ((TStrMd)(AnswerCol.GetModel(RowCounter))).Value = "";
                    ((TBoolMd)(AddToPmCol.GetModel(RowCounter))).Value = false;
                }
            }
        }
        /// <summary>
        /// Deletes the last financial year once for each year counted at the start, skipping a pass
        /// when no model is left.
        /// </summary>
        public void DeletaAllFinancialYears(TBaseAppStorageUnit AppStorageUnit)
        {
            TAuditStorageUnit vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            for (int YearCounter = vAuditStorageUnit.FinancialYears.Count - 1; YearCounter >= 0; YearCounter--)
            {
                // FinancialYears.Count fixes the number of passes before any deletion starts.
                if (vAuditStorageUnit.FinancialYears.ModelsCount != 0) vAuditStorageUnit.FinancialYears.DeleteLastFinancialYear();
            }
        }
        /// <summary>
        /// Base answer of no version, given as -1.-1.-1.-1; overridable.
        /// </summary>
        public virtual Core.BuildVersion GetOldestConvertedVersion()
        {
            Core.BuildVersion Result = default(Core.BuildVersion);
            Result.Init(-1, -1, -1, -1);
            return Result;
        }
        /// <summary>
        /// Empty in this class; ConvertWpModelsFromWin32IntoNET calls it as its last step.
        /// </summary>
        public virtual void RemoveBookmarks(TBaseAppStorageUnit AppStorageUnit)
        {
        }
        /// <summary>
        /// Moves the last own-report options stored in metadata into the root property. The value
        /// goes through StrToAnsi and back with the platform default encoding before use, and blank
        /// text does nothing. The XML is parsed with whitespace preserved at both the parser-option
        /// and the DOM level.
        /// </summary>
        public void UpdateOwnReportOption()
        {
            TAuditStorageUnit vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            TOwnReportOptions OwnReportOptions;
            AnsiString OptionsXml;
            OptionsXml.Data = StrToAnsi(vAuditStorageUnit.GetMetadataValue(TReMetaData.mdLastOwnReportOptions));
            if (Borland.Vcl.Units.SysUtils.Trim(AnsiToStr(OptionsXml.Data)) != "")
            {
                // The document is created with no owner component.
                IXMLDocument XmlDocument = new TXMLDocument((System.ComponentModel.Component)null);
                XmlDocument.SetOptions(default(TXMLDocOptions));
                XmlDocument.SetActive(true);
                XmlDocument.SetParseOptions(XmlDocument.GetParseOptions() | TParseOptions.poPreserveWhiteSpace);
                ((IDOMParseOptions)XmlDocument.GetDOMDocument()).preserveWhiteSpace = true;
                XmlDocument.LoadFromXML(AnsiToStr(OptionsXml.Data));
                OwnReportOptions = new TOwnReportOptions();
                OwnReportOptions.Load(XmlDocument.GetDocumentElement());
                TOwnReportOptionsForm.SaveToRootProperty(vAuditStorageUnit, OwnReportOptions);
            }
        }
        /// <summary>
        /// Optional roll-over steps in a fixed order. External documents are always visited and
        /// check their own tasks, and the account-reference step checks ctEmptAccRef inside;
        /// signatures, checklists, risks and plan-5 risks are handled only when their task is
        /// selected.
        /// </summary>
        public void ConvertByTask(TBaseAppStorageUnit AppStorageUnit)
        {
            TAuditStorageUnit vAuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            YearConvertExternalDocuments(vAuditStorageUnit);
            if (DoConvertByTask(this, OptionsUnit.TConvType.ctEmptSign)) TSignatureFrame.ClearSignAndDateNewFinacialYear(AppStorageUnit);
            YearConvertRemoveAccountReference(vAuditStorageUnit);
            if (DoConvertByTask(this, OptionsUnit.TConvType.ctEmptCheckL)) YearConvertEmptyChecklists(AppStorageUnit);
            if (DoConvertByTask(this, OptionsUnit.TConvType.ctEmptIRisc)) YearConvertEmptyRisc(AppStorageUnit);
            if (DoConvertByTask(this, OptionsUnit.TConvType.ctEmptPL5)) YearConvertEmptyPlan_5(AppStorageUnit);
        }
        /// <summary>
        /// Inserts a new key-ratio item right after the first item whose term matches, and does
        /// nothing if none matches. With terms X, Y, Z and TermToInsertAfter Y, the new item goes
        /// to index 2, before Z.
        /// </summary>
        public void AddNewKeyRatio(string NewTerm, string NewTermCaption, string TermToInsertAfter, TCustomDataRowManager RowManager)
        {
            TKeyRatioRowAttributeMetaData MetaData = TKeyRatioRowAttributeMetaData.GetInstance(RowManager, true);
            int StopVal_1 = MetaData.KeyRatioItemsCount - 1;
            for (int ItemCounter = 0; ItemCounter <= StopVal_1; ItemCounter++)
            {
                if (MetaData.get_KeyRatioItems(ItemCounter).Term == TermToInsertAfter)
                {
                    MetaData.InsertKeyRatioItem(new TKeyRatioItem(NewTerm, NewTermCaption, false), ItemCounter + 1);
                    break;
                }
            }
        }
        /// <summary>
        /// Changes the caption of the first key-ratio item with the given term only.
        /// </summary>
        public void RenameKeyRatio(string Term, string NewTermCaption, TCustomDataRowManager RowManager)
        {
            TKeyRatioRowAttributeMetaData MetaData = TKeyRatioRowAttributeMetaData.GetInstance(RowManager, true);
            int StopVal_1 = MetaData.KeyRatioItemsCount - 1;
            for (int ItemCounter = 0; ItemCounter <= StopVal_1; ItemCounter++)
            {
                if (MetaData.get_KeyRatioItems(ItemCounter).Term == Term)
                {
                    MetaData.get_KeyRatioItems(ItemCounter).Caption = NewTermCaption;
                    break;
                }
            }
        }
        /// <summary>
        /// Deletes every key-ratio item whose term is in the array, walking backwards so deletions
        /// keep earlier indexes valid; a null array deletes nothing.
        /// </summary>
        public void DeleteKeyRatios(string[] Terms, TCustomDataRowManager RowManager)
        {
            TKeyRatioRowAttributeMetaData MetaData = TKeyRatioRowAttributeMetaData.GetInstance(RowManager, true);
            for (int ItemCounter = MetaData.KeyRatioItemsCount - 1; ItemCounter >= 0; ItemCounter--)
            {
                string Term = MetaData.get_KeyRatioItems(ItemCounter).Term;
                int StopVal_1 = (Terms != null ? Terms.Length : 0) - 1;
                for (int TermCounter = 0; TermCounter <= StopVal_1; TermCounter++)
                {
                    if (Term == Terms[TermCounter])
                    {
                        MetaData.DeleteKeyRatioItem(ItemCounter);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// A task runs only when all three conditions hold: its ordinal is below 16, the matching
        /// bit is set in the application's conversion-ID mask, and the per-task setting allows it.
        /// For example, ordinal 3 needs the bit with value 8. The ordinal test comes first and
        /// short-circuits, so no shift of 16 or more is evaluated.
        /// </summary>
        public static bool DoConvertByTask(TAuditConversion Self, OptionsUnit.TConvType ConvType)
        {
            bool Result = false;
            if (((byte)ConvType < 16) && ((AuditApp.AppUtils.ConversionIDs() & (1 << (byte)(ConvType))) != 0) && RePaths.Units.RePaths.GetYearConvTask(ConvType)) { Result = true; }
            else Result = false;
            return Result;
        }
        /// <summary>
        /// Builds the print tree of the active storage unit once and creates the full documentation
        /// PDF without external documents, with them, or both, according to the flags. Nothing
        /// happens when neither flag is set or there is no active unit.
        /// </summary>
        public static void YearConvertCreatePDF(TAuditConversion Self, TAskResultNewYearDocumentationPdf AskResultNewYearDocumentationPdf )
        {
            TAuditStorageUnit Vs=  AuditApp.ActiveStorageUnit;

            TPrintTreeRoot PrintTreeRoot ;

            if ( ( AskResultNewYearDocumentationPdf & TAskResultNewYearDocumentationPdf.nydoPdf ) != 0 ||
                 ( AskResultNewYearDocumentationPdf & TAskResultNewYearDocumentationPdf.nydoPdfWithExtDoc ) != 0 
               )
             if ( Vs != null )
               {
                // The tree is built from AuditApp's active storage unit, not from a storage unit
                // passed in.
                PrintTreeRoot = BuildPrintTreeUnit.Units.BuildPrintTreeUnit.BuildPrtTree(AuditApp.ActiveStorageUnit);
                if (PrintTreeRoot != null )
                {
                  if ( (AskResultNewYearDocumentationPdf & TAskResultNewYearDocumentationPdf.nydoPdf ) != 0 )
                          TPrintDlgForm.CreateFullDokPDF(TPrintDlgForm.qj.bzp, Vs, PrintTreeRoot, false );
                  if ( ( AskResultNewYearDocumentationPdf & TAskResultNewYearDocumentationPdf.nydoPdfWithExtDoc ) != 0 )
                          TPrintDlgForm.CreateFullDokPDF(TPrintDlgForm.qj.bzp, Vs, PrintTreeRoot, true );
                }
               }         
        }
        /// <summary>
        /// Re-aligns claims with post types after an audit-step template is inserted.
        /// </summary>
        public static void ValidateAfterInsertOfAuditStepTemplate(TAuditConversion Self, TBaseAppStorageUnit AppStorageUnit) => RemoveDuplicatedAccountClaims(Self, AppStorageUnit);
        /// <summary>
        /// Read-only view of the field set by InitCnv, ConvertFinancialYear or
        /// ClearUserDataInRemFile.
        /// </summary>
        [Browsable(false)]
        public TBaseAppStorageUnit AppStorageUnit { get => FAppStorageUnit; }
        /// <summary>
        /// This member and the ones below forward to TObjectHelper, passing this instance or Self.
        /// </summary>
        public void Free() => TObjectHelper.Free(this);
        [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public __na21253d601aa31a4612b438b ClassType() => TObjectHelper.ClassType(this);
        public static string ClassName(TAuditConversion Self) => TObjectHelper.ClassName(Self);
        public static bool ClassNameIs(TAuditConversion Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);
        [return: TAliasTypeAttribute(typeof(__na21253d601aa31a4612b438b))]
        public static __na21253d601aa31a4612b438b ClassParent(TAuditConversion Self) => TObjectHelper.ClassParent(Self);
        public static Type ClassInfo(TAuditConversion Self) => TObjectHelper.ClassInfo(Self);
        public static bool InheritsFrom(TAuditConversion Self, __na21253d601aa31a4612b438b AClass) => TObjectHelper.InheritsFrom(Self, AClass);
        public static System.Reflection.MemberInfo MethodAddress(TAuditConversion Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);
        public static string MethodName(TAuditConversion Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);
        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
        /// <summary>
        /// Decodes bytes with the platform default encoding; null gives an empty string.
        /// </summary>
        private static string AnsiToStr(byte[] AnsiData)
        {
            if (AnsiData == null) return "";
            return System.Text.Encoding.Default.GetString(AnsiData);
        }
        /// <summary>
        /// Inverse of AnsiToStr with the same encoding; null stays null.
        /// </summary>
        private static byte[] StrToAnsi(string Value)
        {
            if (Value == null) return null;
            return System.Text.Encoding.Default.GetBytes(Value);
        }
        /// <summary>
        /// Returns i1 if it is above 0 and i2 otherwise, even when i2 is 0 or negative: (0, 5)
        /// gives 5, (3, 5) gives 3 and (-1, -2) gives -2.
        /// </summary>
        private static int FirstPositive(int i1, int i2)
        {
            if (i1 > 0) return i1; else return i2;
        }
        /// <summary>
        /// Depth-first walk in which children are handled before the node itself. For a form item
        /// whose form is a company-description model containing an inherent-risk grid, the column
        /// is inserted at index 3.
        /// </summary>
        private static void AddAccountClaimInInherentRiskList_2_03Handler(TItemMd StartModel)
        {
            TMd vChildModel, AuditFormMd = null;
            if (StartModel != null)
            {
                int StopVal_1 = StartModel.ModelCount() - 1;
                for (int i = 0; i <= StopVal_1; i++)
                {
                    vChildModel = StartModel.GetModel(i);
                    AddAccountClaimInInherentRiskList_2_03Handler((TItemMd)(vChildModel));
                }
                if (StartModel is TMvFormItemMd)
                {
                    AuditFormMd = ((TMvFormItemMd)(StartModel)).GetAuditFormMd();
                    // FindModel with ref overwrites AuditFormMd with the grid when it is found, so
                    // the following cast applies to the grid, not the form.
                    if ((AuditFormMd != null) && (AuditFormMd is TMvCompanyDescriptionModel) && ((TMvCompanyDescriptionModel)(AuditFormMd)).FindModel("inherentrisk-grid", ref AuditFormMd, false))
                        ((TGridMd)(AuditFormMd)).InsertColumn(3, new TColMd("accountclaimconnection-str", new TStrMd("", "")));
                }
            }
        }
        /// <summary>
        /// A node marked SmallDocumentation is allowed minimal, limited and full documentation; any
        /// other node gets full only.
        /// </summary>
        private static void SetDocumentationAmountAccordingToSmallDocumentation(TItemMd aNode)
        {
            if (aNode.SmallDocumentation) TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.fs.bpg, aNode, TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited | TAmountOfDocumentationSet.amFull);
            else TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.fs.bpg, aNode, TAmountOfDocumentationSet.amFull);
        }
        /// <summary>
        /// Pre-order recursion: the node is set before its children, and a null node ends the
        /// branch.
        /// </summary>
        private static void ConvertSmallDocToAmountDocHandler(TItemMd ParentNode)
        {
            if (ParentNode != null)
            {
                SetDocumentationAmountAccordingToSmallDocumentation(ParentNode);
                int StopVal_2 = ParentNode.ModelCount() - 1;
                for (int i = 0; i <= StopVal_2; i++)
                    ConvertSmallDocToAmountDocHandler((TItemMd)(ParentNode.GetModel(i)));
            }
        }
        /// <summary>
        /// Clears the "checklist" grid of a model: every col-note and answer cell is emptied and
        /// every add-to-pm cell set to false. A missing column is skipped, and a model without the
        /// grid is left as it is.
        /// </summary>
        private static void ClearCheckListDataArray(TMd aChlModel)
        {
            TMd vTemplateMd;
            int vCheckCounter;
            TMd vModelInsideGrid = aChlModel.GetModelWithAddress("checklist");
            if (vModelInsideGrid != null)
            {
                vTemplateMd = vModelInsideGrid.GetModelWithAddress("col-note");
                if (vTemplateMd != null)
                {
                    int StopVal_1 = vTemplateMd.ModelCount() - 1;
                    for (vCheckCounter = 0; vCheckCounter <= StopVal_1; vCheckCounter++) ((TStrMd)(vTemplateMd.GetModel(vCheckCounter))).Value = "";
                }
                vTemplateMd = vModelInsideGrid.GetModelWithAddress("answer");
                if (vTemplateMd != null)
                {
                    int StopVal_2 = vTemplateMd.ModelCount() - 1;
                    for (vCheckCounter = 0; vCheckCounter <= StopVal_2; vCheckCounter++) ((TStrMd)(vTemplateMd.GetModel(vCheckCounter))).Value = "";
                }
                vTemplateMd = vModelInsideGrid.GetModelWithAddress("add-to-pm");
                if (vTemplateMd != null)
                {
                    int StopVal_3 = vTemplateMd.ModelCount() - 1;
                    for (vCheckCounter = 0; vCheckCounter <= StopVal_3; vCheckCounter++) ((TBoolMd)(vTemplateMd.GetModel(vCheckCounter))).Value = false;
                }
            }
        }
        /// <summary>
        /// Chooses which checklist grids to clear by form type: the evaluation and observation
        /// checklists of TItEnvironmentCompanyDescriptionModel, the significant checklist of
        /// TMvPreparationMeetingModel, nothing for TInformationSystemCompanyDescriptionModel, and
        /// the form's own checklist for any other type.
        /// </summary>
        private static void ClearCheckListData(TMd aFormItemModel)
        {
            if (aFormItemModel != null)
            {
                TMd CheckListModel;
                if (aFormItemModel is TItEnvironmentCompanyDescriptionModel)
                {
                    CheckListModel = aFormItemModel.GetModelWithAddress("evaluation-checklist");
                    if (CheckListModel != null)
                    {
                        ClearCheckListDataArray(CheckListModel);
                    }//if
                    CheckListModel = aFormItemModel.GetModelWithAddress("observation-checklist");
                    if (CheckListModel != null)
                    {
                        ClearCheckListDataArray(CheckListModel);
                    }//if
                }
                else if (aFormItemModel is TMvPreparationMeetingModel)
                {
                    CheckListModel = aFormItemModel.GetModelWithAddress("significant-checklist");
                    if (CheckListModel != null)
                    {
                        ClearCheckListDataArray(CheckListModel);
                    }//if
                }
                else if (!(aFormItemModel is TInformationSystemCompanyDescriptionModel)) ClearCheckListDataArray(aFormItemModel);
            }
        }
        /// <summary>
        /// Pre-order walk: each node's address is resolved to a model, which is cleared if it is an
        /// audit form, and then each child is visited; Data is passed by reference down every
        /// level.
        /// </summary>
        private static void ClearCheckListData_WalkThroughModel(ref TClearCheckListDataRecord Data, TItemMd Child)
        {
            TMd FindTMd;
            int vChildCounter;
            if (Child != null)
            {
                // The node's address is resolved in the main model manager; nodes without a form
                // are skipped, but their children are still walked.
                FindTMd = ((TAuditStorageUnit)(Data.AppStorageUnit)).ModelManager.GetModelWithAddress(Child.GetMvAddress());
                if ((FindTMd != null) && (FindTMd is TAuditFormMd)) ClearCheckListData((TAuditFormMd)(FindTMd));
                int StopVal_1 = Child.ModelCount() - 1;
                vChildCounter = 0;
                if (StopVal_1 >= vChildCounter)
                    do
                    {
                        ClearCheckListData_WalkThroughModel(ref Data, (TItemMd)(Child.GetModel(vChildCounter)));
                        vChildCounter++;
                    } while (vChildCounter <= StopVal_1);
            }
        }
    }
}
