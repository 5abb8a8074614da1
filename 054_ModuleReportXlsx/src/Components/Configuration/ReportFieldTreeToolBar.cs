/*
 * Defines the read-only toolbar above the report field tree, with a fixed caption and buttons to
 * expand or collapse every node. Its two command properties start null.
 * ReportFieldTreeViewModel.BinddingBar creates them, so the buttons do nothing until that method
 * has run.
 */
using DevExpress.Xpf.Bars;
using MahApps.Metro.IconPacks;
using Unity;
using Prism.Commands;
using AlriVik.Frame.ViewModel;

namespace Module.ReportXlsx.Components.Configuration
{
    /// <summary>
    /// 上方穿梭菜单
    /// </summary>
    [ToolBar(Operations.Read)]
    public class ReportFieldTreeToolBar : ViewModelToolBar
    {
        /// <summary>
        /// 标题名字
        /// </summary>
        public override string Name { get => "报表可选项"; set => base.Name = value; }

        #region 组视图

        /// <summary>
        /// 展开
        /// </summary>
        [ToolBar(DisplayName = "展开所有", Kind = PackIconMaterialKind.ArrowExpandAll, AddSeparator = true, ODR = 200.1)]
        public DelegateCommand ExpandAll { get; set; }

        /// <summary>
        /// 关闭
        /// </summary>
        [ToolBar(DisplayName = "折叠所有", Kind = PackIconMaterialKind.ArrowCollapse, ODR = 200.1)]
        public DelegateCommand CollapseAllNodes { get; set; }

        #endregion

        /// <summary>
        /// The container goes to the base toolbar. The only local setup is the prompt text of the
        /// search box.
        /// </summary>
        public ReportFieldTreeToolBar(IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";
        }

    }
}
