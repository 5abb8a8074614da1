using Borland.Delphi;

namespace AuditStorageUnit
{
    /// <summary>
    /// The bureau's ids of the client a document belongs to: the client (person) id, the period and the service; empty
    /// for a document of no bureau client.
    /// </summary>
    [TUnitName("AuditStorageUnit")]
    public class TClientInfo
    {
        public string PersonId = "";

        public string PeriodId = "";

        public int ServiceId;
    }
}
