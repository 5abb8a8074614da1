/*
 * Holds Norwegian-specific conversion steps that upgrade a stored audit file. They fill empty
 * documentation-level flags on work pages, rebuild key ratios from definition files packed in a
 * zip archive, rename child model ids and a staff role value, move or create analysis tree items,
 * and add models or grid columns that older files lack. Every method works on AppStorageUnit cast
 * to TAuditStorageUnit and finds its targets by fixed GUIDs, addresses or names. Most steps do
 * nothing when a target is not found. The class holds no fields of its own, so the only state the
 * steps share is the storage tree they change.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using AuditAppRes.Properties;
using AuditConversionUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using CustomDataRows;
using FinancialYearsManagerUnit;
using CYVEVIAZipFileUnit;
using CyveviaSystemTypes;
using MvCompanyDescriptionUnit;
using MvFundamentalDataUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvSummaryReviewUnit;
using MvUtilsUnit;
using NavigationViewTypesUnit;
using CountrySpecificBaseUnit;
using CountrySpecificNorUnit;
using GenericCheckListDocumentUnit;
using KeyRatioRowAttributeUnit;
using MvAssignmentEntryUnit;

namespace AuditConversionNorUnit
{
    public partial class TAuditConversionNor : AuditConversionUnit.TAuditConversion
    {
        /// <summary>
        /// Gives every page in two fixed folders of the examining stage the full set of
        /// documentation flags, but only when the page has none. The trial balance page always gets
        /// the full set.
        /// </summary>
        internal void SetAmountOfDocOnWorkPagesIfEmpty()
        {

            // Check all pages ind Analysis folder 


            TAuditStorageUnit AStorage = (TAuditStorageUnit)(AppStorageUnit);

            // The examining stage item is found by its text form and is the search root for both
            // folders.
            TItemMd ItemMd = TItemMd.FindProgramOrStageItemFromText(AStorage.GetTreeModel(true), TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asExamening));
            TItemMd tmpItemMd = (TItemMd)(ItemMd.FindModel("{5163AF39-4E2B-4AF2-B5FB-C39530B9BEE1}", false));
            TItemMd ItemFolder = (TItemMd)(tmpItemMd.FindModel("{C83351E8-03D9-4809-BB60-B80803644A98}", false));
            TItemMd ChildItemMd;
            {
                // Only the folder's direct children are visited; pages nested deeper keep their
                // flags.
                for (int i = 0; i <= ItemFolder.ModelCount() - 1; i += +1)
                {
                    ChildItemMd = (TItemMd)(ItemFolder.GetModel(i));
                    // Zero means no flag is set. A page that already has any flag, for example
                    // only amFull, is left exactly as it is.
                    if (ChildItemMd.AmountOfDocumentation == 0)
                    {
                        // The seven flags are OR-ed together, so the page is marked for every
                        // documentation level at once.
                        ChildItemMd.AmountOfDocumentation = TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited |
                        TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim |
                        TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc;
                    }
                }
            }

            // Check all pages ind Recocilation folder 
            tmpItemMd = (TItemMd)(ItemMd.FindModel("{1D5A7612-612A-4FFF-BAD7-EDF456CDB240}", false));
            // The stage item found at the start is reused as the root for the second folder's
            // lookup.
            ItemFolder = (TItemMd)(tmpItemMd.FindModel("{98CEEAE5-BA02-475E-A448-11B20D772FB2}", false));
            {
                for (int i = 0; i <= ItemFolder.ModelCount() - 1; i += +1)
                {
                    ChildItemMd = (TItemMd)(ItemFolder.GetModel(i));
                    if (ChildItemMd.AmountOfDocumentation == 0)
                    {
                        ChildItemMd.AmountOfDocumentation = TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited |
                        TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim |
                        TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc;
                    }
                }
            }

            // Check Trial Balance page
            ChildItemMd = TCommandItemMd.FindItemMdFromCommandName("ShowAccountBalanceView", AStorage);

            // This page is found by its command name across the whole storage, not under either
            // folder. A file without it is left unchanged.
            if (ChildItemMd != null)
            {
                // Unlike the folder pages, this value is overwritten whatever it was before.
                ChildItemMd.AmountOfDocumentation = TAmountOfDocumentationSet.amMinimal | TAmountOfDocumentationSet.amLimited |
                TAmountOfDocumentationSet.amFull | TAmountOfDocumentationSet.amFull_Min | TAmountOfDocumentationSet.amFull_Lim |
                TAmountOfDocumentationSet.amFull_Full | TAmountOfDocumentationSet.amFull_Acc;
            }

        }

        /// <summary>
        /// Rebuilds key ratios for the balance sheet and the income statement. Unless fromNew is
        /// set, it first deletes the listed ratio terms and calls ConvertKeyRatioCleanUpRows. It
        /// then loads each statement's definition file from ConvertAI.ztx, but only when that
        /// statement has rows, and applies it through ConvertKeyRatioReadFileInfo and
        /// ConvertKeyRatioApplyToRows. Finally it loads the default key ratios and registers up to
        /// six financial years.
        /// </summary>
        internal void ConvertKeyRatio(bool fromNew = false)
        {
            // AC carries the storage unit and the two string lists, and is passed by ref to each
            // helper so they all work on the same context.
            TConvertKeyRatioContext AC = default(TConvertKeyRatioContext);

            AC.AuditStorageUnit = ((TAuditStorageUnit)(AppStorageUnit));

            // When fromNew is true, the deletion and cleanup are skipped and only the rebuild
            // below runs.
            if ((fromNew == false))
            {
                // These terms are removed from the balance sheet manager's key ratio items by
                // exact, case-sensitive match on Term.
                string[] KRStrArray = new string[]{
        "B1",
        "B1.1",
        "B2.1",
        "B2.2",
        "B2.3",
        "B2.4",
        "B2.5",
        "B2.6",
        "B4",
        "B4.1",
        "B4.2",
        "B5",
        "B6",
        "B6.1"};

                DeleteKeyRatios(KRStrArray, AC.AuditStorageUnit.BalanceSheetDataRowManager);

                string[] KRNORStrArray = new string[]{
        "R1.1",
        "R1.2",
        "R2.1",
        "R2.2",
        "R2.3",
        "R3.1",
        "R4.1",
        "R4.2",
        "R5.1",
        "R6",
        "R7"};

                // The second term list is removed from the income statement manager in the same
                // way.
                DeleteKeyRatios(KRNORStrArray, AC.AuditStorageUnit.IncomeStatementDataRowManager);

                ConvertKeyRatioCleanUpRows(ref AC);

            }
            //Convert Key Ratios
            AC.FileInfoList = new TStringList();
            // Both lists are created here and freed in the finally block, so the helpers must not
            // keep references to them after this method returns.
            AC.RowAndKR_List = new TStringList();
            TFinancialYearsManager YearsManager = default(TFinancialYearsManager);
            // One memory stream is reused for both files; it is cleared after each load so the
            // second unzip does not append to the first.
            TMemoryStream ms = new TMemoryStream();
            try
            {
                // The archive is opened from the program folder, so the conversion depends on
                // ConvertAI.ztx being installed next to the program.
                CYVEVIAZipFileUnit.IZipFile zippedFile = TZipFileFactory.GetZipFile(TMEPGlobal.ProgramPath + "ConvertAI.ztx");
                // GetNextRow(null) yields the first row. Null means the manager has no rows, and
                // its definition file is then not read at all.
                RowUnit.TRow VR = AC.AuditStorageUnit.BalanceSheetDataRowManager.GetNextRow(null);
                if (VR != null)
                {
                    zippedFile.UnZip(ms, "KRBalanceSheet.txt");
                    // The stream is rewound to 0 so LoadFromStream reads the unzipped text from
                    // its start.
                    ms.Position = 0L;
                    AC.FileInfoList.LoadFromStream(ms);
                    ms.Clear();
                    // The file lines are parsed into the context first, then applied starting from
                    // the first row VR.
                    ConvertKeyRatioReadFileInfo(ref AC);
                    ConvertKeyRatioApplyToRows(ref AC, VR);
                }
                // Emptying the list keeps balance sheet lines out of the income statement parse.
                AC.FileInfoList.Clear();
                VR = AC.AuditStorageUnit.IncomeStatementDataRowManager.GetNextRow(null);
                if (VR != null)
                {
                    zippedFile.UnZip(ms, "KRIncomeStatement.txt");
                    ms.Position = 0L;
                    AC.FileInfoList.LoadFromStream(ms);
                    ms.Clear();
                    ConvertKeyRatioReadFileInfo(ref AC);
                    ConvertKeyRatioApplyToRows(ref AC, VR);
                }
                // The defaults are loaded only after both statements' rows have been converted.
                AC.AuditStorageUnit.KeyRatioManager.LoadDefaultKeyRatio(false, -1);
                YearsManager = AC.AuditStorageUnit.FinancialYears;
                {
                    // Math.Min caps the count at six. With 8 years, indexes 0 to 5 are added; with
                    // 3 years, 0 to 2; with none, the loop body never runs.
                    for (int i = 0; i <= Math.Min(YearsManager.Count, 6) - 1; i += +1)
                    {
                        // Each year's start and end dates are passed in index order.
                        AC.AuditStorageUnit.KeyRatioManager.AddFinancialYear(YearsManager.get_FinancialYears(i).GetStartDate(), YearsManager.get_FinancialYears(i).GetEndDate());
                    }
                }
            }
            finally
            {
                ((TStream)(ms)).Free();
                ((TStrings)(AC.FileInfoList)).Free();
                ((TStrings)(AC.RowAndKR_List)).Free();
            }
        }

        /// <summary>
        /// Deletes every key ratio item of RowManager whose Term equals one of Terms. A null Terms
        /// is treated as an empty array, so nothing is deleted.
        /// </summary>
        internal void DeleteKeyRatios([System.Runtime.InteropServices.In] string[] Terms, TCustomDataRowManager RowManager)
        {
            TKeyRatioRowAttributeMetaData RowAttribute = TKeyRatioRowAttributeMetaData.GetInstance(RowManager, true);

            {
                // The loop runs backwards so that deleting item i does not shift the indexes still
                // to be visited. For example, with items [B1, X, B2.1] and terms {B1, B2.1}: i=2
                // deletes B2.1, i=1 keeps X, i=0 deletes B1.
                for (int i = RowAttribute.KeyRatioItemsCount - 1; i >= +0; i += -1)
                {
                    string TempKRName = RowAttribute.get_KeyRatioItems(i).Term;
                    {
                        for (int j = 0; j <= ((Terms != null ? Terms.Length : 0)) - 1; j += +1)
                        {
                            // String.Compare without options is case-sensitive and culture-aware,
                            // and it returns 0 only on equality.
                            if (String.Compare(TempKRName, Terms[j]) == 0)
                            {
                                RowAttribute.DeleteKeyRatioItem(i);
                                // Leaving the inner loop after a deletion stops index i from being
                                // matched or deleted a second time.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Renames child model ids of the first year's bookkeeping-principles description model to
        /// the common names. Nothing happens if the model is not found.
        /// </summary>
        internal void BookkeepingPrinciplesNorToCommon()
        {

            TMvCompanyDescriptionModel CompanyDescriptionModel = TMvCompanyDescriptionModel.GetCompanyDescriptionModel(AppStorageUnit, "/root/years[1]/", "bookkeeping-principles") as TMvCompanyDescriptionModel;
            if (CompanyDescriptionModel != null)
            {
                // The 27 renames come in nine groups of three: a text memo, then its add-to-pm
                // flag, then its add-to-letter flag, each moved to a shared new suffix.
                CompanyDescriptionModel.RenameChildModelId("punctualtext-memo", "accounting-and-valuation-principles");
                CompanyDescriptionModel.RenameChildModelId("add-to-pm-description1", "add-to-pm-accounting-and-valuation-principles");
                CompanyDescriptionModel.RenameChildModelId("add-to-letter-description1", "add-to-letter-accounting-and-valuation-principles");
                CompanyDescriptionModel.RenameChildModelId("problems-memo", "accounting-issues");
                CompanyDescriptionModel.RenameChildModelId("add-to-pm-description2", "add-to-pm-accounting-issues");
                CompanyDescriptionModel.RenameChildModelId("add-to-letter-description2", "add-to-letter-accounting-issues");
                CompanyDescriptionModel.RenameChildModelId("consolidation-principlestext-memo", "related-parties");
                CompanyDescriptionModel.RenameChildModelId("add-to-pm-description3", "add-to-pm-related-parties");
                CompanyDescriptionModel.RenameChildModelId("add-to-letter-description3", "add-to-letter-related-parties");
                CompanyDescriptionModel.RenameChildModelId("other-principlestext-memo", "accounting-estimates");
                CompanyDescriptionModel.RenameChildModelId("add-to-pm-description4", "add-to-pm-accounting-estimates");
                CompanyDescriptionModel.RenameChildModelId("add-to-letter-description4", "add-to-letter-accounting-estimates");
                CompanyDescriptionModel.RenameChildModelId("unusual-text", "unusual-transactions");
                CompanyDescriptionModel.RenameChildModelId("add-to-pm-description5", "add-to-pm-unusual-transactions");
                CompanyDescriptionModel.RenameChildModelId("add-to-letter-description5", "add-to-letter-unusual-transactions");
                CompanyDescriptionModel.RenameChildModelId("fiscaltext-memo", "tax-issues");
                CompanyDescriptionModel.RenameChildModelId("add-to-pm-description6", "add-to-pm-tax-issues");
                CompanyDescriptionModel.RenameChildModelId("add-to-letter-description6", "add-to-letter-tax-issues");
                CompanyDescriptionModel.RenameChildModelId("chargetext-memo", "charge-issues");
                CompanyDescriptionModel.RenameChildModelId("add-to-pm-description7", "add-to-pm-charge-issues");
                CompanyDescriptionModel.RenameChildModelId("add-to-letter-description7", "add-to-letter-charge-issues");
                CompanyDescriptionModel.RenameChildModelId("audittext-memo", "audit-related-challenges");
                CompanyDescriptionModel.RenameChildModelId("add-to-pm-description8", "add-to-pm-audit-related-challenges");
                CompanyDescriptionModel.RenameChildModelId("add-to-letter-description8", "add-to-letter-audit-related-challenges");
                CompanyDescriptionModel.RenameChildModelId("conclusiontext-memo", "conclusion");
                CompanyDescriptionModel.RenameChildModelId("add-to-pm-description9", "add-to-pm-conclusion");
                CompanyDescriptionModel.RenameChildModelId("add-to-letter-description9", "add-to-letter-conclusion");
            }
        }

        /// <summary>
        /// Replaces one staff position value with another in the first year's assignment staff
        /// list. Only values that match the old text exactly are changed; all others stay.
        /// </summary>
        internal void RenameClientResponsible()
        {
            TMvAssignmentEntryModel AssignmentModel = TMvAssignmentEntryModel.GetAssignmentEntryModel(AppStorageUnit, "/root/years[1]/");
            if (AssignmentModel != null)
            {
                // This address reaches the position combo column of the staff list, and each of
                // its children is one staff entry's value.
                TMd StaffModels = AssignmentModel.GetModelWithAddress("assignmentstaff-model-endless/value-position-strcombo");
                if (StaffModels != null)
                {
                    for (int i = 0; i <= StaffModels.ModelCount() - 1; i += +1)
                    {
                        // Each child is cast to TStrMd, and the cast throws for a child of any
                        // other type.
                        TStrMd tmpStaffModel = (TStrMd)(StaffModels.GetModel(i));
                        if (String.Compare(tmpStaffModel.Value, "Oppdragsansvarlig revisor (AR)") == 0) tmpStaffModel.Value = "Klientansv./godkendt revisor(KA)";
                    }
                }

            }
        }

        /// <summary>
        /// Under the analysis folder, adds a head item with an import control. If the transaction
        /// analysis page exists, it is moved into that new head item.
        /// </summary>
        internal void CreateNewAnalysisMd()
        {
            TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);

            // The folder is looked up from the storage unit, while the page lookup below searches
            // the tree model.
            TItemMd tmpItemMd = TItemMd.FindItemMdFromGuid("{F246568A-C8F4-4662-B8A2-058A6333EEBC}", AuditStorageUnit);
            if (tmpItemMd != null)
            {
                // Always Add Root Ref Item 
                TItemMd tmpFolder = TNorCountrySpecific.AddAnalysisHeadItemMd(tmpItemMd, true);
                // The import control is attached to the head item just created, not to the
                // analysis folder itself.
                TNorCountrySpecific.AddImportControlToItemMd(tmpFolder);

                // Check if Transaction Analysis exists if so move it to top 
                TItemMd pageItemMd = TItemMd.FindItemMdFromGuid("{4EBE44A8-E938-433C-9069-1461104F8648}", AuditStorageUnit.GetTreeModel(true));
                if (pageItemMd != null)
                {
                    // The page is extracted from its current owner before it is added, so it never
                    // sits under two parents.
                    pageItemMd.Owner.ExtractModel(pageItemMd);
                    tmpFolder.AddModel(pageItemMd, true);
                }
            }
        }

        /// <summary>
        /// Gives the transaction analysis test page its new caption and moves it to the first
        /// position in the analysis folder.
        /// </summary>
        internal void MoveAndRenameTaTestPage()
        {
            TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            TItemMd PageItemMd = TItemMd.FindItemMdFromGuid("{4EBE44A8-E938-433C-9069-1461104F8648}", AppStorageUnit);
            if (PageItemMd != null)
            {
                //Rename to new Stdformat.
                PageItemMd.Caption = "Transaksjonsanalyse - Test av konteringsmønster";
                // The caption is already changed at this point, even if the analysis folder turns
                // out to be missing.
                TItemMd AnalysisFolder = TItemMd.FindItemMdFromGuid("{F246568A-C8F4-4662-B8A2-058A6333EEBC}", AppStorageUnit);
                if (AnalysisFolder != null)
                {
                    PageItemMd.Owner.ExtractModel(PageItemMd);
                    // Index 0 puts the page ahead of all the folder's existing children.
                    AnalysisFolder.InsertModel(0, PageItemMd, true);
                }
            }
        }

        /// <summary>
        /// Switches one tree item from the "Summary Review" form id to the documentation guide
        /// model class.
        /// </summary>
        internal void Cnv2021_7_TO_2021_8()
        {

            TAuditStorageUnit AStorage = (TAuditStorageUnit)(AppStorageUnit);

            TItemMd ItemMd = TItemMd.FindItemMdFromGuid("{7BA7A806-CAA3-4E16-9E40-122893B74339}", ((TAuditStorageUnit)(AppStorageUnit)).GetTreeModel(true));

            // The as cast yields null for items that are not form items, so those items are
            // skipped along with missing ones.
            TMvFormItemMd tmpItemMd = ItemMd as TMvFormItemMd;

            //if changed from dokumentationsveileder to dokumentasjon
            if ((tmpItemMd != null) && (String.Compare(tmpItemMd.FormId, "Summary Review") == 0))
            {
                // The form id is cleared and the model class name is set, so the item is no longer
                // tied to the "Summary Review" form id.
                tmpItemMd.FormId = "";
                tmpItemMd.AuditFormMdStr = "TMvDocumentationGuideModel";
            }
        }

        /// <summary>
        /// Converts the summary review tree item and form model, then adds every missing child to
        /// the conclusion stage's summary review model. After that it runs EqualCnv2021_6_TO_2021_7
        /// and adjusts two grids in the first year's fundamental data.
        /// </summary>
        internal void Cnv2021_5_TO_2021_7()
        {
            TAuditStorageUnit AStorage = (TAuditStorageUnit)(AppStorageUnit);

            // The tree item and form model are converted from the summary-review-one model to the
            // summary review model before the summary model is looked up below.
            CnvTreeItemAndFormModel(TMvSummaryReviewOneModel.Meta.Instance, TMvSummaryReviewOneModel.Meta.Instance.HardCodedFormId(), "", TMvSummaryReviewModel.Meta.Instance);

            // The conclusion stage item is found by its text form and used as the root for the
            // form item search.
            TItemMd ItemMd = TItemMd.FindProgramOrStageItemFromText(((TAuditStorageUnit)(AppStorageUnit)).AuditManager.GetTreeModel(true), TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asConclusion));

            ItemMd = TItemMd.FindItemMdFromGuid("{8459637E-BFC1-44C1-9B9B-563BDFDA7B59}", ItemMd);

            TMvFormItemMd tmpItemMd = (TMvFormItemMd)(TItemMd.FindItemMdFromGuid("{8459637E-BFC1-44C1-9B9B-563BDFDA7B59}", ItemMd));
            if (tmpItemMd != null)
            {
                TMvSummaryReviewModel SummaryReviewModel = TMvSummaryReviewModel.GetSummaryModel(TMvSummaryReviewModel.Meta.Instance, tmpItemMd);
                if (SummaryReviewModel != null)
                {
                    // Each child is added only when its address is absent, so existing text is
                    // kept and running the step again adds nothing twice.
                    if (SummaryReviewModel.GetModelWithAddress("significant-memo") == null) SummaryReviewModel.AddModel(new TStrMd("significant-memo", ""), true);
                    if (SummaryReviewModel.GetModelWithAddress("summation-memo") == null) SummaryReviewModel.AddModel(new TStrMd("summation-memo", ""), true);

                    // Add Boolean to identify if optional text is to be added to letter.
                    // (Text isn't added by default, as in I.S.A.). 
                    if (SummaryReviewModel.GetModelWithAddress("add-to-pm-summary") == null) SummaryReviewModel.AddModel(new TBoolMd("add-to-pm-summary", false, true), true);
                    if (SummaryReviewModel.GetModelWithAddress("add-to-letter-summary") == null) SummaryReviewModel.AddModel(new TBoolMd("add-to-letter-summary", false, true), true);
                    if (SummaryReviewModel.GetModelWithAddress("add-to-modified-summary") == null) SummaryReviewModel.AddModel(new TBoolMd("add-to-modified-summary", false, true), true);

                    if (SummaryReviewModel.GetModelWithAddress("add-to-pm-conclusion2") == null) SummaryReviewModel.AddModel(new TBoolMd("add-to-pm-conclusion2", false, true), true);
                    if (SummaryReviewModel.GetModelWithAddress("add-to-letter-conclusion2") == null) SummaryReviewModel.AddModel(new TBoolMd("add-to-letter-conclusion2", false, true), true);
                    if (SummaryReviewModel.GetModelWithAddress("add-to-modified-conclusion2") == null) SummaryReviewModel.AddModel(new TBoolMd("add-to-modified-conclusion2", false, true), true);

                    if (SummaryReviewModel.GetModelWithAddress("summation-last-year") == null) SummaryReviewModel.AddModel(new TStrMd("summation-last-year", ""), true);
                    if (SummaryReviewModel.GetModelWithAddress("affirmation-memo") == null) SummaryReviewModel.AddModel(new TStrMd("affirmation-memo", ""), true);
                    if (SummaryReviewModel.GetModelWithAddress("conclusionofrisk-memo") == null) SummaryReviewModel.AddModel(new TStrMd("conclusionofrisk-memo", ""), true);
                    if (SummaryReviewModel.GetModelWithAddress("conclusionofrisk-memo-last-year") == null) SummaryReviewModel.AddModel(new TStrMd("conclusionofrisk-memo-last-year", ""), true);
                    if (SummaryReviewModel.GetModelWithAddress("minutes-memo") == null) SummaryReviewModel.AddModel(new TStrMd("minutes-memo", ""), true);
                    if (SummaryReviewModel.GetModelWithAddress("minutes-last-year") == null) SummaryReviewModel.AddModel(new TStrMd("minutes-last-year", ""), true);
                    if (SummaryReviewModel.GetModelWithAddress("update-memo") == null) SummaryReviewModel.AddModel(new TStrMd("update-memo", ""), true);
                    if (SummaryReviewModel.GetModelWithAddress("update-last-year") == null) SummaryReviewModel.AddModel(new TStrMd("update-last-year", ""), true);
                    if (SummaryReviewModel.GetModelWithAddress("summary-memo") == null) SummaryReviewModel.AddModel(new TStrMd("summary-memo", ""), true);
                    if (SummaryReviewModel.GetModelWithAddress("summary-last-year") == null) SummaryReviewModel.AddModel(new TStrMd("summary-last-year", ""), true);
                    if (SummaryReviewModel.GetModelWithAddress("conclusion-memo") == null) SummaryReviewModel.AddModel(new TStrMd("conclusion-memo", ""), true);
                    if (SummaryReviewModel.GetModelWithAddress("conclusion-last-year") == null) SummaryReviewModel.AddModel(new TStrMd("conclusion-last-year", ""), true);
                    if (SummaryReviewModel.GetModelWithAddress("conclusion-caption") == null) SummaryReviewModel.AddModel(new TStrMd("conclusion-caption", ""), true);

                    // Meeting notes
                    if (SummaryReviewModel.GetModelWithAddress("meeting-notes") == null) SummaryReviewModel.AddModel(new TStrMd("meeting-notes", ""), true);
                    if (SummaryReviewModel.GetModelWithAddress("meeting-notes-last-year") == null) SummaryReviewModel.AddModel(new TStrMd("meeting-notes-last-year", ""), true);

                    if (SummaryReviewModel.GetModelWithAddress("changes-memo") == null) SummaryReviewModel.AddModel(new TStrMd("changes-memo", ""), true);
                }
            }
            // This runs after the summary children are added, even when the summary form or its
            // model was not found.
            EqualCnv2021_6_TO_2021_7();

            TMvFundamentalDataModel FundamentalDataModel = TMvFundamentalDataModel.GetFundamentalModel(TMvFundamentalDataModel.Meta.Instance, AStorage, "/root/years[1]/");

            if (FundamentalDataModel != null)
            {
                // The investments grid gets a new top row, and the investmenttype cell of row
                // index 1 is set to TMvUtil.SpaceStr. This step has no presence check, unlike the
                // ones above.
                TGridMd TheGridMd = (TGridMd)(FundamentalDataModel.GetModelWithAddress("investments"));
                TheGridMd.InsertRow(0);
                TMvUtil.SetGridCell(TheGridMd, "investmenttype", 1, MvUtilsUnit.TMvUtil.SpaceStr);

                TGridMd RealOwnersGridMd = (TGridMd)(FundamentalDataModel.GetModelWithAddress("realowners"));
                // A real owners grid with no rows gets one empty row; a grid that already has rows
                // is left as it is.
                if ((RealOwnersGridMd != null) && ((RealOwnersGridMd.RowCount() == 0))) RealOwnersGridMd.AddRow();
            }
        }

        /// <summary>
        /// Renames the import control item and extends the real owners grid with five text columns
        /// and a pep flag column. Each new column is then padded with one empty cell per existing
        /// owner.
        /// </summary>
        internal void Cnv2020_7_TO_2021_5()
        {
            TAuditStorageUnit AStorageUnit = (TAuditStorageUnit)(AppStorageUnit);

            TItemMd ItemMd = TItemMd.FindItemMdFromGuid("{7F96102D-8FBB-473F-8370-63F629B93EC0}", AStorageUnit);

            if (ItemMd != null)
            {
                ItemMd.Caption = "Importkontroll";
            }

            //Add ssn to realowner

            TMvFundamentalDataModel FundamentalDataModel = TMvFundamentalDataModel.GetFundamentalModel(TMvFundamentalDataModel.Meta.Instance, AStorageUnit, "/root/years[1]/");

            if (FundamentalDataModel != null)
            {
                TGridMd RealOwnersGrid = (TGridMd)(FundamentalDataModel.GetModelWithAddress("realowners"));
                if (RealOwnersGrid != null)
                {
                    // The inserts use consecutive indexes 2 to 6, so ssn, adr, pnr, city and
                    // country follow the grid's first two columns in that order, and pep is
                    // appended last.
                    RealOwnersGrid.InsertModel(2, new TColMd("ssn", new TStrMd("", "")), true);
                    RealOwnersGrid.InsertModel(3, new TColMd("adr", new TStrMd("", "")), true);
                    RealOwnersGrid.InsertModel(4, new TColMd("pnr", new TStrMd("", "")), true);
                    RealOwnersGrid.InsertModel(5, new TColMd("city", new TStrMd("", "")), true);
                    RealOwnersGrid.InsertModel(6, new TColMd("country", new TStrMd("", "")), true);
                    RealOwnersGrid.AddModel(new TColMd("pep", new TBoolMd("", false, true)), true);

                    // The row count is taken from the name column's child count, since each column
                    // holds one child per row.
                    TColMd NameModel = (TColMd)(RealOwnersGrid.GetModelWithAddress("name"));
                    if (NameModel != null)
                    {
                        int RowCount = NameModel.ModelCount();
                        TColMd SSNModel = (TColMd)(RealOwnersGrid.GetModelWithAddress("ssn"));
                        TColMd ADRModel = (TColMd)(RealOwnersGrid.GetModelWithAddress("adr"));
                        TColMd PNRModel = (TColMd)(RealOwnersGrid.GetModelWithAddress("pnr"));
                        TColMd CityModel = (TColMd)(RealOwnersGrid.GetModelWithAddress("city"));
                        TColMd CountryModel = (TColMd)(RealOwnersGrid.GetModelWithAddress("country"));
                        TColMd PepModel = (TColMd)(RealOwnersGrid.GetModelWithAddress("pep"));
                        if (NameModel != null)
                        {
                            {
                                // With 3 existing owners, each of the six new columns gets 3
                                // cells, so every column keeps the same length as name.
                                for (int i = 0; i <= RowCount - 1; i += +1)
                                {
                                    SSNModel.AddModel(new TStrMd("", ""), true);
                                    ADRModel.AddModel(new TStrMd("", ""), true);
                                    PNRModel.AddModel(new TStrMd("", ""), true);
                                    CityModel.AddModel(new TStrMd("", ""), true);
                                    CountryModel.AddModel(new TStrMd("", ""), true);
                                    // Pep cells start as false, unlike the text cells, which start
                                    // as empty strings.
                                    PepModel.AddModel(new TBoolMd("pep", false, true), true);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the generic checklist form item for the covid subsidy to the checklists folder, but
        /// only if no item with its GUID exists yet.
        /// </summary>
        internal void Cnv2020_4_TO_2020_7()
        {

            TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            TItemMd item = TItemMd.FindItemMdFromGuid("{DC2DB2C1-7414-4C91-B00A-C7FDB9E41FFF}", AuditStorageUnit);
            if (item == null)
            {
                TItemMd tmpItemMd = TItemMd.FindItemMdFromGuid("{C98AC448-5B6B-4EB2-9E6B-EE80B175DB99}", AuditStorageUnit);
                // The new item is created with the same GUID that the lookup above searches for,
                // so a second run finds it and adds nothing. SetAmountOfDocumentation with fsAdd
                // adds amFull to its flags.
                if (tmpItemMd != null)
                    tmpItemMd.AddModel(TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.FuncSetBit.fsAdd, new TMvFormItemMd(TMd.ClassName(TGenericCheckListModel.Metaclass.Instance), "covid19comp", "Tilskudd foretak med stort omsetningsfall, Korona-tilskudd", 0, "{DC2DB2C1-7414-4C91-B00A-C7FDB9E41FFF}", false, false, TItemType.itFormWithAddress, true, TVisible.vPinVisible), TAmountOfDocumentationSet.amFull), true);


            }
        }

        /// <summary>
        /// Adds the same covid checklist item as the step above, without first checking whether
        /// that item already exists.
        /// </summary>
        internal void Cnv2020_1_TO_2020_4()
        {

            // Add Generic Check list Covid-19 

            TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)(AppStorageUnit);
            TItemMd CheckListsItemMdTmp = TItemMd.FindItemMdFromGuid("{C98AC448-5B6B-4EB2-9E6B-EE80B175DB99}", AuditStorageUnit);
            // The item is added only when the checklists folder is found; otherwise this step
            // changes nothing.
            if (CheckListsItemMdTmp != null)
                CheckListsItemMdTmp.AddModel(TBaseCountrySpecific.SetAmountOfDocumentation(TBaseCountrySpecific.FuncSetBit.fsAdd, new TMvFormItemMd(TMd.ClassName(TGenericCheckListModel.Metaclass.Instance), "covid19comp", "Tilskudd foretak med stort omsetningsfall, Korona-tilskudd", 0, "{DC2DB2C1-7414-4C91-B00A-C7FDB9E41FFF}", false, false, TItemType.itFormWithAddress, true, TVisible.vPinVisible), TAmountOfDocumentationSet.amFull), true);



        }
    }
}
