/*
 * Builds grid and tree view models over factor-setting tables and links them master to detail,
 * with rows read from the page's dbCache. Double-clicking a template does three things: it reloads
 * parameter deployments that match the template's Type, filters fees and fee-template links by the
 * template ID, and rebuilds the FreeBase choices in the fee-item grid. Releasing the mouse on a
 * deployment reloads its arguments. Moving focus to another fee reloads that fee's items and
 * expands them.
 */
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using Unity;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.FactorSetting;
using AlriVik.Frame;
using AlriVik.Frame.Controls;

namespace Module.JalleRix.Components.FacTemplate
{
	public class FacTemplatePageViewModel : PageViewModel
	{
		public FrameGridViewModel<FACTemplate> VmFACTemplate
		{
			get;
			set;
		}

		public FrameTreeViewModel<FeeTemDeploy> VmFeeTemDeploy
		{
			get;
			set;
		}

		public FrameGridViewModel<FeeTemArgs> VmFeeTemArgs
		{
			get;
			set;
		}

		public FrameGridViewModel<FacFee> VmFee
		{
			get;
			set;
		}

		public FrameTreeViewModel<FacFeeItem> VmFeeItem
		{
			get;
			set;
		}

		public FrameGridViewModel<RcjMaterialLimitPrice> VmMaterialLimitPrice
		{
			get;
			set;
		}

		public FrameGridViewModel<RcjMaterialPrice> VmMaterialPrice
		{
			get;
			set;
		}

		public FrameTreeViewModel<FRcjMaterialMasterFormual> VmMaterialFormual
		{
			get;
			set;
		}

		public FrameGridViewModel<FacFeeTemplateMid> VmFEETemplateMid
		{
			get;
			set;
		}

		public FrameGridViewModel<FAssortConvert> VmFAssortConvert
		{
			get;
			set;
		}

		public FrameGridViewModel<FDfsParameter> VmDfsParameter
		{
			get;
			set;
		}

