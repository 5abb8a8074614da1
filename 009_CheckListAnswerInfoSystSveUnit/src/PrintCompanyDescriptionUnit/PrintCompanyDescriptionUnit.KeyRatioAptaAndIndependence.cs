/*
 * Prints the key-ratio section of a company description and registers metaclasses for several
 * audit forms and their printouts. TPrintKeyRatio lays out a five-cell row frame and prints a
 * table with one key ratio per row and four dated value columns. It then adds an annotation memo
 * and attachments and, when graphs are enabled, draws one chart per ratio, two charts per report
 * row. The Apta test printout prints each stored test question and then the conclusion and summary
 * memos. The description-list printouts print checklists, memos and list sections, with captions
 * taken by index from a language text file.
 */
using System;

namespace PrintCompanyDescriptionUnit
{
    [Borland.Delphi.TUnitNameAttribute("PrintCompanyDescriptionUnit")]
    public partial class TPrintKeyRatio : TPrintCompanyDescriptionBase
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public new partial class MetaClass : TPrintCompanyDescriptionBase.CompanyDescriptionBaseMeta
        {
            /// <summary>
            /// Records TPrintKeyRatio as the type whose instances this metaclass describes and
            /// creates.
            /// </summary>
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TPrintKeyRatio).TypeHandle;
                FClassParent = TPrintCompanyDescriptionBase.CompanyDescriptionBaseMeta.bsv;
            }
            /// <summary>
            /// Builds the single shared Instance of this metaclass, then forces the static
            /// constructor of TPrintKeyRatio to run so the class is set up before the metaclass is
            /// used.
            /// </summary>
            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintKeyRatio).TypeHandle);
            }
            /// <summary>
            /// Prints the whole key-ratio body: risk list, heading, date header row, value table,
            /// annotation memo, attachments and optional charts. StrList holds the captions from
            /// KeyRatio.txt: index 0 is the heading, 1 the annotation caption, 2 the graph heading.
            /// Each use checks Count first, so a short or missing file only drops those captions.
            /// StrList and Format1Dec are freed in the outer finally, even if printing throws.
            /// </summary>
            public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
            {
                KeyRatioFrame l = new KeyRatioFrame();
                l.Report = Report;
                int i, j, k, nXPos, nSepFinancialYears, Pos, RowEnd;
                string str, AnnotationText, FileName, XLabel;
                double Value;
                bool FirstGraph;
                double[] Values = null;
                string[] XLabels = null;
                CyveviaRowFrameUnit.TCyveviaRowFrame CyveviaRowFrame;
                GraphDotNetImplementationAssembly.GraphModule GraphModule;
                Borland.Vcl.TImage Picture;
                // The manager comes from the report's storage unit, so Report.AppStorageUnit must
                // be a TAuditStorageUnit or the cast throws.
                AuditKeyRatioUnit.TAuditKeyRatioManager KeyRatioManager = ((AuditStorageUnit.TAuditStorageUnit) (l.Report.AppStorageUnit)).AuditKeyRatioManager;
                MvModelUnit.TGridMd KeyRatioGrid = KeyRatioManager.GetGrid(KeyRatioManager.GetKeyRatioParentModel(true));
                Borland.Vcl.TStringList StrList = new Borland.Vcl.TStringList();
                // The number format shared by every table cell: zeros shown, comma decimal
                // separator and general float format.
                FormatListUnit.TFormatFloat Format1Dec = new FormatListUnit.TFormatFloat(CyveviaFormattingUnit.TShowZero.szShowZero, CyveviaFormattingUnit.TShowThousandOptions.SP, "", false, CyveviaFormattingUnit.TDecimalSeparator.dsNormalComma, 0, 0, FormatListUnit.TFormatFloat.TFloatFormat.ffGeneral);
                MvModelUnit.TDateMd DateMd;
                try
                {
                    AuditPrint.Units.AuditPrint.FillStringListFromFile(StrList, "KeyRatio.txt");
                    // The risk list is printed before the key-ratio table, so it appears above the
                    // heading.
                    TPrintCompanyDescriptionBase.PrintRiskList(this, BasicAddress, MvFormItemMd, l.Report);
                    CyveviaRowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
                    try
                    {
                        // The frame gets five cells: the ratio name in cell 0 and the four value
                        // columns in cells 1 to 4.
                        AuditPrint.TAuditPrintout.InitRowFrame(this, ref CyveviaRowFrame, 5);
                        CyveviaRowFrame.get_Cells(0).EndPosition = ((int) (Math.Round(l.Report.GlueToRightMargin() * 0.4)));
                        CyveviaRowFrame.get_Cells(4).EndPosition = l.Report.GlueToRightMargin();
                        // Cell 0 takes 40% of the printable width and the rest is split into four
                        // equal columns. For example, with GlueToRightMargin() = 1000, cell 0 ends
                        // at 400 and cell 4 at 1000, so nXPos = 150 and cells 1 to 3 end at 550,
                        // 700 and 850.
                        nXPos = (CyveviaRowFrame.get_Cells(4).EndPosition - CyveviaRowFrame.get_Cells(0).EndPosition) / 4;
                        CyveviaRowFrame.get_Cells(1).EndPosition = CyveviaRowFrame.get_Cells(0).EndPosition + nXPos;
                        CyveviaRowFrame.get_Cells(2).EndPosition = CyveviaRowFrame.get_Cells(1).EndPosition + nXPos;
                        CyveviaRowFrame.get_Cells(3).EndPosition = CyveviaRowFrame.get_Cells(2).EndPosition + nXPos;
                        //Heading
                        if (StrList.Count > 0)
                        {
                            // The heading text is printed twice, first at position 0 in one font,
                            // then on the next row at position 1 in another font.
                            l.Report.TextPrint(StrList.get_Strings(0), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.FFetFet), ReportTypesUnit.TTabAlignment.taLeft);
                            l.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNone);
                            l.Report.TextPrint(StrList.get_Strings(0), 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.FFfetBigPost), ReportTypesUnit.TTabAlignment.taLeft);
                        };
                        // The four date models date1 to date4 below BasicAddress become the column
                        // headers. Each is printed one unit right of the end of the cell before
                        // its column, so date1 heads cell 1, which starts after cell 0.
                        DateMd = ((MvModelUnit.TDateMd) (((AuditStorageUnit.TAuditStorageUnit) (Report.AppStorageUnit)).ModelManager.GetModelWithAddress(BasicAddress + "/" + "date1")));
                        // Only the first ten characters of the date's string form are printed.
                        str = Borland.Delphi.Units.System.Copy(DateMd.Value.ToString(), 0, 10);
                        if (str != null) l.Report.TextPrint(str, CyveviaRowFrame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.FFfetBigPost), ReportTypesUnit.TTabAlignment.taLeft);
                        DateMd = ((MvModelUnit.TDateMd) (((AuditStorageUnit.TAuditStorageUnit) (Report.AppStorageUnit)).ModelManager.GetModelWithAddress(BasicAddress + "/" + "date2")));
                        str = Borland.Delphi.Units.System.Copy(DateMd.Value.ToString(), 0, 10);
                        if (str != null) l.Report.TextPrint(str, CyveviaRowFrame.get_Cells(1).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.FFfetBigPost), ReportTypesUnit.TTabAlignment.taLeft);
                        DateMd = ((MvModelUnit.TDateMd) (((AuditStorageUnit.TAuditStorageUnit) (Report.AppStorageUnit)).ModelManager.GetModelWithAddress(BasicAddress + "/" + "date3")));
                        str = Borland.Delphi.Units.System.Copy(DateMd.Value.ToString(), 0, 10);
                        if (str != null) l.Report.TextPrint(str, CyveviaRowFrame.get_Cells(2).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.FFfetBigPost), ReportTypesUnit.TTabAlignment.taLeft);
                        DateMd = ((MvModelUnit.TDateMd) (((AuditStorageUnit.TAuditStorageUnit) (Report.AppStorageUnit)).ModelManager.GetModelWithAddress(BasicAddress + "/" + "date4")));
                        str = Borland.Delphi.Units.System.Copy(DateMd.Value.ToString(), 0, 10);
                        if (str != null) l.Report.TextPrint(str, CyveviaRowFrame.get_Cells(3).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.FFfetBigPost), ReportTypesUnit.TTabAlignment.taLeft);
                        // Passing the frame makes this header row the first row drawn with the
                        // five-cell layout.
                        l.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNone, CyveviaRowFrame);
                        i = 0;
                        // Rows 0 to RowCount-1 of the grid are printed. When the grid is empty,
                        // RowEnd is -1, the guard fails and no rows are printed. Otherwise RowEnd
                        // becomes RowCount, the exclusive end for the do-while.
                        RowEnd = KeyRatioGrid.RowCount() - 1;
                        if (RowEnd >= i)
                        {
                            RowEnd++;
                            do
                            {
                                // The ratio name is printed in cell 0, clipped to end one unit
                                // before the first value column.
                                l.Report.TextPrint(KeyRatioManager.GetName(KeyRatioGrid, i).Value, 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.FFtetBigPost), ReportTypesUnit.TTabAlignment.taLeft, CyveviaRowFrame.get_Cells(0).EndPosition - 1, null);
                                j = 0;
                                // Value columns 0 to 3 of grid row i go to frame cells 1 to 4,
                                // right-aligned against each cell's end. A zero value leaves its
                                // cell empty instead of printing 0.
                                do
                                {
                                    if (KeyRatioManager.GetValue(KeyRatioGrid, i, j).Value != 0f)
                                        l.Report.NumberPrint(KeyRatioManager.GetValue(KeyRatioGrid, i, j).Value, CyveviaRowFrame.get_Cells(j + 1).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.FFtetBigPost), ReportTypesUnit.TTabAlignment.taRight, Format1Dec, null);
                                    j += 1;
                                }
                                while (j != 4);
                                // For the last grid row the frame is passed through
                                // LastRowRowFrame before NewRow, so the final row is emitted with
                                // the adjusted frame.
                                if (i == KeyRatioGrid.RowCount() - 1) AuditPrint.TAuditPrintout.LastRowRowFrame(this, ref CyveviaRowFrame, 5);
                                l.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNone, CyveviaRowFrame);
                                i += 1;
                            }
                            while (i != RowEnd);
                        }
                        // Medium spacing separates the table from the annotation memo.
                        l.Report.NewRow(ReportTypesUnit.TRowSpacing.rsMedium, 6, null);
                    }
                    finally
                    {
                        // The frame is freed even when table printing throws. The later memo and
                        // chart code does not use it.
                        CyveviaRowFrame.Free();
                    };
                    // The annotation memo is printed only when the caption line exists and the
                    // text is not empty.
                    AnnotationText = ((MvModelUnit.TStrMd) (((AuditStorageUnit.TAuditStorageUnit) (Report.AppStorageUnit)).ModelManager.GetModelWithAddress(BasicAddress + "/" + "annotations"))).Value;
                    if (StrList.Count > 1 && !string.IsNullOrEmpty(AnnotationText))
                        l.Report.PrintMemo(StrList.get_Strings(1), AnnotationText);
                    l.Report.PrintAttachmentList(MvFormItemMd);
                    // Charts are drawn only when GetIfGraphs allows them. There is one chart per
                    // grid row, in the same order as the table.
                    if (RePaths.Units.RePaths.GetIfGraphs())
                    {
                        if (StrList.Count > 2)
                            l.Report.TextPrint(StrList.get_Strings(2), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.FFetFet), ReportTypesUnit.TTabAlignment.taLeft);
                        // A new row ends the graph heading line, and is emitted even when no
                        // heading was printed.
                        l.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNone);
                        // FirstGraph alternates between the two chart slots of a row: true puts
                        // the chart at the left margin, false at half the printable width.
                        FirstGraph = true;
                        k = 0;
                        RowEnd = KeyRatioGrid.RowCount() - 1;
                        if (RowEnd >= k)
                        {
                            RowEnd++;
                            do
                            {
                                // A fresh GraphModule is created and initialised for each ratio
                                // and freed in the finally below, so no chart settings carry over
                                // between ratios.
                                GraphModule = new GraphDotNetImplementationAssembly.GraphModule();
                                GraphModule.Init();
                                try
                                {
                                    GraphModule.GraphTitle = KeyRatioManager.GetName(KeyRatioGrid, k).Value;
                                    // Both arrays are sized to GraphPointCount, clamped so a
                                    // negative count gives empty arrays. They are reused across
                                    // ratios and only the first j slots are refilled each time.
                                    Array.Resize(ref XLabels, Math.Max(TPrintKeyRatio.GraphPointCount(ref l), 0));
                                    Array.Resize(ref Values, Math.Max(TPrintKeyRatio.GraphPointCount(ref l), 0));
                                    j = 0;
                                    // Walks value columns 3 down to 0, pairing column n with the
                                    // financial-year label for n+1. A column is plotted only when
                                    // its year label is non-empty, and j counts the points stored.
                                    // For example, if only years 4 and 3 have labels, columns 3
                                    // and 2 fill slots 0 and 1.
                                    nSepFinancialYears = 3;
                                    do
                                    {
                                        XLabel = CompDataUnit.TCompData.GetEndFinancialYearShortFormat(l.Report.AppStorageUnit, nSepFinancialYears + 1);
                                        if (!string.IsNullOrEmpty(XLabel))
                                        {
                                            Value = KeyRatioManager.GetValue(KeyRatioGrid, k, nSepFinancialYears).Value;
                                            XLabels[j] = XLabel;
                                            Values[j] = Value;
                                            j += 1;
                                        };
                                        nSepFinancialYears -= 1;
                                    }
                                    while (nSepFinancialYears != -1);
                                    // Fixes how the chart is rendered: 300 dpi, no gradient, black
                                    // title colours, no title or legend on the image, since the
                                    // ratio name is already the graph title.
                                    GraphModule.GetDataCarrier().Dpi = 300;
                                    GraphModule.GetDataCarrier().UseGradient = false;
                                    ((GraphDataCarrierBaseUnit.TDataCarrierForGraph) (GraphModule.GetDataCarrier())).TitleColor = System.Drawing.Color.Black;
                                    ((GraphDataCarrierBaseUnit.TDataCarrierForGraph) (GraphModule.GetDataCarrier())).TitleColorTo = System.Drawing.Color.Black;
                                    ((GraphDataCarrierBaseUnit.TDataCarrierForGraph) (GraphModule.GetDataCarrier())).TitlePosition = GraphUtilityTypesUnit.TTitlePos.TitleNone;
                                    ((GraphDataCarrierBaseUnit.TDataCarrierForGraph) (GraphModule.GetDataCarrier())).TitleTitleFont = new System.Drawing.Font("Times New Roman", 12f);
                                    GraphModule.ShowLegend = false;
                                    ((GraphDataCarrierBaseUnit.TDataCarrierForGraph) (GraphModule.GetDataCarrier())).ShowLegend = false;
                                    ((GraphDataCarrierBaseUnit.TDataCarrierForGraph) (GraphModule.GetDataCarrier())).XAxisValues = XLabels;
                                    // The single data series takes the ratio name and the
                                    // collected values, with the x-axis labels set just above.
                                    GraphModule.GetDataCarrier().SetDataSerie(KeyRatioManager.GetName(KeyRatioGrid, k).Value, " ", Values);
                                    GraphModule.GraphWidth = 285;
                                    GraphModule.GraphHeight = 285;
                                    Picture = new Borland.Vcl.TImage(null);
                                    try
                                    {
                                        // The chart is rendered to a uniquely named PNG in the
                                        // temp folder, because the image is obtained by loading
                                        // that file. The finally deletes the file even when
                                        // rendering or loading fails.
                                        FileName = Borland.Vcl.Units.SysUtils.IncludeTrailingBackslash(CyveviaSystemUtils.TFileUtils.GetTempPath()) + AuditBasicUnit.TAuditBasic.CreateGUID(true) + ".png";
                                        try
                                        {
                                            GraphModule.GetGraphAsFile(FileName);
                                            Picture.Picture.LoadFromFile(FileName);
                                        }
                                        finally
                                        {
                                            Borland.Vcl.Units.SysUtils.DeleteFile(FileName);
                                        };
                                        // Charts alternate between the left margin and the middle
                                        // of the page, so two charts share each report row.
                                        if (FirstGraph)
                                            Pos = 0;
                                        else
                                            Pos = l.Report.GlueToRightMargin() / 2;
                                        // The picture is drawn at Pos, with its width and height
                                        // derived from the loaded image size and the carrier's
                                        // Dpi.
                                        l.Report.DrawPicture(Picture.Picture, Pos, ((int) (Math.Round(Picture.Picture.Width / GraphModule.GetDataCarrier().Dpi * 300))), ((int) (Math.Round(Picture.Picture.Height / GraphModule.GetDataCarrier().Dpi * 300))));
                                    }
                                    finally
                                    {
                                        Picture.Free();
                                    };
                                }
                                finally
                                {
                                    GraphModule.Free();
                                };
                                // A row is closed after the right-hand chart, or after the last
                                // chart even if it is on the left. For example, with three ratios,
                                // charts 0 and 1 share a row, then chart 2 sits alone on the next
                                // row.
                                if ((!FirstGraph) || k == KeyRatioGrid.RowCount() - 1) l.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNone);
                                FirstGraph = !FirstGraph;
                                k += 1;
                            }
                            while (k != RowEnd);
                        };
                    };
                }
                finally
                {
                    StrList.Free();
                    Format1Dec.Free();
                };
            }
            /// <summary>
            /// Factory override that returns a new TPrintKeyRatio for the given report name,
            /// storage unit, form item and form address.
            /// </summary>
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) { return new TPrintKeyRatio(ReportName, AppStorageUnit, MvFormItemMd, FormAddress); }
        }
    }
}

