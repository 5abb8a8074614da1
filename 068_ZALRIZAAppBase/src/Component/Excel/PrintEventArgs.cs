/*
 * Defines the argument objects handed to PrintCore's print events: per data object, per field
 * cell, per row, per blank row, per template part and per page break. It also provides extension
 * factories that fill these objects from PrintCore's current state. Each factory copies PageIndex
 * and WriteRowindex when it is called, so the arguments are a snapshot of the write position at
 * that moment. Invoke raises a handler with PrintCore as sender, or runs a default action when
 * nothing is subscribed, which lets a subscriber replace the built-in step.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace ZALRIZA.AppBase.Component.Excel
{
    /// <summary>
    /// 打印事件基本参数
    /// </summary>
    public class PrintEventArgBase
    {
        /// <summary>
        /// 页号
        /// </summary>
        public int PageIndex { get; set; }
        /// <summary>
        /// 打印行号
        /// </summary>
        public int WriteRowInDest { get; set; }
        /// <summary>
        /// 写入部份
        /// </summary>
        public PagePart WritePart { get; set; }
        /// <summary>
        /// 报表上下文对象
        /// </summary>
        public PrintCore PrintCore { get; set; }
    }

    /// <summary>
    /// 数据源写入事件参数
    /// </summary>
    public class WriteSourceArgs : PrintEventArgBase
    {
        /// <summary>
        /// 打印行号
        /// </summary>
        public int Row { get; set; }
        /// <summary>
        /// 打印行号
        /// </summary>
        public int WriteRowInTmp { get; set; }
        /// <summary>
        /// 对象
        /// </summary>
        public object WriteObj { get; set; }

        /// <summary>
        /// SourceCount re-enumerates DataSource on every read. WritePrevious and WriteNext use
        /// ElementAtOrDefault, so they return null at the edges: index 0 asks for -1 and gets null,
        /// and the last index asks past the end and gets null.
        /// </summary>
        public IEnumerable<object> DataSource { get; set; }
        public int SourceCount => DataSource.Count();
        public int WriteObjIndex { get; set; }
        public object WritePrevious => DataSource.ElementAtOrDefault(WriteObjIndex - 1);
        public object WriteNext => DataSource.ElementAtOrDefault(WriteObjIndex + 1);
        public WriteSourceArgs()
        {

        }
    }
    /// <summary>
    /// 报表字段事件参数
    /// </summary>
    [DebuggerDisplay("Row:{Row} ERB:{ERB}")]
    public class PrintEventFieldArgs : PrintEventArgBase
    {
        /// <summary>
        /// 写入单元行
        /// </summary>
        public int Row { get; set; }
        /// <summary>
        /// 写入单元起始列:只读属性
        /// </summary>
        public int Column { get { return ERB.Start.Column; } }
        /// <summary>
        /// Column, CellValue and CellText all read through this range, so ERB must be assigned
        /// before any of them is used.
        /// </summary>
        private OfficeOpenXml.ExcelRange _ERB;
        /// <summary>
        /// 写入的引用
        /// </summary>
        public OfficeOpenXml.ExcelRange ERB
        {
            get { return _ERB; }
            set { _ERB = value; }
        }
        /// <summary>
        /// 行可能对应的数据源中的偏移量
        /// </summary>
        public int WriteRowInTmp { get; set; }

        /// <summary>
        /// 对象
        /// </summary>
        public object WriteObj { get; set; }
        /// <summary>
        /// 单元文本包含的合法关键字:花括号后面或中的字符串
        /// </summary>
        public IEnumerable<string> CurlyBrackets { get; set; }
        /// <summary>
        /// 所有分离的关键词包括合法关键字
        /// </summary>
        public IEnumerable<string> CurlyBracketsSplit => CurlyBrackets.SelectMany(m => m.SplitEntity());

        /// <summary>
        /// 单元格内容包括完全相等任一关键字:花括号去除
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool BracketFullEqal(string val)
        {

            // Strips every brace from each keyword and compares exactly and case-sensitively, so
            // "{Name}" matches "Name" but not "name". It throws if CurlyBrackets is null.
            return CurlyBrackets.Any(m => m.Replace("{", "").Replace("}", "").Equals(val));
        }
        /// <summary>
        /// 包含内容中的任一个关键词，不包括合法关键字
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool BracketContains(string val)
        {
            // A substring test on the raw keywords with braces kept, so "Na" matches "{Name}" and
            // "{" matches any keyword with a brace.
            return CurlyBrackets.Any(m => m.Contains(val));
        }
        /// <summary>
        /// 包含任一个分离关键词
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public bool BracketLastEqal(string val)
        {
            // Compares only the last SplitEntity piece of each keyword. A keyword that yields no
            // pieces contributes null, which matches only a null val.
            return CurlyBrackets.Select(m => m.SplitEntity().LastOrDefault()).Any(m => m == val);
        }

        /// <summary>
        /// The getter returns the formatted Text of the range, not its Value. Reading it after a
        /// set gives the displayed text rather than the assigned object.
        /// </summary>
        public object CellValue
        {
            get
            {
                return ERB.Text;
            }
            set
            {
                ERB.Value = value;
            }
        }


        public string CellText
        {
            get
            {
                return ERB.Text;
            }
        }
        private string _CellTextOrigin;
        public PrintEventFieldArgs()
        {
        }

        public string CellTextOrigin {
            get { return _CellTextOrigin; }
            set { _CellTextOrigin = value; }
        }

        /// <summary>
        /// 是否包含模板标记{!
        /// </summary>
        public bool IsEnvi => CellText.IsEnvi();
        /// <summary>
        /// 是否包含模板标记{*
        /// </summary>
        public bool IsEach => CellText.IsEach();
        /// <summary>
        /// 是否明细分组报表明细组头部
        /// </summary>
        public bool IsDetailGroupHeader => CellText.Contains("DetailGroupHeader");
        /// <summary>
        /// 是否包含页号
        /// </summary>
        public bool IsPageNumber => CellText.Contains("PageIndex") || CellText.Contains("PageCount");
        public override string ToString()
        {
            return string.Format("{0},{1},{2},{3}", Row, CellValue, CellValue, ERB);
        }
        /// <summary>
        /// 在分页范围内对应的第一行
        /// </summary>
        public int PageBreakRow { get; set; }

        /// <summary>
        /// A direct cast: it throws InvalidCastException when WriteObj is not a T, and
        /// NullReferenceException when WriteObj is null and T is a value type.
        /// </summary>
        public T Convert<T>()
        {
            return (T)(WriteObj);
        }
    }
    /// <summary>
    /// 报表字段事件参数
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class PrintEventFieldArgs<T> : PrintEventFieldArgs
    {
        /// <summary>
        /// Copy constructor. It casts the parent's object to T, then copies the remaining values by
        /// property name.
        /// </summary>
        public PrintEventFieldArgs(PrintEventFieldArgs parent)
        {
            this.WriteObj = (T)parent.WriteObj;
            // Only writable properties are copied, so computed ones such as Column, CellText and
            // IsEnvi are skipped. WriteObj is excluded because it was already set with the typed
            // value. CellValue is excluded because its setter would write the parent's cell text
            // back into the shared ERB range.
            var ProperInfos = parent.GetType().GetProperties().Where(m => m.CanWrite && m.Name != "WriteObj" && m.Name != "CellValue");
            foreach (PropertyInfo m in ProperInfos)
            {
                GetType().GetProperty(m.Name).SetValue(this, m.GetValue(parent, null), null);
            }
        }
        /// <summary>
        /// 类型
        /// </summary>
        public new T WriteObj { get; set; }
    }
    /// <summary>
    /// 报表行打印事件参数
    /// </summary>
    [DebuggerDisplay("WriteRowInTmp:{WriteRowInTmp} WriteRowInDest:{WriteRowInDest} WriteObj:{WriteObj}")]
    public class PrintEventRowArgs : PrintEventArgBase
    {
        /// <summary>
        /// Pairs the template row and its range with the output row range, so a handler can read
        /// from the template and format the destination.
        /// </summary>
        public int WriteRowInTmp { get; set; }
        public OfficeOpenXml.ExcelRange WriteRowInTmpRange { get; set; }
        public OfficeOpenXml.ExcelRange WriteRowInDestRange { get; set; }
        public bool IsEmptyRow { get; set; }
        public object WriteObj { get; set; }
    }

    /// <summary>
    /// 打印空白行
    /// </summary>
    public class PrintEmptyRowArgs : PrintEventArgBase
    {
        /// <summary>
        /// Set by CreatePrintEmptyRowArgs when the part type is PPart.None. The computed properties
        /// below derive RemainingRowCount as (PrintAir − GrandTotalRowHeight − table footer height)
        /// / row height, truncated. For example, (200 − 20 − 30) / 15 gives 10. A zero row height
        /// throws DivideByZeroException.
        /// </summary>
        public bool IsEmptyRow { get; set; }
        public object WriteObj { get; set; }


        /// <summary>
        /// 空白打印的区域:总高度-合计的高度
        /// </summary>
        public decimal BlankArea => PrintCore.PrintAir - PrintCore.GrandTotalRowHeight;
        /// <summary>
        /// 行高
        /// </summary>
        public decimal RowHeight => WritePart.PrintHeight(PrintCore.PPFormatters.RowHeightR);
        /// <summary>
        /// 表格页脚高度
        /// </summary>
        public decimal TableFooterHeight => PrintCore.TableFooter.PrintHeight(PrintCore.PPFormatters.RowHeightR);
        /// <summary>
        /// 空白区域最多可打印行数
        /// </summary>
        public int RemainingRowCount => (int)((BlankArea - TableFooterHeight) / RowHeight);// 减去页脚page剩余行数
    }

    /// <summary>
    /// 打印块区域参数
    /// </summary>
    public class PrintEventPartArgs : PrintEventArgBase
    {
        /// <summary>
        /// Count, start and end rows and part type are copied from the part when the arguments are
        /// created, so later changes to the part are not reflected here.
        /// </summary>
        public int PartRowCount { get; set; }
        public int PartStartRow { get; set; }
        public int PartEndRow { get; set; }
        public PPart PPartType { get; set; }
        public int WriteRowInTmp { get; set; }


    }
    /// <summary>
    /// Created with AllowPrint true, and a handler may set it to false; PageCount is PrintCore's
    /// count at creation.
    /// </summary>
    public class PrintEventPageBreakArgs : PrintEventArgBase
    {
        public bool AllowPrint { get; set; }
        public int PageCount { get; set; }
    }
    /// <summary>
    /// Extension factories on PrintCore. Each one reads WriteRowindex and PageIndex at call time,
    /// so it must be called after the write position for the step has been set.
    /// </summary>
    public static class EventArgFacotr
    {
        /// <summary>
        /// The destRowIndex argument is stored as WriteRowInTmp, while Row and WriteRowInDest both
        /// take PrintCore.WriteRowindex.
        /// </summary>
        public static WriteSourceArgs CreateWriteSourceArgs(this PrintCore reportPrint, int destRowIndex, object WriteObj, int WriteObjIndex, PagePart pp)
        {
            var sca = new WriteSourceArgs
            {
                WritePart = pp,
                PrintCore = reportPrint,
                Row = reportPrint.WriteRowindex,
                PageIndex = reportPrint.PageIndex,
                WriteRowInDest = reportPrint.WriteRowindex,
                WriteRowInTmp = destRowIndex,
                DataSource = reportPrint.DataSource,
                WriteObj = WriteObj,
                WriteObjIndex = WriteObjIndex
            };
            return sca;
        }
        /// <summary>
        /// Reports the current page and total page count, with printing allowed until a handler
        /// clears AllowPrint.
        /// </summary>
        public static PrintEventPageBreakArgs CreatePageBreakArgs(this PrintCore reportPrint)
        {
            var sca = new PrintEventPageBreakArgs
            {
                PrintCore = reportPrint,
                PageIndex = reportPrint.PageIndex,
                PageCount = reportPrint.PageCount,
                WriteRowInDest = reportPrint.WriteRowindex,
                AllowPrint = true
            };
            return sca;
        }

        /// <summary>
        /// pp must not be null: its RowsCount, Start, End and PPart are all read here.
        /// </summary>
        public static PrintEventPartArgs CreatePrintPartArgs(this PrintCore reportPrint, PagePart pp)
        {
            var sca = new PrintEventPartArgs
            {
                PrintCore = reportPrint,
                PageIndex = reportPrint.PageIndex,
                WriteRowInDest = reportPrint.WriteRowindex,
                WritePart = pp,
                PartRowCount = pp.RowsCount,
                PartStartRow = pp.Start.Row,
                PartEndRow = pp.End.Row,
                PPartType = pp.PPart,
            };
            return sca;
        }
        /// <summary>
        /// IsEmptyRow is derived from the part type, so only a PPart.None part is flagged as a
        /// blank row.
        /// </summary>
        public static PrintEmptyRowArgs CreatePrintEmptyRowArgs(this PrintCore print, object WriteObj, PagePart pp)
        {
            var sca = new PrintEmptyRowArgs
            {
                PrintCore = print,
                PageIndex = print.PageIndex,
                WritePart = pp,
                WriteRowInDest = print.WriteRowindex,
                WriteObj = WriteObj,
                IsEmptyRow = pp.PPart == PPart.None
            };
            return sca;
        }
        public static void Invoke<T>(this System.EventHandler<T> handle, T args, Action<T> @do = null)
            where T : PrintEventArgBase
        {
            if (handle == null) @do?.Invoke(args);
            else
            {
                // The sender passed to each handler is the PrintCore carried in the arguments, not
                // the object that raised the event.
                handle.Invoke(args.PrintCore, args);
            }

        }

    }
}
