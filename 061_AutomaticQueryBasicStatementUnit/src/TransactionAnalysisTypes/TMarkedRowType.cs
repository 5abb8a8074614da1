namespace TransactionAnalysisTypes
{
    /// <summary>
    /// What a row of the balance sheet or the income statement is marked as for the automatic queries (the accounts the
    /// queries look at: the year's result, own funds and shares, the fixed assets and their depreciation, cash and giro).
    /// </summary>
    [Borland.Delphi.TUnitName("TransactionAnalysisTypes")]
    public enum TMarkedRowType
    {
        mrAnnualResult,
        mrOwnFunds,
        mrOwnShares,
        mrAmortizationAndDepreciation,
        mrBuildingsAndGround,
        mrMachinesAndTechnical,
        mrInventoryAndTools,
        mrDepreciationBuildingsAndGround,
        mrDepreciationMachinesAndTechnical,
        mrDepreciationInventoryAndTools,
        mrCash,
        mrGiroCheck
    }

    /// <summary>The mark of a row (one attribute per kind of mark: a row may carry several).</summary>
    [Borland.Delphi.TUnitName("TransactionAnalysisTypes")]
    public class TMarkedRowAttribute : RowAttributeUnit.TCustomRowAttribute
    {
        public TMarkedRowAttribute(TMarkedRowType MarkedRowType) : base(default(AccountRowManagerTypes.TRowAttributeKind))
        {
            this.MarkedRowType = MarkedRowType;
        }

        public TMarkedRowType MarkedRowType { get; private set; }

        public static string IdOf(TMarkedRowType MarkedRowType)
        {
            return "marked-row-" + MarkedRowType.ToString();
        }

        public override string GetId()
        {
            return IdOf(MarkedRowType);
        }
    }
}