namespace MvAptaTestUnit
{
    [Borland.Delphi.TUnitNameAttribute("MvAptaTestUnit")]
    public partial class TMvAptaTestModel : AuditFormMdUnit.TAuditFormMd
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public new partial class MetaClass : AuditFormMdUnit.TAuditFormMd.MetaClass
        {
            /// <summary>
            /// Records TMvAptaTestModel as the described type. Its parent metaclass is the shared
            /// Instance of the TAuditFormMd metaclass.
            /// </summary>
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TMvAptaTestModel).TypeHandle;
                FClassParent = AuditFormMdUnit.TAuditFormMd.MetaClass.Instance;
            }
            /// <summary>
            /// Creates the shared metaclass Instance and runs TMvAptaTestModel's static constructor
            /// so the model type is ready first.
            /// </summary>
            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvAptaTestModel).TypeHandle);
            }
            /// <summary>
            /// Places the Apta test form in the "company-description" group.
            /// </summary>
            public override string GroupString()
            {
                return "company-description";
            }

            /// <summary>
            /// The fixed form id by which this model type is identified.
            /// </summary>
            public override string HardCodedFormId()
            {
                return "apta-test";
            }

            /// <summary>
            /// Creates a model bound to a navigation tree item.
            /// </summary>
            public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd) { return new TMvAptaTestModel(ItemMd); }
            /// <summary>
            /// Creates a model from an XML element, passing the file version and model kind through
            /// unchanged.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa))] MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa ModelKind) { return new TMvAptaTestModel(ModelElement, FileVersion, ModelKind); }
        }
    }
}

