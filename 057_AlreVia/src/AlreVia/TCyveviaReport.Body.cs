using System;
using System.Collections.Generic;
using System.Drawing;
using Borland.Delphi;
using Borland.Vcl;
using ReportCommonUnit;
using ReportTypesUnit;

namespace AlreVia
{
    /// <summary>
    /// The program's report: a descendant prints its texts and numbers row by row in Header, Body and Footer;
    /// the report lays the rows out on pages (a row that does not fit goes to a new page, each page with its
    /// header and footer) and draws the pages for the renderers. Positions and widths are in millimetres from
    /// the left margin.
    /// </summary>
    public partial class TCyveviaReport
    {
        enum TSection { Header, Body, Footer }

        static readonly Graphics FMeasure = MakeMeasureGraphics();

        internal TFontList FFontList = new TFontList();
        internal TPageMarginsList FPageMarginsList;
        internal TPageOrientationList FPageOrientationList;
        readonly Dictionary<string, TObjectList> FPageSequences = new Dictionary<string, TObjectList>();
        TObjectList FPageColl = new TObjectList(true);

        // Layout state, while a page sequence is laid out.
        TObjectList FPages;
        TPage FPage;
        TSection FSection;
        List<TPrnObj> FRowObjects = new List<TPrnObj>();
        List<TRowObj> FFooterRows;
        List<TRowObj> FKeepTogether;
        int FNoPgBreakLevel;
        double FY;
        double FBodyBottom;
        bool FNoPageBreak;

        // Render state, while a page is drawn.
        double FPixelsPerMM;
        double FRenderRowTop;

        public TCyveviaReport(object ReportGeneratorManager, DataProviderInterfaceUnit.IDataProvider DataProvider, string ReportName = "")
            : base(ReportGeneratorManager, DataProvider)
        {
            FReportName = ReportName ?? "";
            TPageMarginsMM Margins;
            Margins.Left = 25;
            Margins.Top = 20;
            Margins.Right = 20;
            Margins.Bottom = 20;
            FPageMarginsList = new TPageMarginsList(Margins);
            TPrinterOrientation Orientation = TPrinterOrientation.poPortrait;
            ReportGeneratorManagerUnit.TReportGeneratorManager Manager = ReportGeneratorManager as ReportGeneratorManagerUnit.TReportGeneratorManager;
            if (Manager != null)
                Orientation = Manager.PrinterDevice.Orientation;
            FPageOrientationList = new TPageOrientationList(Orientation);
        }

        public override void Destroy()
        {
            if (Disposed_)
                return;
            FPageSequences.Clear();
            FPageColl.Free();
            FPageMarginsList.Free();
            FPageOrientationList.Free();
            base.Destroy();
            Disposed_ = true;
        }

        /// <summary>Prints at the top of each page.</summary>
        public virtual void Header(int aPage)
        {
        }

        /// <summary>Prints the report's contents.</summary>
        public virtual void Body()
        {
        }

        /// <summary>Prints at the bottom of each page.</summary>
        public virtual void Footer(int aPage)
        {
        }

        /// <summary>The fonts the report prints with, by alias.</summary>
        public TFontList FontList
        {
            get { return FFontList; }
        }

        /// <summary>The pages of the report as last laid out (TPage: its header, body and footer rows), which the export methods read.</summary>
        public TObjectList PageColl
        {
            get { return FPageColl; }
        }

        #region Printing

        public void TextPrint(string aText, [Extended] double aXPos, string aFont, TTabAlignment aTabAlignment)
        {
            TextPrint(aText, aXPos, aFont, aTabAlignment, -1.0, null);
        }

        /// <summary>Prints the number as the format shows it (without a format: as the value's own text).</summary>
        public void NumberPrint([Extended] double aValue, [Extended] double aXPos, string aFont, TTabAlignment aTabAlignment, FormatListUnit.TFormatFieldData aFormatData)
        {
            NumberPrint(aValue, aXPos, aFont, aTabAlignment, aFormatData, null);
        }

