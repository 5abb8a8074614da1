/*
 * Code-behind for the signature panel user control, which only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using WeltaTix.Controls.Panels.ViewModel;

namespace WeltaTix.Controls.Panels.View
{
    /// <summary>
    /// Interaction logic for SignaturePanelView.xaml
    /// </summary>
    public partial class SignaturePanelView : UserControl
    {
        public SignaturePanelView()
        {
            InitializeComponent();
        }

    }
}
