using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AMJournalEntryOriginUnit
{
    /// <summary>Which journal entry origins a list holds: the one of an application id, or all ("").</summary>
    [TUnitName("AMJournalEntryOriginUnit")]
    public class TJournalEntryOriginQuery : IJournalEntryOriginQuery
    {
        public string ApplicationId { get; set; } = "";
    }
}
