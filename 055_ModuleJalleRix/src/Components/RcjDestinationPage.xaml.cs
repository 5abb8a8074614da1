/*
 * Code-behind limited to InitializeComponent; the toolbar and both panels come from the XAML.
 */
using System.Windows.Controls;

namespace Module.JalleRix.Components
{
    /// <summary>
    /// 人材机去向页：上方工具条，左边人材机，右边用到它的位置
    /// </summary>
    public partial class RcjDestinationPage : UserControl
    {
        public RcjDestinationPage()
        {
            InitializeComponent();
        }
    }
}
