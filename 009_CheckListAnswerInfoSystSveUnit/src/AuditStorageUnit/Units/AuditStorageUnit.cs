namespace AuditStorageUnit.Units
{
    /// <summary>
    /// Unit class of AuditStorageUnit (the units that use it run its class constructor first).
    /// </summary>
    [Borland.Delphi.TUnitName("AuditStorageUnit")]
    public sealed class AuditStorageUnit
    {
    }
}
