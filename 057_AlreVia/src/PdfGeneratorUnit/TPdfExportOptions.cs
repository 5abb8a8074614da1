namespace PdfGeneratorUnit
{
    /// <summary>
    /// A PDF export's options as the generator holds them: the settings (nil between jobs), the PDF document of the
    /// job, whether the PDF gets an index (bookmarks), and the events asking whether it is printing or aborting it.
    /// </summary>
    [Borland.Delphi.TUnitName("PdfGeneratorUnit")]
    public class TPdfExportOptions
    {
        internal PdfExportSettingsUnit.TPdfExportSettings FExportSettings;
        public object PdfDocument;
        public bool ExportWithIndex;
        public TIsPrintingEvent OnIsPrintingEvent;
        public TAbortPrintingEvent OnAbortPrintingEvent;

        public TPdfExportOptions(PdfExportSettingsUnit.TPdfExportSettings ExportSettings, object PdfDocument)
        {
            FExportSettings = ExportSettings;
            this.PdfDocument = PdfDocument;
        }

        public PdfExportSettingsUnit.TPdfExportSettings ExportSettings
        {
            get { return FExportSettings; }
            set { FExportSettings = value; }
        }
    }
}
