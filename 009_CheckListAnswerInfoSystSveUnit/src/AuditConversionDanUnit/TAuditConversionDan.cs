/*
 * Upgrades stored Danish audit data through three successive conversion steps, each named
 * Cnv…_TO_…, working on the shared AppStorageUnit cast to TAuditStorageUnit. Cnv2021_5_TO_2021_6
 * adds one entry to a COVID end-state checklist. Cnv2021_6_TO_2021_7 refreshes a template, adds
 * grid rows, inserts and moves navigation-tree workpaper items and rewrites their
 * amount-of-documentation sets. Cnv2021_7_TO_2021_8 sets post materiality from the
 * company-description list, using PostHasOpeningOrClosingBalance, which relies on
 * GetPostAccountTypes, to decide whether a high-materiality post no longer on that list is
 * downgraded.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace AuditConversionDanUnit
{
	// ***  Unit AuditConversionDanUnit  ***

    public partial class TAuditConversionDan : AuditConversionUnit.TAuditConversion
    {
        /// <summary>
        /// Returns true when the post has a nonzero opening or closing balance after rounding to
        /// whole units. It first reads the period end and start totals from a freshly built account
        /// grid model for the post. Only when both of those round to zero does it sum the accounts'
        /// UB values directly. Example: grid totals 0.4 and -0.3 both round to 0, so it falls back
        /// to the accounts; if those sum to 120.6 and 0, the result is 121 and 0, so it returns
        /// true.
        /// </summary>
        internal bool PostHasOpeningOrClosingBalance(MvAuditStepModelsUnit.TPostMd PostMd)
        {
            bool PostHasOpeningOrClosingBalance = false;
            // iCounter is the account index in the fallback loop; the two UB variables hold the
            // rounded closing (current) and opening (previous) totals.
            int iCurrentUB = 0, iPreviousUB = 0, iCounter = 0;
            MvModelUnit.TMd mdPostModel = default(MvModelUnit.TMd);
            AccountUnit.IAccountList AccountList = null;
            // The post-to-account mapping comes from the storage, so the fallback sees the same
            // accounts the storage holds for this post id.
            AccountUnit.IPostAccountList PostAccountList = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).PostAccountList;
            // The grid model is built only for the account types that GetPostAccountTypes returns
            // for this post, so a balance post and an income post are summed over different
            // account kinds.
            mdPostModel = AccountRowModelCollectUnit.TAccountRowModelCollect.CreateAccountGridModel(AccountRowModelCollectUnit.TAccountRowModelCollect.ic.brp, this.AppStorageUnit, GetPostAccountTypes(PostMd.Id), PostMd.Id);
            // Math.Round uses banker's rounding, so a total of exactly 0.5 becomes 0 and counts as
            // no balance, while 1.5 becomes 2.
            iCurrentUB = (int)Math.Round(((MvModelUnit.TFloatMd)mdPostModel.GetModelWithAddress("periodendsum-floatedit")).Value);
            iPreviousUB = (int)Math.Round(((MvModelUnit.TFloatMd)mdPostModel.GetModelWithAddress("periodstartsum-floatedit")).Value);
            // The fallback runs only when both grid totals are zero; a single nonzero grid total
            // is enough and the accounts are not read.
            if (iCurrentUB == 0 && iPreviousUB == 0)
            {
                double sumCurrentUB = 0;
                double sumPreviousUB = 0;
                // A null list leaves both sums at 0, so a post with no account list and zero grid
                // totals returns false.
                AccountList = PostAccountList.GetAccountList(PostMd.Id);
                if (AccountList != null)
                {
                    var wl_To = AccountList.GetAccountCount() - 1;
                    for (iCounter = 0; iCounter <= wl_To; iCounter++)
                    {
                        // GetUB(1) feeds the closing sum and GetUB(2) the opening sum, matching
                        // the end and start grid fields read above.
                        sumCurrentUB += AccountList.GetAccount(iCounter).GetUB(1);
                        sumPreviousUB += AccountList.GetAccount(iCounter).GetUB(2);
                    }
                }
                // Sums are rounded only after adding every account, so small values that cancel
                // out or stay below 0.5 in total still give zero.
                iCurrentUB = (int)Math.Round(sumCurrentUB);
                iPreviousUB = (int)Math.Round(sumPreviousUB);
            }
            // Both totals must be zero for false; either one alone being nonzero makes the post
            // count as having a balance.
            if (iCurrentUB == 0 && iPreviousUB == 0)
            {
                PostHasOpeningOrClosingBalance = false;
            }
            else
            {
                PostHasOpeningOrClosingBalance = true;
            }

            return PostHasOpeningOrClosingBalance;
        }
        /// <summary>
        /// Maps the post's single account type to the matching set value used by the account grid
        /// builder. Only pacBalance and pacIncome are mapped; any other type returns the set type's
        /// default value. The type lookup may run twice, once per branch, with the same arguments.
        /// </summary>
        internal ReTypes.TPostAccountTypeSet GetPostAccountTypes(string PostId)
        {
            ReTypes.TPostAccountTypeSet GetPostAccountTypes = default(ReTypes.TPostAccountTypeSet);
            // The first lookup decides the balance case; if it fails, the same call is repeated
            // for the income case.
            if (MvWorkPaperUnit.TMvWorkPaperModel.GetPostAccountType(MvWorkPaperUnit.TMvWorkPaperModel.hz.brn, this.AppStorageUnit, PostId) == ReTypes.TPostAccountType.pacBalance) GetPostAccountTypes = ReTypes.TPostAccountTypeSet.pacBalance;
            else if (MvWorkPaperUnit.TMvWorkPaperModel.GetPostAccountType(MvWorkPaperUnit.TMvWorkPaperModel.hz.brn, this.AppStorageUnit, PostId) == ReTypes.TPostAccountType.pacIncome) GetPostAccountTypes = ReTypes.TPostAccountTypeSet.pacIncome;
            return GetPostAccountTypes;
        }
        /// <summary>
        /// Rebuilds post materiality from the post ids listed under the first year's
        /// company-description model. A listed post becomes high materiality with obligatory
        /// substantive testing. A post that is not listed but is already high is set to blank only
        /// if PostHasOpeningOrClosingBalance reports no balance, so high posts with a balance keep
        /// their setting. Posts that are not listed and not high are left alone. If the description
        /// model is missing or yields no ids, no post is changed.
        /// </summary>
        internal void Cnv2021_7_TO_2021_8()
        {
            MvAuditStepModelsUnit.TPostMd oCurrentPost = default(MvAuditStepModelsUnit.TPostMd);
            Borland.Vcl.TStringList obMaterialityPostList = default(Borland.Vcl.TStringList);
            AuditStorageUnit.TAuditStorageUnit auditStorage = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
            MvFundamentalDataUnit.TMvFundamentalDataModel objFundamental = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.Meta.Instance, auditStorage, "/root/years[1]/");
            // The address fixes the conversion to the first year entry; later years are not read
            // here.
            MvModelUnit.TMd mdMaterialityList = auditStorage.ModelManager.GetModelWithAddress("/root/years[1]/company-description");
            string csMaterialityPostList = "";
            if (((mdMaterialityList) != null))
            {
                var wl_To2 = mdMaterialityList.ModelCount() - 1;
                for (int i = 0; i <= wl_To2; i++)
                {
                    // Each child of the description model is turned back into a post id; children
                    // that yield an empty id are skipped by the next line.
                    var sPostId = RevertVisualPostIdToPostId(auditStorage, mdMaterialityList.GetModel(i));
                    // Builds a comma-joined id string without a leading comma. Example: ids "A",
                    // "", "B" give "A,B".
                    if ((sPostId ?? "").Length > 0) if ((csMaterialityPostList ?? "").Length > 0) csMaterialityPostList += "," + sPostId; else csMaterialityPostList = sPostId;
                }
                try
                {
                    // The string list is created inside the try, so the finally block below frees
                    // it however the post loop ends.
                    obMaterialityPostList = new Borland.Vcl.TStringList();
                    // With an empty id string the post list is never fetched, so nothing is
                    // changed.
                    if ((csMaterialityPostList ?? "").Length > 0)
                    {
                        // CommaText splits the joined string back into one list entry per id for
                        // the matching loop below.
                        obMaterialityPostList.CommaText = csMaterialityPostList;
                        // The second argument 1 selects which audit post list is converted; each
                        // entry is cast to TPostMd below.
                        MvModelUnit.TMd auditPostList = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(auditStorage, 1);
                        var wl_To3 = auditPostList.ModelCount() - 1;
                        for (int i = 0; i <= wl_To3; i++)
                        {
                            bool bHighMateriality = false;
                            oCurrentPost = (MvAuditStepModelsUnit.TPostMd)auditPostList.GetModel(i);
                            var wl_To4 = obMaterialityPostList.Count - 1;
                            // Linear search over the listed ids; the first exact match ends it, so
                            // duplicate ids in the list have no extra effect.
                            for (int j = 0; j <= wl_To4; j++)
                            {
                                var sCurrentMateriality = obMaterialityPostList[j];
                                // CompareOrdinal makes the match exact and case-sensitive, so "a1"
                                // does not match "A1".
                                if (string.CompareOrdinal(oCurrentPost.Id ?? "", sCurrentMateriality ?? "") == 0) { bHighMateriality = true; break; }
                            }
                            if (bHighMateriality)
                            {
                                // Listed posts are forced to high materiality and obligatory
                                // substantive testing whatever they held before.
                                oCurrentPost.Materiality = MvAuditStepModelsUnit.TMateriality.mtHigh;
                                oCurrentPost.SubstantiveTesting = MvAuditStepModelsUnit.TSubstantiveTesting.stObligatory;
                            }
                            else if ((oCurrentPost.Materiality == MvAuditStepModelsUnit.TMateriality.mtHigh && !PostHasOpeningOrClosingBalance(oCurrentPost)))
                            {
                                // Example: listed ids "A,B"; post C is high with zero rounded
                                // balances, so it becomes blank; post D is high with a closing
                                // balance of 500, so it stays high.
                                oCurrentPost.Materiality = MvAuditStepModelsUnit.TMateriality.mtBlank;
                            }
                        }
                    }
                }
                finally
                {
                    // Frees the string list whether the post loop finishes or throws.
                    obMaterialityPostList.Free();
                }
            }
        }
        /// <summary>
        /// Applies the changes for this step in a fixed order. EqualCnv2021_6_TO_2021_7 runs first,
        /// then the assignment-entry template refresh, then grid rows in the first year's
        /// fundamental data, then navigation-tree inserts and moves found by GUID, and last the
        /// amount-of-documentation edits. Each tree change is skipped when its target node is not
        /// found.
        /// </summary>
        internal void Cnv2021_6_TO_2021_7()
        {
            MvNavigationTreeUnit.TItemMd imdInsert = default(MvNavigationTreeUnit.TItemMd);
            AuditStorageUnit.TAuditStorageUnit auditStorage = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
            EqualCnv2021_6_TO_2021_7();
            MvFundamentalDataUnit.TMvFundamentalDataModel objFundamental = default(MvFundamentalDataUnit.TMvFundamentalDataModel);
            // Looks up the assignment-entry form item by its class's hard-coded form id; the
            // template update below runs only if both the item and its model exist.
            MvNavigationTreeUnit.TMvFormItemMd objAssignmentEntry = auditStorage.AuditManager.FindTreeItemMd(MvAssignmentEntryUnit.TMvAssignmentEntryModel.Metaclass.Instance, MvAssignmentEntryUnit.TMvAssignmentEntryModel.Metaclass.Instance.HardCodedFormId());
            if (((objAssignmentEntry) != null))
            {
                MvModelUnit.TMd objModel = MvAssignmentEntryUnit.TMvAssignmentEntryModel.GetAssignmentEntryModel(objAssignmentEntry);
                // Updates the "AssignmentEntry.xcl" template from the assignment entry model taken
                // from the tree item.
                if (((objModel) != null)) ExtentEndlessFrameUnit.TExtentEndlessFrame.UpdateTemplateFile(ExtentEndlessFrameUnit.TExtentEndlessFrame.MetaTExtentEndlessFrame.Instance, auditStorage, "AssignmentEntry.xcl", objModel);
            }
            objFundamental = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.Meta.Instance, auditStorage, "/root/years[1]/");
            MvModelUnit.TGridMd objInvestments = default(MvModelUnit.TGridMd);
            objInvestments = (MvModelUnit.TGridMd)objFundamental.GetModelWithAddress("investments");
            // The row is inserted at index RowCount()-1, and the cell is then written at the new
            // last index. Example: with 3 rows the insert is at index 2, and after it
            // "Kapitalandele" goes to row 3.
            objInvestments.InsertRow(objInvestments.RowCount() - 1);
            MvUtilsUnit.TMvUtil.SetGridCell(objInvestments, "investmenttype", objInvestments.RowCount() - 1, "Kapitalandele");
            // The fundamental model is fetched again for the same first-year address before the
            // real-owners grid is used.
            objFundamental = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.Meta.Instance, auditStorage, "/root/years[1]/");
            MvModelUnit.TGridMd objRealOwners = default(MvModelUnit.TGridMd);
            if (objFundamental != null)
            {
                objRealOwners = (MvModelUnit.TGridMd)objFundamental.GetModelWithAddress("realowners");
                // Adds a row only when the grid is empty, so the real-owners grid holds at least
                // one row and existing rows are kept.
                if (objRealOwners != null && objRealOwners.RowCount() == 0) objRealOwners.AddRow();
            }
            // This node is used below as the parent from which one item is moved.
            MvNavigationTreeUnit.TItemMd objHandlingWorkpapers = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{5163AF39-4E2B-4AF2-B5FB-C39530B9BEE1}", auditStorage);
            imdInsert = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{C83351E8-03D9-4809-BB60-B80803644A98}", auditStorage);
            if (((imdInsert) != null))
            {
                // Inserts a new workpaper item at child index 1 of the node found above. Each item
                // below is an analyze workpaper with its own GUID, carrying the same documentation
                // set, which includes amTaxcre. The calls must stay in this order: each insert
                // shifts later children, so indexes 1, 2, 3, 5, 6, 9, 10, 11 and 17 are positions
                // counted after the earlier inserts of this block.
                imdInsert.InsertModel(1, (MvModelUnit.TMd)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.fs.bpg, new MvNavigationTreeUnit.TWorkpaperItemMd("10A", ReTypes.TMvWorkPaperKind.mpkAnalyze, -1, "{872d6423-07eb-474e-86d2-b637bf621230}", false, MvNavigationTreeUnit.TItemType.itemStandard, true), (MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre)), true);
                imdInsert.InsertModel(2, (MvModelUnit.TMd)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.fs.bpg, new MvNavigationTreeUnit.TWorkpaperItemMd("10B", ReTypes.TMvWorkPaperKind.mpkAnalyze, -1, "{e276509d-9ece-4dbe-8fe2-4fa29cf1e403}", false, MvNavigationTreeUnit.TItemType.itemStandard, true), (MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre)), true);
                imdInsert.InsertModel(3, (MvModelUnit.TMd)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.fs.bpg, new MvNavigationTreeUnit.TWorkpaperItemMd("10C", ReTypes.TMvWorkPaperKind.mpkAnalyze, -1, "{311eeccc-242f-40e7-8903-aa71293ceec8}", false, MvNavigationTreeUnit.TItemType.itemStandard, true), (MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre)), true);
                // Index 4 is skipped, so one existing child stays between the 10C item and the 11A
                // item.
                imdInsert.InsertModel(5, (MvModelUnit.TMd)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.fs.bpg, new MvNavigationTreeUnit.TWorkpaperItemMd("11A", ReTypes.TMvWorkPaperKind.mpkAnalyze, -1, "{5a769eaf-b0b0-4780-bb31-5e7164556e2b}", false, MvNavigationTreeUnit.TItemType.itemStandard, true), (MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre)), true);
                imdInsert.InsertModel(6, (MvModelUnit.TMd)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.fs.bpg, new MvNavigationTreeUnit.TWorkpaperItemMd("11B", ReTypes.TMvWorkPaperKind.mpkAnalyze, -1, "{8e6b01c8-5f52-4dcf-b2b4-8d4ab75546d3}", false, MvNavigationTreeUnit.TItemType.itemStandard, true), (MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre)), true);
                imdInsert.InsertModel(9, (MvModelUnit.TMd)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.fs.bpg, new MvNavigationTreeUnit.TWorkpaperItemMd("12C", ReTypes.TMvWorkPaperKind.mpkAnalyze, -1, "{def72405-45fa-42e2-8e08-eb0423324e2b}", false, MvNavigationTreeUnit.TItemType.itemStandard, true), (MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre)), true);
                imdInsert.InsertModel(10, (MvModelUnit.TMd)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.fs.bpg, new MvNavigationTreeUnit.TWorkpaperItemMd("12D", ReTypes.TMvWorkPaperKind.mpkAnalyze, -1, "{cc175843-5507-4f1b-9d57-6cd6093e0499}", false, MvNavigationTreeUnit.TItemType.itemStandard, true), (MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre)), true);
                imdInsert.InsertModel(11, (MvModelUnit.TMd)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.fs.bpg, new MvNavigationTreeUnit.TWorkpaperItemMd("12E", ReTypes.TMvWorkPaperKind.mpkAnalyze, -1, "{243fc38c-9a23-495a-9caa-f517e8e1bab0}", false, MvNavigationTreeUnit.TItemType.itemStandard, true), (MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre)), true);
                // At index 17 this is the last insert of the block, so earlier inserts already
                // count toward that position.
                imdInsert.InsertModel(17, (MvModelUnit.TMd)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.fs.bpg, new MvNavigationTreeUnit.TWorkpaperItemMd("13F", ReTypes.TMvWorkPaperKind.mpkAnalyze, -1, "{d4206dec-3388-40bd-8b51-34222c7a8a47}", false, MvNavigationTreeUnit.TItemType.itemStandard, true), (MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre)), true);
            }
            imdInsert = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{A44FFE38-192F-4B74-B779-380571C73445}", auditStorage);
            if (((imdInsert) != null))
            {
                // A single new analyze workpaper, 16A, is added at child index 5 of a second node,
                // with the same documentation set as the items above.
                imdInsert.InsertModel(5, (MvModelUnit.TMd)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.fs.bpg, new MvNavigationTreeUnit.TWorkpaperItemMd("16A", ReTypes.TMvWorkPaperKind.mpkAnalyze, -1, "{949c9923-236a-4f21-b0b6-b01f495c557b}", false, MvNavigationTreeUnit.TItemType.itemStandard, true), (MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre)), true);
            }
            imdInsert = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{B6E9A1BA-DFE8-48F5-9461-A7672008793E}", auditStorage);
            if (((imdInsert) != null))
            {
                // Moves this item inside the parent node. It is extracted first, so IndexOf below
                // is computed in the list without it, and it is then inserted at the index of the
                // target item found next.
                objHandlingWorkpapers.ExtractModel(imdInsert);
                MvNavigationTreeUnit.TItemMd itmInsertBefore = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{7F728A28-2932-4ECA-9660-F71CFFA3A29E}", auditStorage);
                // Inserting at the target's index places the moved item at the position the target
                // held.
                objHandlingWorkpapers.InsertModel(objHandlingWorkpapers.IndexOf(itmInsertBefore), (MvModelUnit.TMd)imdInsert, true);
            }
            imdInsert = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{4704DFF7-6B71-402F-939B-75BAA886EF20}", auditStorage);
            if (((imdInsert) != null))
            {
                // Reorders children of this node. The first found item is extracted and reinserted
                // at index 5, the new 25C workpaper goes to index 6, and a second found item is
                // extracted and reinserted at index 7. Both found items are expected to be
                // children of this node.
                MvNavigationTreeUnit.TItemMd itm10Derived = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{027EDBDC-04E1-400F-8489-8773462D9C30}", auditStorage);
                imdInsert.ExtractModel(itm10Derived);
                // Reinsertion happens after extraction, so index 5 is counted in the list without
                // this item.
                imdInsert.InsertModel(5, (MvModelUnit.TMd)itm10Derived, true);
                imdInsert.InsertModel(6, (MvModelUnit.TMd)CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.fs.bpg, new MvNavigationTreeUnit.TWorkpaperItemMd("25C", ReTypes.TMvWorkPaperKind.mpkAnalyze, -1, "{591e1ad5-58a6-40ea-86aa-8946fe30fdaa}", false, MvNavigationTreeUnit.TItemType.itemStandard, true), (MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre)), true);
                // The variable is reused for a second, different item found by GUID.
                itm10Derived = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{8171B65C-69DE-4FF8-98C5-75822184A7DA}", auditStorage);
                imdInsert.ExtractModel(itm10Derived);
                imdInsert.InsertModel(7, (MvModelUnit.TMd)itm10Derived, true);
            }
            // Append amount of documentation
            EditAmountOfDocumentation(auditStorage, "{FCC36502-C53E-4803-9DBE-66D441892874}", (MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add));
            // These three items get the same wider set, which adds amFound, amChange, amBudg,
            // amMoms, amTaxcre and amCovidEnd to the basic levels; the item above gets only the
            // minimal, limited, full and full-add levels.
            EditAmountOfDocumentation(auditStorage, "{2311BC9B-2EEE-4076-9870-FFFE14C74D32}", (MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound | MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange | MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg | MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre | MvNavigationTreeUnit.TAmountOfDocumentationSet.amCovidEnd));
            EditAmountOfDocumentation(auditStorage, "{D8A7461C-FBF4-40BC-A841-24EAB6E67BB5}", (MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound | MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange | MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg | MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre | MvNavigationTreeUnit.TAmountOfDocumentationSet.amCovidEnd));
            EditAmountOfDocumentation(auditStorage, "{47C89EBB-FB43-4A85-A64D-19DF881451E9}", (MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal | MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc | MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound | MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange | MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg | MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms | MvNavigationTreeUnit.TAmountOfDocumentationSet.amTaxcre | MvNavigationTreeUnit.TAmountOfDocumentationSet.amCovidEnd));
        }
        /// <summary>
        /// Appends one entry to the COVID end-state multichecklist in the first year when that list
        /// exists. The entry gets a caption, an xcl-name and an item-selected flag set to false. If
        /// the list model is missing, nothing is changed.
        /// </summary>
        internal void Cnv2021_5_TO_2021_6()
        {
            MvModelUnit.TMd mdCovidEndState = default(MvModelUnit.TMd);
            MvModelUnit.TMd mdCovidEndStateItem = default(MvModelUnit.TMd);
            AuditStorageUnit.TAuditStorageUnit auditStorage = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
            mdCovidEndState = auditStorage.ModelManager.GetModelWithAddress("/root/years[1]/covid19-endstate/multichecklist-list");
            if (((mdCovidEndState) != null))
            {
                // A bare "checklist-item" node is added first, and its child fields are filled
                // after it is fetched back from the list.
                mdCovidEndState.AddModel(new MvModelUnit.TMd("checklist-item"), true);
                // Index 1 is the second child, so this reaches the new item only when the list
                // held exactly one item before the add; with any other count it reaches a
                // different child.
                mdCovidEndStateItem = mdCovidEndState.GetModel(1);
                mdCovidEndStateItem.AddModel(new MvModelUnit.TStrMd("item-caption", "Slutafregning Lønninger"), true);
                // The xcl-name value names the checklist template this item loads.
                mdCovidEndStateItem.AddModel(new MvModelUnit.TStrMd("xcl-name", "covid19-endstate-sal"), true);
                // The new item starts unselected.
                mdCovidEndStateItem.AddModel(new MvModelUnit.TBoolMd("item-selected", false, true), true);
            }
        }
    }

	// ***  End of Unit AuditConversionDanUnit  ***

}
