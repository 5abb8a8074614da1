namespace MvAuditStepModelsUnit
{
    /// <summary>
    /// How an audit step stands in its review: pending, or (0) no review type. The update form copies it from the
    /// template; no other value is named by any file.
    /// </summary>
    [Borland.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public enum TReviewType
    {
        rtPending = 1
    }
}
