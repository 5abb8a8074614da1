using Borland.Delphi;

namespace HighestUsedUniqueIdsUnit
{
    /// <summary>The tables whose new unique ids are handed out from HighestUsedUniqueIds.</summary>
    [TUnitName("HighestUsedUniqueIdsUnit")]
    public enum TUniqueIdName : byte
    {
        uinJournalEntryOrigin = 0,
        uinBalance = 1,
    }
}
