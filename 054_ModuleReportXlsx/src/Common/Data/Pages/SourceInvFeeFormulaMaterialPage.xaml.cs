/*
 * WPF user control whose layout lives entirely in its XAML; the code-behind only loads it.
 */
using System.Windows.Controls;

namespace Module.ReportXlsx.Common.Data.Pages
{
    /// <summary>
    /// SourceInvFeeFormulaMaterialPage.xaml 的交互逻辑
    /// </summary>
    public partial class SourceInvFeeFormulaMaterialPage : UserControl
    {
        public SourceInvFeeFormulaMaterialPage()
        {
            // Builds the XAML-declared elements; code using them must come after this call.
            InitializeComponent();
        }
    }
}
