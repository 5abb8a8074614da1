/*
 * Loads its XAML drawing in the constructor; scaling, lock greying and colors all come from
 * BaseEditableVectorIcon.
 */
using System.Windows;
using System.Windows.Controls;

namespace WeltaTix.View.Icons
{
    /// <summary>
    /// Interaction logic for BolagsverketIconView.xaml
    /// </summary>
    public partial class BolagsverketIconView : BaseEditableVectorIcon
    {
        public BolagsverketIconView()
        {
            InitializeComponent();
        }
    }
}
