namespace ISieImportControlServiceUnit
{
    /// <summary>
    /// The tab the import-control dialog opens on (None: the first tab with errors). The tabs in their order: opening
    /// balances against the accounts' year after, closing balances against it, the file's own years, account types (KTYP)
    /// in the file, duplicate vouchers, account sums that are not zero, vouchers that do not balance; each tab also has the
    /// name of what it checks.
    /// </summary>
    [Borland.Delphi.TUnitName("ISieImportControlServiceUnit")]
    public enum TSieImportControlTabIndex
    {
        None,
        Tab1,
        Tab2,
        Tab3,
        Tab4,
        Tab5,
        Tab6,
        Tab7,
        OpeningDifferenceTab = Tab1,
        ClosingDifferenceTab = Tab2,
        KTYPDifferenceTab = Tab3,
        KTYPInSIETab = Tab4,
        DuplicateEntriesTab = Tab5,
        AccessJournalSumTab = Tab6,
        IntradaysSummaError = Tab7
    }
}
