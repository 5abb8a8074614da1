using Borland.Delphi;

namespace TemplateXml
{
    /// <summary>The state a template's metadata records: shipped with the system, made by the user, or completed form data.</summary>
    [TUnitName("TemplateXml")]
    public enum TTemplateState : byte
    {
        tsSystem = 0,
        tsUser = 1,
        tsCompleted = 2
    }
}
