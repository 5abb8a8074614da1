/*
 * Prints the assignment entry section of an audit report from the data model under a base address,
 * with captions read from AssignmentEntry.txt. PrintBodyContent runs in a fixed order: a heading,
 * the ticked extent options, a four-column staff table, an optional start date, the ticked other
 * services, an optional annotations memo, an optional budget section, and last the attachment
 * list. One four-cell row frame supplies column positions to every section. The caption list and
 * the frame are each freed in a finally block before the attachment list prints. The nested
 * meta-class also supplies the factory that builds this printout.
 */
using System;
using AuditPrint;
using AuditPrint.Units;
using AuditStorageUnit;
using BaseAppStorageUnit;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using FontStyleSetUnit;
using CyveviaFrameUnit;
using CyveviaRowFrameUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvUtilsUnit;
using ReportTypesUnit;
namespace PrintAssignmentEntryUnit
{
    /// <summary>
    /// Concrete printout whose meta-class both renders the body and creates instances.
    /// </summary>
    [TUnitName("PrintAssignmentEntryUnit")]
    public class TPrintAssignmentEntry : AuditPrint.TAuditMvPrintout
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public new class wy : AuditPrint.TAuditMvPrintout.fe
        {
            /// <summary>
            /// Singleton meta-object, created once by the static constructor.
            /// </summary>
            static public new wy ccb;
            static wy ()
            {
                ccb = new PrintAssignmentEntryUnit.TPrintAssignmentEntry.wy();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintAssignmentEntry).TypeHandle);
            }
            public wy ()
            {
                FInstanceTypeHandle = typeof(TPrintAssignmentEntry).TypeHandle;
                // Links to the same parent meta-object as the other printouts that derive directly
                // from TAuditMvPrintout.
                FClassParent = AuditPrint.TAuditMvPrintout.fe.bkp;
            }
            /// <summary>
            /// Renders the whole section onto Report. Each model value is fetched by joining
            /// BasicAddress, a slash and a child name, for example BasicAddress + "/" +
            /// "extent-endless". Captions are read by index from 0 through 10 with no count check,
            /// so the text file needs at least eleven lines.
            /// </summary>
            override public void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
            {
                int row;
                TStringList lines;
                TCyveviaRowFrame frame;
                int staffCount;
                Borland.Delphi.TDateTime startDate;
                string annotations;
                string budgetAddress;
                MvNavigationTreeUnit.TMvFormItemMd formItem;
                lines = new TStringList ();
                try
                {
                    // Captions are addressed by position throughout, so the order of lines in the
                    // file matters.
                    AuditPrint.Units.AuditPrint.FillStringListFromFile (lines, "AssignmentEntry.txt");
                    Report.TextPrint (lines [0], 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias (AuditPrint.TAuditFontAlias.cFontSmallBoldUnderline), ReportTypesUnit.TTabAlignment.ReportTabLeft);
                    Report.NewRow (ReportTypesUnit.TRowSpacing.ReportRowOneLine);
                    frame = new TCyveviaRowFrame ();
                    try
                    {
                        // InitRowFrame prepares the frame with four cells, and their end positions
                        // are set from the right margin below.
                        AuditPrint.TAuditPrintout.InitRowFrame (this, ref frame, 4);
                        // Column edges scale with the printable width, and each share is rounded
                        // before it is added. If GlueToRightMargin returns 1000, cell 0 ends at
                        // 250, cell 1 at 250 + 350 = 600, cell 2 at 620 and cell 3 at 1000.
                        frame.Cells [0].EndPosition = (int) Math.Round ((double) Report.GlueToRightMargin () * 0.25);
                        frame.Cells [1].EndPosition = frame.Cells [0].EndPosition + (int) Math.Round ((double) Report.GlueToRightMargin () * 0.35);
                        frame.Cells [2].EndPosition = frame.Cells [1].EndPosition + 20;
                        frame.Cells [3].EndPosition = Report.GlueToRightMargin ();
                        Report.AnythingInFieldsBegin ();
                        // The storage unit is cast to TAuditStorageUnit to reach its model
                        // manager. A storage unit of another type makes this cast throw.
                        var extentManager = ((AuditStorageUnit.TAuditStorageUnit) Report.AppStorageUnit).ModelManager;
                        string extentAddress = BasicAddress + "/" + "extent-endless";
                        var extentModel = extentManager.GetModelWithAddress (extentAddress);
                        // The extent grid and two of its columns, label text and checkbox, are
                        // looked up by child address within the grid model.
                        var extentGrid = (MvModelUnit.TGridMd) (extentModel);
                        var extentMd = (MvModelUnit.TMd) extentGrid;
                        string labelAddress = "labeltext-edit";
                        var labelModel = extentMd.GetModelWithAddress (labelAddress);
                        var labelCol = (MvModelUnit.TColMd) (labelModel);
                        var extentCheckMd = (MvModelUnit.TMd) extentGrid;
                        string checkAddress = "chkbox";
                        var checkModel = extentCheckMd.GetModelWithAddress (checkAddress);
                        var checkCol = (MvModelUnit.TColMd) (checkModel);
                        // No new row follows this caption, so the first ticked extent label prints
                        // on the same line to its right.
                        Report.TextPrint (lines [7] + ":", 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias (AuditPrint.TAuditFontAlias.cFontDefault), ReportTypesUnit.TTabAlignment.ReportTabLeft);
                        // Rows are zero-based here, and the loop visits 0 to RowCount - 1. An
                        // empty grid gives -1, which skips the loop.
                        int extentRowEnd = extentGrid.RowCount () - 1;
                        row = 0;
                        if (extentRowEnd >= row)
                        {
                            // Raising the end by one makes the do-while cover an inclusive range.
                            // With 3 rows it runs for 0, 1 and 2 and stops when row reaches 3.
                            extentRowEnd++;
                            do
                            {
                                // The checkbox is read as a string model here. A row prints its
                                // label at cell 1's end (600 in the example above) only when
                                // __n5c13c701d68c16d38d30a747 of that value and "yes" returns 0.
                                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747 (((MvModelUnit.TStrMd) checkCol.get_Value (row)).Value, "yes") == 0)
                                {
                                    Report.TextPrint (((MvModelUnit.TStrMd) labelCol.get_Value (row)).Value, (double) frame.Cells [1].EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias (AuditPrint.TAuditFontAlias.cFontDefault), ReportTypesUnit.TTabAlignment.ReportTabLeft, -1.0, null, true);
                                    Report.NewRow (ReportTypesUnit.TRowSpacing.ReportRowOneLine);
                                }
                                row++;
                            } while (row != extentRowEnd);
                        }
                        Report.NewRow (ReportTypesUnit.TRowSpacing.ReportOneBlankLine, 23, null);
                        Report.AnythingInFieldsEnd ();
                        // Staff table: a caption row, then four bold underlined headers, each
                        // placed one unit past the previous cell's end. In the example these
                        // positions are 1, 251, 601 and 621.
                        Report.AnythingInFieldsBegin ();
                        Report.TextPrint (lines [1], 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias (AuditPrint.TAuditFontAlias.cFontDefault), ReportTypesUnit.TTabAlignment.ReportTabLeft);
                        Report.NewRow (ReportTypesUnit.TRowSpacing.ReportRowOneLine);
                        Report.TextPrint (lines [2], 1.0, AuditPrint.Units.AuditPrint.CnvFontAlias (AuditPrint.TAuditFontAlias.cFontDefaultBoldUnderline), ReportTypesUnit.TTabAlignment.ReportTabLeft);
                        Report.TextPrint (lines [3], (double) (frame.Cells [0].EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias (AuditPrint.TAuditFontAlias.cFontDefaultBoldUnderline), ReportTypesUnit.TTabAlignment.ReportTabLeft);
                        Report.TextPrint (lines [4], (double) (frame.Cells [1].EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias (AuditPrint.TAuditFontAlias.cFontDefaultBoldUnderline), ReportTypesUnit.TTabAlignment.ReportTabLeft);
                        Report.TextPrint (lines [5], (double) (frame.Cells [2].EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias (AuditPrint.TAuditFontAlias.cFontDefaultBoldUnderline), ReportTypesUnit.TTabAlignment.ReportTabLeft);
                        Report.NewRow (ReportTypesUnit.TRowSpacing.ReportRowOneLine, frame);
                        var staffManager = ((AuditStorageUnit.TAuditStorageUnit) Report.AppStorageUnit).ModelManager;
                        string staffAddress = BasicAddress + "/" + "assignmentstaff-model-endless";
                        var staffModel = staffManager.GetModelWithAddress (staffAddress);
                        var staffGrid = (MvModelUnit.TGridMd) (staffModel);
                        // Unlike the extent loop, staff rows are addressed from 1 to RowCount
                        // inclusive through GetGridCellStrValue. A count of 0 skips the table
                        // body.
                        staffCount = staffGrid.RowCount ();
                        row = 1;
                        if (staffCount >= row)
                        {
                            // The same inclusive-range step: with 3 staff rows the loop covers 1,
                            // 2 and 3.
                            staffCount++;
                            do
                            {
                                Report.TextPrint (MvUtilsUnit.TMvUtil.GetGridCellStrValue (staffGrid, "first-name-edit", row), 1.0, AuditPrint.Units.AuditPrint.CnvFontAlias (AuditPrint.TAuditFontAlias.cFontDefault), ReportTypesUnit.TTabAlignment.ReportTabLeft, -1.0, null, true);
                                Report.TextPrint (MvUtilsUnit.TMvUtil.GetGridCellStrValue (staffGrid, "surname-edit", row), (double) (frame.Cells [0].EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias (AuditPrint.TAuditFontAlias.cFontDefault), ReportTypesUnit.TTabAlignment.ReportTabLeft, -1.0, null, true);
                                Report.TextPrint (MvUtilsUnit.TMvUtil.GetGridCellStrValue (staffGrid, "initials-edit", row), (double) (frame.Cells [1].EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias (AuditPrint.TAuditFontAlias.cFontDefault), ReportTypesUnit.TTabAlignment.ReportTabLeft, -1.0, null, true);
                                Report.TextPrint (MvUtilsUnit.TMvUtil.GetGridCellStrValue (staffGrid, "value-position-strcombo", row), (double) (frame.Cells [2].EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias (AuditPrint.TAuditFontAlias.cFontDefault), ReportTypesUnit.TTabAlignment.ReportTabLeft, -1.0, null, true);
                                // On the final row the frame is switched to its last-row form
                                // before that row is emitted, so only the last row gets it.
                                // RowCount is read again on each pass.
                                if (row == staffGrid.RowCount ())
                                    AuditPrint.TAuditPrintout.LastRowRowFrame (this, ref frame, 4);
                                Report.NewRow (ReportTypesUnit.TRowSpacing.ReportRowOneLine, frame);
                                row++;
                            } while (row != staffCount);
                        }
                        Report.NewRow (ReportTypesUnit.TRowSpacing.ReportOneBlankLine, 6, null);
                        Report.AnythingInFieldsEnd ();
                        var dateManager = ((AuditStorageUnit.TAuditStorageUnit) Report.AppStorageUnit).ModelManager;
                        string dateAddress = BasicAddress + "/" + "elected-start-date";
                        var dateModelWithAddress = dateManager.GetModelWithAddress (dateAddress);
                        var datemodel = (MvModelUnit.TDateMd) (dateModelWithAddress);
                        // A start date of 0.0 skips both the caption and the date. Otherwise
                        // DateToStr formats it at cell 1's end. This block sits outside any
                        // AnythingInFieldsBegin/End pair.
                        startDate = datemodel.Value;
                        
                        if (startDate != 0.0)
                        {
                            Report.TextPrint (lines [6], 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias (AuditPrint.TAuditFontAlias.cFontDefault), ReportTypesUnit.TTabAlignment.ReportTabLeft);
                            Report.TextPrint (Borland.Vcl.Units.SysUtils.DateToStr (startDate), (double) frame.Cells [1].EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias (AuditPrint.TAuditFontAlias.cFontDefault), ReportTypesUnit.TTabAlignment.ReportTabLeft, -1.0, null, true);
                            Report.NewRow (ReportTypesUnit.TRowSpacing.ReportOneBlankLine, 23, null);
                        }
                        Report.AnythingInFieldsBegin ();
                        var servicesManager = ((AuditStorageUnit.TAuditStorageUnit) Report.AppStorageUnit).ModelManager;
                        string servicesAddress = BasicAddress + "/" + "other-services-endless";
                        var servicesModel = servicesManager.GetModelWithAddress (servicesAddress);
                        var servicesGrid = (MvModelUnit.TGridMd) (servicesModel);
                        var servicesMd = (MvModelUnit.TMd) servicesGrid;
                        string servicesLabelAddress = "labeltext-edit";
                        var servicesLabelModel = servicesMd.GetModelWithAddress (servicesLabelAddress);
                        // labelCol and checkCol are reused for the services grid and replace the
                        // extent columns.
                        labelCol = (MvModelUnit.TColMd) (servicesLabelModel);
                        var servicesCheckMd = (MvModelUnit.TMd) servicesGrid;
                        string servicesCheckAddress = "chkbox";
                        var servicesCheckModel = servicesCheckMd.GetModelWithAddress (servicesCheckAddress);
                        checkCol = (MvModelUnit.TColMd) (servicesCheckModel);
                        // lines[8] is printed twice: first as a small bold underlined heading,
                        // then in the default font. The first ticked service prints on that same
                        // row at cell 1's end.
                        Report.TextPrint (lines [8], 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias (AuditPrint.TAuditFontAlias.cFontSmallBoldUnderline), ReportTypesUnit.TTabAlignment.ReportTabLeft);
                        Report.NewRow (ReportTypesUnit.TRowSpacing.ReportRowOneLine);
                        Report.TextPrint (lines [8], 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias (AuditPrint.TAuditFontAlias.cFontDefault), ReportTypesUnit.TTabAlignment.ReportTabLeft);
                        // Only the services columns are null-checked. If either lookup gives null,
                        // the list is skipped but its captions still print.
                        if ((object) labelCol != null && (object) checkCol != null)
                        {
                            int servicesRowEnd = servicesGrid.RowCount () - 1;
                            row = 0;
                            if (servicesRowEnd >= row)
                            {
                                servicesRowEnd++;
                                do
                                {
                                    // Here the checkbox is read as a boolean model instead of
                                    // being compared with "yes" as in the extent grid.
                                    if (((MvModelUnit.TBoolMd) (checkCol.get_Value (row))).Value)
                                    {
                                        Report.TextPrint (((MvModelUnit.TStrMd) labelCol.get_Value (row)).Value, (double) frame.Cells [1].EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias (AuditPrint.TAuditFontAlias.cFontDefault), ReportTypesUnit.TTabAlignment.ReportTabLeft, -1.0, null, true);
                                        Report.NewRow (ReportTypesUnit.TRowSpacing.ReportRowOneLine);
                                    }
                                    row++;
                                } while (row != servicesRowEnd);
                            }
                        }
                        Report.NewRow (ReportTypesUnit.TRowSpacing.ReportOneBlankLine, 23, null);
                        Report.AnythingInFieldsEnd ();
                        var annotationsManager = ((AuditStorageUnit.TAuditStorageUnit) Report.AppStorageUnit).ModelManager;
                        string annotationsAddress = BasicAddress + "/" + "other-services-annotationstext-memo";
                        var annotationsModel = annotationsManager.GetModelWithAddress (annotationsAddress);
                        var strmodel = (MvModelUnit.TStrMd) (annotationsModel);
                        // The annotations print as a memo under caption lines[9] only when
                        // __n5c13c701d68c16d38d30a747 of the text and "" returns a nonzero value.
                        annotations = strmodel.Value;
                        
                        if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747 (annotations, "") != 0)
                            Report.PrintMemo (lines [9], annotations);
                        
                        // The budget address is absolute, not built from BasicAddress, so every
                        // call looks at the same fixed location.
                        budgetAddress = "/root/years[1]/fundamentaldata/AssignmentEntry";
                        var budgetManager = ((AuditStorageUnit.TAuditStorageUnit) Report.AppStorageUnit).ModelManager;
                        var budgetModel = budgetManager.GetModelWithAddress (budgetAddress);
                        // A null lookup result skips both the headline and the budget.
                        if ((object) budgetModel != null)
                        {
                            Report.PrintHeadline (lines [10], MvFormItemMd);
                            formItem = MvFormItemMd;
                            // PrintBudget receives this meta-object, the fixed address, the form
                            // item and the report.
                            TPrintAssignmentEntry.PrintBudget (this, budgetAddress, formItem, Report);
                        }
                    }
                    finally
                    {
                        // The frame is freed first, then the caption list in the outer finally,
                        // even if printing throws partway through.
                        frame.Free ();
                    }
                }
                finally
                {
                    lines.Free ();
                }
                // Printed after both resources are freed, and only if the body finished without an
                // exception.
                Report.PrintAttachmentList (MvFormItemMd);
            }
            override public object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                // Factory hook that builds a TPrintAssignmentEntry from the report name, storage
                // unit, form item and form address.
                return new PrintAssignmentEntryUnit.TPrintAssignmentEntry (ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }

    }
}
