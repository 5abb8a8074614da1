namespace PdfExportSettingsUnit
{
  [Borland.Delphi.TUnitNameAttribute("PdfExportSettingsUnit")]
  public enum TAttachmentBookmarkOptions : byte
  {
    aboNotSet = 0,
    aboNoBookmark = 1,
    aboBookmarkPages = 2,
  }

  [Borland.Delphi.TUnitNameAttribute("PdfExportSettingsUnit")]
  public enum TAttachmentOptions : byte
  {
    aoNotSet = 0,
    aoAttachmentsNotUsed = 1,
    aoPdfAttachments = 2,
    aoConvertIntoPdf = 3,
  }

  [Borland.Delphi.TUnitNameAttribute("PdfExportSettingsUnit")]
  public delegate bool TOverrideErrorMessage(CYVEVIAMessagesUnit.TErrMsgKind Kind, int ErrorCode, string Msg);
}
