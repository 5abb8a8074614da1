namespace ReTypes
{
    /// <summary>A kind of risk (TRiskTypes is the set of them, one flag a kind in this order).</summary>
    [Borland.Delphi.TUnitName("ReTypes")]
    public enum TRiskType
    {
        rtInherentRisk,
        rtInherentSpecRisk,
        rtControlRisk
    }
}
