/*
 * Plain record of an account id, how often its balance went negative, the largest negative balance
 * and that balance's date; Free defers to TObjectHelper.Free.
 */
using Borland.Delphi;
namespace AutomaticQueryBasicStatementUnit
{
	#region " TCashAccountThatHaveHadADeficit "

	internal class TCashAccountThatHaveHadADeficit
	{
		public string AccountId;
		public int NumberOfTimesBalanceHasBeenNegative;
		public Currency MaxNegativeBalance;
		public TDateTime DateForMaxNegativeBalance;
		public void  Free()
		{
			TObjectHelper.Free(this);
		}
	} //TCashAccountThatHaveHadADeficit


	#endregion

}