        /// <summary>Prints the page number in the format (%P the page, %T the number of pages); the number is made when the page is drawn.</summary>
        public void PageNumberPrint(string aFormat, [Extended] double aXPos, string aFont, TTabAlignment aTabAlignment, CyveviaFrameUnit.TCyveviaFrame aFrame)
        {
            AddObject(new TPrnPageNoObj(this, aFormat, aXPos, aFont, aTabAlignment, aFrame));
        }

        /// <summary>
        /// Prints a text that may be longer than a row: it is broken at its line breaks and between words so that
        /// each line fits between aXPos and aXEnd; every line but the last ends its row (a word longer than the
        /// width stands alone on its line). The last line stays on the current row.
        /// </summary>
        public void LongTextPrint(string aText, [Extended] double aXPos, [Extended] double aXEnd, string aFont)
        {
            List<string> Lines = SplitText(aText, aXEnd - aXPos, aFont);
            for (int I = 0; I < Lines.Count; I++)
            {
                if (I > 0)
                    NewRow();
                TextPrint(Lines[I], aXPos, aFont, TTabAlignment.taLeft);
            }
        }

        /// <summary>Prints a copy of the picture at aXPos, in the size (pixels at 300 dpi); its row is at least as high.</summary>
        public void DrawPicture(TPicture aPicture, [Extended] double aXPos, int aWidth, int aHeight)
        {
            AddObject(new TPrnPictureObj(this, aPicture, aXPos, aWidth, aHeight));
        }

        /// <summary>The width between the margins, in whole millimetres: the x position at the right margin.</summary>
        public int GlueToRightMargin()
        {
            TPageMarginsMM Margins = FPageMarginsList.DefaultMargins;
            return (int)Math.Truncate(PaperWidthMM() - Margins.Left - Margins.Right);
        }

        /// <summary>
        /// Ends the row: the next row starts below it by the height of its tallest font (the normal font's when
        /// the row is empty), times the spacing.
        /// </summary>
        public void NewRow(TRowSpacing aRowSpacing = TRowSpacing.rsNormal)
        {
            if (FPages == null)
                return;
            double Height = 0;
            foreach (TPrnObj Obj in FRowObjects)
            {
                string Font = "";
                if (Obj.GetFont(ref Font))
                    Height = Math.Max(Height, FontHeightMM(Font));
                Height = Math.Max(Height, Obj.HeightMM());
            }
            if (Height == 0)
                Height = FontHeightMM(TFontList.cDefaultFont);
            TRowObj Row = new TRowObj();
            Row.Height = Height * SpacingFactor(aRowSpacing);
            Row.RowFrame = TakeRowFrame();
            foreach (TPrnObj Obj in FRowObjects)
                Row.ColumnColl.Add(Obj);
            FRowObjects.Clear();
            PlaceRow(Row);
        }

        /// <summary>Ends the page; what follows is printed on a new page (after the current row).</summary>
        public void NewPage()
        {
            if (FPages == null || FSection != TSection.Body)
                return;
            if (FRowObjects.Count > 0)
                NewRow();
            if (FKeepTogether != null)
                FlushKeepTogether();
            if (FNoPageBreak)
                return;
            EndPage();
            StartPage();
        }

        /// <summary>The rows printed until the matching NoPgBreakEnd are kept on one page where they fit on one.</summary>
        public void NoPgBreakBegin()
        {
            if (FNoPgBreakLevel == 0)
                FKeepTogether = new List<TRowObj>();
            FNoPgBreakLevel++;
        }

        public void NoPgBreakEnd()
        {
            if (FNoPgBreakLevel == 0)
                return;
            FNoPgBreakLevel--;
            if (FNoPgBreakLevel == 0 && FKeepTogether != null)
                FlushKeepTogether();
        }

        #endregion

        #region Layout

        void AddObject(TPrnObj Obj)
        {
            if (FPages == null)
                throw new InvalidOperationException("The report prints only while it is laid out (InitPageSequence)");
            FRowObjects.Add(Obj);
        }

