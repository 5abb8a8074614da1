/*
 * Checks TAMUtilities against InMemoryAccountsManager, which holds years and balances in lists. It
 * covers finding a year by its dates, adding a year only when none has the same dates, and summing
 * or zeroing a year's closings.
 */
using System;
using AMUtilitiesUnit;
using Borland.Delphi;
using Xunit;

namespace AuditApp.Tests
{
    public class AMUtilitiesTests
    {
        [Fact]
        public void YearsAreFoundByTheirDatesAndAddedOnce()
        {
            InMemoryAccountsManager AM = new InMemoryAccountsManager();
            // -1 means no year has these dates.
            Assert.Equal(-1, TAMUtilities.GetFinancialYearUniqueIdByDates(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31), AM));
            TAMUtilities.AddFinancialYearIfNotExists(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31), AM);
            TAMUtilities.AddFinancialYearIfNotExists(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31), AM);
            // The same begin with a different end is a different year, so these three adds store
            // two years.
            TAMUtilities.AddFinancialYearIfNotExists(new DateTime(2023, 1, 1), new DateTime(2023, 6, 30), AM);
            Assert.Equal(2, AM.Years.Count);
            // The time of day on the begin date is ignored when matching.
            Assert.Equal(AM.Years[0].Id, TAMUtilities.GetFinancialYearUniqueIdByDates(new DateTime(2023, 1, 1, 12, 0, 0), new DateTime(2023, 12, 31), AM));
        }

        [Fact]
        public void TheLastYearsClosingsAreZeroedAndTheirSumChecked()
        {
            InMemoryAccountsManager AM = new InMemoryAccountsManager();
            AM.Years.Add(new InMemoryAccountsManager.Year { Id = 2, Begin = new DateTime(2024, 1, 1), End = new DateTime(2024, 12, 31) });
            AM.Years.Add(new InMemoryAccountsManager.Year { Id = 1, Begin = new DateTime(2023, 1, 1), End = new DateTime(2023, 12, 31) });
            foreach (int Year in new[] { 1, 2 })
            {
                AM.Balances.Add(new InMemoryAccountsManager.Balance { AccountId = 10, YearId = Year, Closing = 100m });
                AM.Balances.Add(new InMemoryAccountsManager.Balance { AccountId = 11, YearId = Year, Closing = -60m });
            }
            // The year's closings sum to 100 + -60 = 40.
            Assert.Equal(40m, (decimal)TAMUtilities.CheckSumInAccountList(AM, 2));
            // Only year 2, ending in 2024, is zeroed; year 1 still sums to 40.
            TAMUtilities.SetLastFinancialYearClosingBalancesToZero(AM);
            Assert.Equal(0m, (decimal)TAMUtilities.CheckSumInAccountList(AM, 2));
            Assert.Equal(0m, (decimal)AM.Balances.Find(B => B.YearId == 2 && B.AccountId == 10).Closing);
            Assert.Equal(40m, (decimal)TAMUtilities.CheckSumInAccountList(AM, 1));
        }
    }
}
