namespace ReTypes
{
    /// <summary>The kinds of risk the forms register: inherent risks, inherent risks marked special, control risks.</summary>
    [System.Flags]
    [Borland.Delphi.TUnitName("ReTypes")]
    public enum TRiskTypes
    {
        rtInherentRisk = 1,
        rtInherentSpecRisk = 2,
        rtControlRisk = 4
    }
}
