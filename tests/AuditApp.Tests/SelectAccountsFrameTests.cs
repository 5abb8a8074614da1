/*
 * Tests the select-accounts frame hosted in its component against an in-memory accounts manager
 * with one financial year and three accounts. 1910 has closing 100, 1920 has closing 0, and
 * income-statement account 3010 has closing -50. Each test fills a TData, passes it to Init to set
 * up the frame, and reads the user's choice back with GetData into a second TData. The tests check
 * which accounts the list can show, how an interval is returned and expanded, and that a
 * preselected account the list cannot show is reported through the recorded message interface.
 */
using System;
using System.Collections.Generic;
using Borland.Vcl;
using CYVEVIAMessagesUnit;
using SelectAccountsFrameUnit;
using Xunit;
using Am = AccountsManagerInterfaceUnit;
using IMEPMessages = CYVEVIAMessagesUnit.Interface.IMEPMessages;

namespace AuditApp.Tests
{
    /// <summary>
    /// The select-accounts frame (003) in its panel component: accounts of a year picked in the accounts list or as an
    /// interval, handed back through TData.
    /// </summary>
    public class SelectAccountsFrameTests : IDisposable
    {
        /// <summary>
        /// Records each error as its kind followed by its text, so a test can check both; every
        /// question is answered yes.
        /// </summary>
        class TMessages : IMEPMessages
        {
            public readonly List<string> Shown = new List<string>();
            public void ErrMsg(TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details) { Shown.Add(Kind + " " + Text); }
            public TAskMsgResult AskMsg(int HelpId, string Text, TAskMsgBtn Buttons, string Action) { return TAskMsgResult.amrYes; }
        }

        readonly TMessages Messages = new TMessages();
        readonly InMemoryAccountsManager AM = new InMemoryAccountsManager();
        readonly TSelectAccountsComponent Component = new TSelectAccountsComponent(null);
        /// <summary>
        /// Id of the only year, read back from the manager after it is added; each TData is tied to
        /// it.
        /// </summary>
        readonly int YearId;

        public SelectAccountsFrameTests()
        {
            TMEPMessages.SetInterface(Messages);
            AM.AddOrModifyFinancialYear(AM.NewFinancialYear(new DateTime(2025, 1, 1), new DateTime(2025, 12, 31)));
            YearId = AM.Years[0].Id;
            Add("1910", Am.TAccountType.atNone, 100m);
            Add("1920", Am.TAccountType.atNone, 0m);
            Add("3010", Am.TAccountType.atIncomeStatement, -50m);
        }

        public void Dispose()
        {
            TMEPMessages.SetInterface(null);
        }

        /// <summary>
        /// Creates an account and sets its closing balance in the year. The balance row is found by
        /// the manager's internal Id, which FindAccount maps from the account number.
        /// </summary>
        void Add(string Id, Am.TAccountType Type, decimal Closing)
        {
            InMemoryAccountsManager.Account Account = (InMemoryAccountsManager.Account)AM.NewAccount();
            Account.AccountId = Id;
            Account.Type = Type;
            AM.AddOrModifyAccount(Account);
            AM.Balances.Find(B => B.AccountId == AM.FindAccount(Id).Id).Closing = Closing;
        }

        /// <summary>
        /// The component's first child control is taken to be the frame it hosts.
        /// </summary>
        TSelectAccountsFrame Frame { get { return (TSelectAccountsFrame)Component.get_Controls(0); } }

        /// <summary>
        /// Copies a TStringList into an array so xUnit can compare it with an expected array.
        /// </summary>
        static string[] Ids(TStringList List)
        {
            string[] Result = new string[List.Count];
            for (int I = 0; I < List.Count; I++)
                Result[I] = List.get_Strings(I);
            return Result;
        }

        [Fact]
        public void AccountsChosenInTheListComeBackAndAnEmptyAccountIsShownToBeChosen()
        {
            TSelectAccountsFrame.TData Data = new TSelectAccountsFrame.TData(true, true, false, false, true, false, YearId);
            Data.AccountIds.Add("1920");
            Data.AccountsDoesNotExistsMsg = "Kontoen finnes ikke.";

            // Init must run before GetData; it fills the frame from Data and may report
            // preselected accounts it cannot show.
            Component.Init(AM, null, Data);

            // 1920 has no balance: the list shows empty accounts so that it can be chosen.
            Assert.True(Frame.ShowEmptyAccountsCheckBox.Checked);
            Assert.Empty(Messages.Shown);
            TSelectAccountsFrame.TData Result = new TSelectAccountsFrame.TData(true, true, false, false, true, false, YearId);
            // GetData writes the current choice into Result, setting its Kind and account ids.
            Component.GetData(Result);
            Assert.Equal(TSelectAccountsFrame.TKind.kAccounts, Result.Kind);
            Assert.Equal(new[] { "1920" }, Ids(Result.AccountIds));
            Assert.False(Frame.ChartOfAccountsButton.Visible);
        }

        [Fact]
        public void IntervalComesBackAsTextAndTurnsIntoTheAccountsItHolds()
        {
            TSelectAccountsFrame.TData Data = new TSelectAccountsFrame.TData(true, true, false, false, true, false, YearId);
            Data.Kind = TSelectAccountsFrame.TKind.kInterval;
            Data.AccountInterval = "1900-1999";
            Component.Init(AM, null, Data);

            TSelectAccountsFrame.TData Result = new TSelectAccountsFrame.TData(true, true, false, false, true, false, YearId);
            Component.GetData(Result);
            Assert.Equal(TSelectAccountsFrame.TKind.kInterval, Result.Kind);
            Assert.Equal("1900-1999", Result.AccountInterval);
            // While the kind is interval, the choice is returned only as text, with no account
            // ids.
            Assert.Empty(Ids(Result.AccountIds));

            // Switching to the list keeps the interval's accounts that are shown (1920 has no balance and is hidden).
            Frame.SelectAccountsRadioButton.Click();
            Component.GetData(Result);
            Assert.Equal(TSelectAccountsFrame.TKind.kAccounts, Result.Kind);
            // Of 1910, 1920 and 3010, only 1910 lies in 1900-1999 and is listed, so it alone is
            // kept; the interval text is cleared.
            Assert.Equal(new[] { "1910" }, Ids(Result.AccountIds));
            Assert.Equal("", Result.AccountInterval);
        }

        [Fact]
        public void AnAccountThatIsNowhereIsWarnedAbout()
        {
            TSelectAccountsFrame.TData Data = new TSelectAccountsFrame.TData(false, true, false, false, false, false, YearId);
            Data.AccountIds.Add("3010");
            Data.AccountsDoesNotExistsMsg = "Kontoen finnes ikke.";

            // Income accounts are not shown, so 3010 cannot be chosen.
            Component.Init(AM, null, Data);

            // The warning is recorded as kind and text in the recorder's format; its kind is
            // emsgWarning.
            Assert.Equal(new[] { TErrMsgKind.emsgWarning + " Kontoen finnes ikke." }, Messages.Shown.ToArray());
            TSelectAccountsFrame.TData Result = new TSelectAccountsFrame.TData(false, true, false, false, false, false, YearId);
            Component.GetData(Result);
            // The account that could not be shown is dropped from the returned choice.
            Assert.Empty(Ids(Result.AccountIds));
            // Without the interval panel the check box sits on the frame itself.
            Assert.Same(Frame, Frame.ShowEmptyAccountsCheckBox.Parent);
        }
    }
}