namespace PrintMvAptaTestUnit
{
    [Borland.Delphi.TUnitNameAttribute("PrintMvAptaTestUnit")]
    public partial class TPrintMvAptaTest : AuditPrint.TAuditMvPrintout
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public new partial class MetaClass : AuditPrint.TAuditMvPrintout.gm
        {
            /// <summary>
            /// Records TPrintMvAptaTest as the printout type this metaclass creates.
            /// </summary>
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TPrintMvAptaTest).TypeHandle;
                FClassParent = AuditPrint.TAuditMvPrintout.gm.biu;
            }
            /// <summary>
            /// Builds the shared Instance and runs TPrintMvAptaTest's static constructor.
            /// </summary>
            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintMvAptaTest).TypeHandle);
            }
            /// <summary>
            /// Prints the Apta test questions followed by the conclusion and summary memos. The
            /// body is printed only when AptaTest.txt loads into LangStringList. The attachment
            /// list is printed in every case, after the language list has been freed.
            /// </summary>
            public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
            {
                AptaTestFrame l = new AptaTestFrame();
                l.Report = Report;
                l.LangStringList = new Borland.Vcl.TStringList();
                int Counter, QuestionCount;
                AptaTestTypesUnit.TAptaTestQueries TestQuestions;
                string QuestionText;
                MvModelUnit.TMd MvModelContainer = null;
                try
                {
                    // The form's own model node; the memos are looked up below it by name.
                    MvModelUnit.TMd Node = ((AuditStorageUnit.TAuditStorageUnit) (Report.AppStorageUnit)).ModelManager.GetModelWithAddress(BasicAddress);
                    if (AuditPrint.Units.AuditPrint.FillStringListFromFile(l.LangStringList, "AptaTest.txt"))
                    {
                        TestQuestions = ((AuditStorageUnit.TAuditStorageUnit) (Report.AppStorageUnit)).AptaQueryManager.TestQuestions;
                        if (TestQuestions != null)
                        {
                            // The heading is printed only when there is at least one question, so
                            // an empty question set prints no heading.
                            if (TestQuestions.Count > 0)
                                TPrintMvAptaTest.PrintHeading(ref l);
                            Counter = 0;
                            QuestionCount = TestQuestions.Count;
                            while (Counter < QuestionCount)
                            {
                                // Each question and its trailing short spacing are wrapped in a
                                // no-page-break block, keeping them together when the page fills.
                                l.Report.NoPgBreakBegin();
                                TPrintMvAptaTest.PrintQuestion(ref l, TestQuestions[Counter]);
                                l.Report.NewRow(ReportTypesUnit.TRowSpacing.rsShort);
                                l.Report.NoPgBreakEnd();
                                Counter += 1;
                            }
                        };
                        // Two short rows separate the questions from the memos.
                        l.Report.NewRow(ReportTypesUnit.TRowSpacing.rsShort);
                        l.Report.NewRow(ReportTypesUnit.TRowSpacing.rsShort);
                        QuestionText = l.LangStringList.get_Strings(0);
                        if (Node.FindModel("conclusion-memo", ref MvModelContainer, false)) l.Report.PrintMemo(QuestionText, ((MvModelUnit.TStrMd) (MvModelContainer)).Value);
                        QuestionText = l.LangStringList.get_Strings(1);
                        if (Node.FindModel("summary-memo", ref MvModelContainer, false)) l.Report.PrintMemo(QuestionText, ((MvModelUnit.TStrMd) (MvModelContainer)).Value);
                    };
                }
                finally
                {
                    // LangStringList is freed through a temporary object variable so FreeAndNil
                    // can take it by ref. The field is then set from the cleared temporary.
                    object Temp = l.LangStringList;
                    Borland.Vcl.Units.SysUtils.FreeAndNil(ref Temp);
                    l.LangStringList = Temp as Borland.Vcl.TStringList;
                };
                l.Report.NewRow(ReportTypesUnit.TRowSpacing.rsShort);
                l.Report.PrintAttachmentList(MvFormItemMd);
            }
            /// <summary>
            /// Factory override that builds a TPrintMvAptaTest from the report arguments.
            /// </summary>
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) { return new TPrintMvAptaTest(ReportName, AppStorageUnit, MvFormItemMd, FormAddress); }
        }
    }
}

