/*
 * Persists a post's assessment and its account claims as text child nodes of the post's XML node,
 * and reads them back. WriteData writes each enum as its integer code and each flag as "1" or "0",
 * then adds one "account-claim" child per claim. ReadData reverses this through Number and
 * TStepMd.NodeText, so a missing or unreadable value comes back as 0, "" or false.
 */
using System.Globalization;
using Borland.Vcl;
using MvModelUnit;

namespace MvAuditStepModelsUnit
{
    /// <summary>
    /// One post of a year's audit programme ("audit-template/audit-programme-list"): its id is the post, and it holds the
    /// post's "audit-step-list" of steps. It keeps the post's assessment (materiality, substantive testing, inherent and
    /// control risk and their locks, the evaluation text), the post type its assertions come from and the assertions.
    /// </summary>
    [Borland.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public partial class TPostMd : TMd
    {
        /// <summary>
        /// Created with the post and never replaced; AccountClaimList hands out this same list, so
        /// callers change the claims on it directly.
        /// </summary>
        internal readonly TAccountClaimList FAccountClaimList = new TAccountClaimList();

        public TMateriality Materiality;
        public TSubstantiveTesting SubstantiveTesting;
        public TInherentRisk InherentRisk;
        public TControlRisk ControlRisk;
        /// <summary>
        /// Written as "1"/"0"; SetRiskIrAndCr does not look at these locks.
        /// </summary>
        public bool LockInherentRisk;
        public bool LockControlRisk;
        public string EvaluationText = "";
        public string PostTypeRef = "";

        protected TPostMd() : base()
        {
        }

        public TPostMd(string Post) : base(Post)
        {
        }

        public TAccountClaimList AccountClaimList
        {
            get { return FAccountClaimList; }
        }

        /// <summary>Sets the post's inherent and control risk; a risk whose flag is false is left as it is.</summary>
        public void SetRiskIrAndCr(TInherentRisk Ir, bool SetIr, TControlRisk Cr, bool SetCr)
        {
            // Each risk changes only when its flag is set: SetRiskIrAndCr(irNotChecked, true, cr,
            // false) sets InherentRisk and leaves ControlRisk as it was.
            if (SetIr)
                InherentRisk = Ir;
            if (SetCr)
                ControlRisk = Cr;
        }

        /// <summary>The post's steps ("audit-step-list"); nil when it has none.</summary>
        public TMd FindStepListMd()
        {
            return FindModel(TAuditStepHandler.cAuditStepList, false);
        }

        /// <summary>Writes the assessment and the assertions beside the post's children, so they are kept in the file.</summary>
        protected internal override void WriteData(IXMLNode Node, TWriteXmlParam Param)
        {
            // Invariant culture keeps the codes plain digits in any locale, so Number can parse
            // them back; a Materiality of code 2 is written "2".
            AppendTextNode(TMd.Meta.Instance, Node, "materiality", ((int)Materiality).ToString(CultureInfo.InvariantCulture));
            AppendTextNode(TMd.Meta.Instance, Node, "substantive-testing", ((int)SubstantiveTesting).ToString(CultureInfo.InvariantCulture));
            AppendTextNode(TMd.Meta.Instance, Node, "inherent-risk", ((int)InherentRisk).ToString(CultureInfo.InvariantCulture));
            AppendTextNode(TMd.Meta.Instance, Node, "control-risk", ((int)ControlRisk).ToString(CultureInfo.InvariantCulture));
            AppendTextNode(TMd.Meta.Instance, Node, "lock-inherent-risk", LockInherentRisk ? "1" : "0");
            AppendTextNode(TMd.Meta.Instance, Node, "lock-control-risk", LockControlRisk ? "1" : "0");
            AppendTextNode(TMd.Meta.Instance, Node, "evaluation-text", EvaluationText);
            AppendTextNode(TMd.Meta.Instance, Node, "post-type-ref", PostTypeRef);
            // One "account-claim" child per claim, in list order, so ReadData rebuilds the claims
            // in the same order.
            for (int I = 0; I < FAccountClaimList.Count; I++)
            {
                TAccountClaim Claim = FAccountClaimList[I];
                IXMLNode C = Node.AddChild("account-claim");
                AppendTextNode(TMd.Meta.Instance, C, "post-type-item-ref", Claim.PostTypeItemRef);
                AppendTextNode(TMd.Meta.Instance, C, "special-risk", Claim.SpecialRisk ? "1" : "0");
                AppendTextNode(TMd.Meta.Instance, C, "inherent-risk", ((int)Claim.InherentRisk).ToString(CultureInfo.InvariantCulture));
                AppendTextNode(TMd.Meta.Instance, C, "control-risk", ((int)Claim.ControlRisk).ToString(CultureInfo.InvariantCulture));
                AppendTextNode(TMd.Meta.Instance, C, "lock-inherent-risk", Claim.LockInherentRisk ? "1" : "0");
                AppendTextNode(TMd.Meta.Instance, C, "lock-control-risk", Claim.LockControlRisk ? "1" : "0");
                AppendTextNode(TMd.Meta.Instance, C, "evaluation-text", Claim.EvaluationText);
                // "R" writes the date's double so that parsing it gives the same value, e.g.
                // 45000.25 is written "45000.25".
                AppendTextNode(TMd.Meta.Instance, C, "date", Claim.Date.Value.ToString("R", CultureInfo.InvariantCulture));
                AppendTextNode(TMd.Meta.Instance, C, "signature", Claim.Signature);
                AppendTextNode(TMd.Meta.Instance, C, "reference", Claim.Reference);
            }
        }

        protected internal override void ReadData(IXMLNode Node, [System.Runtime.InteropServices.In] string FileVersion)
        {
            // A missing or non-numeric node yields 0 through Number, and the cast keeps any
            // integer, named member or not.
            Materiality = (TMateriality)Number(Node, "materiality");
            SubstantiveTesting = (TSubstantiveTesting)Number(Node, "substantive-testing");
            InherentRisk = (TInherentRisk)Number(Node, "inherent-risk");
            ControlRisk = (TControlRisk)Number(Node, "control-risk");
            // Only the exact text "1" counts as true; "", "0" or "true" read as false.
            LockInherentRisk = TStepMd.NodeText(Node, "lock-inherent-risk") == "1";
            LockControlRisk = TStepMd.NodeText(Node, "lock-control-risk") == "1";
            EvaluationText = TStepMd.NodeText(Node, "evaluation-text");
            PostTypeRef = TStepMd.NodeText(Node, "post-type-ref");
            IXMLNodeList Nodes = Node.GetChildNodes();
            for (int I = 0; I < Nodes.GetCount(); I++)
            {
                IXMLNode C = Nodes.Get(I);
                if (C.GetNodeName() != "account-claim")
                    continue;
                // The post is passed as the claim's owner; locks, date, signature and reference
                // are set after construction, as the constructor does not take them.
                TAccountClaim Claim = new TAccountClaim(this, TStepMd.NodeText(C, "post-type-item-ref"), TStepMd.NodeText(C, "special-risk") == "1", (TInherentRisk)Number(C, "inherent-risk"), (TControlRisk)Number(C, "control-risk"), TStepMd.NodeText(C, "evaluation-text"));
                Claim.LockInherentRisk = TStepMd.NodeText(C, "lock-inherent-risk") == "1";
                Claim.LockControlRisk = TStepMd.NodeText(C, "lock-control-risk") == "1";
                double Date;
                // The TryParse result is ignored: on a missing or malformed date, Date is left at
                // 0 and becomes the claim's date.
                double.TryParse(TStepMd.NodeText(C, "date"), NumberStyles.Float, CultureInfo.InvariantCulture, out Date);
                Claim.Date = Date;
                Claim.Signature = TStepMd.NodeText(C, "signature");
                Claim.Reference = TStepMd.NodeText(C, "reference");
                // Claims are appended to FAccountClaimList as it stands; the list is not emptied
                // before reading.
                FAccountClaimList.Add(Claim);
            }
        }

        /// <summary>
        /// Parses the named child's text as an int in invariant culture, or returns 0 when it is
        /// missing or unparsable: " 12 " gives 12, since surrounding spaces and a sign are allowed,
        /// while "1e3" or "" give 0.
        /// </summary>
        static int Number(IXMLNode Node, string Name)
        {
            int Result;
            return int.TryParse(TStepMd.NodeText(Node, Name), NumberStyles.Integer, CultureInfo.InvariantCulture, out Result) ? Result : 0;
        }
    }
}
