/*
 * WPF user control whose constructor only builds its XAML-defined content.
 */
using System.Windows.Controls;

namespace Module.JalleRix.Components.Semi
{
    public partial class SemiMainPage : UserControl
    {
        public SemiMainPage()
        {
            // Without this call, the control's XAML content and named elements never load.
            InitializeComponent();
        }
    }
}