namespace MvDescriptionListUnit
{
    [Borland.Delphi.TUnitNameAttribute("MvDescriptionListUnit")]
    public partial class TAI_SummaryJudgement : TMvDescriptionListModel
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public new partial class MetaClass : TMvDescriptionListModel.mx
        {
            public MetaClass()
            {
                // Records TAI_SummaryJudgement as the model type this metaclass creates.
                FInstanceTypeHandle = typeof(TAI_SummaryJudgement).TypeHandle;
                FClassParent = TMvDescriptionListModel.mx.bpa;
            }
            /// <summary>
            /// Creates the shared metaclass Instance and runs the model's static constructor.
            /// </summary>
            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAI_SummaryJudgement).TypeHandle);
            }
            /// <summary>
            /// The fixed form id for the summary-judgement form.
            /// </summary>
            public override string HardCodedFormId()
            {
                return "AnalyseIndependent 8";
            }

            /// <summary>
            /// Builds a model for a navigation tree item.
            /// </summary>
            public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd) { return new TAI_SummaryJudgement(ItemMd); }
            /// <summary>
            /// Builds a model from XML, passing the file version and model kind through.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa))] MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa ModelKind) { return new TAI_SummaryJudgement(ModelElement, FileVersion, ModelKind); }
        }
    }
}

