using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using PrintTreeUnit;
using RePrintTreeClassUnit;

namespace PrintDlgUnit
{
    /// <summary>
    /// The print dialog's unit: prints or previews the chosen printouts of a print tree, each on its own or all in
    /// one report without page breaks, and makes the PDF of a whole document through the program's IPdfRoutines.
    /// </summary>
    [TUnitName("PrintDlgUnit")]
    public partial class TPrintDlgForm
    {
        /// <summary>
        /// Prints (or previews) the selected printouts of the tree with the manager. With page breaks each printout
        /// is a report of its own; without, they all go into one TNoPageBreakReport, which is printed once.
        /// </summary>
        public static void PrintOrPreview(qj Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TPrintTreeRoot PrintTree, ReportGeneratorManagerUnit.TReportGeneratorManager ReportGeneratorManager, bool Preview, bool PageBreaks)
        {
            if (PageBreaks)
            {
                RePrintTreeClassUnit.Units.RePrintTreeClassUnit.PrintTreeStatus = TPrintTreePrintingStatus.NormalPrintout;
                PrintTree.Print(ReportGeneratorManager, Preview, false);
                return;
            }
            NoPageBreakReportUnit.TNoPageBreakReport Report = new NoPageBreakReportUnit.TNoPageBreakReport(AppStorageUnit, PrintTree);
            NoPageBreakReportUnit.TNoPageBreakReport.Instance = Report;
            RePrintTreeClassUnit.Units.RePrintTreeClassUnit.PrintTreeStatus = TPrintTreePrintingStatus.PlanningPrintout;
            try
            {
                if (Preview)
                    ReportGeneratorManager.Preview(Report);
                else
                    ReportGeneratorManager.Print(Report, null);
            }
            finally
            {
                RePrintTreeClassUnit.Units.RePrintTreeClassUnit.PrintTreeStatus = TPrintTreePrintingStatus.NormalPrintout;
                NoPageBreakReportUnit.TNoPageBreakReport.Instance = null;
            }
        }

        /// <summary>
        /// Exports the selected printouts of the tree into the PDF file of the settings, with page breaks (each
        /// printout's pages) through the PDF generator; false, with the generator's message, when the file could not be
        /// made (the PDF library refuses to work without its licence).
        /// </summary>
        public static bool ExportPdf(qj Self, TPrintTreeRoot PrintTree, ReportGeneratorManagerUnit.TReportGeneratorManager ReportGeneratorManager, PdfExportSettingsUnit.TPdfExportSettings Settings, PdfGeneratorUnit.TPdfExportOptions Options)
        {
            PdfGeneratorUnit.TDebenuPdfGenerator Generator = new PdfGeneratorUnit.TDebenuPdfGenerator(ReportGeneratorManager);
            Generator.ExportOptions.ExportWithIndex = Options.ExportWithIndex;
            try
            {
                if (!ReportGeneratorManager.StartExporting(Generator, Settings))
                    return false;
                try
                {
                    RePrintTreeClassUnit.Units.RePrintTreeClassUnit.PrintTreeStatus = TPrintTreePrintingStatus.NormalPrintout;
                    PrintTree.Print(ReportGeneratorManager, false, true);
                }
                finally
                {
                    ReportGeneratorManager.EndExport();
                }
                return true;
            }
            finally
            {
                Generator.Free();
            }
        }

        /// <summary>
        /// Makes the PDF of the whole document from its print tree (with the attachments embedded or not) through
        /// the IPdfRoutines the program registers; nothing when none is registered.
        /// </summary>
        public static void CreateFullDokPDF(qj Self, AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, TPrintTreeRoot PrintTree, bool EmbeddAttachments)
        {
            IPdfRoutinesUnit.IPdfRoutines PdfRoutines = (IPdfRoutinesUnit.IPdfRoutines)DelphiUnityUnit.TDelphiUnity.GetInstance().Resolve(typeof(IPdfRoutinesUnit.IPdfRoutines));
            if (PdfRoutines != null)
                PdfRoutines.CreateFullDocPDF(AuditStorageUnit, PrintTree, EmbeddAttachments);
        }

        /// <summary>The print dialog's class reference (its class methods name it).</summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class qj : __na21253d601aa31a4612b438b
        {
            public static qj bzp;

            public qj()
            {
                FInstanceTypeHandle = typeof(TPrintDlgForm).TypeHandle;
            }

            static qj()
            {
                bzp = new qj();
                RuntimeHelpers.RunClassConstructor(typeof(TPrintDlgForm).TypeHandle);
            }
        }
    }
}
