using System;
using Borland.Delphi;
using Borland.Vcl;
using ReportTypesUnit;

namespace RendableReportUnit
{
    /// <summary>
    /// The base of every report the report generator renders: it knows its generator manager and data
    /// provider; its pages come in page sequences, which a renderer opens (InitReport), lays out
    /// (InitPageSequence), draws page by page (RenderPage) and closes (DoneReport).
    /// </summary>
    public abstract partial class TRendableReport
    {
        protected internal object FReportGeneratorManager;
        protected internal DataProviderInterfaceUnit.IDataProvider FDataProvider;
        protected internal string FReportName = "";
        protected internal bool Disposed_;
        /// <summary>The external PDF files the report's pages stand for (SetDummyForExternalPdf); a PDF export notes them on those pages.</summary>
        internal readonly TExternalDocumentList FExternalDocuments = new TExternalDocumentList();

        protected TRendableReport(object ReportGeneratorManager, DataProviderInterfaceUnit.IDataProvider DataProvider)
        {
            FReportGeneratorManager = ReportGeneratorManager;
            FDataProvider = DataProvider;
        }

        protected internal virtual IRendableReportData GetAsInterface()
        {
            return this;
        }

        /// <summary>Opens the report for a renderer; the result is the id of its page sequence.</summary>
        public virtual string InitReport()
        {
            return Guid.NewGuid().ToString("B").ToUpperInvariant();
        }

        public virtual void InitPageSequence(ref string PageSequenceId, string Caption, bool NoPageBreak)
        {
        }

        public virtual void DoneReport(string PageSequenceId)
        {
        }

        public abstract void RenderPage(string PageSequenceId, int PageIndex, TCanvas Canvas, int ZoomState);

        public virtual int GetReportDpi()
        {
            return 300;
        }

        public abstract int GetPageCount(string PageSequenceId);

        public virtual TPaperSize GetPageSize(string PageSequenceId, int PageIndex)
        {
            return TPaperSize.psA4;
        }

        public abstract TPageMarginsMM GetPageMargins(string PageSequenceId, int PageIndex);

        public abstract TPrinterOrientation GetPageOrientation(string PageSequenceId, int PageIndex);

        /// <summary>The number printed on the page: pages are counted from 1.</summary>
        public virtual int GetPageNumber(string PageSequenceId, int PageIndex)
        {
            return PageIndex + 1;
        }

        public virtual string GetReportName()
        {
            return FReportName;
        }

        public virtual object GetAsObject()
        {
            return this;
        }

        public void Free()
        {
            Dispose();
        }

        /// <summary>The destructor: a descendant frees its own objects, then calls the inherited one.</summary>
        public virtual void Destroy()
        {
        }

        public virtual void Dispose()
        {
            Destroy();
        }

        public partial class TExternalDocumentList
        {
            public TExternalDocumentList() : base(true)
            {
            }

            internal partial class TExternalDocumentObj
            {
                public string PageSequenceId;
                public int PageNo;
                public string ExternalPdfFileName;

                public TExternalDocumentObj(string aPageSequenceId, int aPageNo, string aExternalPdfFileName)
                {
                    PageSequenceId = aPageSequenceId;
                    PageNo = aPageNo;
                    ExternalPdfFileName = aExternalPdfFileName;
                }

                public partial class ib
                {
                    public static ib wv;
                }
            }

            public partial class hv
            {
                public static hv wp;
            }
        }

        public partial class ar
        {
            public static ar pq;
        }
    }
}
