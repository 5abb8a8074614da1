/*
 * Fills an Excel template with a sequence of objects and returns the filled workbook as bytes,
 * splitting the output into printed pages by tracking how much height has been written. WriteMain
 * first calls report_set_first, which loads the template, splits it into page header, detail and
 * page footer blocks from the environment marks, and resets the shared counters. It then walks the
 * data and writes blocks through WritePartAutoBreak, WritePartAppendEmpty and WritePart, which
 * copy template rows, raise events so handlers can fill cells, and add row heights to
 * GrandTotalRowHeight. WriteBreak marks page ends. Any logged error replaces the output with a
 * copy of the template that shows the messages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Threading;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace ZALRIZA.AppBase.Component.Excel
{
    /// <summary>
    /// Holds per-run state for one export: both packages and sheets, the parsed template blocks,
    /// page counters and the write cursor. WriteMain resets it through report_set_first, so one
    /// instance can be reused for several exports but cannot run two at once.
    /// </summary>
    public class PrintCore
    {
        /// <summary>
        /// Every marked field written to the destination and every page-break anchor, keyed by
        /// destination cell address; Add throws on a duplicate address, which is why WriteBreak
        /// moves its anchor one column right when the environment cell is already recorded.
        /// </summary>
        public Dictionary<string, PrintEventFieldArgs> RecordWriteCells { get; private set; } = new Dictionary<string, PrintEventFieldArgs>();
        /// <summary>
        /// Each destination write of a template row, keyed by the template row number in the order
        /// written; UpdateFormula uses the first entry to find where a template row first landed.
        /// </summary>
        public Dictionary<int, List<PrintEventRowArgs>> RecordWriteRows { get; private set; } =
            new Dictionary<int, List<PrintEventRowArgs>>();
        /// <summary>
        /// Cache behind PrintAir; 0 means not yet computed, and report_set_first resets it so each
        /// run recomputes it from the current paper height.
        /// </summary>
        public decimal _PrintAir = 0m;

        #region 接口属性相关
        #region 导出过程相关

        public ExcelPackage ExcelPackageTmp { get; private set; }
        public ExcelPackage ExcelPackageDest { get; private set; }
        public ExcelWorksheet ExcelSheetTmp { get; private set; }
        public ExcelWorksheet ExcelSheetDest { get; private set; }

        /// <summary>
        /// 模板表格大小 范围
        /// </summary>
        public string TmpSheetDimensionAddres {
            // EPPlus returns a null Dimension for a sheet with no cells, so reading this on an
            // empty template throws.
            get {
                return ExcelSheetTmp.Dimension.Address;
            }
        }

        /// <summary>
        /// 目标大小 范围
        /// </summary>
        public string DestSheetDimensionAddres {
            get {
                return ExcelSheetDest.Dimension.Address;
            }
        }

        /// <summary>
        /// 标头
        /// </summary>
        public PagePart TableHeader { get; private set; }

        /// <summary>
        /// 标尾
        /// </summary>
        public PagePart TableFooter { get; private set; }

        /// <summary>
        /// 详表
        /// </summary>
        public PageDetailPart TableDetail { get; private set; }
        

        /// <summary>
        /// 环境标记
        /// </summary>
        public EnviMark Envi { get; private set; }

        /// <summary>
        /// 异常消息
        /// </summary>
        public string PrintErrorMsg { get; private set; }

        /// <summary>
        /// 缓冲类
        /// </summary>
        public PrintFormatters PPFormatters { get; private set; } = new PrintFormatters()
        {
            DetauflRowHeight = 15,
            Paper = "A4",
            PaperHeight = 29.7m,
            BottomMargin = 1.91m,
            TopMargin = 1.91m,
            RowHeightR = 1.320909m,
            MarginR = 1.211m,
            RepeatTableFooter = true,
            RepeatTableHeader = true,
            EmptyRowFullPage = true
        };

        /// <summary>
        /// 模板字节
        /// </summary>
        public byte[] Doc { get; set; }
        #endregion 导出过程相关

        #region 计算值相关
        /// <summary>
        /// Merged ranges of the template as ranges, rebuilt on every read; WritePart filters them
        /// to the rows of the block it copied.
        /// </summary>
        public IEnumerable<ExcelRange> MergsCellAddress {
            get {
                return ExcelSheetTmp.MergedCells.Select(m => ExcelSheetTmp.Cells[m]);
            }
        }
        /// <summary>
        /// Usable page height in display units (hundredths of an inch), computed once and then
        /// cached.
        /// </summary>
        public decimal PrintAir {
            get {
                if (_PrintAir != 0m) {
                    return _PrintAir;
                }
                // PaperHeight in centimetres times 100 gives tenths of a millimetre. For A4
                // portrait: 29.7 gives 2970, about 1169.29 display units; each 1.91 margin gives
                // 191, about 75.20; (75.20 + 75.20) × 1.211 is about 182.13, so PrintAir is
                // 1169.29 − 182.13, rounded to 987.
                decimal Height = (decimal)PrinterUnitConvert.Convert((double)PPFormatters.PaperHeight * 100, PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display);
                decimal top = (decimal)PrinterUnitConvert.Convert((double)PPFormatters.TopMargin * 100, PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display);
                decimal bot = (decimal)PrinterUnitConvert.Convert((double)PPFormatters.BottomMargin * 100, PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display);
                //缓冲区1,为了安全起见
                _PrintAir = Math.Round(Height - (top + bot) * PPFormatters.MarginR, 0);
                return _PrintAir;
            }
        }

        /// <summary>
        /// 当前行的合计行高
        /// </summary>
        public decimal GrandTotalRowHeight { get; private set; }

        /// <summary>
        /// 当前页数 起始坐标1
        /// </summary>
        public int PageIndex { get; private set; }

        /// <summary>
        /// 总页数 起始坐标1
        /// </summary>
        public int PageCount { get; private set; }

        /// <summary>
        /// 分页行标
        /// </summary>
        public int PageBreakRow { get; private set; }

        /// <summary>
        /// 正在写的行
        /// </summary>
        public int WriteRowindex { get; private set; }

        /// <summary>
        /// 正在写的数据
        /// </summary>
        public int WriteSourceindex { get; private set; }

        /// <summary>
        /// 正在写的数据集
        /// </summary>
        public IEnumerable<object> DataSource { get; private set; }

        /// <summary>
        /// Set only when the source is grouped; it holds all the groups while DataSource holds the
        /// current group.
        /// </summary>
        public IEnumerable<IGrouping<string, object>> DataSourceGroup { get; private set; }
        #endregion 计算值相关
        #endregion 接口属性相关
        #region 导出事件
        /// <summary>
        /// 填充值完成时
        /// </summary>
        public event EventHandler<PrintEventFieldArgs> OnFillCellValue;

        /// <summary>
        /// 写数据
        /// </summary>
        public event EventHandler<WriteSourceArgs> DoWriteSource;
        public event EventHandler<PrintEmptyRowArgs> DoWriteEmpty;

        /// <summary>
        /// 写正文头时
        /// </summary>
        public event EventHandler<PrintEventPartArgs> DoWritePageHeader;

        /// <summary>
        /// 写正文尾时
        /// </summary>
        public event EventHandler<PrintEventPartArgs> DoWritePageFooter;

        /// <summary>
        /// 分页开始
        /// </summary>
        public event EventHandler<PrintEventPageBreakArgs> BeginWritePageBreak;

        /// <summary>
        /// 分页结束
        /// </summary>
        public event EventHandler<PrintEventPageBreakArgs> EndWritePageBreak;

        /// <summary>
        /// 打印完成
        /// </summary>
        public event EventHandler<PrintEventArgBase> OnPrintEnd;

        /// <summary>
        /// 模板初始化
        /// </summary>
        public event EventHandler<TemplateInitEventArg> OnTemplateInit;

        /// <summary>
        /// 打印开始
        /// </summary>
        public event EventHandler<PrintEventArgBase> OnPrintStart;

        /// <summary>
        /// 每行导出完成
        /// </summary>
        public event EventHandler<PrintEventRowArgs> OnPrintRow;

        /// <summary>
        /// 打印异常
        /// </summary>
        public event EventHandler<string> OnPrintError;
        #endregion 导出事件

        #region 计算方法
        /// <summary>
        /// Logs an error when predicate returns true. The message is appended to PrintErrorMsg, a
        /// non-empty value of which makes WriteMain output the error sheet, and OnPrintError is
        /// raised.
        /// </summary>
        private void CachError(Func<bool> predicate, string ms, Exception ex = null)
        {
            if (predicate.Invoke()) {
                PrintErrorMsg += $"{ms}\r\n";
                OnPrintError?.Invoke(this, ms);
            }
        }
        #endregion 计算方法
        /// <summary>
        /// Prepares one run: it loads the template, builds the destination package and resets the
        /// counters, then lets OnTemplateInit replace the template bytes. It always raises
        /// OnPrintStart and returns the destination package, even after a failure.
        /// </summary>
        private ExcelPackage report_set_first(byte[] stream, ReportTypeEnum reportType, int sheetIndex)
        {
            Doc = stream;
            // Kept as a delegate so the whole load can run a second time when an OnTemplateInit
            // handler supplies different template bytes.
            Action setp1 = () => {
                ExcelPackageTmp = new ExcelPackage(new MemoryStream(Doc));
                // Picks the sheet whose Index equals sheetIndex; if none matches, the first sheet
                // is used.
                ExcelSheetTmp = ExcelPackageTmp.Workbook.Worksheets.FirstOrDefault(m => m.Index == sheetIndex) ?? ExcelPackageTmp.Workbook.Worksheets.First();
                Envi = new EnviMark(ExcelSheetTmp) {
                    ReportType = reportType
                };
                // The page header runs from row 1 down to the header mark row. Without marks, all
                // three blocks stay null.
                TableHeader = Envi.HasMark ? new PagePart(PPart.PageHeader, ExcelSheetTmp, Envi,
                    1, Envi.MarkPageHeader.Row) : null;
                // The page footer runs from the footer mark row to the last used row of the
                // template.
                TableFooter = Envi.HasMark ? new PagePart(PPart.PageFooter, ExcelSheetTmp, Envi,
                    Envi.MarkPageFooter.Row, ExcelSheetTmp.Dimension.End.Row) : null;
                // The detail block is the rows strictly between the two mark rows.
                TableDetail = Envi.HasMark ? new PageDetailPart(ExcelSheetTmp, Envi,
                    Envi.MarkPageHeader.Row + 1, Envi.MarkPageFooter.Row - 1) : null;
                //创建一个新文件
                ExcelPackageDest = new ExcelPackage(new MemoryStream());
                ExcelSheetDest = ExcelPackageDest.Workbook.Worksheets.Add(ExcelSheetTmp.Name);
                // This also sets PPFormatters.PaperHeight from the template orientation, which
                // PrintAir reads after _PrintAir is reset below.
                report_set_printerSetting();


                _PrintAir = 0m;
                GrandTotalRowHeight = 0m;
                PageIndex = 1;
                PageCount = 1;
                WriteRowindex = 0;
                WriteSourceindex = 0;
                PageBreakRow = 0;
                RecordWriteCells.Clear();
                RecordWriteRows.Clear();
                // This clears the log after report_set_printerSetting has run. A PrinterSettings
                // error logged there is still raised through OnPrintError, but it does not reach
                // the error sheet.
                PrintErrorMsg = null;
            };
            try {
                setp1.Invoke();
                TemplateInitEventArg arg = new TemplateInitEventArg {
                    PrintCore = this,
                    PrintSheetIndex = sheetIndex,
                    Package = ExcelPackageTmp,
                    Doc = stream,
                };
                // A handler may swap the template; if it sets IsChanged, setp1 runs again on
                // arg.Doc and rebuilds every block and counter.
                OnTemplateInit?.Invoke(this, arg);
                if (arg.IsChanged) {
                    Doc = arg.Doc;
                    setp1.Invoke();
                }
            }
            catch (Exception e) {
                // After the error is logged, the fallbacks below make sure a template package, a
                // template sheet and a destination sheet exist, so the rest of WriteMain has
                // objects to use and ends on the error sheet.
                CachError(() => true, e.Message, e);
                if (ExcelPackageTmp == null) {
                    ExcelPackageTmp = new ExcelPackage(new MemoryStream());
                    CachError(() => true, "文件打开错误");
                }
                if (ExcelSheetTmp == null || ExcelPackageTmp.Workbook.Worksheets.Count == 0) {
                    ExcelSheetTmp = ExcelPackageTmp.Workbook.Worksheets.Add("sheet1");
                    CachError(() => true, "空的模板");
                }
                if (ExcelPackageDest == null) {
                    ExcelPackageDest = new ExcelPackage(new MemoryStream());
                    ExcelSheetDest = ExcelPackageDest.Workbook.Worksheets.Add(ExcelSheetTmp.Name);
                }
            }
            // Raised on both the success and the failure path.
            OnPrintStart?.Invoke(this, new PrintEventArgBase() { PrintCore = this });
            return ExcelPackageDest;
        }
        /// <summary>
        /// 打印完成后的安排
        /// </summary>
        private void report_set_beOver()
        {
            // Copies each template column onto the same column of the destination through
            // Utils.CloneColumn, for columns 1 up to the template's column count.
            for (int i = 0; i < ExcelSheetTmp.Dimension.Columns; i++) {
                Utils.CloneColumn(ExcelSheetTmp, ExcelSheetDest, i + 1, i + 1);
            }
            if (ExcelSheetDest.Dimension != null) {
                ExcelSheetDest.PrinterSettings.PrintArea = ExcelSheetDest.Cells[ExcelSheetDest.Dimension.Address];
                if (Envi.HasMark) {
                    // With marks, the print area stops one column left of the environment column,
                    // so page-break anchors and marks are not printed.
                    ExcelSheetDest.PrinterSettings.PrintArea = ExcelSheetDest.Cells[1, 1,
                        ExcelSheetDest.Dimension.End.Row, Envi.MEnvi.Column - 1];
                }
            }
            //隐藏环境列
            if (Envi.MEnvi != null) {
                // A width of 0 hides the environment column that holds the red page-break anchors.
                ExcelSheetDest.Column(Envi.MEnvi.Column).Width = 0;
            }
        }
        /// <summary>
        /// Copies page setup from the template sheet to the destination. The orientation step is
        /// guarded because its failure is logged rather than thrown; landscape sets the paper
        /// height to 21 cm instead of 29.7 cm.
        /// </summary>
        private void report_set_printerSetting()
        {
            ExcelWorksheet excelSheet = ExcelSheetDest;
            excelSheet.PrinterSettings.HorizontalCentered = ExcelSheetTmp.PrinterSettings.HorizontalCentered;
            excelSheet.PrinterSettings.PaperSize = ExcelSheetTmp.PrinterSettings.PaperSize;
            excelSheet.DefaultRowHeight = 15;
            excelSheet.PrinterSettings.TopMargin = (decimal)PrinterUnitConvert.Convert((double)PPFormatters.TopMargin, PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display);
            excelSheet.PrinterSettings.BottomMargin = (decimal)PrinterUnitConvert.Convert((double)PPFormatters.BottomMargin, PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display);
            excelSheet.PrinterSettings.LeftMargin = ExcelSheetTmp.PrinterSettings.LeftMargin;
            excelSheet.PrinterSettings.RightMargin = ExcelSheetTmp.PrinterSettings.RightMargin;
            try {
                excelSheet.PrinterSettings.Orientation = ExcelSheetTmp.PrinterSettings.Orientation;
                PPFormatters.PaperHeight = ExcelSheetTmp.PrinterSettings.Orientation == eOrientation.Portrait ? 29.7m : 21m;
            }
            catch (Exception e) {
                CachError(() => true, "PrinterSettings错误" + e.Message);
            }
        }

        /// <summary>
        /// Entry point: takes the template bytes and the data and returns the output workbook
        /// bytes. Exceptions are caught and logged rather than thrown to the caller, and a logged
        /// error turns the result into a copy of the template with the messages in A1. When no rows
        /// are written, the whole template is copied once with no data object.
        /// </summary>
        public byte[] WriteMain(byte[] stream, IEnumerable<object> source, ReportTypeEnum reportType, int sheetIndex = 0)
        {
            ExcelPackage excelPackage = report_set_first(stream, reportType, sheetIndex);
            try {
                // An empty-pack environment returns the destination as it is, with only its
                // printer settings applied.
                if (Envi.IsEmptyPack) {
                    return excelPackage.GetAsByteArray();
                }
                // A null source, or a template with no marks (all three blocks null), falls back
                // to None, which copies the template as is.
                reportType = source == null || (TableHeader == null && TableDetail == null && TableFooter == null) ? 
                    ReportTypeEnum.None : reportType;
                if (reportType == ReportTypeEnum.SingleLayer && source.Count() != 0) {
                    #region 遍历打印数据
                    // A grouped source is recognised when its runtime type implements an interface
                    // whose full name mentions IGrouping, as a GroupBy result does. Its elements
                    // must then cast to IGrouping<string, object>, or the Cast fails and the run
                    // ends on the error sheet.
                    if (source.GetType().GetTypeInfo().ImplementedInterfaces.Any(m => m.FullName.Contains("IGrouping")))
                    {
                        IEnumerable<IGrouping<string, object>> lgs = source.Cast<IGrouping<string, object>>();

                        for (int grouri = 0; grouri < lgs.Count(); grouri++)
                        {
                            // Groups are matched by position to the template's detail part groups:
                            // group 0 uses PartGroups element 0, and so on.
                            DataSource = lgs.ElementAt(grouri).AsEnumerable();
                            DataSourceGroup = lgs;
                            WriteSourceindex = 0;
                            while (WriteSourceindex < DataSource.Count())
                            {
                                object obj = DataSource.ElementAt(WriteSourceindex);
                                //写正文头
                                if (WriteSourceindex == 0 && grouri == 0) {
                                    // The page header and detail header are written once, before
                                    // the first item of the first group.
                                    EventArgFacotr.Invoke<PrintEventPartArgs>(DoWritePageHeader,
                                        EventArgFacotr.CreatePrintPartArgs(this, TableHeader),
                                        args => {
                                            WritePart_Header(obj);
                                        });
                                }
                                //数据区
                                if (grouri <= TableDetail.DetailBody.PartGroups.Count - 1)
                                {
                                // A group with no matching template part group writes no detail
                                // rows, but its last item can still trigger the page footer.
                                PageDetailBodyPart partOut = TableDetail.DetailBody.PartGroups.ElementAt(grouri).Value;
                                //写头--数据的头
                                if (WriteSourceindex == 0) {
                                    // The group's header block is written before its first item
                                    // and its footer block after its last item, each through the
                                    // same page-break check as the body.
                                    EventArgFacotr.Invoke<WriteSourceArgs>(DoWriteSource,
                                          EventArgFacotr.CreateWriteSourceArgs(this, WriteRowindex,
                                          obj, WriteSourceindex, partOut.Header),
                                          args => {
                                              WritePartAutoBreak(partOut.Header, obj);
                                          });
                                }
                                //写详表正文
                                EventArgFacotr.Invoke<WriteSourceArgs>(DoWriteSource,
                                        EventArgFacotr.CreateWriteSourceArgs(this, WriteRowindex,
                                        obj, WriteSourceindex, partOut.Body),
                                        args => {
                                            WritePartAutoBreak(partOut.Body, obj);
                                        });
                                //写尾--数据的尾
                                if (WriteSourceindex == DataSource.Count() - 1) {
                                    EventArgFacotr.Invoke<WriteSourceArgs>(DoWriteSource,
                                          EventArgFacotr.CreateWriteSourceArgs(this, WriteRowindex,
                                          obj, WriteSourceindex, partOut.Footer),
                                          args => {
                                              WritePartAutoBreak(partOut.Footer, obj);
                                          });
                                }
                                }
                                //写正文尾
                                if (WriteSourceindex == DataSource.Count() - 1
                                    && grouri == lgs.Count() - 1) {
                                    // The page footer follows the last item of the last group;
                                    // WritePartAppendEmpty may pad empty rows before it.
                                    EventArgFacotr.Invoke<PrintEventPartArgs>(DoWritePageFooter,
                                        EventArgFacotr.CreatePrintPartArgs(this, TableFooter),
                                        args => {
                                            WritePartAppendEmpty(TableFooter, obj);
                                        });
                                }
                                WriteSourceindex++;
                            }
                        }

                    }
                    else
                    {
                        // Ungrouped path: the page header comes before item 0, each item writes
                        // the detail body, and the footer comes after the last item.
                        DataSource = source;
                        WriteSourceindex = 0;
                        while (WriteSourceindex < DataSource.Count())
                        {
                            object obj = DataSource.ElementAt(WriteSourceindex);
                            if (WriteSourceindex == 0) {
                                EventArgFacotr.Invoke<PrintEventPartArgs>(DoWritePageHeader,
                                    EventArgFacotr.CreatePrintPartArgs(this, TableHeader),
                                    args => {
                                        WritePart_Header(obj);
                                    });
                            }
                            EventArgFacotr.Invoke<WriteSourceArgs>(DoWriteSource,
                                    EventArgFacotr.CreateWriteSourceArgs(this, WriteRowindex,
                                    obj, WriteSourceindex, TableDetail.DetailBody),
                                    args => {
                                        WritePartAutoBreak(TableDetail.DetailBody, obj);
                                    });
                            if (WriteSourceindex == DataSource.Count() - 1) {
                                EventArgFacotr.Invoke<PrintEventPartArgs>(DoWritePageFooter,
                                    EventArgFacotr.CreatePrintPartArgs(this, TableFooter),
                                    args => {
                                        WritePartAppendEmpty(TableFooter, obj);
                                    });
                            }
                            WriteSourceindex++;
                        }
                    }
                    
                    #endregion 遍历打印数据
                }
                else {
                    // Fallback for None, an empty source or any type other than SingleLayer: the
                    // whole template from row 1 to its last row is written as one block with no
                    // data object.
                    var detail = new PageDetailPart(ExcelSheetTmp, Envi, 1, ExcelSheetTmp.Dimension.End.Row);
                    WritePartAppendEmpty(detail, null);
                }
                // Runs only when writing succeeds: the columns are cloned, the print area is set
                // and the environment column is hidden before OnPrintEnd.
                report_set_beOver();
                OnPrintEnd?.Invoke(this, new PrintEventArgBase() { PrintCore = this });
                ExcelSheetDest.Cells.Worksheet.Workbook.Styles.UpdateXml();
            }
            catch (Exception e) {
                // The stack trace is kept in the message, so it appears in the error sheet.
                CachError(() => true, $"{e.Message},{e.StackTrace.ToString()}", e);
            }
            finally {
                if (!string.IsNullOrEmpty(PrintErrorMsg)) {
                    // The filled destination sheet is discarded and replaced by an unfilled copy
                    // of the template sheet, and the accumulated messages go into A1 with a red
                    // fill.
                    ExcelPackageDest.Workbook.Worksheets.Delete(1);
                    ExcelSheetDest = ExcelPackageDest.Workbook.Worksheets.Add(ExcelSheetTmp.Name, ExcelSheetTmp);
                    ExcelRange exr = ExcelSheetDest.Cells[1, 1];
                    exr.Value = PrintErrorMsg;
                    exr.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    exr.Style.Fill.BackgroundColor.SetColor(Color.Red);
                    ExcelSheetDest.Row(exr.Start.Row).Height = 50;
                }
            }
            // Returns the destination bytes on every path, error sheet included.
            return excelPackage.GetAsByteArray();
        }
        /// <summary>
        /// 根据数据长度判断是否增加分页符
        /// </summary>
        /// <param name="part">打印类型</param>
        /// <param name="WriteObj"></param>
        public void WritePartAutoBreak(PagePart part, object WriteObj)
        {
            // Writes one block and decides page breaks first. resid is the height left on the
            // current page. If it is below one detail-body height, the page is closed; if
            // repeating headers and footers is enabled and resid cannot hold the footer plus this
            // block, the footer is written (padding first) and the page closes. Either way the
            // method calls itself again on the fresh page. Example: PrintAir 987, running height
            // 900, so resid is 87; body 30 passes the first test, but footer 60 plus block 30 is
            // 90, and 87 ≤ 90 sends it to the footer branch.
            int DataSourceCount = DataSource.Count();
            //是否需要写头(跨页时写头)
            if (WriteRowindex > 0 && Envi.DuplicateHeaderFoote && ExcelSheetDest.Row(WriteRowindex).PageBreak) {
                WritePart_Header(WriteObj);
            }
            //分页的核心判断，为什么重新计算剩余安全行高？ _PrintAir - GrandTotalRowHeight
            decimal resid = PrintAir - GrandTotalRowHeight;
            //正文的最小行高不足则转到下一页
            if (resid < TableDetail.DetailBody.PrintHeight(PPFormatters.RowHeightR)) {
                //打印分页
                WriteBreak();
                // WriteBreak resets the running height to zero, so on the recursive call resid
                // equals PrintAir. This relies on one body block fitting on an empty page.
                WritePartAutoBreak(part, WriteObj);
            }
            //是否需要在当前安全行高不足的情况下，直接切换到下一页
            //在 启用了页脚重复
            //且 安全行高 不足以 填充页脚+填充类型行高
            else if (Envi.DuplicateHeaderFoote && resid <= TableFooter.PrintHeight(PPFormatters.RowHeightR) + part.PrintHeight(PPFormatters.RowHeightR)) {
                //填充剩余
                WritePartAppendEmpty(TableFooter, WriteObj);
                // Writing the footer ends in WriteBreak through WritePart, so the recursive call
                // starts on a new page and, with headers repeated, rewrites them first.
                WritePartAutoBreak(part, WriteObj);
            }
            else
            {
                // Enough room: the block is written on the current page.
                WritePartAppendEmpty(part, WriteObj);
            }
        }

        /// <summary>
        /// 自动填充
        /// </summary>
        /// <param name="part"></param>
        /// <param name="WriteObj"></param>
        public void WritePartAppendEmpty(PagePart part, object WriteObj = null)
        {
            // A null block (no marks, or a missing header or footer) writes nothing.
            if (part == null) {
                return;
            }
            //重复页头页尾，并且开启了自动填充
            if (PPFormatters.EmptyRowFullPage && part == TableFooter) {
                //初始化一个用来自动填行的数据
                decimal resid = PrintAir - GrandTotalRowHeight;
                // Only the footer is padded: empty detail rows are written while the space left
                // still holds one more empty row plus the whole footer, so the footer ends up at
                // the bottom of the page. Example, if each empty row adds 30: resid 300 and footer
                // 60 give 8 empty rows (300 down to 90), leaving 60 for the footer.
                decimal emptyHeight = TableDetail.DetailBody.Empty.PrintHeight(PPFormatters.RowHeightR);
                while (resid >= TableFooter.PrintHeight(PPFormatters.RowHeightR) + emptyHeight) {
                    // The filler object is a new default instance of the current item's type, so
                    // WriteObj must be non-null and that type needs a parameterless constructor.
                    var emptyObj = Activator.CreateInstance(WriteObj.GetType());
                    EventArgFacotr.Invoke<PrintEmptyRowArgs>(DoWriteEmpty,
                        EventArgFacotr.CreatePrintEmptyRowArgs(this, emptyObj,
                        TableDetail.DetailBody.Empty),
                        args => {
                            //写入一行
                            WritePart(TableDetail.DetailBody.Empty, emptyObj);
                        });
                    // The running height is read again because WritePart has added the new row's
                    // height.
                    resid = PrintAir - GrandTotalRowHeight;
                }
            }
            WritePart(part, WriteObj);
        }

        /// <summary>
        /// 核心的写一行的方法
        /// </summary>
        /// <param name="part">当前写的分区类型</param>
        /// <param name="WriteObj">数据</param>
        public void WritePart(PagePart part, object WriteObj)
        {
            // Copies each template row of the block to the next destination row, fills its marked
            // fields, sets its height and adds that height to GrandTotalRowHeight. It then
            // re-creates the block's merged ranges at the new position and closes the page after a
            // footer.
            var partOut = part;
            //这个是记录在添加行之前，目标文件的行偏移，用于定位合并区域
            int setup = WriteRowindex - partOut.Start.Row + 1;
            // setup is the shift from template rows to destination rows, so template row tr lands
            // on row tr + setup. Example: WriteRowindex 10 and a block spanning rows 5–7 give
            // setup 6 and destination rows 11–13.
            for (int tr = partOut.Start.Row; tr <= partOut.End.Row; tr++)
            {
                //正在写的行，先增加一行，方便索引
                WriteRowindex += 1;
                //拿到模板行
                ExcelRow tmpWriteRow = ExcelSheetTmp.Row(tr);
                //拿到带写入行
                ExcelRow destWriteRow = ExcelSheetDest.Row(WriteRowindex);
                //写数据，用的都是第行地址，不是索引;避免后续影响效率暂时拷贝一行而不是整个区域
                //对于单行写入而言Range和Row无差差别
                ExcelSheetTmp.Cells[$"{tr}:{tr}"].Copy(ExcelSheetDest.Cells[$"{WriteRowindex}:{WriteRowindex}"]);

                //获取没行有多少标签
                IEnumerable<PrintEventFieldArgs> ers = null;
                // Marked fields are looked up by template row. Each one gets a record keyed by its
                // destination address and an OnFillCellValue event, through which handlers can
                // write the value.
                if (partOut.MagicFiledRID.TryGetValue(tr, out ers))
                {
                    foreach (var item in ers)
                    {
                        PrintEventFieldArgs pefa = new PrintEventFieldArgs {
                            Row = WriteRowindex,
                            ERB = ExcelSheetDest.Cells[WriteRowindex, item.ERB.Start.Column],
                            CellTextOrigin = ExcelSheetDest.Cells[WriteRowindex, item.ERB.Start.Column].Text,
                            PageIndex = PageIndex,
                            WriteRowInDest = WriteRowindex,
                            WriteRowInTmp = tr,
                            WritePart = partOut,
                            WriteObj = WriteObj,
                            PrintCore = this,
                            CurlyBrackets = item.CurlyBrackets
                        };

                        // Add throws if this destination address is already recorded.
                        RecordWriteCells.Add(ExcelSheetDest.Cells[WriteRowindex, item.ERB.Start.Column].Address,
                            pefa);
                        OnFillCellValue?.Invoke(this, pefa);
                        ExcelSheetDest.Cells[WriteRowindex, item.ERB.Start.Column].Style.ShrinkToFit = true;
                    }
                }
                // Height rule: a custom template height is kept, the default 15 is replaced by
                // DetauflRowHeight (also 15 unless changed), and any other height is copied. The
                // chosen height feeds the page-break arithmetic.
                destWriteRow.StyleID = tmpWriteRow.StyleID;
                var eleheight = ExcelSheetTmp.Row(tr).Height;
                if (tmpWriteRow.CustomHeight) {
                    destWriteRow.Height = eleheight;
                }
                else if (eleheight == 15d) {
                    destWriteRow.Height = PPFormatters.DetauflRowHeight;
                }
                else {
                    destWriteRow.Height = eleheight;
                }
                //加入自动换行
                destWriteRow.Style.WrapText = true;
                #region 2.1行高及分页结算
                //当前截止的总高
                GrandTotalRowHeight += Utils.CalculatingRowHeight(PPFormatters.RowHeightR, (decimal)destWriteRow.Height);
                #endregion 2.1行高及分页结算

                //参数，一行写完
                var arg = new PrintEventRowArgs {
                    PrintCore = this,
                    PageIndex = PageIndex,
                    WritePart = partOut,
                    WriteObj = WriteObj,
                    WriteRowInDest = WriteRowindex,
                    WriteRowInTmp = tr,
                    WriteRowInDestRange = ExcelSheetDest.Cells[WriteRowindex, 1, WriteRowindex, ExcelSheetDest.Dimension.End.Column],
                    WriteRowInTmpRange = ExcelSheetTmp.Cells[tr, 1, tr, ExcelSheetTmp.Dimension.End.Column],
                    IsEmptyRow = partOut.PPart == PPart.None
                };
                // Every write of a template row is appended, so the first entry stays the earliest
                // destination row, the one UpdateFormula relies on.
                if (!RecordWriteRows.ContainsKey(tr)) {
                    RecordWriteRows.Add(tr, new List<PrintEventRowArgs>());
                }
                RecordWriteRows[tr].Add(arg);
                OnPrintRow?.Invoke(this, arg);
                // Runs after OnPrintRow, so a SUM copied into this row is re-pointed once the row
                // is complete.
                UpdateFormula(arg);
            }

            #region 合并区域复制
            if (partOut.PPart == PPart.PageHeader || partOut.PPart == PPart.DetailHeader) {
                // For the page header or detail header, the shift becomes the destination row of
                // the last page-break record, or 0 if none. For the page header, whose template
                // starts at row 1, that puts its merges right below the anchor row.
                setup = RecordWriteCells.LastOrDefault(m => m.Value.CellText == "{Envi.PageBreak}").Value?.WriteRowInDest ?? 0;
            }
            // Only merged ranges lying entirely within this block's rows are copied, shifted down
            // by setup rows. Ranges that cross the block edges are dropped.
            var melcls = MergsCellAddress.Where(m => m.Start.Row >= partOut.Start.Row && m.End.Row <= partOut.End.Row)
            .Select(m => ExcelCellBase.GetAddress(
                m.Start.Row + setup,
                m.Start.Column,
                m.End.Row + setup,
                m.End.Column));
            foreach (string item in melcls) {
                try {
                    // A range that is already merged is skipped, and a failing merge is logged,
                    // which makes the run end on the error sheet.
                    if (ExcelSheetDest.Cells[item].Merge != true) {
                        ExcelSheetDest.Cells[item].Merge = true;
                    }
                }
                catch (Exception) {
                    CachError(() => true, "合并单元格时出错" + ExcelSheetDest.Cells[item].ToString());
                }
            }

            #endregion 合并区域复制

            //如果打印区域小于模板区域数据遍历完成后正好写的是正文尾
            //正文尾打印完成后做判断，当数据填充不满也需要分页
            //我将此修改为在正文全部写完后分页
            if (partOut == TableFooter) {
                // Each footer ends a page, including the last one.
                WriteBreak();
            }
        }
        /// <summary>
        /// Re-points a vertical SUM copied into the row just written, so its range starts where the
        /// summed template rows first landed in the destination. Only the first cell whose formula,
        /// after removing the parenthesised part, is exactly SUM is handled.
        /// </summary>
        public void UpdateFormula(PrintEventRowArgs arg)
        {
            // The greedy regex drops everything from the first "(" to the last ")", so
            // "SUM(F5:F9)" becomes "SUM" and matches, while "SUM(A1)+B1" becomes "SUM+B1" and does
            // not.
            ExcelRangeBase formulaCell = arg.WriteRowInTmpRange.Where(m => !string.IsNullOrEmpty(m.Formula) && Regex.Replace(m.Formula, @"\(.*\)", "") == "SUM")
                    .Select(m => m).FirstOrDefault();
            if (formulaCell == null) {
                return;
            }
            ExcelFormulaCore excelFormula = new ExcelFormulaCore(formulaCell);
            if (!excelFormula.IsVerticalSum) {
                return;
            }
            // Maps a template address to the same column on the first destination row written for
            // that template row. A reference to a template row that was never written throws, and
            // WriteMain logs it.
            Func<string, string> addressChg = old_ads =>
            {
                ExcelAddress rvrcell = new ExcelAddress(old_ads);
                int ra = RecordWriteRows[rvrcell.Start.Row].First().WriteRowInDest;
                return ExcelSheetDest.Cells[ra, rvrcell.Start.Column].Address;
            };
            // The matching SUM cell in the destination row, whose formula came with the row copy.
            ExcelRangeBase dest_cell = arg.WriteRowInDestRange.Where(m => !string.IsNullOrEmpty(m.Formula) && Regex.Replace(m.Formula, @"\(.*\)", "") == "SUM")
                   .Select(m => m).FirstOrDefault();
            List<string> formulaCells = formulaCell.Formula.FormulaCellAddres().ToList();
            string formula = formulaCell.Formula;
            if (formulaCell.Formula.Contains("SUM")) {
                // With one or two addresses the range is rebuilt: the start is the mapped first
                // template address and the end is the last address already in the destination
                // formula. Example: template SUM(F5:F9) with template row 5 first written to row
                // 12 gives SUM(F12:…), where … is the destination formula's last address.
                if (formulaCells.Count == 2 || formulaCells.Count == 1) {
                    string fstAddressOld = addressChg(formulaCells.First());
                    string lstAddress = dest_cell.Formula.FormulaCellAddres().Last();
                    dest_cell.Formula = "SUM(" + fstAddressOld + ":" + lstAddress + ")";
                } else {
                    // With more addresses, each one is replaced in the text with its mapped
                    // address.
                    foreach (var item in formulaCells) {
                        formula = formula.Replace(item, addressChg(item));
                    }
                    dest_cell.Formula = formula;
                }
            }
            else {
                foreach (var item in formulaCells) {
                    formula = formula.Replace(formulaCells.First(), addressChg(item));
                }
                dest_cell.Formula = formula;
            }
        }

        /// <summary>
        /// 页脚(特殊情况下需要重写此方法)的填充的方法
        /// </summary>
        /// <param name="part"></param>
        /// <param name="WriteObj"></param>
        public void WritePartFillEmptyLines(PagePart part, object WriteObj)
        {
            // Another way to pad before the footer, filling with full detail-body rows rather than
            // the Empty block. After it, WritePartAppendEmpty may still add Empty rows if
            // EmptyRowFullPage is set.
            if (part == TableFooter) {
                decimal resid = PrintAir - GrandTotalRowHeight;
                decimal dataHeight = TableDetail.DetailBody.PrintHeight(PPFormatters.RowHeightR);
                while (resid >= TableFooter.PrintHeight(PPFormatters.RowHeightR) + dataHeight) {
                    var emptyData = Activator.CreateInstance(WriteObj.GetType());
                    WritePartAppendEmpty(TableDetail.DetailBody, emptyData);
                    resid = PrintAir - GrandTotalRowHeight;
                }
            }
            WritePartAppendEmpty(part, WriteObj);
        }

        /// <summary>
        /// 写标头+标题
        /// </summary>
        /// <param name="WriteObj"></param>
        public void WritePart_Header(object WriteObj)
        {
            // Page header first, then the detail header; either one is skipped when null.
            WritePartAppendEmpty(TableHeader, WriteObj);
            WritePartAppendEmpty(TableDetail.Header, WriteObj);
        }

        /// <summary>
        /// 写出分页符
        /// </summary>
        public void WriteBreak()
        {
            ExcelRange ers = null;
            // The anchor goes in the environment column of the last written row. If that cell is
            // already recorded, for example by a field or an earlier anchor, it moves one column
            // right so the Add below does not hit a duplicate key.
            ers = ExcelSheetDest.Cells[WriteRowindex, Envi.MEnvi.Column];
            if (RecordWriteCells.ContainsKey(ers.Address)) {
                //环境列标记一致标记分页标识
                ers = ExcelSheetDest.Cells[WriteRowindex, Envi.MEnvi.Column + 1];
            }
            var epb = EventArgFacotr.CreatePageBreakArgs(this);
            // A BeginWritePageBreak handler can clear AllowPrint. The running height is then still
            // reset, so a new page's budget starts, but no break, anchor or page increment is
            // written.
            BeginWritePageBreak?.Invoke(this, epb);
            //禁止写入分界线
            if (!epb.AllowPrint) {
                GrandTotalRowHeight = 0m;
                return;
            }
            #region 写入一个背景色为红色的锚
            // The red fill marks the anchor cell in the environment column, which
            // report_set_beOver later hides.
            ers.Style.Fill.PatternType = ExcelFillStyle.Solid;
            ers.Style.Fill.BackgroundColor.SetColor(Color.Red);
            // This flag starts the new page in the output; WritePartAutoBreak also reads it to
            // decide when headers must be repeated.
            ExcelSheetDest.Row(WriteRowindex).PageBreak = true;

            // The record carries the "{Envi.PageBreak}" value that WritePart searches for when
            // placing header merges on a new page.
            RecordWriteCells.Add(ers.Address, new PrintEventFieldArgs() {
                ERB = ers,
                CellTextOrigin = ers.Text,
                CellValue = "{Envi.PageBreak}",
                PageBreakRow = WriteRowindex,
                Row = WriteRowindex,
                PageIndex = PageIndex,
                CurlyBrackets = ("{Envi.PageBreak}").ToCurlyBrackets(),
                WriteRowInDest = WriteRowindex
            });
            #endregion
            #region 行高及分页结算
            //恢复初始状态，重新开始计算分页用的行高
            GrandTotalRowHeight = 0m;
            //分页计数，以后的方法每次打印到表尾会用到
            PageIndex++;
            //PageCount会多计算一个因为分页和总页的锚是同时写出
            PageCount = PageIndex - 1;
            //锚用来做参数用
            PageBreakRow = WriteRowindex;
            #endregion 行高及分页结算
            // The page counters have already advanced when this is raised: after the first break
            // PageIndex is 2 and PageCount is 1.
            EndWritePageBreak?.Invoke(this, epb);
        }
    }
}
