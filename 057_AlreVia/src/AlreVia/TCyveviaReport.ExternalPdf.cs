using System.Collections.Generic;
using Borland.Delphi;
using ReportTypesUnit;

namespace AlreVia
{
    /// <summary>
    /// A report's place in an exported PDF (the bookmarks above its pages), its name, and the external PDF files a
    /// placeholder report stands for (a file attached to the document, put into the PDF where the placeholder is).
    /// </summary>
    public partial class TCyveviaReport
    {
        protected internal List<string> FOutlinePath = new List<string>();

        public string ReportName
        {
            get { return FReportName; }
            set { FReportName = value ?? ""; }
        }

        /// <summary>The report stands for the external PDF file: its pages go in place of page aPageNo of the page sequence ("": any).</summary>
        public void SetDummyForExternalPdf(string aPageSequenceId, int aPageNo, string aExternalPdfFileName)
        {
            FExternalDocuments.Add(new RendableReportUnit.TRendableReport.TExternalDocumentList.TExternalDocumentObj(aPageSequenceId, aPageNo, aExternalPdfFileName));
        }

        /// <summary>TextPrint with the text's width (-1: its own).</summary>
        public void TextPrint(string aText, [Extended] double aXPos, string aFont, TTabAlignment aTabAlignment, [Extended] double aTextWidth)
        {
            TextPrint(aText, aXPos, aFont, aTabAlignment, aTextWidth, null);
        }
    }
}

namespace AlreVia
{
    public partial class TCyveviaReport
    {
        public override List<string> OutlinePath
        {
            get { return FOutlinePath; }
        }
    }
}
