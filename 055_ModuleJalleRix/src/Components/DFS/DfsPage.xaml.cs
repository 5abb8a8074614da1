/*
 * Its constructor only calls InitializeComponent, and the page's whole layout comes from its XAML.
 */
using System.Windows.Controls;

namespace Module.JalleRix.Components.DFS
{
    /// <summary>
    /// 电风水站点页：站点表、参数与机械
    /// </summary>
    public partial class DfsPage : UserControl
    {
        public DfsPage()
        {
            InitializeComponent();
        }
    }
}
