/*
 * Declares the "报表" toolbar for the report body page, with refresh, Excel editing, parameter and
 * option panels, a save-as submenu and a view toggle. Each command property is a slot that stays
 * null until the page view model assigns it in `CombinComplete`. The `ToolBar` attributes supply
 * the caption, tip, icon and order of each item.
 */
using DevExpress.Xpf.Bars;
using MahApps.Metro.IconPacks;
using Prism.Commands;
using AlriVik.Common.Attribute;
using AlriVik.Frame.ViewModel;
using Unity;

namespace Module.ReportXlsx.Components.ReportBodyView
{
    [ToolBar(Operations.Add, null, 1000d)]
    public class ReportBodyToolBar : ViewModelToolBar
    {
        /// <summary>
        /// The getter always returns "报表"; a value set through the setter reaches the base class
        /// but is never returned by this getter.
        /// </summary>
        public override string Name { get => "报表"; set => base.Name = value; }
        
        

        public ReportBodyToolBar(IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";
        }

        /// <summary>
        /// 重走设计器之娘流程
        /// </summary>
        [ToolBar(Operations.None, null, 1000d, DisplayName = "刷新(重生成)", Tip ="快捷键 F5", DisplayMode = BarItemDisplayMode.ContentAndGlyph, Kind = PackIconMaterialKind.Refresh, ODR = 99)]

        public DelegateCommand RefreshCommand { get; set; }


        [ToolBar(Operations.None, null, 1000d, DisplayName = "编辑模板", Tip = "本机安装的Excel软件修改模板", DisplayMode = BarItemDisplayMode.ContentAndGlyph, Kind = PackIconMaterialKind.FileExcel)]
        public DelegateCommand DesignReportExcel { get; set; }

        [ToolBar(Operations.None, null, 1000d, DisplayName = "模板参数", Tip ="查找或复制当前报表支持的字段配置参数", DisplayMode = BarItemDisplayMode.ContentAndGlyph, Kind = PackIconMaterialKind.FileSettingsOutline)]
        public DelegateCommand DesignReportParam { get; set; }

        [ToolBar(Operations.None, null, 1000d, DisplayName = "报表选项", Tip = "", DisplayMode = BarItemDisplayMode.ContentAndGlyph, Kind = PackIconMaterialKind.Settings)]
        public DelegateCommand DesignReportOption { get; set; }

        /// <summary>
        /// Parent entry of the save-as submenu; the four save items point at it with `Parent =
        /// "_sub_SaveAs"`, so that string and this property's name go together.
        /// </summary>
        [ToolBar(Operations.None, null, 1000d, DisplayName = "报表另存为")]
        [Field(FieldControlType = FieldControlType.BarSubItem, DisplayName = "资源")]
        public DelegateCommand _sub_SaveAs { get; set; }

        [ToolBar(Operations.None, null, 1000d, DisplayName = "Excel", Parent = "_sub_SaveAs", DisplayMode = BarItemDisplayMode.ContentAndGlyph, Kind =  PackIconMaterialKind.FileExcel)]

        public DelegateCommand SaveAsExcel { get; set; }

        [ToolBar(Operations.None, null, 1000d, DisplayName = "PDF", Parent = "_sub_SaveAs", DisplayMode = BarItemDisplayMode.ContentAndGlyph, Kind = PackIconMaterialKind.FilePdf)]
        public DelegateCommand SaveAsPDF { get; set; }

        [ToolBar(Operations.None, null, 1000d, DisplayName = "Csv", Parent = "_sub_SaveAs")]
        public DelegateCommand SaveAsCsv { get; set; }

        [ToolBar(Operations.None, null, 1000d, DisplayName = "Text", Parent = "_sub_SaveAs")]
        public DelegateCommand SaveAsText { get; set; }


        /// <summary>
        /// Switches the page between the spreadsheet and its print preview.
        /// </summary>
        [ToolBar(Operations.None, null, 1000d, DisplayName = "切换视图")]

        public DelegateCommand ChangeVIewModel { get; set; }
    }
}
