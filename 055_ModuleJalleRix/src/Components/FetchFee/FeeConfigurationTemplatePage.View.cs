/*
 * Its constructor only runs InitializeComponent, which builds the view and its template list from
 * the XAML markup.
 */
using System.Windows.Controls;

namespace Module.JalleRix.Components.FetchFee
{
    /// <summary>
    /// 选择模板页：视图模型的模板列表（ListControl）
    /// </summary>
    public partial class FeeConfigurationTemplatePage : UserControl
    {
        public FeeConfigurationTemplatePage()
        {
            InitializeComponent();
        }
    }
}
