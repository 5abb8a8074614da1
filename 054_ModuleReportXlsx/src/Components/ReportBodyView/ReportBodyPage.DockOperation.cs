using System;

namespace Module.ReportXlsx.Components.ReportBodyView
{
    public partial class ReportBodyPage
    {
        /// <summary>
        /// Handler that ReportBodyPage.xaml names. Nothing in the part shows what it did after a panel
        /// was docked, so it does nothing.
        /// </summary>
        private void DockLayoutManager_DockOperationCompleted(object sender, EventArgs e)
        {
        }
    }
}
