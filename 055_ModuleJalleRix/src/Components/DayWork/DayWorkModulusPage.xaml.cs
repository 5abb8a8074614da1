/*
 * The page has no logic here: InitializeComponent builds every control from the XAML file.
 */
using System.Windows.Controls;

namespace Module.JalleRix.Components.DayWork
{
    /// <summary>
    /// 计日工系数页：编辑的工程设置
    /// </summary>
    public partial class DayWorkModulusPage : UserControl
    {
        public DayWorkModulusPage()
        {
            InitializeComponent();
        }
    }
}
