using System.Windows.Controls;

namespace WeltaTix.View
{
    /// <summary>The word-processing templates open for editing: opening, saving and closing them, and the one shown.</summary>
    public partial class EditableDgdTemplatesView : UserControl
    {
        public EditableDgdTemplatesView()
        {
            InitializeComponent();
        }
    }
}
