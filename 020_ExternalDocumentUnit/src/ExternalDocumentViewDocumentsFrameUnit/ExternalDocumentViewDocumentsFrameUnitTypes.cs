/*
 * Declares four callback signatures, for adding a file, adding a URL, editing a document and
 * initializing a document after it is added.
 */
using ExternalDocumentUnit;

namespace ExternalDocumentViewDocumentsFrameUnit
{
    [Borland.Delphi.TUnitName("ExternalDocumentViewDocumentsFrameUnit")]
    public delegate bool TAddFileDlgEvent(string FilePathAndName, ref string Description, ref bool AsLink);
    [Borland.Delphi.TUnitName("ExternalDocumentViewDocumentsFrameUnit")]
    public delegate bool TAddUrlDlgEvent(ref string aUrl, ref string aDescription);
    [Borland.Delphi.TUnitName("ExternalDocumentViewDocumentsFrameUnit")]
    public delegate bool TEditDocumentDlgEvent(TExternalDocument aExternalDocument);
    [Borland.Delphi.TUnitName("ExternalDocumentViewDocumentsFrameUnit")]
    public delegate void TInitDocumentAfterAddEvent(TExternalDocument aExternalDocument);
}
