namespace AuditAppUnit.Units
{
    /// <summary>
    /// Unit class of AuditAppUnit: the program's main form and application object, which the units reach through it.
    /// </summary>
    [Borland.Delphi.TUnitName("AuditAppUnit")]
    public sealed class AuditAppUnit
    {
        public static MvMainFormUnit.TMvMainForm NewMainForm;
        public static TAuditApp AuditApp;
    }
}
