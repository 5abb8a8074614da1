using CYVEVIAMessagesUnit;

namespace PdfExportSettingsUnit
{
    /// <summary>
    /// What a PDF export writes: the file, whether it is shown when written, whether it is saved for the bureau, and how
    /// attachments go in. Its messages go through OverrideErrorMessage when one is set (true: handled), else to the user.
    /// </summary>
    [Borland.Delphi.TUnitName("PdfExportSettingsUnit")]
    public class TPdfExportSettings
    {
        public string FileName = "";
        public bool ViewFile;
        public bool SaveToBureau;
        public TAttachmentOptions AttachmentOptions = TAttachmentOptions.AllSelected;
        public TAttachmentBookmarkOptions AttachmentBookmarkOptions = TAttachmentBookmarkOptions.NamesIfExtFile;
        public TOverrideErrorMessage OverrideErrorMessage;

        public void ErrMsg(TErrMsgKind Kind, int ErrorCode, string Msg, string Caption, string Details)
        {
            if (OverrideErrorMessage != null && OverrideErrorMessage(Kind, ErrorCode, Msg))
                return;
            TMEPMessages.ErrMsg(Kind, ErrorCode, Msg, Caption, Details);
        }
    }
}
