/*
 * Root of the expression classes in this document; it declares no members.
 */
namespace TaExpressionUnit
{
	#region " TTaExpression "

	public class TTaExpression
	{
	} //TTaExpression


	#endregion

}
