/*
 * Checks the SAF-T import control registered with the service provider. GetJournalInfoList sums up
 * one voucher series: the first and last id, the missing and repeated ids, and the ledger entry
 * count. Ids are handled as numbers when they are numeric and as texts otherwise.
 */
using System.Collections.Generic;
using ISaftImportControlServiceUnit;
using ISieImportControlServiceUnit;
using ServiceProviderUnit;
using WeltaTix.Modules.Imports.Saft;
using Xunit;

namespace WeltaTix.Tests
{
    /// <summary>The SAF-T import control the start registers: what an imported voucher series brought.</summary>
    public class SaftImportControlTests
    {
        [Fact]
        public void TheSeriesNumbersMissingAndRepeatedAreListedAsNumbersOrAsTexts()
        {
            // as App.OnStartup registers it
            TServiceProvider.GetInstance().RegisterServices<ISaftImportControlService>(new SaftImportControl());
            ISaftImportControlService Control = TServiceProvider.GetInstance().GetServices<ISaftImportControlService>();

            // Ids 5, 1, 2, 2, 9 span 1 to 9, so 3 and 4 are missing and the run 6, 7, 8 is
            // collapsed to "6-8"; 2 is repeated.
            IJournalImportInfo Numbers = Assert.Single(Control.GetJournalInfoList("A", 500.0, 500.0, 5, 10, new List<string> { "5", "1", "2", "2", "9" }));
            Assert.Equal("1", Numbers.IntervallStart);
            Assert.Equal("9", Numbers.IntervallEnd);
            Assert.Equal(new[] { "3", "4", "6-8" }, Numbers.MissingJournalEntryIds);
            Assert.Equal(new[] { "2" }, Numbers.DoubbleJournalEntryIds);
            // The count is the fifth argument, passed through.
            Assert.Equal(10, Numbers.NoOfLedgerEntries);

            IJournalImportInfo Texts = Assert.Single(Control.GetJournalInfoList("B", 0, 0, 3, 6, new List<string> { "B1", "B1", "B3" }));
            Assert.Equal("B1", Texts.IntervallStart);
            Assert.Equal("B3", Texts.IntervallEnd);
            // Text ids give an interval and repeats but no missing ids.
            Assert.Empty(Texts.MissingJournalEntryIds);
            Assert.Equal(new[] { "B1" }, Texts.DoubbleJournalEntryIds);
        }
    }
}