        void PlaceRow(TRowObj Row)
        {
            if (FSection == TSection.Footer)
            {
                FFooterRows.Add(Row);
                return;
            }
            if (FSection == TSection.Body)
            {
                if (FKeepTogether != null)
                {
                    FKeepTogether.Add(Row);
                    return;
                }
                if (!FNoPageBreak && FPage.Body.Count > 0 && FY + Row.Height > FBodyBottom)
                {
                    EndPage();
                    StartPage();
                }
            }
            Row.Top = FY;
            FY = FY + Row.Height;
            (FSection == TSection.Body ? FPage.Body : FPage.Header).Add(Row);
        }

        /// <summary>Places the kept rows: on a new page when they do not fit below but fit on an empty page.</summary>
        void FlushKeepTogether()
        {
            List<TRowObj> Rows = FKeepTogether;
            FKeepTogether = null;
            FNoPgBreakLevel = 0;
            double Height = 0;
            foreach (TRowObj Row in Rows)
                Height = Height + Row.Height;
            if (!FNoPageBreak && FPage.Body.Count > 0 && FY + Height > FBodyBottom && FBodyTop + Height <= FBodyBottom)
            {
                EndPage();
                StartPage();
            }
            foreach (TRowObj Row in Rows)
                PlaceRow(Row);
        }

        double FBodyTop;

        void StartPage()
        {
            FPage = new TPage();
            FPages.Add(FPage);
            int PageNo = FPages.Count;
            TPageMarginsMM Margins = FPageMarginsList.DefaultMargins;
            // The footer is printed first, to know how much room it leaves the body; it is placed at EndPage.
            FFooterRows = new List<TRowObj>();
            FSection = TSection.Footer;
            Footer(PageNo);
            if (FRowObjects.Count > 0)
                NewRow();
            double FooterHeight = 0;
            foreach (TRowObj Row in FFooterRows)
                FooterHeight = FooterHeight + Row.Height;
            FBodyBottom = PaperHeightMM() - Margins.Bottom - FooterHeight;
            FY = Margins.Top;
            FSection = TSection.Header;
            Header(PageNo);
            if (FRowObjects.Count > 0)
                NewRow();
            FBodyTop = FY;
            FSection = TSection.Body;
        }

        void EndPage()
        {
            FY = FBodyBottom;
            foreach (TRowObj Row in FFooterRows)
            {
                Row.Top = FY;
                FY = FY + Row.Height;
                FPage.Footer.Add(Row);
            }
            FSection = TSection.Body;
        }

        TObjectList LayOut(bool NoPageBreak)
        {
            FPages = new TObjectList(true);
            FNoPageBreak = NoPageBreak;
            FNoPgBreakLevel = 0;
            FKeepTogether = null;
            FRowObjects.Clear();
            try
            {
                StartPage();
                Body();
                if (FRowObjects.Count > 0)
                    NewRow();
                if (FKeepTogether != null)
                    FlushKeepTogether();
                EndPage();
                if (FPageColl != null && FPageColl != FPages && !FPageSequences.ContainsValue(FPageColl))
                    FPageColl.Free();
                FPageColl = FPages;
                return FPages;
            }
            finally
            {
                FPages = null;
                FPage = null;
            }
        }

        /// <summary>The page's width (or height) in millimetres: the printer device's paper (A4 without a manager), turned as the report's pages are.</summary>
        double PaperSideMM(bool Width)
        {
            ReportGeneratorManagerUnit.TReportGeneratorManager Manager = FReportGeneratorManager as ReportGeneratorManagerUnit.TReportGeneratorManager;
            double W = Manager != null ? Manager.PrinterDevice.PaperWidthMM : 210;
            double H = Manager != null ? Manager.PrinterDevice.PaperHeightMM : 297;
            return Width == (FPageOrientationList.DefaultOrientation == TPrinterOrientation.poPortrait) ? W : H;
        }

        double PaperWidthMM()
        {
            return PaperSideMM(true);
        }

        double PaperHeightMM()
        {
            return PaperSideMM(false);
        }

        static double SpacingFactor(TRowSpacing Spacing)
        {
            switch (Spacing)
            {
                case TRowSpacing.rsCompressed: return 0.8;
                case TRowSpacing.rsOneAndHalf: return 1.5;
                case TRowSpacing.rsDouble: return 2.0;
                default: return 1.0;
            }
        }

