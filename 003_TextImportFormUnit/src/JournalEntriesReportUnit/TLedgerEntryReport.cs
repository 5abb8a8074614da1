/*
 * Declares a report type with no members, so it runs exactly as the TCyveviaReport it derives
 * from.
 */
using Borland.Delphi;
using AccountsManagerInterfaceUnit;
using ReportGeneratorManagerUnit;
using JournalEntriesDataProviderItemUnit;
using DataProviderInterfaceUnit;
using SystemGlobalsUnit;
using SQLDataProviderUnit;
using SQLProviderTypesUnit;
using AlreVia;

namespace JournalEntriesReportUnit
{
	public class TLedgerEntryReport : TCyveviaReport
	{
	}
}
