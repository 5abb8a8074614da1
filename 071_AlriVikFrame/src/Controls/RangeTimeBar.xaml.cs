/*
 * Toolbar control whose constructor only loads its XAML-defined content through
 * InitializeComponent, adding no logic.
 */
using DevExpress.Xpf.Bars;
using Prism.Unity;
using Unity;
using Unity.Resolution;

namespace AlriVik.Frame.Controls
{
    /// <summary>
    /// RangeTimeBar.xaml 的交互逻辑
    /// </summary>
    public partial class RangeTimeBar : ToolBarControl
    {
        public RangeTimeBar()
        {
            InitializeComponent();
        }
    }
}
