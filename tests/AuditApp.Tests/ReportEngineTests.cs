/*
 * Tests the report engine: page layout, rows kept together, long text wrapping, number formatting,
 * manager instances and print tree order. TListReport and TTextReport print through the manager.
 * The results are read from the page rows each report keeps in PageColl, and from the printer
 * canvases with HasInk, which converts millimetres to pixels through Px. GetManager registers the
 * singleton manager and resets the paper to portrait, so every test starts on the same paper
 * whatever an earlier test set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlreVia;
using Borland.Vcl;
using Borland.Vcl.Units;
using CyveviaFormattingUnit;
using DelphiUnityUnit;
using FormatListUnit;
using PrintTreeUnit;
using ReportGeneratorManagerUnit;
using ReportTypesUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class ReportEngineTests
    {
        // The stand-in printer draws at 100 dpi; the report's margins are 25 mm left, 20 mm top, right and bottom.
        static int Px(double MM) { return (int)System.Math.Round(MM * TPrinter.Dpi / 25.4); }

        // A text's width in the normal font (NM: 10 pt), in millimetres.
        static double WidthMM(string Text)
        {
            // Measures with GenericTypographic so no padding is added, then converts pixels at the
            // bitmap's DpiX into millimetres.
            using (System.Drawing.Bitmap B = new System.Drawing.Bitmap(1, 1))
            using (System.Drawing.Graphics G = System.Drawing.Graphics.FromImage(B))
            using (System.Drawing.Font F = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 10))
                return G.MeasureString(Text, F, System.Drawing.PointF.Empty, System.Drawing.StringFormat.GenericTypographic).Width * 25.4 / G.DpiX;
        }

        /// <summary>
        /// 10 pt is 10 * 25.4 / 72 = 3.53 mm; times 1.25 that gives about 4.41 mm a row.
        /// </summary>
        static readonly double RowMM = 10 * 25.4 / 72 * 1.25; // one row in the normal font (NM)

        /// <summary>
        /// Scans the rectangle pixel by pixel and returns true at the first pixel that is not
        /// white; the right and bottom edges are left out.
        /// </summary>
        static bool HasInk(TCanvas Canvas, double LeftMM, double TopMM, double RightMM, double BottomMM)
        {
            for (int Y = Px(TopMM); Y < Px(BottomMM); Y++)
                for (int X = Px(LeftMM); X < Px(RightMM); X++)
                    if (Canvas.get_Pixels(X, Y) != TColor.clWhite)
                        return true;
            return false;
        }

        static TReportGeneratorManager GetManager()
        {
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            TReportGeneratorManager Result = TReportGeneratorManager.GetInstance(null);
            // Turned back to portrait every time, because the landscape test changes the paper of
            // this shared manager.
            Result.PrinterDevice.SetPaperOrientation(TPrinterOrientation.poPortrait);
            return Result;
        }

        class TListReport : TCyveviaReport
        {
            public int Rows;
            /// <summary>
            /// KeepFrom -1 matches no row, so by default nothing is kept together.
            /// </summary>
            public int KeepFrom = -1, KeepCount;
            public readonly List<int> HeaderPages = new List<int>();

            public TListReport(object Manager, int Rows) : base(Manager, new DataProviderUnit.TDataProvider(), "List")
            {
                this.Rows = Rows;
            }

            public override void Header(int aPage)
            {
                HeaderPages.Add(aPage);
                TextPrint("Head", 0, "NM", TTabAlignment.taLeft);
                // The page number goes at the right margin using the %P (%T) pattern, for example
                // "2 (5)", and NewRow ends the header row.
                PageNumberPrint("%P (%T)", GlueToRightMargin(), "NM", TTabAlignment.taRight, null);
                NewRow();
            }

            public override void Body()
            {
                // Always two decimals, so row 3's 3001.5 prints with two decimals.
                TFormatFloat Format = new TFormatFloat("");
                Format.MaxDec = 2;
                Format.MinDec = 2;
                for (int I = 0; I < Rows; I++)
                {
                    // Begins before row KeepFrom and ends after row KeepFrom + KeepCount - 1, so
                    // KeepFrom 50 with KeepCount 10 keeps rows 50 to 59 together.
                    if (I == KeepFrom) NoPgBreakBegin();
                    TextPrint("Row " + I, 0, "NM", TTabAlignment.taLeft);
                    NumberPrint(I * 1000.5, GlueToRightMargin(), "NM", TTabAlignment.taRight, Format);
                    NewRow();
                    if (I == KeepFrom + KeepCount - 1) NoPgBreakEnd();
                }
            }
        }

        [Fact]
        public void ManagerPrintsTheReportRowByRowOnPagesWithTheirHeaders()
        {
            // ManagerSame also checks that GetInstance gives this same manager for any storage
            // unit.
            TReportGeneratorManager Manager = ManagerSame();
            // 252.6 mm of body below the header row take 57 rows: 100 rows print on two pages.
            TListReport Report = new TListReport(Manager, 100);
            Manager.Print(Report);
            TPrinter Printer = Printers.Printer();
            Assert.Equal(2, Printer.Pages.Count);
            // Header runs once per page: 57 rows on page 1 and 43 on page 2.
            Assert.Equal(new[] { 1, 2 }, Report.HeaderPages.ToArray());
            Assert.Equal("List", Printer.Title);
            TCanvas Page2 = Printer.Pages[1];
            // The first body row starts one row below the top margin, under the header row.
            double FirstRow = 20 + RowMM;
            // The number is right-aligned at the right margin (190 mm); the row's text starts at the left margin.
            Assert.True(HasInk(Page2, 170, FirstRow, 189.5, FirstRow + RowMM));
            // No ink past the right margin on page 2, with half a millimetre of slack for
            // rounding.
            Assert.False(HasInk(Page2, 190.5, 0, 210, 297));
            Assert.True(HasInk(Page2, 25, FirstRow, 40, FirstRow + RowMM));
            // The same check to the left of the 25 mm left margin.
            Assert.False(HasInk(Page2, 0, 0, 24.5, 297));
            // Page 2 holds rows 57-99: 43 rows, the rest of its body is empty.
            Assert.True(HasInk(Page2, 25, FirstRow + 42 * RowMM, 60, FirstRow + 43 * RowMM));
            // The half millimetre keeps the last row's pixels out of the range that must be blank.
            Assert.False(HasInk(Page2, 25, FirstRow + 43 * RowMM + 0.5, 60, 297));
        }

        [Fact]
        public void AReportMadeWhileThePaperIsTurnedIsLaidOutOnLandscapePages()
        {
            TReportGeneratorManager Manager = GetManager();
            Manager.PrinterDevice.SetPaperOrientation(TPrinterOrientation.poLandscape);
            try
            {
                // 297 x 210 mm: 252 mm between the margins, 165.6 mm of body below the header row take 37 rows.
                TListReport Report = new TListReport(Manager, 100);
                // Positions count from the left margin, so the right margin sits at 297 - 25 - 20
                // = 252 mm.
                Assert.Equal(252, Report.GlueToRightMargin());
                Manager.Print(Report);
                // 37 + 37 + 26 = 100 rows; 165.6 mm divided by 4.41 mm rows is 37.5, which gives
                // 37 a page.
                Assert.Equal(new[] { 37, 37, 26 }, BodyRows(Report).Select(P => P.Count).ToArray());
                TPrinter Printer = Printers.Printer();
                Assert.True(Printer.PageWidth > Printer.PageHeight);
                // The number's cell ends at the right margin, 297 - 20 = 277 mm on the page.
                Assert.True(HasInk(Printer.Pages[0], 255, 20 + RowMM, 276.5, 20 + 2 * RowMM));
                Assert.False(HasInk(Printer.Pages[0], 277.5, 0, 297, 210));
            }
            finally
            {
                // Restored in finally so a failing assert cannot leave later tests on landscape
                // paper.
                Manager.PrinterDevice.SetPaperOrientation(TPrinterOrientation.poPortrait);
            }
        }

        // The manager comes from the registered IReportGeneratorManager: the singleton gives one manager whatever the storage unit.
        static TReportGeneratorManager ManagerSame()
        {
            TReportGeneratorManager Result = GetManager();
            Assert.Same(Result, TReportGeneratorManager.GetInstance(new PelviZo.TMEPStorageUnit()));
            return Result;
        }

        [Fact]
        public void MultiInstanceManagerKeepsOneManagerPerStorageUnit()
        {
            TReportGeneratorManagerMultiInstance Multi = new TReportGeneratorManagerMultiInstance();
            PelviZo.TMEPStorageUnit A = new PelviZo.TMEPStorageUnit(), B = new PelviZo.TMEPStorageUnit();
            TReportGeneratorManager ManagerA = Multi.GetInstance(A);
            Assert.NotNull(ManagerA);
            Assert.Same(ManagerA, Multi.GetInstance(A));
            Assert.NotSame(ManagerA, Multi.GetInstance(B));
            // A null storage unit gets no manager at all, not a shared one.
            Assert.Null(Multi.GetInstance(null));
        }

        // The texts of the body rows of each page, left to right and joined by '|'.
        static List<List<string>> BodyRows(TCyveviaReport Report)
        {
            List<List<string>> Pages = new List<List<string>>();
            foreach (TPage Page in Report.PageColl)
                Pages.Add(Page.Body.Cast<TRowObj>().Select(R => string.Join("|", R.ColumnColl.Cast<TPrnTextObj>().Select(T => T.Text))).ToList());
            return Pages;
        }

        [Fact]
        public void RowsKeptTogetherMoveToTheNextPageOnlyWhenTheyFitThere()
        {
            TReportGeneratorManager Manager = GetManager();
            // Rows 50-59 kept together do not fit below row 49 (57 fit a page): they start page 2.
            TListReport Report = new TListReport(Manager, 60) { KeepFrom = 50, KeepCount = 10 };
            Manager.Preview(Report);
            Assert.Equal(2, Manager.PreviewPages.Count);
            List<List<string>> Pages = BodyRows(Report);
            // Page 1 ends after row 49 with room to spare, because the ten kept rows move as one
            // block.
            Assert.Equal(50, Pages[0].Count);
            Assert.StartsWith("Row 50|", Pages[1][0]);
            Assert.Equal(10, Pages[1].Count);
            // Kept rows that fit below stay where they are.
            TListReport Fits = new TListReport(Manager, 60) { KeepFrom = 40, KeepCount = 10 };
            Manager.Preview(Fits);
            // Rows 40 to 49 fit on page 1, which fills up to the full 57.
            Assert.Equal(57, BodyRows(Fits)[0].Count);
            // Kept rows taller than a page break as they must.
            TListReport Long = new TListReport(Manager, 70) { KeepFrom = 0, KeepCount = 70 };
            Manager.Preview(Long);
            // Seventy kept rows cannot fit on any page, so they break at 57 like ordinary rows.
            Assert.Equal(new[] { 57, 13 }, BodyRows(Long).Select(P => P.Count).ToArray());
        }

        class TTextReport : TCyveviaReport
        {
            public string Text;
            public double Width;

            public TTextReport(object Manager, string Text, double Width) : base(Manager, new DataProviderUnit.TDataProvider(), "Text")
            {
                this.Text = Text;
                this.Width = Width;
            }

            public override void Body()
            {
                // Prints between 10 and 10 + Width mm from the left margin, wrapping into as many
                // rows as needed.
                LongTextPrint(Text, 10, 10 + Width, "NM");
                NewRow();
            }
        }

        [Fact]
        public void LongTextBreaksBetweenWordsAndAtLineBreaksWithinItsWidth()
        {
            TReportGeneratorManager Manager = GetManager();
            // The text word0 to word59, separated by single spaces.
            string Words = string.Join(" ", new string[60].Select((S, I) => "word" + I));
            TTextReport Narrow = new TTextReport(Manager, Words, 30);
            Manager.Preview(Narrow);
            List<string> Lines = BodyRows(Narrow).SelectMany(P => P).ToList();
            // Every word kept, in order, each line within the width, and no line could take the next word.
            Assert.Equal(Words, string.Join(" ", Lines));
            Assert.True(Lines.Count > 5);
            for (int I = 0; I < Lines.Count; I++)
            {
                Assert.True(WidthMM(Lines[I]) <= 30);
                if (I + 1 < Lines.Count)
                    Assert.True(WidthMM(Lines[I] + " " + Lines[I + 1].Split(' ')[0]) > 30);
            }
            // Each line break starts a row, blank lines included.
            TTextReport Breaks = new TTextReport(Manager, "a\r\n\r\nb c\nd", 165);
            Manager.Preview(Breaks);
            // Both \r\n and \n break a line, and the empty line between two \r\n becomes an empty
            // row.
            Assert.Equal(new[] { "a", "", "b c", "d" }, BodyRows(Breaks)[0].ToArray());
            // A word wider than the width stands alone on its row instead of being lost.
            TTextReport OneWord = new TTextReport(Manager, "a Supercalifragilisticexpialidocious b", 5);
            Manager.Print(OneWord);
            Assert.Equal(new[] { "a", "Supercalifragilisticexpialidocious", "b" }, BodyRows(OneWord)[0].ToArray());
            // The long word's ink starts at 35 mm (the 25 mm margin plus the text's 10 mm start)
            // on the second row.
            Assert.True(HasInk(Printers.Printer().Pages[0], 35, 20 + RowMM, 60, 20 + 2 * RowMM));
        }

        [Fact]
        public void FloatFormatKeepsItsDecimalsAndGroupsThousands()
        {
            // The expected strings use the current decimal separator, so the checks hold in any
            // locale.
            string Sep = Borland.Vcl.Units.SysUtils.DecimalSeparator.ToString();
            TFormatFloat Format = new TFormatFloat("");
            Format.MaxDec = 2;
            Format.MinDec = 2;
            Format.ShowThousandOptions = TShowThousandOptions.SP;
            // 1234.5 becomes 1 234 then 50 after the separator; -1234567.125 rounds its decimals
            // to 13, and -0.004 rounds to 0.00 with no minus sign.
            Assert.Equal("1 234" + Sep + "50", Format.FormatValue(1234.5));
            Assert.Equal("-1 234 567" + Sep + "13", Format.FormatValue(-1234567.125));
            Assert.Equal("0" + Sep + "00", Format.FormatValue(-0.004));
            Format.MaxDec = 3;
            Format.MinDec = 0;
            Format.ShowThousandOptions = TShowThousandOptions.NO;
            // MinDec 0 drops trailing zeros: 2.5 keeps one decimal, and 1234.0 shows none and is
            // not grouped.
            Assert.Equal("2" + Sep + "5", Format.FormatValue(2.5));
            Assert.Equal("1234", Format.FormatValue(1234.0));
            // %P takes the page number and %T the total.
            Assert.Equal("2 (5)", TCyveviaFormatting.GetPageString(2, 5, "%P (%T)"));
        }

        class TRecordingNode : TPrintNode
        {
            public readonly List<string> Log;

            public TRecordingNode(string Caption, List<string> Log) : base(Caption, false)
            {
                this.Log = Log;
            }

            public override void Print(TReportGeneratorManager ReportGeneratorManager, bool aPreview)
            {
                // Logs before calling base Print, so each node's entry comes ahead of the entries
                // of the nodes under it.
                Log.Add(Caption + (aPreview ? ":preview" : ":print"));
                base.Print(ReportGeneratorManager, aPreview);
            }
        }

        [Fact]
        public void PrintTreePrintsEachNodeBeforeTheNodesUnderIt()
        {
            List<string> Log = new List<string>();
            TPrintTreeRoot Root = new TPrintTreeRoot("All");
            TRecordingNode A = new TRecordingNode("A", Log);
            A.Add(new TRecordingNode("A1", Log));
            Root.Add(A);
            Root.Add(new TRecordingNode("B", Log));
            Root.Print(null, true);
            // Depth first: A, then its child A1, then B.
            Assert.Equal(new[] { "A:preview", "A1:preview", "B:preview" }, Log.ToArray());
            // GetTopMostNode climbs from A1 past A up to the root.
            Assert.Same(Root, ((TPrintNode)A.get_Items(0)).GetTopMostNode());
        }
    }
}
