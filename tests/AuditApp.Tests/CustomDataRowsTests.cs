/*
 * Tests two row helpers: TCache finding rows by an id taken from a delegate, and
 * TAnyLedgerValuesInMonth, which holds one flag per month, combines flags, copies them and resizes
 * them.
 */
using System;
using System.Collections.Generic;
using AccountRowManagerCacheUnit;
using Borland.Vcl;
using RowAccountUnit;
using RowUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class CustomDataRowsTests
    {
        [Fact]
        public void CacheFindsRowsByIdInTheOrderAskedAndSkipsUnknownIds()
        {
            Dictionary<TRow, string> Ids = new Dictionary<TRow, string>();
            // The cache gets each row's id from the delegate, here a lookup in Ids.
            TCache Cache = new TCache("account", delegate (TRow Row) { return Ids[Row]; });
            foreach (string Id in new[] { "3010", "1910", "2440" })
            {
                TRow Row = new TRow(null);
                Ids[Row] = Id;
                Cache.Add(Row);
            }
            TStringList Wanted = new TStringList();
            Wanted.Add("2440");
            Wanted.Add("9999");
            Wanted.Add("1910");

            // Rows come back in the order of Wanted, so 2440 comes before 1910, and the unknown
            // 9999 is skipped. Freeing the result leaves the cache's three rows.
            TObjectList Found = Cache.FindRows(Wanted);

            Assert.Equal(2, Found.Count);
            Assert.Equal("2440", Ids[(TRow)Found[0]]);
            Assert.Equal("1910", Ids[(TRow)Found[1]]);
            Found.Free();
            Assert.Equal(3, Cache.Count);
        }

        [Fact]
        public void MonthFlagsCombineResizeAndGuardTheirRange()
        {
            TAnyLedgerValuesInMonth Year = new TAnyLedgerValuesInMonth(12);
            Year.SetAllMonthValuesTo(false);
            Assert.False(Year.AnyLedgerInYear());

            TAnyLedgerValuesInMonth Other = new TAnyLedgerValuesInMonth(12);
            Other.SetAllMonthValuesTo(false);
            Other[3] = true;
            // Flags are OR-ed month by month, so month 3 becomes true.
            Year.OrMonthValues(Other);
            Assert.True(Year[3]);
            Assert.True(Year.AnyLedgerInYear());

            // A month beyond the year counts as having values; it cannot be set.
            Assert.True(Year[12]);
            Assert.ThrowsAny<Exception>(() => Year[12] = false);

            TAnyLedgerValuesInMonth Short = new TAnyLedgerValuesInMonth(6);
            Short.SetAllMonthValuesTo(false);
            // After copying six false months, month 3 is false, and month 6 lies beyond the year
            // and reads true.
            Year.Assign(Short);
            Assert.False(Year[3]);
            Assert.True(Year[6]);

            // Recreated as two months, both set to true.
            Year.RecreateMonths(2, true);
            Assert.True(Year[0]);
            Assert.True(Year[1]);
        }
    }
}
