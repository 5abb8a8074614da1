/*
 * Shows one page of an already laid-out report at a time. The constructor stores the report, its
 * page sequence id, the preview info and the manager, then shows page 0. ShowPage clamps the index
 * to the page count, asks the manager for a fresh 96-dpi canvas of that page and updates the page
 * label. The key handler moves through the pages only by way of ShowPage. Printing all pages or
 * the current one goes through the manager's PrintPages, and export hands the report and the
 * export methods to the preview info's callback.
 */
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using ReportGeneratorManagerUnit;
using ReportPreviewPanelUnit;
using ReportTypesUnit;

namespace ReportPreviewFormUnit
{
    /// <summary>
    /// The preview of a laid-out report: shows one page at a time (Page Down/Up, Home/End move between them), prints
    /// all pages or the page shown, and hands the report to the export handler.
    /// </summary>
    [TUnitName("ReportPreviewFormUnit")]
    public class TPreviewForm : TForm
    {
        public TPanel StatusPanel;
        public TComboBox PercentageComboBox;
        public TEdit PrinterEdit;
        public TLabel PageLabel;

        /// <summary>
        /// Windows virtual-key codes for Page Up, Page Down, End and Home.
        /// </summary>
        const ushort VK_PRIOR = 0x21, VK_NEXT = 0x22, VK_END = 0x23, VK_HOME = 0x24;

        internal IRendableReportData FReport;
        internal string FPageSequenceId;
        internal TPreviewInfo FPreviewInfo;
        internal TReportGeneratorManager FManager;
        internal int FPageIndex;
        internal TCanvas FPageCanvas;

        public TPreviewForm(Component AOwner, IRendableReportData Report, string PageSequenceId, TPreviewInfo PreviewInfo, TReportGeneratorManager Manager)
            : base(AOwner)
        {
            FReport = Report;
            FPageSequenceId = PageSequenceId;
            FPreviewInfo = PreviewInfo;
            FManager = Manager;
            ShowPage(0);
        }

        public int PageCount
        {
            get { return FReport.GetPageCount(FPageSequenceId); }
        }

        public int PageIndex
        {
            get { return FPageIndex; }
        }

        /// <summary>The page shown, as drawn.</summary>
        public TCanvas PageCanvas
        {
            get { return FPageCanvas; }
        }

        public void ShowPage(int Index)
        {
            int Count = PageCount;
            // With no pages the index, the canvas and the label are all left as they were.
            if (Count == 0)
                return;
            // Clamping example: with 5 pages, index 7 becomes 4 and -1 becomes 0, so the key
            // handler can step past either end without its own checks.
            FPageIndex = System.Math.Max(0, System.Math.Min(Index, Count - 1));
            FPageCanvas = FManager.RenderPreviewPage(FReport, FPageSequenceId, FPageIndex);
            // The label counts from 1, so index 2 of 5 pages reads "3 / 5".
            PageLabel.Caption = (FPageIndex + 1) + " / " + Count;
        }

        public void BtnPrintClick(object Sender)
        {
            if (PageCount > 0)
                FManager.PrintPages(FReport, FPageSequenceId, 0, PageCount - 1);
        }

        public void CurrentPageItemClick(object Sender)
        {
            if (PageCount > 0)
                FManager.PrintPages(FReport, FPageSequenceId, FPageIndex, FPageIndex);
        }

        public void BtnExportClick(object Sender)
        {
            if (FPreviewInfo.OnPreviewExportEvent != null)
                FPreviewInfo.OnPreviewExportEvent(this, FReport, FPreviewInfo.ExportMethods);
        }

        public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift)
        {
            switch (Key)
            {
                case VK_NEXT: ShowPage(FPageIndex + 1); break;
                case VK_PRIOR: ShowPage(FPageIndex - 1); break;
                case VK_HOME: ShowPage(0); break;
                case VK_END: ShowPage(PageCount - 1); break;
                default: return;
            }
            // Zeroing the key marks it as handled; any other key returns before this and passes on
            // unchanged.
            Key = 0;
        }
    }
}
