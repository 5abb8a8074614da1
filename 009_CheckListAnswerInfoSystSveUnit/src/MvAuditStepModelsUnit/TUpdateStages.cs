namespace MvAuditStepModelsUnit
{
    /// <summary>Whether the update form is to update a step: not chosen (asNone), chosen (asOn) or chosen off (asOf).</summary>
    [Borland.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public enum TUpdateStages
    {
        asNone,
        asOn,
        asOf
    }
}
