/*
 * Builds the view models for the machine configuration page, all working on the project's shared
 * PConfig object. The two editor view models are created lazily through
 * Container.PConfigFactorCombin and then reused. The page and MachineConfigViewModel each
 * subscribe to PConfig.PropertyChanged and run ApplayArgsCommand on every change. While that
 * command is null, the handlers do nothing.
 */
using Unity;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.FactorSetting;
using AlriVik.Frame.Common;
using Prism.Commands;
using System.ComponentModel;

using System.Windows;
using Module.JalleRix.Common;
using ZALRIZA.AppBase.Model.WandH;

namespace Module.JalleRix.Components.Machine
{
    public class MachineConfigPageViewModel : PageViewModel
    {
        MachineConfigViewModel _ProInfoVM;
        /// <summary>
        /// Created on first access only, so MachineConfigViewModel's own PropertyChanged
        /// subscription exists only after something reads ProInfoVM.
        /// </summary>
        public MachineConfigViewModel ProInfoVM => _ProInfoVM ?? (_ProInfoVM = Container.PConfigFactorCombin<MachineConfigViewModel>());

        FactorDeployConfigurationViewModel _VmDeployConfig;
        public FactorDeployConfigurationViewModel VmDeployConfig => _VmDeployConfig ?? (_VmDeployConfig = Container.PConfigFactorCombin<FactorDeployConfigurationViewModel>());

        public ProjectConfig PConfig { get; set; }

        public MachineConfigPageViewModel(IUnityContainer Container) : base(Container)
        {
            PConfig = dbProject.PConfig;
            // Fires on every property of the shared config, so an edit made through ProInfoVM,
            // which is bound to the same object, reaches this handler as well.
            dbProject.PConfig.PropertyChanged += (s, e) =>
            {
                ApplayArgsCommand?.Execute();
            };

            // Reading VmDeployConfig here forces the deploy view model to be created during
            // construction, then builds its UI for the Machine template type.
            VmDeployConfig.CreateUI(FeeTemDeploy.TemDeployType.Machine);
        }

        public DelegateCommand ApplayArgsCommand { get; set; }

        void ArgError()
        {
            AlriVik.Frame.Controls.Messagebox.MessageShow("参数输入不正确，请参照说明重新输入", System.Windows.MessageBoxImage.Warning);
        }
    }

    public class MachineConfigViewModel : EditValuePageViewModel<ProjectConfig>
    {

        public DelegateCommand ApplayArgsCommand { get; set; }
        public MachineConfigViewModel(IUnityContainer Container) : base(Container)
        {
            TemplateLyaout = AppDir.ResourceMVUriTemplate + "Options/Machine.option.edit.xaml";
            // Points the editor at dbProject.PConfig itself, so edits land on the object whose
            // PropertyChanged drives ApplayArgsCommand.
            EditValue.SetValue(dbProject.PConfig);

            dbProject.PConfig.PropertyChanged += (s, e) =>
            {
                ApplayArgsCommand?.Execute();
            };
        }
    }
}
