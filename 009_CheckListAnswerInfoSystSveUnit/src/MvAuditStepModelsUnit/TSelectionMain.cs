namespace MvAuditStepModelsUnit
{
    /// <summary>
    /// Which steps the update form lists: all (sAll), the template's new ones (sNew), the changed ones (sChanged), the
    /// file's ones the template no longer has (sRemoved), or the new, changed and removed ones together (sNCR).
    /// </summary>
    [Borland.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public enum TSelectionMain
    {
        sAll,
        sNew,
        sChanged,
        sRemoved,
        sNCR
    }
}
