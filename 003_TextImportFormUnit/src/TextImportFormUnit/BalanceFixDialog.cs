/*
 * Captures the closing balances of a financial year's accounts and later writes those same values
 * back. GetBalancesToRestore must run first, because it stores the accounts manager and builds
 * FBalItemList, which RestoreSomeBalancesFix then reads. RestoreSomeBalancesFix frees that list
 * when it finishes, so each restore needs a fresh capture. TImportProcess only carries a column
 * kind and a year index for its process.
 */
using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using AccountsManagerInterfaceUnit;
using ProgressDialog;
using System.ComponentModel;

namespace TextImportFormUnit
{
	internal partial class TImportProcess : TProcess
	{
		internal TImportColumnKind FKind;
		internal int FYearIndex;

		[Browsable(false)]
		public TImportColumnKind Kind
		{
			get { return FKind; }
			set { FKind = value; }
		}

		[Browsable(false)]
		public int YearIndex
		{
			get { return FYearIndex; }
			set { FYearIndex = value; }
		}

		public TImportProcess(TProcesses Owner)
			: base(Owner)
		{
		}
	}

	internal partial class TBalanceFixProcess : TProcess
	{
		[Browsable(false)]
		public int YearUniqueId
		{
			get { return FYearIndex; }
			set { FYearIndex = value; }
		}

		internal int FYearIndex;

		/// <summary>
		/// Snapshot of account ids and closing values, filled by GetBalancesToRestore and freed at
		/// the end of RestoreSomeBalancesFix.
		/// </summary>
		internal TList FBalItemList;
		internal IAccountsManager FAccountsManager;

		public TBalanceFixProcess(TProcesses Owner)
			: base(Owner)
		{
		}

		public void GetBalancesToRestore(IAccountsManager AccountsManager, IAccountList AccountList)
		{
			int I;

			TBalItem BalItem;

			IAccount Account;
			IBalanceList BalanceList;
			IBalance Balance;
			IBalanceQuery BalanceQuery;

			FAccountsManager = AccountsManager;

			BalanceQuery = AccountsManager.NewBalanceQuery();

			BalanceQuery.SetFinancialYearUniqueId(YearUniqueId);

			BalanceList = AccountsManager.GetBalanceList(BalanceQuery);

			FBalItemList = new TList();
			for (I = 0; I <= AccountList.GetCount() - 1; I++)
			{
				Account = AccountList.GetAccount(I);

				// Only accounts of type atNone are captured, and accounts with no balance row for
				// the year are skipped, so the list may end up empty.
				if (Account.GetAccountType() == AccountsManagerInterfaceUnit.TAccountType.atNone)
				{
					Balance = BalanceList.GetFinancialYearBalance(Account.GetUniqueId(), YearUniqueId);

					if (Balance != null)
					{
						BalItem = new TBalItem();

						BalItem.AccountId = Account.AccountId;
						// The Currency closing is held as a double here and cast back to Currency
						// when it is restored.
						BalItem.Closing = (double)Balance.GetClosing();

						FBalItemList.Add(BalItem);
					}
				}
			}
		}

		public void RestoreSomeBalancesFix(Object Sender, Int32 Index,
			ref Boolean Continue)
		{
			TBalItem BalItem;
			int I;

			IAccount Account;
			IBalanceList BalanceList;
			IBalance Balance;
			IBalanceQuery BalanceQuery;

			BalanceQuery = FAccountsManager.NewBalanceQuery();

			BalanceQuery.SetFinancialYearUniqueId(YearUniqueId);

			// Balances are fetched again for the same year, so the saved values are written onto
			// the rows present when the restore runs.
			BalanceList = FAccountsManager.GetBalanceList(BalanceQuery);

			for (I = 0; I <= FBalItemList.Count - 1; I++)
			{
				BalItem = FBalItemList[I] as TBalItem;

				Account = FAccountsManager.GetAccount(BalItem.AccountId);

				// An account that was removed or changed type since the capture is skipped, as is
				// one that has no balance row for the year.
				if ((Account != null)
					&& (Account.GetAccountType() == AccountsManagerInterfaceUnit.TAccountType.atNone))
				{
					Balance = BalanceList.GetFinancialYearBalance(Account.GetUniqueId(), YearUniqueId);

					if (Balance != null)
					{
						Balance.SetClosing((Currency)BalItem.Closing);

						FAccountsManager.AddOrModifyBalance(Balance);
					}
				}
			}

			if (FBalItemList != null)
			{
				FBalItemList.Free();
			}
		}
	}

	internal class TBalItem
	{
		public String AccountId;
		public Double Closing;
	}
}
