using Borland.Delphi;

namespace ReportTypesUnit
{
    /// <summary>A file or address attached to a printout (printed after it, or added to the PDF).</summary>
    [TUnitName("ReportTypesUnit")]
    public interface IAttachment
    {
        string Caption { get; }
        string FilePath { get; }
        string UrlPath { get; }
        TAttachmentType AttachmentType { get; }
    }
}
