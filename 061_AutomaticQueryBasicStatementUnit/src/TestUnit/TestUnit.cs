/*
 * Declares TAccountDateAndAmount, a class with no members, and the partial classes
 * TAccountDateAndAmountList, TAccountGroup and TAccountList, each of which implements IDisposable.
 */
using System;
namespace TestUnit
{
	#region " TAccountDateAndAmount "

	public class TAccountDateAndAmount
	{
	} //TAccountDateAndAmount

	#endregion

	#region " TAccountDateAndAmountList "

	public partial class TAccountDateAndAmountList : IDisposable
	{
	} //TAccountDateAndAmountList


	#endregion

	#region " TAccountGroup "

	public partial class TAccountGroup : IDisposable
	{
	} //TAccountGroup


	#endregion

	#region " TAccountList "

	public partial class TAccountList : IDisposable
	{
	} //TAccountList


	#endregion

}
