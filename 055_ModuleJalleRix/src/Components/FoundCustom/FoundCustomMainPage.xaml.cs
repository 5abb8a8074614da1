/*
 * WPF user control that only loads its XAML-declared layout, with no state or logic of its own.
 */
using System.Windows.Controls;

namespace Module.JalleRix.Components.FoundCustom
{
    /// <summary>
    /// FoundCustomMainPage.xaml 的交互逻辑
    /// </summary>
    public partial class FoundCustomMainPage : UserControl
    {
        public FoundCustomMainPage()
        {
            // Builds the controls declared in the paired XAML, so named elements stay null until
            // this runs.
            InitializeComponent();
        }
    }
}
