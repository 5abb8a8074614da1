using Borland.Delphi;
using ReTypes;
using MvPlanningUnit;
using MvModelUnit;
using CommandUnit;
using AccountsManagerUtilsUnit;
using BaseAppStorageUnit;
using Borland.Delphi.Arrays;
using Borland.Delphi.Classes;
using Borland.Delphi.SysUtils;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Types;
using Borland.Vcl.Controls;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.ExtCtrls;
using Borland.Vcl.Interfaces;
using Borland.Vcl.Messages;
using Borland.Vcl.Buttons;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.SysConst;
using Borland.Vcl.SysUtils;
using Borland.Vcl.TypInfo;
using Borland.Vcl.UITypes;
using Borland.Vcl.Variants;
using Borland.Vcl.Containers;
using Borland.VclRtl;
using ProjObjFormatUnit;
using AccountUnit;
using AccountUnit.Units;
using AuditPrint;
using AuditPrint.Units;
using BaseAppStorageUnit.Units;
using CommandUnit.Units;
using CYVEVIAConstUnit.Units;
using Borland.CustomFormats;
using CyveviaAbout2;
using CyveviaFileData;
using CyveviaAboutUnit;
using Cyvevia.PostponedEvents;
using CYVEVIAXmlClassesUnit;
using Cyvevia.Utils.StringUtils;
using CompanyDescriptionUnit.Units;
using WordProcessorAssemblyUnit.Units;
using Cyvevia.Utils.Exchange.Net.Units;
using Borland.Vcl.Util;
using XmlProcessorUnit.Units;
using CyveviaContainerUnit;

namespace PrintPlanningUnit
{
	public partial class TPrintEvalOfMaterialityAndRiskPlanning
	{
		/// <summary>
		/// Stands in for a class reference in the static methods. Instance has no owner, and the
		/// static code shown never reads Owner.
		/// </summary>
		public class TClassRef
		{
			public static readonly TClassRef Instance = new TClassRef(null);
			public TPrintEvalOfMaterialityAndRiskPlanning Owner;
			public TClassRef(TPrintEvalOfMaterialityAndRiskPlanning AOwner)
			{
				Owner = AOwner;
			}
		}

		/// <summary>
		/// Carries the report through the static helpers by reference.
		/// </summary>
		private struct TReportContext
		{
			public TAuditMvPrintout Report;
		}

		/// <summary>
		/// Maps the post's account type to the matching set. Any type other than balance or income
		/// gives the default value. The lookup runs twice when the post is not a balance post.
		/// </summary>
		private static TPostAccountTypeSet GetAccountTypeSet(ref TReportContext Context, string PostId)
		{
			TPostAccountTypeSet result = default;
			if (((int) TAccountManager.GetPostAccountType(TAccountManager.ht.brh, Context.Report.AppStorageUnit, PostId)) == (int) TPostAccountType.pacBalance)
				result = TPostAccountTypeSet.pacBalance;
			else if (TAccountManager.GetPostAccountType(TAccountManager.ht.brh, Context.Report.AppStorageUnit, PostId) == TPostAccountType.pacIncome)
				result = TPostAccountTypeSet.pacIncome;
			return result;
		}
	}
}