		public FacTemplatePageViewModel(IUnityContainer Container)
			: base(Container)
		{
			VmFACTemplate = new FrameGridViewModel<FACTemplate>(new GridDataCore<FACTemplate>("所有模板", DbFactorSetting.Instance, true)).UseComponent(new object[] { new GridCRUD(), Container }) as FrameGridViewModel<FACTemplate>;
			VmFeeTemDeploy = new FrameTreeViewModel<FeeTemDeploy>(new TreeDataCore<FeeTemDeploy>("参数值", DbFactorSetting.Instance, false, true)).UseComponent(new object[] { new ToolBarFeeTemDeploy(base.Container), new FeeTemDeployCRUD(), Container }) as FrameTreeViewModel<FeeTemDeploy>;
			// Construction order matters: ToolBarFeeTemArgs receives VmFeeTemDeploy, so that view
			// model must already exist or the toolbar would get null.
			VmFeeTemArgs = new FrameGridViewModel<FeeTemArgs>(new GridDataCore<FeeTemArgs>("模板参数", DbFactorSetting.Instance, false)).UseComponent(new object[] { new ToolBarFeeTemArgs(Container, VmFeeTemDeploy), new GridCRUD(), Container }) as FrameGridViewModel<FeeTemArgs>;
			// ToolBarFee takes VmFACTemplate, and the next line's ToolBarFeeItem takes VmFee, so
			// these stay after their masters.
			VmFee = new FrameGridViewModel<FacFee>(new GridDataCore<FacFee>("出厂库取费", DbFactorSetting.Instance, true)).UseComponent(new object[] { new ToolBarFee(base.Container, VmFACTemplate), new GridCRUD(), Container }) as FrameGridViewModel<FacFee>;
			VmFeeItem = new FrameTreeViewModel<FacFeeItem>(new TreeDataCore<FacFeeItem>("出厂库取费明细", DbFactorSetting.Instance, false, true)).UseComponent(new object[] { new ToolBarFeeItem(Container, VmFee), new FeeItemCRUD(), Container }) as FrameTreeViewModel<FacFeeItem>;
			VmFEETemplateMid = new FrameGridViewModel<FacFeeTemplateMid>(new GridDataCore<FacFeeTemplateMid>("取费明细链接", DbFactorSetting.Instance, true)).UseComponent(new object[] { new ToolBarFeeTemplateMid(Container, VmFACTemplate), new GridCRUD(), Container }) as FrameGridViewModel<FacFeeTemplateMid>;
			VmMaterialLimitPrice = new FrameGridViewModel<RcjMaterialLimitPrice>(new GridDataCore<RcjMaterialLimitPrice>("材料限价", DbFactorSetting.Instance, false)).UseComponent(new object[] { new GridCRUD(), Container }) as FrameGridViewModel<RcjMaterialLimitPrice>;
			VmMaterialPrice = new FrameGridViewModel<RcjMaterialPrice>(new GridDataCore<RcjMaterialPrice>("材料单价", DbFactorSetting.Instance, false)).UseComponent(new object[] { new GridCRUD(), Container }) as FrameGridViewModel<RcjMaterialPrice>;
			VmMaterialFormual = new FrameTreeViewModel<FRcjMaterialMasterFormual>(new TreeDataCore<FRcjMaterialMasterFormual>("材料公式", DbFactorSetting.Instance, false, true)).UseComponent(new object[] { new TreeCRUD(), Container }) as FrameTreeViewModel<FRcjMaterialMasterFormual>;
			VmFAssortConvert = new FrameGridViewModel<FAssortConvert>(new GridDataCore<FAssortConvert>("配合比换算", DbFactorSetting.Instance, false)).UseComponent(new object[] { new GridCRUD(), Container }) as FrameGridViewModel<FAssortConvert>;
			VmDfsParameter = new FrameGridViewModel<FDfsParameter>(new GridDataCore<FDfsParameter>("电风水", DbFactorSetting.Instance, false)).UseComponent(new object[] { new GridCRUD(), Container }) as FrameGridViewModel<FDfsParameter>;
			// Deployment rows and template-link rows display in ascending ODR order.
			SourceViewEx.SetItemSort(VmFeeTemDeploy.DataSource, (FeeTemDeploy m) => m.ODR, "ODR", ListSortDirection.Ascending);
			SourceViewEx.SetItemSort(VmFEETemplateMid.DataSource, (FacFeeTemplateMid m) => m.ODR, "ODR", ListSortDirection.Ascending);
			// DeferRefresh holds the view's refresh until the block ends, so loading the buffer
			// causes one refresh.
			using (VmFeeTemDeploy.DataSource.DeferRefresh())
			{
				// Before any template is chosen, only the first two cached deployments are shown.
				IEnumerable<FeeTemDeploy> buffer = Enumerable.Take(dbCache.Items<FeeTemDeploy>(), 2);
				VmFeeTemDeploy.DataView.LoadBuffer(buffer);
			}
			VmFACTemplate.GridControl.MouseDoubleClick += delegate
			{
				// Nothing reloads when the double-click lands without a focused template.
				if (VmFACTemplate.FocusedValue != null)
				{
					using (VmFeeTemDeploy.DataSource.DeferRefresh())
					{
						// Deployments are matched on the template's Type, not its ID, and ordered
						// by ODR.
						List<FeeTemDeploy> list = dbCache.Items<FeeTemDeploy>().Where((FeeTemDeploy m) => m.FAC_Template_Type == VmFACTemplate.FocusedValue?.Type).Select((FeeTemDeploy item) => item)
							.OrderBy((FeeTemDeploy m) => m.ODR)
							.ToList();
						// The buffer is cleared first, so it ends up holding only the newly chosen
						// template's deployments.
						VmFeeTemDeploy.DataView.DataBuffer.Clear();
						VmFeeTemDeploy.DataView.LoadBuffer(list);
					}
					// The lambda reads FocusedValue each time it runs, so the filter follows
					// whatever template is focused when the view evaluates it.
					SourceViewEx.SetItemFilter(VmFee.DataSource, (FacFee m) => m.FAC_Template_ID == (VmFACTemplate.FocusedValue?.ID));
					// FocusedValue was checked above, so reading ID directly here cannot hit a
					// null template.
					Bind_FreeBase_Column_ItemsSource(VmFeeItem.GridControl, dbCache, VmFACTemplate.FocusedValue.ID);
					SourceViewEx.SetItemFilter(VmFEETemplateMid.DataSource, (FacFeeTemplateMid m) => m.FAC_Template_ID == (VmFACTemplate.FocusedValue?.ID));
				}
			};
			// This runs on mouse-up, after the click has moved focus, so FocusedValue is the
			// clicked parameter.
			VmFeeTemDeploy.TreeViewEx.PreviewMouseLeftButtonUp += delegate
			{
				VmFeeTemArgs.DataView.DataBuffer.Clear();
				// If no deployment is focused, the right side is null, and only arguments whose
				// Deploy_ID is null match.
				List<FeeTemArgs> buffer = dbCache.Items<FeeTemArgs>().Where((FeeTemArgs m) => m.Deploy_ID == (VmFeeTemDeploy.FocusedValue?.ID)).Select((FeeTemArgs item) => item)
					.OrderBy((FeeTemArgs m) => m.ODR)
					.ToList();
				VmFeeTemArgs.DataView.LoadBuffer(buffer);
			};
			// Runs whenever VmFee's FocusedRow changes, replacing the fee items with those whose
			// Fee_ID equals the focused fee's ID, in ODR order.
			INotifyPropertyChangedEx.Subscribe<object>(VmFee, () => VmFee.FocusedRow, delegate
			{
				using (VmFeeItem.DataSource.DeferRefresh())
				{
					List<FacFeeItem> buffer = dbCache.Items<FacFeeItem>().Where((FacFeeItem m) => m.Fee_ID == (VmFee.FocusedValue?.ID)).Select((FacFeeItem item) => item)
						.OrderBy((FacFeeItem m) => m.ODR)
						.ToList();
					VmFeeItem.DataView.DataBuffer.Clear();
					VmFeeItem.DataView.LoadBuffer(buffer);
				}
				// Expansion happens after the deferred refresh ends, so the nodes it expands
				// already exist.
				VmFeeItem.GridControl.ExpandAllNodes();
			});
		}

