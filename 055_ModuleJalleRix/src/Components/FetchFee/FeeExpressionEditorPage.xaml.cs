/*
 * Code-behind that only loads the XAML view; the page adds no handlers or state of its own.
 */
using System.Windows.Controls;

namespace Module.JalleRix.Components.FetchFee
{
    /// <summary>
    /// 费用表达式编辑页：表达式文本
    /// </summary>
    public partial class FeeExpressionEditorPage : UserControl
    {
        public FeeExpressionEditorPage()
        {
            InitializeComponent();
        }
    }
}
