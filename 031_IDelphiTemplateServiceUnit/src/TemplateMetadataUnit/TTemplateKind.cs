using Borland.Delphi;

namespace TemplateMetadataUnit
{
    /// <summary>What a template file holds: a single template file, a group of templates, or a form-data template.</summary>
    [TUnitName("TemplateMetadataUnit")]
    public enum TTemplateKind : byte
    {
        tkFile = 0,
        tkGroup = 1,
        tkTemplate = 2,
        // The name the form template frame lists delf templates by: single template files.
        tgStandard = tkFile
    }
}
