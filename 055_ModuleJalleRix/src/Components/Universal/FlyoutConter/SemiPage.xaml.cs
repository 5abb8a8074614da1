/*
 * Code-behind for a UserControl that only loads its XAML layout through InitializeComponent and
 * adds no behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Module.JalleRix.Components.Universal.FlyoutConter
{
    /// <summary>
    /// SemiPage.xaml 的交互逻辑
    /// </summary>
    public partial class SemiPage : UserControl
    {
        public SemiPage()
        {
            InitializeComponent();
        }
    }
}
