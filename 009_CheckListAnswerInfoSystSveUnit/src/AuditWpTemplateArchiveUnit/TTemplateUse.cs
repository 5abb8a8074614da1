namespace AuditWpTemplateArchiveUnit
{
    /// <summary>
    /// What templates are taken out of an archive for: into a document (the documents made from them with them), or
    /// to be edited and saved back to an archive.
    /// </summary>
    [Borland.Delphi.TUnitName("AuditWpTemplateArchiveUnit")]
    public enum TTemplateUse
    {
        OpenTemplate,
        OpenAndSaveTemplate
    }
}
