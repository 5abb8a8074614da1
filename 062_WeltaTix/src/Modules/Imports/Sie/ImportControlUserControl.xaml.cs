/*
 * Code-behind for a WPF user control that only loads its XAML layout through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace WeltaTix.Modules.Imports.Sie
{
    public partial class ImportControlUserControl : UserControl
    {
        public ImportControlUserControl()
        {
            InitializeComponent();
        }
    }
}
