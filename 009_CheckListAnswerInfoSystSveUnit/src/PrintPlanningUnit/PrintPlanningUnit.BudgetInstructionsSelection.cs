/*
 * Prints the body sections of three planning forms onto an audit report, each through a nested
 * class that overrides PrintBodyContent and can create its outer printout. Each printer first
 * loads its heading labels from a text file (BudgetPlanning.txt, InstructionsPlanning.txt or
 * SelectionPlanning.txt), reads them by position, and prints its content only if that load
 * succeeds. The budget printer builds a column layout with one column per assigned staff member,
 * prints heading rows, then one row per budget-grid entry, then total hours and cost lines. The
 * instructions and selection printers print stored text as labelled memos. Every printer ends with
 * the form's attachment list.
 */
using System;
using System.Runtime.CompilerServices;
using BaseAppStorageUnit;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using FrameTypesUnit;
using ReportTypesUnit;
using MvModelUnit;
using MvUtilsUnit;
using CyveviaRowFrameUnit;
using SignatureFrameUnit;
using MvAssignmentEntryUnit;
using AuditPrint;
using MvNavigationTreeUnit;

namespace PrintPlanningUnit
{
    [TUnitNameAttribute("PrintPlanningUnit")]
    public partial class TPrintBudgetPlanning : TAuditMvPrintout
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public new partial class qn : TAuditMvPrintout.gm
        {
            /// <summary>
            /// Binds this nested class object to TPrintBudgetPlanning through its type handle and
            /// sets FClassParent from TAuditMvPrintout.gm.biu.
            /// </summary>
            public qn()
            {
                FInstanceTypeHandle = typeof(TPrintBudgetPlanning).TypeHandle;
                FClassParent = TAuditMvPrintout.gm.biu;
            }
            /// <summary>
            /// Creates the instance kept in bqy, then forces TPrintBudgetPlanning's static
            /// constructor to run so the outer type is ready whenever this one is.
            /// </summary>
            static qn() { bqy = new TPrintBudgetPlanning.qn(); RuntimeHelpers.RunClassConstructor(typeof(TPrintBudgetPlanning).TypeHandle); }
            /// <summary>
            /// Reads the staff list from a fixed address under the first year, and the budget grid
            /// and annotations from under BasicAddress. It prints a title, three heading rows
            /// (positions, tariffs, then labels and initials) and one row per budget entry. It then
            /// prints an hours total line, a cost line and the annotations memo.
            /// </summary>
            public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
            {
        int i;
        TGridMd mdAssignmentList;
        int row;
        TGridMd mdBudgetGrid;
        // Label strings loaded from BudgetPlanning.txt, read by position (indexes 0 to 15); freed
        // in the outermost finally.
        TStringList visibleIndices = new TStringList();
        string annotations;
        TCyveviaRowFrame rowFrame;
        int width;
        TStringList guids;
        string shortName;
        TAssignmentPerson signersFromGuid;
        string shortPosition;
        double totalCost;
        double totalCostLastYear;
        double totalHours;
        // Both arrays stay null unless the staff model is found.
        double[] totalHoursVisible = default;
        double[] lastToolRates = default;
        
        try
        {
            // If the label file cannot be loaded, the method skips straight to the attachment
            // list.
            if (AuditPrint.Units.AuditPrint.FillStringListFromFile(visibleIndices, "BudgetPlanning.txt"))
            {
              totalCost = 0.0;
              totalCostLastYear = 0.0;
              totalHours = 0.0;
              rowFrame = new TCyveviaRowFrame();
              guids = new TStringList();
              try
              {
                // Title from label 15 at the left margin, on its own row.
                Report.TextPrint(visibleIndices.get_Strings(15), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft, -1.0, null, false);
                Report.NewRow(TRowSpacing.rspAllignTop);
                // When the staff model is not found, only the title and the annotations memo are
                // printed.
                mdAssignmentList = (TGridMd)Report.MM.GetModelWithAddress("/root/years[1]/" + TMvAssignmentEntryModel.Metaclass.Instance.GroupString() + "/" + TMvAssignmentEntryModel.Metaclass.Instance.HardCodedFormId() + "/" + "assignmentstaff-model-endless");
                if (mdAssignmentList != null)
                {
                  // Both arrays are sized to the staff count and indexed from zero, while grid
                  // rows are read from 1. Entry i - 1 therefore belongs to grid row i. System.Math.Max
                  // keeps the length from going negative.
                  totalHoursVisible = new double[System.Math.Max(mdAssignmentList.RowCount(), 0)];
                  // Holds each staff member's tariff, used at the end to turn total hours into a
                  // cost.
                  lastToolRates = new double[System.Math.Max(mdAssignmentList.RowCount(), 0)];
                  try
                  {
                    // Columns: 0 code, 1 text (double width), 2 to N+1 one per staff member, then
                    // total hours, two one-width columns and a double-width last column, where N
                    // is the staff count.
                    rowFrame.Columns = 6 + mdAssignmentList.RowCount();
                    rowFrame.get_Cells(0).EndPosition = 15;
                    // Width units are 2 for the text column, N for staff and 5 for the trailing
                    // columns, so the cells fill the space to the right margin. Example: margin
                    // 190, N 3 gives width (190-15)/10 = 17 and ends 15, 49, 66, 83, 100, 117,
                    // 134, 151, 185, leaving 5 unused.
                    width = (Report.GlueToRightMargin() - rowFrame.get_Cells(0).EndPosition) / (2 + mdAssignmentList.RowCount() + 5);
                    rowFrame.get_Cells(1).EndPosition = rowFrame.get_Cells(0).EndPosition + (width * 2);
                    // Each staff cell's end is computed from the previous cell's end, so cell 1
                    // must already be set.
                    for (i = 1; i <= (mdAssignmentList.RowCount()); i++)
                    {
                      rowFrame.get_Cells(i + 1).EndPosition = rowFrame.get_Cells(i).EndPosition + width;
                      rowFrame.get_Cells(i + 1).Borders = TBorderSet.brdsTopRight;
                      // Only the last staff column gets all four borders.
                      if (i == mdAssignmentList.RowCount())
                        rowFrame.get_Cells(i + 1).Borders = TBorderSet.brdsAll;
                    }
                    rowFrame.get_Cells(2 + mdAssignmentList.RowCount()).EndPosition = rowFrame.get_Cells(1 + mdAssignmentList.RowCount()).EndPosition + width;
                    rowFrame.get_Cells(3 + mdAssignmentList.RowCount()).EndPosition = rowFrame.get_Cells(2 + mdAssignmentList.RowCount()).EndPosition + width;
                    rowFrame.get_Cells(4 + mdAssignmentList.RowCount()).EndPosition = rowFrame.get_Cells(3 + mdAssignmentList.RowCount()).EndPosition + width;
                    rowFrame.get_Cells(5 + mdAssignmentList.RowCount()).EndPosition = rowFrame.get_Cells(4 + mdAssignmentList.RowCount()).EndPosition + (width * 2);
                    // Printing at the end of cell i plus one starts the text at the left edge of
                    // staff column i, which is cell i+1.
                    for (i = 1; i <= (mdAssignmentList.RowCount()); i++)
                    {
                      // The value read here is the staff row's guid. It is used to look up the
                      // signer and that signer's short position.
                      shortName = TMvUtil.GetGridCellStrValue(mdAssignmentList, "guid", i);
                      TSignatureFrame.AssignmentstaffSignersFromGuid(Report.AppStorageUnit, shortName, out signersFromGuid);
                      shortPosition = TSignatureFrame.ShortPosition(signersFromGuid, false);
                      Report.TextPrint(shortPosition, rowFrame.get_Cells(i).EndPosition + (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft, -1.0, null, false);
                    }
                    Report.NewRow(TRowSpacing.rspAllignTop, rowFrame);
                    // The tariff row gets different borders: top only on staff cells, top-left on
                    // the last staff cell, and all four on the last column.
                    for (i = 1; i <= (mdAssignmentList.RowCount()); i++)
                    {
                      rowFrame.get_Cells(i + 1).Borders = TBorderSet.bsTop;
                      if (i == mdAssignmentList.RowCount())
                        rowFrame.get_Cells(i + 1).Borders = TBorderSet.brdsTopLeft;
                    }
                    rowFrame.get_Cells(rowFrame.Columns - 1).Borders = TBorderSet.brdsAll;
                    // Each tariff is printed as currency with no decimals and also stored at index
                    // i-1 for the cost line.
                    for (i = 1; i <= (mdAssignmentList.RowCount()); i++)
                    {
                      Report.TextPrint(SysUtils.FloatToStrF(TMvUtil.GetGridCellFloatValue(mdAssignmentList, "tariff-floatedit", i), TFloatFormat.ffCurrency, 10, 0), rowFrame.get_Cells(i).EndPosition + (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft, -1.0, null, false);
                      lastToolRates[i - 1] = TMvUtil.GetGridCellFloatValue(mdAssignmentList, "tariff-floatedit", i);
                    }
                    // Label 8 goes over the last, double-width column.
                    if (visibleIndices.Count > 8)
                      Report.TextPrint(visibleIndices.get_Strings(8), rowFrame.get_Cells(4 + mdAssignmentList.RowCount()).EndPosition + (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft, -1.0, null, false);
                    Report.NewRow(TRowSpacing.rspAllignTop, rowFrame);
                    // guids keeps the staff order, so guids[i] is the budget-grid column that
                    // holds hours for staff row i+1.
                    for (i = 1; i <= (mdAssignmentList.RowCount()); i++)
                      guids.Add(TMvUtil.GetGridCellStrValue(mdAssignmentList, "guid", i));
                    // One column is added here, so the double-width last column can be split in
                    // two below.
                    TAuditPrintout.InitRowFrame(this, ref rowFrame, rowFrame.Columns + 1);
                    // The new last cell takes the old right edge, and the cell before it is moved
                    // halfway. Example: with edges 151 and 185 it ends at 151 + 34/2 = 168, giving
                    // cost and last-year cost one width each.
                    rowFrame.get_Cells(rowFrame.Columns - 1).EndPosition = rowFrame.get_Cells(rowFrame.Columns - 2).EndPosition;
                    rowFrame.get_Cells(rowFrame.Columns - 2).EndPosition = rowFrame.get_Cells(rowFrame.Columns - 3).EndPosition + (rowFrame.get_Cells(rowFrame.Columns - 1).EndPosition - rowFrame.get_Cells(rowFrame.Columns - 3).EndPosition) / 2;
                    for (i = 1; i <= (mdAssignmentList.RowCount() - 1); i++)
                      rowFrame.get_Cells(i + 1).Borders = TBorderSet.bsTop;
                    rowFrame.get_Cells(mdAssignmentList.RowCount() + 1).Borders = TBorderSet.brdsTopLeft;
                    // Heading labels go over code (0), text (1), total hours (3), the next two
                    // columns (5, 6) and both cost columns (9 twice).
                    if (visibleIndices.Count > 9)
                    {
                      Report.TextPrint(visibleIndices.get_Strings(0), 1.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft, -1.0, null, false);
                      Report.TextPrint(visibleIndices.get_Strings(1), rowFrame.get_Cells(0).EndPosition + (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft, -1.0, null, false);
                      Report.TextPrint(visibleIndices.get_Strings(3), rowFrame.get_Cells(1 + mdAssignmentList.RowCount()).EndPosition + (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft, -1.0, null, false);
                      Report.TextPrint(visibleIndices.get_Strings(5), rowFrame.get_Cells(2 + mdAssignmentList.RowCount()).EndPosition + (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft, -1.0, null, false);
                      Report.TextPrint(visibleIndices.get_Strings(6), rowFrame.get_Cells(3 + mdAssignmentList.RowCount()).EndPosition + (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft, -1.0, null, false);
                      Report.TextPrint(visibleIndices.get_Strings(9), rowFrame.get_Cells(4 + mdAssignmentList.RowCount()).EndPosition + (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft, -1.0, null, false);
                      Report.TextPrint(visibleIndices.get_Strings(9), rowFrame.get_Cells(5 + mdAssignmentList.RowCount()).EndPosition + (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft, -1.0, null, false);
                    }
                    // Initials go on the same row, under each staff column.
                    for (i = 1; i <= (mdAssignmentList.RowCount()); i++)
                      Report.TextPrint(TMvUtil.GetGridCellStrValue(mdAssignmentList, "initials-edit", i), rowFrame.get_Cells(i).EndPosition + (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft, -1.0, null, false);
                    Report.NewRow(TRowSpacing.rspAllignTop, rowFrame);
                    // The second heading line uses labels 4, 7, 7, 10 and 11 under the same
                    // trailing columns.
                    TAuditPrintout.SecondRowOfCellRowFrame(this, ref rowFrame, rowFrame.Columns);
                    if (visibleIndices.Count > 11)
                    {
                      Report.TextPrint(visibleIndices.get_Strings(4), rowFrame.get_Cells(1 + mdAssignmentList.RowCount()).EndPosition + (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft, -1.0, null, false);
                      Report.TextPrint(visibleIndices.get_Strings(7), rowFrame.get_Cells(2 + mdAssignmentList.RowCount()).EndPosition + (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft, -1.0, null, false);
                      Report.TextPrint(visibleIndices.get_Strings(7), rowFrame.get_Cells(3 + mdAssignmentList.RowCount()).EndPosition + (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft, -1.0, null, false);
                      Report.TextPrint(visibleIndices.get_Strings(10), rowFrame.get_Cells(4 + mdAssignmentList.RowCount()).EndPosition + (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft, -1.0, null, false);
                      Report.TextPrint(visibleIndices.get_Strings(11), rowFrame.get_Cells(5 + mdAssignmentList.RowCount()).EndPosition + (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft, -1.0, null, false);
                    }
                    Report.NewRow(TRowSpacing.rspAllignTop, rowFrame);
                    // Frame reset before the body rows, keeping the current column count.
                    TAuditPrintout.InitRowFrame(this, ref rowFrame, rowFrame.Columns);
                    mdBudgetGrid = (TGridMd)Report.MM.GetModelWithAddress(BasicAddress + "/" + "budget-grid");
                    // One printed row per budget-grid row. Code and text are left-aligned, and
                    // number columns are right-aligned one unit inside their cell's right edge.
                    for (row = 1; row <= (mdBudgetGrid.RowCount()); row++)
                    {
                      Report.TextPrint(TMvUtil.GetGridCellStrValue(mdBudgetGrid, "code", row), 1.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft, -1.0, null, false);
                      Report.TextPrint(TMvUtil.GetGridCellStrValue(mdBudgetGrid, "text", row), rowFrame.get_Cells(0).EndPosition + (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft, -1.0, null, false);
                      // Index i is zero-based here, so cell 2+i is the column of staff row i+1,
                      // and guids[i] names its budget-grid column.
                      for (i = 0; i <= (mdAssignmentList.RowCount() - 1); i++)
                      {
                        Report.TextPrint(SysUtils.FloatToStrF(TMvUtil.GetGridCellFloatValue(mdBudgetGrid, guids.get_Strings(i), row), TFloatFormat.ffNumber, 10, 0), rowFrame.get_Cells(2 + i).EndPosition - (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, -1.0, null, false);
                        // The running per-staff hour sum is printed in the totals line.
                        totalHoursVisible[i] = totalHoursVisible[i] + TMvUtil.GetGridCellFloatValue(mdBudgetGrid, guids.get_Strings(i), row);
                      }
                      Report.TextPrint(SysUtils.FloatToStrF(TMvUtil.GetGridCellFloatValue(mdBudgetGrid, "tot-operation-hours", row), TFloatFormat.ffNumber, 10, 0), rowFrame.get_Cells(2 + mdAssignmentList.RowCount()).EndPosition - (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, -1.0, null, false);
                      Report.TextPrint(TMvUtil.GetGridCellStrValue(mdBudgetGrid, "start", row), rowFrame.get_Cells(3 + mdAssignmentList.RowCount()).EndPosition + (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, -1.0, null, false);
                      Report.TextPrint(TMvUtil.GetGridCellStrValue(mdBudgetGrid, "end", row), rowFrame.get_Cells(4 + mdAssignmentList.RowCount()).EndPosition + (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, -1.0, null, false);
                      Report.TextPrint(SysUtils.FloatToStrF(TMvUtil.GetGridCellFloatValue(mdBudgetGrid, "cost", row), TFloatFormat.ffNumber, 10, 0), rowFrame.get_Cells(5 + mdAssignmentList.RowCount()).EndPosition - (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, -1.0, null, false);
                      Report.TextPrint(SysUtils.FloatToStrF(TMvUtil.GetGridCellFloatValue(mdBudgetGrid, "cost-last-year", row), TFloatFormat.ffNumber, 10, 0), rowFrame.get_Cells(6 + mdAssignmentList.RowCount()).EndPosition - (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, -1.0, null, false);
                      // The last budget row is drawn with the frame adjusted by LastRowRowFrame
                      // before its NewRow.
                      if (row == mdBudgetGrid.RowCount())
                        TAuditPrintout.LastRowRowFrame(this, ref rowFrame, rowFrame.Columns);
                      Report.NewRow(TRowSpacing.rspAllignTop, rowFrame);
                      // Grand totals are summed from the grid's own total-hours, cost and
                      // last-year cost columns, not from the staff columns.
                      totalHours = totalHours + TMvUtil.GetGridCellFloatValue(mdBudgetGrid, "tot-operation-hours", row);
                      totalCost = totalCost + TMvUtil.GetGridCellFloatValue(mdBudgetGrid, "cost", row);
                      totalCostLastYear = totalCostLastYear + TMvUtil.GetGridCellFloatValue(mdBudgetGrid, "cost-last-year", row);
                    }
                    // Totals line: label 12, then each staff member's summed hours and the summed
                    // total hours.
                    if (visibleIndices.Count > 12)
                      Report.TextPrint(visibleIndices.get_Strings(12), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft, -1.0, null, false);
                    for (i = 0; i <= (mdAssignmentList.RowCount() - 1); i++)
                      Report.TextPrint(SysUtils.FloatToStrF(totalHoursVisible[i], TFloatFormat.ffNumber, 10, 0), rowFrame.get_Cells(2 + i).EndPosition - (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, -1.0, null, false);
                    Report.TextPrint(SysUtils.FloatToStrF(totalHours, TFloatFormat.ffNumber, 10, 0), rowFrame.get_Cells(2 + mdAssignmentList.RowCount()).EndPosition - (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, -1.0, null, false);
                    Report.NewRow(TRowSpacing.rspAllignTop);
                    if (visibleIndices.Count > 13)
                      Report.TextPrint(visibleIndices.get_Strings(13), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft, -1.0, null, false);
                    // Cost per staff member is summed hours times that member's tariff. Example:
                    // 12 hours at a tariff of 850 prints 10200.
                    for (i = 0; i <= (mdAssignmentList.RowCount() - 1); i++)
                    {
                      Report.TextPrint(SysUtils.FloatToStrF(totalHoursVisible[i] * lastToolRates[i], TFloatFormat.ffNumber, 10, 0), rowFrame.get_Cells(i + 2).EndPosition - (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, -1.0, null, false);
                    }
                    // The cost totals come from the grid's cost columns, so they need not equal
                    // the sum of the per-staff products above.
                    Report.TextPrint(SysUtils.FloatToStrF(totalCost, TFloatFormat.ffNumber, 10, 0), rowFrame.get_Cells(5 + mdAssignmentList.RowCount()).EndPosition - (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, -1.0, null, false);
                    Report.TextPrint(SysUtils.FloatToStrF(totalCostLastYear, TFloatFormat.ffNumber, 10, 0), rowFrame.get_Cells(6 + mdAssignmentList.RowCount()).EndPosition - (double)1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, -1.0, null, false);
                    Report.NewRow(TRowSpacing.rspDottedLine, 23);
                  }
                  finally
                  {
                    // Drops the array references whether or not printing above threw.
                    totalHoursVisible = null;
                    lastToolRates = null;
                  }
                }
              }
              finally
              {
                // Frame and guid list are freed even when the staff model was missing.
                rowFrame.Free();
                guids.Free();
              }
              // Annotations print with label 14, only when that label exists and the text is not
              // empty. This happens even if the staff model was not found.
              annotations = ((TStrMd)Report.MM.GetModelWithAddress(BasicAddress + "/" + "annotations")).Value;
              if (visibleIndices.Count > 14 && !string.IsNullOrEmpty(annotations))
                Report.PrintMemo(visibleIndices.get_Strings(14), annotations);
            }
            }
            finally
            {
            visibleIndices.Free();
            }
            // Runs after the labels are freed, whether or not the label file was loaded.
            Report.PrintAttachmentList(MvFormItemMd);
            }
            /// <summary>
            /// Creates a TPrintBudgetPlanning with the given report name, storage unit, form item
            /// and address, and returns it as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress) { return new TPrintBudgetPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress); }
        }
    }
    [TUnitNameAttribute("PrintPlanningUnit")]
    public partial class TPrintInstructionsPlanning : TAuditMvPrintout
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public new partial class qo : TAuditMvPrintout.gm
        {
            /// <summary>
            /// Binds this nested class object to TPrintInstructionsPlanning through its type handle
            /// and sets FClassParent from TAuditMvPrintout.gm.biu.
            /// </summary>
            public qo()
            {
                FInstanceTypeHandle = typeof(TPrintInstructionsPlanning).TypeHandle;
                FClassParent = TAuditMvPrintout.gm.biu;
            }
            /// <summary>
            /// Creates the instance kept in bqz, then forces TPrintInstructionsPlanning's static
            /// constructor to run.
            /// </summary>
            static qo() { bqz = new TPrintInstructionsPlanning.qo(); RuntimeHelpers.RunClassConstructor(typeof(TPrintInstructionsPlanning).TypeHandle); }
            /// <summary>
            /// Prints up to three memos, received, sent and annotations, each read from its own
            /// model under BasicAddress.
            /// </summary>
            public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
            {
        // Labels from InstructionsPlanning.txt. Index 0 heads the received memo, 1 the sent memo
        // and 2 the annotations memo.
        TStringList visibleIndices = new TStringList();
        string mdReceived;
        string mdSent;
        string mdAnnotations;
        
        try
        {
            if (AuditPrint.Units.AuditPrint.FillStringListFromFile(visibleIndices, "InstructionsPlanning.txt"))
            {
              mdReceived = ((TStrMd)Report.MM.GetModelWithAddress(BasicAddress + "/" + "received")).Value;
              // Each memo prints only when its label exists and its text is not empty, so missing
              // or blank sections are skipped on their own.
              if (visibleIndices.Count > 0 && !string.IsNullOrEmpty(mdReceived))
                Report.PrintMemo(visibleIndices.get_Strings(0), mdReceived);
              mdSent = ((TStrMd)Report.MM.GetModelWithAddress(BasicAddress + "/" + "sent")).Value;
              if (visibleIndices.Count > 1 && !string.IsNullOrEmpty(mdSent))
                Report.PrintMemo(visibleIndices.get_Strings(1), mdSent);
              mdAnnotations = ((TStrMd)Report.MM.GetModelWithAddress(BasicAddress + "/" + "annotations")).Value;
              if (visibleIndices.Count > 2 && !string.IsNullOrEmpty(mdAnnotations))
                Report.PrintMemo(visibleIndices.get_Strings(2), mdAnnotations);
            }
            }
            finally
            {
            visibleIndices.Free();
            }
            // The attachment list prints even when the label file could not be loaded.
            Report.PrintAttachmentList(MvFormItemMd);
            }
            /// <summary>
            /// Creates a TPrintInstructionsPlanning with the given report name, storage unit, form
            /// item and address, and returns it as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress) { return new TPrintInstructionsPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress); }
        }
    }
    [TUnitNameAttribute("PrintPlanningUnit")]
    public partial class TPrintSelectionPlanning : TAuditMvPrintout
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public new partial class qp : TAuditMvPrintout.gm
        {
            /// <summary>
            /// Binds this nested class object to TPrintSelectionPlanning through its type handle
            /// and sets FClassParent from TAuditMvPrintout.gm.biu.
            /// </summary>
            public qp()
            {
                FInstanceTypeHandle = typeof(TPrintSelectionPlanning).TypeHandle;
                FClassParent = TAuditMvPrintout.gm.biu;
            }
            /// <summary>
            /// Creates the instance kept in bra, then forces TPrintSelectionPlanning's static
            /// constructor to run.
            /// </summary>
            static qp() { bra = new TPrintSelectionPlanning.qp(); RuntimeHelpers.RunClassConstructor(typeof(TPrintSelectionPlanning).TypeHandle); }
            /// <summary>
            /// Prints the selected-tasks description as one memo, headed by label 0 from
            /// SelectionPlanning.txt, and then the attachment list.
            /// </summary>
            public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
            {
        // The description is read before the label list is created, so this lookup runs whether or
        // not the label file loads.
        string selectedTasksDescript = ((TStrMd)Report.MM.GetModelWithAddress(BasicAddress + "/" + "descript")).Value;
        
        TStringList visibleIndices;
        visibleIndices = new TStringList();
        try
        {
          // The memo prints only when the label file loads and the description is not empty.
          if (AuditPrint.Units.AuditPrint.FillStringListFromFile(visibleIndices, "SelectionPlanning.txt") && !string.IsNullOrEmpty(selectedTasksDescript))
            Report.PrintMemo(visibleIndices.get_Strings(0), selectedTasksDescript);
        }
        finally
        {
          visibleIndices.Free();
        }
            // The attachment list prints even when nothing else was printed.
            Report.PrintAttachmentList(MvFormItemMd);
            }
            /// <summary>
            /// Creates a TPrintSelectionPlanning with the given report name, storage unit, form
            /// item and address, and returns it as object.
            /// </summary>
            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress) { return new TPrintSelectionPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress); }
        }
    }
}
