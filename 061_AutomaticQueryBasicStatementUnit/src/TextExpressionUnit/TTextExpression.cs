/*
 * Declares TTextExpression, a subclass of TTaExpression that adds no members.
 */
using TaExpressionUnit;
namespace TextExpressionUnit
{
	#region " TTextExpression "

	public class TTextExpression : TTaExpression
	{
	} //TTextExpression


	#endregion

}
