namespace RiskFrameUnit
{
    /// <summary>One risk a form registers.</summary>
    [Borland.Delphi.TUnitName("RiskFrameUnit")]
    public abstract class TRiskObj
    {
        internal string FRiskNote;

        protected TRiskObj(string RiskNote)
        {
            FRiskNote = RiskNote ?? "";
        }

        /// <summary>The risk as the auditor wrote it down.</summary>
        public string RiskNote
        {
            get { return FRiskNote; }
        }
    }
}
