/*
 * Code-behind holding only the constructor, which builds the view that its XAML file declares; all
 * the layout lives there.
 */
using System.Windows.Controls;

namespace Module.JalleRix.Components.Chrose
{
    /// <summary>
    /// 选择人材机：左边按表分页的来源表格（DocumentGroup），右边已选的行（ChroseGrid）
    /// </summary>
    public partial class ChroseRcj : UserControl
    {
        public ChroseRcj()
        {
            InitializeComponent();
        }
    }
}
