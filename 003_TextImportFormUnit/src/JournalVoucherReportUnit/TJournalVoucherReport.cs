using Borland.Delphi;
using JournalEntriesDataProviderItemUnit;
using ReportGeneratorManagerUnit;
using ReportGeneratorTypesUnit;
using DataProviderInterfaceUnit;
using AccountsManagerInterfaceUnit;
using SystemGlobalsUnit;
using SQLDataProviderUnit;
using SQLProviderTypesUnit;
using JournalEntriesReportUnit;
using AlreVia;

namespace JournalVoucherReportUnit
{
	/// <summary>
	/// Derives straight from TCyveviaReport, not from TLedgerEntryReport, even though it imports
	/// JournalEntriesReportUnit, so it inherits nothing from that report.
	/// </summary>
	public class TJournalVoucherReport : TCyveviaReport
	{
	}
}
