using Borland.Delphi;
using TemplateFileBaseUnit;
using TemplateMetadataUnit;

namespace TemplateFileUnit
{
    /// <summary>A single template file (TTemplateFileBase of kind tkFile).</summary>
    [TUnitName("TemplateFileUnit")]
    public class TTemplateFile : TTemplateFileBase
    {
        public TTemplateFile(string aFileName, TTemplateFileMode aMode) : base(aFileName, aMode, TTemplateKind.tkFile) { }
    }
}
