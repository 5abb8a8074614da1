namespace AuditMvViewUnit
{
    /// <summary>
    /// The view of an audit form (issue19 holds this unit; only the interface the routine description consideration
    /// frame implements is written here, with no member: the frame's file names none).
    /// </summary>
    [Borland.Delphi.TUnitName("AuditMvViewUnit")]
    public interface IAuditViewGui
    {
    }
}