namespace PrintDescriptionListUnit
{
    [Borland.Delphi.TUnitNameAttribute("PrintDescriptionListUnit")]
    public partial class TPrintAI_SummaryJudgement : TPrintAI_Base
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public new partial class MetaClass : TPrintAI_Base.rj
        {
            public MetaClass()
            {
                // Records TPrintAI_SummaryJudgement as the printout type created here.
                FInstanceTypeHandle = typeof(TPrintAI_SummaryJudgement).TypeHandle;
                FClassParent = TPrintAI_Base.rj.btj;
            }
            /// <summary>
            /// Builds the shared Instance and runs the printout's static constructor.
            /// </summary>
            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintAI_SummaryJudgement).TypeHandle);
            }
            /// <summary>
            /// Prints the checklist, then the description and annotation memos, then the bottom
            /// list. Captions come from AI_SummaryJudgement.txt: 0 is the checklist, 1 the
            /// description, 2 the annotation, and the bottom list reads its captions starting at
            /// index 3. StrList is freed before the attachment list is printed.
            /// </summary>
            public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
            {
                Borland.Vcl.TStringList StrList = new Borland.Vcl.TStringList();
                try
                {
                    AuditPrint.Units.AuditPrint.FillStringListFromFile(StrList, "AI_SummaryJudgement.txt");
                    if (StrList.Count > 0)
                        Report.PrintCheckList(StrList.get_Strings(0), MvFormItemMd);
                    string DescriptionText = ((MvModelUnit.TStrMd) (((AuditStorageUnit.TAuditStorageUnit) (Report.AppStorageUnit)).ModelManager.GetModelWithAddress(BasicAddress + "/" + "descriptiontext-memo"))).Value;
                    // A memo and its medium spacing are printed only when both the caption line
                    // and the text exist, so an empty memo leaves no gap.
                    if (StrList.Count > 1 && !string.IsNullOrEmpty(DescriptionText))
                    {
                        Report.PrintMemo(StrList.get_Strings(1), DescriptionText);
                        Report.NewRow(ReportTypesUnit.TRowSpacing.rsMedium, 6, null);
                    };
                    string AnnotationText = ((MvModelUnit.TStrMd) (((AuditStorageUnit.TAuditStorageUnit) (Report.AppStorageUnit)).ModelManager.GetModelWithAddress(BasicAddress + "/" + "notetext-memo"))).Value;
                    if (StrList.Count > 2 && !string.IsNullOrEmpty(AnnotationText))
                    {
                        Report.PrintMemo(StrList.get_Strings(2), AnnotationText);
                        Report.NewRow(ReportTypesUnit.TRowSpacing.rsMedium, 6, null);
                    };
                    // The bottom list gets the same StrList and starts reading captions at index
                    // 3, after the three used above.
                    TPrintAI_Base.PrintBottomListEndless(this, BasicAddress, StrList, 3, Report);
                }
                finally
                {
                    StrList.Free();
                };
                Report.PrintAttachmentList(MvFormItemMd);
            }
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) { return new TPrintAI_SummaryJudgement(ReportName, AppStorageUnit, MvFormItemMd, FormAddress); }
        }
    }
}