        /// <summary>The height of a row in the font: its size in millimetres and a quarter for the line gap.</summary>
        internal double FontHeightMM(string aFont)
        {
            return FFontList.Find(aFont).Size * 25.4 / 72 * 1.25;
        }

        static Graphics MakeMeasureGraphics()
        {
            Graphics G = Graphics.FromImage(new Bitmap(1, 1));
            G.PageUnit = GraphicsUnit.Pixel;
            return G;
        }

        static Font MakeFont(TFontItem Item, float SizeInPoints)
        {
            FontStyle Style = FontStyle.Regular;
            if ((Item.Style & TFontStyles.fsBold) != 0) Style |= FontStyle.Bold;
            if ((Item.Style & TFontStyles.fsItalic) != 0) Style |= FontStyle.Italic;
            return new Font(FontFamily.GenericSansSerif, SizeInPoints, Style);
        }

        /// <summary>The width of the text in the font, in millimetres.</summary>
        internal double TextWidthMM(string aText, string aFont)
        {
            if (string.IsNullOrEmpty(aText))
                return 0;
            lock (FMeasure)
                using (Font F = MakeFont(FFontList.Find(aFont), FFontList.Find(aFont).Size))
                    return FMeasure.MeasureString(aText, F, PointF.Empty, StringFormat.GenericTypographic).Width * 25.4 / FMeasure.DpiX;
        }

        /// <summary>The text broken into lines no wider than aWidth (millimetres), at its line breaks and between words.</summary>
        internal List<string> SplitText(string aText, double aWidth, string aFont)
        {
            List<string> Result = new List<string>();
            if (string.IsNullOrEmpty(aText))
                return Result;
            string[] Paragraphs = aText.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            foreach (string Paragraph in Paragraphs)
            {
                string[] Words = Paragraph.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string Line = "";
                foreach (string Word in Words)
                {
                    string Candidate = Line.Length == 0 ? Word : Line + " " + Word;
                    if (Line.Length > 0 && TextWidthMM(Candidate, aFont) > aWidth)
                    {
                        Result.Add(Line);
                        Line = Word;
                    }
                    else
                        Line = Candidate;
                }
                Result.Add(Line);
            }
            return Result;
        }

        #endregion

        #region Rendering

        public override string InitReport()
        {
            return base.InitReport();
        }

        /// <summary>Lays the report out into the page sequence (a new id when none is given); NoPageBreak keeps it on one long page.</summary>
        public override void InitPageSequence(ref string PageSequenceId, string Caption, bool NoPageBreak)
        {
            if (string.IsNullOrEmpty(PageSequenceId))
                PageSequenceId = InitReport();
            TObjectList Pages = LayOut(NoPageBreak);
            FPageSequences[PageSequenceId] = Pages;
        }

        public override void DoneReport(string PageSequenceId)
        {
            TObjectList Pages;
            if (PageSequenceId != null && FPageSequences.TryGetValue(PageSequenceId, out Pages))
            {
                FPageSequences.Remove(PageSequenceId);
                // The last laid-out pages stay as PageColl, for the export methods.
                if (Pages != FPageColl)
                    Pages.Free();
            }
        }

        TObjectList GetPages(string PageSequenceId)
        {
            TObjectList Pages;
            if (PageSequenceId == null || !FPageSequences.TryGetValue(PageSequenceId, out Pages))
                throw new ArgumentException("Unknown page sequence: " + PageSequenceId);
            return Pages;
        }

        public override int GetPageCount(string PageSequenceId)
        {
            return GetPages(PageSequenceId).Count;
        }

        public override TPageMarginsMM GetPageMargins(string PageSequenceId, int PageIndex)
        {
            return FPageMarginsList.DefaultMargins;
        }

        public override TPrinterOrientation GetPageOrientation(string PageSequenceId, int PageIndex)
        {
            return FPageOrientationList.DefaultOrientation;
        }

