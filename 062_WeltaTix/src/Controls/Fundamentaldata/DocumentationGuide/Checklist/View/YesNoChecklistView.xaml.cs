/*
 * Code-behind for the yes/no checklist control; it only loads its XAML content and holds no logic
 * of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace WeltaTix.Controls.Fundamentaldata.DocumentationGuide.Checklist.View
{
    /// <summary>
    /// Interaction logic for YesNoChecklistView.xaml
    /// </summary>
    public partial class YesNoChecklistView : UserControl
    {
        public YesNoChecklistView()
        {
            InitializeComponent();
        }
    }
}
