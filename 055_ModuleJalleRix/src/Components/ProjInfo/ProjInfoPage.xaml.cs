using System.Windows.Controls;

namespace Module.JalleRix.Components.ProjInfo {
    /// <summary>
    /// ProjInfoPage.xaml 的交互逻辑
    /// </summary>
    public partial class ProjInfoPage : UserControl {
        public ProjInfoPage() {
            // Builds the toolbars and richEditControl1; every toolbar command acts on that
            // control.
            InitializeComponent();
        }
    }
}
