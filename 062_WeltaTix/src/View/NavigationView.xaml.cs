using System.Windows.Controls;
using MvNavigationTreeUnit;
using WeltaTix.ViewModel;

namespace WeltaTix.View
{
    /// <summary>
    /// The navigation panel: the open document's tree items; the item the user picks is activated (its form shown).
    /// </summary>
    public partial class NavigationView : UserControl
    {
        public NavigationView()
        {
            InitializeComponent();
        }

        private void itemsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            NavigationViewModel viewModel = DataContext as NavigationViewModel;
            if (viewModel != null)
                viewModel.Activate(itemsListBox.SelectedItem as TItemMd);
        }
    }
}
