/*
 * Settings page that builds an edit layout from the AppConfigModel type and binds it to the shared
 * AppSet instance, so edits change that instance directly.
 */
using System.Windows.Input;
using Unity;
using AlriVik.Common.Config;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;
using AlriVik.Infrastucture.Interface;
using ZALRIZA.BasicDevelopmentKit.Config;

namespace AlriVik.Frame.Shell.AppSetting
{
    /// <summary>
    /// 全局设置页：编辑AppSet.Instance，保存时写回配置文件
    /// </summary>
    public class GlobalConfigPage : DocumentIdentPanel, IConfigViewModel
    {
        public GlobalConfigPage(IUnityContainer Container)
        {
            base.Caption = "全局设置";
            var layout = EditPanel.ToDataLayout(Container, typeof(AppConfigModel), null);
            layout.DataContext = AppSet.Instance;
            Content = layout;
        }

        string IConfigViewModel.Caption => (string)base.Caption;

        /// <summary>
        /// Each read creates a new command; executing it builds an AppConfigModel from
        /// AppSet.Instance and calls Write on it.
        /// </summary>
        public ICommand SaveCommand => new Prism.Commands.DelegateCommand(() => AppSet.Instance.Build<AppConfigModel>().Write());
    }
}
