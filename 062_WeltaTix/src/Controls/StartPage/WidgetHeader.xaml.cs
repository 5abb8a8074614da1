using System.Windows.Controls;

namespace WeltaTix.Controls.StartPage
{
    /// <summary>
    /// Interaction logic for WidgetHeader.xaml
    /// </summary>
    public partial class WidgetHeader : UserControl
    {
        /// <summary>
        /// A fixed header with a logo area in an auto-sized column and the application name filling
        /// the rest.
        /// </summary>
        public WidgetHeader()
        {
            InitializeComponent();
        }
    }
}
