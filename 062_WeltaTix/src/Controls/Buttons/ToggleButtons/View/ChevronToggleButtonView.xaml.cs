/*
 * Code-behind for a chevron toggle button view whose constructor only loads its XAML through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace WeltaTix.Controls.Buttons.ToggleButtons.View
{
    /// <summary>
    /// Interaction logic for ChevronTogleButtonView.xaml
    /// </summary>
    public partial class ChevronToggleButtonView : BaseToggleButton
    {
        public ChevronToggleButtonView()
        {
            InitializeComponent();
        }
    }
}
