using Borland.Delphi;

namespace TemplateFileBaseUnit
{
    /// <summary>How a template file is opened: read its metadata only, open it to read its entries, or create it anew.</summary>
    [TUnitName("TemplateFileBaseUnit")]
    public enum TTemplateFileMode : byte
    {
        tfmRead = 0,
        tfmOpen = 1,
        tfmCreate = 2
    }
}
