/*
 * Binds an account statement, an app notifier and a date-selection flag at construction, so that
 * CreateHitsList needs only a database and an ignored Data object to forward all three to the
 * statement's CreateHitsList_ and return its result.
 */
using Borland.Delphi;
using AccountsDbUnit;
using TaStatementUnit;
namespace AccountStatementUnit
{
	#region " TCreateHitsListHelper "

	internal class TCreateHitsListHelper
	{
		public TAccountStatement AccountStatement;
		public ITaNotifyApp AppData;
		public bool DateExpressionDetermineSelection;
		public TCreateHitsListHelper(TAccountStatement aAccountStatement, ITaNotifyApp aAppData, bool aDateExpressionDetermineSelection)
		{
			AccountStatement = aAccountStatement;
			AppData = aAppData;
			DateExpressionDetermineSelection = aDateExpressionDetermineSelection;
		}
		public object CreateHitsList(TAccountsDatabase DB, object Data)
		{
			object Result = AccountStatement.CreateHitsList_(AppData, DB, DateExpressionDetermineSelection);
			return Result;
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
	} //TCreateHitsListHelper

	#endregion

}
