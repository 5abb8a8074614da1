/*
 * WPF user control code-behind with no logic beyond loading its XAML.
 */
using System.Windows.Controls;

namespace Module.JalleRix.Components.Material
{
    /// <summary>
    /// MaterialManPage.xaml 的交互逻辑
    /// </summary>
    public partial class MaterialManPage : UserControl
    {
        public MaterialManPage()
        {
            // Named XAML elements stay null until this runs.
            InitializeComponent();
        }
    }
}
