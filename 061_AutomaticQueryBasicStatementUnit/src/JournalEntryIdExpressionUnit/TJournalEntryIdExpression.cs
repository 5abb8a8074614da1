/*
 * Declares TJournalEntryIdExpression, a subclass of TTaExpression with no members.
 */
using TaExpressionUnit;
namespace JournalEntryIdExpressionUnit
{
	#region " TJournalEntryIdExpression "

	public class TJournalEntryIdExpression : TTaExpression
	{
	} //TJournalEntryIdExpression


	#endregion

}
