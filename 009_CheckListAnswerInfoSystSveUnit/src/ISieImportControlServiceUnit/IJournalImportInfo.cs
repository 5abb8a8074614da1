using System.Collections.Generic;

namespace ISieImportControlServiceUnit
{
    /// <summary>
    /// What an import brought of one journal (voucher series): the first and last voucher number, the numbers of vouchers and
    /// rows, the sums, and the voucher numbers missing in the series or found more than once ("12", or "12(3)" for three).
    /// </summary>
    [Borland.Delphi.TUnitName("ISieImportControlServiceUnit")]
    public interface IJournalImportInfo
    {
        string JournalId { get; }
        string IntervallStart { get; set; }
        string IntervallEnd { get; set; }
        int NoOfJournalEntries { get; set; }
        int NoOfLedgerEntries { get; set; }
        double SumDebit { get; set; }
        double SumCredit { get; set; }
        List<string> MissingJournalEntryIds { get; }
        List<string> DoubbleJournalEntryIds { get; }
    }
}
