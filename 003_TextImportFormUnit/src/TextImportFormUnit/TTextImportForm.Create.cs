using System.ComponentModel;
using Borland.Vcl;

namespace TextImportFormUnit
{
	public partial class TTextImportForm
	{
		/// <summary>
		/// The form on its view, for the storage unit's accounts manager and its last financial years (as many as the storage
		/// unit holds); DefaultPath is the folder the file dialog opens in when no file is named yet.
		/// </summary>
		public TTextImportForm (PelviZo.TMEPStorageUnit StorageUnit, string DefaultPath) : base ((Component) null)
		{
			FStorageUnit = StorageUnit;
			FDefaultPath = DefaultPath;
			FData = new SeparatedStringList.TSeparatedStringList ();
			FDeletedRows = new TStringList ();
			FWarningMessages = new TStringList ();
			FDuplicateAccounts = new TStringList ();
			FProgressDialog = new ProgressDialog.TProgressDialog (this);
			FDecimalSeparatorInFile = ',';
			FPeriodIndex = - 1;
			FAccountsManager = AMUIUtilitiesUnit.TAMUIUtilities.GetAccountsManager (AMUIUtilitiesUnit.TAMUIUtilities.MetaClass.Instance, StorageUnit);
			FFinancialYears = AMUIUtilitiesUnit.TAMUIUtilities.GetLastXFinancialYearList (AMUIUtilitiesUnit.TAMUIUtilities.MetaClass.Instance, StorageUnit, GetFinancialYears ().Count, FAccountsManager);
			FAccountQuery = FAccountsManager.NewAccountQuery ();
			FAccountList = FAccountsManager.GetAccountList (FAccountQuery);
			FBalanceQuery = FAccountsManager.NewBalanceQuery ();
		}
	}
}
