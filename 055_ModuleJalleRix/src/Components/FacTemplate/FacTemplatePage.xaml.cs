/*
 * WPF user control whose content is defined entirely in its XAML markup.
 */
using System.Windows.Controls;

namespace Module.JalleRix.Components.FacTemplate {

    /// <summary>
    /// FacTemplatePage
    /// </summary>
    public partial class FacTemplatePage : UserControl {

        public FacTemplatePage() {
            // Loads the XAML layout; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
