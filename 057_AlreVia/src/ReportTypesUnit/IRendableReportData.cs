using Borland.Delphi;
using Borland.Vcl;

namespace ReportTypesUnit
{
    /// <summary>
    /// A report as the renderers (printer, preview, PDF) see it: it is laid out into a page sequence
    /// (InitReport/InitPageSequence), whose pages are then drawn one by one on a canvas, and let go (DoneReport).
    /// </summary>
    [TUnitName("ReportTypesUnit")]
    public interface IRendableReportData
    {
        string InitReport();
        void InitPageSequence(ref string PageSequenceId, string Caption, bool NoPageBreak);
        void DoneReport(string PageSequenceId);
        void RenderPage(string PageSequenceId, int PageIndex, TCanvas Canvas, int ZoomState);
        int GetReportDpi();
        int GetPageCount(string PageSequenceId);
        TPaperSize GetPageSize(string PageSequenceId, int PageIndex);
        TPageMarginsMM GetPageMargins(string PageSequenceId, int PageIndex);
        TPrinterOrientation GetPageOrientation(string PageSequenceId, int PageIndex);
        int GetPageNumber(string PageSequenceId, int PageIndex);
        string GetReportName();
        object GetAsObject();
    }
}
