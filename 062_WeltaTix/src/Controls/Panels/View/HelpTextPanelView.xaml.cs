/*
 * Code-behind for a user control that only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace WeltaTix.Controls.Panels.View
{
    /// <summary>
    /// Interaction logic for HelpTextPanelView.xaml
    /// </summary>
    public partial class HelpTextPanelView : UserControl
    {
        public HelpTextPanelView()
        {
            InitializeComponent();
        }
    }
}
