/*
 * Declares a DevExpress toolbar control whose only code is the constructor, which loads the
 * XAML-defined content through InitializeComponent.
 */
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using AlriVik.Infrastucture.Common;

namespace AlriVik.Frame.Controls
{
    /// <summary>
    /// Bar.xaml 的交互逻辑
    /// </summary>
    public partial class Bar : DevExpress.Xpf.Bars.ToolBarControl
    {
        public Bar()
        {
  
            InitializeComponent();
 
        }
    }
}
