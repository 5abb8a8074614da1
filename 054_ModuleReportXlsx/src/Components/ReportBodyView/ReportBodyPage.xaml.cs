using DevExpress.Garsator.Docking.Base;
using ZALRIZA.App.Resource.Service;
using ZALRIZA.AppBase.FrameCore.Services;
using ZALRIZA.AppBase.FrameCore.Services.Interfaces;

namespace Module.ReportXlsx.Components.ReportBodyView
{
    public partial class ReportBodyPage
    {
        public ReportBodyPage()
        {
            // DockManager and both panel fields stay null until InitializeComponent runs.
            InitializeComponent();
        }
    }
}
