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
        }

    }
}
