/*
 * Declares a small hierarchy of date expression types in which TDateExpression derives from
 * TTaExpression and six subclasses derive from TDateExpression. None of the classes declares
 * members, so they differ only by type.
 */
using TaExpressionUnit;
namespace DateExpressionUnit
{
	#region " TDateExpression "

	/// <summary>
	/// Common base of the six date expression classes below; it adds nothing to TTaExpression.
	/// </summary>
	public class TDateExpression : TTaExpression
	{
	} //TDateExpression


	#endregion

	#region " TAccountJournalEntryDateExpression "

	public class TAccountJournalEntryDateExpression : TDateExpression
	{
	} //TAccountJournalEntryDateExpression


	#endregion

	#region " TJournalEntryDateExpression "

	public class TJournalEntryDateExpression : TDateExpression
	{
	} //TJournalEntryDateExpression


	#endregion

	#region " TJournalEntryRegisteredDateExpression "

	public class TJournalEntryRegisteredDateExpression : TDateExpression
	{
	} //TJournalEntryRegisteredDateExpression


	#endregion

	#region " TLedgerEntryDateExpression "

	public class TLedgerEntryDateExpression : TDateExpression
	{
	} //TLedgerEntryDateExpression


	#endregion

	#region " TSecondLedgerEntryDateExpression "

	public class TSecondLedgerEntryDateExpression : TDateExpression
	{
	} //TSecondLedgerEntryDateExpression


	#endregion

	#region " TContraAccountLedgerEntryDateExpression "

	public class TContraAccountLedgerEntryDateExpression : TDateExpression
	{
	} //TContraAccountLedgerEntryDateExpression


	#endregion

}
