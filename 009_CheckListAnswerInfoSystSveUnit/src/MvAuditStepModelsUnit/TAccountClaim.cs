using System.Collections.Generic;
using Borland.Delphi;

namespace MvAuditStepModelsUnit
{
    /// <summary>
    /// One assertion (account claim) of a post: the post type item it stands for, whether it is a special risk, its
    /// assessed inherent and control risk (and whether they are locked), its evaluation text and who checked it when.
    /// </summary>
    [TUnitName("MvAuditStepModelsUnit")]
    public class TAccountClaim
    {
        internal TPostMd FPost;

        public string PostTypeItemRef;
        public bool SpecialRisk;
        public TInherentRisk InherentRisk;
        public TControlRisk ControlRisk;
        public bool LockInherentRisk;
        public bool LockControlRisk;
        public string EvaluationText;
        public TDateTime Date;
        public string Signature = "";
        public string Reference = "";

        public TAccountClaim(TPostMd Post, string PostTypeItemRef, bool SpecialRisk, TInherentRisk InherentRisk, TControlRisk ControlRisk, string EvaluationText)
        {
            FPost = Post;
            this.PostTypeItemRef = PostTypeItemRef ?? "";
            this.SpecialRisk = SpecialRisk;
            this.InherentRisk = InherentRisk;
            this.ControlRisk = ControlRisk;
            this.EvaluationText = EvaluationText ?? "";
        }

        public TPostMd Post
        {
            get { return FPost; }
        }

        /// <summary>
        /// Blanks the assessment: the risks, their locks and the special risk; with accRiskAndLock the evaluation text too.
        /// </summary>
        public void Clear(TAccountClaimClearOptions Options)
        {
            SpecialRisk = false;
            InherentRisk = TInherentRisk.irBlank;
            ControlRisk = TControlRisk.crBlank;
            LockInherentRisk = false;
            LockControlRisk = false;
            if (Options == TAccountClaimClearOptions.accRiskAndLock)
                EvaluationText = "";
        }
    }

    /// <summary>The assertions of a post, in the order of its post type's items.</summary>
    [TUnitName("MvAuditStepModelsUnit")]
    public class TAccountClaimList
    {
        internal readonly List<TAccountClaim> FList = new List<TAccountClaim>();

        public int Count
        {
            get { return FList.Count; }
        }

        public TAccountClaim this[int Index]
        {
            get { return FList[Index]; }
        }

        public void Add(TAccountClaim AccountClaim)
        {
            FList.Add(AccountClaim);
        }

        public void Delete(int Index)
        {
            FList.RemoveAt(Index);
        }
    }
}
