/*
 * Code-behind for the signature row user control, which only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace WeltaTix.Controls.Panels.View
{
    /// <summary>
    /// Interaction logic for SignatureRowPanelView.xaml
    /// </summary>
    public partial class SignatureRowPanelView : UserControl
    {
        public SignatureRowPanelView()
        {
            InitializeComponent();
        }
    }
}
