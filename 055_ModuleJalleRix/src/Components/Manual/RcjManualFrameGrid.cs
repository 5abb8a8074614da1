/*
 * Implements the manual-labour price grid, its CRUD handler and its toolbar. The grid recomputes
 * used amounts before every refresh, reloads when the project's fee template options change, keeps
 * rows sorted by ID, and lets Price be edited only on rows flagged as user input. Updating a row
 * that is not user input first writes that row into the Manual-type factor option of the fee
 * template manager, then saves it.
 */
using System.Linq;
using DevExpress.Xpf.Grid;
using MahApps.Metro.IconPacks;
using Prism.Commands;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.FactorSetting;
using static ZALRIZA.AppBase.Model.FactorSetting.FeeTemDeploy;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.ViewModel;

namespace Module.JalleRix.Components.Manual
{
    #region 视图
    public class RcjManualFrameGrid : FrameGridViewModel<RcjManual>
    {
        public DbProject dbProject => this.DataView.DbBase as DbProject;
        public ToolBarManual _Bar => this.ToolBar as ToolBarManual;
        public RcjManualFrameGrid(DbDataCore dataView) : base(dataView)
        {

        }
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            // Price is editable only when the focused row has UserInput true; with no focused row,
            // null != true also cancels the edit.
            this.TableViewEx.ShowingEditor += (s, e) =>
            {
                if (e.Column.FieldName == "Price")
                {
                    e.Cancel = this.FocusedValue?.UserInput != true;
                }
            };
            this.GridControl.AddFormatConitionto("Price");
            this.GridControl.AddFormatConitionto("LimitPrice");
            // Reloads the rows whenever a fee template option changes.
            dbProject.FeeTemplateManager.OnOptionChanged += (s, e) =>
            {
                //刷新调价系数集合
                this.DataSource.Refresh();
            };
            this.DataSource.SetItemSort<RcjManual>((m) => m.ID, nameof(RcjManual.ID));

        }
        public override void Refresh()
        {
            // Used amounts are recomputed before the base refresh so that the reloaded rows read
            // current values.
            RcjUsedAmount.RefshUsedAmount();
            base.Refresh();
        }
    }
    #endregion

    #region 增删改
    public class RcjManualCRUD : GridCRUD
    {
        RcjManualFrameGrid FrameGrid => this.Frame as RcjManualFrameGrid;
        public override void Update(RollbackItem value)
        {
            var item = value.ItemValue<RcjManual>();
            //人工调价系数  用户输入（路桥定额+10%）
            if (!item.UserInput)
            {
                var config = FrameGrid.dbProject.FeeTemplateManager.FactorOptionConfig.Values.FirstOrDefault(m => m.Type == TemDeployType.Manual);
                FrameGrid.dbProject.FeeTemplateManager.update_manual_deploy_option_item(config.ItemID, item.ID, false);
            }
            // Runs for every row, whether or not the factor option was updated above.
            base.Update(value);
        }
    }
    #endregion
    #region 工具条

    /// <summary>
    /// 人工费工具条
    /// </summary>
    [ToolBar(Operations.TabUI)]
    public class ToolBarManual : DataBar
    {
        RcjManualFrameGrid _Frame => this.Frame as RcjManualFrameGrid;
        public override string Name { get => "人工"; set => base.Name = value; }
        public ToolBarManual(Unity.IUnityContainer Container) : base(Container)
        {
            this.SearchTip = "请输入";
        }
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            // New rows get a placeholder name for the user to overwrite.
            this.UICreateCommand = new DelegateCommand(() =>
            {
                this.Frame.CRUD.Create(new RcjManual() { Name = "请输入名称" });
            });
            // Passes this toolbar's frame as the paste target.
            this.UIPastCommand = new DelegateCommand(() =>
            {
                //存放库中粘贴
                CopyPastManager.Past_RcjManual(Frame, true, false);
            });
            // Opens the page listing where resources are used, built from this toolbar's
            // container.
            this.OpenRcjDestination = new DelegateCommand(() =>
            {
                RcjDestinationPageViewModel.ShowFrom(Container);
            });
            // Shows the help topic keyed to manual-labour management.
            this.UIHelpCommand = new DelegateCommand(() =>
            {
                HelpFactorExtensions.ShowHelp(HelpKey.人工管理);
            });
        }

        /// <summary>
        /// 人材机去向查询
        /// </summary>
        [ToolBar(Operations.None, DisplayName = "人材机去向...", Kind = PackIconMaterialKind.Compare, DisplayMode = DevExpress.Xpf.Bars.BarItemDisplayMode.ContentAndGlyph)]
        public DelegateCommand OpenRcjDestination { get; set; }
    }
    #endregion
}
