/*
 * Code-behind for the header view; it only loads the XAML layout through InitializeComponent.
 */
using System.Windows.Controls;

namespace WeltaTix.Controls.Containers.Headers.View
{
    /// <summary>
    /// Interaction logic for HelpTextAndSignatureHeaderView.xaml
    /// </summary>
    public partial class HelpTextAndSignatureHeaderView : UserControl
    {
        public HelpTextAndSignatureHeaderView()
        {
            InitializeComponent();
        }
    }
}
