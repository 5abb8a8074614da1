using Borland.Delphi;
using ReportGeneratorManagerUnit;

namespace PreviewGeneratorUnit
{
    /// <summary>The manager's preview renderer: holds what the preview offers (TPreviewInfo) for the views that show reports.</summary>
    [TUnitName("PreviewGeneratorUnit")]
    public class TPreviewGenerator : IReportRenderer
    {
        readonly TReportGeneratorManager FManager;
        readonly ReportPreviewPanelUnit.TPreviewInfo FPreviewInfo = new ReportPreviewPanelUnit.TPreviewInfo();

        public TPreviewGenerator(TReportGeneratorManager Manager)
        {
            FManager = Manager;
        }

        public ReportPreviewPanelUnit.TPreviewInfo PreviewInfo
        {
            get { return FPreviewInfo; }
        }

        public object GetAsObject()
        {
            return this;
        }
    }
}
