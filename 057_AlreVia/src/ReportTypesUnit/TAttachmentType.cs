using Borland.Delphi;

namespace ReportTypesUnit
{
    /// <summary>What an attachment is: a file in the archive, a reference to a file outside it, or an address (URL).</summary>
    [TUnitName("ReportTypesUnit")]
    public enum TAttachmentType : byte
    {
        atFile,
        atFileReference,
        atLink
    }
}
