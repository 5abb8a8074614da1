/*
 * Prints the risk and control sections of a company description audit report. The sections are an
 * inherent-risk grid, a risk-factor grid, a list of special inherent risks, control-risk notes and
 * a control grid. Most routines load their heading texts by index from
 * CompanyDescriptionCommon.txt and build a TCyveviaRowFrame whose cell end positions are measured
 * from the right margin. They split each cell's text into lines with LongTextSplit and print the
 * lines side by side, calling NewRow between lines. On the final row they switch to a last-row
 * frame. Memo line lists are freed in finally blocks. Where a section uses NoPgBreakBegin, the
 * region closes after the first data row, so the heading and that row stay together.
 */
using System;
namespace PrintCompanyDescriptionUnit
{
    using AccountClaimConnectionUnit;
    using AuditPrint;
    using AuditStorageUnit;
    using BaseAppStorageUnit;
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using FrameTypesUnit;
    using MemoTextSplitUnit;
    using CyveviaFrameUnit;
    using CyveviaRowFrameUnit;
    using MvCompanyDescriptionUnit;
    using MvModelUnit;
    using MvNavigationTreeUnit;
    using MvUtilsUnit;
    using ReportTypesUnit;
    using ReTypes;
    using RiskFrameUnit;
    using TAuditPrint = AuditPrint.Units.AuditPrint;
    using TPrintGeneralUnit = PrintGeneralUnit.Units.PrintGeneralUnit;
    [TUnitNameAttribute("PrintCompanyDescriptionUnit")]
    public abstract partial class TPrintCompanyDescriptionBase : TAuditMvPrintout
    {
        /// <summary>
        /// Prints the inherent-risk table for a form, followed by an optional control-risk memo.
        /// Rows come from the grid at aBasicAddress + "/inherentrisk-grid". Each row has four
        /// columns: the risk note, the post-connection list, an "X" when the special-risk toggle is
        /// on, and the account/claim connections. Rows with a blank note are skipped. Printing
        /// stops at the last row whose note is not blank, as found by GetLastRowWithRecord.
        /// </summary>
        [TMethodAttribute(4)]
        protected internal static void PrintRiskList(CompanyDescriptionBaseMeta Self, string aBasicAddress, TMvFormItemMd aMvFormItemMd, TAuditMvPrintout Report)
        {
            // When the risk panel is not used for this form, the method returns before allocating
            // anything, so the report gets nothing from it.
            if (!TMvCompanyDescriptionModel.UseRiskPanel(aMvFormItemMd.FormId))
                return;
            int j;
            int k;
            TGridMd lGridModel;
            TStringList lStringList;
            TCyveviaRowFrame CyveviaRowFrame;
            TMemoLines Memos;
            TMemoLines MemosRemark;
            TMemoLines MemosPostConnList;
            string lV;
            bool lFirst;
            string lCommentModelAddress;
            int lHeight;
            int lH;
            int lW;
            int lW2;
            // The ModelManager that resolves model addresses is reached through this
            // TAuditStorageUnit cast of the report's storage unit.
            TAuditStorageUnit lAuditAppStorageUnit = (TAuditStorageUnit)(Report.AppStorageUnit);
            Memos = null;
            MemosRemark = null;
            MemosPostConnList = null;
            lStringList = new TStringList();
            try
            {
                if (TAuditPrint.FillStringListFromFile(lStringList, @"CompanyDescriptionCommon.txt") && lStringList.Count > 6)
                {
                    lFirst = true;
                    // The grid address is the basic address with "/inherentrisk-grid" appended, so
                    // a basic address "a/b" gives "a/b/inherentrisk-grid".
                    lGridModel = (TGridMd)lAuditAppStorageUnit.ModelManager.GetModelWithAddress($"{aBasicAddress}/inherentrisk-grid");
                    CyveviaRowFrame = new TCyveviaRowFrame();
                    lV = TMvUtil.GetGridCellStrValue(lGridModel, "inherentrisknot-str", 1);
                    Memos = Report.LongTextSplit(lV, 2, 172, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                    // This is the first of two AnythingInFieldsBegin calls before the table; the
                    // two AnythingInFieldsEnd calls after the table match them.
                    Report.AnythingInFieldsBegin();
                    Report.TextPrint(lStringList.get_Strings(0), 0, TAuditPrint.CnvFontAlias(TAuditFontAlias.fontBoldBiggerText));
                    Report.NewRow(TRowSpacing.rsAuto);
                    // Adds a custom 6-unit gap between the large section title and the bold
                    // sub-heading.
                    Report.NewRow(TRowSpacing.rsCustom, 6);
                    Report.AnythingInFieldsBegin();
                    Report.TextPrint(lStringList.get_Strings(1), 0, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold));
                    Report.NewRow(TRowSpacing.rsAuto);
                    {
                        // FreeAndNil takes an object by ref, and a C# ref argument must match the
                        // parameter type exactly. The frame is therefore copied into an object
                        // variable, freed, and the resulting nil is copied back.
                        object tempRefParam0 = CyveviaRowFrame;
                        SysUtils.FreeAndNil(ref tempRefParam0);
                        CyveviaRowFrame = (TCyveviaRowFrame)tempRefParam0;
                    }

                    try
                    {
                        CyveviaRowFrame = new TCyveviaRowFrame();
                        lGridModel = (TGridMd)lAuditAppStorageUnit.ModelManager.GetModelWithAddress($"{aBasicAddress}/inherentrisk-grid");
                        // lHeight is the zero-based index of the last row with a non-blank note,
                        // or -1 if there is no such row.
                        lHeight = GetLastRowWithRecord(lGridModel);
                        // InitRowFrame sets up a four-cell frame before the cell widths are
                        // assigned below.
                        TAuditPrintout.InitRowFrame(Self, ref CyveviaRowFrame, 4);
                        // Cell ends are measured back from the right margin. With a margin of 300,
                        // cell 3 ends at 300, cell 2 at 263, cell 1 at 238 and cell 0 at 201.
                        CyveviaRowFrame.get_Cells(3).EndPosition = Report.GlueToRightMargin();
                        CyveviaRowFrame.get_Cells(2).EndPosition = CyveviaRowFrame.get_Cells(3).EndPosition - 37;
                        CyveviaRowFrame.get_Cells(1).EndPosition = CyveviaRowFrame.get_Cells(2).EndPosition - 25;
                        CyveviaRowFrame.get_Cells(0).EndPosition = CyveviaRowFrame.get_Cells(1).EndPosition - 37;
                        Report.TextPrint(lStringList.get_Strings(2), 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold));
                        // These are the x positions used for each data line. With the 300 margin
                        // example, lW (the "X" column) is 250, lW2 (the remark column) is 203 and
                        // lH (the account/claim column) is 265.
                        lW = CyveviaRowFrame.get_Cells(1).EndPosition + 2 + 10;
                        lW2 = CyveviaRowFrame.get_Cells(0).EndPosition + 2;
                        lH = CyveviaRowFrame.get_Cells(2).EndPosition + 2;
                        Report.TextPrint(lStringList.get_Strings(4), CyveviaRowFrame.get_Cells(0).EndPosition + 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold));
                        Report.TextPrint(lStringList.get_Strings(3), CyveviaRowFrame.get_Cells(1).EndPosition + 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold));
                        Report.TextPrint(lStringList.get_Strings(16), CyveviaRowFrame.get_Cells(2).EndPosition + 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold));
                        Report.NewRow(TRowSpacing.rsAuto, CyveviaRowFrame);
                        // Grid rows are addressed from 1, so k runs from 1 to lHeight + 1, which
                        // is the one-based number of the last row with a note. When lHeight is -1
                        // the loop does not run and only the headers are printed.
                        for (k = 1; k <= lHeight + 1; k++)
                        {
                            lV = SysUtils.Trim(TMvUtil.GetGridCellStrValue(lGridModel, "inherentrisknot-str", k));
                            // A row whose trimmed note is empty is skipped whole, even if its
                            // remark or account/claim cells hold text.
                            if (!string.IsNullOrEmpty(lV))
                            {
                                // Each column is wrapped to its own cell. The note uses x 2 to
                                // cell 0's end minus 2, and the remark uses cell 0's end plus 2 to
                                // cell 1's end minus 2.
                                Memos = Report.LongTextSplit(lV, 2, CyveviaRowFrame.get_Cells(0).EndPosition - 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                                lV = SysUtils.Trim(TMvUtil.GetGridCellStrValue(lGridModel, "postconnectionlist-str", k));
                                MemosRemark = Report.LongTextSplit(lV, CyveviaRowFrame.get_Cells(0).EndPosition + 2, CyveviaRowFrame.get_Cells(1).EndPosition - 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                                lV = SysUtils.Trim(TMvUtil.GetGridCellStrValue(lGridModel, "accountclaimconnection-str", k));
                                // The stored account/claim connection value is turned into a short
                                // comma-separated list before it is wrapped into the last column.
                                TAccountClaimConnections accountSpecificationClaimConnections = new TAccountClaimConnections(Report.AppStorageUnit, lV);
                                lV = accountSpecificationClaimConnections.MakeShortValueCommaList();
                                MemosPostConnList = Report.LongTextSplit(lV, CyveviaRowFrame.get_Cells(2).EndPosition + 2, CyveviaRowFrame.get_Cells(3).EndPosition - 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                                try
                                {
                                    // The number of printed lines follows the note, remark and
                                    // account/claim columns.
                                    int lLineCount = Math.Max(Memos.Count, Math.Max(MemosRemark.Count, MemosPostConnList.Count));
                                    // Each output line writes all four columns. A column that has
                                    // run out of lines gets an empty string at its position, so a
                                    // row with a 3-line note and a 1-line remark prints 3 lines.
                                    for (j = 0; j <= lLineCount - 1; j++)
                                    {
                                        if (j < Memos.Count)
                                            Report.TextPrint(Memos.get_Items(j).JustGetText(), 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft, -1, null, true);
                                        else
                                            Report.TextPrint("", 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
                                        if (j < MemosRemark.Count)
                                            Report.TextPrint(MemosRemark.get_Items(j).JustGetText(), lW2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft, -1, null, true);
                                        else
                                            Report.TextPrint("", lW2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
                                        // The "X" appears only on the row's first line, and only
                                        // when the grid's special-risk toggle is set for row k.
                                        if (j == 0 && TMvUtil.GetGridCellBoolValue(lGridModel, "inherentspecialrisk-toggel", k))
                                            Report.TextPrint("X", lW, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft, -1, null, true);
                                        else
                                            Report.TextPrint("", lW, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
                                        if (j < MemosPostConnList.Count)
                                            Report.TextPrint(MemosPostConnList.get_Items(j).JustGetText(), lH, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft, -1, null, true);
                                        else
                                            Report.TextPrint("", lH, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
                                        // Lines after the first switch the frame to
                                        // SecondRowOfCellRowFrame, so continuation lines are
                                        // framed differently from the first line of the row.
                                        if (j > 0)
                                            TAuditPrintout.SecondRowOfCellRowFrame(Borland.Delphi.Units.System.GetMetaFromObject(Report) as TAuditMvPrintout.gm, ref CyveviaRowFrame, 4);
                                        // No NewRow is issued after the last line. That row is
                                        // closed by the custom-height NewRow after the loop, which
                                        // may use the last-row frame.
                                        if (j < lLineCount - 1)
                                            Report.NewRow(TRowSpacing.rsAuto, CyveviaRowFrame);
                                    }
                                    // Only on the last printed grid row is the frame changed to a
                                    // closing one. A multi-line row in any column gets the
                                    // no-top-line variant, and a single-line row gets the plain
                                    // last-row frame.
                                    if (k == lHeight + 1)
                                        if (Memos.Count > 1 || MemosRemark.Count > 1 || MemosPostConnList.Count > 1)
                                            TAuditPrintout.LastRowNoTopLineRowFrame(Self, ref CyveviaRowFrame, 4);
                                        else
                                            TAuditPrintout.LastRowRowFrame(Self, ref CyveviaRowFrame, 4);

                                    // Closes the row with a custom 14-unit height. The frame is
                                    // then reset for the next grid row, because the calls above
                                    // changed it.
                                    Report.NewRow(TRowSpacing.rsCustom, 14, CyveviaRowFrame);
                                    TAuditPrintout.InitRowFrame(Self, ref CyveviaRowFrame, 4);
                                    if (lFirst)
                                        lFirst = false;

                                }
                                finally
                                {
                                    {
                                        // The three line lists are freed after every row. Since
                                        // FreeAndNil leaves them nil, the outer finally only frees
                                        // lists left behind when an exception interrupts a row.
                                        object tempRefParam1 = Memos;
                                        SysUtils.FreeAndNil(ref tempRefParam1);
                                        Memos = (TMemoLines)tempRefParam1;
                                    }

                                    {
                                        object tempRefParam2 = MemosRemark;
                                        SysUtils.FreeAndNil(ref tempRefParam2);
                                        MemosRemark = (TMemoLines)tempRefParam2;
                                    }

                                    {
                                        object tempRefParam3 = MemosPostConnList;
                                        SysUtils.FreeAndNil(ref tempRefParam3);
                                        MemosPostConnList = (TMemoLines)tempRefParam3;
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        {
                            // Frees the row frame and any remaining line lists even if printing
                            // the table throws.
                            object tempRefParam4 = CyveviaRowFrame;
                            SysUtils.FreeAndNil(ref tempRefParam4);
                            CyveviaRowFrame = (TCyveviaRowFrame)tempRefParam4;
                        }

                        {
                            object tempRefParam5 = Memos;
                            SysUtils.FreeAndNil(ref tempRefParam5);
                            Memos = (TMemoLines)tempRefParam5;
                        }

                        {
                            object tempRefParam6 = MemosRemark;
                            SysUtils.FreeAndNil(ref tempRefParam6);
                            MemosRemark = (TMemoLines)tempRefParam6;
                        }
                    }

                    // This End call and the one after the control-risk memo match the two Begin
                    // calls made before the table.
                    Report.AnythingInFieldsEnd();
                    // A custom 23-unit gap separates the table from the control-risk memo.
                    Report.NewRow(TRowSpacing.rsCustom, 23);
                    // The control-risk text is read from the string model at aBasicAddress +
                    // "/control-risk" and trimmed.
                    lCommentModelAddress = SysUtils.Trim(((TStrMd)lAuditAppStorageUnit.ModelManager.GetModelWithAddress($"{aBasicAddress}/control-risk")).Value);

                    if (!string.IsNullOrEmpty(lCommentModelAddress))
                    {
                        Report.TextPrint(lStringList.get_Strings(5), 0, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold));
                        Report.NewRow(TRowSpacing.rsAuto);
                        Report.PrintMemo(lStringList.get_Strings(6), lCommentModelAddress);
                    }

                    Report.AnythingInFieldsEnd();
                }
            }
            finally
            {
                // The heading list is freed whether or not the section printed.
                lStringList.Free();
            }
        }

        /// <summary>
        /// Prints a three-column risk-factor table from the grid at aGridAddress, using the columns
        /// "press", "reason" and "behaviour". The headline and column headings are written only
        /// when the first row with text is reached. A grid whose rows are all empty therefore
        /// prints nothing, not even the trailing gap.
        /// </summary>
        [TMethodAttribute(4)]
        protected internal static void PrintRiskFactorsGrid(CompanyDescriptionBaseMeta Self, string aHeadline, string aGridAddress, TAuditMvPrintout Report)
        {
            int i;
            int j;
            TGridMd lGridModel;
            TMemoLines Memos = null;
            TMemoLines Memos2 = null;
            TMemoLines Memos3 = null;
            TStringList lStringList;
            TCyveviaRowFrame CyveviaRowFrame;
            string lV;
            bool lFirst;
            bool WroteHeader = false;
            lStringList = new TStringList();
            lFirst = false;
            try
            {
                if (TAuditPrint.FillStringListFromFile(lStringList, "CompanyDescriptionCommon.txt"))
                {
                    CyveviaRowFrame = new TCyveviaRowFrame();
                    try
                    {
                        // Unlike PrintRiskList, this method takes the full grid address from the
                        // caller.
                        lGridModel = (TGridMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(aGridAddress);
                        TAuditPrintout.InitRowFrame(Self, ref CyveviaRowFrame, 3);
                        CyveviaRowFrame.get_Cells(2).EndPosition = Report.GlueToRightMargin();
                        // The three columns split the width into thirds with integer division. A
                        // margin of 300 gives ends of 100, 200 and 300; a margin of 301 gives 100,
                        // 200 and 301.
                        CyveviaRowFrame.get_Cells(0).EndPosition = CyveviaRowFrame.get_Cells(2).EndPosition / 3;
                        CyveviaRowFrame.get_Cells(1).EndPosition = CyveviaRowFrame.get_Cells(0).EndPosition << 1;
                        for (i = 1; i <= lGridModel.RowCount(); i++)
                        {
                            lV = TMvUtil.GetGridCellStrValue(lGridModel, "press", i);
                            Memos = Report.LongTextSplit(lV, 2, CyveviaRowFrame.get_Cells(0).EndPosition - 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                            lV = TMvUtil.GetGridCellStrValue(lGridModel, "reason", i);
                            Memos2 = Report.LongTextSplit(lV, CyveviaRowFrame.get_Cells(0).EndPosition + 2, CyveviaRowFrame.get_Cells(1).EndPosition - 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                            lV = TMvUtil.GetGridCellStrValue(lGridModel, "behaviour", i);
                            // Subtracting -2 sets the third column's right limit 2 units past cell
                            // 2's end, so for a 300 margin the behaviour text wraps between x 202
                            // and 302.
                            Memos3 = Report.LongTextSplit(lV, CyveviaRowFrame.get_Cells(1).EndPosition + 2, CyveviaRowFrame.get_Cells(2).EndPosition - -2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                            try
                            {
                                // The continue runs inside the try, so the finally still frees the
                                // three lists of a skipped empty row.
                                if (Memos.IsEmpty() && Memos2.IsEmpty() && Memos3.IsEmpty())
                                    continue;
                                // The header is written once, just before the first non-empty row.
                                // It opens a no-page-break region that closes after that row,
                                // keeping the headline, the headings and the first row on one
                                // page.
                                if (!WroteHeader)
                                {
                                    // Start of no page break
                                    Report.NoPgBreakBegin();
                                    lFirst = true;
                                    Report.TextPrint(aHeadline, 0, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold));
                                    Report.NewRow(TRowSpacing.rsAuto);
                                    if (lStringList.Count > 9)
                                    {
                                        Report.TextPrint(lStringList.get_Strings(7), 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold));
                                        Report.TextPrint(lStringList.get_Strings(8), CyveviaRowFrame.get_Cells(0).EndPosition + 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold));
                                        Report.TextPrint(lStringList.get_Strings(9), CyveviaRowFrame.get_Cells(1).EndPosition + 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold));
                                    }

                                    Report.NewRow(TRowSpacing.rsAuto, CyveviaRowFrame);
                                    WroteHeader = true;
                                }

                                for (j = 0; j <= Math.Max(Memos.Count - 1, Math.Max(Memos2.Count - 1, Memos3.Count - 1)); j++)
                                {
                                    if (j < Memos.Count)
                                        Report.TextPrint(Memos.get_Items(j).JustGetText(), 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
                                    if (j < Memos2.Count)
                                        Report.TextPrint(Memos2.get_Items(j).JustGetText(), CyveviaRowFrame.get_Cells(0).EndPosition + 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
                                    if (j < Memos3.Count)
                                        Report.TextPrint(Memos3.get_Items(j).JustGetText(), CyveviaRowFrame.get_Cells(1).EndPosition + 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
                                    if (j > 0)
                                        TAuditPrintout.SecondRowOfCellRowFrame(Borland.Delphi.Units.System.GetMetaFromObject(Report) as TAuditMvPrintout.gm, ref CyveviaRowFrame, 3);
                                    // A new row is started only while some column still has a
                                    // later line, so the last line is left open for the closing
                                    // NewRow below.
                                    if (j < Memos.Count - 1 || j < Memos2.Count - 1 || j < Memos3.Count - 1)
                                        Report.NewRow(TRowSpacing.rsAuto, CyveviaRowFrame);
                                }

                                // The closing frame is chosen only for the grid's final row index.
                                // A multi-line row gets the no-top-line variant and a single-line
                                // row gets the plain last-row frame.
                                if (i == lGridModel.RowCount())
                                    if (Memos.Count > 1 || Memos2.Count > 1 || Memos3.Count > 1)
                                        TAuditPrintout.LastRowNoTopLineRowFrame(Borland.Delphi.Units.System.GetMetaFromObject(Report) as TAuditMvPrintout.gm, ref CyveviaRowFrame, 3);
                                    else
                                        TAuditPrintout.LastRowRowFrame(Borland.Delphi.Units.System.GetMetaFromObject(Report) as TAuditMvPrintout.gm, ref CyveviaRowFrame, 3);
                                // Ends the row at a custom 14-unit height and resets the
                                // three-cell frame for the next row.
                                Report.NewRow(TRowSpacing.rsCustom, 14, CyveviaRowFrame);
                                TAuditPrintout.InitRowFrame(Self, ref CyveviaRowFrame, 3);
                                // lFirst is true only from the header write until this point, so
                                // NoPgBreakEnd runs once, pairing the single NoPgBreakBegin.
                                if (lFirst)
                                { // End of no page break
                                    Report.NoPgBreakEnd();
                                    lFirst = false;
                                }
                            }
                            finally
                            {
                                {
                                    object tempRefParam = Memos;
                                    SysUtils.FreeAndNil(ref tempRefParam);
                                    Memos = (TMemoLines)tempRefParam;
                                }

                                {
                                    object tempRefParam10 = Memos2;
                                    SysUtils.FreeAndNil(ref tempRefParam10);
                                    Memos2 = (TMemoLines)tempRefParam10;
                                }

                                {
                                    object tempRefParam20 = Memos3;
                                    SysUtils.FreeAndNil(ref tempRefParam20);
                                    Memos3 = (TMemoLines)tempRefParam20;
                                }
                            }
                        }

                        // The spacing after the table is added only when something was printed.
                        if (WroteHeader)
                            Report.NewRow(TRowSpacing.rsCustom, 14);
                    }
                    finally
                    {
                        CyveviaRowFrame.Free();
                    }
                }
            }
            finally
            {
                lStringList.Free();
            }
        }

        /// <summary>
        /// Prints a two-column list of every inherent special risk across the group-sorted forms,
        /// with the risk note on the left and the post connections on the right. The headline and
        /// the heading row are printed even when there are no risks. In that case the empty table
        /// is closed and the page-break region is ended separately.
        /// </summary>
        [TMethodAttribute(4)]
        protected internal static void PrintRiskSpecialRiskToggelOnGrid(CompanyDescriptionBaseMeta Self, TBaseAppStorageUnit AppStorageUnit, TAuditPrintout Report, string aHeadline, string aBasicAddress)
        {
            int i;
            IFormRiskList lRiskList;
            TMemoLines Memos = null;
            TMemoLines Memos2 = null;
            int k;
            int j;
            TInherentRiskObj lObj;
            TStringList lStringList = new TStringList();
            try
            {
                // Everything in this method, including the no-page-break region, is skipped when
                // the text file does not load.
                if (TAuditPrint.FillStringListFromFile(lStringList, @"CompanyDescriptionCommon.txt"))
                {
                    // Start of no page break
                    Report.NoPgBreakBegin();
                    // First tracks whether the no-page-break region opened above is still open. It
                    // is closed after the first risk row.
                    bool First = true;
                    Report.TextPrint(aHeadline, 0, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold));
                    Report.NewRow(TRowSpacing.rsAuto);
                    TCyveviaRowFrame CyveviaRowFrame = new TCyveviaRowFrame();
                    try
                    {
                        TAuditPrintout.InitRowFrame(Self, ref CyveviaRowFrame, 2);
                        CyveviaRowFrame.get_Cells(1).EndPosition = Report.GlueToRightMargin();
                        // Two equal halves: with a margin of 300, the note column ends at 150 and
                        // the post-connection column at 300.
                        CyveviaRowFrame.get_Cells(0).EndPosition = CyveviaRowFrame.get_Cells(1).EndPosition / 2;
                        if (lStringList.Count > 11)
                        {
                            Report.TextPrint(lStringList.get_Strings(10), 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold));
                            Report.TextPrint(lStringList.get_Strings(11), CyveviaRowFrame.get_Cells(0).EndPosition + 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold));
                        }

                        Report.NewRow(TRowSpacing.rsAuto, CyveviaRowFrame);
                        k = 0;
                        // Risks are gathered per form, and lRiskList[i] holds the risks of one
                        // form.
                        lRiskList = TRisk_Frame.GetRisksByRiskTypeStrList(Report.AppStorageUnit, TRiskTypes.rtInherentSpecRisk, TMvCompanyDescriptionModel.GetGroupSortedFormList(Report.AppStorageUnit), "", true);
                        for (i = 0; i <= lRiskList.FormRiskCount - 1; i++)
                        {
                            for (j = 0; j <= lRiskList[i].RiskCount - 1; j++)
                            {
                                // k counts every risk visited across all forms. It is used only to
                                // detect an empty result after the loops.
                                k++;
                                lObj = (TInherentRiskObj)lRiskList[i][j];
                                // An empty note or post-connection value gets an empty TMemoLines
                                // in place of a split, so its Count is zero. When both are empty,
                                // the line loop below does not run.
                                if (!string.IsNullOrEmpty(lObj.RiskNote))
                                    Memos = Report.LongTextSplit(lObj.RiskNote, 2, CyveviaRowFrame.get_Cells(0).EndPosition - 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                                else
                                    Memos = new TMemoLines();
                                if (!string.IsNullOrEmpty(lObj.PostConnections))
                                    Memos2 = Report.LongTextSplit(lObj.PostConnections, CyveviaRowFrame.get_Cells(0).EndPosition + 2, CyveviaRowFrame.get_Cells(1).EndPosition - 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                                else
                                    Memos2 = new TMemoLines();
                                try
                                {
                                    for (int line = 0; line <= Math.Max(Memos.Count - 1, Memos2.Count - 1); line++)
                                    {
                                        if (line < Memos.Count)
                                            Report.TextPrint(Memos.get_Items(line).JustGetText(), 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
                                        if (line < Memos2.Count)
                                            Report.TextPrint(Memos2.get_Items(line).JustGetText(), CyveviaRowFrame.get_Cells(0).EndPosition + 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
                                        if (line > 0)
                                            TAuditPrintout.SecondRowOfCellRowFrame(Self, ref CyveviaRowFrame, 2);
                                        if (line < Memos.Count - 1 || line < Memos2.Count - 1)
                                            Report.NewRow(TRowSpacing.rsAuto, CyveviaRowFrame);
                                    }
                                    // The closing frame is applied to the last risk of each form,
                                    // not only to the last risk overall, so every form's group is
                                    // closed separately.
                                    if (j == lRiskList[i].RiskCount - 1)
                                        if (Memos.Count > 1 || Memos2.Count > 1)
                                            TAuditPrintout.LastRowNoTopLineRowFrame(Self, ref CyveviaRowFrame, 2);
                                        else
                                            TAuditPrintout.LastRowRowFrame(Self, ref CyveviaRowFrame, 2);
                                    Report.NewRow(TRowSpacing.rsCustom, 14, CyveviaRowFrame);
                                    TAuditPrintout.InitRowFrame(Self, ref CyveviaRowFrame, 2);
                                    // After the first risk row, the no-page-break region opened
                                    // with the headline is ended; later rows may break across
                                    // pages.
                                    if (First)
                                    { // End of no page break
                                        Report.NoPgBreakEnd();
                                        First = false;
                                    }
                                }
                                finally
                                {
                                    {
                                        object tempRefParam12 = Memos;
                                        SysUtils.FreeAndNil(ref tempRefParam12);
                                        Memos = (TMemoLines)tempRefParam12;
                                    }

                                    {
                                        object tempRefParam13 = Memos2;
                                        SysUtils.FreeAndNil(ref tempRefParam13);
                                        Memos2 = (TMemoLines)tempRefParam13;
                                    }
                                }
                            }
                        }

                        // When no risk was found, the region is still open and the header row has
                        // no bottom. This block closes the frame and ends the no-page-break
                        // region.
                        if (k == 0)
                        {
                            TAuditPrintout.LastRowRowFrame(Self, ref CyveviaRowFrame, 2);
                            Report.NewRow(TRowSpacing.rsCustom, 14, CyveviaRowFrame);
                            Report.NoPgBreakEnd();
                        }

                        // Three empty rows separate this section from whatever follows.
                        Report.NewRow(TRowSpacing.rsEmpty);
                        Report.NewRow(TRowSpacing.rsEmpty);
                        Report.NewRow(TRowSpacing.rsEmpty);
                    }
                    finally
                    {
                        // Frees the frame and any line lists left behind if an exception
                        // interrupted a risk row.
                        CyveviaRowFrame.Free();
                        {
                            object tempRefParam14 = Memos;
                            SysUtils.FreeAndNil(ref tempRefParam14);
                            Memos = (TMemoLines)tempRefParam14;
                        }

                        {
                            object tempRefParam15 = Memos2;
                            SysUtils.FreeAndNil(ref tempRefParam15);
                            Memos2 = (TMemoLines)tempRefParam15;
                        }
                    }
                }
            }
            finally
            {
                lStringList.Free();
            }
        }

        /// <summary>
        /// Prints the notes of all control risks, grouped by form. The form caption is printed in
        /// bold before its first note line, and each note is wrapped across the full width. Nothing
        /// at all is printed when no form has control risks.
        /// </summary>
        [TMethodAttribute(4)]
        protected internal static void PrintControlRisk(CompanyDescriptionBaseMeta Self, TBaseAppStorageUnit AppStorageUnit, string HeaderText, TAuditMvPrintout Report)
        {
            int i;
            int j;
            int k;
            TFormRisks lFormRisks;
            IFormRiskList lRiskList;
            // Control risks are collected over the group-sorted form list, one entry per form.
            lRiskList = TRisk_Frame.GetRisksByRiskTypeStrList(AppStorageUnit, TRiskTypes.rtControlRisk, TMvCompanyDescriptionModel.GetGroupSortedFormList(AppStorageUnit), "", true);
            // The header text and the trailing empty row are printed only when at least one form
            // has control risks.
            if (lRiskList.FormRiskCount > 0)
            {
                Report.TextPrint(HeaderText, 0, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold));
                Report.NewRow(TRowSpacing.rsAuto);
                for (i = 0; i <= lRiskList.FormRiskCount - 1; i++)
                {
                    lFormRisks = lRiskList[i];
                    for (j = 0; j <= lFormRisks.RiskCount - 1; j++)
                    {
                        TControlRiskObj lControlRiskObj = (TControlRiskObj)lFormRisks[j];
                        // Each note is wrapped from x 2 to the right margin, the full printable
                        // width.
                        TMemoLines memoLines = Report.LongTextSplit(lControlRiskObj.RiskNote, 2, Report.GlueToRightMargin(), TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                        try
                        {
                            for (k = 0; k <= memoLines.Count - 1; k++)
                            {
                                // The caption is printed only together with the first line of the
                                // form's first risk, so it appears once per form.
                                if (j == 0 && k == 0)
                                {
                                    Report.TextPrint(lFormRisks.Caption, 0, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold));
                                    Report.NewRow(TRowSpacing.rsAuto);
                                }
                                Report.TextPrint(memoLines.get_Items(k).JustGetText(), 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
                                Report.NewRow(TRowSpacing.rsAuto);
                            }
                        }
                        finally
                        {
                            {
                                object tempRefParam = memoLines;
                                SysUtils.FreeAndNil(ref tempRefParam);
                                memoLines = (TMemoLines)tempRefParam;
                            }
                        }
                    }
                }

                // One empty row follows the whole list.
                Report.NewRow(TRowSpacing.rsEmpty);
            }
        }

        /// <summary>
        /// Prints a four-column control table from the grid at aGridAddress, using the columns
        /// "description-edit", "planned-edit", "posts-edit" and "accountclaims-edit". The table is
        /// printed only when row 1's description is not empty. Otherwise the no-page-break region
        /// opened at the start is ended and nothing else is printed.
        /// </summary>
        [TMethodAttribute(4)]
        protected internal static void PrintControlGrid(CompanyDescriptionBaseMeta Self, TBaseAppStorageUnit AppStorageUnit, string aHeadline, string aGridAddress, TAuditMvPrintout Report)
        {
            int i;
            TGridMd lGridModel;
            TMemoLines Memos = null;
            TMemoLines Memos2 = null;
            TMemoLines Memos3 = null;
            TMemoLines Memos4 = null;
            TStringList lStringList;
            TCyveviaRowFrame CyveviaRowFrame;
            string lV;
            bool lFirst;
            lStringList = new TStringList();
            try
            {
                // When the text file does not load, the method prints nothing and does not open
                // the no-page-break region.
                if (TAuditPrint.FillStringListFromFile(lStringList, "CompanyDescriptionCommon.txt"))
                {
                    // Start of no page break
                    Report.NoPgBreakBegin();
                    // lFirst keeps the no-page-break region open until the first grid row has been
                    // printed.
                    lFirst = true;
                    lGridModel = (TGridMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(aGridAddress);
                    CyveviaRowFrame = new TCyveviaRowFrame();
                    // Only row 1's description decides whether the table is printed. Later rows
                    // are printed even if row 1 is the only non-empty one.
                    lV = TMvUtil.GetGridCellStrValue(lGridModel, "description-edit", 1);
                    string lValue = lV;
                    // When this test fails, the else branch ends the no-page-break region so that
                    // its Begin is still paired.
                    if (!string.IsNullOrEmpty(lValue))
                    {
                        Report.TextPrint(aHeadline, 0, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold));
                        Report.NewRow(TRowSpacing.rsAuto);
                        // A new frame is created here and the frame from above is replaced. This
                        // new one is the frame that the finally below frees.
                        CyveviaRowFrame = new TCyveviaRowFrame();
                        try
                        {
                            lGridModel = (TGridMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(aGridAddress);
                            TAuditPrintout.InitRowFrame(Self, ref CyveviaRowFrame, 4);
                            // Cell ends are measured back from the right margin. With a margin of
                            // 300, cell 3 ends at 300, cell 2 at 267, cell 1 at 237 and cell 0 at
                            // 187.
                            CyveviaRowFrame.get_Cells(3).EndPosition = Report.GlueToRightMargin();
                            CyveviaRowFrame.get_Cells(2).EndPosition = CyveviaRowFrame.get_Cells(3).EndPosition - 33;
                            CyveviaRowFrame.get_Cells(1).EndPosition = CyveviaRowFrame.get_Cells(2).EndPosition - 30;
                            CyveviaRowFrame.get_Cells(0).EndPosition = CyveviaRowFrame.get_Cells(1).EndPosition - 50;
                            if (lStringList.Count > 14)
                            {
                                // Each heading is wrapped to its own column, so a long heading may
                                // take several header lines.
                                Memos = Report.LongTextSplit(lStringList.get_Strings(12), 2, CyveviaRowFrame.get_Cells(0).EndPosition - 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                                Memos2 = Report.LongTextSplit(lStringList.get_Strings(14), CyveviaRowFrame.get_Cells(0).EndPosition + 2, CyveviaRowFrame.get_Cells(1).EndPosition - 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                                Memos3 = Report.LongTextSplit(lStringList.get_Strings(15), CyveviaRowFrame.get_Cells(1).EndPosition + 2, CyveviaRowFrame.get_Cells(2).EndPosition - 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                                Memos4 = Report.LongTextSplit(lStringList.get_Strings(16), CyveviaRowFrame.get_Cells(2).EndPosition + 2, CyveviaRowFrame.get_Cells(3).EndPosition - 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold), false);
                                i = 0;
                                // The first header line gets top, right and bottom borders. Every
                                // later header line is switched to no lines after it is printed.
                                TPrintGeneralUnit.SetRowFrameTableBorders(ref CyveviaRowFrame, TBorderSet.bsTopRightBottom, false);
                                while (true)
                                {

                                    if (Memos.Count <= i && Memos2.Count <= i && Memos3.Count <= i && Memos4.Count <= i)
                                        break;
                                    // An empty grid stops the header before any line is printed.
                                    if (lGridModel.RowCount() == 0)
                                        break;

                                    if (Memos.Count > i)
                                        Report.TextPrint(Memos.get_Items(i).JustGetText(), 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold));
                                    if (Memos2.Count > i)
                                        Report.TextPrint(Memos2.get_Items(i).JustGetText(), CyveviaRowFrame.get_Cells(0).EndPosition + 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold));
                                    if (Memos3.Count > i)
                                        Report.TextPrint(Memos3.get_Items(i).JustGetText(), CyveviaRowFrame.get_Cells(1).EndPosition + 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold));
                                    if (Memos4.Count > i)
                                        Report.TextPrint(Memos4.get_Items(i).JustGetText(), CyveviaRowFrame.get_Cells(2).EndPosition + 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afBold));
                                    Report.NewRow(TRowSpacing.rsAuto, CyveviaRowFrame);
                                    TPrintGeneralUnit.SetRowFrameTableBorders(ref CyveviaRowFrame, TBorderSet.bsNoLines, false);

                                    i++;
                                }
                            }

                            // Grid rows are addressed from 1 to RowCount.
                            for (i = 1; i <= lGridModel.RowCount(); i++)
                            {
                                lV = TMvUtil.GetGridCellStrValue(lGridModel, "description-edit", i);
                                Memos = Report.LongTextSplit(lV, 2, CyveviaRowFrame.get_Cells(0).EndPosition - 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                                lV = TMvUtil.GetGridCellStrValue(lGridModel, "planned-edit", i);
                                Memos2 = Report.LongTextSplit(lV, CyveviaRowFrame.get_Cells(0).EndPosition + 2, CyveviaRowFrame.get_Cells(1).EndPosition - 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                                lV = TMvUtil.GetGridCellStrValue(lGridModel, "posts-edit", i);
                                // Subtracting -2 sets the right limit of the third and fourth
                                // columns 2 units past their cell ends, so for a 300 margin the
                                // last column wraps between x 269 and 302.
                                Memos3 = Report.LongTextSplit(lV, CyveviaRowFrame.get_Cells(1).EndPosition + 2, CyveviaRowFrame.get_Cells(2).EndPosition - -2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                                lV = SysUtils.Trim(TMvUtil.GetGridCellStrValue(lGridModel, "accountclaims-edit", i));
                                TAccountClaimConnections accountSpecificationClaimConnections = new TAccountClaimConnections(Report.AppStorageUnit, lV);
                                lV = accountSpecificationClaimConnections.MakeShortValueCommaList();
                                Memos4 = Report.LongTextSplit(lV, CyveviaRowFrame.get_Cells(2).EndPosition + 2, CyveviaRowFrame.get_Cells(3).EndPosition - -2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
                                // Each grid row starts with top, right and bottom borders; its
                                // continuation lines are switched to no lines after they print.
                                TPrintGeneralUnit.SetRowFrameTableBorders(ref CyveviaRowFrame, TBorderSet.bsTopRightBottom, false);
                                try
                                {
                                    // The loop runs to the longest of the four columns' last line
                                    // indices.
                                    for (int line = 0; line <= Math.Max(Memos.Count - 1, Math.Max(Memos2.Count - 1, Math.Max(Memos3.Count - 1, Memos4.Count - 1))); line++)
                                    {
                                        // The row stops early only at a line index where all four
                                        // columns have a line and all four are empty. If any
                                        // column has run out of lines at that index, the test
                                        // fails and printing continues.
                                        if (line < Memos.Count && string.IsNullOrEmpty(Memos.get_Items(line).JustGetText())
                                            && line < Memos2.Count && string.IsNullOrEmpty(Memos2.get_Items(line).JustGetText())
                                            && line < Memos3.Count && string.IsNullOrEmpty(Memos3.get_Items(line).JustGetText())
                                            && line < Memos4.Count && string.IsNullOrEmpty(Memos4.get_Items(line).JustGetText()))
                                            break;

                                        if (line < Memos.Count)
                                            Report.TextPrint(Memos.get_Items(line).JustGetText(), 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
                                        if (line < Memos2.Count)
                                            Report.TextPrint(Memos2.get_Items(line).JustGetText(), CyveviaRowFrame.get_Cells(0).EndPosition + 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
                                        if (line < Memos3.Count)
                                            Report.TextPrint(Memos3.get_Items(line).JustGetText(), CyveviaRowFrame.get_Cells(1).EndPosition + 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
                                        if (line < Memos4.Count)
                                            Report.TextPrint(Memos4.get_Items(line).JustGetText(), CyveviaRowFrame.get_Cells(2).EndPosition + 2, TAuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
                                        // Unlike the other tables, every line of a row, including
                                        // the last, ends with its own NewRow.
                                        Report.NewRow(TRowSpacing.rsAuto, CyveviaRowFrame);
                                        TPrintGeneralUnit.SetRowFrameTableBorders(ref CyveviaRowFrame, TBorderSet.bsNoLines, false);
                                    }

                                    // The no-page-break region ends after the first grid row, so
                                    // the headline, the headings and that row stay on one page.
                                    if (lFirst)

                                    { // End of no page break
                                        Report.NoPgBreakEnd();
                                        lFirst = false;
                                    }
                                }
                                finally
                                {

                                    {
                                        object tempRefParam9 = Memos;
                                        SysUtils.FreeAndNil(ref tempRefParam9);
                                        Memos = (TMemoLines)tempRefParam9;
                                    }

                                    {
                                        object tempRefParam10 = Memos2;
                                        SysUtils.FreeAndNil(ref tempRefParam10);
                                        Memos2 = (TMemoLines)tempRefParam10;
                                    }

                                    {
                                        object tempRefParam11 = Memos3;
                                        SysUtils.FreeAndNil(ref tempRefParam11);
                                        Memos3 = (TMemoLines)tempRefParam11;
                                    }

                                    {
                                        object tempRefParam12 = Memos4;
                                        SysUtils.FreeAndNil(ref tempRefParam12);
                                        Memos4 = (TMemoLines)tempRefParam12;
                                    }
                                }
                            }

                            // A final row with right and bottom borders closes the table under the
                            // last grid row.
                            TPrintGeneralUnit.SetRowFrameTableBorders(ref CyveviaRowFrame, TBorderSet.bsRightBottom, false);
                            Report.NewRow(TRowSpacing.rsAuto, CyveviaRowFrame);
                        }
                        finally
                        {
                            // Frees the frame and any line lists left over if printing was
                            // interrupted.
                            CyveviaRowFrame.Free();
                            {
                                object tempRefParam13 = Memos;
                                SysUtils.FreeAndNil(ref tempRefParam13);
                                Memos = (TMemoLines)tempRefParam13;
                            }

                            {
                                object tempRefParam14 = Memos2;
                                SysUtils.FreeAndNil(ref tempRefParam14);
                                Memos2 = (TMemoLines)tempRefParam14;
                            }

                            {
                                object tempRefParam15 = Memos3;
                                SysUtils.FreeAndNil(ref tempRefParam15);
                                Memos3 = (TMemoLines)tempRefParam15;
                            }

                            {
                                object tempRefParam16 = Memos4;
                                SysUtils.FreeAndNil(ref tempRefParam16);
                                Memos4 = (TMemoLines)tempRefParam16;
                            }
                        }
                    }
                    else
                        Report.NoPgBreakEnd();
                }
            }
            finally
            {
                lStringList.Free();
            }
        }

        /// <summary>
        /// Passes every argument unchanged to the TAuditMvPrintout base constructor.
        /// </summary>
        public TPrintCompanyDescriptionBase(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        /// <summary>
        /// Returns the zero-based index of the last grid row whose trimmed "inherentrisknot-str"
        /// value is not empty, or -1 when the grid has no rows or every note is blank.
        /// </summary>
        private static int GetLastRowWithRecord(TGridMd GridModel)
        {
            int a;

            // -1 is returned when the scan below finds nothing.
            int Result = -1;

            // Scans from the bottom up, so the first hit is the last row with a note. For example,
            // with 5 rows where only rows 2 and 4 (one-based) have notes, the scan returns 3.
            for (a = GridModel.RowCount() - 1; a >= 0; a--)
            {
                // a is zero-based while grid cells are read one-based, hence a + 1.
                string lRiskNote = SysUtils.Trim(TMvUtil.GetGridCellStrValue(GridModel, "inherentrisknot-str", a + 1));
                if (!string.IsNullOrEmpty(lRiskNote))
                {
                    Result = a;
                    break;
                }
            }

            return Result;
        }
    }
}
