namespace RiskFrameUnit
{
    /// <summary>One risk a form registers.</summary>
    [Borland.Delphi.TUnitName("RiskFrameUnit")]
    public abstract class TRiskObj
    {
        internal string FNotation;

        protected TRiskObj(string Notation)
        {
            FNotation = Notation ?? "";
        }

        /// <summary>The risk as the auditor wrote it down.</summary>
        public string Notation
        {
            get { return FNotation; }
        }
    }
}
