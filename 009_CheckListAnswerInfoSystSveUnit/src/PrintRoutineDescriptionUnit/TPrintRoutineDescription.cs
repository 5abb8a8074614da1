/*
 * Prints the body of a routine description work paper through the nested printout class qr, whose
 * PrintBodyContent writes a fixed sequence of optional sections onto the report passed in. Each
 * section is gated by a panel check on TMvRoutineDescriptionFrame and reads its data from the
 * routine description model, the audit process model, or string models found under BasicAddress.
 * Headings come from a label text file loaded into a string list and read by position, so the
 * file's line order is part of the layout. One row frame object is shared by every table section
 * and gets new columns, borders and end positions before each use, while the local l carries the
 * report and a post list to static helpers. Trailing memos and the attachment list follow, and the
 * factory override creates new TPrintRoutineDescription printouts.
 */
namespace PrintRoutineDescriptionUnit
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;

    /// <summary>
    /// Declaration of the routine description print class.
    /// </summary>
    [TUnitName("PrintRoutineDescriptionUnit")]
    public partial class TPrintRoutineDescription : AuditPrint.TAuditMvPrintout
    {
        /// <summary>
        /// The routine description printout.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class qr : gm
        {

            /// <summary>
            /// Initializes a new instance of a printout for routine descriptions.
            /// </summary>
            public qr()
            {
                // Stores the outer TPrintRoutineDescription type handle rather than qr's own, so
                // this printout object is tied to the report class it produces, not to the nested
                // class.
                this.FInstanceTypeHandle = typeof(TPrintRoutineDescription).TypeHandle;
                // The parent link is taken from the static field biu of the base class gm; nothing
                // else in this file reads it.
                this.FClassParent = gm.biu;
            }

            /// <summary>
            /// Static constructor.
            /// </summary>
            static qr()
            {
                // The single qr instance is stored in bsr before the outer class constructor is
                // forced to run, so that instance already exists by the time
                // TPrintRoutineDescription's static initialisation executes.
                qr.bsr = new TPrintRoutineDescription.qr();
                // RunClassConstructor runs the outer type's static constructor if it has not run
                // yet; a second call has no further effect.
                RuntimeHelpers.RunClassConstructor(typeof(TPrintRoutineDescription).TypeHandle);
            }

            /// <summary>
            /// Prints the body of the routine description work paper.
            /// </summary>
            /// <param name="BasicAddress">The base address.</param>
            /// <param name="MvFormItemMd">The form item model.</param>
            /// <param name="Report">The report.</param>
            public override void PrintBodyContent(string BasicAddress,
                MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd,
                AuditPrint.TAuditMvPrintout Report)
            {
                // Because l is initialised with default and its fields are then assigned, ba is a
                // value type; it is later passed by ref to GetValueForPost and
                // GetAccountRowManager, so they see the Report and PostGridList set here.
                ba l = default;
                l.Report = Report;
                // The storage unit derived from the form model supplies ModelManager, which is
                // used only for the controls-use-action-list lookup in the sales, stock and other
                // branch; every other model lookup goes through l.Report.MM.
                AuditStorageUnit.TAuditStorageUnit storageUnit = (AuditStorageUnit.TAuditStorageUnit)MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(MvFormItemMd);
                MvModelUnit.TModelManager modelManager = storageUnit.ModelManager;
                // One float format is built up front and shared by both amount columns of the post
                // connections table; it is freed at the end of the method whether or not anything
                // was printed.
                FormatListUnit.TFormatFloat formatFloat = new FormatListUnit.TFormatFloat(
                    (CyveviaFormattingUnit.TShowZero)0, (CyveviaFormattingUnit.TShowThousandOptions)2, "",
                    false, (CyveviaFormattingUnit.TDecimalSeparator)0, 0, 0,
                    (FormatListUnit.TFormatFloat.__nee0afb030fe0274152779b8c)0);
                // This model drives the IT-process choice and every panel visibility check below;
                // the other calls to GetRoutineDescriptionModel pass the same two arguments.
                MvRoutineDescriptionUnit.TMvRoutineDescriptionModel routineModel =
                    MvRoutineDescriptionUnit.TMvRoutineDescriptionModel
                    .GetRoutineDescriptionModel(MvRoutineDescriptionUnit
                    .TMvRoutineDescriptionModel.jn.blr, MvFormItemMd);
                // This may be null when no audit process model exists for the form. The "what
                // could go wrong" table and the normal-risk control section both check for that.
                MvAuditStepModelsUnit.TProcessMd processModel =
                    MvAuditStepModelsUnit.TAuditStepHandler.FindAuditProcessModel
                    (l.Report.AppStorageUnit, MvFormItemMd.FormId, 1);
                // When the routine description has no data, the method prints nothing at all, not
                // even the attachment list, and only frees the float format.
                bool hasData = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel
                    .GetRoutineDescriptionModel(MvRoutineDescriptionUnit
                    .TMvRoutineDescriptionModel.jn.blr, MvFormItemMd).GetHasData(l.Report
                    .AppStorageUnit);
                if (hasData)
                {
                    // labels holds the section headings read line by line from the label file;
                    // ctrlRefList starts empty and is filled only by the normal-risk control
                    // section. Both are freed in the finally block after all sections.
                    Borland.Vcl.TStringList labels = new TStringList();
                    Borland.Vcl.TStringList ctrlRefList = new TStringList();
                    try
                    {
                        string labelFile;
                        // IT-process routines use a separate label file; both files must keep the
                        // same line order because headings are fetched by fixed index, for example
                        // 1 for the application heading and 15 for the post connections heading.
                        if (routineModel.IsItProcess())
                        {
                            labelFile = "RoutineDescription_IT_PROCESS.txt";
                        }
                        else
                        {
                            labelFile = "RoutineDescription.txt";
                        }
                        // If the label file cannot be loaded, every section, including the
                        // trailing memos, is skipped; only the attachment list is still printed.
                        if (AuditPrint.Units.AuditPrint.FillStringListFromFile(labels, labelFile))
                        {
                            if (MvRoutineDescriptionViewUnit.TMvRoutineDescriptionFrame
                                .IsDescriptionPanelOn(MvRoutineDescriptionViewUnit
                                .TMvRoutineDescriptionFrame.ki.bmm, l.Report
                                .AppStorageUnit, routineModel))
                            {
                                // The description memo lives at BasicAddress plus
                                // "/descriptiontext-memo"; the cast to TStrMd assumes the model at
                                // that address is a string model.
                                string descriptionText = ((MvModelUnit.TStrMd)l.Report.MM
                                    .GetModelWithAddress(BasicAddress + "/" +
                                    "descriptiontext-memo")).Value;
                                // The memo is printed under label 0 only when
                                // __n5c13c701d68c16d38d30a747 returns nonzero for the text and the
                                // empty string; the same test guards every memo below.
                                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(descriptionText, "") != 0)
                                {
                                    l.Report.PrintMemo(labels.get_Strings(0), descriptionText);
                                }
                            }
                            // This single frame is reused by the application, post connection,
                            // what-could-go-wrong and control tables, so each section first resets
                            // Columns, Borders and EndPosition; the finally block frees it once
                            // all framed sections are done.
                            CyveviaRowFrameUnit.TCyveviaRowFrame rowFrame = new CyveviaRowFrameUnit
                                .TCyveviaRowFrame();
                            try
                            {
                                // The application section lists the grid rows of the application
                                // process list; a null grid prints nothing, and an empty grid
                                // prints only the closing spacing row.
                                if (MvRoutineDescriptionViewUnit.TMvRoutineDescriptionFrame
                                    .IsApplicationPanelOn(MvRoutineDescriptionViewUnit
                                    .TMvRoutineDescriptionFrame.ki.bmm, l
                                    .Report.AppStorageUnit, routineModel))
                                {
                                    MvRoutineDescriptionUnit
                                        .IApplicationProcessList applicationList =
                                        MvRoutineDescriptionUnit
                                        .TMvRoutineDescriptionModel
                                        .GetRoutineDescriptionModel
                                        (MvRoutineDescriptionUnit
                                        .TMvRoutineDescriptionModel.jn.blr,
                                        MvFormItemMd).GetApplicationProcessList(
                                        l.Report.AppStorageUnit);
                                    MvModelUnit.TGridMd grid = applicationList.Grid;
                                    if (grid != null)
                                    {
                                        if (grid.RowCount() > 0)
                                        {
                                            // Label 1 is the section heading at x 0, printed
                                            // before the frame is set up so it sits outside the
                                            // table.
                                            l.Report.TextPrint(labels.get_Strings(1), 0d,
                                                AuditPrint.Units.AuditPrint.CnvFontAlias(
                                                (AuditPrint.TAuditFontAlias)3),
                                                (ReportTypesUnit.TTabAlignment)0);
                                            l.Report.NewRow((ReportTypesUnit
                                                .TRowSpacing)0, rowFrame);
                                            // InitRowFrame gives the frame two cells; the right
                                            // cell is glued to the right margin and the left cell
                                            // ends 30 units earlier, e.g. a margin of 180 gives
                                            // ends 150 and 180.
                                            AuditPrint.TAuditPrintout.InitRowFrame(this,
                                                ref rowFrame, 2);
                                            rowFrame.get_Cells(1).EndPosition =
                                                l.Report.GlueToRightMargin();
                                            rowFrame.get_Cells(0).EndPosition =
                                                rowFrame.get_Cells(1).EndPosition - 30;
                                            // Column headings: label 2 starts at x 1 inside the
                                            // left cell, label 3 just past the left cell, e.g. at
                                            // 151 for the widths above.
                                            l.Report.TextPrint(labels.get_Strings(2), 1d,
                                                AuditPrint.Units.AuditPrint.CnvFontAlias(
                                                (AuditPrint.TAuditFontAlias)8),
                                                (ReportTypesUnit.TTabAlignment)0);
                                            l.Report.TextPrint(labels.get_Strings(3),
                                                (double)(rowFrame.get_Cells(0)
                                                .EndPosition + 1),
                                                AuditPrint.Units.AuditPrint.CnvFontAlias(
                                                (AuditPrint.TAuditFontAlias)8),
                                                (ReportTypesUnit.TTabAlignment)0);
                                            l.Report.NewRow((ReportTypesUnit
                                                .TRowSpacing)0, rowFrame);
                                            // Grid rows are read 1-based, from 1 up to RowCount
                                            // inclusive; the count is taken once before the loop.
                                            int lastRow = grid.RowCount();
                                            for (int row = 1; row <= lastRow; row++)
                                            {
                                                // The effective flag prints an X, or a single space
                                                // in the same place, 14 units past the left cell's
                                                // end, e.g. at 164 when the left cell ends at 150.
                                                if (MvUtilsUnit.TMvUtil
                                                    .GetGridCellBoolValue(grid,
                                                    "effective", row))
                                                {
                                                    l.Report.TextPrint("X", (double)
                                                        (rowFrame.get_Cells(0)
                                                        .EndPosition + 1 + 13),
                                                        AuditPrint.Units.AuditPrint
                                                        .CnvFontAlias((AuditPrint
                                                        .TAuditFontAlias)0),
                                                        (ReportTypesUnit
                                                        .TTabAlignment)0);
                                                }
                                                else
                                                {
                                                    l.Report.TextPrint(" ", (double)
                                                        (rowFrame.get_Cells(0)
                                                        .EndPosition + 1 + 13),
                                                        AuditPrint.Units.AuditPrint
                                                        .CnvFontAlias((AuditPrint
                                                        .TAuditFontAlias)0),
                                                        (ReportTypesUnit
                                                        .TTabAlignment)0);
                                                }
                                                string applicationText = MvUtilsUnit.TMvUtil
                                                    .GetGridCellStrValue(grid,
                                                    "application", row);
                                                // The application text is wrapped to fit between x 1
                                                // and one unit short of the left cell's end, so it
                                                // stays inside the left column.
                                                MemoTextSplitUnit.TMemoLines applicationLines =
                                                    l.Report.LongTextSplit(applicationText, 1d,
                                                    (double)(rowFrame.get_Cells(0)
                                                    .EndPosition - 1),
                                                    AuditPrint.Units.AuditPrint
                                                    .CnvFontAlias((AuditPrint
                                                    .TAuditFontAlias)0));
                                                try
                                                {
                                                    // Each wrapped line is printed at x 1; from the
                                                    // second line on the frame switches to its
                                                    // second-row style, and a new row is started after
                                                    // every line but the last, so a 3-line entry uses 2
                                                    // NewRow calls here.
                                                    for (int line = 0; line < applicationLines
                                                        .Count; line++)
                                                    {
                                                        l.Report.TextPrint(applicationLines
                                                            .get_Items(line)
                                                            .JustGetText(), 1d,
                                                            AuditPrint.Units
                                                            .AuditPrint
                                                            .CnvFontAlias
                                                            ((AuditPrint
                                                            .TAuditFontAlias)0),
                                                            (ReportTypesUnit
                                                            .TTabAlignment)0);
                                                        if (line > 0)
                                                        {
                                                            AuditPrint.TAuditPrintout
                                                                .SecondRowOfCellRowFrame
                                                                (this, ref rowFrame, 2);
                                                        }
                                                        if (line < applicationLines.Count - 1)
                                                        {
                                                            l.Report.NewRow((
                                                                ReportTypesUnit
                                                                .TRowSpacing)0,
                                                                rowFrame);
                                                        }
                                                    }
                                                    // On the last grid row the frame is switched to a
                                                    // closing style before the row ends; a wrapped entry
                                                    // (more than one line) gets the variant without a
                                                    // top line, a single-line entry the plain last-row
                                                    // style.
                                                    if (row == grid.RowCount())
                                                    {
                                                        if (applicationLines.Count > 1)
                                                        {
                                                            AuditPrint
                                                                .TAuditPrintout
                                                                .LastRowNoTopLineRowFrame
                                                                (this, ref rowFrame, 2);
                                                        }
                                                        else
                                                        {
                                                            AuditPrint.TAuditPrintout
                                                                .LastRowRowFrame
                                                                (this, ref rowFrame, 2);
                                                        }
                                                    }
                                                    // Every grid row ends with spacing 3 and value 14,
                                                    // then the frame is reset to two plain cells so the
                                                    // next row starts from a fresh layout; a row count
                                                    // of 0 skips the loop entirely.
                                                    l.Report.NewRow((ReportTypesUnit
                                                        .TRowSpacing)3, 14, rowFrame);
                                                    AuditPrint.TAuditPrintout
                                                        .InitRowFrame(this, ref
                                                        rowFrame, 2);
                                                }
                                                finally
                                                {
                                                    // FreeAndNil takes its argument by ref as object, so
                                                    // the lines list goes through an object variable and
                                                    // is read back afterwards; this runs even when
                                                    // printing a line throws.
                                                    object applicationLinesObject = applicationLines;
                                                    Borland.Vcl.Units.SysUtils
                                                        .FreeAndNil
                                                        (ref applicationLinesObject);
                                                    applicationLines = applicationLinesObject as MemoTextSplitUnit
                                                        .TMemoLines;
                                                }
                                            }
                                        }
                                        // Closes the application section with spacing 3 and value
                                        // 14 and no frame; it runs for an empty grid too, but not
                                        // for a null one.
                                        l.Report.NewRow((ReportTypesUnit.TRowSpacing)3,
                                            14, (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
                                    }
                                }
                                // The post connections section prints a three-column table of
                                // checked posts with two amounts each; its heading is label 15,
                                // printed before the frame is configured.
                                if (MvRoutineDescriptionViewUnit
                                    .TMvRoutineDescriptionFrame
                                    .IsPostConnectionsPanelOn(MvRoutineDescriptionViewUnit
                                    .TMvRoutineDescriptionFrame.ki.bmm, l
                                    .Report.AppStorageUnit, routineModel))
                                {
                                    l.Report.TextPrint(labels.get_Strings(15), 0d,
                                        AuditPrint.Units.AuditPrint.CnvFontAlias((
                                        AuditPrint.TAuditFontAlias)3),
                                        (ReportTypesUnit.TTabAlignment)0);
                                    l.Report.NewRow((ReportTypesUnit
                                        .TRowSpacing)0);
                                    // Three cells: the last one ends at the right margin, the
                                    // first at 60% of that rounded, the middle one 33 units before
                                    // the margin. For a margin of 180 the ends are 108, 147 and
                                    // 180.
                                    rowFrame.Columns = 3;
                                    rowFrame.get_Cells(0).Borders = (
                                        FrameTypesUnit.TBorderSet)11;
                                    rowFrame.get_Cells(1).Borders = (
                                        FrameTypesUnit.TBorderSet)13;
                                    rowFrame.get_Cells(2).Borders = (
                                        FrameTypesUnit.TBorderSet)15;
                                    rowFrame.get_Cells(2).EndPosition = l
                                        .Report.GlueToRightMargin();
                                    rowFrame.get_Cells(0).EndPosition = (int)
                                        global::System.Math.Round(rowFrame.get_Cells(2)
                                        .EndPosition * 0.6);
                                    rowFrame.get_Cells(1).EndPosition = rowFrame
                                        .get_Cells(2).EndPosition - 33;
                                    // Column headings use labels 17, 26 and 27; with the widths
                                    // above they start at 1, 109 and 148.
                                    l.Report.TextPrint(labels.get_Strings(17), 1d,
                                        AuditPrint.Units.AuditPrint.CnvFontAlias((
                                        AuditPrint.TAuditFontAlias)8),
                                        (ReportTypesUnit.TTabAlignment)0);
                                    l.Report.TextPrint(labels.get_Strings(26),
                                        (double)(rowFrame.get_Cells(0)
                                        .EndPosition + 1),
                                        AuditPrint.Units.AuditPrint.CnvFontAlias((
                                        AuditPrint.TAuditFontAlias)8),
                                        (ReportTypesUnit.TTabAlignment)0);
                                    l.Report.TextPrint(labels.get_Strings(27),
                                        (double)(rowFrame.get_Cells(1)
                                        .EndPosition + 1),
                                        AuditPrint.Units.AuditPrint.CnvFontAlias((
                                        AuditPrint.TAuditFontAlias)8),
                                        (ReportTypesUnit.TTabAlignment)0);
                                    l.Report.NewRow((ReportTypesUnit.TRowSpacing)0,
                                        rowFrame);
                                    // PostGridList exists only while this table is printed:
                                    // FillListWithAllPostSums fills it, GetValueForPost reads it
                                    // through the ref to l, and the finally block frees it even if
                                    // a row fails.
                                    l.PostGridList = new Borland.Vcl.TObjectList();
                                    try
                                    {
                                        MvRoutineDescriptionUnit
                                            .TMvRoutineDescriptionModel
                                            .GetRoutineDescriptionModel
                                            (MvRoutineDescriptionUnit
                                            .TMvRoutineDescriptionModel.jn.blr,
                                            MvFormItemMd).FillListWithAllPostSums(
                                            l.Report.AppStorageUnit, l.PostGridList);
                                        // The connections are built from the posts connected to
                                        // the process; the loop walks all of them, but only
                                        // entries marked Checked produce a row.
                                        PostConnectionUnit.IPostConnections postConnections =
                                            new PostConnectionUnit.TPostConnections(
                                            l.Report.AppStorageUnit,
                                            MvRoutineDescriptionUnit
                                            .TMvRoutineDescriptionModel
                                            .GetRoutineDescriptionModel
                                            (MvRoutineDescriptionUnit
                                            .TMvRoutineDescriptionModel.jn.blr,
                                            MvFormItemMd).GetPostsConnectedToProcess());
                                        int lastConnection = postConnections.PostConnectionCount - 1;
                                        for (int connection = 0; connection <= lastConnection;
                                            connection++)
                                        {
                                            string post = postConnections[connection].Post;
                                            if (postConnections[connection].Checked)
                                            {
                                                // The post code and its display name, as returned by
                                                // GetVisualPostAndName, are printed at x 1 in the
                                                // first column.
                                                l.Report.TextPrint(CompDataUnit
                                                    .TAccountConnections
                                                    .GetVisualPostAndName(l.Report
                                                    .AppStorageUnit, post), 1d,
                                                    AuditPrint.Units.AuditPrint
                                                    .CnvFontAlias((AuditPrint
                                                    .TAuditFontAlias)0),
                                                    (ReportTypesUnit.TTabAlignment)0);
                                                // The post's value from GetValueForPost is printed
                                                // with tab alignment 2 at 36 units before the right
                                                // margin, e.g. at 144 when the margin is 180.
                                                l.Report.NumberPrint(
                                                    TPrintRoutineDescription
                                                    .GetValueForPost(ref l, post),
                                                    (double)(rowFrame.get_Cells(2)
                                                    .EndPosition - 1 - 35),
                                                    AuditPrint.Units.AuditPrint
                                                    .CnvFontAlias((AuditPrint
                                                    .TAuditFontAlias)0),
                                                    (ReportTypesUnit.TTabAlignment)2,
                                                    formatFloat);
                                                // An account grid model is created for the post so
                                                // its "periodstartsum-floatedit" value can be read;
                                                // the account row manager comes from
                                                // GetAccountRowManager, again through the ref to l.
                                                MvModelUnit.TMd accountModel =
                                                    AccountRowModelCollectUnit
                                                    .TAccountRowModelCollect
                                                    .CreateAccountGridModel
                                                    (AccountRowModelCollectUnit
                                                    .TAccountRowModelCollect.ic.brp,
                                                    l.Report.AppStorageUnit,
                                                    TPrintRoutineDescription
                                                    .GetAccountRowManager(ref l, post),
                                                    post);
                                                // The period start sum is rounded with Math.Round,
                                                // which by default rounds halves to even, then cast
                                                // to long: 1234.5 prints as 1234 and 1235.5 as 1236.
                                                // It is placed one unit before the right margin.
                                                l.Report.NumberPrint((double)(long)
                                                    global::System.Math.Round(
                                                    ((MvModelUnit.TFloatMd)accountModel
                                                    .GetModelWithAddress
                                                    ("periodstartsum-floatedit"))
                                                    .Value), (double)(rowFrame
                                                    .get_Cells(2).EndPosition - 1),
                                                    AuditPrint.Units.AuditPrint
                                                    .CnvFontAlias((AuditPrint
                                                    .TAuditFontAlias)0),
                                                    (ReportTypesUnit.TTabAlignment)2,
                                                    formatFloat);
                                                l.Report.NewRow((ReportTypesUnit
                                                    .TRowSpacing)0, rowFrame);
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        ((Borland.Vcl.TList)l.PostGridList).Free();
                                    }
                                    // After the table, a spacing row with value 23 and no frame
                                    // separates this section from the next.
                                    l.Report.NewRow((ReportTypesUnit.TRowSpacing)3, 23,
                                        (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
                                }
                                if (MvRoutineDescriptionViewUnit
                                    .TMvRoutineDescriptionFrame
                                    .IsPrevSpecialRiskPanelOn(MvRoutineDescriptionViewUnit
                                    .TMvRoutineDescriptionFrame.ki.bmm, l
                                    .Report.AppStorageUnit, routineModel))
                                {
                                    // risks is filled from the inherent special risks for the
                                    // posts connected to the process, ordered by the group-sorted
                                    // form list; FillControl writes the entries into this list
                                    // with the given flag values.
                                    Borland.Vcl.TStringList risks = new TStringList();
                                    try
                                    {
                                        RiskFrameUnit.TRisk_Frame
                                            .GetRisksByRiskTypeStrList(
                                            l.Report.AppStorageUnit,
                                            ReTypes.TRiskTypes.rtInherentSpecRisk,
                                            MvCompanyDescriptionUnit
                                            .TMvCompanyDescriptionModel
                                            .GetGroupSortedFormList(
                                            l.Report.AppStorageUnit),
                                            MvRoutineDescriptionUnit
                                            .TMvRoutineDescriptionModel
                                            .GetRoutineDescriptionModel
                                            (MvRoutineDescriptionUnit
                                            .TMvRoutineDescriptionModel.jn.blr,
                                            MvFormItemMd).GetPostsConnectedToProcess(),
                                            false, "").FillControl(l.Report
                                            .AppStorageUnit, risks, false, false, true,
                                            true, false);
                                        // With no risks, the heading is not printed;
                                        // PrintEmptyLines runs instead, followed by the same
                                        // spacing row that closes a filled list.
                                        if (risks.Count > 0)
                                        {
                                            l.Report.TextPrint(labels.get_Strings(19), 0d,
                                                AuditPrint.Units.AuditPrint
                                                .CnvFontAlias((AuditPrint
                                                .TAuditFontAlias)3),
                                                (ReportTypesUnit.TTabAlignment)0);
                                            l.Report.NewRow((ReportTypesUnit
                                                .TRowSpacing)0);
                                            int lastRisk = risks.Count - 1;
                                            for (int risk = 0; risk <= lastRisk; risk++)
                                            {
                                                // Pos returns a 1-based position, so a result of 1
                                                // means the entry starts with "** "; such entries
                                                // are printed as group headings and all others as
                                                // wrapped text.
                                                if (Borland.Delphi.Units.System.Pos("** ",
                                                    risks.get_Strings(risk)) == 1)
                                                {
                                                    // Every group heading except one at index 0 gets a
                                                    // spacing row with value 6 before it, separating it
                                                    // from the previous group's lines.
                                                    if (risk != 0)
                                                    {
                                                        l.Report.NewRow((ReportTypesUnit
                                                            .TRowSpacing)3, 6,
                                                            (CyveviaRowFrameUnit
                                                            .TCyveviaRowFrame)null);
                                                    }
                                                    string heading = risks.get_Strings(risk);
                                                    // The heading text is passed by ref with 1 and 3 to
                                                    // __n69a0037439630d3c9fbaef53 before it is printed
                                                    // at x 0.
                                                    Borland.Delphi.Units.System
                                                        .__n69a0037439630d3c9fbaef53(
                                                        ref heading, 1, 3);
                                                    l.Report.TextPrint(heading, 0d,
                                                        AuditPrint.Units.AuditPrint
                                                        .CnvFontAlias((AuditPrint
                                                        .TAuditFontAlias)8),
                                                        (ReportTypesUnit
                                                        .TTabAlignment)0);
                                                    l.Report.NewRow((ReportTypesUnit
                                                        .TRowSpacing)0);
                                                }
                                                else
                                                {
                                                    // Ordinary risk entries are wrapped across the full
                                                    // width from x 0 to the right margin by
                                                    // LongTextPrint.
                                                    l.Report.LongTextPrint(risks
                                                        .get_Strings(risk), 0d,
                                                        (double)l.Report
                                                        .GlueToRightMargin(),
                                                        AuditPrint.Units.AuditPrint
                                                        .CnvFontAlias((AuditPrint
                                                        .TAuditFontAlias)0),
                                                        (ReportTypesUnit
                                                        .TRowSpacing)0, 0);
                                                }
                                            }
                                            l.Report.NewRow((ReportTypesUnit
                                                .TRowSpacing)3, 23,
                                                (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
                                        }
                                        else
                                        {
                                            l.Report.PrintEmptyLines();
                                            l.Report.NewRow((ReportTypesUnit
                                                .TRowSpacing)3, 23,
                                                (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
                                        }
                                    }
                                    finally
                                    {
                                        ((Borland.Vcl.TStrings)risks).Free();
                                    }
                                }
                                // The what-could-go-wrong section has two modes picked by the
                                // wcgw-use-action-list flag: a table from the audit process model,
                                // or the free-text memo at "wcgw-text". AnythingInFieldsBegin is
                                // matched by the End call in the finally block.
                                if (MvRoutineDescriptionViewUnit
                                    .TMvRoutineDescriptionFrame.IsWcgwPanelOn(MvRoutineDescriptionViewUnit
                                    .TMvRoutineDescriptionFrame.ki.bmm, l
                                    .Report.AppStorageUnit, routineModel))
                                {
                                    l.Report.AnythingInFieldsBegin();
                                    try
                                    {
                                        l.Report.TextPrint(labels.get_Strings(4), 0d,
                                            AuditPrint.Units.AuditPrint
                                            .CnvFontAlias((AuditPrint
                                            .TAuditFontAlias)3),
                                            (ReportTypesUnit.TTabAlignment)0);
                                        l.Report.NewRow((ReportTypesUnit
                                            .TRowSpacing)0);
                                        // FindModel is cast straight to TBoolMd and its Value
                                        // read, so the routine model is expected to contain this
                                        // flag.
                                        if (((MvModelUnit.TBoolMd)routineModel.FindModel(
                                            "wcgw-use-action-list", false))
                                            .Value)
                                        {
                                            // With the table mode on but no process model,
                                            // RePrintEmptyLines is printed in place of the table.
                                            if (processModel != null)
                                            {
                                                // Three cells, the first two with borders 11 and the
                                                // last with 15; the first ends at 60% of the margin,
                                                // the second 20 units before it. A margin of 180
                                                // gives 108, 160 and 180.
                                                rowFrame.Columns = 3;
                                                rowFrame.get_Cells(0).Borders =
                                                    (FrameTypesUnit.TBorderSet)11;
                                                rowFrame.get_Cells(1).Borders =
                                                    (FrameTypesUnit.TBorderSet)11;
                                                rowFrame.get_Cells(2).Borders =
                                                    (FrameTypesUnit.TBorderSet)15;
                                                rowFrame.get_Cells(2)
                                                    .EndPosition = l.Report
                                                    .GlueToRightMargin();
                                                rowFrame.get_Cells(0)
                                                    .EndPosition = (int)global::System
                                                    .Math.Round(rowFrame.get_Cells(2)
                                                    .EndPosition * 0.6);
                                                rowFrame.get_Cells(1)
                                                    .EndPosition = rowFrame.get_Cells(2)
                                                    .EndPosition - 20;
                                                // Headings use labels 5, 6 and 7; with the widths
                                                // above they start at 1, 109 and 161.
                                                l.Report.TextPrint(labels.get_Strings(5),
                                                    1d, AuditPrint.Units.AuditPrint
                                                    .CnvFontAlias((AuditPrint
                                                    .TAuditFontAlias)8),
                                                    (ReportTypesUnit.TTabAlignment)0);
                                                l.Report.TextPrint(labels.get_Strings(6),
                                                    (double)(rowFrame.get_Cells(0)
                                                    .EndPosition + 1), AuditPrint.Units
                                                    .AuditPrint.CnvFontAlias((AuditPrint
                                                    .TAuditFontAlias)8),
                                                    (ReportTypesUnit.TTabAlignment)0);
                                                l.Report.TextPrint(labels.get_Strings(7),
                                                    (double)(rowFrame.get_Cells(1)
                                                    .EndPosition + 1), AuditPrint.Units
                                                    .AuditPrint.CnvFontAlias((AuditPrint
                                                    .TAuditFontAlias)8),
                                                    (ReportTypesUnit.TTabAlignment)0);
                                                l.Report.NewRow((ReportTypesUnit
                                                    .TRowSpacing)0, rowFrame);
                                                int lastWcgw = processModel.WcgwCount - 1;
                                                for (int wcgwIndex = 0; wcgwIndex <= lastWcgw;
                                                    wcgwIndex++)
                                                {
                                                    // The frame is reset to the no-top-line closing
                                                    // style before each entry, including entries that
                                                    // are off and print nothing, so every printed entry
                                                    // starts from the same layout.
                                                    AuditPrint.TAuditPrintout
                                                        .LastRowNoTopLineRowFrame(
                                                        this, ref rowFrame, 3);
                                                    MvAuditStepModelsUnit.TWcgwMd wcgw
                                                        = processModel.get_Wcgws(wcgwIndex);
                                                    if (wcgw.IsOn)
                                                    {
                                                        // The third column shows an X when the process has
                                                        // controls in the company for this entry, otherwise
                                                        // a space, at 9 units past the second cell's end,
                                                        // e.g. 169.
                                                        if (processModel
                                                            .HasWcgwControlsInCompany
                                                            (wcgw))
                                                        {
                                                            l.Report.TextPrint("X",
                                                                (double)(rowFrame
                                                                .get_Cells(1)
                                                                .EndPosition + 1 + 8),
                                                                AuditPrint.Units
                                                                .AuditPrint
                                                                .CnvFontAlias((AuditPrint
                                                                .TAuditFontAlias)0),
                                                                (ReportTypesUnit
                                                                .TTabAlignment)0,
                                                                -1d,
                                                                (CyveviaFrameUnit
                                                                .TCyveviaFrame)null,
                                                                true);
                                                        }
                                                        else
                                                        {
                                                            l.Report.TextPrint(" ",
                                                                (double)(rowFrame
                                                                .get_Cells(1)
                                                                .EndPosition + 1 + 8),
                                                                AuditPrint.Units
                                                                .AuditPrint
                                                                .CnvFontAlias((AuditPrint
                                                                .TAuditFontAlias)0),
                                                                (ReportTypesUnit
                                                                .TTabAlignment)0,
                                                                -1d,
                                                                (CyveviaFrameUnit
                                                                .TCyveviaFrame)null,
                                                                true);
                                                        }
                                                        // The entry text is wrapped into the first column
                                                        // and the post type text, built from the process's
                                                        // PostTypeRef and the entry's AccountClaimRefs, into
                                                        // the second column between one unit past the first
                                                        // cell and one unit before the second cell's end.
                                                        MemoTextSplitUnit
                                                            .TMemoLines wcgwLines =
                                                            l.Report.LongTextSplit(
                                                            wcgw.Text, 1d,
                                                            (double)(rowFrame.get_Cells(0)
                                                            .EndPosition - 1),
                                                            AuditPrint.Units
                                                            .AuditPrint
                                                            .CnvFontAlias((AuditPrint
                                                            .TAuditFontAlias)0));
                                                        MemoTextSplitUnit
                                                            .TMemoLines postTypeLines =
                                                            l.Report.LongTextSplit(
                                                            MvAuditStepModelsUnit
                                                            .TAuditStepHandler
                                                            .GetPostTypeListText(
                                                            l.Report.AppStorageUnit,
                                                            processModel.PostTypeRef,
                                                            wcgw.AccountClaimRefs),
                                                            (double)(rowFrame
                                                            .get_Cells(0)
                                                            .EndPosition + 1),
                                                            (double)(rowFrame
                                                            .get_Cells(1)
                                                            .EndPosition - 1),
                                                            AuditPrint.Units
                                                            .AuditPrint
                                                            .CnvFontAlias((AuditPrint
                                                            .TAuditFontAlias)0));
                                                        try
                                                        {
                                                            // The loop runs as long as either column has lines
                                                            // left. If the entry has 3 lines and the post types
                                                            // 1, it runs 3 times, prints the post types only on
                                                            // the first pass and starts new rows after passes 0
                                                            // and 1.
                                                            for (int line = 0;
                                                                line < wcgwLines.Count ||
                                                                line < postTypeLines.Count;
                                                                line++)
                                                            {
                                                                if (line < wcgwLines
                                                                    .Count)
                                                                {
                                                                    l.Report
                                                                        .TextPrint(
                                                                        wcgwLines
                                                                        .get_Items(line)
                                                                        .JustGetText(),
                                                                        1d,
                                                                        AuditPrint
                                                                        .Units
                                                                        .AuditPrint
                                                                        .CnvFontAlias
                                                                        ((AuditPrint
                                                                        .TAuditFontAlias)0),
                                                                        (ReportTypesUnit
                                                                        .TTabAlignment)0,
                                                                        -1d,
                                                                        (CyveviaFrameUnit
                                                                        .TCyveviaFrame)
                                                                        null,
                                                                        true);
                                                                }
                                                                if (line < postTypeLines
                                                                    .Count)
                                                                {
                                                                    l.Report
                                                                        .TextPrint(
                                                                        postTypeLines
                                                                        .get_Items(line)
                                                                        .JustGetText(),
                                                                        (double)(rowFrame
                                                                        .get_Cells(0)
                                                                        .EndPosition + 1),
                                                                        AuditPrint
                                                                        .Units
                                                                        .AuditPrint
                                                                        .CnvFontAlias
                                                                        ((AuditPrint
                                                                        .TAuditFontAlias)0),
                                                                        (ReportTypesUnit
                                                                        .TTabAlignment)0,
                                                                        -1d,
                                                                        (CyveviaFrameUnit
                                                                        .TCyveviaFrame)
                                                                        null,
                                                                        true);
                                                                }
                                                                // When either column wraps, the second-row frame
                                                                // style is applied on every pass, including the
                                                                // first, so the whole multi-line entry shares one
                                                                // cell style.
                                                                if (wcgwLines.Count > 1 ||
                                                                    postTypeLines.Count > 1)
                                                                {
                                                                    AuditPrint
                                                                        .TAuditPrintout
                                                                        .SecondRowOfCellRowFrame
                                                                        (this, ref
                                                                        rowFrame, 3);
                                                                }
                                                                if (line < wcgwLines.Count - 1 ||
                                                                    line < postTypeLines.Count - 1)
                                                                {
                                                                    l.Report.NewRow
                                                                        ((ReportTypesUnit
                                                                        .TRowSpacing)0,
                                                                        rowFrame);
                                                                }
                                                            }
                                                            // After the last line the frame goes back to the
                                                            // no-top-line closing style and the entry ends with
                                                            // spacing 3 and value 14.
                                                            AuditPrint.TAuditPrintout
                                                                .LastRowNoTopLineRowFrame
                                                                (this, ref rowFrame, 3);
                                                            l.Report.NewRow
                                                                ((ReportTypesUnit
                                                                .TRowSpacing)3, 14,
                                                                rowFrame);
                                                        }
                                                        finally
                                                        {
                                                            // Both wrapped-line lists are freed in the finally
                                                            // block so they are released even if printing
                                                            // throws; each goes through an object variable
                                                            // because FreeAndNil takes an object by ref.
                                                            object wcgwLinesObject = wcgwLines;
                                                            Borland.Vcl.Units.SysUtils
                                                                .FreeAndNil
                                                                (ref wcgwLinesObject);
                                                            wcgwLines = wcgwLinesObject
                                                                as MemoTextSplitUnit
                                                                .TMemoLines;
                                                            object postTypeLinesObject = postTypeLines;
                                                            Borland.Vcl.Units.SysUtils
                                                                .FreeAndNil
                                                                (ref postTypeLinesObject);
                                                            postTypeLines = postTypeLinesObject
                                                                as MemoTextSplitUnit
                                                                .TMemoLines;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                l.Report.RePrintEmptyLines();
                                            }
                                        }
                                        else
                                        {
                                            string wcgwText = ((MvModelUnit.TStrMd)l.Report
                                                .MM.GetModelWithAddress(BasicAddress
                                                + "/" + "wcgw-text")).Value;
                                            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(
                                                wcgwText, "") != 0)
                                            {
                                                // In free-text mode the memo is printed with an
                                                // empty heading, since label 4 has already been
                                                // printed above.
                                                l.Report.PrintMemo("", wcgwText);
                                            }
                                        }
                                        // The closing spacing row is inside the try, so
                                        // AnythingInFieldsEnd still runs if it fails.
                                        l.Report.NewRow((ReportTypesUnit.TRowSpacing)3,
                                            23, (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
                                    }
                                    finally
                                    {
                                        l.Report.AnythingInFieldsEnd();
                                    }
                                }
                                // The internal control section opens its own AnythingInFieldsBegin
                                // here and closes it after the section's closing spacing row; the
                                // nested Begin and End pairs below sit inside it.
                                l.Report.AnythingInFieldsBegin();
                                l.Report.TextPrint(labels.get_Strings(8), 0d,
                                    AuditPrint.Units.AuditPrint.CnvFontAlias((
                                    AuditPrint.TAuditFontAlias)3),
                                    (ReportTypesUnit.TTabAlignment)0);
                                l.Report.NewRow((ReportTypesUnit.TRowSpacing)0);
                                // The control content is printed only when the bit with value 32
                                // is set in the report settings options; otherwise PrintEmptyLines
                                // is printed under the label 8 heading.
                                if (((byte)l.Report.Settings.Options & 32) != 0)
                                {
                                    if (MvRoutineDescriptionViewUnit
                                        .TMvRoutineDescriptionFrame
                                        .IsInternalControlForSrPanelOn(
                                        MvRoutineDescriptionViewUnit
                                        .TMvRoutineDescriptionFrame.ki.bmm,
                                        l.Report.AppStorageUnit, routineModel))
                                    {
                                        l.Report.AnythingInFieldsBegin();
                                        try
                                        {
                                            // For special-risk controls in action-list mode, the
                                            // memo at "ctrls-with-special-risk-memo" is printed
                                            // under label 23, which is printed only when the label
                                            // file has more than 23 lines.
                                            if (((MvModelUnit.TBoolMd)routineModel
                                                .FindModel("controls-use-action-list",
                                                false)).Value)
                                            {
                                                string specialRiskMemo = ((MvModelUnit.TStrMd)l
                                                    .Report.MM
                                                    .GetModelWithAddress(
                                                    BasicAddress + "/" +
                                                    "ctrls-with-special-risk-memo"))
                                                    .Value;
                                                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(
                                                    specialRiskMemo, "") != 0)
                                                {
                                                    if (labels.Count > 23)
                                                    {
                                                        l.Report.TextPrint(labels
                                                            .get_Strings(23), 0d,
                                                            AuditPrint.Units
                                                            .AuditPrint
                                                            .CnvFontAlias((AuditPrint
                                                            .TAuditFontAlias)8),
                                                            (ReportTypesUnit
                                                            .TTabAlignment)0);
                                                    }
                                                    l.Report.NewRow((ReportTypesUnit
                                                        .TRowSpacing)0);
                                                    if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(
                                                        specialRiskMemo, "") != 0)
                                                    {
                                                        l.Report.PrintMemo("", specialRiskMemo);
                                                    }
                                                    l.Report.NewRow((ReportTypesUnit
                                                        .TRowSpacing)0);
                                                }
                                            }
                                        }
                                        finally
                                        {
                                            l.Report.AnythingInFieldsEnd();
                                        }
                                    }
                                    // Only routines whose Id is "SALE", "STOCK" or "OTHER" by
                                    // __n5c13c701d68c16d38d30a747 (result 0) reach this block; for
                                    // them, when controls-use-action-list is false, the
                                    // "ctrls-with-special-risk-text" memo is printed under label
                                    // 24.
                                    if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(routineModel.Id,
                                        "SALE") == 0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(
                                        routineModel.Id, "STOCK") == 0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(
                                        routineModel.Id, "OTHER") == 0)
                                    {
                                        // This flag is read through the model manager by address
                                        // rather than through routineModel.FindModel as in the
                                        // block above.
                                        MvModelUnit.TMd useActionList = modelManager
                                            .GetModelWithAddress(BasicAddress + "/"
                                            + "controls-use-action-list");
                                        if (!useActionList.ValueAsBoolean())
                                        {
                                            // Label 24 is printed only when the label file has
                                            // more than 24 lines; the empty row follows in either
                                            // case.
                                            if (labels.Count > 24)
                                            {
                                                l.Report.TextPrint(labels.get_Strings(24),
                                                    0d, AuditPrint.Units.AuditPrint
                                                    .CnvFontAlias((AuditPrint
                                                    .TAuditFontAlias)8),
                                                    (ReportTypesUnit.TTabAlignment)0);
                                            }
                                            l.Report.NewRow((ReportTypesUnit
                                                .TRowSpacing)0);
                                            string specialRiskText = ((MvModelUnit.TStrMd)l
                                                .Report.MM.GetModelWithAddress
                                                (BasicAddress + "/" +
                                                "ctrls-with-special-risk-text"))
                                                .Value;
                                            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(
                                                specialRiskText, "") != 0)
                                            {
                                                l.Report.PrintMemo("", specialRiskText);
                                            }
                                            l.Report.NewRow((ReportTypesUnit
                                                .TRowSpacing)0);
                                        }
                                    }
                                    // The normal-risk control table is printed only when its panel
                                    // is on and a process model was found, because the control
                                    // references come from that model.
                                    if (MvRoutineDescriptionViewUnit
                                        .TMvRoutineDescriptionFrame
                                        .IsInternalControlForNormalRiskPanelOn(
                                        MvRoutineDescriptionViewUnit
                                        .TMvRoutineDescriptionFrame.ki.bmm, l
                                        .Report.AppStorageUnit, routineModel) && processModel != null)
                                    {
                                        // Collects control references from every entry that is on,
                                        // keeping the first occurrence of each. Entries with
                                        // references c1, c2 and c2, c3 give the list c1, c2, c3,
                                        // which is also the print order.
                                        int lastProcessWcgw = processModel.WcgwCount - 1;
                                        for (int processWcgwIndex = 0;
                                            processWcgwIndex <= lastProcessWcgw;
                                            processWcgwIndex++)
                                        {
                                            MvAuditStepModelsUnit.TWcgwMd processWcgw =
                                                processModel.get_Wcgws(processWcgwIndex);
                                            if (processWcgw.IsOn)
                                            {
                                                int lastCtrlRef = processWcgw.CtrlRefs.Count - 1;
                                                for (int ctrlRefIndex = 0;
                                                    ctrlRefIndex <= lastCtrlRef;
                                                    ctrlRefIndex++)
                                                {
                                                    if (ctrlRefList.IndexOf(processWcgw
                                                        .CtrlRefs.get_Strings(ctrlRefIndex))
                                                        == -1)
                                                    {
                                                        ctrlRefList.Add(processWcgw.CtrlRefs
                                                            .get_Strings(ctrlRefIndex));
                                                    }
                                                }
                                            }
                                        }
                                        l.Report.AnythingInFieldsBegin();
                                        try
                                        {
                                            // Two cells: the first ends at 70% of the right margin
                                            // rounded, the second at the margin. A margin of 180
                                            // gives 126 and 180.
                                            rowFrame.Columns = 2;
                                            rowFrame.get_Cells(0).Borders =
                                                (FrameTypesUnit.TBorderSet)11;
                                            rowFrame.get_Cells(1).Borders =
                                                (FrameTypesUnit.TBorderSet)15;
                                            rowFrame.get_Cells(1).EndPosition =
                                                l.Report.GlueToRightMargin();
                                            rowFrame.get_Cells(0).EndPosition =
                                                (int)global::System.Math.Round(rowFrame
                                                .get_Cells(1).EndPosition * 0.7);
                                            // Headings use labels 9 and 10; with the widths above
                                            // they start at 1 and 127.
                                            l.Report.TextPrint(labels.get_Strings(9), 1d,
                                                AuditPrint.Units.AuditPrint
                                                .CnvFontAlias((AuditPrint
                                                .TAuditFontAlias)8),
                                                (ReportTypesUnit.TTabAlignment)0);
                                            l.Report.TextPrint(labels.get_Strings(10),
                                                (double)(rowFrame.get_Cells(0)
                                                .EndPosition + 1), AuditPrint.Units
                                                .AuditPrint.CnvFontAlias((AuditPrint
                                                .TAuditFontAlias)8),
                                                (ReportTypesUnit.TTabAlignment)0);
                                            l.Report.NewRow((ReportTypesUnit
                                                .TRowSpacing)0, rowFrame);
                                            int lastCtrl = ctrlRefList.Count - 1;
                                            for (int ctrlIndex = 0; ctrlIndex <= lastCtrl;
                                                ctrlIndex++)
                                            {
                                                // The no-top-line closing style is applied before
                                                // each reference, whether or not the control is
                                                // printed.
                                                AuditPrint.TAuditPrintout
                                                    .LastRowNoTopLineRowFrame(this,
                                                    ref rowFrame, 2);
                                                // The control is looked up by reference in the
                                                // process model and printed only when it is on and
                                                // not marked as special risk; special-risk controls
                                                // are covered by the memo above.
                                                MvAuditStepModelsUnit.TCtrlMd ctrl =
                                                    processModel.FindCtrlRef(ctrlRefList
                                                    .get_Strings(ctrlIndex));
                                                if (ctrl.IsOn && !ctrl.SpecialRisk)
                                                {
                                                    MemoTextSplitUnit.TMemoLines ctrlLines
                                                        = l.Report.LongTextSplit(
                                                        ctrl.Text, 1d, (double)(rowFrame
                                                        .get_Cells(0).EndPosition - 1),
                                                        AuditPrint.Units.AuditPrint
                                                        .CnvFontAlias((AuditPrint
                                                        .TAuditFontAlias)0));
                                                    // The second column shows the control type text from
                                                    // TypeOfControlStr, wrapped between one unit past
                                                    // the first cell and one unit before the margin.
                                                    MemoTextSplitUnit.TMemoLines typeLines
                                                        = l.Report.LongTextSplit(
                                                        MvAuditStepModelsUnit
                                                        .TCtrlMd.TypeOfControlStr(
                                                        MvAuditStepModelsUnit
                                                        .TCtrlMd.hc.bjk, ctrl
                                                        .TypeOfControl, false), (double)
                                                        (rowFrame.get_Cells(0)
                                                        .EndPosition + 1), (double)
                                                        (rowFrame.get_Cells(1)
                                                        .EndPosition - 1),
                                                        AuditPrint.Units.AuditPrint
                                                        .CnvFontAlias((AuditPrint
                                                        .TAuditFontAlias)0));
                                                    try
                                                    {
                                                        // Same two-column line merge as the
                                                        // what-could-go-wrong table: the loop runs to the
                                                        // longer of the two wrapped texts, printing each
                                                        // column only while it has lines left.
                                                        for (int line = 0;
                                                            line < ctrlLines.Count ||
                                                            line < typeLines.Count;
                                                            line++)
                                                        {
                                                            if (line < ctrlLines.Count)
                                                            {
                                                                l.Report.TextPrint(
                                                                    ctrlLines
                                                                    .get_Items(line)
                                                                    .JustGetText(), 1d,
                                                                    AuditPrint.Units
                                                                    .AuditPrint
                                                                    .CnvFontAlias(
                                                                    (AuditPrint
                                                                    .TAuditFontAlias)0),
                                                                    (ReportTypesUnit
                                                                    .TTabAlignment)0,
                                                                    -1d,
                                                                    (CyveviaFrameUnit
                                                                    .TCyveviaFrame)null,
                                                                    true);
                                                            }
                                                            if (line < typeLines.Count)
                                                            {
                                                                l.Report.TextPrint(
                                                                    typeLines
                                                                    .get_Items(line)
                                                                    .JustGetText(),
                                                                    (double)(rowFrame
                                                                    .get_Cells(0)
                                                                    .EndPosition + 1),
                                                                    AuditPrint.Units
                                                                    .AuditPrint
                                                                    .CnvFontAlias(
                                                                    (AuditPrint
                                                                    .TAuditFontAlias)0),
                                                                    (ReportTypesUnit
                                                                    .TTabAlignment)0,
                                                                    -1d,
                                                                    (CyveviaFrameUnit
                                                                    .TCyveviaFrame)null,
                                                                    true);
                                                            }
                                                            // If either text wraps, every pass uses the
                                                            // second-row style so the row's cells stay joined
                                                            // across lines.
                                                            if (ctrlLines.Count > 1 ||
                                                                typeLines.Count > 1)
                                                            {
                                                                AuditPrint
                                                                    .TAuditPrintout
                                                                    .SecondRowOfCellRowFrame
                                                                    (this, ref rowFrame,
                                                                    2);
                                                            }
                                                            // A new row is started only when a further line
                                                            // remains in either column, so the last line is
                                                            // followed by the closing frame and spacing row
                                                            // instead.
                                                            if (line < ctrlLines.Count - 1 ||
                                                                line < typeLines.Count - 1)
                                                            {
                                                                l.Report.NewRow((
                                                                    ReportTypesUnit
                                                                    .TRowSpacing)0,
                                                                    rowFrame);
                                                            }
                                                        }
                                                        AuditPrint.TAuditPrintout
                                                            .LastRowNoTopLineRowFrame(
                                                            this, ref rowFrame, 2);
                                                        l.Report.NewRow((
                                                            ReportTypesUnit
                                                            .TRowSpacing)3, 14,
                                                            rowFrame);
                                                    }
                                                    finally
                                                    {
                                                        // Both lists are freed in the finally block even if
                                                        // printing throws; the object variables are needed
                                                        // because FreeAndNil takes its argument as an object
                                                        // by ref.
                                                        object ctrlLinesObject = ctrlLines;
                                                        Borland.Vcl.Units.SysUtils
                                                            .FreeAndNil(ref ctrlLinesObject);
                                                        ctrlLines = ctrlLinesObject as MemoTextSplitUnit
                                                            .TMemoLines;
                                                        object typeLinesObject = typeLines;
                                                        Borland.Vcl.Units.SysUtils
                                                            .FreeAndNil(ref typeLinesObject);
                                                        typeLines = typeLinesObject as MemoTextSplitUnit
                                                            .TMemoLines;
                                                    }
                                                }
                                            }
                                        }
                                        finally
                                        {
                                            l.Report.AnythingInFieldsEnd();
                                        }
                                    }
                                }
                                else
                                {
                                    l.Report.PrintEmptyLines();
                                }
                                // The closing spacing row and the AnythingInFieldsEnd call that
                                // follows are not in a finally block; both run after either branch
                                // of the options test.
                                l.Report.NewRow((ReportTypesUnit.TRowSpacing)3, 23,
                                    (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
                                l.Report.AnythingInFieldsEnd();
                            }
                            finally
                            {
                                // The frame is freed here because the trailing memos below print
                                // without it.
                                rowFrame.Free();
                            }
                            // The trailing memos are printed in fixed order, each only when its
                            // text passes the nonzero test: the special risk memo under label 24,
                            // the walk-through under 11, the test conclusion under 13.
                            string memo = ((MvModelUnit.TStrMd)l.Report.MM
                                .GetModelWithAddress(BasicAddress + "/" +
                                "ctrls-with-special-risk-memo")).Value;
                            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(memo, "") != 0)
                            {
                                l.Report.PrintMemo(labels.get_Strings(24), memo);
                            }
                            memo = ((MvModelUnit.TStrMd)l.Report.MM
                                .GetModelWithAddress(BasicAddress + "/" +
                                "walk-through-text")).Value;
                            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(memo, "") != 0)
                            {
                                l.Report.PrintMemo(labels.get_Strings(11), memo);
                            }
                            memo = ((MvModelUnit.TStrMd)l.Report.MM
                                .GetModelWithAddress(BasicAddress + "/" +
                                "conclusion-of-tests")).Value;
                            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(memo, "") != 0)
                            {
                                l.Report.PrintMemo(labels.get_Strings(13), memo);
                            }
                            memo = ((MvModelUnit.TStrMd)l.Report.MM
                                .GetModelWithAddress(BasicAddress + "/" +
                                "observations")).Value;
                            // Observations also need the observation panel to be on; the text is
                            // read before the panel check.
                            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(memo, "") != 0 &&
                                MvRoutineDescriptionViewUnit
                                .TMvRoutineDescriptionFrame
                                .IsConnectObservationPanelOn(MvRoutineDescriptionViewUnit
                                .TMvRoutineDescriptionFrame.ki.bmm, l.Report
                                .AppStorageUnit, routineModel))
                            {
                                l.Report.PrintMemo(labels.get_Strings(14), memo);
                            }
                        }
                    }
                    finally
                    {
                        ((Borland.Vcl.TStrings)labels).Free();
                        ((Borland.Vcl.TStrings)ctrlRefList).Free();
                    }
                    // The attachment list is printed whenever the routine has data, even when the
                    // label file failed to load and no section was printed.
                    l.Report.PrintAttachmentList(MvFormItemMd);
                }
                // The float format is released here, after the data check, so it is freed whether
                // or not anything was printed.
                formatFloat.Free();
            }

            /// <summary>
            /// Creates the routine description printout for the given form.
            /// </summary>
            /// <param name="ReportName">The report name.</param>
            /// <param name="AppStorageUnit">The storage unit.</param>
            /// <param name="MvFormItemMd">The form item model.</param>
            /// <param name="FormAddress">The form address.</param>
            /// <returns>The new printout.</returns>
            public override object __n44d8890f883820620ec58307(string ReportName,
                BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
                MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                // The factory passes all four arguments through unchanged to the
                // TPrintRoutineDescription constructor and returns a new printout on each call.
                return new TPrintRoutineDescription(ReportName, AppStorageUnit,
                    MvFormItemMd, FormAddress);
            }
        }
    }
}