		/// <summary>
		/// Fills the FreeBase column's combo box with the GljType enum members plus the
		/// fee-template links of the given template.
		/// </summary>
		public static void Bind_FreeBase_Column_ItemsSource(GridControlBase gridControl, DbCache dbCache, string FAC_Template_ID)
		{
			ComboBoxEditSettings columnEditSettings = gridControl.ColumnEditSettings<ComboBoxEditSettings>("FreeBase");
			// Each enum member becomes a code and a name, using its Description attribute when
			// present and its identifier otherwise; the code is cast through int, so the enum's
			// values must fit in int.
			var source = from z in Enum.GetNames(typeof(GljType)).Select((string x) => typeof(GljType).GetMember(x).First())
				select new
				{
					DIC_Code = (long)(int)Enum.Parse(typeof(GljType), z.Name),
					Name = (z.GetCustomAttribute<DescriptionAttribute>()?.Description ?? z.Name)
				};
			var source2 = from m in dbCache.Items<FacFeeTemplateMid>()
				where m.FAC_Template_ID == FAC_Template_ID
				select new
				{
					// long.Parse throws if a link's DIC_Code is not numeric.
					DIC_Code = long.Parse(m.DIC_Code),
					Name = m.Name
				};
			// Union compares anonymous objects by both code and name. An enum entry with code 1
			// and a link with DIC_Code "1" merge into one item only if their names also match. The
			// query is deferred, so the parsing and the cache read happen when the items source is
			// enumerated.
			columnEditSettings.ItemsSource = source.Union(source2);
		}
	}
}
