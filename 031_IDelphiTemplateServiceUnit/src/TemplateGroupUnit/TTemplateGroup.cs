using Borland.Delphi;
using TemplateFileBaseUnit;
using TemplateMetadataUnit;

namespace TemplateGroupUnit
{
    /// <summary>A template group file (TTemplateFileBase of kind tkGroup).</summary>
    [TUnitName("TemplateGroupUnit")]
    public class TTemplateGroup : TTemplateFileBase
    {
        public TTemplateGroup(string aFileName, TTemplateFileMode aMode) : base(aFileName, aMode, TTemplateKind.tkGroup) { }
    }
}
