/*
 * Support types and one lookup for the materiality and risk printout. TClassRef lets static print
 * helpers take a Self argument that may have no owner. TReportContext carries the report being
 * printed. The lookup maps a post to the account set used when that post's balance row is built.
 */
using Borland.Delphi;
using ReTypes;
using MvPlanningUnit;
using MvModelUnit;
using BaseAppStorageUnit;
using Borland.Vcl;
using AccountUnit;
using AuditPrint;
using AuditPrint.Units;
using BaseAppStorageUnit.Units;

namespace PrintPlanningUnit
{
	public partial class TPrintEvalOfMaterialityAndRiskPlanning
	{
		public class TClassRef
		{
			public static readonly TClassRef Instance = new TClassRef(null);
			public TPrintEvalOfMaterialityAndRiskPlanning Owner;
			public TClassRef(TPrintEvalOfMaterialityAndRiskPlanning AOwner)
			{
				Owner = AOwner;
			}
		}

		private struct TReportContext
		{
			public TAuditMvPrintout Report;
		}

		/// <summary>
		/// Yields balance or income from the post's account type; any other type returns the
		/// default value.
		/// </summary>
		private static TPostAccountTypeSet GetAccountTypeSet(ref TReportContext Context, string PostId)
		{
			TPostAccountTypeSet result = default;
			if (((int) MvWorkPaperUnit.TMvWorkPaperModel.GetPostAccountType(MvWorkPaperUnit.TMvWorkPaperModel.hz.brn, Context.Report.AppStorageUnit, PostId)) == (int) TPostAccountType.pacBalance)
				result = TPostAccountTypeSet.pacBalance;
			else if (MvWorkPaperUnit.TMvWorkPaperModel.GetPostAccountType(MvWorkPaperUnit.TMvWorkPaperModel.hz.brn, Context.Report.AppStorageUnit, PostId) == TPostAccountType.pacIncome)
				result = TPostAccountTypeSet.pacIncome;
			return result;
		}
	}
}
