using System.Collections.Generic;
using MvModelUnit;

namespace AuditReportGeneratorUnit
{
    /// <summary>One text a form gives the report generator: its caption (the label of the memo on the form) and the memo.</summary>
    [Borland.Delphi.TUnitName("AuditReportGeneratorUnit")]
    public class TReportGeneratorComment
    {
        public string Caption;
        public string Text;
    }

    /// <summary>One risk a form gives the report generator: its text, the accounts (posts) it bears on and their claims.</summary>
    [Borland.Delphi.TUnitName("AuditReportGeneratorUnit")]
    public class TReportGeneratorRisk
    {
        public TReportGeneratorRiskKind Kind;
        public string Text = "";
        public string Posts = "";
        public string AccountClaimRefs = "";
    }

    /// <summary>
    /// What one form gives the report generator (the form model's GenerateReport makes it): the comments the
    /// settings ask for and the form's risks; Header is the form's caption, which the printout puts before each risk.
    /// </summary>
    [Borland.Delphi.TUnitName("AuditReportGeneratorUnit")]
    public class TReportGeneratorData : System.IDisposable
    {
        public string Header = "";
        public readonly List<TReportGeneratorComment> Comments = new List<TReportGeneratorComment>();
        public readonly List<TReportGeneratorRisk> Risks = new List<TReportGeneratorRisk>();

        /// <summary>
        /// Adds the memo at MemoAddress of Model (under Caption) when the report is wanted and the form's flag at
        /// FlagAddress is set for it; true when the memo was added (an empty memo is not).
        /// </summary>
        public bool AddComment(string Caption, TMd Model, string MemoAddress, string FlagAddress, bool Wanted)
        {
            if (!Wanted)
                return false;
            TBoolMd Flag = Model.GetModelWithAddress(FlagAddress) as TBoolMd;
            TStrMd Memo = Model.GetModelWithAddress(MemoAddress) as TStrMd;
            if (Flag == null || !Flag.Value || Memo == null || Memo.Value.Trim() == "")
                return false;
            Comments.Add(new TReportGeneratorComment { Caption = Caption, Text = Memo.Value });
            return true;
        }

        public void Free()
        {
            Dispose();
        }

        public void Dispose()
        {
        }
    }
}
