/*
 * Code-behind for a WPF user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Module.JalleRix.Components.DFS {
    /// <summary>
    /// ElectricPage.xaml 的交互逻辑
    /// </summary>
    public partial class DFSMainPage : UserControl {
        public DFSMainPage() {
            // Without this call the control shows none of its XAML-declared content.
            InitializeComponent();
        }
    }
}
