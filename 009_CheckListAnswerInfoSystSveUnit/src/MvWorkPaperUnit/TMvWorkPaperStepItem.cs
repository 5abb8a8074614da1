namespace MvWorkPaperUnit
{
    /// <summary>
    /// A row of the work paper's step list: a step's "when" row (no query), one of its selection queries, or a report made
    /// from a query's template (query and report), with the reference it shows.
    /// </summary>
    [Borland.Delphi.TUnitName("MvWorkPaperUnit")]
    public class TMvWorkPaperStepItem
    {
        public readonly TMvWorkPaperRow Row;
        public readonly AptaSelectionTypesUnit.TAptaSelectionQuery Query;
        public readonly WordProcessorModelUnit.TWordProcessorModel WpModel;
        public readonly string Reference;

        public TMvWorkPaperStepItem(TMvWorkPaperRow Row, AptaSelectionTypesUnit.TAptaSelectionQuery Query, WordProcessorModelUnit.TWordProcessorModel WpModel, string Reference)
        {
            this.Row = Row;
            this.Query = Query;
            this.WpModel = WpModel;
            this.Reference = Reference ?? "";
        }
    }
}