namespace PrintDescriptionListUnit
{
    [Borland.Delphi.TUnitNameAttribute("PrintDescriptionListUnit")]
    public abstract partial class TPrintAI_Base : AuditPrint.TAuditMvPrintout
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public new partial class MetaClass : AuditPrint.TAuditMvPrintout.gm
        {
            /// <summary>
            /// Records the abstract TPrintAI_Base as the described type.
            /// </summary>
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(TPrintAI_Base).TypeHandle;
                FClassParent = AuditPrint.TAuditMvPrintout.gm.biu;
            }
            /// <summary>
            /// Creates the shared Instance and runs TPrintAI_Base's static constructor.
            /// </summary>
            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintAI_Base).TypeHandle);
            }
            /// <summary>
            /// Returns null instead of an instance because TPrintAI_Base is abstract. Only its
            /// subclasses' metaclasses create printouts.
            /// </summary>
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) { return null; }
        }
    }
}

namespace MvDescriptionListUnit
{
    [Borland.Delphi.TUnitNameAttribute("MvDescriptionListUnit")]
    public partial class TAI_VestedInterest : TMvDescriptionListModel
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public new partial class MetaClass : TMvDescriptionListModel.mx
        {
            public MetaClass()
            {
                // Records TAI_VestedInterest as the model type this metaclass creates.
                FInstanceTypeHandle = typeof(TAI_VestedInterest).TypeHandle;
                FClassParent = TMvDescriptionListModel.mx.bpa;
            }
            /// <summary>
            /// Builds the shared Instance and runs the model's static constructor.
            /// </summary>
            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAI_VestedInterest).TypeHandle);
            }
            /// <summary>
            /// The fixed form id for the vested-interest form.
            /// </summary>
            public override string HardCodedFormId()
            {
                return "AnalyseIndependent 1";
            }

            /// <summary>
            /// Builds a model for a navigation tree item.
            /// </summary>
            public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd) { return new TAI_VestedInterest(ItemMd); }
            /// <summary>
            /// Builds a model from XML with the given file version and model kind.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa))] MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa ModelKind) { return new TAI_VestedInterest(ModelElement, FileVersion, ModelKind); }
        }
    }
}

