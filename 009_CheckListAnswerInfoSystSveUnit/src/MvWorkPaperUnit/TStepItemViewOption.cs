namespace MvWorkPaperUnit
{
    /// <summary>
    /// What the work paper's step list shows of a step: its "when" rows only, with its selection queries below them, or
    /// with the queries and the reports made from their templates.
    /// </summary>
    [Borland.Delphi.TUnitName("MvWorkPaperUnit")]
    public enum TStepItemViewOption
    {
        sivoStep,
        sivoStepSelectionQuery,
        sivoStepSelectionQueryAndReport
    }
}
