/*
 * Code-behind that only loads the XAML drawing; scale, colors and locking come from
 * BaseEditableVectorIcon.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace WeltaTix.View.Icons
{
    /// <summary>
    /// Interaction logic for TeamWorkIconView.xaml
    /// </summary>
    public partial class TeamWorkIconView : BaseEditableVectorIcon
    {
        public TeamWorkIconView()
        {
            InitializeComponent();
        }
    }
}
