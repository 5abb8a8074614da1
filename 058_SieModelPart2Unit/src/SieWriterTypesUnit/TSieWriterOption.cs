namespace SieWriterTypesUnit
{
    /// <summary>One option of the SIE writer; TSieWriterOptions is the set of them (bit n for ordinal n).</summary>
    [Borland.Delphi.TUnitName("SieWriterTypesUnit")]
    public enum TSieWriterOption : byte
    {
        swoWriteEmptyJournalIdsInsteadOfRealValues = 0,
        swoWriteEmptyJournalEntryIdsInsteadOfRealValues = 1,
        swoDoNotWriteLedgerEntryDatesInAddedLedgerEntryRecords = 2,
        swoWriteJournalEntryIdsWithoutThePossibleXOfYPart = 3,
    }
}
