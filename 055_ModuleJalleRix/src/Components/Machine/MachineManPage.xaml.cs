/*
 * A WPF user control whose constructor just loads its XAML markup through InitializeComponent.
 */
using System.Windows.Controls;

namespace Module.JalleRix.Components.Machine
{
    public partial class MachineManPage : UserControl
    {
        public MachineManPage()
        {
            InitializeComponent();
        }
    }
}