namespace PrintDescriptionListUnit
{
    [Borland.Delphi.TUnitNameAttribute("PrintDescriptionListUnit")]
    public partial class TPrintAI_VestedInterest : TPrintAI_Base
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public new partial class MetaClass : TPrintAI_Base.rj
        {
            public MetaClass()
            {
                // Records TPrintAI_VestedInterest as the printout type created here.
                FInstanceTypeHandle = typeof(TPrintAI_VestedInterest).TypeHandle;
                FClassParent = TPrintAI_Base.rj.btj;
            }
            /// <summary>
            /// Builds the shared Instance and runs the printout's static constructor.
            /// </summary>
            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintAI_VestedInterest).TypeHandle);
            }
            /// <summary>
            /// Prints a dotted checklist from the extent grid, then the top list, the description
            /// memo and the bottom list, all captioned from AI_VestedInterest.txt. The captions
            /// used are: index 0 for the checklist, 1 where the top list starts, 5 for the
            /// description memo, and 6 where the bottom list starts.
            /// </summary>
            public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
            {
                Borland.Vcl.TStringList StrList = new Borland.Vcl.TStringList();
                try
                {
                    AuditPrint.Units.AuditPrint.FillStringListFromFile(StrList, "AI_VestedInterest.txt");
                    MvModelUnit.TGridMd Grid = ExtentEndlessFrameUnit.TExtentEndlessFrame.GetExtentGrid(ExtentEndlessFrameUnit.TExtentEndlessFrame.MetaTExtentEndlessFrame.Instance, Report.AppStorageUnit);
                    if (StrList.Count > 0 && Grid != null)
                    {
                        // The grid's label-text column supplies each item's text and the checkbox
                        // column its checked state, printed for all RowCount rows.
                        MvModelUnit.TColMd CheckBoxTextCol = ((MvModelUnit.TColMd) (Grid.GetModelWithAddress("labeltext-edit")));
                        MvModelUnit.TColMd CheckCol = ((MvModelUnit.TColMd) (Grid.GetModelWithAddress("chkbox")));
                        Report.PrintCheckListGridWithDots(StrList.get_Strings(0), CheckBoxTextCol, CheckCol, Grid.RowCount());
                    };
                    TPrintAI_Base.PrintTopListEndless(this, BasicAddress, StrList, 1, Report);
                    string DescriptionText = ((MvModelUnit.TStrMd) (((AuditStorageUnit.TAuditStorageUnit) (Report.AppStorageUnit)).ModelManager.GetModelWithAddress(BasicAddress + "/" + "descriptiontext-memo"))).Value;
                    if (StrList.Count > 5 && !string.IsNullOrEmpty(DescriptionText))
                    {
                        Report.PrintMemo(StrList.get_Strings(5), DescriptionText);
                    };
                    TPrintAI_Base.PrintBottomListEndless(this, BasicAddress, StrList, 6, Report);
                }
                finally
                {
                    StrList.Free();
                };
                Report.PrintAttachmentList(MvFormItemMd);
            }
            /// <summary>
            /// Factory override that builds a TPrintAI_VestedInterest from the report arguments.
            /// </summary>
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) { return new TPrintAI_VestedInterest(ReportName, AppStorageUnit, MvFormItemMd, FormAddress); }
        }
    }
}

