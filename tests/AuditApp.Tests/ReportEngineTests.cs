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

        static readonly double RowMM = 10 * 25.4 / 72 * 1.25; // one row in the normal font (NM)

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
            Result.PrinterDevice.SetPaperOrientation(TPrinterOrientation.poPortrait);
            return Result;
        }

        class TListReport : TCyveviaReport
        {
            public int Rows;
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
                PageNumberPrint("%P (%T)", GlueToRightMargin(), "NM", TTabAlignment.taRight, null);
                NewRow();
            }

            public override void Body()
            {
                TFormatFloat Format = new TFormatFloat("");
                Format.MaxDec = 2;
                Format.MinDec = 2;
                for (int I = 0; I < Rows; I++)
                {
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
            TReportGeneratorManager Manager = ManagerSame();
            // 252.6 mm of body below the header row take 57 rows: 100 rows print on two pages.
            TListReport Report = new TListReport(Manager, 100);
            Manager.Print(Report);
            TPrinter Printer = Printers.Printer();
            Assert.Equal(2, Printer.Pages.Count);
            Assert.Equal(new[] { 1, 2 }, Report.HeaderPages.ToArray());
            Assert.Equal("List", Printer.Title);
            TCanvas Page2 = Printer.Pages[1];
            double FirstRow = 20 + RowMM;
            // The number is right-aligned at the right margin (190 mm); the row's text starts at the left margin.
            Assert.True(HasInk(Page2, 170, FirstRow, 189.5, FirstRow + RowMM));
            Assert.False(HasInk(Page2, 190.5, 0, 210, 297));
            Assert.True(HasInk(Page2, 25, FirstRow, 40, FirstRow + RowMM));
            Assert.False(HasInk(Page2, 0, 0, 24.5, 297));
            // Page 2 holds rows 57-99: 43 rows, the rest of its body is empty.
            Assert.True(HasInk(Page2, 25, FirstRow + 42 * RowMM, 60, FirstRow + 43 * RowMM));
            Assert.False(HasInk(Page2, 25, FirstRow + 43 * RowMM + 0.5, 60, 297));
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
            Assert.Null(Multi.GetInstance(null));
        }

        [Fact]
        public void RowsKeptTogetherMoveToTheNextPageOnlyWhenTheyFitThere()
        {
            TReportGeneratorManager Manager = GetManager();
            // Rows 50-59 kept together do not fit below row 49 (57 fit a page): they start page 2.
            TListReport Report = new TListReport(Manager, 60) { KeepFrom = 50, KeepCount = 10 };
            Manager.Preview(Report);
            Assert.Equal(2, Manager.PreviewPages.Count);
            TCanvas Page2 = Manager.PreviewPages[1];
            double FirstRow = 20 + RowMM;
            Func<double, int> Px96 = MM => (int)System.Math.Round(MM * 96 / 25.4);
            Func<TCanvas, double, bool> RowHasInk = (Canvas, Top) =>
            {
                for (int Y = Px96(Top); Y < Px96(Top + RowMM); Y++)
                    for (int X = Px96(25); X < Px96(60); X++)
                        if (Canvas.get_Pixels(X, Y) != TColor.clWhite)
                            return true;
                return false;
            };
            Assert.True(RowHasInk(Page2, FirstRow + 9 * RowMM));
            Assert.False(RowHasInk(Page2, FirstRow + 10 * RowMM + 0.5));
            // Kept rows taller than a page break as they must.
            TListReport Long = new TListReport(Manager, 70) { KeepFrom = 0, KeepCount = 70 };
            Manager.Preview(Long);
            Assert.Equal(2, Manager.PreviewPages.Count);
            Assert.True(RowHasInk(Manager.PreviewPages[1], FirstRow + 12 * RowMM));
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
                LongTextPrint(Text, 10, 10 + Width, "NM");
                NewRow();
            }
        }

        [Fact]
        public void LongTextBreaksBetweenWordsAndAtLineBreaksWithinItsWidth()
        {
            TReportGeneratorManager Manager = GetManager();
            string Words = string.Join(" ", new string[400].Select((S, I) => "word" + I));
            TTextReport Wide = new TTextReport(Manager, Words, 165);
            string Id = null;
            Wide.InitPageSequence(ref Id, "", false);
            int WidePages = Wide.GetPageCount(Id);
            TTextReport Narrow = new TTextReport(Manager, Words, 30);
            Id = null;
            Narrow.InitPageSequence(ref Id, "", false);
            Assert.True(Narrow.GetPageCount(Id) > WidePages + 2);
            // Each line break starts a row: 80 lines fill more than a page even when they are short.
            Id = null;
            TTextReport Lines = new TTextReport(Manager, string.Join("\r\n", new string[80].Select(S => "x")), 165);
            Lines.InitPageSequence(ref Id, "", false);
            Assert.Equal(2, Lines.GetPageCount(Id));
            // A word wider than the width stands alone on its row instead of being lost.
            TTextReport OneWord = new TTextReport(Manager, "Supercalifragilisticexpialidocious", 5);
            Id = null;
            OneWord.InitPageSequence(ref Id, "", false);
            Manager.Print(OneWord);
            Assert.True(HasInk(Printers.Printer().Pages[0], 35, 20, 60, 20 + RowMM));
        }

        [Fact]
        public void FloatFormatKeepsItsDecimalsAndGroupsThousands()
        {
            string Sep = Borland.Vcl.Units.SysUtils.DecimalSeparator.ToString();
            TFormatFloat Format = new TFormatFloat("");
            Format.MaxDec = 2;
            Format.MinDec = 2;
            Format.ShowThousandOptions = TShowThousandOptions.SP;
            Assert.Equal("1 234" + Sep + "50", Format.FormatValue(1234.5));
            Assert.Equal("-1 234 567" + Sep + "13", Format.FormatValue(-1234567.125));
            Assert.Equal("0" + Sep + "00", Format.FormatValue(-0.004));
            Format.MaxDec = 3;
            Format.MinDec = 0;
            Format.ShowThousandOptions = TShowThousandOptions.NO;
            Assert.Equal("2" + Sep + "5", Format.FormatValue(2.5));
            Assert.Equal("1234", Format.FormatValue(1234.0));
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
            Assert.Equal(new[] { "A:preview", "A1:preview", "B:preview" }, Log.ToArray());
            Assert.Same(Root, ((TPrintNode)A.get_Items(0)).GetTopMostNode());
        }
    }
}
