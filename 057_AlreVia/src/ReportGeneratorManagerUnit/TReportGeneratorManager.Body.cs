using System;
using Borland.Vcl;
using DelphiUnityUnit;
using ReportTypesUnit;

namespace ReportGeneratorManagerUnit
{
    /// <summary>
    /// Runs reports: Print lays a report out and prints its pages on the printer device; Preview lays it out
    /// and hands its pages to the preview. The program's manager comes from the IReportGeneratorManager the
    /// start registers (GetInstance).
    /// </summary>
    public partial class TReportGeneratorManager
    {
        internal TPrinterDevice FPrinterDevice = new TPrinterDevice();
        internal bool Disposed_;

        readonly System.Collections.Generic.List<TCanvas> FPreviewPages = new System.Collections.Generic.List<TCanvas>();

        public TReportGeneratorManager()
        {
        }

        /// <summary>The manager for the storage unit, as the registered IReportGeneratorManager hands it out.</summary>
        public static TReportGeneratorManager GetInstance(object aStorageUnit = null)
        {
            IReportGeneratorManager Manager = (IReportGeneratorManager)TDelphiUnity.GetInstance().Resolve(typeof(IReportGeneratorManager));
            return Manager.GetInstance(aStorageUnit);
        }

        public TPrinterDevice PrinterDevice
        {
            get { return FPrinterDevice; }
        }

        /// <summary>Prints every page of the report, as one print job named after the report (into the export under way, if any).</summary>
        public void Print(IRendableReportData Report, Type Renderer = null)
        {
            if (FExportingMethod != null)
            {
                FExportingMethod.ExportReport(Report);
                return;
            }
            string PageSequenceId = Report.InitReport();
            try
            {
                Report.InitPageSequence(ref PageSequenceId, "", false);
                PrintPages(Report, PageSequenceId, 0, Report.GetPageCount(PageSequenceId) - 1);
            }
            finally
            {
                Report.DoneReport(PageSequenceId);
            }
        }

        /// <summary>
        /// The pages of the last preview. The preview window is not here: its stand-in draws the pages at the
        /// screen's resolution (96 dpi) and keeps them until the next preview.
        /// </summary>
        public System.Collections.Generic.IList<TCanvas> PreviewPages
        {
            get { return FPreviewPages.AsReadOnly(); }
        }

        /// <summary>Lays the report out and shows its pages in the preview.</summary>
        public void Preview(IRendableReportData Report)
        {
            string PageSequenceId = Report.InitReport();
            try
            {
                Report.InitPageSequence(ref PageSequenceId, "", false);
                FPreviewPages.Clear();
                int Count = Report.GetPageCount(PageSequenceId);
                for (int I = 0; I < Count; I++)
                    FPreviewPages.Add(RenderPreviewPage(Report, PageSequenceId, I));
            }
            finally
            {
                Report.DoneReport(PageSequenceId);
            }
        }

        public void Free()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            Disposed_ = true;
        }

        public partial class av
        {
            public static av pt;
        }
    }
}
