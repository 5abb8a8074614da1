/*
 * Two toolbars drive the FrameAssortConvert frame, which each finds through GetComponent on every
 * access. The first exports the template, opens the template manager and reloads. The second
 * serves the template manager: it links materials automatically, reverts a chosen template,
 * exports and reloads. Its selected template defaults to the project configuration until the user
 * picks one, and picking one refreshes the frame's data source.
 */
using MahApps.Metro.IconPacks;
using Module.JalleRix.Common;
using Prism.Commands;
using System;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using AlriVik.Common.Attribute;
using AlriVik.Frame.ViewModel;
using static ZALRIZA.AppBase.ProjectBase;

namespace Module.JalleRix.Components.Assort
{
    /// <summary>
    ///    配合比换算工具栏
    /// </summary>
    [ToolBar(Operations.初始化操作)]
    public class ToolBarAssortConvert : DataBar
    {

        FrameAssortConvert _Frame => GetComponent<FrameAssortConvert>();

        public override string Name { get => "配合比换算"; set => base.Name = value; }
        public ToolBarAssortConvert(Unity.IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";
        }
        public override void ComponentInit(params object[] args)
        {
            // The toolbar commands below are assigned only here, so they are null before
            // ComponentInit runs.
            base.ComponentInit(args);

            btn_OutTemp = new DelegateCommand(() =>
            {
                _Frame.ExportTemplate();
            });

            btn_OpenManager = new DelegateCommand(() =>
            {
                FrameAssortConvert.OpenTemplateManager(Container, _Frame.VmMain);
            });

            // ReloadSource runs before DataSource.Refresh so the refreshed view shows the newly
            // loaded data.
            UIRefreshCommand = new DelegateCommand(() =>
            {
                _Frame.ReloadSource();
                _Frame.DataSource.Refresh();
            });
        }


        /// <summary>
        ///    设置模板
        /// </summary>
        [ToolBar(Operations.None, DisplayName = "设置模板")]
        public DelegateCommand btn_OpenManager { get; set; }

        /// <summary>
        ///    导出模板
        /// </summary>
        [ToolBar(Operations.None, DisplayName = "导出模板")]
        public DelegateCommand btn_OutTemp { get; set; }



        /// <summary>
        /// 帮助...
        /// </summary>
        [ToolBar(Operations.None, DisplayName = "帮助...", Kind = PackIconMaterialKind.Help)]
        public DelegateCommand Help => new DelegateCommand(() =>
        {
            // The expression-bodied Help property creates a new command on every read.
            HelpKey.配合比换算.ShowHelp();
        });

    }



    /// <summary>
    ///    配合比换算工具栏
    /// </summary>
    [ToolBar(Operations.初始化操作)]
    public class ToolBarAssortConvertTemplateManager : DataBar
    {

        FrameAssortConvert _Frame => GetComponent<FrameAssortConvert>();

        public override string Name { get => "换算模板"; set => base.Name = value; }

        public ToolBarAssortConvertTemplateManager(Unity.IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";
        }
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);

            // Uses the same reload-then-refresh order as the first toolbar; Revert calls it after
            // restoring a template.
            UIRefreshCommand = new DelegateCommand(() =>
            {
                _Frame.ReloadSource();
                _Frame.DataSource.Refresh();
            });

        }

        /// <summary>
        ///    自动关联
        /// </summary>
        [ToolBar(Operations.None, DisplayName = "自动关联换算材料")]
        public DelegateCommand btn_AutoSetUnionMaterial => new DelegateCommand(() =>
        {
            _Frame.dbProject.AssortConvertManager.AutoSetUnionMaterial(_Frame.SourceMap);
        });


        /// <summary>
        /// Null until the user picks a template; SelectTemplate then falls back to the project's
        /// AssortConvertTemplate.
        /// </summary>
        private string _SelectTemplate;

        /// <summary>
        ///    恢复初始化
        /// </summary>
        [ToolBar(Operations.None, DisplayName = "恢复初始化", AddSeparator = true)]
        public DelegateCommand Revert => new DelegateCommand(() =>
        {
            // Uses SelectTemplate, so with no pick it reverts the project's configured template
            // before reloading through UIRefreshCommand.
            _Frame.dbProject.AssortConvertManager.RevertTemplate(_Frame.dbProject, this.SelectTemplate);
            this.UIRefreshCommand?.Execute();
        });



        /// <summary>
        ///    模板
        /// </summary>
        [ToolBar(Operations.None, DisplayName = "模板")]
        [MetaFieldObjectPropertie(typeof(DbFactorSetting), null, "Type == \"配合比换算\"", PropertyName = "GLBTemplates", ValueMember = "ID", DisplayMember = "Name")]
        public string SelectTemplate
        {
            get { return _SelectTemplate ?? Instance.DbProject.PConfig.AssortConvertTemplate; }
            set
            {
                // Setting null restores the fallback to the project template; either way the
                // frame's data source is refreshed at once, without ReloadSource.
                _SelectTemplate = value;
                _Frame.DataSource.Refresh();
            }
        }


        /// <summary>
        ///    导出模板
        /// </summary>
        [ToolBar(Operations.None, DisplayName = "导出模板")]
        public DelegateCommand btn_OutTemp => new DelegateCommand(() =>
        {
            _Frame.ExportTemplate();
        });



        /// <summary>
        /// 帮助...
        /// </summary>
        [ToolBar(Operations.None, DisplayName = "帮助...", Kind = PackIconMaterialKind.Help)]
        public DelegateCommand Help => new DelegateCommand(() =>
        {
            HelpKey.配合比换算.ShowHelp();
        });
    }

}
