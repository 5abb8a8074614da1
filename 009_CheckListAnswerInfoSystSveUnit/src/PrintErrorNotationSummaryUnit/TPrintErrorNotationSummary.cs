/*
 * Prints an error-notation summary section of an audit report. It has two parts: a table of error
 * rows grouped by post with subtotals, and a bordered grid of summed error figures for the current
 * and previous years. All labels come from a text file, indexed by line number, and all numbers
 * come from one TTotalErrorOnPosts object built from the sender's app storage. PrintBodyContent
 * builds its helper objects, prints the table and then the grid, adds an optional note memo and
 * the attachment list, and frees the helpers in a finally block. The nested uu class also keeps a
 * static instance in bzx and provides a factory that constructs the printout.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using CompDataUnit;
using BaseAppStorageUnit;
using ReportTypesUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using AuditPrint;
using MvErrorOnPostUnit;
using MemoTextSplitUnit;
using CyveviaRowFrameUnit;
using FrameTypesUnit;
using FormatListUnit;
using CyveviaFormattingUnit;

namespace PrintErrorNotationSummaryUnit
{

    [TUnitNameAttribute("PrintErrorNotationSummaryUnit")]
    public partial class TPrintErrorNotationSummary: TAuditMvPrintout
    {
        #region TPrintErrorNotationSummary.uu class
        [ComVisible(false), CLSCompliant(false)]
        public partial class uu: TAuditMvPrintout.gm
        {

            /// <summary>
            /// Links this meta object to the TPrintErrorNotationSummary type handle and sets its
            /// parent to TAuditMvPrintout.gm.biu, so the runtime can pair the class with its
            /// ancestor's meta object.
            /// </summary>
            public uu() : base()
            {
                FInstanceTypeHandle = typeof(TPrintErrorNotationSummary).TypeHandle;
                FClassParent = TAuditMvPrintout.gm.biu;
            }


            /// <summary>
            /// Creates the shared bzx instance first, then forces the outer class's static
            /// constructor to run. The outer class's static setup therefore runs after bzx is
            /// assigned.
            /// </summary>
            static uu()
            {
                bzx = new global::PrintErrorNotationSummaryUnit.TPrintErrorNotationSummary.uu();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintErrorNotationSummary).TypeHandle);
            }

            /// <summary>
            /// Renders the whole body in a fixed order: header row, post-grouped error table with
            /// subtotals, optional page break, summary grid, note memo, attachment list. Each
            /// TextPrint or NumberPrint places one item on the current row, and each NewRow
            /// advances to the next row, optionally drawing the borders of a row frame.
            /// BasicAddress locates the note field in Sender.MM, and MvFormItemMd is passed on for
            /// the attachment list.
            /// </summary>
            override public void PrintBodyContent(string BasicAddress,
                  TMvFormItemMd MvFormItemMd,
                  TAuditMvPrintout Sender)
            {
                // Holds label text loaded from the summary text file; each printed caption is
                // chosen by its line index in this list.
                Borland.Vcl.TStringList ErrNotationLines = new Borland.Vcl.TStringList();
                TCyveviaRowFrame RowFrame;
                TCyveviaRowFrame RowFrame2;
                TMemoLines MemoLines;
                TMemoLines LongLines;
                TTotalErrorOnPosts ErrOnPosts;
                int MyPos;
                int ColWidth;
                double MyValue;
                string PrevPost;
                double ClassTot;
                double CorrTot;
                double DevTot;
                double CorrDevTot;
                int TheEndPosition;
                int ClassPos;
                int CorrDevPos;
                int DevPos;
                int PopulationPos;
                int SelSizePos;
                int ValueDiffPos;
                string MyStr;
                int LastLine;
                int i;
                TFormatFloat Fmt;

                // Supplies AllErrorsGrid, with one row per error, and every Sum*, Accepted* and
                // Margin* figure printed in the summary grid.
                ErrOnPosts = new TTotalErrorOnPosts(Sender.AppStorageUnit,
                  null);
                // RowFrame drives the five-column summary grid; RowFrame2 is a four-column frame
                // used for rows that need side borders without top lines.
                RowFrame = new TCyveviaRowFrame();
                RowFrame2 = new TCyveviaRowFrame();
                // One formatter shared by every NumberPrint call in this method, so all figures
                // use the same number format.
                Fmt = new TFormatFloat(TShowZero.szNo,
                  TShowThousandOptions.SP,
                  "",
                  false,
                  TDecimalSeparator.dsDefault,
                  0,
                  0,
                  default(TFormatFloat.TFloatRounding));
                try
                {
                    // Indexes 13 to 19 and 22 to 24 are checked against Count before use, but the
                    // summary grid later reads indexes 0 to 12, 20 and 21 without a check. The
                    // file therefore needs at least 22 lines for the method to reach its end.
                    AuditPrint.Units.AuditPrint.FillStringListFromFile(ErrNotationLines, "ErrorNotationSummary.txt");
                    // The table columns are laid out right to left from the right margin. If the
                    // margin is 1000, the columns end at 984 (class), 967 (corrected deviation),
                    // 950 (deviation), 933 (population) and 916 (selection size), and the
                    // value-difference column starts at 894. The last column, corrected class,
                    // ends at the margin itself.
                    TheEndPosition = Sender.GlueToRightMargin();
                    ClassPos = TheEndPosition - 16;
                    CorrDevPos = ClassPos - 17;
                    DevPos = CorrDevPos - 17;
                    PopulationPos = DevPos - 17;
                    SelSizePos = PopulationPos - 17;
                    ValueDiffPos = SelSizePos - 22;
                    MyPos = 0;
                    // Label 18 is an intro line above the table; it is printed only when that
                    // index exists.
                    if (ErrNotationLines.Count > 18)
                    {
                        Sender.TextPrint(ErrNotationLines[18], (double)MyPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                        Sender.NewRow(TRowSpacing.rsNormal);
                    }
                    // Count > 17 covers labels 13 to 17 used in this header block. Labels 23 and
                    // 24 are checked separately because they lie beyond that bound.
                    if (ErrNotationLines.Count > 17)
                    {
                        Sender.TextPrint(ErrNotationLines[13], (double)MyPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
                        Sender.TextPrint(ErrNotationLines[14], (double)ValueDiffPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
                        if (ErrNotationLines.Count > 23)
                        {
                            Sender.TextPrint(ErrNotationLines[23], (double)SelSizePos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taRight);
                        }
                        if (ErrNotationLines.Count > 24)
                        {
                            Sender.TextPrint(ErrNotationLines[24], (double)PopulationPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taRight);
                        }
                        Sender.TextPrint(ErrNotationLines[15], (double)DevPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taRight);
                        Sender.TextPrint(ErrNotationLines[16], (double)CorrDevPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taRight);
                        Sender.TextPrint(ErrNotationLines[17], (double)ClassPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taRight);
                        // The corrected-class column reuses label 16, the same caption as the
                        // corrected-deviation column.
                        Sender.TextPrint(ErrNotationLines[16], (double)TheEndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taRight);
                        // A null frame ends the header row without drawing any borders.
                        Sender.NewRow(TRowSpacing.rsNormal, (TCyveviaRowFrame)null);
                    }
                    // The running totals hold the sums for the current post group only; they are
                    // reset each time a group closes.
                    PrevPost = "";
                    DevTot = 0;
                    ClassTot = 0;
                    CorrDevTot = 0;
                    CorrTot = 0;
                    // An empty grid gives LastLine = -1, so the loop body never runs. Only the
                    // closing subtotal after the loop is printed, and it shows zeros.
                    LastLine = ErrOnPosts.AllErrorsGrid.RowCount() - 1;
                    for (i = 0; i <= LastLine; i++)
                    {
                        // A new group starts whenever a row's post differs, by ordinal comparison,
                        // from the previous row's post. Rows are not sorted here, so a post that
                        // appears in separate runs of the grid produces separate groups.
                        if (string.CompareOrdinal(PrevPost, ((TStrMd)((TColMd)ErrOnPosts.AllErrorsGrid.GetModelWithAddress("post")).get_Value(i)).Value) != 0)
                        {
                            // The first group has no earlier group to close, so the subtotal is
                            // skipped at i = 0.
                            if (i != 0)
                            {
                                if (ErrNotationLines.Count > 19)
                                {
                                    Sender.TextPrint(ErrNotationLines[19], (double)MyPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                                }
                                // Subtotals are net figures. Two rows with deviation 500 and 300
                                // and corrected deviation 200 and 0 give DevTot 800 and CorrDevTot
                                // 200, so 600 is printed in the deviation column. The class column
                                // is netted the same way, from ClassTot and CorrTot.
                                Sender.NumberPrint(DevTot - CorrDevTot, (double)DevPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taRight, Fmt);
                                Sender.NumberPrint(ClassTot - CorrTot, (double)ClassPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taRight, Fmt);
                                Sender.NewRow(TRowSpacing.rsNormal);
                                // A blank row of custom height 6 separates one post group from the
                                // next.
                                Sender.NewRow(TRowSpacing.rsCustom, 6);
                                ClassTot = 0;
                                DevTot = 0;
                                CorrDevTot = 0;
                                CorrTot = 0;
                            }
                            PrevPost = ((TStrMd)((TColMd)ErrOnPosts.AllErrorsGrid.GetModelWithAddress("post")).get_Value(i)).Value;
                            // The group heading shows the post's visual form and name, looked up
                            // through TAccountConnections, on its own row.
                            Sender.TextPrint(TAccountConnections.GetVisualPostAndName(Sender.AppStorageUnit, PrevPost), (double)MyPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
                            Sender.NewRow(TRowSpacing.rsNormal);
                        }
                        MyStr = ((TStrMd)((TColMd)ErrOnPosts.AllErrorsGrid.GetModelWithAddress("text")).get_Value(i)).Value;
                        // The error text is wrapped to width 70. Its first piece goes on the same
                        // row as the numbers, and the remaining pieces are printed below by the
                        // loop after NewRow.
                        MemoLines = Sender.LongTextSplit(MyStr, (double)MyPos, 70d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                        if (MemoLines.Count > 0)
                        {
                            Sender.TextPrint(MemoLines.get_Items(0).JustGetText(), (double)MyPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                        }
                        else
                        {
                            // A row with no text still gets an empty text item, so the numeric
                            // columns stay on their own row.
                            Sender.TextPrint("", (double)MyPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                        }
                        // The value-difference flag prints as an X in its column, or as a blank.
                        if (((TBoolMd)((TColMd)ErrOnPosts.AllErrorsGrid.GetModelWithAddress("value-diff")).get_Value(i)).Value)
                        {
                            Sender.TextPrint("X", (double)ValueDiffPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                        }
                        else
                        {
                            Sender.TextPrint(" ", (double)ValueDiffPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                        }
                        // Grid values are integers and are widened to double for NumberPrint.
                        // Selection size and population are only printed, while deviation, class
                        // and both corrected values are also added to the group totals.
                        MyValue = ((TIntMd)((TColMd)ErrOnPosts.AllErrorsGrid.GetModelWithAddress("sizeofsel")).get_Value(i)).Value;
                        Sender.NumberPrint(MyValue, (double)SelSizePos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                        MyValue = ((TIntMd)((TColMd)ErrOnPosts.AllErrorsGrid.GetModelWithAddress("population")).get_Value(i)).Value;
                        Sender.NumberPrint(MyValue, (double)PopulationPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                        MyValue = ((TIntMd)((TColMd)ErrOnPosts.AllErrorsGrid.GetModelWithAddress("deviation")).get_Value(i)).Value;
                        DevTot = DevTot + MyValue;
                        Sender.NumberPrint(MyValue, (double)DevPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                        MyValue = ((TIntMd)((TColMd)ErrOnPosts.AllErrorsGrid.GetModelWithAddress("corr-deviation")).get_Value(i)).Value;
                        CorrDevTot = CorrDevTot + MyValue;
                        Sender.NumberPrint(MyValue, (double)CorrDevPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                        MyValue = ((TIntMd)((TColMd)ErrOnPosts.AllErrorsGrid.GetModelWithAddress("class")).get_Value(i)).Value;
                        ClassTot = ClassTot + MyValue;
                        Sender.NumberPrint(MyValue, (double)ClassPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                        MyValue = ((TIntMd)((TColMd)ErrOnPosts.AllErrorsGrid.GetModelWithAddress("corr-class")).get_Value(i)).Value;
                        CorrTot = CorrTot + MyValue;
                        Sender.NumberPrint(MyValue, (double)TheEndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                        Sender.NewRow(TRowSpacing.rsNormal);
                        // Continuation lines of the wrapped text start from index 1, because index
                        // 0 was already printed beside the numbers. Each one gets its own row.
                        for (int LineNo = 1; LineNo <= MemoLines.Count - 1; LineNo++)
                        {
                            Sender.TextPrint(MemoLines.get_Items(LineNo).JustGetText(), (double)MyPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                            Sender.NewRow(TRowSpacing.rsNormal);
                        }
                        // FreeAndNil takes an object by reference, so the list goes through an
                        // object variable. Casting back afterwards leaves MemoLines null, which
                        // keeps the later reassignment of MemoLines from pointing at a freed list.
                        object MemoObj = MemoLines;
                        SysUtils.FreeAndNil(ref MemoObj);
                        MemoLines = MemoObj as TMemoLines;
                    }
                    // Closes the last group, because the in-loop subtotal only fires when the post
                    // changes. With an empty grid this prints the label and two zero totals.
                    if (ErrNotationLines.Count > 19)
                    {
                        Sender.TextPrint(ErrNotationLines[19], (double)MyPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                    }
                    Sender.NumberPrint(DevTot - CorrDevTot, (double)DevPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taRight, Fmt);
                    Sender.NumberPrint(ClassTot - CorrTot, (double)ClassPos, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taRight, Fmt);
                    Sender.NewRow(TRowSpacing.rsNormal);
                    // Custom spacing of 14 separates the table from the summary grid; the grid
                    // starts on a new page when the page-break setting is on.
                    Sender.NewRow(TRowSpacing.rsCustom, 14);
                    if (RePaths.Units.RePaths.GetIfPageBreaks())
                    {
                        Sender.NewPage();
                    }
                    // The first grid column takes 35 percent of the width, and the rest is split
                    // into four equal columns using integer division. With a margin of 1000, cell
                    // 0 ends at 350, ColWidth is (1000 - 350) / 4 = 162, and cells 1 to 4 end at
                    // 512, 674, 836 and 998. The truncation can leave the last cell a few units
                    // short of the margin.
                    RowFrame.Columns = 5;
                    RowFrame.get_Cells(0).EndPosition = (int)System.Math.Round(Sender.GlueToRightMargin() * 0.35);
                    ColWidth = (Sender.GlueToRightMargin() - RowFrame.get_Cells(0).EndPosition) / 4;
                    RowFrame.get_Cells(1).EndPosition = RowFrame.get_Cells(0).EndPosition + ColWidth;
                    RowFrame.get_Cells(2).EndPosition = RowFrame.get_Cells(1).EndPosition + ColWidth;
                    RowFrame.get_Cells(3).EndPosition = RowFrame.get_Cells(2).EndPosition + ColWidth;
                    RowFrame.get_Cells(4).EndPosition = RowFrame.get_Cells(3).EndPosition + ColWidth;
                    // Top and left borders on cells 1 to 4, plus a right border on cell 4, box the
                    // four numeric columns. The label cell 0 has no borders.
                    RowFrame.get_Cells(1).Borders = TBorderSet.bsLeft | TBorderSet.bsTop;
                    RowFrame.get_Cells(2).Borders = TBorderSet.bsLeft | TBorderSet.bsTop;
                    RowFrame.get_Cells(3).Borders = TBorderSet.bsLeft | TBorderSet.bsTop;
                    RowFrame.get_Cells(4).Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsRight;
                    // RowFrame2 copies the ends of cells 0 to 2, so its lines fall on the same
                    // vertical positions as RowFrame's. Its cell 3 gets only a left border, which
                    // draws the line at the end of cell 2.
                    RowFrame2.Columns = 4;
                    RowFrame2.get_Cells(0).EndPosition = RowFrame.get_Cells(0).EndPosition;
                    RowFrame2.get_Cells(1).EndPosition = RowFrame.get_Cells(1).EndPosition;
                    RowFrame2.get_Cells(2).EndPosition = RowFrame.get_Cells(2).EndPosition;
                    RowFrame2.get_Cells(3).Borders = TBorderSet.bsLeft;
                    RowFrame2.get_Cells(2).Borders = TBorderSet.bsLeft | TBorderSet.bsRight;
                    RowFrame2.get_Cells(1).Borders = TBorderSet.bsLeft | TBorderSet.bsRight;
                    RowFrame2.get_Cells(0).Borders = TBorderSet.bsRight;
                    // Each caption is centred on an inner column boundary (the end of cell 1 and
                    // the end of cell 3), so it spans a pair of numeric columns.
                    Sender.TextPrint(ErrNotationLines[0], (double)RowFrame.get_Cells(1).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taCenter);
                    Sender.TextPrint(ErrNotationLines[1], (double)RowFrame.get_Cells(3).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taCenter);
                    Sender.NewRow(TRowSpacing.rsNormal);
                    // Labels 2 and 3 are wrapped to one column's width. Label 2 repeats in cells 1
                    // and 3, and label 3 repeats in cells 2 and 4, each centred at the cell's
                    // start plus half of ColWidth.
                    MemoLines = Sender.LongTextSplit(ErrNotationLines[2], 0d, (double)ColWidth, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                    LongLines = Sender.LongTextSplit(ErrNotationLines[3], 0d, (double)ColWidth, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                    try
                    {
                        // The loop runs to the longer of the two wrapped lists; the shorter one
                        // just leaves its cells blank on the extra rows.
                        for (int LineNo = 0; LineNo < MemoLines.Count || LineNo < LongLines.Count; LineNo++)
                        {
                            if (LineNo < MemoLines.Count)
                            {
                                Sender.TextPrint(MemoLines.get_Items(LineNo).JustGetText(), (double)(RowFrame.get_Cells(0).EndPosition + ColWidth / 2), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taCenter);
                                Sender.TextPrint(MemoLines.get_Items(LineNo).JustGetText(), (double)(RowFrame.get_Cells(2).EndPosition + ColWidth / 2), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taCenter);
                            }
                            if (LineNo < LongLines.Count)
                            {
                                Sender.TextPrint(LongLines.get_Items(LineNo).JustGetText(), (double)(RowFrame.get_Cells(1).EndPosition + ColWidth / 2), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taCenter);
                                Sender.TextPrint(LongLines.get_Items(LineNo).JustGetText(), (double)(RowFrame.get_Cells(3).EndPosition + ColWidth / 2), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taCenter);
                            }
                            Sender.NewRow(TRowSpacing.rsNormal);
                        }
                    }
                    finally
                    {
                        MemoLines.Free();
                        LongLines.Free();
                    }
                    // Every summary row follows the same pattern: a label at position 0, then up
                    // to four figures right-aligned one unit inside the end of cells 1 to 4. Cells
                    // 1 and 2 hold the current year's deviation and class figures, and cells 3 and
                    // 4 hold the _PrevYears figures.
                    Sender.TextPrint(ErrNotationLines[4], 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                    Sender.NumberPrint((double)ErrOnPosts.SumConfirmedDevError.Value, (double)(RowFrame.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NumberPrint((double)ErrOnPosts.SumConfirmedClassError.Value, (double)(RowFrame.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NumberPrint((double)ErrOnPosts.SumConfirmedDevError_PrevYears.Value, (double)(RowFrame.get_Cells(3).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NumberPrint((double)ErrOnPosts.SumConfirmedClassError_PrevYears.Value, (double)(RowFrame.get_Cells(4).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    // Ending the row with RowFrame draws its cell borders, so every figure row
                    // sits inside the boxed grid.
                    Sender.NewRow(TRowSpacing.rsNormal, RowFrame);
                    Sender.TextPrint(ErrNotationLines[5], 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                    Sender.NumberPrint((double)ErrOnPosts.SumCorrectedDevError.Value, (double)(RowFrame.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NumberPrint((double)ErrOnPosts.SumCorrectedClassError.Value, (double)(RowFrame.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NumberPrint((double)ErrOnPosts.SumCorrectedDevError_PrevYears.Value, (double)(RowFrame.get_Cells(3).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NumberPrint((double)ErrOnPosts.SumCorrectedClassError_PrevYears.Value, (double)(RowFrame.get_Cells(4).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NewRow(TRowSpacing.rsNormal, RowFrame);
                    Sender.TextPrint(ErrNotationLines[6], 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                    Sender.NumberPrint((double)ErrOnPosts.SumValueDifferencesDevError.Value, (double)(RowFrame.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NumberPrint((double)ErrOnPosts.SumValueDifferencesClassError.Value, (double)(RowFrame.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NumberPrint((double)ErrOnPosts.SumValueDifferencesDevError_PrevYears.Value, (double)(RowFrame.get_Cells(3).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NumberPrint((double)ErrOnPosts.SumValueDifferencesClassError_PrevYears.Value, (double)(RowFrame.get_Cells(4).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NewRow(TRowSpacing.rsNormal, RowFrame);
                    Sender.TextPrint(ErrNotationLines[7], 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                    Sender.NumberPrint((double)ErrOnPosts.SumCorrectedValueDifferencesDevError.Value, (double)(RowFrame.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NumberPrint((double)ErrOnPosts.SumCorrectedValueDifferencesClassError.Value, (double)(RowFrame.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NumberPrint((double)ErrOnPosts.SumCorrectedValueDifferencesDevError_PrevYears.Value, (double)(RowFrame.get_Cells(3).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NumberPrint((double)ErrOnPosts.SumCorrectedValueDifferencesClassError_PrevYears.Value, (double)(RowFrame.get_Cells(4).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NewRow(TRowSpacing.rsNormal, RowFrame);
                    Sender.TextPrint(ErrNotationLines[8], 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                    Sender.NumberPrint((double)ErrOnPosts.SumRemainingDevError.Value, (double)(RowFrame.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NumberPrint((double)ErrOnPosts.SumRemainingClassError.Value, (double)(RowFrame.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NumberPrint((double)ErrOnPosts.SumRemainingDevError_PrevYears.Value, (double)(RowFrame.get_Cells(3).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NumberPrint((double)ErrOnPosts.SumRemainingClassError_PrevYears.Value, (double)(RowFrame.get_Cells(4).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NewRow(TRowSpacing.rsNormal, RowFrame);
                    // After the remaining-error row, cells 3 and 4 keep only a top border. The
                    // spacer row of height 9 closes off the previous-year columns, and the rows
                    // below use cells 1 and 2 only.
                    RowFrame.get_Cells(3).Borders = TBorderSet.bsTop;
                    RowFrame.get_Cells(4).Borders = TBorderSet.bsTop;
                    Sender.NewRow(TRowSpacing.rsCustom, 9, RowFrame);
                    Sender.TextPrint(ErrNotationLines[20], 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                    // This row has only a deviation figure, so cell 2 is left empty.
                    Sender.NumberPrint((double)ErrOnPosts.SumEstimatedDevError.Value, (double)(RowFrame.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    // For the estimated-error row, only cell 1 is boxed on its sides, framing the
                    // single value.
                    RowFrame.get_Cells(3).Borders = default(TBorderSet);
                    RowFrame.get_Cells(4).Borders = default(TBorderSet);
                    RowFrame.get_Cells(2).Borders = default(TBorderSet);
                    RowFrame.get_Cells(1).Borders = TBorderSet.bsLeft | TBorderSet.bsRight;
                    Sender.NewRow(TRowSpacing.rsNormal, RowFrame);
                    RowFrame.get_Cells(3).Borders = default(TBorderSet);
                    RowFrame.get_Cells(4).Borders = default(TBorderSet);
                    // Cells 1 and 2 get top, left and right borders again for the row before last
                    // year's figures. That row and the spacer below it both end with RowFrame, so
                    // each draws a top line over the two columns.
                    RowFrame.get_Cells(2).Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsRight;
                    RowFrame.get_Cells(1).Borders = TBorderSet.bsLeft | TBorderSet.bsTop | TBorderSet.bsRight;
                    Sender.TextPrint(ErrNotationLines[21], 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                    Sender.NumberPrint((double)ErrOnPosts.SumDevErrorBeforeConsideringLastYear.Value, (double)(RowFrame.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NumberPrint((double)ErrOnPosts.SumClassErrorBeforeConsideringLastYear.Value, (double)(RowFrame.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NewRow(TRowSpacing.rsNormal, RowFrame);
                    Sender.NewRow(TRowSpacing.rsCustom, 9, RowFrame);
                    Sender.TextPrint(ErrNotationLines[9], 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                    Sender.NumberPrint((double)ErrOnPosts.SumDevErrorsFromPrevYear.Value, (double)(RowFrame.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NumberPrint((double)ErrOnPosts.SumClassErrorsFromPrevYear.Value, (double)(RowFrame.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    // The rows for figures from the previous year and for the summed errors end
                    // with RowFrame2. That frame draws only vertical lines, so these rows join
                    // with no rule between them.
                    Sender.NewRow(TRowSpacing.rsNormal, RowFrame2);
                    Sender.NewRow(TRowSpacing.rsCustom, 9, RowFrame);
                    Sender.TextPrint(ErrNotationLines[10], 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                    Sender.NumberPrint((double)ErrOnPosts.SumDevError.Value, (double)(RowFrame.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NumberPrint((double)ErrOnPosts.SumClassError.Value, (double)(RowFrame.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NewRow(TRowSpacing.rsNormal, RowFrame2);
                    Sender.TextPrint(ErrNotationLines[11], 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                    Sender.NumberPrint((double)ErrOnPosts.AcceptedDevError.Value, (double)(RowFrame.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NumberPrint((double)ErrOnPosts.AcceptedClassError.Value, (double)(RowFrame.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    // The accepted-error row ends with RowFrame, which draws the top line over
                    // cells 1 and 2; the spacer below then starts a separate box for the margin
                    // row.
                    Sender.NewRow(TRowSpacing.rsNormal, RowFrame);
                    Sender.NewRow(TRowSpacing.rsCustom, 9, RowFrame);
                    // Bottom borders on RowFrame2's cells 1 and 2 close the box under the margin
                    // row, which is the last row of the grid.
                    RowFrame2.get_Cells(1).Borders = TBorderSet.bsLeft | TBorderSet.bsBottom;
                    RowFrame2.get_Cells(2).Borders = TBorderSet.bsLeft | TBorderSet.bsRight | TBorderSet.bsBottom;
                    Sender.TextPrint(ErrNotationLines[12], 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                    Sender.NumberPrint((double)ErrOnPosts.MarginDevError.Value, (double)(RowFrame.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NumberPrint((double)ErrOnPosts.MarginClassError.Value, (double)(RowFrame.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, Fmt);
                    Sender.NewRow(TRowSpacing.rsNormal, RowFrame2);
                    // A null-frame row ends the grid without borders.
                    Sender.NewRow(TRowSpacing.rsNormal, (TCyveviaRowFrame)null);
                    // The free-text note is read from the model at BasicAddress plus "/note". It
                    // is printed as a memo under caption 22 only when both the note text and that
                    // caption line exist.
                    MyStr = ((TStrMd)Sender.MM.GetModelWithAddress(BasicAddress + "/" + "note")).Value;
                    if ((ErrNotationLines.Count > 22) && (string.CompareOrdinal(MyStr, "") != 0))
                    {
                        Sender.PrintMemo(ErrNotationLines[22], MyStr);
                    }
                    // Custom spacing of 23 separates the note from the attachment list.
                    Sender.NewRow(TRowSpacing.rsCustom, 23);
                    Sender.PrintAttachmentList(MvFormItemMd);
                }
                finally
                {
                    // Frees the formatter, the label list, both frames and the error totals,
                    // whether printing finished or raised an exception.
                    Fmt.Free();
                    ErrNotationLines.Free();
                    RowFrame.Free();
                    RowFrame2.Free();
                    ErrOnPosts.Free();
                }

            }
            #region Invocation Infrastructure
            /// <summary>
            /// Factory used by the report machinery: builds a new TPrintErrorNotationSummary from
            /// the report name, app storage, form item and form address, all passed through
            /// unchanged.
            /// </summary>
            public override object __n44d8890f883820620ec58307(string ReportName,
               BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
               TMvFormItemMd MvFormItemMd,
               string FormAddress)
            {
                return new global::PrintErrorNotationSummaryUnit.TPrintErrorNotationSummary(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            #endregion

        }
        #endregion

    }
}
