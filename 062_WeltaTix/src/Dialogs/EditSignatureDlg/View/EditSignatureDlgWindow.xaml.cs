/*
 * Code-behind for the signature window, which only loads its XAML layout.
 */
using System.Windows;

namespace WeltaTix.Dialogs.EditSignatureDlg.View
{
    /// <summary>
    /// Interaction logic for EditSignatureDlgWindow.xaml
    /// </summary>
    public partial class EditSignatureDlgWindow : Window
    {
        public EditSignatureDlgWindow()
        {
            InitializeComponent();
        }
    }
}
