/*
 * The constructor just loads the XAML drawing; all scaling and color behaviour is inherited from
 * BaseEditableVectorIcon.
 */
using System.Windows;
using System.Windows.Controls;

namespace WeltaTix.View.Icons
{
    /// <summary>
    /// Interaction logic for ImportIconView.xaml
    /// </summary>
    public partial class ImportIconView : BaseEditableVectorIcon
    {
        public ImportIconView()
        {
            InitializeComponent();
        }
    }
}
