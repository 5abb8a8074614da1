/*
 * IPdfRoutines builds one full-document PDF from an audit storage unit and a print tree,
 * optionally embedding attachments.
 */
using Borland.Delphi;
using AuditStorageUnit;
using PrintTreeUnit;

namespace IPdfRoutinesUnit
{
    [Borland.Delphi.TUnitName("IPdfRoutinesUnit")]
    public interface IPdfRoutines
    {
        void CreateFullDocPDF(
            TAuditStorageUnit AuditStorageUnit,
            TPrintTreeRoot PrintTree,
            bool EmbeddAttachments);
    }
}
