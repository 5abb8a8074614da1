/*
 * Summary-review model that registers the memo, last-year and report-flag models for its page, and
 * checks stored inherent special risks against audit steps. AuditErrorsControles is the entry
 * point: it runs two checks and passes each result to the shared TRegisterError instance as a
 * warning tied to this form. The first check asks whether every post a special risk is connected
 * to has a step with a special-risk entry. The second asks whether each of the risk's
 * account-claim connections appears among the post type references of such steps. Both walk the
 * same risk list and stop at the first failing risk.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;

using BaseAppStorageUnit;
using ErrorRegistrationUnit;
using DocumentValidationRecordStreamUnit;
using MvAuditStepModelsUnit;
using MvCompanyDescriptionUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using NavigationViewTypesUnit;
using ReTypes;
using RiskFrameUnit;

namespace MvSummaryReviewUnit
{
    [TUnitName("MvSummaryReviewUnit")]
    public partial class TMvSummaryReviewOneModel : MvSummaryReviewUnit.TMvSummaryReviewModel
    {
        /// <summary>
        /// The first flag comes from the post-connection check and the second from the
        /// account-claim check; each is true when a problem was found. Each flag is passed as the
        /// status for its own fixed error id, together with Danish warning text and a
        /// TExecuteMvForm that opens this form.
        /// </summary>
        public static void AuditErrorsControles(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            bool Al1999Significant = TMvSummaryReviewOneModel.CheckIfSpecialRisiksHaveNotBeenConnectedToAction(AppStorageUnit);
            bool Al1999SignificantWithoutAction = TMvSummaryReviewOneModel.CheckForSpecialRiskWithoutAction(AppStorageUnit);

            TRegisterError.GetInstance()
                .UpdateErrorStatus(AppStorageUnit, "{D3C2C11C-E012-45CA-8043-ECA2A3FCC99A}",
                 TMvSummaryReviewOneModel.Meta.Instance.HardCodedFormId(), Al1999Significant, TValidationControlType.vcWarning, "Betydelig risiko er registreret men ingen handling er valgt", "", new TExecuteMvForm(TMvSummaryReviewOneModel.Meta.Instance.HardCodedFormId()));


            // AL 1999 - del 3 - Særskilt risiko som ikke er kopplet till handling
            TRegisterError.GetInstance()
            .UpdateErrorStatus(AppStorageUnit, "{EF6C752F-9B16-480A-9FC7-AB25E5A3C72E}",
                TMvSummaryReviewOneModel.Meta.Instance.HardCodedFormId(), Al1999SignificantWithoutAction, TValidationControlType.vcWarning, "Der er registreret særskilt risiko som ikke er koblet til en handling, der dækker den særskilte risiko.",
                "Der er registreret særskilt risiko som ikke er koblet til en handling, der dækker den særskilte risiko.", new TExecuteMvForm(TMvSummaryReviewOneModel.Meta.Instance.HardCodedFormId()));
        }

        /// <summary>
        /// Base models are registered first. All the added string models start empty, and the six
        /// flags form two groups, summary and conclusion2, each with a PM, letter and modified
        /// flag.
        /// </summary>
        public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
        {
            base.PageFactory(ItemMd, FormCaption);

            AddModel(new TStrMd("significant-memo", ""), true);
            AddModel(new TStrMd("summation-memo", ""), true);
            AddModel(new TBoolMd("add-to-pm-summary", false, true), true);
            AddModel(new TBoolMd("add-to-letter-summary", false, true), true);
            AddModel(new TBoolMd("add-to-modified-summary", false, true), true);
            AddModel(new TBoolMd("add-to-pm-conclusion2", false, true), true);
            AddModel(new TBoolMd("add-to-letter-conclusion2", false, true), true);
            AddModel(new TBoolMd("add-to-modified-conclusion2", false, true), true);

            AddModel(new TStrMd("summation-last-year", ""), true);

            AddModel(new TStrMd("affirmation-memo", ""), true);
            AddModel(new TStrMd("conclusionofrisk-memo", ""), true);
            AddModel(new TStrMd("conclusionofrisk-memo-last-year", ""), true);
            AddModel(new TStrMd("minutes-memo", ""), true);
            AddModel(new TStrMd("minutes-last-year", ""), true);
            AddModel(new TStrMd("update-memo", ""), true);
            AddModel(new TStrMd("update-last-year", ""), true);
            AddModel(new TStrMd("summary-memo", ""), true);
            AddModel(new TStrMd("summary-last-year", ""), true);
            AddModel(new TStrMd("conclusion-memo", ""), true);
            AddModel(new TStrMd("conclusion-last-year", ""), true);
            AddModel(new TStrMd("conclusion-caption", ""), true);
            AddModel(new TStrMd("meeting-notes", ""), true);
            AddModel(new TStrMd("meeting-notes-last-year", ""), true);
            AddModel(new TStrMd("changes-memo", ""), true);
        }

        public TMvSummaryReviewOneModel(TMvFormItemMd ItemMd)
            : base(ItemMd)
        {
        }

        [TIdentifier("CreateXml")]
        public TMvSummaryReviewOneModel(Borland.Vcl.IXMLNode ModelElement, string FileVersion, MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa aOption = 0)
            : base(ModelElement, FileVersion, aOption)
        {
        }

        /// <summary>
        /// Splits Post on commas, loads the step models of each post into lLayout and checks
        /// whether any of their when-list entries is marked SpecialRisk. lResult is reset for each
        /// post, and the loop stops at the first post without such an entry, so true means every
        /// post had one. Example: 'A,B' with a marked entry under A only gives false. An empty Post
        /// runs no iteration and returns false, which makes the caller treat that risk as
        /// unconnected.
        /// </summary>
        private static bool CheckForSpecialRiskIsConnected(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post)
        {
            int lPostCnt, lLayoutCnt, lAccountCnt, lStepCnt;
            MvAuditStepModelsUnit.TStepMd lStepMd;

            bool lResult = false;

            var lLayout = new TList();
            var lStepItemMdList = new TObjectList();
            var lRiskPostStringList = new TStringList();

            try
            {
                lRiskPostStringList.CommaText = Post;

                for (lPostCnt = 0; lPostCnt < lRiskPostStringList.Count; ++lPostCnt)
                {
                    lResult = false;
                    // Clearing lLayout before each post stops the previous post's steps from being
                    // counted again.
                    lLayout.Clear();

                    GetStepModelList(Meta.Instance, AppStorageUnit, lRiskPostStringList[lPostCnt], lLayout, lStepItemMdList);

                    for (lLayoutCnt = 0; lLayoutCnt < lLayout.Count; ++lLayoutCnt)
                    {
                        lStepMd = (MvAuditStepModelsUnit.TStepMd)lLayout[lLayoutCnt];

                        for (lStepCnt = 0, lAccountCnt = lStepMd.WhenListCount() - 1; lStepCnt <= lAccountCnt; ++lStepCnt)
                        {
                            if (lStepMd[lStepCnt].SpecialRisk)
                                lResult = true;
                        }
                    }
                    if (!lResult)
                        break;
                }
            }
            finally
            {

                lLayout.Free();
                lStepItemMdList.Free();
                lRiskPostStringList.Free();
            }

            return lResult;
        }

        /// <summary>
        /// Collects the PostTypeRefs of every step that has at least one SpecialRisk entry, across
        /// all posts in the comma list. Each such step is added once, because the inner loop breaks
        /// at its first match; duplicates across steps are kept. The caller owns and frees the
        /// returned list.
        /// </summary>
        private static TStringList GetSpecialRiskPostStringList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post)
        {
            int lPostCnt, lLayoutCnt, lAccountCnt, lStepCnt;
            MvAuditStepModelsUnit.TStepMd lStepMd;

            TStringList lResult = new TStringList();

            var lLayout = new TList();
            var lStepItemMdList = new TObjectList();
            var lRiskPostStringList = new TStringList();

            try
            {
                lRiskPostStringList.CommaText = Post;

                for (lPostCnt = 0; lPostCnt < lRiskPostStringList.Count; ++lPostCnt)
                {
                    lLayout.Clear();

                    GetStepModelList(Meta.Instance, AppStorageUnit, lRiskPostStringList[lPostCnt], lLayout, lStepItemMdList);

                    for (lLayoutCnt = 0; lLayoutCnt < lLayout.Count; ++lLayoutCnt)
                    {
                        lStepMd = (MvAuditStepModelsUnit.TStepMd)lLayout[lLayoutCnt];

                        for (lStepCnt = 0, lAccountCnt = lStepMd.WhenListCount() - 1; lStepCnt <= lAccountCnt; ++lStepCnt)
                        {
                            if (lStepMd[lStepCnt].SpecialRisk)
                            {
                                // Appending goes through CommaText, which is re-parsed on
                                // assignment, so refs that contain commas become separate items.
                                // For example, a list holding X plus refs 'Y,Z' becomes X, Y and
                                // Z. The separator is added only when the list is not empty.
                                if (lResult.CommaText + "" != "")
                                    lResult.CommaText = lResult.CommaText + ",";

                                lResult.CommaText = lResult.CommaText + lStepMd.PostTypeRefs;
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                lLayout.Free();
                lStepItemMdList.Free();
                lRiskPostStringList.Free();
            }

            return lResult;
        }

        /// <summary>
        /// Returns true at the first inherent special risk whose post connections fail
        /// CheckForSpecialRiskIsConnected. A null or empty risk list, or one with no risk flagged
        /// SpecialRisk, gives false.
        /// </summary>
        private static bool CheckIfSpecialRisiksHaveNotBeenConnectedToAction(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            RiskFrameUnit.TInherentRiskObj lRiskMd;
            int lRiskCnt, lFormRiskCnt, lFormCnt;
            RiskFrameUnit.TFormRisks lFormRisks;
            bool lResult = false;

            // Fetches risks of the inherent special risk type over the group-sorted form list, the
            // same query that CheckForSpecialRiskWithoutAction uses.
            RiskFrameUnit.IFormRiskList lGroupSortedFormRiskList = RiskFrameUnit.TRisk_Frame.GetRisksByRiskTypeStrList(AppStorageUnit, ReTypes.TRiskTypes.rtInherentSpecRisk, TMvCompanyDescriptionModel.GetGroupSortedFormList(AppStorageUnit), "", true, "");
            if (lGroupSortedFormRiskList != null)
            {
                if (lGroupSortedFormRiskList.FormRiskCount > 0)
                {
                    for (lFormCnt = 0; lFormCnt < lGroupSortedFormRiskList.FormRiskCount; ++lFormCnt)
                    {
                        lFormRisks = lGroupSortedFormRiskList[lFormCnt];

                        for (lRiskCnt = 0, lFormRiskCnt = lFormRisks.RiskCount - 1; lRiskCnt <= lFormRiskCnt; ++lRiskCnt)
                        {
                            lRiskMd = (TInherentRiskObj)lFormRisks[lRiskCnt];
                            if (lRiskMd.SpecialRisk)
                            {
                                if (!CheckForSpecialRiskIsConnected(AppStorageUnit, lRiskMd.PostConnections))
                                {
                                    lResult = true;
                                    return lResult;
                                }
                            }
                        }
                    }
                }
            }

            return lResult;
        }

        // AL 1999 - del 3-Særskilt risiko som ikke er kopplet till handling
        private static bool CheckForSpecialRiskWithoutAction(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            int lAccountCnt;
            int lAccountCnt1;
            int lStepCnt;
            int lStepCnt1;

            TStringList lRiskAccountsClaimsStringList = new TStringList();
            TStringList lSpecialRiskStepRefStringList = new TStringList();

            bool lResult = false;

            RiskFrameUnit.TInherentRiskObj lRiskMd;
            int lRiskCnt, lFormRiskCnt, lFormCnt;
            RiskFrameUnit.TFormRisks lFormRisks;

            try
            {
                RiskFrameUnit.IFormRiskList lGroupSortedFormRiskList = RiskFrameUnit.TRisk_Frame.GetRisksByRiskTypeStrList(AppStorageUnit, ReTypes.TRiskTypes.rtInherentSpecRisk, TMvCompanyDescriptionModel.GetGroupSortedFormList(AppStorageUnit), "", true, "");

                if (lGroupSortedFormRiskList != null)
                {
                    for (lFormCnt = 0; lFormCnt < lGroupSortedFormRiskList.FormRiskCount; ++lFormCnt)
                    {
                        lFormRisks = lGroupSortedFormRiskList[lFormCnt];

                        for (lRiskCnt = 0, lFormRiskCnt = lFormRisks.RiskCount - 1; lRiskCnt <= lFormRiskCnt; ++lRiskCnt)
                        {
                            lRiskMd = (TInherentRiskObj)lFormRisks[lRiskCnt];

                            if (lRiskMd.SpecialRisk)
                            {
                                lRiskAccountsClaimsStringList.CommaText = lRiskMd.AccountClaimConnections;
                                // The returned list replaces the local variable; whichever list it
                                // holds when the method ends is freed in the finally block.
                                lSpecialRiskStepRefStringList = GetSpecialRiskPostStringList(AppStorageUnit, lRiskMd.PostConnections);

                                for (lAccountCnt = 0, lAccountCnt1 = lRiskAccountsClaimsStringList.Count - 1; lAccountCnt <= lAccountCnt1; ++lAccountCnt)
                                {
                                    bool RiskHasActionConection = false;

                                    for (lStepCnt = 0, lStepCnt1 = lSpecialRiskStepRefStringList.Count - 1; lStepCnt <= lStepCnt1; ++lStepCnt)
                                    {
                                        if (string.CompareOrdinal(lRiskAccountsClaimsStringList[lAccountCnt], lSpecialRiskStepRefStringList[lStepCnt]) == 0)
                                        {
                                            RiskHasActionConection = true;
                                            break;
                                        }
                                    }

                                    // One unmatched account claim is enough to report the warning,
                                    // so the method returns immediately.
                                    if (!RiskHasActionConection)
                                    {
                                        lResult = true;
                                        return lResult;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // Both lists are freed even on the early return, because that return happens
                // inside the try.
                lRiskAccountsClaimsStringList.Free();
                lSpecialRiskStepRefStringList.Free();
            }

            return lResult;
        }


    }
}
