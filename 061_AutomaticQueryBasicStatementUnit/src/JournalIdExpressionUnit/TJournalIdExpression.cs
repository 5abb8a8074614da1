using TaExpressionUnit;
namespace JournalIdExpressionUnit
{
	#region " TJournalIdExpression "

	/// <summary>
	/// Expression on journal ids, derived from TTaExpression.
	/// </summary>
	public partial class TJournalIdExpression : TTaExpression
	{
	} //TJournalIdExpression


	#endregion

}
