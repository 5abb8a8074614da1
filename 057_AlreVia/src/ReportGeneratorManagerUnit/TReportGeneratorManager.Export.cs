using System;
using ReportTypesUnit;

namespace ReportGeneratorManagerUnit
{
    /// <summary>
    /// The manager's exports (a PDF of the reports it prints while exporting) and its printer: its name and the printer
    /// settings dialog the program shows (OnShowPrinterSettingsDialog).
    /// </summary>
    public partial class TReportGeneratorManager
    {
        internal PdfGeneratorUnit.TPdfGenerator FExportingMethod;
        internal PdfGeneratorUnit.TPdfGenerator.PrintingMethod FPrintingMethod = PdfGeneratorUnit.TPdfGenerator.PrintingMethod.pmPrinter;

        /// <summary>Raised when the user asks for the printer settings (the program shows its dialog).</summary>
        public event EventHandler OnShowPrinterSettingsDialog;

        /// <summary>Whether the reports printed now go into an export.</summary>
        public bool Exporting
        {
            get { return FExportingMethod != null; }
        }

        /// <summary>The renderer of the export under way (nil when none).</summary>
        public object ExportingMethod
        {
            get { return FExportingMethod; }
        }

        public bool IsExportingMethod()
        {
            return Exporting;
        }

        /// <summary>Whether the manager prints through this method now.</summary>
        public bool IsPrintingRenderer(PdfGeneratorUnit.TPdfGenerator.PrintingMethod Method)
        {
            return !Exporting && FPrintingMethod == Method;
        }

        /// <summary>
        /// Starts a PDF export with the generator and the settings: the reports printed until EndExport go into the file.
        /// False, with the settings' message (ExportPdfFailedStr with the file's name), when the generator cannot open it.
        /// </summary>
        public bool StartExporting(PdfGeneratorUnit.TPdfGenerator Generator, PdfExportSettingsUnit.TPdfExportSettings Settings)
        {
            Generator.ExportOptions.ExportSettings = Settings;
            FExportingMethod = Generator;
            if (Generator.StartPrintJob())
                return true;
            FExportingMethod = null;
            Settings.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgError, 0, Borland.Vcl.Units.SysUtils.Format(ReportGeneratorStrings.Units.ReportGeneratorStrings.ExportPdfFailedStr, new object[] { Settings.FileName }), "", "");
            return false;
        }

        /// <summary>Closes the file of the export under way.</summary>
        public void EndExport()
        {
            if (FExportingMethod != null)
                FExportingMethod.EndPrintJob();
        }

        internal void EndExporting(PdfGeneratorUnit.TPdfGenerator Generator)
        {
            if (FExportingMethod == Generator)
                FExportingMethod = null;
        }

        /// <summary>The name of the printer the reports are printed on ("" when the machine has none).</summary>
        public string GetPrinterName()
        {
            return FPrinterDevice.PrinterName;
        }

        public void DoShowPrinterSettingsDialogEvent()
        {
            if (OnShowPrinterSettingsDialog != null)
                OnShowPrinterSettingsDialog(this, EventArgs.Empty);
        }
    }
}
