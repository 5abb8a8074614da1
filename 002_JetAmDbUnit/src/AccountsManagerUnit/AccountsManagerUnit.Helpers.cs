using System;

namespace AccountsManagerUnit
{
	/// <summary>
	/// Hands the journal entry and ledger entry count job to the accounts database's thread.
	/// </summary>
	public partial class TGetJournalEntryCountAndLedgerEntryCountHelper
	{
		/// <summary>The class reference of the helper (class of TGetJournalEntryCountAndLedgerEntryCountHelper).</summary>
		public class MetaClass : Borland.Delphi.TMetaClass
		{
			public MetaClass(RuntimeTypeHandle Handle) : base(Handle)
			{
			}
		}
	}

	/// <summary>
	/// Hands the opening/closing balance job of one account to the accounts database's thread.
	/// </summary>
	public partial class TGetBalanceOpeningClosingHelper
	{
		public TAccountsManager AccountsManager;

		/// <summary>The class reference of the helper (class of TGetBalanceOpeningClosingHelper).</summary>
		public class MetaClass : Borland.Delphi.TMetaClass
		{
			public MetaClass(RuntimeTypeHandle Handle) : base(Handle)
			{
			}
		}
	}
}
