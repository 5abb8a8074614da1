/*
 * Prints audit risk tables and a control grid through the row-based printing inherited from
 * TAuditPrintout. PrintRisks reads heading texts from a text file and walks every entry in FList
 * three times, once per risk kind (special, normal, control). It draws three-column bordered
 * tables for the first two kinds and a one-column table for the third. PrintControlGrid fetches a
 * grid model by address and prints its description, planned and posts cells as three wrapped
 * columns per grid row. In both methods, text is placed with TextPrint at an x position and then
 * committed with NewRow and a row frame, so a frame's borders must be set before the NewRow that
 * uses them.
 */
namespace PrintReportGeneratorUnit {
  using System;
  using Borland.Delphi;
  using Borland.Vcl;
  using AuditReportGeneratorUnit;
  using AuditStorageUnit;
  using BaseAppStorageUnit;
  using FrameTypesUnit;
  using MemoTextSplitUnit;
  using CyveviaRowFrameUnit;
  using MvModelUnit;
  using MvUtilsUnit;
  using ReportTypesUnit;
  using TFrame = FrameTypesUnit.TFrame;

  /// <summary>
  /// The print report generator.
  /// </summary>
  public partial class TPrintReportGenerator : AuditPrint.TAuditPrintout {
    /// <summary>
    /// The print risks.
    /// </summary>
    /// <param name="TestIfOwnDoc">
    /// The test if own doc.
    /// </param>
    internal void PrintRisks(bool TestIfOwnDoc) {
      CyveviaRowFrameUnit.TCyveviaRowFrame Frame;
      int i;
      TReportGeneratorData GeneratorData = null;
      TReportGeneratorRisk ThisRisk;
      TMemoLines L;
      TMemoLines M1;
      CyveviaRowFrameUnit.TCyveviaRowFrame FrameColumnHeader;
      ThisRisk = null;
      // Three cells end at 100, 140 and 160, and each column's text starts 2 past the previous
      // end, giving x 2, 102 and 142. Only the last cell draws a right border, so neighbouring
      // cells share one vertical line.
      Frame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
      Frame.Columns = 3;
      Frame.Cells[0].EndPosition = 100;
      Frame.Cells[0].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | (TFrame.abtop | TFrame.abbottom)));
      Frame.Cells[1].EndPosition = 140;
      Frame.Cells[1].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | (TFrame.abtop | TFrame.abbottom)));
      Frame.Cells[2].EndPosition = 160;
      Frame.Cells[2].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | (TFrame.abright | (TFrame.abtop | TFrame.abbottom))));
      // A single cell spanning the full 160 width, used by the control-risk table, where each risk
      // text takes the whole row.
      FrameColumnHeader = new CyveviaRowFrameUnit.TCyveviaRowFrame();
      FrameColumnHeader.Columns = 1;
      FrameColumnHeader.Cells[0].EndPosition = 160;
      FrameColumnHeader.Cells[0].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | (TFrame.abright | (TFrame.abtop | TFrame.abbottom))));
      int Param;
      int Index;
      int length;
      // Holds the heading texts read from the risk text file; the lines at indexes 0 to 6 are used
      // below.
      Borland.Vcl.TStringList SL1 = new Borland.Vcl.TStringList();
      try {
        AuditPrint.Units.AuditPrint.FillStringListFromFile(SL1, "ReportGeneratorRisk.txt");
        // If the file yields too few lines, the method prints nothing at all, not even the
        // headline.
        if (SL1.Count > 5) {
          // The headline appears only when the risks are printed as their own document.
          if (TestIfOwnDoc) {
            this.PrintHeadline(SL1.Strings[0]);
          }
          // AnythingInFieldsBegin and AnythingInFieldsEnd bracket each of the three tables; this
          // pair encloses the special-risk table and its trailing gap.
          this.AnythingInFieldsBegin();
          // Column headings at x 2, 102 and 142, taken from strings 1, 2 and 6.
          this.TextPrint(SL1.Strings[1], 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afTableHeader), ReportTypesUnit.TTabAlignment.taLeft);
          this.TextPrint(SL1.Strings[2], Frame.Cells[0].EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afTableHeader), ReportTypesUnit.TTabAlignment.taLeft);
          this.TextPrint(SL1.Strings[6], Frame.Cells[1].EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afTableHeader), ReportTypesUnit.TTabAlignment.taLeft);
          // With no entries in FList, the heading row keeps a full box.
          if (this.FList.Count == 0) {
            Frame.Cells[0].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | (TFrame.abtop | TFrame.abbottom)));
            Frame.Cells[1].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | (TFrame.abtop | TFrame.abbottom)));
            Frame.Cells[2].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | (TFrame.abright | (TFrame.abtop | TFrame.abbottom))));
          }
          this.NewRow(ReportTypesUnit.TRowSpacing.rsNone, Frame);
          // Set to true as soon as any body row of this table is committed, and used after the
          // loop to decide whether an empty closing row is still needed.
          bool IsFirst = false;
          for (Param = 0; Param <= this.FList.Count - 1; Param++) {
            GeneratorData = this.FList[Param];
            for (i = 0; i <= GeneratorData.Risks.Count - 1; i++) {
              ThisRisk = GeneratorData.Risks[i];
              // This pass prints special risks only; the normal and control passes below filter
              // the same lists by their own kind.
              if (ThisRisk.Kind == AuditReportGeneratorUnit.TReportGeneratorRiskKind.rgrkSpecial) {
                // The risk text is prefixed with the entry's Header and ": ", then wrapped between
                // x 2 and 98; the posts are wrapped between 102 and 138.
                L = this.LongTextSplit((GeneratorData.Header + (": " + ThisRisk.Text)), 2, (Frame.Cells[0].EndPosition - 2), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), false);
                M1 = this.LongTextSplit(ThisRisk.Posts, (Frame.Cells[0].EndPosition + 2), (Frame.Cells[1].EndPosition - 2), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), false);
                try {
                  // The claim text is printed once, on the first row of the risk, at x 142. Its
                  // width is the right margin minus 142, so a margin at 160 leaves 18.
                  this.TextPrint(FormatClaim(this, ThisRisk.AccountClaimRefs), Frame.Cells[1].EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), ReportTypesUnit.TTabAlignment.taLeft, (this.GlueToRightMargin() - Frame.Cells[1].EndPosition) - 2);
                  // The risk takes as many rows as the longer of the two splits. For example, 3
                  // text lines and 1 posts line give 3 rows, and the posts column gets empty text
                  // on rows 2 and 3.
                  length = Borland.Vcl.Units.Math.Max(L.Count, M1.Count);
                  for (Index = 0; Index <= length - 1; Index++) {
                    if (Index < L.Count) {
                      this.TextPrint(L.Items[Index].JustGetText(), 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), ReportTypesUnit.TTabAlignment.taLeft, -1, null, true);
                    } else {
                      this.TextPrint("", 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), ReportTypesUnit.TTabAlignment.taLeft, -1, null, false);
                    }
                    if (Index < M1.Count) {
                      this.TextPrint(M1.Items[Index].JustGetText(), (Frame.Cells[0].EndPosition + 2), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), ReportTypesUnit.TTabAlignment.taLeft, -1, null, true);
                    } else {
                      this.TextPrint("", (Frame.Cells[0].EndPosition + 2), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), ReportTypesUnit.TTabAlignment.taLeft, -1, null, false);
                    }
                    // Inner rows draw only vertical lines, so the wrapped lines of one risk read
                    // as a single cell.
                    Frame.Cells[0].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft));
                    Frame.Cells[1].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft));
                    Frame.Cells[2].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | TFrame.abright));
                    // The last row of a risk adds bottom borders, which closes the risk before the
                    // next one starts.
                    if ((Index == (length - 1))) {
                      Frame.Cells[0].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | TFrame.abbottom));
                      Frame.Cells[1].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | TFrame.abbottom));
                      Frame.Cells[2].Borders = ((FrameTypesUnit.TBorderSet)((TFrame.abbottom | TFrame.ableft) | TFrame.abright));
                    }
                    this.NewRow(ReportTypesUnit.TRowSpacing.rsNone, Frame);
                    IsFirst = true;
                  }
                } finally {
                  L.Free();
                }
              }
            }
          }
          // The closing row is drawn as a full box.
          Frame.Cells[0].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | (TFrame.abtop | TFrame.abbottom)));
          Frame.Cells[1].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | (TFrame.abtop | TFrame.abbottom)));
          Frame.Cells[2].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | (TFrame.abtop | (TFrame.abright | TFrame.abbottom))));
          // When no special risk produced a row, one empty boxed row is committed so the table
          // body is not left open under its heading.
          if (!IsFirst) {
            this.NewRow(ReportTypesUnit.TRowSpacing.rsNone, Frame);
          }
          // A gap of 6 with no frame separates the special table from the normal one.
          this.NewRow(ReportTypesUnit.TRowSpacing.rsSpecifiedDist, 6, null);
          this.AnythingInFieldsEnd();
          // The second table holds normal risks.
          this.AnythingInFieldsBegin();
          Frame.Cells[0].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | (TFrame.abtop | TFrame.abbottom)));
          Frame.Cells[1].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | (TFrame.abtop | TFrame.abbottom)));
          Frame.Cells[2].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | (TFrame.abright | (TFrame.abbottom | TFrame.abtop))));
          // The headings are printed here only in an own document. In an embedded document, each
          // normal risk with posts gets its own heading row further down.
          if (TestIfOwnDoc) {
            this.TextPrint(SL1.Strings[3], 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afTableHeader), ReportTypesUnit.TTabAlignment.taLeft);
            this.TextPrint(SL1.Strings[2], Frame.Cells[0].EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afTableHeader), ReportTypesUnit.TTabAlignment.taLeft);
            this.TextPrint(SL1.Strings[6], Frame.Cells[1].EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afTableHeader), ReportTypesUnit.TTabAlignment.taLeft);
          }
          if (this.FList.Count == 0) {
            Frame.Cells[0].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | (TFrame.abtop | TFrame.abbottom)));
            Frame.Cells[1].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | (TFrame.abtop | TFrame.abbottom)));
            Frame.Cells[2].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | (TFrame.abright | (TFrame.abtop | TFrame.abbottom))));
          }
          // This commits the heading row. In an embedded document no text was placed, so it
          // commits a row without text.
          this.NewRow(ReportTypesUnit.TRowSpacing.rsNone, Frame);
          IsFirst = false;
          for (Param = 0; Param <= this.FList.Count - 1; Param++) {
            GeneratorData = this.FList[Param];
            for (i = 0; i <= GeneratorData.Risks.Count - 1; i++) {
              ThisRisk = GeneratorData.Risks[i];
              // This pass prints normal risks only.
              if (ThisRisk.Kind == AuditReportGeneratorUnit.TReportGeneratorRiskKind.rgrkNormal) {
                L = this.LongTextSplit((GeneratorData.Header + (": " + ThisRisk.Text)), 2, (Frame.Cells[0].EndPosition - 2), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), false);
                M1 = this.LongTextSplit(ThisRisk.Posts, (Frame.Cells[0].EndPosition + 2), (Frame.Cells[1].EndPosition - 2), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), false);
                try {
                  // Adding "" turns a null Posts into an empty string, so null and empty are
                  // treated alike. In an embedded document, a risk with posts gets a heading row
                  // with the fixed label at x 2 and strings 2 and 6.
                  if ((ThisRisk.Posts + "") != "") {
                    if (!TestIfOwnDoc) {
                      this.TextPrint("Annen iboende risiko", 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afTableHeader), ReportTypesUnit.TTabAlignment.taLeft);
                      this.TextPrint(SL1.Strings[2], Frame.Cells[0].EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afTableHeader), ReportTypesUnit.TTabAlignment.taLeft);
                      this.TextPrint(SL1.Strings[6], Frame.Cells[1].EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afTableHeader), ReportTypesUnit.TTabAlignment.taLeft);
                      this.NewRow(ReportTypesUnit.TRowSpacing.rsNone, Frame);
                    }
                  }
                  // This condition reduces to "TestIfOwnDoc, or Posts is not empty". In an
                  // embedded document, risks without accounts print no claim and no text rows.
                  if (TestIfOwnDoc || (((ThisRisk.Posts + "") != "") && !TestIfOwnDoc)) {
                    // The claim text is printed at x 142. Unlike the special pass, no width limit
                    // is passed here.
                    this.TextPrint(FormatClaim(this, ThisRisk.AccountClaimRefs), Frame.Cells[1].EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), ReportTypesUnit.TTabAlignment.taLeft);
                    length = Borland.Vcl.Units.Math.Max(L.Count, M1.Count);
                    // The loop runs to the longer of the two splits, exactly as in the special
                    // pass.
                    for (Index = 0; Index <= length - 1; Index++) {
                      if (Index < L.Count) {
                        this.TextPrint(L.Items[Index].JustGetText(), 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), ReportTypesUnit.TTabAlignment.taLeft, -1, null, true);
                      } else {
                        this.TextPrint("", 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), ReportTypesUnit.TTabAlignment.taLeft, -1, null, false);
                      }
                      if (Index < M1.Count) {
                        this.TextPrint(M1.Items[Index].JustGetText(), (Frame.Cells[0].EndPosition + 2), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), ReportTypesUnit.TTabAlignment.taLeft, -1, null, true);
                      } else {
                        this.TextPrint("", (Frame.Cells[0].EndPosition + 2), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), ReportTypesUnit.TTabAlignment.taLeft, -1, null, false);
                      }
                      // Every line except the last is committed inside the loop with side borders
                      // only. The last line stays pending and is committed after the loop with
                      // bottom borders.
                      if (Index < (length - 1)) {
                        Frame.Cells[0].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft));
                        Frame.Cells[1].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft));
                        Frame.Cells[2].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | TFrame.abright));
                        this.NewRow(ReportTypesUnit.TRowSpacing.rsNone, Frame);
                      }
                      IsFirst = true;
                    }
                    // This bottom-bordered row closes the risk. When both splits are empty, it is
                    // the only row and carries just the claim text.
                    Frame.Cells[0].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | TFrame.abbottom));
                    Frame.Cells[1].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | TFrame.abbottom));
                    Frame.Cells[2].Borders = ((FrameTypesUnit.TBorderSet)((TFrame.abbottom | TFrame.ableft) | TFrame.abright));
                    this.NewRow(ReportTypesUnit.TRowSpacing.rsNone, Frame);
                  }
                } finally {
                  L.Free();
                }
              }
            }
          }
          // Full-box borders are used for any trailing row.
          Frame.Cells[0].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.abtop | (TFrame.abbottom | TFrame.ableft)));
          Frame.Cells[1].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.abtop | (TFrame.abbottom | TFrame.ableft)));
          Frame.Cells[2].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | (TFrame.abtop | (TFrame.abright | TFrame.abbottom))));
          // ThisRisk holds the last risk visited in the last entry, whatever its kind, because it
          // is assigned before the kind test. So the trailing rows depend on that one risk; if it
          // is a control risk, an embedded document gets no gap here. ThisRisk is null only when
          // no entry has any risk.
          if (ThisRisk != null) {
            if ((ThisRisk.Kind == AuditReportGeneratorUnit.TReportGeneratorRiskKind.rgrkNormal) && ((ThisRisk.Posts + "") != "") && !TestIfOwnDoc) {
              if (!IsFirst) {
                this.NewRow(ReportTypesUnit.TRowSpacing.rsNone, Frame);
              }
              this.NewRow(ReportTypesUnit.TRowSpacing.rsSpecifiedDist, 6, null);
            }
          } else {
            // When no entry has any risk, an own document still gets an empty boxed row and the 6
            // gap.
            if (TestIfOwnDoc) {
              if (!IsFirst) {
                this.NewRow(ReportTypesUnit.TRowSpacing.rsNone, Frame);
              }
              this.NewRow(ReportTypesUnit.TRowSpacing.rsSpecifiedDist, 6, null);
            }
          }
          this.AnythingInFieldsEnd();
          // The third table lists control risks in the single-cell frame.
          this.AnythingInFieldsBegin();
          // An own document gets a gap of 14 and the headline from string 4 before the table.
          if (TestIfOwnDoc) {
            this.NewRow(ReportTypesUnit.TRowSpacing.rsSpecifiedDist, 14, null);
            this.PrintHeadline(SL1.Strings[4]);
          }
          // Heading string 5 is committed with the single-cell frame, which still has its full box
          // from setup.
          this.TextPrint(SL1.Strings[5], 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afTableHeader), ReportTypesUnit.TTabAlignment.taLeft);
          this.NewRow(ReportTypesUnit.TRowSpacing.rsNone, FrameColumnHeader);
          for (Param = 0; Param <= this.FList.Count - 1; Param++) {
            GeneratorData = this.FList[Param];
            for (i = 0; i <= GeneratorData.Risks.Count - 1; i++) {
              // Side borders are reset for every risk of any kind, so each control risk starts
              // open and only its last line closes it.
              FrameColumnHeader.Cells[0].Borders = ((FrameTypesUnit.TBorderSet)(TFrame.ableft | TFrame.abright));
              ThisRisk = GeneratorData.Risks[i];
              // This pass prints control risks only.
              if (ThisRisk.Kind == AuditReportGeneratorUnit.TReportGeneratorRiskKind.rgrkControl) {
                // Control text is wrapped across the full width, from x 2 to 160.
                M1 = this.LongTextSplit((GeneratorData.Header + (": " + ThisRisk.Text)), 2, 160, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), false);
                try {
                  for (Index = 0; Index <= M1.Count - 1; Index++) {
                    this.TextPrint(M1.Items[Index].JustGetText(), 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), ReportTypesUnit.TTabAlignment.taLeft, -1, null, true);
                    // The last wrapped line gets a bottom border. For example, a risk split into 2
                    // lines commits one open row, then one closed row.
                    if ((Index == (M1.Count - 1))) {
                      FrameColumnHeader.Cells[0].Borders = ((FrameTypesUnit.TBorderSet)((TFrame.abbottom | TFrame.ableft) | TFrame.abright));
                    }
                    this.NewRow(ReportTypesUnit.TRowSpacing.rsNone, FrameColumnHeader);
                  }
                } finally {
                  M1.Free();
                }
              }
            }
          }
          // This closes the control-risk table.
          this.AnythingInFieldsEnd();
        }
      } finally {
        // The string list and both frames are freed even when printing throws.
        SL1.Free();
        Frame.Free();
        FrameColumnHeader.Free();
      }
    }
    /// <summary>
    /// The print control grid.
    /// </summary>
    /// <param name="AppStorageUnit">
    /// The app storage unit.
    /// </param>
    /// <param name="aHeadline">
    /// The a headline.
    /// </param>
    /// <param name="aGridAddress">
    /// The a grid address.
    /// </param>
    internal void PrintControlGrid(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aHeadline, string aGridAddress) {
      int Index;
      MvModelUnit.TGridMd aMd;
      int i;
      TMemoLines L;
      TMemoLines M1;
      TMemoLines M2;
      string p;
      Borland.Vcl.TStringList SL;
      CyveviaRowFrameUnit.TCyveviaRowFrame Frame;
      SL = new Borland.Vcl.TStringList();
      try {
        // Nothing is printed, and no page-break block is opened, unless FillStringListFromFile
        // returns true for the common description file.
        if (AuditPrint.Units.AuditPrint.FillStringListFromFile(SL, "CompanyDescriptionCommon.txt")) {
          // The no-page-break block holds the headline, the heading rows and the first grid row
          // together. It is closed after the first grid row is printed, or in the else branch when
          // the grid is skipped.
          this.NoPgBreakBegin();
          bool IsFirst = true;
          // The lists start as null, so the outer finally can call FreeAndNil on them even when no
          // row was split.
          L = null;
          M1 = null;
          M2 = null;
          aMd = ((MvModelUnit.TGridMd)(((AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit)).ModelManager.GetModelWithAddress(aGridAddress)));
          Frame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
          // Only the description in grid row 1 decides whether the whole grid is printed. If it is
          // empty, nothing is printed and the page-break block is closed again.
          p = MvUtilsUnit.TMvUtil.GetGridCellStrValue(aMd, "description-edit", 1);
          string TmpMemoTextSplitUnitStr = p;
          // Adding "" turns null into an empty string, so a missing description in row 1 also
          // skips the grid.
          if ((TmpMemoTextSplitUnitStr + "") != "") {
            // The headline is printed at x 0 and committed without a frame, so it has no borders.
            this.TextPrint(aHeadline, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afTableHeader), ReportTypesUnit.TTabAlignment.taLeft);
            this.NewRow(ReportTypesUnit.TRowSpacing.rsNone);
            Frame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
            try {
              aMd = ((MvModelUnit.TGridMd)(((AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit)).ModelManager.GetModelWithAddress(aGridAddress)));
              // InitRowFrame prepares three cells, and their end positions are then set to thirds
              // of the right margin. For example, with a margin of 160, the ends are 53 (integer
              // division), 106 (shift left by one doubles the value) and 160.
              AuditPrint.TAuditPrintout.InitRowFrame(this, ref Frame, 3);
              Frame.Cells[2].EndPosition = this.GlueToRightMargin();
              Frame.Cells[0].EndPosition = (Frame.Cells[2].EndPosition / 3);
              Frame.Cells[1].EndPosition = (Frame.Cells[0].EndPosition << 1);
              if (SL.Count > 14) {
                // There are two heading rows. Strings 12, 14 and 15 go across the three columns,
                // then 13 goes under the first column and 16 under the third.
                this.TextPrint(SL.Strings[12], 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afTableHeader), ReportTypesUnit.TTabAlignment.taLeft);
                this.TextPrint(SL.Strings[14], Frame.Cells[0].EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afTableHeader), ReportTypesUnit.TTabAlignment.taLeft);
                this.TextPrint(SL.Strings[15], Frame.Cells[1].EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afTableHeader), ReportTypesUnit.TTabAlignment.taLeft);
                this.NewRow(ReportTypesUnit.TRowSpacing.rsNone, Frame);
                this.TextPrint(SL.Strings[13], 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afTableHeader), ReportTypesUnit.TTabAlignment.taLeft);
                this.TextPrint(SL.Strings[16], Frame.Cells[1].EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afTableHeader), ReportTypesUnit.TTabAlignment.taLeft);
              }
              // This commits the second heading row; when the headings were skipped, it commits an
              // empty framed row.
              this.NewRow(ReportTypesUnit.TRowSpacing.rsNone, Frame);
              // Grid rows are addressed from 1 to RowCount inclusive.
              for (i = 1; i <= aMd.RowCount(); i++) {
                p = MvUtilsUnit.TMvUtil.GetGridCellStrValue(aMd, "description-edit", i);
                L = this.LongTextSplit(p, 2, (Frame.Cells[0].EndPosition - 2), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), false);
                p = MvUtilsUnit.TMvUtil.GetGridCellStrValue(aMd, "planned-edit", i);
                M1 = this.LongTextSplit(p, (Frame.Cells[0].EndPosition + 2), (Frame.Cells[1].EndPosition - 2), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), false);
                p = MvUtilsUnit.TMvUtil.GetGridCellStrValue(aMd, "posts-edit", i);
                // The posts column is wrapped from 2 past the second cell's end to 2 past the
                // right margin.
                M2 = this.LongTextSplit(p, (Frame.Cells[1].EndPosition + 2), (Frame.Cells[2].EndPosition + 2), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), false);
                try {
                  // The loop runs until the longest of the three splits is used up, and shorter
                  // columns simply print nothing on the extra lines.
                  for (Index = 0; ((Index < L.Count) || ((Index < M1.Count) || (Index < M2.Count))); Index++) {
                    if (Index < L.Count) {
                      this.TextPrint(L.Items[Index].JustGetText(), 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), ReportTypesUnit.TTabAlignment.taLeft);
                    }
                    if (Index < M1.Count) {
                      this.TextPrint(M1.Items[Index].JustGetText(), (Frame.Cells[0].EndPosition + 2), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), ReportTypesUnit.TTabAlignment.taLeft);
                    }
                    if (Index < M2.Count) {
                      this.TextPrint(M2.Items[Index].JustGetText(), (Frame.Cells[1].EndPosition + 2), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fatTableText), ReportTypesUnit.TTabAlignment.taLeft);
                    }
                    // From the second line on, the frame is switched by SecondRowOfCellRowFrame
                    // before the line is committed.
                    if (Index > 0) {
                      AuditPrint.TAuditPrintout.SecondRowOfCellRowFrame(this, ref Frame, 3);
                    }
                    if (((Index < (L.Count - 1)) || ((Index < (M1.Count - 1)) || (Index < (M2.Count - 1))))) {
                      this.NewRow(ReportTypesUnit.TRowSpacing.rsNone, Frame);
                    }
                  }
                  // Only the final grid row gets a closing frame. Which closing variant is used
                  // depends on whether any of its columns wrapped to more than one line.
                  if ((i == aMd.RowCount())) {
                    if (((L.Count > 1) || ((M1.Count > 1) || (M2.Count > 1)))) {
                      AuditPrint.TAuditPrintout.LastRowNoTopLineRowFrame(this, ref Frame, 3);
                    } else {
                      AuditPrint.TAuditPrintout.LastRowRowFrame(this, ref Frame, 3);
                    }
                  }
                  // This commits the pending last line with a spacing of 14. The frame is then
                  // re-initialised, because the second-line and last-row calls have changed it.
                  this.NewRow(ReportTypesUnit.TRowSpacing.rsNone, 14, Frame);
                  AuditPrint.TAuditPrintout.InitRowFrame(this, ref Frame, 3);
                  // The page-break block is closed once, after the first grid row, so the rest of
                  // the grid may break across pages.
                  if (IsFirst) {
                    this.NoPgBreakEnd();
                    IsFirst = false;
                  }
                } finally {
                  // FreeAndNil takes the list through an object variable, and the null result is
                  // copied back. This leaves L, M1 and M2 null, so the outer finally does not free
                  // them a second time.
                  object tmp_l = L;
                  Borland.Vcl.Units.SysUtils.FreeAndNil(ref tmp_l);
                  L = ((MemoTextSplitUnit.TMemoLines)(tmp_l));
                  object tmp_m11 = M1;
                  Borland.Vcl.Units.SysUtils.FreeAndNil(ref tmp_m11);
                  M1 = ((MemoTextSplitUnit.TMemoLines)(tmp_m11));
                  object tmp_m21 = M2;
                  Borland.Vcl.Units.SysUtils.FreeAndNil(ref tmp_m21);
                  M2 = ((MemoTextSplitUnit.TMemoLines)(tmp_m21));
                }
              }
              // A gap of 15 with no frame ends the grid.
              this.NewRow(ReportTypesUnit.TRowSpacing.rsNone, 15, null);
            } finally {
              // If an exception occurs mid-row, this frees the frame and whichever lists are still
              // set.
              Frame.Free();
              object tmp_l = L;
              Borland.Vcl.Units.SysUtils.FreeAndNil(ref tmp_l);
              L = ((MemoTextSplitUnit.TMemoLines)(tmp_l));
              object tmp_m12 = M1;
              Borland.Vcl.Units.SysUtils.FreeAndNil(ref tmp_m12);
              M1 = ((MemoTextSplitUnit.TMemoLines)(tmp_m12));
              object tmp_m22 = M2;
              Borland.Vcl.Units.SysUtils.FreeAndNil(ref tmp_m22);
              M2 = ((MemoTextSplitUnit.TMemoLines)(tmp_m22));
            }
          } else {
            // When the row-1 description is empty, this closes the page-break block opened above
            // without printing anything.
            this.NoPgBreakEnd();
          }
        }
      } finally {
        // The string list is freed on every path, including when the file read returns false.
        SL.Free();
      }
    }
  }

}
