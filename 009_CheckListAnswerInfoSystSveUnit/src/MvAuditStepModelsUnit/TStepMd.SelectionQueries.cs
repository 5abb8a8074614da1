namespace MvAuditStepModelsUnit
{
    public partial class TStepMd
    {
        readonly AptaSelectionTypesUnit.TAptaSelectionQueries FSelectionQueries = new AptaSelectionTypesUnit.TAptaSelectionQueries();

        /// <summary>The selection queries of the step (none until added; no file shows how a step keeps them).</summary>
        public AptaSelectionTypesUnit.TAptaSelectionQueries SelectionQueries
        {
            get { return FSelectionQueries; }
        }
    }
}
