using System;
using System.Collections.Generic;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace PdfGeneratorUnit.Units
{
    /// <summary>
    /// The PDF generator unit's routines under TLLPdfGenerator: one PDF document at a time (NewPdfFile .. ClosePdfFile),
    /// its pages (each a drawn page image), bookmarks (an outline path, ';'-separated, as nested bookmarks), notes and
    /// attachments. The PDF is written with PDFsharp.
    /// </summary>
    public static class PdfGeneratorUnit
    {
        static PdfDocument FDocument;
        static string FFileName;
        static bool FAutoLaunch;
        static PdfPage FPage;
        static readonly Dictionary<string, PdfOutline> FOutlines = new Dictionary<string, PdfOutline>();

        public static void NewPdfFile(string FileName, bool AutoLaunch)
        {
            FDocument = new PdfDocument();
            FFileName = FileName;
            FAutoLaunch = AutoLaunch;
            FPage = null;
            FOutlines.Clear();
        }

        public static bool IsPdfDocumentAssigned()
        {
            return FDocument != null;
        }

        public static bool IsPdfDocumentPrinting()
        {
            return FDocument != null;
        }

        /// <summary>Adds a page showing the page image (an A4 page, portrait or landscape), bookmarked at OutlinePath when one is given.</summary>
        public static void AddPage(string ImageFile, bool PagePortrait, string OutlinePath)
        {
            FPage = FDocument.AddPage();
            FPage.Width = XUnit.FromMillimeter(PagePortrait ? 210 : 297);
            FPage.Height = XUnit.FromMillimeter(PagePortrait ? 297 : 210);
            using (XGraphics Graphics = XGraphics.FromPdfPage(FPage))
            using (XImage Image = XImage.FromFile(ImageFile))
                Graphics.DrawImage(Image, 0, 0, FPage.Width.Point, FPage.Height.Point);
            if (!string.IsNullOrEmpty(OutlinePath))
            {
                string Path = "";
                PdfOutlineCollection Outlines = FDocument.Outlines;
                foreach (string Title in OutlinePath.Split(';'))
                {
                    Path = Path == "" ? Title : Path + ";" + Title;
                    PdfOutline Outline;
                    if (!FOutlines.TryGetValue(Path, out Outline))
                        FOutlines[Path] = Outline = Outlines.Add(Title, FPage, true);
                    Outlines = Outline.Outlines;
                }
            }
        }

        /// <summary>A note on the current page, near its top left corner.</summary>
        public static void SetAnnotation(string Title, string Data)
        {
            PdfSharp.Pdf.Annotations.PdfTextAnnotation Note = new PdfSharp.Pdf.Annotations.PdfTextAnnotation { Title = Title, Contents = Data };
            Note.Rectangle = new PdfRectangle(new XRect(30, 30, 20, 20));
            FPage.Annotations.Add(Note);
        }

        /// <summary>An attachment of the current page's report: a link to its address, or the file embedded in the PDF.</summary>
        public static void AddAttachment(string Caption, string FilePath, string MimeType, bool IsLink, string Url, string OutlinePath)
        {
            if (IsLink)
                FPage.AddWebLink(new PdfRectangle(new XRect(0, 0, 1, 1)), Url);
            else
                FDocument.AddEmbeddedFile(Caption, System.IO.File.OpenRead(FilePath));
        }

        /// <summary>Writes the document to its file (and opens it when it was to be shown) and ends it.</summary>
        public static void ClosePdfFile()
        {
            try
            {
                FDocument.Save(FFileName);
                if (FAutoLaunch)
                    ExecuteExternalUnit.TExecuteExternal.CYVEVIAShellExecute(IntPtr.Zero, "Open", FFileName, "", "", 1);
            }
            finally
            {
                FDocument = null;
                FPage = null;
            }
        }
    }
}