namespace MvDescriptionListUnit
{
    [Borland.Delphi.TUnitNameAttribute("MvDescriptionListUnit")]
    public partial class TAI_InternalScrutiny : TMvDescriptionListModel
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public new partial class MetaClass : TMvDescriptionListModel.mx
        {
            public MetaClass()
            {
                // Records TAI_InternalScrutiny as the model type this metaclass creates.
                FInstanceTypeHandle = typeof(TAI_InternalScrutiny).TypeHandle;
                FClassParent = TMvDescriptionListModel.mx.bpa;
            }
            /// <summary>
            /// Creates the shared metaclass Instance and runs the model's static constructor.
            /// </summary>
            static MetaClass()
            {
                Instance = new MetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAI_InternalScrutiny).TypeHandle);
            }
            /// <summary>
            /// The fixed form id for the internal-scrutiny form.
            /// </summary>
            public override string HardCodedFormId()
            {
                return "AnalyseIndependent 2";
            }

            /// <summary>
            /// Builds a model for a navigation tree item.
            /// </summary>
            public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd) { return new TAI_InternalScrutiny(ItemMd); }
            /// <summary>
            /// Builds a model from XML, passing the file version and model kind through.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa))] MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa ModelKind) { return new TAI_InternalScrutiny(ModelElement, FileVersion, ModelKind); }
        }
    }
}
