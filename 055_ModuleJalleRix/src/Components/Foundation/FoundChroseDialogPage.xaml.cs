/*
 * WPF user control whose constructor loads its XAML and whose VModal property exposes the
 * DataContext as its view model.
 */
using System.Windows.Controls;

namespace Module.JalleRix.Components.Foundation
{
    public partial class FoundChroseDialogPage : UserControl
    {
        public FoundChroseDialogPageViewModel VModal
        {
            get
            {
                // Yields null when the DataContext is unset or of another type, so callers must
                // check before use.
                return this.DataContext as FoundChroseDialogPageViewModel;
            }
        }

        public FoundChroseDialogPage()
        {
            InitializeComponent();
        }
    }
}
