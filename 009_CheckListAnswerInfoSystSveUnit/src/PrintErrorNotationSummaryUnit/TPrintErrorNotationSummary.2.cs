/*
 * Prints an error summary report for an audit printout: a table of error rows grouped by account,
 * read from a TTotalErrorOnPosts grid, followed by a framed block of totals. PrintBodyContent
 * receives the printout as Sender and does all output through it. Captions come by line index from
 * a text file loaded into MyMemo, column positions are derived from Sender's right margin, and
 * each row is closed with NewRow, sometimes with a row frame that draws cell borders. The error
 * table is printed first, then the optional page break, the totals block, the note and the
 * attachment list. The nested class ok creates printout instances through
 * __n44d8890f883820620ec58307, and its static constructor stores one ok in ok.bqn.
 */
namespace PrintErrorNotationSummaryUnit {
  using System;
  using Borland.Delphi;
  using System.Runtime.InteropServices;
  using Borland.Vcl;
  using BaseAppStorageUnit;
  using MvModelUnit;
  using ReportTypesUnit;
  using FrameTypesUnit;
  using CyveviaRowFrameUnit;
  using MemoTextSplitUnit;
  using FormatListUnit;
  using CyveviaFormattingUnit;
  using MvNavigationTreeUnit;
  using AuditPrint;
  using CompDataUnit;
  using MvErrorOnPostUnit;
  
