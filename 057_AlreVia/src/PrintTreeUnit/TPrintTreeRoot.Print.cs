namespace PrintTreeUnit
{
    public partial class TPrintTreeRoot
    {
        internal bool FIsPDF;

        /// <summary>Whether the tree is being printed into a PDF (an external document then goes into the same file).</summary>
        public bool IsPDF
        {
            get { return FIsPDF; }
        }

        /// <summary>Prints the tree (or shows it in the preview, aPreview) with the manager; aIsPDF while it is exported to a PDF.</summary>
        public void Print(ReportGeneratorManagerUnit.TReportGeneratorManager ReportGeneratorManager, bool aPreview, bool aIsPDF)
        {
            FIsPDF = aIsPDF;
            try
            {
                Print(ReportGeneratorManager, aPreview);
            }
            finally
            {
                FIsPDF = false;
            }
        }
    }
}
