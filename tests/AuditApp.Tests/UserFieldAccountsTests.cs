/*
 * Checks the accounts field's data provider against a real SQLite ledger with the years 2023 and
 * 2024, and checks how the interval parser reads and writes interval text. The constructor stores
 * 2024 balances for five accounts and a 2023 closing balance for 1910; Dispose closes the database
 * before deleting its folder. Each value is the sum of the balances that the address's accounts,
 * year and opening or closing choice select.
 */
using System;
using System.IO;
using AccountIntervalUnit;
using AccountsManagerInterfaceUnit;
using AccountsManagerUnit;
using AccountsManagerWorkerThreadUnit;
using AMConstantsUnit;
using SelectAccountsFrameUnit;
using UserFieldAccountsFrameUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>
    /// The accounts user field's value as the document generator's data provider reads it: the balances of the accounts
    /// or the account interval its address names, in the year it names.
    /// </summary>
    [Collection("AccountsWorkerThreadFeature")]
    public class UserFieldAccountsTests : IDisposable
    {
        readonly string Dir = Path.Combine(Path.GetTempPath(), "userfieldaccounts" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Manager and AM are the same object, AM being its interface view.
        /// </summary>
        readonly TAccountsManager Manager;
        readonly IAccountsManager AM;

        public UserFieldAccountsTests()
        {
            Directory.CreateDirectory(Dir);
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(true);
            Manager = new TAccountsManager();
            AM = Manager;
            AM.Init(Path.Combine(Dir, "accounts.db"), true, 1053, TAMDbType.adtSQLite);
            IFinancialYear Previous = AM.NewFinancialYear(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
            AM.AddOrModifyFinancialYear(Previous);
            IFinancialYear Current = AM.NewFinancialYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            AM.AddOrModifyFinancialYear(Current);
            // closing balances 2024: 1910 100, 1920 -40, 1930 25, 19301 5, 2440 -300; opening 2024 of 1910: 60; closing 2023 of 1910: 60
            foreach (var Row in new[] { Tuple.Create("1910", 60m, 100m), Tuple.Create("1920", 0m, -40m), Tuple.Create("1930", 0m, 25m), Tuple.Create("19301", 0m, 5m), Tuple.Create("2440", 0m, -300m) })
            {
                IAccount Account = AM.NewAccount();
                Account.AccountId = Row.Item1;
                Account.SetAccountName("Konto " + Row.Item1);
                AM.AddOrModifyAccount(Account);
                IBalance Balance = AM.GetFinancialYearBalance(Account.UniqueId, Current.GetUniqueId());
                Balance.SetOpening(Row.Item2);
                Balance.SetClosing(Row.Item3);
                AM.AddOrModifyBalance(Balance);
                // Only 1910 has a 2023 balance, so a request one year back has a value for 1910
                // alone.
                if (Row.Item1 == "1910")
                {
                    Balance = AM.GetFinancialYearBalance(Account.UniqueId, Previous.GetUniqueId());
                    Balance.SetClosing(60m);
                    AM.AddOrModifyBalance(Balance);
                }
            }
        }

        public void Dispose()
        {
            AM.CloseDB();
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }

        double Value(TAccountFieldAddress Address)
        {
            // A new provider is built for each read; the first two arguments are passed as null.
            return new TAccountFieldDataProviderItem(AM).ValueAsFloat(null, null, Address);
        }

        static TAccountFieldAddress Interval(string Text, int Year = 0, bool Closing = true, bool ChangeSign = false)
        {
            // The defaults ask for the current year (0), the closing balance and the unchanged
            // sign.
            return new TAccountFieldAddress { Kind = TSelectAccountsFrame.TKind.kInterval, AccountInterval = Text, Year = Year, GetClosing = Closing, ChangeSign = ChangeSign };
        }

        [Fact]
        public void AnIntervalFieldSumsItsAccountsBalancesAsItsPartsAndYearAsk()
        {
            // a range holds its accounts of the bounds' length (not 19301 under 1930)
            Assert.Equal(85, Value(Interval("1910-1930")));
            // only debit balances, only credit balances, an account group
            Assert.Equal(125, Value(Interval("+1910-1930")));
            Assert.Equal(-40, Value(Interval("-1910-1930")));
            Assert.Equal(90, Value(Interval("#19")));
            // A list adds its parts: 85 + -300 = -215.
            Assert.Equal(-215, Value(Interval("1910-1930, 2440")));
            // the opening balance, the year before, the sign turned
            Assert.Equal(60, Value(Interval("1910", Closing: false)));
            // Year 1 reads the 2023 closing balance of 1910, which is 60.
            Assert.Equal(60, Value(Interval("1910", Year: 1)));
            Assert.Equal(-85, Value(Interval("1910-1930", ChangeSign: true)));

            TAccountFieldAddress Accounts = new TAccountFieldAddress();
            Accounts.AccountIds.CommaText = "1910,2440";
            // An explicit account list sums 100 + -300 = -200.
            Assert.Equal(-200, Value(Accounts));
            bool NoValue;
            // Year 2 would be 2022, which the ledger lacks, so the value is 0 and NoValue is set.
            Assert.Equal(0, new TAccountFieldDataProviderItem(AM).GetValue(Interval("1910", Year: 2), out NoValue));
            Assert.True(NoValue);
        }

        [Fact]
        public void AnIntervalIsReadAndWrittenBackInItsPlainForm()
        {
            TIntervalInfoList List = new TIntervalInfoList(true);
            // Both ';' and ',' separate parts and spaces are dropped; ToString writes the parts
            // back joined by ", ".
            Assert.True(List.Parse(" 1910 - 1930;+3000 , -#27 ", true));
            Assert.Equal("1910-1930, +3000, -#27", List.ToString());
            Assert.True(List.ContainsAccount("1920", false));
            // The group #27 takes in 2710, which is outside any range given.
            Assert.True(List.ContainsAccount("2710", false));
            Assert.False(List.ContainsAccount("2440", false));
            // A range with no upper bound, or a bare '#', makes Parse return false.
            Assert.False(List.Parse("1910-, 2000", true));
            Assert.False(List.Parse("#", true));
        }
    }
}
