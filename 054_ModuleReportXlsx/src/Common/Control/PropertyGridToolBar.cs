/*
 * Declares the report-settings toolbar for an edit view. The attributes on its commands and on the
 * ShowDevelopOptions flag lay them out as toolbar items, with two commands nested under the
 * sub_FactorOptions submenu. Toggling the flag stores the new value and then runs whatever handler
 * has been assigned to DevelopOptions.
 */
using DevExpress.Xpf.Bars;
using MahApps.Metro.IconPacks;
using Module.ReportXlsx.Common.Data;
using Module.ReportXlsx.Components.Configuration;
using Prism.Commands;
using Unity;
using AlriVik.Common.Attribute;
using AlriVik.Frame.EditForm;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture.Common;

namespace Module.ReportXlsx.Common.Control 
{
    [ToolBar(Operations.Edit, null, 1000)]
    public class PropertyGridToolBar : ViewModelToolBar
    {

        bool _isDevelopOptions = false;

        public override string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }

        public PropertyGridToolBar(IUnityContainer Container) : base(Container)
        {
            this.SearchTip = "请输入";

            // A fresh GUID suffix gives each toolbar instance a distinct Name, even though every
            // instance shares the same caption text.
            Name = "报表设置" + System.Guid.NewGuid().ToString();
            _isDevelopOptions = false;
        }

        [ToolBar(Operations.None, null, 1000, DisplayName = "还原配置", DisplayMode = BarItemDisplayMode.ContentAndGlyph, Kind = (PackIconMaterialKind)2294)]
        public DelegateCommand ResetOptions { get; set; }
        /// <summary>
        /// This command carries no ToolBar attribute. It is run from the ShowDevelopOptions setter,
        /// and the null check there skips it while it is unassigned.
        /// </summary>
        public DelegateCommand DevelopOptions { get; set; }


        [ToolBar(Operations.None, null, 1000)]
        [FieldAttribute(FieldControlType = FieldControlType.CheckEdit, DisplayName = "全显")]
        public bool ShowDevelopOptions
        {
            get
            {
                return _isDevelopOptions;

            }
            set
            {
                // The value is stored before the command runs, so the handler sees the new state.
                // The command runs on every assignment, including one that leaves the value
                // unchanged.
                this.SetProperty(ref _isDevelopOptions, value);
                DevelopOptions?.Execute();
            }
        }

        [ToolBar(Operations.None, null, 1000)]
        [FieldAttribute(FieldControlType = FieldControlType.SubToolBars, DisplayName = "出厂属性")]
        public DelegateCommand sub_FactorOptions { get; set; }

        /// <summary>
        /// Parent names sub_FactorOptions, which places this command and the next one under that
        /// submenu.
        /// </summary>
        [ToolBar(Operations.None, null, 1000, Parent = nameof(sub_FactorOptions), DisplayName = "报表类型")]
        public DelegateCommand Factor_ProjectXCommand { get; set; }

        [ToolBar(Operations.None, null, 1000, Parent = nameof(sub_FactorOptions), DisplayName = "数据源")]
        public DelegateCommand Factor_AttachDataSourceNameCommand { get; set; }

    }
}
