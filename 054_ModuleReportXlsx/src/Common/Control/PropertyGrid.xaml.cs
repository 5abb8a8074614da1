/*
 * WPF user control code-behind that only loads its XAML.
 */
namespace Module.ReportXlsx.Common.Control
{
    /// <summary>
    /// PropertyGrid.xaml 的交互逻辑
    /// </summary>
    public partial class PropertyGrid : System.Windows.Controls.UserControl
    {
        public PropertyGrid()
        {
            // Without this call the control stays empty.
            InitializeComponent();
        }
    }
}
