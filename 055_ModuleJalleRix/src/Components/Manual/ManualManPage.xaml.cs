/*
 * Holds only the constructor, which builds the page's two areas from its XAML.
 */
using System.Windows.Controls;

namespace Module.JalleRix.Components.Manual
{
    /// <summary>
    /// 人工页：上方人工费配置，下方人工表
    /// </summary>
    public partial class ManualManPage : UserControl
    {
        public ManualManPage()
        {
            InitializeComponent();
        }
    }
}
