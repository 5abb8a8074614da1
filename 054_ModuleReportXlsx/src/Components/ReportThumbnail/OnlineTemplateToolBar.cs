/*
 * Toolbar for browsing report templates. It has a category selector that lists report templates by
 * their Name, a command to bring a template into the current project, and two zoom commands. All
 * commands, including SelectTemplateChanged, start null and must be assigned by the code that uses
 * the toolbar.
 */
using DevExpress.Xpf.Bars;
using MahApps.Metro.IconPacks;
using Unity;
using Module.ReportXlsx.Components.Configuration;
using Prism.Commands;
using System;
using System.Windows.Forms;
using ZALRIZA.AppBase.Model.Report;
using AlriVik.Frame.ViewModel;

namespace Module.ReportXlsx.Components.ReportThumbnail
{
    [ToolBar]
    public class OnlineTemplateToolBar : ViewModelToolBar
    {
        /// <summary>
        /// 标题名字
        /// </summary>
        public override string Name { get => "报表"; set => base.Name = value; }

        string _SelectTemplate;
        public Prism.Commands.DelegateCommand<string> SelectTemplateChanged { get; set; }
        [ToolBar(DisplayName = "分类")]
        [AlriVik.Common.Attribute.MetaField(typeof(FReportTemplate), DisplayMember = "Name")]
        public string SelectTemplate
        {
            get => _SelectTemplate;
            // Every assignment, even of the same value, stores the value and then runs
            // SelectTemplateChanged with it. Nothing runs while that command is unassigned.
            set
            {
                _SelectTemplate = value;
                SelectTemplateChanged?.Execute(value);
            }
        }


        /// <summary>
        /// 引用模板
        /// </summary>
        [ToolBar(DisplayName = "引入进当前项目", DisplayMode = BarItemDisplayMode.ContentAndGlyph, Kind = PackIconMaterialKind.UploadMultiple, Tip = "鼠标双击一个模板单选")]
        public Prism.Commands.DelegateCommand UseTemplate { get; set; }

        /// <summary>
        /// 缩小
        /// </summary>
        [ToolBar(DisplayName = "缩小", DisplayMode = BarItemDisplayMode.ContentAndGlyph, Kind = PackIconMaterialKind.MagnifyMinus, Tip = "CTRL+ 鼠标滚轮↓")]
        public Prism.Commands.DelegateCommand ZoomInCommand { get; set; }

        /// <summary>
        /// 放大
        /// </summary>
        [ToolBar(DisplayName = "放大", DisplayMode = BarItemDisplayMode.ContentAndGlyph, Kind = PackIconMaterialKind.MagnifyPlus, Tip = "CTRL+ 鼠标滚轮↑")]
        public Prism.Commands.DelegateCommand ZoomOutCommand { get; set; }

        /// <summary>
        /// Only the search prompt is set. Every command property is left for the caller to fill.
        /// </summary>
        public OnlineTemplateToolBar(IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";
        }
    }
}
