/*
 * These tests print audit printouts through the report engine and then read back what it built,
 * both as page objects and as pixels on the printer canvas. GetManager registers a report manager
 * singleton and sets portrait orientation before each print. NewUnit builds a documentation guide
 * form and its navigation item. TTextFile writes the caption file that the printout reads from the
 * program folder and deletes it afterwards. The tests share that file path, so they are grouped in
 * one xUnit collection and do not run in parallel with each other. TOuterReport nests one printout
 * in another, and TTableReport draws a framed cell that spans several lines.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlreVia;
using AuditPrint;
using AuditStorageUnit;
using CyveviaSystemTypes;
using DelphiUnityUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvUtilsUnit;
using PrintDocumentationGuideUnit;
using ReportGeneratorManagerUnit;
using Xunit;

namespace AuditApp.Tests
{
    [Collection("PrintTexts")]
    public class AuditPrintTests
    {
        const string FormAddress = "/root/years[1]/documentation-guide";

        static TReportGeneratorManager GetManager()
        {
            // A new singleton is registered on each call, so every test prints through the manager
            // that GetInstance returns from this registration.
            TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(IReportGeneratorManager), new TReportGeneratorManagerSingelton());
            TReportGeneratorManager Result = TReportGeneratorManager.GetInstance(null);
            Result.PrinterDevice.SetPaperOrientation(Borland.Vcl.TPrinterOrientation.poPortrait);
            return Result;
        }

        // The texts of each body row, left to right, joined by '|'.
        static List<string> BodyRows(TCyveviaReport Report)
        {
            List<string> Rows = new List<string>();
            foreach (TPage Page in Report.PageColl)
                foreach (TRowObj Row in Page.Body)
                    Rows.Add(string.Join("|", Row.ColumnColl.Cast<TPrnTextObj>().Select(T => T.Text)));
            return Rows;
        }

        /// <summary>
        /// Returns the first text object, across all pages and rows, whose text matches exactly, or
        /// null if there is none.
        /// </summary>
        static TPrnTextObj Find(TCyveviaReport Report, string Text)
        {
            foreach (TPage Page in Report.PageColl)
                foreach (TRowObj Row in Page.Body)
                    foreach (TPrnTextObj T in Row.ColumnColl)
                        if (T.Text == Text)
                            return T;
            return null;
        }

        // A file with the documentation guide form (checklist of questions and answers, note, amount of documentation) in its tree.
        static TAuditStorageUnit NewUnit(out TMvFormItemMd Item, string Note, string Amount, params string[] QuestionsAndAnswers)
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            TMd Years = Unit.ModelManager.Model.AddModel(new TMd("years"), false);
            TMd Year = Years.AddModel(new TMd("current"), false);
            TMd Form = Year.AddModel(new TMd("documentation-guide"), false);
            TGridMd Grid = (TGridMd)Form.AddModel(new TGridMd("checklist"), false);
            Grid.AddModel(new TColMd("question", new TStrMd("", "")), false);
            Grid.AddModel(new TColMd("answer", new TStrMd("", "")), false);
            // The arguments come in question and answer pairs; an odd count makes
            // QuestionsAndAnswers[I + 1] throw IndexOutOfRangeException.
            for (int I = 0; I < QuestionsAndAnswers.Length; I += 2)
            {
                // AddRow returns the new row's index; column 0 of that row holds the question and
                // column 1 the answer.
                int Row = Grid.AddRow();
                ((TStrMd)Grid.GetCell(0, Row)).Value = QuestionsAndAnswers[I];
                ((TStrMd)Grid.GetCell(1, Row)).Value = QuestionsAndAnswers[I + 1];
            }
            Form.AddModel(new TStrMd("note", Note), false);
            Form.AddModel(new TStrMd("amount-of-doc", Amount), false);
            // The form item is added to the unit's tree and handed back, so the caller can attach
            // files to it and pass it to the printout.
            Item = (TMvFormItemMd)Unit.GetTreeModel(true).AddModel(new TMvFormItemMd("TMvDocumentationGuideModel", "documentation-guide", "Dokumentationsguide", 0, "{D0C}", false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways), false);
            return Unit;
        }

        // The printout's texts, one a line, in the file the printout reads beside the program (removed after the test).
        sealed class TTextFile : System.IDisposable
        {
            readonly string FPath;
            public TTextFile(string Name, params string[] Lines)
            {
                // WriteAllLines replaces any existing file of that name, and Dispose deletes it,
                // so the file exists only inside a using block.
                FPath = Path.Combine(TMEPGlobal.ProgramPath, Name);
                File.WriteAllLines(FPath, Lines);
            }
            public void Dispose() { File.Delete(FPath); }
        }

        [Fact]
        public void DocumentationGuidePrintoutPrintsItsChecklistNoteAndAttachmentsThroughTheReportEngine()
        {
            TReportGeneratorManager Manager = GetManager();
            TAuditStorageUnit Unit = NewUnit(out TMvFormItemMd Item, "Noted", "full", "Q1", "yes", "Q2", "no", "Q3", "");
            TMvUtil.GetOrCreateAttachedFilesExtender(Item).AddFileReference("/tmp/letter.pdf", "Letter", 0);
            // The lines are read in this order: note caption, amount caption, then the texts shown
            // for the amounts "full" and "reduced".
            using (new TTextFile("DocumentationsGuide.txt", "Note caption", "Amount caption", "Full documentation", "Reduced documentation"))
            {
                TPrintDocumentationGuide Report = new TPrintDocumentationGuide("Dokumentationsguide", Unit, Item, FormAddress);
                Manager.Print(Report);

                Assert.Single(Borland.Vcl.Units.Printers.Printer().Pages);
                // Q1 and Q2 print an X for their answers, Q3 has no answer and prints only its
                // question, and the attached file prints by its caption "Letter".
                Assert.Equal(new[] { "Dokumentationsguide", "Q1|X", "Q2|X", "Q3", "", "Note caption", "Noted", "Amount caption", "Full documentation", "", "Letter" }, BodyRows(Report).ToArray());
                // yes and no are marked in their own columns, at the right of the question.
                TPrnTextObj Yes = (TPrnTextObj)Report.PageColl.Cast<TPage>().First().Body.Cast<TRowObj>().ElementAt(1).ColumnColl.Cast<TPrnTextObj>().Last();
                TPrnTextObj No = (TPrnTextObj)Report.PageColl.Cast<TPage>().First().Body.Cast<TRowObj>().ElementAt(2).ColumnColl.Cast<TPrnTextObj>().Last();
                Assert.True(Yes.XPos < No.XPos);
                Assert.True(Find(Report, "Q1").XPos < Yes.XPos);
            }
        }

        [Fact]
        public void DocumentationGuideLeavesOutWhatIsNotThere()
        {
            TReportGeneratorManager Manager = GetManager();
            // No answers: no checklist; a reduced amount of documentation prints its own text; an empty note no memo.
            TAuditStorageUnit Unit = NewUnit(out TMvFormItemMd Item, "", "reduced", "Q1", "", "Q2", "");
            using (new TTextFile("DocumentationsGuide.txt", "Note caption", "Amount caption", "Full documentation", "Reduced documentation"))
            {
                TPrintDocumentationGuide Report = new TPrintDocumentationGuide("Guide", Unit, Item, FormAddress);
                Manager.Print(Report);
                Assert.Equal(new[] { "Guide", "Amount caption", "Reduced documentation" }, BodyRows(Report).Take(3).ToArray());
                Assert.Null(Find(Report, "Q1"));
                Assert.Null(Find(Report, "Note caption"));
            }
            // Without the texts file: neither the note nor the amount block, the rest still prints.
            Unit = NewUnit(out Item, "Noted", "full", "Q1", "yes");
            TPrintDocumentationGuide Bare = new TPrintDocumentationGuide("Guide", Unit, Item, FormAddress);
            Manager.Print(Bare);
            Assert.Equal(new[] { "Guide", "Q1|X" }, BodyRows(Bare).Take(2).ToArray());
            Assert.Null(Find(Bare, "Noted"));
        }

        [Fact]
        public void AFormPrintedIntoAnotherPrintoutAddsOnlyItsContent()
        {
            TReportGeneratorManager Manager = GetManager();
            TAuditStorageUnit Unit = NewUnit(out TMvFormItemMd Item, "", "", "Q1", "no");
            TPrintDocumentationGuide Part = new TPrintDocumentationGuide("Guide", Unit, Item, FormAddress);
            // The outer report prints its own title, then the nested part's body without the
            // part's title "Guide".
            TOuterReport Outer = new TOuterReport(Unit, Part, Item);
            Manager.Print(Outer);
            Assert.Equal(new[] { "Outer", "Q1|X" }, BodyRows(Outer).Take(2).ToArray());
        }

        class TOuterReport : TAuditMvPrintout
        {
            readonly TAuditMvPrintout FPart;
            readonly TMvFormItemMd FItem;
            /// <summary>
            /// The base gets no form item and an empty address, so the body comes only from the
            /// override below.
            /// </summary>
            public TOuterReport(TAuditStorageUnit Unit, TAuditMvPrintout Part, TMvFormItemMd Item) : base("Outer", Unit, null, "")
            {
                FPart = Part;
                FItem = Item;
            }
            public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
            {
                // The part writes its rows into Report, the printout being built, rather than into
                // itself.
                FPart.PrintNoPageBreakReportPart(FItem, Report);
            }
        }

        // A table printed as the print units print theirs: each cell's text split to the cell's width (LongTextSplit),
        // a row per line, the frame of the cell's first row closed above, of the rows after it open, of its last row
        // closed below.
        class TTableReport : TAuditPrintout
        {
            public TTableReport(TAuditStorageUnit Unit) : base("Table", Unit) { }

            public override void Body()
            {
                CyveviaRowFrameUnit.TCyveviaRowFrame Frame = null;
                // The frame has two cells: the first ends at 40, the second runs to the right
                // margin.
                InitRowFrame(Meta.Instance, ref Frame, 2);
                Frame.get_Cells(0).EndPosition = 40;
                Frame.get_Cells(1).EndPosition = GlueToRightMargin();
                MemoTextSplitUnit.TMemoLines Lines = LongTextSplit("one two three four five six seven eight nine ten eleven twelve thirteen fourteen", 2, 38, "NM");
                // For each line, the text is printed, the frame for that line is chosen, and then
                // NewRow draws the row with the chosen frame, so any frame change must come before
                // NewRow. Only the first line carries the X in the second cell.
                for (int I = 0; I < Lines.Count; I++)
                {
                    TextPrint(Lines.get_Items(I).JustGetText(), 2, "NM", ReportTypesUnit.TTabAlignment.taLeft);
                    if (I == 0)
                        TextPrint("X", 42, "NM", ReportTypesUnit.TTabAlignment.taLeft);
                    // If the text splits into only one line, that line is both first and last and
                    // gets the last-row frame.
                    if (I == Lines.Count - 1)
                        LastRowNoTopLineRowFrame(Meta.Instance, ref Frame, 2);
                    else if (I > 0)
                        SecondRowOfCellRowFrame(Meta.Instance, ref Frame, 2);
                    NewRow(ReportTypesUnit.TRowSpacing.rsNormal, Frame);
                    if (I == 0)
                        SecondRowOfCellRowFrame(Meta.Instance, ref Frame, 2);
                }
            }
        }

        [Fact]
        public void ATableCellOfSeveralLinesIsPrintedInOneBox()
        {
            TReportGeneratorManager Manager = GetManager();
            TTableReport Report = new TTableReport(new TAuditStorageUnit());
            Manager.Print(Report);
            List<TRowObj> Rows = Report.PageColl.Cast<TPage>().First().Body.Cast<TRowObj>().ToList();
            // More than two rows means there is at least one middle row between the first and the
            // last.
            Assert.True(Rows.Count > 2);
            Borland.Vcl.TCanvas Page = Borland.Vcl.Units.Printers.Printer().Pages[0];
            // Converts millimetres to device pixels and rounds; at a Dpi of 300, 25 mm gives
            // 295.27, which rounds to 295.
            System.Func<double, int> Px = MM => (int)System.Math.Round(MM * Borland.Vcl.TPrinter.Dpi / 25.4);
            // ink at the point or a pixel beside it
            System.Func<double, double, bool> Ink = (X, Y) =>
            {
                // The 3×3 pixel window absorbs rounding differences between a computed position
                // and the line actually drawn.
                for (int DX = -1; DX <= 1; DX++)
                    for (int DY = -1; DY <= 1; DY++)
                        if (Page.get_Pixels(Px(X) + DX, Px(Y) + DY) != Borland.Vcl.TColor.clWhite)
                            return true;
                return false;
            };
            // The left frame edge is taken at 25 mm, and the cell divider 40 mm to its right,
            // where the first cell ends.
            double Left = 25, Middle = 25 + 40;
            TRowObj First = Rows[0], Last = Rows[Rows.Count - 1];
            // the sides and the cells' dividing line run down every row
            foreach (TRowObj Row in Rows)
            {
                Assert.True(Ink(Left, Row.Top + Row.Height / 2));
                Assert.True(Ink(Middle, Row.Top + Row.Height / 2));
            }
            // a line above the first row and below the last, none between the lines of the cell
            Assert.True(Ink(Middle + 40, First.Top));
            Assert.True(Ink(Middle + 40, Last.Top + Last.Height));
            Assert.False(Ink(Middle + 40, Rows[1].Top));
            Assert.False(Ink(Middle + 40, Last.Top));
        }
    }
}
