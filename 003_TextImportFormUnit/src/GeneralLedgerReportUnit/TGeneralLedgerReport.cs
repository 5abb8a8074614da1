using AccountListReportDataProviderItemUnit;
using DataModule;
using ReportGeneratorManagerUnit;
using SQLDataProviderUnit;
using SystemGlobalsUnit;
using AlreVia;

namespace GeneralLedgerReportUnit
{
	/// <summary>
	/// Adds no members; any override added here changes only this report, not other TCyveviaReport
	/// types.
	/// </summary>
	public class TGeneralLedgerReport : TCyveviaReport
	{
	}
}
