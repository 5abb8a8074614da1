/*
 * Code-behind for the detail page; once the XAML is loaded, it makes the _GridItems grid view
 * read-only.
 */
using System.Windows;
using System.Windows.Controls;

namespace Module.JalleRix.Components.Foundation
{
    /// <summary>
    /// FoundDetailPage.xaml 的交互逻辑
    /// </summary>
    public partial class FoundDetailPage : UserControl
    {
        public FoundDetailPage()
        {
            InitializeComponent();
            _GridItems.View.AllowEditing = false;  
        }
    }
}
