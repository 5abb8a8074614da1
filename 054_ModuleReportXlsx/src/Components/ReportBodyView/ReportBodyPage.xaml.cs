
/*
 * Code-behind for the ReportBodyPage view; its constructor only loads the XAML content.
 */
namespace Module.ReportXlsx.Components.ReportBodyView
{
    public partial class ReportBodyPage
    {
        public ReportBodyPage()
        {
            InitializeComponent();
        }
    }
}
