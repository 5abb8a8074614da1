using System.Windows.Controls;

namespace Module.ReportXlsx.Components.ReportTree
{
    /// <summary>
    /// Interaction logic for ReportTreePage.xaml
    /// </summary>
    public partial class ReportTreePage : UserControl
    {
        public ReportTreePage()
        {
            // Must run first; it creates DockManager from the XAML.
            InitializeComponent();
        }
    }
}
