/*
 * Wraps one linked report sheet. It resolves a report body, prints that report into a temporary
 * Excel package and copies its first worksheet into a shared target workbook under the configured
 * sheet name. It then hands itself to its SheetLinkBase strategy, which writes the cell links.
 * After printing, the report's RecordWriteCells map model records and fields to worksheet cells,
 * and the query helpers filter that map down to detail-body cells. CreateSheet must run before
 * CreateLink or any cell query, because Report stays null until then.
 */
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Component.Excel;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.Report;
using System.Diagnostics;
using Module.ReportXlsx.Common;
using System.IO;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    [DebuggerDisplay("{Data}")]
    public class LinkSheetBase
    {
        public DbProject dbProject { get; private set; }

        public ReportLinkSheet Data { get; private set; }

        private ReportAModel ReportBody;
        public string ReportID => Data.ReportID;

        public RLSheetDic RLSheetDic { get; set; }

        public SheetLinkBase SheetLink { get; set; }

        public LinkType linkKey => Data.LinkType;

        public LinkSheetBase(DbProject dbProject, RLSheetDic RLSheetDic, ReportLinkSheet sheet, SheetLinkBase SheetLink)
        {
            this.Data = sheet;
            this.dbProject = dbProject;
            // Data is assigned first because ReportID reads it; the body is then loaded from the
            // database cache by that ID.
            this.ReportBody = this.dbProject.dbCache.Item<ReportBody>(ReportID);
            this.RLSheetDic = RLSheetDic;
            this.SheetLink = SheetLink;
        }

        /// <summary>
        /// Chains to the full constructor with no link strategy and no body, then loads the body
        /// from the cache by ReportID; CreateLink on such a sheet does nothing.
        /// </summary>
        public LinkSheetBase(DbProject dbProject, RLSheetDic RLSheetDic, ReportLinkSheet sheet) : this(dbProject, RLSheetDic, sheet, null, null)
        {
            this.ReportBody = this.dbProject.dbCache.Item<ReportBody>(ReportID);
        }

        public LinkSheetBase(DbProject dbProject, RLSheetDic RLSheetDic, ReportLinkSheet sheet, SheetLinkBase SheetLink, ReportAModel ReportBody)
        {
            this.Data = sheet;
            this.dbProject = dbProject;
            // The given body is used as is, with no cache lookup; a null body makes CreateSheet
            // skip the sheet.
            this.ReportBody = ReportBody;
            this.RLSheetDic = RLSheetDic;
            this.SheetLink = SheetLink;
        }

        public IEReport Report { get; set; }

        public ExcelWorksheet Worksheet { get; set; }

        public PrintCore PrintCore => Report?.PrintCore;

        public Dictionary<string, PrintEventFieldArgs> RecordWriteCells => PrintCore?.RecordWriteCells;

        public void CreateSheet(ExcelPackage TmpPackage)
        {
            // Without a report body no worksheet is added and Report stays null, so IsHave stays
            // false.
            if (ReportBody == null) return;
            Report = EReportFactor.Factor(ReportBody, SourceItem.None);
            // Report.Print supplies the workbook bytes; only the first worksheet is copied into
            // TmpPackage, and the temporary package is disposed right after the copy.
            using (var ExcelPackage = new ExcelPackage(new MemoryStream(Report.Print())))
            {
                this.Worksheet = TmpPackage.Workbook.Worksheets.Add(Data.SheetName, ExcelPackage.Workbook.Worksheets.First());
            }
        }

        public bool IsHave => Report == null ? false : true;


        public virtual void CreateLink()
        {
            SheetLink?.CreateLink(this, linkKey);
        }

        /// <summary>
        /// 根据报表对象获取报表单元格
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public IEnumerable<SheetArgs<T>> DetailBodyArgs<T>(Func<SheetArgs<T>, bool> predicate = null)
        {
            // Every recorded cell becomes a SheetArgs; only detail-body cells that carry a write
            // object are kept, and a null predicate keeps all of them.
            return Report.PrintCore.RecordWriteCells.Values.Select(m => new SheetArgs<T>(m, this))
                .Where(m => m.WritePart != null && m.WritePart.PPart == PPart.DetailBody && m.WriteObj != null && (predicate?.Invoke(m) ?? true));
        }

        /// <summary>
        ///  根据报表字段名获取所有写入对象等 属性信息
        /// </summary>
        /// <param name="fieldName">报表中的字段名</param>
        public IEnumerable<SheetArgs<T>> FieldArgs<T>(string fieldName)
        {
            return DetailBodyArgs<T>(m => m.CurlyBracketsSplit.Contains(fieldName));
        }

        /// <summary>
        /// 获取报表 一行数据 单元格基本信息
        /// </summary>
        /// <returns></returns>
        public IEnumerable<SheetArgs<T>> Rows<T>()
        {
            return RecordWriteCells?.Values.Where(m => m.WritePart != null && m.WritePart.PPart == PPart.DetailBody && m.WriteObj != null)
                .Select(m => new SheetArgs<T>(m, this));
        }

        /// <summary>
        ///  获取报表 一行数据 字段、单元格对应 信息
        /// </summary>
        /// <returns></returns>
        public Dictionary<T, Dictionary<string, SheetArgs<T>>> RowFiledDic<T>()
        {
            // Groups detail-body cells by record, then within each record by the last part of
            // CurlyBracketsSplit, keeping the first cell per field; two cells of one record whose
            // splits end in Price and Unit give {record: {"Price": cell, "Unit": cell}}.
            return Rows<T>().GroupBy(m => m.WriteObj).ToDictionary(m => m.Key, m1 => m1.GroupBy(m2 => m2.CurlyBracketsSplit.Last()).ToDictionary(m3 => m3.Key, m4 => m4.First()));
        }

        /// <summary>
        /// 单位转换
        /// </summary>
        /// <param name="cell">工料机单元</param>
        /// <param name="cellvalue">单元値</param>
        /// <param name="value">对像値</param>
        /// <returns></returns>
        public string ConvertUnit(SheetArgs cell, decimal cellvalue, decimal value)
        {
            if (cell == null) return null;
            // Equal values mean the cell already holds the object's unit, so a plain reference is
            // returned; otherwise the cell is scaled by 0.01 and rounded to 2 places, e.g. cell
            // value 1250 against value 12.5 gives ROUND(address*0.01,2).
            if (cellvalue == value)
                return cell.FullAddress;
            return $"ROUND({cell.FullAddress}*{"0.01"},2)";
        }

    }
}
