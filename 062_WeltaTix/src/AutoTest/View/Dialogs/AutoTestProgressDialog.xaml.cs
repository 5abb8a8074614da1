using System.Windows;

namespace WeltaTix.AutoTest.View.Dialogs
{
    /// <summary>The window shown while the automatic tests run (no file of the program holds its layout).</summary>
    public partial class AutoTestProgressDialog : Window
    {
        public AutoTestProgressDialog()
        {
            InitializeComponent();
        }
    }
}
