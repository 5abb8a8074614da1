/*
 * Defines three toolbars for the material pages. The material toolbar creates placeholder
 * materials, pastes copied rows and opens dialogs. It also holds two filter switches that refresh
 * the grid's view and indicator message whenever they change. The transport toolbar adds transport
 * rows linked to the parent grid's focused material and runs that material's transport
 * calculation. The formula toolbar only exposes commands that the owning code assigns, and it
 * forwards template choices to TemplateChange. The attributes on each property describe how that
 * member appears on its bar.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using MahApps.Metro.IconPacks;
using Module.JalleRix.Common;
using Prism.Commands;
using System;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.Report;
using AlriVik.Common;
using AlriVik.Common.Attribute;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;
using AlriVik.Frame.ViewModel;

namespace Module.JalleRix.Components.Material
{
    [ToolBar(Operations.ExportExcel | Operations.UnitPlus | Operations.Send)]
    public class ToolBarMaterial : DataBar
    {
        private MaterialFrameGrid _Frame => Frame as MaterialFrameGrid;
        /// <summary>
        /// The CRUD component is looked up on every access, not stored.
        /// </summary>
        private GridCRUD _Crud => (this as IDataViewComponent).GetComponent<GridCRUD>();
        public override string Name { get => "材料"; set => base.Name = value; }

        public ToolBarMaterial(Unity.IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";
        }
        /// <summary>
        /// BarStyle hides six standard items, but only when a caller invokes it; ComponentInit does
        /// not.
        /// </summary>
        public void BarStyle()
        {
            this.GetBarItem(nameof(UIRefreshCommand)).IsVisible = false;
            this.GetBarItem(nameof(UIExportCommand)).IsVisible = false;
            this.GetBarItem(nameof(UICopyCommand)).IsVisible = false;
            this.GetBarItem(nameof(UIPastCommand)).IsVisible = false;
            this.GetBarItem(nameof(UIRedoCommand)).IsVisible = false;
            this.GetBarItem(nameof(UIUndoCommand)).IsVisible = false;
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);

            // Each new material starts with the placeholder name "请输入名称" and is added through the
            // grid's CRUD component.
            base.UICreateCommand = new DelegateCommand(() => _Crud.Create(new RcjMaterial { Name = "请输入名称"}));
            UIPastCommand = new DelegateCommand(() => ZALRIZA.AppBase.DbCore.CopyPastManager.Past_RcjMaterial(Frame, true, false));

            OpenBasePrice = new DelegateCommand(() => { VmUnity.DialogBasePrice(GljType.材料); });
            OpenRcjDestination = new DelegateCommand(() => { RcjDestinationPageViewModel.ShowFrom(Container); });
            // This is set after base.ComponentInit so that _Frame is available. The setter
            // refreshes the view and the indicator, so the page opens showing only used materials.
            FilterUsed = true;
        }

        [ToolBarAttribute(DisplayMode = BarItemDisplayMode.ContentAndGlyph, AddSeparator = true)]
        [FieldAttribute(FieldControlType = FieldControlType.CheckEdit, DisplayName = "用到的")]
        public bool FilterUsed
        {
            get => _FilterUsed;
            // The view is refreshed after SetProperty, so the frame's filter sees the new value
            // and the indicator message matches it.
            set { this.SetProperty(ref _FilterUsed, value); _Frame.DataSource.SourceView.Refresh(); _Frame.SetIndicatorMessage(); }
        }
        bool _FilterUsed;

        [ToolBarAttribute(Kind = PackIconMaterialKind.Filter)]
        [MetaFieldAttribute(typeof(MaterialFilter), ValueMember = "EnumCode", EnumMetaTo = MetaFieldAttribute.EnumMetaType.NotMetaAttribute_Right, FieldControlType = FieldControlType.三态开关)]
        public MaterialFilter MaterialFilter
        {
            get => _MaterialFilter;
            set
            {
                // Any value other than None switches FilterUsed off. Writing the backing field
                // skips that setter's refresh, so only the refresh below runs. Turning FilterUsed
                // on does not reset MaterialFilter.
                if (value != MaterialFilter.None)
                { _FilterUsed = false; RaisePropertyChanged(nameof(FilterUsed)); }
                SetProperty(ref _MaterialFilter, value);
                _Frame.DataSource.SourceView.Refresh(); _Frame.SetIndicatorMessage();
            }
        }
        MaterialFilter _MaterialFilter;

        [ToolBarAttribute(DisplayName = "材料费用...", DisplayMode = BarItemDisplayMode.ContentAndGlyph)]
        public DelegateCommand OpenBasePrice { get; set; }

        [ToolBarAttribute(DisplayName = "人材机去向...", Kind = PackIconMaterialKind.Database, DisplayMode = BarItemDisplayMode.ContentAndGlyph)]
        public DelegateCommand OpenRcjDestination { get; set; }


    }

    [ToolBar]
    public class ToolBarMaterialTransport : DataBar
    {
        MaterialTransportViewModel _Frame => (this as IDataViewComponent).GetComponent<MaterialTransportViewModel>();
        private GridCRUD _Crud => (this as IDataViewComponent).GetComponent<GridCRUD>();
        public override string Name { get => "材料运杂费"; set => base.Name = value; }

        public ToolBarMaterialTransport(Unity.IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";
        }
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);

            // The new transport row takes the ID of the parent grid's focused material. When
            // Parnet is null, the ID is null.
            base.UICreateCommand = new DelegateCommand(() => _Crud.Create(new RcjMaterialTransport { RCJ_Material_ID = _Frame.Parnet?.FocusedValue.ID }));
        }

        [ToolBarAttribute(DisplayName = "计算运杂费")]
        public DelegateCommand Calculates => new DelegateCommand(() => { _Frame.dbProject.Calculates.Material_Single(_Frame.Parnet?.FocusedValue); });


        [ToolBarAttribute(DisplayName = "提示：材料勾选主材后，运杂费才会被计算")]
        [Field(FieldControlType = FieldControlType. VisibleBackground)]
        public string Mesg { get; set; }
    }


    [ToolBar()]
    public class ToolBarMaterialFormula : ViewModelToolBar
    {
        public override string Name { get => "主要材料计算公式"; set => base.Name = value; }
        public DelegateCommand MaterialFilterChanged { get; set; }
        public ToolBarMaterialFormula(Unity.IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";
            // The selection starts as the project's configured template.
            SelectTemplate = ProjectBase.Instance.DbProject.PConfig.MaterialMasterCalculateTemplate;
        }

        [ToolBarAttribute(DisplayName = "全显示", AddSeparator = true)]
        public DelegateCommand VisibleAllShow { get; set; }

        [ToolBarAttribute(DisplayName = "全不显示")]
        public DelegateCommand VisibleAllHidden { get; set; }

        [ToolBarAttribute(DisplayName = "显示手输项")]
        public DelegateCommand VisibleAllInput { get; set; }

        [ToolBarAttribute(DisplayName = "恢复初始化", AddSeparator = true)]
        public DelegateCommand Revert { get; set; }

        string _SelectTemplate;
        [ToolBarAttribute(DisplayName = "模板")]
        [MetaFieldObjectPropertie(typeof(DbFactorSetting), null, "Type == \"主材计算公式\"", PropertyName = "RcjMaterialTemplates", ValueMember = "ID", DisplayMember = "Name")]
        public string SelectTemplate { get => _SelectTemplate ?? ProjectBase.Instance.DbProject.PConfig.MaterialMasterCalculateTemplate; set { _SelectTemplate = value; TemplateChange?.Execute(value); } }
        /// <summary>
        /// TemplateChange, like the other commands on this bar, is assigned by the owning code; the
        /// toolbar never sets it.
        /// </summary>
        public DelegateCommand<string> TemplateChange { get; set; }

        [ToolBarAttribute(DisplayName = "帮助...", Kind = PackIconMaterialKind.HelpCircle)]
        public DelegateCommand Help { get; set; }
    }
}
