namespace PdfExportSettingsUnit
{
  [Borland.Delphi.TUnitNameAttribute("PdfExportSettingsUnit")]
  public enum TAttachmentBookmarkOptions : byte
  {
    aboNotSet = 0,
    aboNoBookmark = 1,
    aboBookmarkPages = 2,
    // the print dialog's names: a bookmark gives the attachment's name only, or only when it is an external file
    NamesOnly = 3,
    NamesIfExtFile = 4,
  }

  [Borland.Delphi.TUnitNameAttribute("PdfExportSettingsUnit")]
  public enum TAttachmentOptions : byte
  {
    aoNotSet = 0,
    aoAttachmentsNotUsed = 1,
    aoPdfAttachments = 2,
    aoConvertIntoPdf = 3,
    // the print dialog's names: every selected attachment, only the needed ones, only the largest, the external files,
    // and the attached files as links (each appended as a PDF part after its report)
    AllSelected = 4,
    OnlyNeeded = 5,
    LargestOnly = 6,
    ExternalFiles = 7,
    Hyperlinks = 8,
  }

  [Borland.Delphi.TUnitNameAttribute("PdfExportSettingsUnit")]
  public delegate bool TOverrideErrorMessage(CYVEVIAMessagesUnit.TErrMsgKind Kind, int ErrorCode, string Msg);
}
