namespace ReTypes
{
    /// <summary>
    /// The kind of a work paper in the navigation tree (an analysis work paper ...). The printouts name the first kind
    /// also pkUndef and pkII (the kind a work paper has by default) and have the income statement's (RR) kind beside it.
    /// </summary>
    [Borland.Delphi.TUnitName("ReTypes")]
    public enum TMvWorkPaperKind
    {
        mpkAnalyze,
        pkRR,
        pkUndef = mpkAnalyze,
        pkII = mpkAnalyze
    }
}
