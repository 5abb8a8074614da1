/*
 * Exposes TAttachment through IAttachment, each interface property returning what its matching
 * get_ method gives.
 */
using ReportTypesUnit;

namespace AuditPrint
{
    public partial class TAttachment
    {
        string IAttachment.Caption { get { return get_Caption(); } }
        string IAttachment.FilePath { get { return get_FilePath(); } }
        string IAttachment.UrlPath { get { return get_UrlPath(); } }
        TAttachmentType IAttachment.AttachmentType { get { return get_AttachmentType(); } }
    }
}
