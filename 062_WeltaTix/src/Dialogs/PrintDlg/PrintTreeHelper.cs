using System.IO;
using AuditStorageUnit;
using OptionsUnit;
using PdfExportSettingsUnit;
using PdfGeneratorUnit;
using PrintDlgUnit;
using PrintTreeUnit;
using ReportGeneratorManagerUnit;

namespace WeltaTix.Dialogs.PrintDlg
{
    /// <summary>The print dialog's jobs on the print tree: print or preview the chosen printouts, export them to a PDF, and the PDF of a whole document.</summary>
    public static class PrintTreeHelper
    {
        static TReportGeneratorManager Manager(TAuditStorageUnit auditStorageUnit)
        {
            return TReportGeneratorManager.GetInstance(auditStorageUnit.StorageUnit);
        }

        /// <summary>The settings a PDF export starts from: the attachments as the user's options say, the file shown when written.</summary>
        public static void InitPdfSettings(TPdfExportSettings pdfExportSettings)
        {
            pdfExportSettings.AttachmentOptions = TOptions.GetInstance().GetAttachmentOptions();
            pdfExportSettings.ViewFile = true;
        }

        /// <summary>The file name with the extension changed ("" stays "").</summary>
        public static string GetFileNameAndChangeExtension(string fileName, string extension)
        {
            return string.IsNullOrEmpty(fileName) ? "" : Path.ChangeExtension(fileName, extension);
        }

        /// <summary>Prints (or previews) the chosen printouts, with page breaks between them or not as the user's options say.</summary>
        public static void PrintOrPreview(TAuditStorageUnit auditStorageUnit, TPrintTreeRoot printTree, bool preview)
        {
            TPrintDlgForm.PrintOrPreview(TPrintDlgForm.qj.bzp, auditStorageUnit, printTree, Manager(auditStorageUnit), preview, TOptions.GetInstance().GetIfPageBreaks());
        }

        public static void ExportPdf(TAuditStorageUnit auditStorageUnit, TPrintTreeRoot printTree, TPdfExportSettings pdfExportSettings, TPdfExportOptions pdfExportOptions)
        {
            TPrintDlgForm.ExportPdf(TPrintDlgForm.qj.bzp, printTree, Manager(auditStorageUnit), pdfExportSettings, pdfExportOptions);
        }

        /// <summary>
        /// The PDF of the whole document (every printout of the tree) in the PDF export folder, named after the document,
        /// with its attachments embedded or without attachments; not shown when written.
        /// </summary>
        public static void CreateFullDocPDF(TAuditStorageUnit auditStorageUnit, TPrintTreeRoot printTree, bool embeddAttachments)
        {
            TPdfExportSettings pdfExportSettings = new TPdfExportSettings();
            pdfExportSettings.ViewFile = false;
            pdfExportSettings.AttachmentOptions = embeddAttachments ? TAttachmentOptions.AllSelected : TAttachmentOptions.aoAttachmentsNotUsed;
            string fileName = Path.GetFileName(auditStorageUnit.FileName);
            if (string.IsNullOrEmpty(fileName))
                fileName = Path.GetFileName(AuditBasicUnit.TAuditBasic.GetDefaultWkaFileName(auditStorageUnit));
            pdfExportSettings.FileName = GetFileNameAndChangeExtension(Path.Combine(RePaths.Units.RePaths.GetPDFExportPath(true), fileName), ".pdf");
            TPdfExportOptions pdfExportOptions = new TPdfExportOptions(pdfExportSettings, null);
            pdfExportOptions.ExportWithIndex = true;
            printTree.SelectAll(1);
            ExportPdf(auditStorageUnit, printTree, pdfExportSettings, pdfExportOptions);
        }
    }
}
