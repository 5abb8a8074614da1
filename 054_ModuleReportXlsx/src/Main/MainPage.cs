/*
 * The constructor only builds the controls that MainPage.xaml declares, and the page adds no other
 * code.
 */
using System.Windows.Controls;

namespace Module.ReportXlsx.Main
{
    /// <summary>
    /// MainPage.xaml 的交互逻辑
    /// </summary>
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
        }
    }
}
