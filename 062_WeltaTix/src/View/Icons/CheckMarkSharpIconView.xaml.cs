/*
 * The constructor only loads the XAML drawing; sizing, colors and locking are inherited from
 * BaseEditableVectorIcon.
 */
using System.Windows;
using System.Windows.Controls;

namespace WeltaTix.View.Icons
{
    /// <summary>
    /// Interaction logic for CheckMarkSharpIconView.xaml
    /// </summary>
    public partial class CheckMarkSharpIconView : BaseEditableVectorIcon
    {
        public CheckMarkSharpIconView()
        {
            InitializeComponent();
        }
    }
}
