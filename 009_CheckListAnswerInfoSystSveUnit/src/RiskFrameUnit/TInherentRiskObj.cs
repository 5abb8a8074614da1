namespace RiskFrameUnit
{
    /// <summary>
    /// An inherent risk: a row of a form's inherent risk grid ("inherentrisk-grid": notation, special risk, the posts and
    /// the account claims it is connected to, as comma lists).
    /// </summary>
    [Borland.Delphi.TUnitName("RiskFrameUnit")]
    public class TInherentRiskObj : TRiskObj
    {
        internal bool FSpecialRisk;
        internal string FPostConnections;
        internal string FAccountClaimConnections;

        public TInherentRiskObj(string Notation, bool SpecialRisk, string PostConnections, string AccountClaimConnections) : base(Notation)
        {
            FSpecialRisk = SpecialRisk;
            FPostConnections = PostConnections ?? "";
            FAccountClaimConnections = AccountClaimConnections ?? "";
        }

        /// <summary>The risk's notation ("inherentrisknot-str"), its note.</summary>
        public string Notation
        {
            get { return FRiskNote; }
        }

        public bool SpecialRisk
        {
            get { return FSpecialRisk; }
        }

        /// <summary>What kind of risk it is, as the work paper prints it: a significant (special) risk or an inherent risk.</summary>
        public string TypeOfRisk
        {
            get { return FSpecialRisk ? "Betydande risk" : "Inneboende risk"; }
        }

        public string PostConnections
        {
            get { return FPostConnections; }
        }

        public string AccountClaimConnections
        {
            get { return FAccountClaimConnections; }
        }
    }
}
