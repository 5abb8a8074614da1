/*
 * Builds an option editor for the current project's ProjectConfig. The constructor resolves an
 * EditValue from the Unity container and loads the project's PConfig into it. It then builds View
 * from the Material.option.edit.xaml layout under the resource template folder, bound to NewValue.
 */
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Model.WandH;

using System.Data.Common;
using System.Windows;
using AlriVik.Frame.EditForm;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.DbCore;
using AlriVik.Frame.Common;
using Unity;
using AutoMapper;
using ZALRIZA.AppBase.Common;
using PathCombineExtensions = ZALRIZA.AppBase.Common.PathCombineExtensions;

namespace Module.JalleRix.Components.Material
{
    public class MaterialOptionViewModel
    {
        IMapper _Mapper;
        IUnityContainer Container;
        protected ProjectBase ProjectBase => ProjectBase.Instance;

        /// <summary>
        /// 项目注册数据显示模型
        /// </summary>
        public DbProject DbProject => ProjectBase.DbProject;
        /// <summary>
        /// Resolved from the container on first access, then cached in _Mapper.
        /// </summary>
        public IMapper Mapper => _Mapper ?? (_Mapper = Container.Resolve<IMapper>());
        
        public MaterialOptionViewModel(IUnityContainer Container)
        {
            this.Container = Container;
            var layoutUri = PathCombineExtensions.CombinePath(AppDir.ResourceTemplate, "Options", "Material.option.edit.xaml");
            EditValue = Container.Resolve<EditValue<ProjectConfig>>();
            EditValue.SetValue(DbProject.PConfig);
            this.View = EditPanel.ToDocumentPanel<ProjectConfig>(this.Container, "NewValue", layoutUri);
        }
        public EditValue<ProjectConfig> EditValue { get; set; }
        public FrameworkElement View { get; set; }

        /// <summary>
        /// Does nothing; all setup happens in the constructor.
        /// </summary>
        public void Init(IUnityContainer Container) { }

    }

}
