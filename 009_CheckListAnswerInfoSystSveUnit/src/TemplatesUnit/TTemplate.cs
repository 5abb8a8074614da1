namespace TemplatesUnit
{
    /// <summary>The kinds of template file (the audit step template is the one the files name).</summary>
    [Borland.Delphi.TUnitName("TemplatesUnit")]
    public enum TTemplate
    {
        tpAuditStepTemplate
    }
}
