/*
 * Builds an SIE text file from an accounts manager in memory and writes it out with code page 437.
 * WriteFile lists the financial years that lie within BeginDate..EndDate and writes the header,
 * the year records and the chart with the account types. It then writes the balances for every
 * account in every year, newest year first. For SIE 4 with at least one year, WriteJournalEntries
 * adds the vouchers of the last listed year. AccountsManager, Path and FileName have to be set
 * before WriteFile is called.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using AccountsManagerInterfaceUnit;
using Borland.Delphi;
using SieWriterTypesUnit;

namespace SieWriterUnit
{
	/// <summary>Writes the financial years of an accounts manager between BeginDate and EndDate to an SIE file
	/// (#RAR 0 is the last of them): chart of accounts, opening/closing balances, results and, for SIE 4, the vouchers.</summary>
	[TUnitName("SieWriterUnit")]
	public class TSieWriter
	{
		public IAccountsManager AccountsManager;
		public TSieType SieType = TSieType.stSie4;
		public string Path = "";
		public string FileName = "";
		public TDateTime BeginDate;
		public TDateTime EndDate;
		public string ProgramName = "";

		/// <summary>
		/// Wraps the text in double quotes and escapes each inner quote with a backslash; null
		/// becomes an empty quoted string. For example, A"B becomes "A\"B".
		/// </summary>
		static string Quote(string AText)
		{
			return "\"" + (AText ?? "").Replace("\"", "\\\"") + "\"";
		}

		static string Date(DateTime ADate)
		{
			return ADate.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Always two decimals with a dot, whatever the culture: 1234.5 becomes "1234.50" and -3
		/// becomes "-3.00".
		/// </summary>
		static string Amount(decimal AAmount)
		{
			return AAmount.ToString("0.00", CultureInfo.InvariantCulture);
		}

		public void WriteFile()
		{
			IFinancialYearQuery lQuery = AccountsManager.NewFinancialYearQuery();
			lQuery.BeginDateAsFrom = BeginDate;
			lQuery.EndDateUpTo = EndDate;
			IFinancialYearList lYears = AccountsManager.GetFinancialYearList(lQuery);
			StringBuilder lText = new StringBuilder();
			lText.Append("#FLAGGA 0\r\n");
			lText.Append("#PROGRAM " + Quote(ProgramName) + " 1.0\r\n");
			lText.Append("#FORMAT PC8\r\n");
			lText.Append("#GEN " + Date(DateTime.Today) + "\r\n");
			// The type number is the ordinal plus one, so stSie4 is written as 4.
			lText.Append("#SIETYP " + ((int)SieType + 1).ToString() + "\r\n");
			// Years are numbered relative to the last one listed. With three years, index 2 gets
			// 0, index 1 gets -1 and index 0 gets -2, and they are written in that order.
			for (int i = lYears.GetCount() - 1; i >= 0; i--)
				lText.Append("#RAR " + (i - (lYears.GetCount() - 1)).ToString() + " " + Date(lYears.GetFinancialYear(i).GetBeginDate()) + " " +
					Date(lYears.GetFinancialYear(i).GetEndDate()) + "\r\n");
			IAccountList lAccounts = AccountsManager.GetAccountList(AccountsManager.NewAccountQuery());
			for (int i = 0; i < lAccounts.GetCount(); i++)
			{
				IAccount lAccount = lAccounts.GetAccount(i);
				lText.Append("#KONTO " + lAccount.AccountId + " " + Quote(lAccount.GetAccountName()) + "\r\n");
				// Accounts of any other type get no #KTYP record.
				if (lAccount.GetAccountType() == TAccountType.atBalanceSheet)
					lText.Append("#KTYP " + lAccount.AccountId + " T\r\n");
				else if (lAccount.GetAccountType() == TAccountType.atIncomeStatement)
					lText.Append("#KTYP " + lAccount.AccountId + " I\r\n");
			}
			for (int y = lYears.GetCount() - 1; y >= 0; y--)
			{
				int lYearNo = y - (lYears.GetCount() - 1);
				int lYearId = lYears.GetFinancialYear(y).GetUniqueId();
				for (int i = 0; i < lAccounts.GetCount(); i++)
				{
					IAccount lAccount = lAccounts.GetAccount(i);
					// An account with no balance in this year writes nothing for it.
					IBalance lBalance = lAccount.GetFinancialYearBalance(lYearId);
					if (lBalance == null)
						continue;
					// Income statement accounts write only their closing amount, as #RES. All
					// other accounts, atNone included, write #IB and #UB. Zero amounts are left
					// out in both cases.
					if (lAccount.GetAccountType() == TAccountType.atIncomeStatement)
					{
						if (lBalance.GetClosing() != 0m)
							lText.Append("#RES " + lYearNo.ToString() + " " + lAccount.AccountId + " " + Amount(lBalance.GetClosing()) + "\r\n");
					}
					else
					{
						if (lBalance.GetOpening() != 0m)
							lText.Append("#IB " + lYearNo.ToString() + " " + lAccount.AccountId + " " + Amount(lBalance.GetOpening()) + "\r\n");
						if (lBalance.GetClosing() != 0m)
							lText.Append("#UB " + lYearNo.ToString() + " " + lAccount.AccountId + " " + Amount(lBalance.GetClosing()) + "\r\n");
					}
				}
			}
			// Only the vouchers of the year numbered 0 are written.
			if (SieType == TSieType.stSie4 && lYears.GetCount() > 0)
				WriteJournalEntries(lText, lYears.GetFinancialYear(lYears.GetCount() - 1).GetUniqueId(), lAccounts);
			// The output goes to FileName inside Path and replaces any file already there.
			File.WriteAllText(System.IO.Path.Combine(Path, FileName), lText.ToString(), Encoding.GetEncoding(437));
		}

		void WriteJournalEntries(StringBuilder AText, int AYearId, IAccountList AAccounts)
		{
			IJournalList lJournals = AccountsManager.GetJournalList(AccountsManager.NewJournalQuery());
			IJournalEntryQuery lQuery = AccountsManager.NewJournalEntryQuery();
			lQuery.SetFinancialYearUniqueId(AYearId);
			IJournalEntryList lEntries = AccountsManager.GetJournalEntryList(lQuery);
			for (int i = 0; i < lEntries.GetCount(); i++)
			{
				IJournalEntry lEntry = lEntries.GetJournalEntry(i);
				// The journal's id is found by its unique id; it stays "" when none matches and is
				// then written as an empty quoted value. When more than one matches, the last one
				// wins.
				string lJournalId = "";
				for (int j = 0; j < lJournals.GetCount(); j++)
					if (lJournals.GetJournal(j).GetUniqueId() == lEntry.GetJournalUniqueId())
						lJournalId = lJournals.GetJournal(j).GetJournalId();
				AText.Append("#VER " + Quote(lJournalId) + " " + Quote(lEntry.GetJournalEntryId()) + " " + Date(lEntry.GetJournalEntryDate()) + " " +
					Quote(lEntry.GetJournalEntryText()) + "\r\n{\r\n");
				ILedgerEntryQuery lLedgerQuery = AccountsManager.NewLedgerEntryQuery();
				lLedgerQuery.SetJournalEntryUniqueId(lEntry.GetUniqueId());
				ILedgerEntryList lLedgerEntries = AccountsManager.GetLedgerEntryList(lLedgerQuery);
				for (int j = 0; j < lLedgerEntries.GetCount(); j++)
				{
					ILedgerEntry lLedgerEntry = lLedgerEntries.GetLedgerEntry(j);
					// The account id stays "" when no account in the list has the row's unique id.
					string lAccountId = "";
					for (int k = 0; k < AAccounts.GetCount(); k++)
						if (AAccounts.GetAccount(k).UniqueId == lLedgerEntry.GetAccountUniqueId())
							lAccountId = AAccounts.GetAccount(k).AccountId;
					// Each row is written with an empty object list "{}", then its amount, date
					// and text.
					AText.Append("#TRANS " + lAccountId + " {} " + Amount(lLedgerEntry.GetAmount()) + " " + Date(lLedgerEntry.GetLedgerEntryDate()) + " " +
						Quote(lLedgerEntry.GetLedgerEntryText()) + "\r\n");
				}
				AText.Append("}\r\n");
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}
}

namespace SieWriterUnit.Units
{
	[TUnitName("SieWriterUnit")]
	public sealed class SieWriterUnit
	{
	}
}
