namespace ReTypes
{
    /// <summary>
    /// The kind of a word-processor document of the audit file; own reports up to "equal in" reports are the reports the
    /// user writes for the year (a new financial year drops them).
    /// </summary>
    [Borland.Delphi.TUnitName("ReTypes")]
    public enum TReWpType
    {
        rwtWorkPaper,
        rwtOwnReport,
        rwtEqualInReport
    }
}
