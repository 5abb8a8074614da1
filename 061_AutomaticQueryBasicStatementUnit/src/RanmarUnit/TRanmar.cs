/*
 * Declares the class TRanmar, which has no members here.
 */
namespace RanmarUnit
{
	#region " TRanmar "

	public class TRanmar
	{
	} //TRanmar


	#endregion

}