  [Borland.Delphi.TUnitNameAttribute("PrintErrorNotationSummaryUnit")]
  public partial class TPrintErrorNotationSummary : AuditPrint.TAuditMvPrintout {
    /// <summary>
    /// Pairs PrintBodyContent with the creation method for TPrintErrorNotationSummary. Its
    /// constructor links it to that type's handle, and its static constructor creates the instance
    /// kept in bqn.
    /// </summary>
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public class ok : AuditPrint.TAuditMvPrintout.gm {
      /// <summary>
      /// Records TPrintErrorNotationSummary's type handle and takes FClassParent from gm.biu;
      /// neither field is declared in this class.
      /// </summary>
      public ok() {
        this.FInstanceTypeHandle = typeof(TPrintErrorNotationSummary).TypeHandle;
        FClassParent = AuditPrint.TAuditMvPrintout.gm.biu;
      }

      /// <summary>
      /// Lays out the report body in a fixed order: caption, table heading row, error rows with a
      /// subtotal after each account group, optional page break, totals block, note and attachment
      /// list. BasicAddress is used only to locate the note, and MvFormItemMd only for the
      /// attachment list. The five helper objects created before the try belong to this method and
      /// are freed in the finally block.
      /// </summary>
      override public void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Sender) {
        TCyveviaRowFrame CyveviaRow;
        // Running sums for the current account group: ring1 collects deviation, ring3
        // corr-deviation, ring2 class and ring4 corr-class. They are reset to 0 after each group's
        // subtotal.
        double ring1, ring2, ring3, ring4;
        int i;
        TCyveviaRowFrame MyCyveviaRowFrame3;
        String AccountNo;
        TMemoLines MemoLines;
        double E;
        TMemoLines MemoLines2;
        int j;
        TFormatFloat TFForm;
        TStringList MyMemo;
        // Column positions of the error table from left to right; char1 is the left edge, and the
        // others are counted back from the right margin.
        int char1, char2, char3, char4, char5, char6, char7, char8;
        TTotalErrorOnPosts TotalErrOnPost;
        String tx;
        // Holds MemoLines as object so it can be passed by ref to FreeAndNil, whose parameter here
        // is an object.
        System.Object temp_basis;
        double temp_basis1;
        double temp_basis2;
        double temp_basis3;
        double temp_basis4;

        // One number format shared by every NumberPrint call in this method, so the table and the
        // totals block format numbers the same way.
        TFForm = new TFormatFloat(TShowZero.ShowZeroValue, TShowThousandOptions.SeparateZime, "", false, TDecimalSeparator.UseComma, 0, 0, TFormatFloat.Types.fALWAYS);
        MyMemo = new TStringList();
        CyveviaRow = new TCyveviaRowFrame();
        MyCyveviaRowFrame3 = new TCyveviaRowFrame();
        // Supplies both the per-row grid AllErrorsGrid and each total printed in the block below;
        // it is built from Sender's AppStorageUnit.
        TotalErrOnPost = new TTotalErrorOnPosts(Sender.AppStorageUnit, null);
        try {
          // Captions are taken from this file by line index: 18, 13 to 17, 19, 23 and 24 for the
          // error table, 0 to 12, 20 and 21 for the totals block, and 22 for the note heading.
          AuditPrint.Units.AuditPrint.FillStringListFromFile(MyMemo, "ErrorNotationSummary.txt");
          // Columns have fixed widths counted back from the right margin. With a margin of 180,
          // char8 down to char2 are 180, 164, 147, 130, 113, 96 and 74, and char1 stays 0 for the
          // text column. char2 is left-aligned for the X mark; char3 to char8 hold right-aligned
          // numbers.
          char8 = Sender.GlueToRightMargin();
          char7 = char8 - 16;
          char6 = char7 - 17;
          char5 = char6 - 17;
          char4 = char5 - 17;
          char3 = char4 - 17;
          char2 = char3 - 22;
          char1 = 0;
          // Captions read here are guarded by a count check, so a shorter file leaves the caption
          // out instead of indexing past the end; index 18 needs at least 19 lines.
          if (MyMemo.Count > 18) {
            Sender.TextPrint(MyMemo.get_Strings(18), char1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabLeft);
            Sender.NewRow(TRowSpacing.LineSpace);
          }
          // Heading row of the table, printed in bold. Indexes 23 and 24 print as empty text when
          // the file is too short to contain them.
          if (MyMemo.Count > 17) {
            Sender.TextPrint(MyMemo.get_Strings(13), char1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.TabLeft);
            Sender.TextPrint(MyMemo.get_Strings(14), char2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.TabLeft);
            Sender.TextPrint(MyMemo.Count > 23 ? MyMemo.get_Strings(23) : "", char3, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.TabRight);
            Sender.TextPrint(MyMemo.Count > 24 ? MyMemo.get_Strings(24) : "", char4, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.TabRight);
            Sender.TextPrint(MyMemo.get_Strings(15), char5, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.TabRight);
            Sender.TextPrint(MyMemo.get_Strings(16), char6, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.TabRight);
            Sender.TextPrint(MyMemo.get_Strings(17), char7, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.TabRight);
            Sender.TextPrint(MyMemo.get_Strings(16), char8, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.TabRight);
            Sender.NewRow(TRowSpacing.LineSpace, null);
          }
          // AccountNo holds the post value of the group being printed, and it starts empty.
          AccountNo = "";
          ring1 = 0;
          ring2 = 0;
          ring3 = 0;
          ring4 = 0;
          int ring9 = 0;
          // ring10 is the last row index. With an empty grid it is -1, so the loop body never runs
          // and the closing subtotal after the loop prints 0 in both columns.
          int ring10 = TotalErrOnPost.AllErrorsGrid.RowCount() - 1;
          for (i = ring9; i<=ring10; ) {
            // A new group heading is printed when this call on AccountNo and the row's post value
            // returns non-zero. Rows are handled in grid order, so the groups follow that order.
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(AccountNo, ((TStrMd)(((TColMd)(((TMd)(TotalErrOnPost.AllErrorsGrid)).GetModelWithAddress("post"))).get_Value(i))).Value) != 0) {
              // Row 0 has no finished group before it, so no subtotal is printed there. Otherwise
              // the previous group's subtotal goes under the deviation and class columns as
              // deviation minus corrected deviation and class minus corrected class. For example,
              // deviations 100 and 50 with corrected deviations 30 and 0 give 120.
              if (i != 0) {
                if (MyMemo.Count > 19) {
                  Sender.TextPrint(MyMemo.get_Strings(19), char1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabLeft);
                }
                Sender.NumberPrint((double)(ring1-ring3), (double)char5, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.TabRight, TFForm);
                Sender.NumberPrint((double)(ring2-ring4), (double)char7, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.TabRight, TFForm);
                Sender.NewRow(TRowSpacing.LineSpace);
                Sender.NewRow(TRowSpacing.EmptyLnNumDotLine, 6);
                // The sums are cleared only after the subtotal is printed, so each group starts
                // again from zero.
                ring2 = 0;
                ring1 = 0;
                ring3 = 0;
                ring4 = 0;
              }
              // Stores the new group's post and prints its visual post and name from
              // TAccountConnections in bold on a row of its own, above the group's first error
              // row.
              AccountNo = ((TStrMd)(((TColMd)(((TMd)(TotalErrOnPost.AllErrorsGrid)).GetModelWithAddress("post"))).get_Value(i))).Value;
              Sender.TextPrint(CompDataUnit.TAccountConnections.GetVisualPostAndName(Sender.AppStorageUnit, AccountNo), char1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.TabLeft);
              Sender.NewRow(TRowSpacing.LineSpace);
            }
            // The row's text is split from char1 with 70 in the argument place where the totals
            // headings below pass the column width E. Only the first piece shares the row with the
            // numbers; the rest follow beneath it.
            tx = ((TStrMd)(((TColMd)(((TMd)(TotalErrOnPost.AllErrorsGrid)).GetModelWithAddress("text"))).get_Value(i))).Value;
            MemoLines = Sender.LongTextSplit(tx, char1, 70, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
            // When the split yields no lines, an empty string is printed in the text column
            // instead.
            if ((MemoLines.Count > 0)) {
              Sender.TextPrint(MemoLines.get_Items(0).JustGetText(), char1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabLeft);
            }
            else {
              Sender.TextPrint("", char1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabLeft);
            }
            // The value-diff flag is shown as X in the char2 column, or as a blank.
            if (((TBoolMd)(((TColMd)(((TMd)(TotalErrOnPost.AllErrorsGrid)).GetModelWithAddress("value-diff"))).get_Value(i))).Value) {
              Sender.TextPrint("X", char2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabLeft);
            }
            else {
              Sender.TextPrint(" ", char2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabLeft);
            }
            // Each number column is read from its named grid column at row i and printed at its
            // position; E carries the integer value as a double. sizeofsel and population are only
            // printed, while the four columns after them also feed the group sums.
            E = ((TIntMd)(((TColMd)(((TMd)(TotalErrOnPost.AllErrorsGrid)).GetModelWithAddress("sizeofsel"))).get_Value(i))).Value;
            Sender.NumberPrint(E, char3, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
            E = ((TIntMd)(((TColMd)(((TMd)(TotalErrOnPost.AllErrorsGrid)).GetModelWithAddress("population"))).get_Value(i))).Value;
            Sender.NumberPrint(E, char4, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
            E = ((TIntMd)(((TColMd)(((TMd)(TotalErrOnPost.AllErrorsGrid)).GetModelWithAddress("deviation"))).get_Value(i))).Value;
            // ring1 collects deviation; the subtotal later subtracts ring3, which is collected
            // from corr-deviation two columns further on.
            temp_basis1 = ring1 + E;
            ring1 = temp_basis1;
            Sender.NumberPrint(E, char5, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
            E = ((TIntMd)(((TColMd)(((TMd)(TotalErrOnPost.AllErrorsGrid)).GetModelWithAddress("corr-deviation"))).get_Value(i))).Value;
            temp_basis2 = ring3 + E;
            ring3 = temp_basis2;
            Sender.NumberPrint(E, char6, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
            E = ((TIntMd)(((TColMd)(((TMd)(TotalErrOnPost.AllErrorsGrid)).GetModelWithAddress("class"))).get_Value(i))).Value;
            // ring2 collects class and is paired with ring4 from corr-class for the second
            // subtotal figure.
            temp_basis3 = ring2 + E;
            ring2 = temp_basis3;
            Sender.NumberPrint(E, char7, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
            E = ((TIntMd)(((TColMd)(((TMd)(TotalErrOnPost.AllErrorsGrid)).GetModelWithAddress("corr-class"))).get_Value(i))).Value;
            temp_basis4 = ring4 + E;
            ring4 = temp_basis4;
            Sender.NumberPrint(E, char8, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
            Sender.NewRow(TRowSpacing.LineSpace);
            // Continuation pieces of the split text, from index 1 on, each go on a new row at
            // char1 after the numbers row is closed. With one piece or none this loop does not
            // run.
            int ring5 = 1;
            int ring6 = MemoLines.Count - 1;
            for (j = ring5; j<=ring6; ) {
              Sender.TextPrint(MemoLines.get_Items(j).JustGetText(), char1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabLeft);
              Sender.NewRow(TRowSpacing.LineSpace);
              j = j + 1;
            }
            // The split result is created for this row and freed here before the next row;
            // MemoLines then gets the value FreeAndNil left in temp_basis.
            temp_basis = MemoLines;
            Borland.Vcl.Units.SysUtils.FreeAndNil(ref temp_basis);
            MemoLines = ((TMemoLines)(temp_basis));
            i = i + 1;
          }
          // The last group is not followed by a change of account, so its subtotal is printed
          // after the loop in the same way as the others.
          if (MyMemo.Count > 19) {
            Sender.TextPrint(MyMemo.get_Strings(19), char1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabLeft);
          }
          Sender.NumberPrint((double)(ring1-ring3), (double)char5, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.TabRight, TFForm);
          Sender.NumberPrint((double)(ring2-ring4), (double)char7, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.TabRight, TFForm);
          Sender.NewRow(TRowSpacing.LineSpace);
          // Closes the table with a spacer row before the optional page break.
          Sender.NewRow(TRowSpacing.EmptyLnNumDotLine, 14);
          // A new page is started before the totals block only when GetIfPageBreaks returns true.
          if (RePaths.Units.RePaths.GetIfPageBreaks()) {
            Sender.NewPage();
          }
          // Totals frame: the label column takes 35% of the right margin, and the rest is split
          // into four equal value columns. With a margin of 160, cell 0 ends at 56, E is 26, and
          // cells 1 to 4 end at 82, 108, 134 and 160. E is reused below as the heading width and,
          // halved, to centre headings.
          CyveviaRow.Columns = 5;
          CyveviaRow.get_Cells(0).EndPosition = (int)System.Math.Round((double)(Sender.GlueToRightMargin() * 0.35));
          E = (Sender.GlueToRightMargin()-CyveviaRow.get_Cells(0).EndPosition) / 4;
          CyveviaRow.get_Cells(1).EndPosition = (int)((int)CyveviaRow.get_Cells(0).EndPosition + E);
          CyveviaRow.get_Cells(2).EndPosition = (int)((int)CyveviaRow.get_Cells(1).EndPosition + E);
          CyveviaRow.get_Cells(3).EndPosition = (int)((int)CyveviaRow.get_Cells(2).EndPosition + E);
          CyveviaRow.get_Cells(4).EndPosition = (int)((int)CyveviaRow.get_Cells(3).EndPosition + E);
          // Cells 1 to 3 share one border set and cell 4 gets another; cell 0, the label column,
          // is not assigned one here.
          CyveviaRow.get_Cells(1).Borders = TBorderSet.Borders0078;
          CyveviaRow.get_Cells(2).Borders = TBorderSet.Borders0078;
          CyveviaRow.get_Cells(3).Borders = TBorderSet.Borders0078;
          CyveviaRow.get_Cells(4).Borders = TBorderSet.Borders0007108;
          // The second row frame reuses the first three cell ends of CyveviaRow, so its columns
          // line up with the current-year columns. It draws only those two columns for the rows
          // that have no earlier-year figures.
          MyCyveviaRowFrame3.Columns = 4;
          MyCyveviaRowFrame3.get_Cells(0).EndPosition = CyveviaRow.get_Cells(0).EndPosition;
          MyCyveviaRowFrame3.get_Cells(1).EndPosition = CyveviaRow.get_Cells(1).EndPosition;
          MyCyveviaRowFrame3.get_Cells(2).EndPosition = CyveviaRow.get_Cells(2).EndPosition;
          MyCyveviaRowFrame3.get_Cells(3).Borders = TBorderSet.Borders07;
          MyCyveviaRowFrame3.get_Cells(2).Borders = TBorderSet.Borders028;
          MyCyveviaRowFrame3.get_Cells(1).Borders = TBorderSet.Borders028;
          MyCyveviaRowFrame3.get_Cells(0).Borders = TBorderSet.Borders03;
          // Captions 0 and 1 are centred on the ends of cells 1 and 3, at 82 and 134 with a margin
          // of 160, so each one sits over a pair of value columns.
          Sender.TextPrint(MyMemo.get_Strings(0), CyveviaRow.get_Cells(1).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabCenter);
          Sender.TextPrint(MyMemo.get_Strings(1), CyveviaRow.get_Cells(3).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabCenter);
          Sender.NewRow(TRowSpacing.LineSpace);
          // Headings 2 and 3 are split to one column width E. Heading 2 goes in columns 1 and 3
          // and heading 3 in columns 2 and 4, each centred half a column past the previous cell
          // end: 69, 95, 121 and 147 with a margin of 160.
          MemoLines = Sender.LongTextSplit(MyMemo.get_Strings(2), 0, E, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
          MemoLines2 = Sender.LongTextSplit(MyMemo.get_Strings(3), 0, E, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
          try {
            // Runs to the longer of the two splits. The shorter split leaves its columns empty on
            // the extra rows, so both headings end on the same row.
            for (i = 0; (i < MemoLines.Count || i < MemoLines2.Count); i = i + 1) {
              if ((i < MemoLines.Count)) {
                Sender.TextPrint(MemoLines.get_Items(i).JustGetText(), CyveviaRow.get_Cells(0).EndPosition + (int)(E / 2), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabCenter);
                Sender.TextPrint(MemoLines.get_Items(i).JustGetText(), CyveviaRow.get_Cells(2).EndPosition + (int)(E / 2), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabCenter);
              }
              if ((i < MemoLines2.Count)) {
                Sender.TextPrint(MemoLines2.get_Items(i).JustGetText(), CyveviaRow.get_Cells(1).EndPosition + (int)(E / 2), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabCenter);
                Sender.TextPrint(MemoLines2.get_Items(i).JustGetText(), CyveviaRow.get_Cells(3).EndPosition + (int)(E / 2), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabCenter);
              }
              Sender.NewRow(TRowSpacing.LineSpace);
            }
          }
          finally {
            // Both splits are freed even if printing a heading throws.
            MemoLines.Free();
            MemoLines2.Free();
          }
          // Each totals row prints its label at 0, then figures right-aligned one unit left of a
          // cell end, so they sit just inside the cell. Columns 1 and 2 hold the plain sums and
          // columns 3 and 4 the _PrevYears sums. NewRow with CyveviaRow closes the row with that
          // frame.
          Sender.TextPrint(MyMemo.get_Strings(4), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabLeft);
          Sender.NumberPrint((double)(TotalErrOnPost.SumConfirmedDevError.Value), (double)(CyveviaRow.get_Cells(1).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NumberPrint((double)(TotalErrOnPost.SumConfirmedClassError.Value), (double)(CyveviaRow.get_Cells(2).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NumberPrint((double)(TotalErrOnPost.SumConfirmedDevError_PrevYears.Value), (double)(CyveviaRow.get_Cells(3).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NumberPrint((double)(TotalErrOnPost.SumConfirmedClassError_PrevYears.Value), (double)(CyveviaRow.get_Cells(4).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NewRow(TRowSpacing.LineSpace, CyveviaRow);
          Sender.TextPrint(MyMemo.get_Strings(5), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabLeft);
          Sender.NumberPrint((double)(TotalErrOnPost.SumCorrectedDevError.Value), (double)(CyveviaRow.get_Cells(1).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NumberPrint((double)(TotalErrOnPost.SumCorrectedClassError.Value), (double)(CyveviaRow.get_Cells(2).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NumberPrint((double)(TotalErrOnPost.SumCorrectedDevError_PrevYears.Value), (double)(CyveviaRow.get_Cells(3).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NumberPrint((double)(TotalErrOnPost.SumCorrectedClassError_PrevYears.Value), (double)(CyveviaRow.get_Cells(4).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NewRow(TRowSpacing.LineSpace, CyveviaRow);
          Sender.TextPrint(MyMemo.get_Strings(6), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabLeft);
          Sender.NumberPrint((double)(TotalErrOnPost.SumValueDifferencesDevError.Value), (double)(CyveviaRow.get_Cells(1).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NumberPrint((double)(TotalErrOnPost.SumValueDifferencesClassError.Value), (double)(CyveviaRow.get_Cells(2).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NumberPrint((double)(TotalErrOnPost.SumValueDifferencesDevError_PrevYears.Value), (double)(CyveviaRow.get_Cells(3).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NumberPrint((double)(TotalErrOnPost.SumValueDifferencesClassError_PrevYears.Value), (double)(CyveviaRow.get_Cells(4).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NewRow(TRowSpacing.LineSpace, CyveviaRow);
          Sender.TextPrint(MyMemo.get_Strings(7), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabLeft);
          Sender.NumberPrint((double)(TotalErrOnPost.SumCorrectedValueDifferencesDevError.Value), (double)(CyveviaRow.get_Cells(1).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NumberPrint((double)(TotalErrOnPost.SumCorrectedValueDifferencesClassError.Value), (double)(CyveviaRow.get_Cells(2).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NumberPrint((double)(TotalErrOnPost.SumCorrectedValueDifferencesDevError_PrevYears.Value), (double)(CyveviaRow.get_Cells(3).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NumberPrint((double)(TotalErrOnPost.SumCorrectedValueDifferencesClassError_PrevYears.Value), (double)(CyveviaRow.get_Cells(4).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NewRow(TRowSpacing.LineSpace, CyveviaRow);
          Sender.TextPrint(MyMemo.get_Strings(8), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabLeft);
          Sender.NumberPrint((double)(TotalErrOnPost.SumRemainingDevError.Value), (double)(CyveviaRow.get_Cells(1).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NumberPrint((double)(TotalErrOnPost.SumRemainingClassError.Value), (double)(CyveviaRow.get_Cells(2).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NumberPrint((double)(TotalErrOnPost.SumRemainingDevError_PrevYears.Value), (double)(CyveviaRow.get_Cells(3).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NumberPrint((double)(TotalErrOnPost.SumRemainingClassError_PrevYears.Value), (double)(CyveviaRow.get_Cells(4).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NewRow(TRowSpacing.LineSpace, CyveviaRow);
          // Cells 3 and 4 get another border set for the spacer row. The estimated-error row that
          // follows carries a figure in column 1 only.
          CyveviaRow.get_Cells(3).Borders = TBorderSet.Borders00001;
          CyveviaRow.get_Cells(4).Borders = TBorderSet.Borders00001;
          Sender.NewRow(TRowSpacing.EmptyLnNumDotLine, 9, CyveviaRow);
          Sender.TextPrint(MyMemo.get_Strings(20), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabLeft);
          Sender.NumberPrint((double)(TotalErrOnPost.SumEstimatedDevError.Value), (double)(CyveviaRow.get_Cells(1).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          // Before the estimated row is closed, cells 2 to 4 are set to Borders0 and cell 1 to
          // Borders028, matching its single figure.
          CyveviaRow.get_Cells(3).Borders = TBorderSet.Borders0;
          CyveviaRow.get_Cells(4).Borders = TBorderSet.Borders0;
          CyveviaRow.get_Cells(2).Borders = TBorderSet.Borders0;
          CyveviaRow.get_Cells(1).Borders = TBorderSet.Borders028;
          Sender.NewRow(TRowSpacing.LineSpace, CyveviaRow);
          CyveviaRow.get_Cells(3).Borders = TBorderSet.Borders0;
          CyveviaRow.get_Cells(4).Borders = TBorderSet.Borders0;
          // The next row has figures in columns 1 and 2 only. Those two cells get the border set
          // that cell 4 had in the rows above, and cells 3 and 4 stay at Borders0.
          CyveviaRow.get_Cells(2).Borders = TBorderSet.Borders0007108;
          CyveviaRow.get_Cells(1).Borders = TBorderSet.Borders0007108;
          Sender.TextPrint(MyMemo.get_Strings(21), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabLeft);
          Sender.NumberPrint((double)(TotalErrOnPost.SumDevErrorBeforeConsideringLastYear.Value), (double)(CyveviaRow.get_Cells(1).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NumberPrint((double)(TotalErrOnPost.SumClassErrorBeforeConsideringLastYear.Value), (double)(CyveviaRow.get_Cells(2).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NewRow(TRowSpacing.LineSpace, CyveviaRow);
          Sender.NewRow(TRowSpacing.EmptyLnNumDotLine, 9, CyveviaRow);
          // From here on, rows carry only columns 1 and 2: errors from the previous year, the
          // total, the accepted error and the margin.
          Sender.TextPrint(MyMemo.get_Strings(9), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabLeft);
          Sender.NumberPrint((double)(TotalErrOnPost.SumDevErrorsFromPrevYear.Value), (double)(CyveviaRow.get_Cells(1).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NumberPrint((double)(TotalErrOnPost.SumClassErrorsFromPrevYear.Value), (double)(CyveviaRow.get_Cells(2).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          // Rows using the second frame get their borders from it instead of CyveviaRow. The
          // numbers are still placed by CyveviaRow's cell ends, which are the same for the first
          // three cells.
          Sender.NewRow(TRowSpacing.LineSpace, MyCyveviaRowFrame3);
          Sender.NewRow(TRowSpacing.EmptyLnNumDotLine, 9, CyveviaRow);
          Sender.TextPrint(MyMemo.get_Strings(10), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabLeft);
          // The total row is closed with the second frame, like the previous-year row, while the
          // spacer rows around it use CyveviaRow.
          Sender.NumberPrint((double)(TotalErrOnPost.SumDevError.Value), (double)(CyveviaRow.get_Cells(1).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NumberPrint((double)(TotalErrOnPost.SumClassError.Value), (double)(CyveviaRow.get_Cells(2).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NewRow(TRowSpacing.LineSpace, MyCyveviaRowFrame3);
          Sender.TextPrint(MyMemo.get_Strings(11), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabLeft);
          Sender.NumberPrint((double)(TotalErrOnPost.AcceptedDevError.Value), (double)(CyveviaRow.get_Cells(1).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NumberPrint((double)(TotalErrOnPost.AcceptedClassError.Value), (double)(CyveviaRow.get_Cells(2).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NewRow(TRowSpacing.LineSpace, CyveviaRow);
          Sender.NewRow(TRowSpacing.EmptyLnNumDotLine, 9, CyveviaRow);
          // For the margin row, cells 1 and 2 of the second frame are switched to other border
          // sets before it is closed; the frame is not used again after this row.
          MyCyveviaRowFrame3.get_Cells(1).Borders = TBorderSet.Borders036;
          MyCyveviaRowFrame3.get_Cells(2).Borders = TBorderSet.Borders01236;
          Sender.TextPrint(MyMemo.get_Strings(12), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabLeft);
          Sender.NumberPrint((double)(TotalErrOnPost.MarginDevError.Value), (double)(CyveviaRow.get_Cells(1).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NumberPrint((double)(TotalErrOnPost.MarginClassError.Value), (double)(CyveviaRow.get_Cells(2).EndPosition-1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.TabRight, TFForm);
          Sender.NewRow(TRowSpacing.LineSpace, MyCyveviaRowFrame3);
          Sender.NewRow(TRowSpacing.LineSpace, null);
          // The note is read from Sender.MM at BasicAddress followed by /note. It is printed under
          // caption 22 only when the file has more than 22 lines and this call on tx and an empty
          // string returns non-zero.
          tx = ((TStrMd)(Sender.MM.GetModelWithAddress(BasicAddress + "/" + "note"))).Value;
          if (MyMemo.Count > 22 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(tx, "") != 0) {
            Sender.PrintMemo(MyMemo.get_Strings(22), tx);
          }
          // A spacer row separates the note from the attachment list of MvFormItemMd, which ends
          // the body.
          Sender.NewRow(TRowSpacing.EmptyLnNumDotLine, 23);
          Sender.PrintAttachmentList(MvFormItemMd);
        }
        finally {
          // Frees the five objects created before the try, whether the body completes or throws.
          TFForm.Free();
          MyMemo.Free();
          CyveviaRow.Free();
          MyCyveviaRowFrame3.Free();
          TotalErrOnPost.Free();
        }
      }

      /// <summary>
      /// Creates a new TPrintErrorNotationSummary from the four arguments, passed on unchanged, and
      /// returns it as object.
      /// </summary>
      override public object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) {
        return new TPrintErrorNotationSummary(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
      }

      /// <summary>
      /// Runs once for the type: stores a new ok in bqn, then runs TPrintErrorNotationSummary's
      /// static constructor so that type is initialized as well.
      /// </summary>
      static ok() {
        TPrintErrorNotationSummary.ok.bqn = new TPrintErrorNotationSummary.ok();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintErrorNotationSummary).TypeHandle);
      }

    }
  }
}
