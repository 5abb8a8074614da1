/*
 * A model manager that owns one TReportGeneratorManager per instance, plus a creator that builds
 * such model managers on request. Instance is null until Init runs or the setter assigns it. Init
 * first passes itself to the initializer and then creates a manager only if none is set, so an
 * assigned one is kept. CreateView always returns null, so this manager offers no view.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
namespace ReportGeneratorModelManagerUnit
{
	[TUnitName("ReportGeneratorModelManagerUnit")]
	public class TReportGeneratorModelManager : TorvaVio.TMEPModelManager
	{
		internal ReportGeneratorManagerUnit.TReportGeneratorManager FInstance;
		protected internal override DataModelTypes.IMEPView CreateView(System.ComponentModel.Component AOwner, DataModelTypes.IMEPModel Model, object Options, DataModelTypes.IMEPView CurrentView)
		{
			DataModelTypes.IMEPView Result = null;
			return Result;
		}
		protected internal override void Init(DataModelTypes.IMEPModelManagerInitializator ModelManagerInitializator)
		{
			// The initializer runs before the manager exists, so Instance is still null at that
			// point unless it was set earlier.
			ModelManagerInitializator.InitModelManager((object)this);
			if (FInstance == null)
			{
				FInstance = new ReportGeneratorManagerUnit.TReportGeneratorManager();
			}
		}
		public TReportGeneratorModelManager()
		{
			FInstance = null;
		}
		[System.ComponentModel.Browsable(false)]
		public ReportGeneratorManagerUnit.TReportGeneratorManager Instance
		{
			get
			{
				ReportGeneratorManagerUnit.TReportGeneratorManager Result = FInstance;
				return Result;
			}
			set
			{
				FInstance = value;
			}
		}
		/// <summary>
		/// Disposed_ makes repeated Destroy calls call base.Destroy only once.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				base.Destroy();
				Disposed_ = true;
			}
		}
	}
	[TUnitName("ReportGeneratorModelManagerUnit")]
	public class TReportGeneratorModelManagerCreator : CYVEVIAModelManagerFactoryUnit.IMEPModelManagerCreator
	{
		/// <summary>
		/// Each call returns a new model manager whose Instance stays null until Init runs.
		/// </summary>
		public DataModelTypes.IMEPModelManager CreateModelManager()
		{
			DataModelTypes.IMEPModelManager Result = new TReportGeneratorModelManager();
			return Result;
		}
	}
}
namespace ReportGeneratorModelManagerUnit.Units
{
	public static class ReportGeneratorModelManagerUnit
	{
	}
}
