/*
 * Holds one journal's part of an import: counts of vouchers and ledger rows, debit and credit
 * sums, the interval start and end, and lists of missing and repeated voucher ids, for the
 * import-info view.
 */
using System.Collections.Generic;
using ISieImportControlServiceUnit;

namespace WeltaTix.Modules.Imports.Sie
{
    /// <summary>What an import brought of one journal (voucher series).</summary>
    public class JournalImportInfo : IJournalImportInfo
    {
        public JournalImportInfo(string journalId)
        {
            JournalId = journalId;
            // Text fields and lists start empty rather than null, and the lists are filled in
            // place because their setters are private.
            IntervallStart = "";
            IntervallEnd = "";
            MissingJournalEntryIds = new List<string>();
            DoubbleJournalEntryIds = new List<string>();
        }

        public string JournalId { get; private set; }
        public string IntervallStart { get; set; }
        public string IntervallEnd { get; set; }
        public int NoOfJournalEntries { get; set; }
        public int NoOfLedgerEntries { get; set; }
        public double SumDebit { get; set; }
        public double SumCredit { get; set; }
        public List<string> MissingJournalEntryIds { get; private set; }
        public List<string> DoubbleJournalEntryIds { get; private set; }
    }
}
