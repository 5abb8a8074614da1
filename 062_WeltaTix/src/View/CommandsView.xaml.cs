using System.Windows.Controls;

namespace WeltaTix.View
{
    /// <summary>The command panel: its view model's commands as buttons.</summary>
    public partial class CommandsView : UserControl
    {
        public CommandsView()
        {
            InitializeComponent();
        }
    }
}
