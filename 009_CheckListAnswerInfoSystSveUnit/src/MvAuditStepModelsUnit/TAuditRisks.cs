namespace MvAuditStepModelsUnit
{
    /// <summary>Which list of a year's audit programme: the one made from the audit step template (the current year's, 1).</summary>
    [Borland.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public enum TAuditListKind
    {
        alTemplateType = 1
    }

    /// <summary>A post's or an assertion's assessed inherent risk.</summary>
    [Borland.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public enum TInherentRisk
    {
        irBlank,
        irNotChecked
    }

    /// <summary>A post's or an assertion's assessed control risk.</summary>
    [Borland.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public enum TControlRisk
    {
        crBlank,
        crNotChecked
    }

    /// <summary>A post's materiality.</summary>
    [Borland.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public enum TMateriality
    {
        mtBlank,
        mtHigh
    }

    /// <summary>How a post is tested in substance.</summary>
    [Borland.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public enum TSubstantiveTesting
    {
        stBlank,
        stObligatory
    }

    /// <summary>
    /// What TAccountClaim.Clear clears: the risks and their locks (with the evaluation text), or all of it but the
    /// evaluation text.
    /// </summary>
    [Borland.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public enum TAccountClaimClearOptions
    {
        accRiskAndLock,
        accExclEvaluationText
    }
}
