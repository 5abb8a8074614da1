/*
 * Two ways to obtain a TReportGeneratorManager through IReportGeneratorManager. The singleton
 * lazily creates one manager and returns it for every call, ignoring the storage unit. The
 * multi-instance version instead takes the manager owned by a TReportGeneratorModelManager
 * inserted into the given storage unit.
 */
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
namespace ReportGeneratorManagerUnit
{
	[TUnitName("ReportGeneratorManagerUnit")]
	public class TReportGeneratorManagerSingelton : IReportGeneratorManager
	{
		internal TReportGeneratorManager FReportGeneratorManager;
		public TReportGeneratorManager GetInstance(object aStorageUnit)
		{
			if (FReportGeneratorManager == null)
			{
				FReportGeneratorManager = new TReportGeneratorManager();
			}
			return FReportGeneratorManager;
		}
	}
	[TUnitName("ReportGeneratorManagerUnit")]
	public class TReportGeneratorManagerMultiInstance : IReportGeneratorManager
	{
		internal TReportGeneratorManager FReportGeneratorManager;
		public TReportGeneratorManager GetInstance(object aStorageUnit)
		{
			TReportGeneratorManager Result = null;
			// A null storage unit yields null rather than a manager. Otherwise aStorageUnit must
			// be a TMEPStorageUnit or the cast throws.
			if (aStorageUnit != null)
			{
				Result = ((ReportGeneratorModelManagerUnit.TReportGeneratorModelManager)(((PelviZo.TMEPStorageUnit)aStorageUnit).InsertModelManager(typeof(ReportGeneratorModelManagerUnit.TReportGeneratorModelManager)))).Instance;
			}
			return Result;
		}
	}
}
namespace ReportGeneratorManagerUnit.Units
{
	public static class ReportGeneratorManagerUnit
	{
	}
}
