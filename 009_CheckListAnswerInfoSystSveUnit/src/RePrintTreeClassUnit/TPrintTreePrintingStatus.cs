namespace RePrintTreeClassUnit
{
    /// <summary>
    /// How the print tree is being printed: each printout on its own (NormalPrintout), all of them into the one
    /// report without page breaks (PlanningPrintout: TNoPageBreakReport.Instance), or the document print (DocPrint).
    /// </summary>
    [Borland.Delphi.TUnitName("RePrintTreeClassUnit")]
    public enum TPrintTreePrintingStatus
    {
        NormalPrintout,
        PlanningPrintout,
        DocPrint
    }
}
