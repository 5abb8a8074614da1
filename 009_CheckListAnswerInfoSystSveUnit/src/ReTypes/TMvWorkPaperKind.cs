namespace ReTypes
{
    /// <summary>The kind of a work paper in the navigation tree (an analysis work paper ...).</summary>
    [Borland.Delphi.TUnitName("ReTypes")]
    public enum TMvWorkPaperKind
    {
        mpkAnalyze
    }
}
