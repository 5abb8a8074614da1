/*
 * Holds one form's caption and its risks in the order they were added. Code in the same assembly
 * fills FRisks directly, while outside callers can only read by index.
 */
using System.Collections.Generic;

namespace RiskFrameUnit
{
    /// <summary>The risks of one form, under the form's caption.</summary>
    [Borland.Delphi.TUnitName("RiskFrameUnit")]
    public class TFormRisks
    {
        internal string FCaption;
        internal readonly List<TRiskObj> FRisks = new List<TRiskObj>();

        public TFormRisks(string Caption)
        {
            // A null caption becomes empty, so Caption never returns null.
            FCaption = Caption ?? "";
        }

        public string Caption
        {
            get { return FCaption; }
        }

        public int RiskCount
        {
            get { return FRisks.Count; }
        }

        public TRiskObj this[int Index]
        {
            get { return FRisks[Index]; }
        }

        public TRiskObj get_Risks(int Index)
        {
            return FRisks[Index];
        }
    }
}
