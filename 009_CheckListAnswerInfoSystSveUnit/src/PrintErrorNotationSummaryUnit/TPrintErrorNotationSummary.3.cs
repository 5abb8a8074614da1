/*
 * Prints the error-notation summary section of an audit report: a per-post table of error rows
 * with subtotals, then a block of overall and prior-year totals, an optional note and the
 * attachment list. The nested qc class holds the print logic; its static constructor creates one
 * shared qc instance and then runs the static constructor of the outer printout class.
 * PrintBodyContent reads label texts from ErrorNotationSummary.txt by fixed index, reads row data
 * from the AllErrorsGrid of a TTotalErrorOnPosts built from the printout's storage, and writes
 * everything through Sender. Every helper object it creates is freed in a finally block.
 */
using Borland.Delphi;
using Borland.Vcl;
using System;
namespace PrintErrorNotationSummaryUnit
{
    /// <summary>
    /// Report printout class for the error-notation summary; the printing is done by the nested qc
    /// class, and qc also builds new instances of this class.
    /// </summary>
    [TUnitName("PrintErrorNotationSummaryUnit")]
    public class TPrintErrorNotationSummary : global::AuditPrint.TAuditMvPrintout
    {
        /// <summary>
        /// Class-level helper tied to TPrintErrorNotationSummary: it records the printout's type
        /// handle, prints the report body and creates new printout instances.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class qc : global::AuditPrint.TAuditMvPrintout.gc
        {
            /// <summary>
            /// Links this helper to the outer printout type so that instances it describes carry
            /// TPrintErrorNotationSummary's type handle.
            /// </summary>
            public qc()
            {
                FInstanceTypeHandle = typeof(TPrintErrorNotationSummary).TypeHandle;
                // The parent entry is taken from the base helper's static bgv field, set before
                // any qc instance exists.
                FClassParent = global::AuditPrint.TAuditMvPrintout.gc.bgv;
            }


            /// <summary>
            /// Runs once per application domain, before qc is first used.
            /// </summary>
            static qc()
            {
                // The single shared helper instance is stored in bqn, which hides the base class
                // field of the same name.
                bqn = new TPrintErrorNotationSummary.qc();
                // Forces the outer class's static constructor to run now, so its static state is
                // ready before anything uses bqn.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintErrorNotationSummary).TypeHandle);
            }


            /// <summary>
            /// Prints the whole summary body in three parts: the per-post error table, the totals
            /// block framed by RightSum and PrevYearSum, then the optional note memo and the
            /// attachment list. BasicAddress locates the note value in Sender.MM, and MvFormItemMd
            /// is passed on to the attachment list. All text and numbers go through Sender, and the
            /// objects created here are freed in the outer finally.
            /// </summary>
            public override void PrintBodyContent(string BasicAddress, global::MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, global::AuditPrint.TAuditMvPrintout Sender)
            {
                // Holds the label lines from ErrorNotationSummary.txt, read by index. Entries 0 to
                // 12 and 20 to 22 label the totals block, 13 to 17, 23 and 24 are table headings,
                // 18 is the title and 19 the subtotal label.
                TStringList FouterList = new TStringList();
                global::CyveviaRowFrameUnit.TCyveviaRowFrame RightSum;
                global::CyveviaRowFrameUnit.TCyveviaRowFrame PrevYearSum;
                global::MvErrorOnPostUnit.TTotalErrorOnPosts TotalPosts;
                int I;
                double DVal;
                // Running sums for the current post group; they are reset each time the post
                // changes, so each subtotal covers only one group.
                double SumDevError, SumClassError, SumCorrClassError, SumCorrDevError;
                string OldPost;
                string thisPost;
                int XBegin;
                global::MemoTextSplitUnit.TMemoLines LineList;
                global::MemoTextSplitUnit.TMemoLines LongTextSplit2;
                int L;
                global::FormatListUnit.TFormatFloat Ints;
                // One number formatter shared by every NumberPrint call in this method and freed
                // in the finally block. Its constructor arguments are enum and numeric options
                // passed as they stand.
                Ints = new global::FormatListUnit.TFormatFloat((global::CyveviaFormattingUnit.TShowZero)0, (global::CyveviaFormattingUnit.TShowThousandOptions)2, "", false, (global::CyveviaFormattingUnit.TDecimalSeparator)0, 0, 0, (global::FormatListUnit.TFormatFloat.__nee0afb030fe0274152779b8c)0);
                RightSum = new global::CyveviaRowFrameUnit.TCyveviaRowFrame();
                PrevYearSum = new global::CyveviaRowFrameUnit.TCyveviaRowFrame();
                // Supplies both the row grid read by the table loop and the many
                // Sum/Accepted/Margin totals printed in the totals block. It is built from the
                // printout's storage unit with a null second argument.
                TotalPosts = new global::MvErrorOnPostUnit.TTotalErrorOnPosts(Sender.AppStorageUnit, null);
                try
                {
                    // The label list must be loaded before any heading is printed. Index checks
                    // further down guard some reads but not all of them.
                    AuditPrint.Units.AuditPrint.FillStringListFromFile(FouterList, @"ErrorNotationSummary.txt");
                    // Table columns are laid out right to left from the right margin: five numeric
                    // columns 17 units apart, the last one 16 units in from the margin, and the
                    // X-mark column 22 units before the first. Example: a margin of 180 gives col5
                    // 164, col4 147, col3 130, col2 113, col1 96 and XRight3 74.
                    int rightMarg = Sender.GlueToRightMargin();
                    int col5 = rightMarg - 16;
                    int col4 = col5 - 17;
                    int col3 = col4 - 17;
                    int col2 = col3 - 17;
                    int col1 = col2 - 17;
                    int XRight3 = col1 - 22;
                    XBegin = 0;
                    // The title line is printed only when label 18 exists, so a short label file
                    // just leaves out the title.
                    if (FouterList.Count > 18)
                    {
                        Sender.TextPrint(FouterList.get_Strings(18), System.Convert.ToDouble(XBegin), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                        Sender.NewRow((global::ReportTypesUnit.TRowSpacing)0, null);
                    }
                    // The heading row is printed only when index 17 exists. Labels 23 and 24 are
                    // checked on their own and fall back to an empty string, so the row still
                    // keeps all of its columns.
                    if (FouterList.Count > 17)
                    {
                        Sender.TextPrint(FouterList.get_Strings(13), System.Convert.ToDouble(XBegin), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)8), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                        Sender.TextPrint(FouterList.get_Strings(14), System.Convert.ToDouble(XRight3), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)8), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                        Sender.TextPrint(FouterList.Count > 23 ? FouterList.get_Strings(23) : "", System.Convert.ToDouble(col1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)8), (global::ReportTypesUnit.TTabAlignment)2, -1.0, null, false);
                        Sender.TextPrint(FouterList.Count > 24 ? FouterList.get_Strings(24) : "", System.Convert.ToDouble(col2), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)8), (global::ReportTypesUnit.TTabAlignment)2, -1.0, null, false);
                        Sender.TextPrint(FouterList.get_Strings(15), System.Convert.ToDouble(col3), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)8), (global::ReportTypesUnit.TTabAlignment)2, -1.0, null, false);
                        Sender.TextPrint(FouterList.get_Strings(16), System.Convert.ToDouble(col4), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)8), (global::ReportTypesUnit.TTabAlignment)2, -1.0, null, false);
                        Sender.TextPrint(FouterList.get_Strings(17), System.Convert.ToDouble(col5), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)8), (global::ReportTypesUnit.TTabAlignment)2, -1.0, null, false);
                        Sender.TextPrint(FouterList.get_Strings(16), System.Convert.ToDouble(rightMarg), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)8), (global::ReportTypesUnit.TTabAlignment)2, -1.0, null, false);
                        Sender.NewRow((global::ReportTypesUnit.TRowSpacing)0, null);
                    }
                    // OldPost starts as an empty string, so the first row with a non-empty post
                    // prints its header. The I != 0 test below stops a subtotal from being printed
                    // before any rows.
                    OldPost = "";
                    SumDevError = 0;
                    SumClassError = 0;
                    SumCorrDevError = 0;
                    SumCorrClassError = 0;
                    // Evaluated once, so a RowCount of 0 gives -1 and the loop body never runs.
                    // The subtotal row after the loop is then printed with zero sums.
                    var _forlimit = TotalPosts.AllErrorsGrid.RowCount() - 1;
                    for (I = 0; I <= _forlimit; I++)
                    {
                        // Grouping compares each row's post with the previous one through
                        // __n5c13c701d68c16d38d30a747, and a nonzero result starts a new group.
                        // Only consecutive equal posts share a subtotal, so a post that shows up
                        // again after another post gets a second header and subtotal.
                        if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(OldPost, ((global::MvModelUnit.TStrMd)((global::MvModelUnit.TColMd)TotalPosts.AllErrorsGrid.GetModelWithAddress("post")).get_Value(I)).Value) != 0)
                        {
                            // Closes the previous group before the new header. Its subtotal is
                            // deviation minus corrected deviation in col3 and class minus
                            // corrected class in col5. Example: deviations 5 and 3 with corrected
                            // 2 give 6.
                            if (I != 0)
                            {
                                if (FouterList.Count > 19)
                                {
                                    Sender.TextPrint(FouterList.get_Strings(19), System.Convert.ToDouble(XBegin), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                                }
                                Sender.NumberPrint(SumDevError - SumCorrDevError, System.Convert.ToDouble(col3), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)8), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                                Sender.NumberPrint(SumClassError - SumCorrClassError, System.Convert.ToDouble(col5), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)8), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                                Sender.NewRow((global::ReportTypesUnit.TRowSpacing)0, null);
                                // The extra NewRow with a spacing value and an argument of 6 puts
                                // a gap between the previous group's subtotal and the next post
                                // header.
                                Sender.NewRow((global::ReportTypesUnit.TRowSpacing)3, 6, null);
                                // The sums are cleared only after the subtotal has been printed,
                                // so the new group starts counting from zero.
                                SumClassError = 0;
                                SumDevError = 0;
                                SumCorrDevError = 0;
                                SumCorrClassError = 0;
                            }
                            // The raw post value is kept for the next comparison, while the header
                            // shows the display text from GetVisualPostAndName.
                            OldPost = ((global::MvModelUnit.TStrMd)((global::MvModelUnit.TColMd)TotalPosts.AllErrorsGrid.GetModelWithAddress("post")).get_Value(I)).Value;
                            Sender.TextPrint(global::CompDataUnit.TAccountConnections.GetVisualPostAndName(Sender.AppStorageUnit, OldPost), System.Convert.ToDouble(XBegin), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)8), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                            Sender.NewRow((global::ReportTypesUnit.TRowSpacing)0, null);
                        }
                        // The row's text is wrapped to width 70 from XBegin. Its first line goes
                        // on the same printed row as the numbers, and any other lines go on the
                        // rows after it.
                        thisPost = ((global::MvModelUnit.TStrMd)((global::MvModelUnit.TColMd)TotalPosts.AllErrorsGrid.GetModelWithAddress("text")).get_Value(I)).Value;
                        LineList = Sender.LongTextSplit(thisPost, System.Convert.ToDouble(XBegin), 70.0, AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0));
                        // An empty split result still prints an empty string, so the row keeps its
                        // left cell and the numeric columns line up.
                        if (LineList.Count > 0)
                        {
                            Sender.TextPrint(LineList.get_Items(0).JustGetText(), System.Convert.ToDouble(XBegin), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                        }
                        else
                        {
                            Sender.TextPrint("", System.Convert.ToDouble(XBegin), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                        }
                        // The value-diff flag prints an X in the XRight3 column when true and a
                        // space when false.
                        if (((global::MvModelUnit.TBoolMd)((global::MvModelUnit.TColMd)TotalPosts.AllErrorsGrid.GetModelWithAddress("value-diff")).get_Value(I)).Value)
                        {
                            Sender.TextPrint("X", System.Convert.ToDouble(XRight3), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                        }
                        else
                        {
                            Sender.TextPrint(" ", System.Convert.ToDouble(XRight3), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                        }
                        // Each integer column is copied into DVal so it can be printed as a
                        // double. Only deviation, corr-deviation, class and corr-class are added
                        // to the group sums; sizeofsel and population are only printed.
                        DVal = ((global::MvModelUnit.TIntMd)((global::MvModelUnit.TColMd)TotalPosts.AllErrorsGrid.GetModelWithAddress("sizeofsel")).get_Value(I)).Value;
                        Sender.NumberPrint(DVal, System.Convert.ToDouble(col1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                        DVal = ((global::MvModelUnit.TIntMd)((global::MvModelUnit.TColMd)TotalPosts.AllErrorsGrid.GetModelWithAddress("population")).get_Value(I)).Value;
                        Sender.NumberPrint(DVal, System.Convert.ToDouble(col2), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                        DVal = ((global::MvModelUnit.TIntMd)((global::MvModelUnit.TColMd)TotalPosts.AllErrorsGrid.GetModelWithAddress("deviation")).get_Value(I)).Value;
                        SumDevError = SumDevError + DVal;
                        Sender.NumberPrint(DVal, System.Convert.ToDouble(col3), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                        DVal = ((global::MvModelUnit.TIntMd)((global::MvModelUnit.TColMd)TotalPosts.AllErrorsGrid.GetModelWithAddress("corr-deviation")).get_Value(I)).Value;
                        SumCorrDevError = SumCorrDevError + DVal;
                        Sender.NumberPrint(DVal, System.Convert.ToDouble(col4), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                        DVal = ((global::MvModelUnit.TIntMd)((global::MvModelUnit.TColMd)TotalPosts.AllErrorsGrid.GetModelWithAddress("class")).get_Value(I)).Value;
                        SumClassError = SumClassError + DVal;
                        Sender.NumberPrint(DVal, System.Convert.ToDouble(col5), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                        DVal = ((global::MvModelUnit.TIntMd)((global::MvModelUnit.TColMd)TotalPosts.AllErrorsGrid.GetModelWithAddress("corr-class")).get_Value(I)).Value;
                        SumCorrClassError = SumCorrClassError + DVal;
                        // The corr-class value goes at the right margin itself, to the right of
                        // col5.
                        Sender.NumberPrint(DVal, System.Convert.ToDouble(rightMarg), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                        Sender.NewRow((global::ReportTypesUnit.TRowSpacing)0, null);
                        var _forlimit2 = LineList.Count - 1;
                        for (L = 1; L <= _forlimit2; L++)
                        {
                            Sender.TextPrint(LineList.get_Items(L).JustGetText(), System.Convert.ToDouble(XBegin), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                            Sender.NewRow((global::ReportTypesUnit.TRowSpacing)0, null);
                        }
                        // FreeAndNil takes its argument by reference as an object, so the list is
                        // passed through an object variable and LineList is then set from it
                        // again. This frees the wrapped lines of each row before the next row is
                        // split.
                        object obj = LineList;
                        Borland.Vcl.Units.SysUtils.FreeAndNil(ref obj);
                        LineList = obj as global::MemoTextSplitUnit.TMemoLines;
                    }
                    // After the loop the last group's subtotal is printed, because the in-loop
                    // subtotal only fires when a later post begins.
                    if (FouterList.Count > 19)
                    {
                        Sender.TextPrint(FouterList.get_Strings(19), System.Convert.ToDouble(XBegin), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                    }
                    Sender.NumberPrint(SumDevError - SumCorrDevError, System.Convert.ToDouble(col3), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)8), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NumberPrint(SumClassError - SumCorrClassError, System.Convert.ToDouble(col5), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)8), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NewRow((global::ReportTypesUnit.TRowSpacing)0, null);
                    // Leaves a larger gap, with an argument of 14, between the table and the
                    // totals block.
                    Sender.NewRow((global::ReportTypesUnit.TRowSpacing)3, 14, null);
                    // When page breaks are turned on, the totals block starts on a new page.
                    if (global::RePaths.Units.RePaths.GetIfPageBreaks())
                    {
                        Sender.NewPage();
                    }
                    // RightSum splits the width into a label column of 35% of the margin plus four
                    // equal value columns. Example: a margin of 180 gives cell 0 ending at 63 and
                    // L = (180 - 63) / 4 = 29 in integer division, so the cells end at 92, 121,
                    // 150 and 179.
                    RightSum.Columns = 5;
                    RightSum.get_Cells(0).EndPosition = System.Convert.ToInt32(System.Math.Round(Sender.GlueToRightMargin() * 0.35));
                    // L is reused here as the value-column width for the heading wrap and centring
                    // below, so its old meaning as a loop counter no longer applies.
                    L = (Sender.GlueToRightMargin() - RightSum.get_Cells(0).EndPosition) / 4;
                    RightSum.get_Cells(1).EndPosition = RightSum.get_Cells(0).EndPosition + L;
                    RightSum.get_Cells(2).EndPosition = RightSum.get_Cells(1).EndPosition + L;
                    RightSum.get_Cells(3).EndPosition = RightSum.get_Cells(2).EndPosition + L;
                    RightSum.get_Cells(4).EndPosition = RightSum.get_Cells(3).EndPosition + L;
                    RightSum.get_Cells(1).Borders = (global::FrameTypesUnit.TBorderSet)3;
                    RightSum.get_Cells(2).Borders = (global::FrameTypesUnit.TBorderSet)3;
                    RightSum.get_Cells(3).Borders = (global::FrameTypesUnit.TBorderSet)3;
                    RightSum.get_Cells(4).Borders = (global::FrameTypesUnit.TBorderSet)7;
                    // PrevYearSum reuses RightSum's first three end positions, so rows ended with
                    // either frame line up in the same columns.
                    PrevYearSum.Columns = 4;
                    PrevYearSum.get_Cells(0).EndPosition = RightSum.get_Cells(0).EndPosition;
                    PrevYearSum.get_Cells(1).EndPosition = RightSum.get_Cells(1).EndPosition;
                    PrevYearSum.get_Cells(2).EndPosition = RightSum.get_Cells(2).EndPosition;
                    PrevYearSum.get_Cells(3).Borders = (global::FrameTypesUnit.TBorderSet)1;
                    PrevYearSum.get_Cells(2).Borders = (global::FrameTypesUnit.TBorderSet)5;
                    PrevYearSum.get_Cells(1).Borders = (global::FrameTypesUnit.TBorderSet)5;
                    PrevYearSum.get_Cells(0).Borders = (global::FrameTypesUnit.TBorderSet)4;
                    // The two column-group headings are placed at the ends of cells 1 and 3 with
                    // alignment value 1.
                    Sender.TextPrint(FouterList.get_Strings(0), System.Convert.ToDouble(RightSum.get_Cells(1).EndPosition), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)1, -1.0, null, false);
                    Sender.TextPrint(FouterList.get_Strings(1), System.Convert.ToDouble(RightSum.get_Cells(3).EndPosition), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)1, -1.0, null, false);
                    Sender.NewRow((global::ReportTypesUnit.TRowSpacing)0, null);
                    // Both sub-heading texts are wrapped to the value-column width L and each is
                    // repeated under both column groups: label 2 over cells 1 and 3, label 3 over
                    // cells 2 and 4.
                    LineList = Sender.LongTextSplit(FouterList.get_Strings(2), 0.0, System.Convert.ToDouble(L), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0));
                    LongTextSplit2 = Sender.LongTextSplit(FouterList.get_Strings(3), 0.0, System.Convert.ToDouble(L), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0));
                    try
                    {
                        // The loop runs to the longer of the two wrapped lists, and each list is
                        // printed only while it still has a line, so headings of different lengths
                        // share rows.
                        for (I = 0; I < LineList.Count || I < LongTextSplit2.Count; I++)
                        {
                            if (I < LineList.Count)
                            {
                                // Each line is placed at the end of the cell before it plus L / 2.
                                // Example: with cell 0 at 63 and L at 29, that is 63 + 14 = 77.
                                Sender.TextPrint(LineList.get_Items(I).JustGetText(), System.Convert.ToDouble(RightSum.get_Cells(0).EndPosition + L / 2), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)1, -1.0, null, false);
                                Sender.TextPrint(LineList.get_Items(I).JustGetText(), System.Convert.ToDouble(RightSum.get_Cells(2).EndPosition + L / 2), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)1, -1.0, null, false);
                            }
                            if (I < LongTextSplit2.Count)
                            {
                                Sender.TextPrint(LongTextSplit2.get_Items(I).JustGetText(), System.Convert.ToDouble(RightSum.get_Cells(1).EndPosition + L / 2), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)1, -1.0, null, false);
                                Sender.TextPrint(LongTextSplit2.get_Items(I).JustGetText(), System.Convert.ToDouble(RightSum.get_Cells(3).EndPosition + L / 2), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)1, -1.0, null, false);
                            }
                            Sender.NewRow((global::ReportTypesUnit.TRowSpacing)0, null);
                        }
                    }
                    finally
                    {
                        // Both wrapped lists are freed here even if printing throws, because they
                        // were created outside the outer finally's list of objects.
                        LineList.Free();
                        LongTextSplit2.Free();
                    }
                    // Each totals row has a label at the left, then four values: current dev and
                    // class errors in cells 1 and 2, prior-year dev and class errors in cells 3
                    // and 4.
                    Sender.TextPrint(FouterList.get_Strings(4), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                    // Values are placed one unit left of each cell's end position with alignment
                    // value 2.
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumConfirmedDevError.Value), System.Convert.ToDouble(RightSum.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumConfirmedClassError.Value), System.Convert.ToDouble(RightSum.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumConfirmedDevError_PrevYears.Value), System.Convert.ToDouble(RightSum.get_Cells(3).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumConfirmedClassError_PrevYears.Value), System.Convert.ToDouble(RightSum.get_Cells(4).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NewRow((global::ReportTypesUnit.TRowSpacing)0, RightSum);
                    Sender.TextPrint(FouterList.get_Strings(5), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumCorrectedDevError.Value), System.Convert.ToDouble(RightSum.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumCorrectedClassError.Value), System.Convert.ToDouble(RightSum.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumCorrectedDevError_PrevYears.Value), System.Convert.ToDouble(RightSum.get_Cells(3).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumCorrectedClassError_PrevYears.Value), System.Convert.ToDouble(RightSum.get_Cells(4).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NewRow((global::ReportTypesUnit.TRowSpacing)0, RightSum);
                    Sender.TextPrint(FouterList.get_Strings(6), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumValueDifferencesDevError.Value), System.Convert.ToDouble(RightSum.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumValueDifferencesClassError.Value), System.Convert.ToDouble(RightSum.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumValueDifferencesDevError_PrevYears.Value), System.Convert.ToDouble(RightSum.get_Cells(3).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumValueDifferencesClassError_PrevYears.Value), System.Convert.ToDouble(RightSum.get_Cells(4).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NewRow((global::ReportTypesUnit.TRowSpacing)0, RightSum);
                    Sender.TextPrint(FouterList.get_Strings(7), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumCorrectedValueDifferencesDevError.Value), System.Convert.ToDouble(RightSum.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumCorrectedValueDifferencesClassError.Value), System.Convert.ToDouble(RightSum.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumCorrectedValueDifferencesDevError_PrevYears.Value), System.Convert.ToDouble(RightSum.get_Cells(3).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumCorrectedValueDifferencesClassError_PrevYears.Value), System.Convert.ToDouble(RightSum.get_Cells(4).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NewRow((global::ReportTypesUnit.TRowSpacing)0, RightSum);
                    Sender.TextPrint(FouterList.get_Strings(8), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumRemainingDevError.Value), System.Convert.ToDouble(RightSum.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumRemainingClassError.Value), System.Convert.ToDouble(RightSum.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumRemainingDevError_PrevYears.Value), System.Convert.ToDouble(RightSum.get_Cells(3).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumRemainingClassError_PrevYears.Value), System.Convert.ToDouble(RightSum.get_Cells(4).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NewRow((global::ReportTypesUnit.TRowSpacing)0, RightSum);
                    // Cells 3 and 4 get a new border value for the gap row that follows, before
                    // the two-column rows begin.
                    RightSum.get_Cells(3).Borders = (global::FrameTypesUnit.TBorderSet)2;
                    RightSum.get_Cells(4).Borders = (global::FrameTypesUnit.TBorderSet)2;
                    Sender.NewRow((global::ReportTypesUnit.TRowSpacing)3, 9, RightSum);
                    // From here down only the current-year columns are filled. The estimated row
                    // prints a dev value only, and the border settings are changed again before
                    // its row is ended.
                    Sender.TextPrint(FouterList.get_Strings(20), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumEstimatedDevError.Value), System.Convert.ToDouble(RightSum.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    RightSum.get_Cells(3).Borders = (global::FrameTypesUnit.TBorderSet)0;
                    RightSum.get_Cells(4).Borders = (global::FrameTypesUnit.TBorderSet)0;
                    RightSum.get_Cells(2).Borders = (global::FrameTypesUnit.TBorderSet)0;
                    RightSum.get_Cells(1).Borders = (global::FrameTypesUnit.TBorderSet)5;
                    Sender.NewRow((global::ReportTypesUnit.TRowSpacing)0, RightSum);
                    // This border setting is what is in force when the before-last-year row is
                    // ended.
                    RightSum.get_Cells(3).Borders = (global::FrameTypesUnit.TBorderSet)0;
                    RightSum.get_Cells(4).Borders = (global::FrameTypesUnit.TBorderSet)0;
                    RightSum.get_Cells(2).Borders = (global::FrameTypesUnit.TBorderSet)7;
                    RightSum.get_Cells(1).Borders = (global::FrameTypesUnit.TBorderSet)7;
                    Sender.TextPrint(FouterList.get_Strings(21), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumDevErrorBeforeConsideringLastYear.Value), System.Convert.ToDouble(RightSum.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumClassErrorBeforeConsideringLastYear.Value), System.Convert.ToDouble(RightSum.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NewRow((global::ReportTypesUnit.TRowSpacing)0, RightSum);
                    Sender.NewRow((global::ReportTypesUnit.TRowSpacing)3, 9, RightSum);
                    // The rows printed from the prior-year totals are ended with PrevYearSum
                    // instead of RightSum.
                    Sender.TextPrint(FouterList.get_Strings(9), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumDevErrorsFromPrevYear.Value), System.Convert.ToDouble(RightSum.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumClassErrorsFromPrevYear.Value), System.Convert.ToDouble(RightSum.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NewRow((global::ReportTypesUnit.TRowSpacing)0, PrevYearSum);
                    Sender.NewRow((global::ReportTypesUnit.TRowSpacing)3, 9, RightSum);
                    // SumDevError and SumClassError here are TotalPosts properties, not the local
                    // group sums of the same name used in the table.
                    Sender.TextPrint(FouterList.get_Strings(10), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumDevError.Value), System.Convert.ToDouble(RightSum.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.SumClassError.Value), System.Convert.ToDouble(RightSum.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NewRow((global::ReportTypesUnit.TRowSpacing)0, PrevYearSum);
                    Sender.TextPrint(FouterList.get_Strings(11), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.AcceptedDevError.Value), System.Convert.ToDouble(RightSum.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.AcceptedClassError.Value), System.Convert.ToDouble(RightSum.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NewRow((global::ReportTypesUnit.TRowSpacing)0, RightSum);
                    Sender.NewRow((global::ReportTypesUnit.TRowSpacing)3, 9, RightSum);
                    // Cells 1 and 2 of PrevYearSum get new border values before the margin row,
                    // which is the last framed row.
                    PrevYearSum.get_Cells(1).Borders = (global::FrameTypesUnit.TBorderSet)9;
                    PrevYearSum.get_Cells(2).Borders = (global::FrameTypesUnit.TBorderSet)13;
                    Sender.TextPrint(FouterList.get_Strings(12), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)0, -1.0, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.MarginDevError.Value), System.Convert.ToDouble(RightSum.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NumberPrint(System.Convert.ToDouble(TotalPosts.MarginClassError.Value), System.Convert.ToDouble(RightSum.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((global::AuditPrint.TAuditFontAlias)(byte)0), (global::ReportTypesUnit.TTabAlignment)2, Ints, null, false);
                    Sender.NewRow((global::ReportTypesUnit.TRowSpacing)0, PrevYearSum);
                    Sender.NewRow((global::ReportTypesUnit.TRowSpacing)0, null);
                    // The note is read from the form model at BasicAddress plus "/note". It is
                    // printed as a memo under label 22 only if that label exists and
                    // __n5c13c701d68c16d38d30a747 returns nonzero against an empty string.
                    thisPost = ((global::MvModelUnit.TStrMd)Sender.MM.GetModelWithAddress(BasicAddress + "/" + @"note")).Value;
                    if (FouterList.Count > 22 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(thisPost, "") != 0)
                    {
                        Sender.PrintMemo(FouterList.get_Strings(22), thisPost);
                    }
                    // A final gap, with an argument of 23, comes before the attachment list for
                    // this form item.
                    Sender.NewRow((global::ReportTypesUnit.TRowSpacing)3, 23, null);
                    Sender.PrintAttachmentList(MvFormItemMd);
                }
                finally
                {
                    // Runs even if printing throws. It frees the formatter, the label list, both
                    // frames and the totals object.
                    Ints.Free();
                    FouterList.Free();
                    RightSum.Free();
                    PrevYearSum.Free();
                    TotalPosts.Free();
                }
            }


            /// <summary>
            /// Builds a new TPrintErrorNotationSummary from the report name, storage unit, form
            /// item and form address it is given.
            /// </summary>
            public override object __n44d8890f883820620ec58307(string ReportName, global::BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, global::MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) => new TPrintErrorNotationSummary(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);


            /// <summary>
            /// Set once, in the static constructor, to the shared qc instance.
            /// </summary>
            public static new qc bqn;
        }
    }


}
