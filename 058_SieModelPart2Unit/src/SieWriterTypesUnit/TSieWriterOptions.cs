/*
 * Flag set of SIE writer options. Each option has its own bit, so options combine by bitwise OR;
 * for example, 1 | 8 gives 9.
 */
using System;

namespace SieWriterTypesUnit
{
    [Flags]
    [Borland.Delphi.TUnitName("SieWriterTypesUnit")]
    [Borland.Delphi.TSetElementType(typeof(TSieWriterOption))]
    [Serializable]
    public enum TSieWriterOptions : byte
    {
        swoWriteEmptyJournalIdsInsteadOfRealValues = 1,
        swoWriteEmptyJournalEntryIdsInsteadOfRealValues = 2,
        swoDoNotWriteLedgerEntryDatesInAddedLedgerEntryRecords = 4,
        swoWriteJournalEntryIdsWithoutThePossibleXOfYPart = 8,
    }
}
