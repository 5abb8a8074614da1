// Stand-in for PdfExtDoc.DevExpressPdfMerger (the DevExpress PDF engine is not served), on PDFsharp: each page carrying a note titled
// "ExternalPdf" whose text names a PDF file (a placeholder page of the audit program's PDF export) is replaced by that file's pages,
// its bookmarks then pointing at the first of them; the result is written to the output name.
using System;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Annotations;
using PdfSharp.Pdf.IO;

namespace PdfExtDoc
{
    public class DevExpressPdfMerger : MergePdf
    {
        // The title the audit program's PDF generators give the note on a placeholder page (TPdfGenerator.cExternalPdfAnnotationTitle).
        const string cExternalPdfAnnotationTitle = "ExternalPdf";

        public DevExpressPdfMerger(string InFileName, string OutFileName) : base(InFileName, OutFileName)
        {
        }

        public override void Execute()
        {
            try
            {
                ErrMsg = CheckPdf(FInFileName);
                if (ErrMsg.Length > 0)
                    return;
                using (PdfDocument Document = PdfReader.Open(FInFileName, PdfDocumentOpenMode.Modify))
                {
                    for (int P = Document.PageCount - 1; P >= 0; P--)
                    {
                        string ExternalPdf = ExternalPdfFileName(Document.Pages[P]);
                        if (ExternalPdf == null)
                            continue;
                        PdfPage Placeholder = Document.Pages[P];
                        using (PdfDocument External = PdfReader.Open(ExternalPdf, PdfDocumentOpenMode.Import))
                            for (int E = 0; E < External.PageCount; E++)
                                Document.Pages.Insert(P + 1 + E, External.Pages[E]);
                        MoveBookmarks(Document.Outlines, Placeholder, Document.Pages[P + 1]);
                        Document.Pages.RemoveAt(P);
                    }
                    Document.Save(FOutFileName);
                }
            }
            catch (Exception E)
            {
                ErrMsg = E.Message;
            }
        }

        /// <summary>The PDF file the page's note names (nil: the page is no placeholder, or its file is no PDF).</summary>
        static string ExternalPdfFileName(PdfPage Page)
        {
            foreach (PdfAnnotation Annotation in Page.Annotations)
                if (Annotation.Title == cExternalPdfAnnotationTitle && CheckPdf(Annotation.Contents).Length == 0)
                    return Annotation.Contents;
            return null;
        }

        static void MoveBookmarks(PdfOutlineCollection Outlines, PdfPage From, PdfPage To)
        {
            foreach (PdfOutline Outline in Outlines)
            {
                if (Outline.DestinationPage == From)
                    Outline.DestinationPage = To;
                MoveBookmarks(Outline.Outlines, From, To);
            }
        }
    }
}
