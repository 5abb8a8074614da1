using System.Windows;
using System.Windows.Controls;

namespace WeltaTix.View.Icons
{
    /// <summary>
    /// Interaction logic for EditIconView.xaml
    /// </summary>
    public partial class EditIconView : UserControl
    {
        /// <summary>
        /// Plain UserControl, so it has none of the icon scaling or locking.
        /// </summary>
        public EditIconView()
        {
            InitializeComponent();
        }
    }
}
