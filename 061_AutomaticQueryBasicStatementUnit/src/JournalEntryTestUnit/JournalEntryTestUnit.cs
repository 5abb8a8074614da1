using System;
namespace JournalEntryTestUnit
{
	#region " TTaAccount "

	/// <summary>
	/// No members are declared here.
	/// </summary>
	public partial class TTaAccount
	{
	} //TTaAccount


	#endregion

	#region " TTaAccountList "

	public partial class TTaAccountList : System.IDisposable
	{
	} //TTaAccountList

	#endregion

	#region " TTaJournal "

	public partial class TTaJournal : IDisposable
	{
	} // TTaJournal


	#endregion

	#region " TTaJournalEntryList "

	public partial class TTaJournalEntryList : IDisposable
	{
	} //TTaJournalEntryList


	#endregion

	#region " TTaJournalEntry "

	public partial class TTaJournalEntry : IDisposable
	{
	} //TTaJournalEntry


	#endregion

	#region " TTaLedgerEntryList "

	public partial class TTaLedgerEntryList : IDisposable
	{
	} //TTaLedgerEntryList


	#endregion

	#region " TTaLedgerEntry "

	/// <summary>
	/// No members are declared here.
	/// </summary>
	public partial class TTaLedgerEntry
	{
	} //TTaLedgerEntry


	#endregion

	#region " TTaJournalHelper "

	/// <summary>
	/// No members are declared here.
	/// </summary>
	internal partial class TTaJournalHelper
	{
	} //TTaJournalHelper

	#endregion

	#region " TTaJournalList "

	public partial class TTaJournalList : IDisposable
	{
	} //TTaJournalList


	#endregion

}
