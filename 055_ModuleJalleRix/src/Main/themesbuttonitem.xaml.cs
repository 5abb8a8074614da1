/*
 * Bar split button whose caption is set in code to "主题样式" after its XAML loads.
 */
namespace Module.JalleRix.Main
{
    public partial class ThemesButtonItem : DevExpress.Xpf.Bars.BarSplitButtonItem
    {
        public ThemesButtonItem()
        {
            this.InitializeComponent();

            this.Content = "主题样式";
        }
    }
}
