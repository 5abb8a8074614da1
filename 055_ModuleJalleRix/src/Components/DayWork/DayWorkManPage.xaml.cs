/*
 * Nothing but the constructor, which loads the view that the page's XAML markup defines.
 */
using System.Windows.Controls;

namespace Module.JalleRix.Components.DayWork
{
    /// <summary>
    /// 计日工页：计日工表
    /// </summary>
    public partial class DayWorkManPage : UserControl
    {
        public DayWorkManPage()
        {
            InitializeComponent();
        }
    }
}
