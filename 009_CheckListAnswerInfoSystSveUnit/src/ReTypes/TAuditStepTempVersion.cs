namespace ReTypes
{
    /// <summary>
    /// The version of the audit step template ("ATG") a document comes with, as the template guide's settings keep it;
    /// no file names its versions.
    /// </summary>
    [Borland.Delphi.TUnitName("ReTypes")]
    public enum TAuditStepTempVersion
    {
    }
}