        /// <summary>Draws the page on the canvas, scaled so that the paper's width fills the canvas' width.</summary>
        public override void RenderPage(string PageSequenceId, int PageIndex, TCanvas Canvas, int ZoomState)
        {
            TObjectList Pages = GetPages(PageSequenceId);
            TPage Page = (TPage)Pages[PageIndex];
            FPixelsPerMM = Canvas.FBitmap.Width / PaperWidthMM();
            foreach (TObjectList Rows in new[] { Page.Header, Page.Body, Page.Footer })
                foreach (TRowObj Row in Rows)
                {
                    FRenderRowTop = Row.Top;
                    DrawRowBackground(Canvas, Row);
                    foreach (TPrnObj Obj in Row.ColumnColl)
                        Obj.Draw(Canvas, (ushort)GetPageNumber(PageSequenceId, PageIndex), (ushort)Pages.Count, 0, 0, 0, 0);
                    DrawRowFrame(Canvas, Row);
                }
        }

        /// <summary>Draws a graphic on the row being rendered: at aXPos from the left margin, in the size (millimetres).</summary>
        internal void DrawGraphic(TCanvas aCanvas, TGraphic aGraphic, double aXPos, double aWidthMM, double aHeightMM)
        {
            double X = FPageMarginsList.DefaultMargins.Left + aXPos;
            aCanvas.StretchDraw(new TRect((int)Math.Round(X * FPixelsPerMM), (int)Math.Round(FRenderRowTop * FPixelsPerMM),
                (int)Math.Round((X + aWidthMM) * FPixelsPerMM), (int)Math.Round((FRenderRowTop + aHeightMM) * FPixelsPerMM)), aGraphic);
        }

        /// <summary>Draws a text on the row being rendered: at aXPos from the left margin, aligned to it.</summary>
        internal void DrawText(TCanvas aCanvas, string aText, double aXPos, string aFont, TTabAlignment aTabAlignment)
        {
            if (string.IsNullOrEmpty(aText))
                return;
            TFontItem Item = FFontList.Find(aFont);
            double X = FPageMarginsList.DefaultMargins.Left + aXPos;
            double Width = TextWidthMM(aText, aFont);
            if (aTabAlignment == TTabAlignment.taRight)
                X = X - Width;
            else if (aTabAlignment == TTabAlignment.taCenter)
                X = X - Width / 2;
            aCanvas.Font.Size = Math.Max(1, (int)Math.Round(Item.Size * FPixelsPerMM * 25.4 / 96));
            aCanvas.Font.Style = Item.Style;
            aCanvas.TextOut((int)Math.Round(X * FPixelsPerMM), (int)Math.Round(FRenderRowTop * FPixelsPerMM), aText);
        }

        #endregion

        internal partial class TPageMarginsList
        {
            public TPageMarginsMM DefaultMargins;

            public TPageMarginsList(TPageMarginsMM defaultMargins) : base(true)
            {
                DefaultMargins = defaultMargins;
            }

            internal partial class TPageMarginsMMObj
            {
                public string PageSequenceId;
                public int PageNo;
                public TPageMarginsMM PageMargins;

                public TPageMarginsMMObj(string aPageSequenceId, int aPageNo, TPageMarginsMM aPageMargins)
                {
                    PageSequenceId = aPageSequenceId;
                    PageNo = aPageNo;
                    PageMargins = aPageMargins;
                }

                public partial class ia
                {
                    public static ia wu;
                }
            }

            public partial class hu
            {
                public static hu wo;
            }
        }

        internal partial class TPageOrientationList
        {
            public TPrinterOrientation DefaultOrientation;

            public TPageOrientationList(TPrinterOrientation defaultPageOrientation) : base(true)
            {
                DefaultOrientation = defaultPageOrientation;
            }

            internal partial class TPageOrientationObj
            {
                public string PageSequenceId;
                public int PageNo;
                public TPrinterOrientation PageOrientation;

                public TPageOrientationObj(string aPageSequenceId, int aPageNo, TPrinterOrientation aPageOrientation)
                {
                    PageSequenceId = aPageSequenceId;
                    PageNo = aPageNo;
                    PageOrientation = aPageOrientation;
                }

                public partial class hz
                {
                    public static hz wt;
                }
            }

            public partial class ht
            {
                public static ht wn;
            }
        }

        public partial class aq
        {
            public static aq pp;
        }
    }
}
