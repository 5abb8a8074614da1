/*
 * Only the constructor is here; it builds both sides of the page from XAML.
 */
using System.Windows.Controls;

namespace Module.JalleRix.Components.FetchFee
{
    /// <summary>
    /// 取费页：左边取费表，右边取费配置
    /// </summary>
    public partial class FeeManPage : UserControl
    {
        public FeeManPage()
        {
            InitializeComponent();
        }
    }
}
