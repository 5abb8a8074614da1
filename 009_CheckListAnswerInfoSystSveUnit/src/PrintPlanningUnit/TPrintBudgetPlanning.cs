/*
 * Prints the budget planning table of a form. PrintBodyContent loads labels from
 * BudgetPlanning.txt and looks up the staff grid of the assignment entry form under years[1]. It
 * lays out one row frame: a code cell, a text cell, one column per staff member, then hours,
 * start, end and cost columns. It prints header rows with positions, tariffs and initials, then
 * one body row per budget-grid row while summing hours and costs. Total rows for hours and cost,
 * annotations and the attachment list follow. Staff guids read from the staff grid name the
 * budget-grid columns that hold each person's hours.
 */
namespace PrintPlanningUnit
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using BaseAppStorageUnit;
    using CyveviaRowFrameUnit;
    using MvAssignmentEntryUnit;
    using MvModelUnit;
    using MvNavigationTreeUnit;
    using MvUtilsUnit;
    using SignatureFrameUnit;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using AuditPrintUnit = AuditPrint.Units.AuditPrint;

    /// <summary>Class implementing Delphi unit PrintPlanningUnit.</summary>
    [TUnitName("PrintPlanningUnit")]
    public partial class TPrintBudgetPlanning : AuditPrint.TAuditMvPrintout
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class MetaTPrintBudgetPlanning : AuditPrint.TAuditMvPrintout.MetaTAuditMvPrintout
        {
            /// <summary>
            /// The four border sets come in pairs: a normal and a last-column value for header
            /// rows, and the same pair for body rows, so the last staff column can be bordered
            /// differently.
            /// </summary>
            private static readonly FrameTypesUnit.TBorderSet BodyCellBorders = (FrameTypesUnit.TBorderSet)1;
            private static readonly FrameTypesUnit.TBorderSet HeaderCellBorders = (FrameTypesUnit.TBorderSet)3;
            private static readonly FrameTypesUnit.TBorderSet BodyLastCellBorders = (FrameTypesUnit.TBorderSet)5;
            private static readonly FrameTypesUnit.TBorderSet HeaderLastCellBorders = (FrameTypesUnit.TBorderSet)7;

            public MetaTPrintBudgetPlanning()
            {
                this.FInstanceTypeHandle = typeof(TPrintBudgetPlanning).TypeHandle;
                this.FClassParent = AuditPrint.TAuditMvPrintout.MetaTAuditMvPrintout.Instance;
            }

            static MetaTPrintBudgetPlanning()
            {
                Instance = new TPrintBudgetPlanning.MetaTPrintBudgetPlanning();
                RuntimeHelpers.RunClassConstructor(typeof(TPrintBudgetPlanning).TypeHandle);
            }

            /// <summary>
            /// Guards every running sum and product: a NaN or infinite result, from a NaN grid
            /// value or a sum that grows past double range, throws OverflowException. That
            /// exception leaves PrintBodyContent through its finally blocks, so the frame and lists
            /// are freed but the attachment list is not printed.
            /// </summary>
            private static double CheckedFloat(double value)
            {
                if (double.IsNaN(value) || double.IsInfinity(value))
                    throw new OverflowException();
                return value;
            }

            /// <summary>
            /// Each NewRow call takes the frame as configured at that moment, so the border and
            /// cell changes must happen in exactly this order between rows.
            /// </summary>
            public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
            {
                TStringList texts = new TStringList();
                try
                {
                    // If the label file cannot be loaded, only the attachment list at the end is
                    // printed.
                    if (AuditPrintUnit.FillStringListFromFile(texts, "BudgetPlanning.txt"))
                    {
                        var labelFont = AuditPrintUnit.CnvFontAlias(AuditPrint.TAuditFontAlias.afSmallBold);
                        var valueFont = AuditPrintUnit.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal);
                        // Running totals over all budget rows; each is passed through CheckedFloat
                        // after every addition.
                        double totalCost = 0d;
                        double totalCostLastYear = 0d;
                        double totalHours = 0d;
                        TCyveviaRowFrame rowFrame = new TCyveviaRowFrame();
                        TStringList staffGuids = new TStringList();
                        try
                        {
                            Report.TextPrint(texts[15], 0d, labelFont, ReportTypesUnit.TTabAlignment.taLeft);
                            Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                            // The address is built from the assignment entry model's group string
                            // and form id, so it follows those values. When no grid is found, the
                            // whole table is skipped: only the heading label printed above and the
                            // annotations follow.
                            TGridMd staffGrid = (TGridMd)Report.MM.GetModelWithAddress(
                                "/root/years[1]/" +
                                TMvAssignmentEntryModel.MetaTMvAssignmentEntryModel.Instance.GroupString() +
                                "/" +
                                TMvAssignmentEntryModel.MetaTMvAssignmentEntryModel.Instance.HardCodedFormId() +
                                "/" +
                                "assignmentstaff-model-endless");
                            if (staffGrid != null)
                            {
                                int staffCount = staffGrid.RowCount();
                                // Both arrays are indexed zero-based by staff member, while the
                                // grid rows and the layout loops use one-based staff numbers.
                                double[] staffHours = new double[staffCount];
                                double[] staffTariffs = new double[staffCount];

                                // Six fixed cells plus one per staff member: cell 0 for the code,
                                // cell 1 for the text, cells 2 to 1 + n for staff, then cells 2 +
                                // n to 5 + n.
                                rowFrame.Columns = 6 + staffCount;
                                rowFrame.get_Cells(0).EndPosition = 15;
                                // The space right of cell 0 is split into n + 7 unit widths by
                                // integer division: two for cell 1, one per staff member, three
                                // single cells and two for the last cell. For example, a right
                                // margin of 190 with 3 staff gives 175 / 10 = 17, so the last cell
                                // ends at 185 and the remaining 5 units are unused.
                                int columnWidth = (Report.GlueToRightMargin() - rowFrame.get_Cells(0).EndPosition) / (2 + staffCount + 5);
                                rowFrame.get_Cells(1).EndPosition = rowFrame.get_Cells(0).EndPosition + 2 * columnWidth;
                                // Staff member k occupies cell k + 1, which starts where cell k
                                // ends; with width 17, cell 1 ends at 49 and the three staff cells
                                // end at 66, 83 and 100.
                                for (int staff = 1; staff <= staffCount; staff++)
                                {
                                    rowFrame.get_Cells(staff + 1).EndPosition = rowFrame.get_Cells(staff).EndPosition + columnWidth;
                                    rowFrame.get_Cells(staff + 1).Borders = HeaderCellBorders;
                                    if (staff == staffCount)
                                        rowFrame.get_Cells(staff + 1).Borders = HeaderLastCellBorders;
                                }
                                // The last four cells continue from the last staff cell; with the
                                // numbers above they end at 117, 134, 151 and 185.
                                rowFrame.get_Cells(2 + staffCount).EndPosition = rowFrame.get_Cells(1 + staffCount).EndPosition + columnWidth;
                                rowFrame.get_Cells(3 + staffCount).EndPosition = rowFrame.get_Cells(2 + staffCount).EndPosition + columnWidth;
                                rowFrame.get_Cells(4 + staffCount).EndPosition = rowFrame.get_Cells(3 + staffCount).EndPosition + columnWidth;
                                rowFrame.get_Cells(5 + staffCount).EndPosition = rowFrame.get_Cells(4 + staffCount).EndPosition + 2 * columnWidth;

                                // First header row: each staff member's short position, found from
                                // the grid guid through the app storage unit, is printed at the
                                // left edge of that person's column.
                                for (int staff = 1; staff <= staffCount; staff++)
                                {
                                    string guid = TMvUtil.GetGridCellStrValue(staffGrid, "guid", staff);
                                    TAssignmentPerson signer;
                                    TSignatureFrame.AssignmentstaffSignersFromGuid(Report.AppStorageUnit, guid, out signer);
                                    string position = TSignatureFrame.ShortPosition(signer, false);
                                    Report.TextPrint(position, rowFrame.get_Cells(staff).EndPosition + 1, labelFont, ReportTypesUnit.TTabAlignment.taLeft);
                                }
                                Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle, rowFrame);

                                // Body borders are set for the rows that follow, while the last
                                // cell (5 + n) gets the header last-cell border for the tariff
                                // row.
                                for (int staff = 1; staff <= staffCount; staff++)
                                {
                                    rowFrame.get_Cells(staff + 1).Borders = BodyCellBorders;
                                    if (staff == staffCount)
                                        rowFrame.get_Cells(staff + 1).Borders = BodyLastCellBorders;
                                }
                                rowFrame.get_Cells(rowFrame.Columns - 1).Borders = HeaderLastCellBorders;
                                // Tariffs are printed in currency format with no decimals and kept
                                // in staffTariffs for the cost row at the end; the grid cell is
                                // read once for each use.
                                for (int staff = 1; staff <= staffCount; staff++)
                                {
                                    Report.TextPrint(SysUtils.FloatToStrF(TMvUtil.GetGridCellFloatValue(staffGrid, "tariff-floatedit", staff), TFloatFormat.ffCurrency, 10, 0), rowFrame.get_Cells(staff).EndPosition + 1, labelFont, ReportTypesUnit.TTabAlignment.taLeft);
                                    staffTariffs[staff - 1] = TMvUtil.GetGridCellFloatValue(staffGrid, "tariff-floatedit", staff);
                                }
                                // Each optional label is printed only when the file has enough
                                // lines; for example, a file of 8 lines skips texts[8]. This one
                                // sits over the double-width last cell.
                                if (texts.Count > 8)
                                    Report.TextPrint(texts[8], rowFrame.get_Cells(4 + staffCount).EndPosition + 1, labelFont, ReportTypesUnit.TTabAlignment.taLeft);
                                Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle, rowFrame);

                                // The guids are reused as budget-grid column names, so
                                // staffGuids[s] lines up with staffHours[s] and staffTariffs[s].
                                for (int staff = 1; staff <= staffCount; staff++)
                                    staffGuids.Add(TMvUtil.GetGridCellStrValue(staffGrid, "guid", staff));

                                // The frame is re-initialised with one extra column; the body rows
                                // below address cells up to 6 + n.
                                AuditPrint.TAuditPrintout.InitRowFrame(this, ref rowFrame, rowFrame.Columns + 1);
                                // The last cell takes the end of the second-to-last, which then
                                // ends halfway from the third-to-last. For example, ends of 151
                                // and 185 become 168 and 185, so one span is split into two equal
                                // columns.
                                rowFrame.get_Cells(rowFrame.Columns - 1).EndPosition = rowFrame.get_Cells(rowFrame.Columns - 2).EndPosition;
                                rowFrame.get_Cells(rowFrame.Columns - 2).EndPosition = rowFrame.get_Cells(rowFrame.Columns - 3).EndPosition + (rowFrame.get_Cells(rowFrame.Columns - 1).EndPosition - rowFrame.get_Cells(rowFrame.Columns - 3).EndPosition) / 2;
                                for (int staff = 1; staff <= staffCount - 1; staff++)
                                    rowFrame.get_Cells(staff + 1).Borders = BodyCellBorders;
                                rowFrame.get_Cells(staffCount + 1).Borders = BodyLastCellBorders;
                                // Label row: code and text labels, then labels over the hours,
                                // start, end and both cost columns, followed by each staff
                                // member's initials over their column.
                                if (texts.Count > 9)
                                {
                                    Report.TextPrint(texts[0], 1d, labelFont, ReportTypesUnit.TTabAlignment.taLeft);
                                    Report.TextPrint(texts[1], rowFrame.get_Cells(0).EndPosition + 1, labelFont, ReportTypesUnit.TTabAlignment.taLeft);
                                    Report.TextPrint(texts[3], rowFrame.get_Cells(1 + staffCount).EndPosition + 1, labelFont, ReportTypesUnit.TTabAlignment.taLeft);
                                    Report.TextPrint(texts[5], rowFrame.get_Cells(2 + staffCount).EndPosition + 1, labelFont, ReportTypesUnit.TTabAlignment.taLeft);
                                    Report.TextPrint(texts[6], rowFrame.get_Cells(3 + staffCount).EndPosition + 1, labelFont, ReportTypesUnit.TTabAlignment.taLeft);
                                    Report.TextPrint(texts[9], rowFrame.get_Cells(4 + staffCount).EndPosition + 1, labelFont, ReportTypesUnit.TTabAlignment.taLeft);
                                    Report.TextPrint(texts[9], rowFrame.get_Cells(5 + staffCount).EndPosition + 1, labelFont, ReportTypesUnit.TTabAlignment.taLeft);
                                }
                                for (int staff = 1; staff <= staffCount; staff++)
                                    Report.TextPrint(TMvUtil.GetGridCellStrValue(staffGrid, "initials-edit", staff), rowFrame.get_Cells(staff).EndPosition + 1, labelFont, ReportTypesUnit.TTabAlignment.taLeft);
                                Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle, rowFrame);

                                // Second label row under the same columns; texts[7] is printed
                                // over both the start and end columns.
                                AuditPrint.TAuditPrintout.SecondRowOfCellRowFrame(this, ref rowFrame, rowFrame.Columns);
                                if (texts.Count > 11)
                                {
                                    Report.TextPrint(texts[4], rowFrame.get_Cells(1 + staffCount).EndPosition + 1, labelFont, ReportTypesUnit.TTabAlignment.taLeft);
                                    Report.TextPrint(texts[7], rowFrame.get_Cells(2 + staffCount).EndPosition + 1, labelFont, ReportTypesUnit.TTabAlignment.taLeft);
                                    Report.TextPrint(texts[7], rowFrame.get_Cells(3 + staffCount).EndPosition + 1, labelFont, ReportTypesUnit.TTabAlignment.taLeft);
                                    Report.TextPrint(texts[10], rowFrame.get_Cells(4 + staffCount).EndPosition + 1, labelFont, ReportTypesUnit.TTabAlignment.taLeft);
                                    Report.TextPrint(texts[11], rowFrame.get_Cells(5 + staffCount).EndPosition + 1, labelFont, ReportTypesUnit.TTabAlignment.taLeft);
                                }
                                Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle, rowFrame);

                                AuditPrint.TAuditPrintout.InitRowFrame(this, ref rowFrame, rowFrame.Columns);
                                TGridMd budgetGrid = (TGridMd)Report.MM.GetModelWithAddress(BasicAddress + "/" + "budget-grid");
                                // A budget grid with no rows prints no body rows, and the total
                                // rows then show zeros.
                                int rowCount = budgetGrid.RowCount();
                                for (int row = 1; row <= rowCount; row++)
                                {
                                    Report.TextPrint(TMvUtil.GetGridCellStrValue(budgetGrid, "code", row), 1d, valueFont, ReportTypesUnit.TTabAlignment.taLeft);
                                    Report.TextPrint(TMvUtil.GetGridCellStrValue(budgetGrid, "text", row), rowFrame.get_Cells(0).EndPosition + 1, valueFont, ReportTypesUnit.TTabAlignment.taLeft);
                                    for (int staff = 0; staff < staffCount; staff++)
                                    {
                                        // Hours come from the column named by the staff guid.
                                        // Zero-based staff s sits in cell 2 + s, and the value is
                                        // right-aligned one unit inside that cell's end.
                                        double hours = TMvUtil.GetGridCellFloatValue(budgetGrid, staffGuids[staff], row);
                                        Report.TextPrint(SysUtils.FloatToStrF(hours, TFloatFormat.ffNumber, 10, 0), rowFrame.get_Cells(2 + staff).EndPosition - 1, valueFont, ReportTypesUnit.TTabAlignment.taRight);
                                        // Per-person sums across all rows; for example, 3.25 and 4
                                        // hours accumulate to 7.25, which is printed without
                                        // decimals.
                                        staffHours[staff] = CheckedFloat(staffHours[staff] + hours);
                                    }
                                    Report.TextPrint(SysUtils.FloatToStrF(TMvUtil.GetGridCellFloatValue(budgetGrid, "tot-operation-hours", row), TFloatFormat.ffNumber, 10, 0), rowFrame.get_Cells(2 + staffCount).EndPosition - 1, valueFont, ReportTypesUnit.TTabAlignment.taRight);
                                    Report.TextPrint(TMvUtil.GetGridCellStrValue(budgetGrid, "start", row), rowFrame.get_Cells(3 + staffCount).EndPosition + 1, valueFont, ReportTypesUnit.TTabAlignment.taRight);
                                    Report.TextPrint(TMvUtil.GetGridCellStrValue(budgetGrid, "end", row), rowFrame.get_Cells(4 + staffCount).EndPosition + 1, valueFont, ReportTypesUnit.TTabAlignment.taRight);
                                    Report.TextPrint(SysUtils.FloatToStrF(TMvUtil.GetGridCellFloatValue(budgetGrid, "cost", row), TFloatFormat.ffNumber, 10, 0), rowFrame.get_Cells(5 + staffCount).EndPosition - 1, valueFont, ReportTypesUnit.TTabAlignment.taRight);
                                    Report.TextPrint(SysUtils.FloatToStrF(TMvUtil.GetGridCellFloatValue(budgetGrid, "cost-last-year", row), TFloatFormat.ffNumber, 10, 0), rowFrame.get_Cells(6 + staffCount).EndPosition - 1, valueFont, ReportTypesUnit.TTabAlignment.taRight);
                                    // The last-row frame is applied before this row's NewRow, so
                                    // the final body row gets it, not the totals row.
                                    if (row == rowCount)
                                        AuditPrint.TAuditPrintout.LastRowRowFrame(this, ref rowFrame, rowFrame.Columns);
                                    Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle, rowFrame);
                                    // Totals re-read each grid value. tot-operation-hours is
                                    // summed from its own grid column, not from the per-person
                                    // hours.
                                    totalHours = CheckedFloat(totalHours + TMvUtil.GetGridCellFloatValue(budgetGrid, "tot-operation-hours", row));
                                    totalCost = CheckedFloat(totalCost + TMvUtil.GetGridCellFloatValue(budgetGrid, "cost", row));
                                    totalCostLastYear = CheckedFloat(totalCostLastYear + TMvUtil.GetGridCellFloatValue(budgetGrid, "cost-last-year", row));
                                }

                                if (texts.Count > 12)
                                    Report.TextPrint(texts[12], 0d, labelFont, ReportTypesUnit.TTabAlignment.taLeft);
                                // Hours total row: per-person sums in the staff columns and the
                                // grand total under the hours column; this NewRow passes no frame.
                                for (int staff = 0; staff < staffCount; staff++)
                                    Report.TextPrint(SysUtils.FloatToStrF(staffHours[staff], TFloatFormat.ffNumber, 10, 0), rowFrame.get_Cells(2 + staff).EndPosition - 1, valueFont, ReportTypesUnit.TTabAlignment.taRight);
                                Report.TextPrint(SysUtils.FloatToStrF(totalHours, TFloatFormat.ffNumber, 10, 0), rowFrame.get_Cells(2 + staffCount).EndPosition - 1, valueFont, ReportTypesUnit.TTabAlignment.taRight);
                                Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);

                                if (texts.Count > 13)
                                    Report.TextPrint(texts[13], 0d, labelFont, ReportTypesUnit.TTabAlignment.taLeft);
                                // Cost row: each person's hours times tariff, for example 7.5
                                // hours at 800 gives 6000. The two cost totals are sums of the
                                // grid's cost columns and need not equal the sum of these
                                // products.
                                for (int staff = 0; staff < staffCount; staff++)
                                    Report.TextPrint(SysUtils.FloatToStrF(CheckedFloat(staffHours[staff] * staffTariffs[staff]), TFloatFormat.ffNumber, 10, 0), rowFrame.get_Cells(2 + staff).EndPosition - 1, valueFont, ReportTypesUnit.TTabAlignment.taRight);
                                Report.TextPrint(SysUtils.FloatToStrF(totalCost, TFloatFormat.ffNumber, 10, 0), rowFrame.get_Cells(5 + staffCount).EndPosition - 1, valueFont, ReportTypesUnit.TTabAlignment.taRight);
                                Report.TextPrint(SysUtils.FloatToStrF(totalCostLastYear, TFloatFormat.ffNumber, 10, 0), rowFrame.get_Cells(6 + staffCount).EndPosition - 1, valueFont, ReportTypesUnit.TTabAlignment.taRight);
                                Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23);
                            }
                        }
                        finally
                        {
                            // Runs even when CheckedFloat throws part-way through the table.
                            rowFrame.Free();
                            staffGuids.Free();
                        }
                        // Annotations are printed whether or not the staff grid was found, after
                        // the table frame and guid list are freed.
                        string annotations = ((TStrMd)Report.MM.GetModelWithAddress(BasicAddress + "/" + "annotations")).Value;
                        if (texts.Count > 14 && !string.IsNullOrEmpty(annotations))
                            Report.PrintMemo(texts[14], annotations);
                    }
                }
                finally
                {
                    texts.Free();
                }
                // Runs even if the label file failed to load, but not when an exception escapes
                // the body.
                Report.PrintAttachmentList(MvFormItemMd);
            }

            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                // Builds the printout from a report name, storage unit, form item and form
                // address.
                return new TPrintBudgetPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }
}
