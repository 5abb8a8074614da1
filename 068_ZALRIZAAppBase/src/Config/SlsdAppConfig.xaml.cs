using System.Windows.Controls;
using Unity;

namespace ZALRIZA.AppBase.Config
{
    /// <summary>
    /// 应用程序的相关配置
    /// </summary>
    public partial class SlsdAppConfig : AlriVik.Frame.Controls.DocumentIdentPanel
    {
        private readonly IUnityContainer Container;
        /// <summary>
        /// The container comes from Unity when the panel is resolved.
        /// </summary>
        public SlsdAppConfig(IUnityContainer Container)
        {
            InitializeComponent();
            this.Container = Container;
            // The page edits the general settings through their view model, whose SaveCommand the settings window runs.
            var vm = new SlsdAppConfigViewModel(Container);
            DataContext = vm;
            Caption = vm.Caption;
            Content = AlriVik.Frame.EditForm.EditPanel.ToDataLayout(Container, typeof(SlsdAppConfigModel), nameof(vm.Config));
        }

    }
}
