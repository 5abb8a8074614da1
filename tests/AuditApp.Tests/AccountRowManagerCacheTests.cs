/*
 * Three rows in a TRowManager have their account ids and codes kept in dictionaries outside the
 * rows. FindRows looks rows up by a list of ids, a delegate that gives a row's id, and a key
 * naming the id scheme. The test shows that results follow the order of the requested ids and that
 * unknown ids are skipped. It also shows that each key has its own cache, filled on first lookup
 * and stale until Clear.
 */
using System.Collections.Generic;
using AccountRowManagerCacheUnit;
using Borland.Vcl;
using RowUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class AccountRowManagerCacheTests
    {
        static TStringList Ids(params string[] Values)
        {
            // The ids are added in the order given, which is the order FindRows returns matches
            // in.
            TStringList Result = new TStringList();
            foreach (string V in Values)
                Result.Add(V);
            return Result;
        }

        [Fact]
        public void RowsOfTheManagerAreFoundByIdThroughACacheFilledOnFirstLookup()
        {
            TRowManager Manager = new TRowManager();
            Dictionary<TRow, string> Account = new Dictionary<TRow, string>();
            Dictionary<TRow, string> Code = new Dictionary<TRow, string>();
            foreach (string[] R in new[] { new[] { "3010", "S" }, new[] { "1910", "K" }, new[] { "2440", "L" } })
            {
                TRow Row = new TRow(Manager);
                Account[Row] = R[0];
                Code[Row] = R[1];
            }
            TAccountRowManagerCache Cache = new TAccountRowManagerCache();

            // "9999" matches nothing, so three ids yield two rows. They come back as requested
            // (2440, then 3010), not in the manager's order (3010 first).
            TObjectList Found = Cache.FindRows(Ids("2440", "9999", "3010"), delegate (TRow Row) { return Account[Row]; }, "account", Manager);
            Assert.Equal(2, Found.Count);
            Assert.Equal("2440", Account[(TRow)Found[0]]);
            Assert.Equal("3010", Account[(TRow)Found[1]]);

            // Another id scheme over the same rows keeps its own cache.
            Found = Cache.FindRows(Ids("K"), delegate (TRow Row) { return Code[Row]; }, "code", Manager);
            Assert.Equal("1910", Account[(TRow)Found[0]]);

            // A row added later is not seen until the caches are cleared.
            TRow Late = new TRow(Manager);
            Account[Late] = "1510";
            // The "account" cache was filled by the first lookup, before Late existed, so 1510 is
            // not found.
            Assert.Equal(0, Cache.FindRows(Ids("1510"), delegate (TRow Row) { return Account[Row]; }, "account", Manager).Count);
            Cache.Clear();
            // After Clear, the lookup rebuilds the cache from the manager's current rows and finds
            // Late.
            Found = Cache.FindRows(Ids("1510"), delegate (TRow Row) { return Account[Row]; }, "account", Manager);
            Assert.Same(Late, Found[0]);
        }
    }
}
