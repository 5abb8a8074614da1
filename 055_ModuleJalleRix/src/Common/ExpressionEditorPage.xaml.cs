/*
 * A view with no code of its own: the constructor loads what its XAML declares.
 */
using System.Windows.Controls;

namespace Module.JalleRix.Common
{
    /// <summary>
    /// 表达式编辑页：表达式文本
    /// </summary>
    public partial class ExpressionEditorPage : UserControl
    {
        public ExpressionEditorPage()
        {
            InitializeComponent();
        }
    }
}
