/*
 * Loads the XAML drawing; BaseEditableVectorIcon supplies the scale, color and lock behaviour it
 * binds to.
 */
using System.Windows;
using System.Windows.Controls;

namespace WeltaTix.View.Icons
{
    /// <summary>
    /// Interaction logic for DeleteIconView.xaml
    /// </summary>
    public partial class DeleteIconView : BaseEditableVectorIcon
    {
        public DeleteIconView()
        {
            InitializeComponent();
        }
    }
}
