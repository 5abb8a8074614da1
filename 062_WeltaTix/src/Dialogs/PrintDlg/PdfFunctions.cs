/*
 * Implements the PDF routines interface by passing the storage unit, print tree and attachment
 * flag unchanged to PrintTreeHelper's full-document PDF export.
 */
using IPdfRoutinesUnit;
using PrintTreeUnit;
using AuditStorageUnit;

namespace WeltaTix.Dialogs.PrintDlg
{
    public class PdfFunctions : IPdfRoutines
    {

        public void CreateFullDocPDF(TAuditStorageUnit auditStorageUnit, TPrintTreeRoot printTree, bool embeddAttachments)
        {
            PrintTreeHelper.CreateFullDocPDF(auditStorageUnit, printTree, embeddAttachments);
        }
    }
}
