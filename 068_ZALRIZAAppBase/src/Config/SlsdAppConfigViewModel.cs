/*
 * Exposes the shared general-settings object for editing, and a command that persists it and then
 * notifies listeners through SLSDConfigSet.OnConfigSave.
 */
using AlriVik.Infrastucture.Interface;

using System.Windows.Input;
using Unity;
using ZALRIZA.BasicDevelopmentKit.Config;

namespace ZALRIZA.AppBase.Config
{
    /// <summary>
    /// 应用程序相关配置
    /// </summary>
    public class SlsdAppConfigViewModel : IConfigViewModel
    {
        private readonly IUnityContainer Container;
        public string Caption
        {
            get
            {
                return "常规设置";
            }
        }
        /// <summary>
        /// Returns the process-wide instance, so edits bound to it change the live settings before
        /// any save.
        /// </summary>
        public SlsdAppConfigModel Config => SLSDConfigSet.Instance;

        public SlsdAppConfigViewModel(IUnityContainer Container)
        {
            this.Container = Container;
        }

        public ICommand SaveCommand
        {
            get
            {
                // A new command is built on every get. It calls Build and Write on the shared
                // instance, with a callback that raises OnConfigSave passing the instance as both
                // sender and argument.
                return new Prism.Commands.DelegateCommand(() =>
                {
                    SLSDConfigSet.Instance.Build().Write(m =>
                    {
                        SLSDConfigSet.OnConfigSave?.Invoke(SLSDConfigSet.Instance, SLSDConfigSet.Instance);
                    }); ;
                });
            }
        }
    }
}
