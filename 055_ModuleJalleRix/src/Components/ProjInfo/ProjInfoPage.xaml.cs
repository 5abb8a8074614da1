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
            // 编制说明: the project's text goes into the rich edit when the page gets its view model,
            // and back to the project (Save) as it is typed, so 保存 writes it even before the edit
            // loses focus. The fill itself hands back the same text, which changes nothing.
            DataContextChanged += (s, e) =>
            {
                if (e.NewValue is ProjInfoPageViewModel vm)
                    richEditControl1.Text = vm.PInfo.BianZhiShuoMing;
            };
            richEditControl1.TextChanged += (s, e) => (DataContext as ProjInfoPageViewModel)?.Save(richEditControl1);
        }
    }
}
