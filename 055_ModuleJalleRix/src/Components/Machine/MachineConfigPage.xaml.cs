/*
 * The constructor only loads the XAML-declared controls; this page defines no further behaviour in
 * code.
 */
using System.Windows.Controls;

namespace Module.JalleRix.Components.Machine
{
    /// <summary>
    /// 机械参数页：机械参数与机械费配置
    /// </summary>
    public partial class MachineConfigPage : UserControl
    {
        public MachineConfigPage()
        {
            InitializeComponent();
        }
    }
}
