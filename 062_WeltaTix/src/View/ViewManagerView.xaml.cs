using System.Windows;
using System.Windows.Controls;
using System.ServiceModel;

namespace WeltaTix.View
{
    /// <summary>
    /// Interaction logic for ViewManagerView.xaml
    /// </summary>
    public partial class ViewManagerView : UserControl
    {
        // Host for the VCL form
        private Cyvevia.Kernel.VclFormsWpfIntegration.VclFormsHost vclFormsHost = null;

        /// <summary>
        /// Creates a ViewManagerView instance
        /// </summary>
        public ViewManagerView()
        {
            // Builds the named parts from the markup, so viewManagerContent is set once this
            // returns and can be handed to the view model.
            InitializeComponent();


        }

    }
}
