using System;
using System.Linq;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Component;
using System.IO;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Common;


using System.Windows.Forms;

using AlriVik.Frame.EditForm;

using AlriVik.Frame.Controls;
using System.Windows;
using Module.JalleRix.Components.FetchFee;
using AlriVik.Frame;
using ZALRIZA.AppBase.Model.FactorSetting;

namespace Module.JalleRix.Main.CreatePro
{
    public class CreateProViewModel : PageViewModel
    {
        private EditValuePageViewModel<ProjectInfo> _ProInfoVM;

        private PConfigCreateBaseInfoViewModel _BaseInfoVM;
        private FeeTemplate1PageViewModel _feeTemp;
        private TemDeployMasterPageViewModel _temDeploy;
        public PConfigCreateBaseInfoViewModel ConfigInfoVM
        {
            get
            {
                // Each child view model is created on first access and reused afterwards.
                return this._BaseInfoVM ?? (this._BaseInfoVM = this.Container.PConfigFactorCombin<PConfigCreateBaseInfoViewModel>());
            }
        }
        public EditValuePageViewModel<ProjectInfo> ProInfoVM
        {
            get
            {
                return this._ProInfoVM ?? (this._ProInfoVM = this.Container.PConfigFactorCombin<EditValuePageViewModel<ProjectInfo>, ProjectInfo>(AppDir.ResourceMVUriTemplate + "ProInfo/Create.proInfo.edit.xaml"));
            }
        }

        public FeeTemplate1PageViewModel FeeTempVM
        {
            get
            {
                return this._feeTemp ?? (this._feeTemp = this.Container.Factor<PageViewModelFactory, FeeTemplate1PageViewModel>(a =>
                {
                    // FeeTempVM and TemDeployVM are both registered with the
                    // FeeConfigurationTemplatePage view.
                    a.Register<FeeConfigurationTemplatePage, FeeTemplate1PageViewModel>();

                    a.Combin();
                }));
            }
        }

        public TemDeployMasterPageViewModel TemDeployVM
        {
            get
            {
                return this._temDeploy ?? (this._temDeploy = this.Container.Factor<PageViewModelFactory, TemDeployMasterPageViewModel>(a =>
                {
                    a.Register<FeeConfigurationTemplatePage, TemDeployMasterPageViewModel>();

                    a.Combin();
                }));
            }
        }

        public object DbPathEdit { get { return this.ConfigInfoVM.DbPathButtenEdit(); } }


        /// <summary>
        /// Both properties read EditValue.RefsheValue anew on each access.
        /// </summary>
        private ProjectInfo ProInfo { get { return this.ProInfoVM.EditValue.RefsheValue; } }
        private ProjectConfig ProConfig { get { return this.ConfigInfoVM.EditValue.RefsheValue; } }
        public CreateProViewModel(Unity.IUnityContainer Container) : base(Container)
        {
            //初始化项目信息
            var proInfo = new ProjectInfo().Default;
            // The generated name is written both to the value and to its Default.
            proInfo.Default.ProjectName = proInfo.ProjectName = this._autoFileName();
            this.ProInfoVM.EditValue.SetValue(proInfo);
            this.ConfigInfoVM.EditValue.SetValue(new ProjectConfig().Default);

            // First throws InvalidOperationException if no fee template has the config's
            // FACTemplateID. The same template object is given to both view models.
            this.TemDeployVM.FACTemplate = this.FeeTempVM.Data = DbFactorSetting.Instance.FeeTemplates.First(m => m.ID == this.ProConfig.FACTemplateID);

            // Keeps the deployment view model on whatever fee template is currently chosen.
            this.FeeTempVM.OnDataChanged += (s, e) =>
              {
                  this.TemDeployVM.FACTemplate = this.FeeTempVM.Data;
              };
        }

        public bool? ShowCreateWindow()
        {
            EditPanel panel = new EditPanel(this.View)
            {
                Caption = "新建项目",
            };

            panel.CreateRCmd("关闭并取消", (dia) => dia.Close());
            panel.CreateRCmd("创建并打开", (dia) => this.ApplyCreat(dia));
            panel.CreateLCmd("看样本演示", (dia) => this.OpenSimper(dia));
            panel.ToForm(700, 650, ResizeMode.NoResize, WindowStartupLocation.CenterScreen)
                .ShowDialog();
            return panel.DialogResult;
        }

        private void ApplyCreat(IDialog dialog)
        {
            var proConfig =this.ProConfig;
            // The IDs are copied at click time, so template choices made in the dialog are what
            // get saved.
            proConfig.FACTemplateID = this.FeeTempVM.Data.ID;
            proConfig.TemDeployMaster = this.TemDeployVM.Data.ID;
            // DbPath "proj" and name "新建项目_0" give "proj\新建项目_0.hs".
            string dbFileName = Path.Combine(this.ConfigInfoVM.DbPath, this.ProInfo.ProjectName + ".hs");
            try
            {
                // A failed check leaves the dialog open for correction, and an existing file is
                // not overwritten.
                if (string.IsNullOrEmpty(this.ProInfo.ProjectName))
                {
                    Messagebox.MessageShow("请输入项目名称", System.Windows.MessageBoxImage.Stop);
                    return;
                }
                if (File.Exists(dbFileName))
                {
                    Messagebox.MessageShow($"{dbFileName}已经存在了", System.Windows.MessageBoxImage.Stop);
                    return;
                }
            }
            catch (Exception e)
            {
                Messagebox.MessageShow(e.ToString(), System.Windows.MessageBoxImage.Stop);
                return;
            }
            // The project is created and then opened; the dialog closes only after both calls
            // return.
            base.ProjectBase.CreateProject(dbFileName, this.ProConfig, this.ProInfo);
            base.ProjectBase.OpenProject(dbFileName);
            dialog.Close();
        }

        private void OpenSimper(IDialog dialog)
        {
            var proFile = Path.Combine(AppDir.FactorFile, "simple.hs");

            // Opens the bundled sample directly, without creating a project.
            base.ProjectBase.OpenProject(proFile);

            dialog.Close();
        }

        private string _autoFileName()
        {
            var dir = new DirectoryInfo(this.ConfigInfoVM.DbPath);
            var files = dir.GetFiles("*.hs");
            int index = 0;
            // Tries 新建项目_0, _1 and so on until no such .hs exists in DbPath. If _0 and _1 exist,
            // the result is "新建项目_2", without the extension.
            string name = string.Format("{0}_{1}.hs", "新建项目", index);
            while (File.Exists(Path.Combine(this.ConfigInfoVM.DbPath, name)))
                name = string.Format("{0}_{1}.hs", "新建项目", ++index);
            return name.Replace(".hs", "");
        }
    }
}
