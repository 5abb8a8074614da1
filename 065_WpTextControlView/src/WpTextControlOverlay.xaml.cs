/*
 * Loads the control's XAML, then binds it to a view model given the control itself.
 */
using System.Windows.Controls;

namespace WpTextControlView
{
    public partial class WpTextControlOverlay : UserControl
    {
        public WpTextControlOverlay()
        {
            InitializeComponent();

            // Set after InitializeComponent, so the control's XAML-defined elements exist before
            // bindings resolve.
            DataContext = new WpTextControlOverlayViewModel(this);
        }
    }
}
