/*
 * Loads an Excel template from bytes with EPPlus and finds a marked table between the page header
 * and footer marks. It then widens each dynamic column group so every item in a supplied
 * dictionary gets its own copy of the group's columns. ModfileTemplate first derives the group
 * addresses from the header and body field cells. For each group it inserts and copies columns,
 * rewrites a SUM total, records each copy's cells in groupEachs and merges the top header row
 * across the copies. INitFields then fills header cells from item properties and passes body cells
 * to OnSetBodyEachCell subscribers, matching groups to dictionary entries by position.
 */
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Component.Excel;

namespace Module.ReportXlsx.Common
{
    public class EReportModfileTemplate
    {
        /// <summary>
        /// 动态列 对应的 列名字和最大列数
        /// </summary>
        public List<string> ColumnGroups { get; private set; }
        /// <summary>
        /// 表格
        /// </summary>
        public OfficeOpenXml.ExcelPackage TmpPackage { get; private set; }

        public OfficeOpenXml.ExcelWorksheet TmpSheet { get; private set; }

        public int SheetIndex { get; private set; }

        public EnviMark Envi { get; private set; }

        /// <summary>
        /// Null when the sheet has no marks; ModfileTemplate checks this before using it.
        /// </summary>
        PageDetailPart TableDetail { get; set; }
        /// <summary>
        /// Starts as the input bytes and is replaced only when ModfileTemplate finishes without an
        /// exception.
        /// </summary>
        public byte[] Doc { get; private set; }
        public Dictionary<string, IEnumerable<object>> DynamicCol { get; private set; }
        /// <summary>
        /// Flattens every header field mark into its cell range, in the order the marks are stored.
        /// </summary>
        public IEnumerable<ExcelRangeBase> _HeaderEachFiledCell
        {
            get
            {
                return TableDetail.Header.EachFiledRID.SelectMany(m => m.Value).Select(m => m.ERB);
            }
        }
        public IEnumerable<ExcelRangeBase> BodyEachFiledCell
        {
            get
            {
                return TableDetail.DetailBody.EachFiledRID.SelectMany(m => m.Value).Select(m => m.ERB);
            }
        }

        /// <summary>
        /// 设置主体每一行的单元格
        /// </summary>
        public event EventHandler<OnSetBodyEachCellArgs> OnSetBodyEachCell;
        /// <summary>
        /// 动态分组列的列范围
        /// </summary>
        public Dictionary<string, List<List<ExcelRangeBase>>> groupEachs = new Dictionary<string, List<List<ExcelRangeBase>>>();

        /// <summary>
        /// The worksheet is the one whose Index equals sheetIndex, or the first worksheet if none
        /// matches. The table region is the rows strictly between the header mark row and the
        /// footer mark row.
        /// </summary>
        public EReportModfileTemplate(byte[] doc, int sheetIndex)
        {
            SheetIndex = sheetIndex;
            Doc = doc;
            // Edits go only to this in-memory package until it is serialized again.
            TmpPackage = new OfficeOpenXml.ExcelPackage(new MemoryStream(doc));
            TmpSheet = TmpPackage.Workbook.Worksheets.FirstOrDefault(m => m.Index == sheetIndex) ?? TmpPackage.Workbook.Worksheets.First();
            Envi = new EnviMark(TmpSheet);
            TableDetail = Envi.HasMark ? new PageDetailPart(TmpSheet, Envi, Envi.MarkPageHeader.Row + 1, Envi.MarkPageFooter.Row - 1) : null;
        }

        /// <summary>
        /// 列分组处理后包含列名
        /// </summary>
        /// <returns></returns>
        List<string> _splitColumnGroups()
        {
            List<string> groups = new List<string>();
            List<ExcelRangeBase> distinctBodyEachFiledCell = BodyEachFiledCell.ToList();
            // With a single body field cell, the group runs from the first header field cell's
            // top-left to that body cell's bottom-right.
            if (distinctBodyEachFiledCell.Count == 1)
            {
                ExcelRangeBase headerCell = _HeaderEachFiledCell.FirstOrDefault();
                ExcelRangeBase bodyCell = distinctBodyEachFiledCell.FirstOrDefault();
                string dynamicColName = TmpSheet.Cells[headerCell.Start.Row, headerCell.Start.Column, bodyCell.End.Row, bodyCell.End.Column].Address;
                groups.Add(dynamicColName);
            }
            else
            {
                foreach (var bodyCell in distinctBodyEachFiledCell)
                {
                    List<string> fixedGroups = new List<string>();
                    // Header rows are walked bottom-up in the body cell's column, so the nearest
                    // merged header is found first. The first merged header whose joined text
                    // passes IsEach gives the group: its columns, from its top row down to the
                    // body cell's last row.
                    for (int i = TableDetail.Header.End.Row; i >= TableDetail.Header.Start.Row; i--)
                    {
                        var c = TmpSheet.Cells[i, bodyCell.Start.Column];
                        if (c.Merge)
                        {
                            // The merge id minus one is used as the index into MergedCells to get
                            // the whole merged address.
                            var headerColMergeId = TmpSheet.GetMergeCellId(c.Start.Row, c.End.Column) - 1;
                            var headerMegeCells = TmpSheet.Cells[TmpSheet.MergedCells[headerColMergeId]];
                            if ((string.Join(",", headerMegeCells.Select(m => m.Text).ToArray())).IsEach())
                            {
                                var dynamicCol = TmpSheet.Cells[headerMegeCells.Start.Row, headerMegeCells.Start.Column, bodyCell.End.Row, headerMegeCells.End.Column].Address;
                                fixedGroups.Add(dynamicCol);
                                break;
                            }
                        }
                    }
                    // When no merged header qualifies, the group is just the body cell's columns,
                    // starting at the row of the first header field cell.
                    if (fixedGroups.Count == 0)
                    {
                        var row = _HeaderEachFiledCell.FirstOrDefault();
                        var fixedGrouAdd = TmpSheet.Cells[row.Start.Row, bodyCell.Start.Column, bodyCell.End.Row, bodyCell.End.Column].Address;
                        fixedGroups.Add(fixedGrouAdd);
                    }
                    groups.AddRange(fixedGroups);
                }
            }
            // Body cells under the same merged header yield the same address, so Distinct makes
            // each group expand only once.
            return groups.Distinct().ToList();
        }

        /// <summary>
        /// Merges the top header row across dataCount copies. If a merge already covers the group's
        /// first column, it extends from that merge's start by dataCount*Columns, e.g. start 3, 3
        /// copies of 2 columns gives columns 3 to 8. Otherwise it ends at
        /// start+(dataCount-1)*Columns, e.g. 1 column, 3 copies from column 5 gives 5 to 7. Errors
        /// are logged, not rethrown.
        /// </summary>
        void _Mergeheader(ExcelRange source_range, int dataCount)
        {
            var rowIndex = TableDetail.Header.Start.Row;
            var colIndex = source_range.Start.Column;
            try
            {
                if (TmpSheet.MergedCells[rowIndex, colIndex] != null)
                {
                    var merge_range = TmpSheet.Cells[rowIndex, colIndex].GetMergedRange();
                    if (!TmpSheet.Cells[merge_range.Start.Row, merge_range.Start.Column, merge_range.Start.Row, merge_range.Start.Column + dataCount * source_range.Columns - 1].Merge)
                    {
                        TmpSheet.Cells[merge_range.Start.Row, merge_range.Start.Column, merge_range.Start.Row, merge_range.Start.Column + dataCount * source_range.Columns - 1].Merge = true;
                    }
                }
                else
                {
                    dataCount -= 1;
                    if (!TmpSheet.Cells[TableDetail.Header.Start.Row, source_range.Start.Column, TableDetail.Header.Start.Row, source_range.Start.Column + dataCount * source_range.Columns].Merge)
                    {
                        TmpSheet.Cells[TableDetail.Header.Start.Row, source_range.Start.Column, TableDetail.Header.Start.Row, source_range.Start.Column + dataCount * source_range.Columns].Merge = true;
                    }
                }
            }
            catch (Exception ex)
            {
                FrameNotify.PushInfoLog("_Mergeheader" + TmpSheet?.Name, ex);
            }
        }

        /// <summary>
        /// 返回一个新的表格 并隐藏传入的列
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        public byte[] HideColsDoc(params int[] col)
        {
            for (int i = 0; i < col.Length; i++)
            {
                TmpSheet.Column(col[i]).Width = 0;
            }
            return TmpPackage.GetAsByteArray();
        }
        /// <summary>
        /// Only each range's start column is hidden, even when the range spans more columns.
        /// </summary>
        public byte[] HideColsDoc(params ExcelRangeBase[] col)
        {
            for (int i = 0; i < col.Length; i++)
            {
                TmpSheet.Column(col[i].Start.Column).Width = 0;
            }
            return TmpPackage.GetAsByteArray();
        }


        /// <summary>
        /// 获取有表头对应 的值
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        public object GetHeaderCellValue(ExcelRangeBase cell, object obj )
        {
            List<object> objs = new List<object>();
            foreach (string each in cell.Text?.ToCurlyBrackets())
            {
                List<string> splitEntity = each.SplitEntity();
                string val = $"{obj.GetType().GetProperty(splitEntity.Last())?.GetValue(obj, null)}";
                objs.Add((val == null || val.ToString() == "0") ? null : val);
            }
            if (objs.Count > 0)
            {
                return string.Format(cell.Value.ToString().ToPlaceholder(), objs.ToArray());
            }
            return null;
        }

        /// <summary>
        /// 更改模板 返回模板数据
        /// </summary>
        /// <param name="dcols"></param>
        /// <returns></returns>
        public byte[] ModfileTemplate(Dictionary<string, IEnumerable<object>> dcols)
        {
            DynamicCol = dcols;
            if (TableDetail == null)
            {
                return Doc;
            }
            ColumnGroups = _splitColumnGroups();
            return ModfileTemplate();
        }

        byte[] ModfileTemplate()
        {
            try
            {
                // With no field marks there is nothing to expand.
                if (Envi.EachFiledRID.Count == 0)
                {
                    return Doc;
                }

                // Running total of inserted columns. Group addresses come from the unchanged
                // template, so each later group is shifted right by this amount.
                int copyCol = 0;
                foreach (string dcol in ColumnGroups)
                {
                    // The template already holds one copy, so 3 items mean 2 insertions and 0 or 1
                    // item means none.
                    int count = DynamicCol.ElementAt(ColumnGroups.IndexOf(dcol)).Value.Count() - 1;
                    ExcelAddress ea = new ExcelAddress(dcol);
                    var source_range = TmpSheet.Cells[ea.Start.Row, ea.Start.Column + copyCol, ea.End.Row, ea.End.Column + copyCol];
                    for (int i = 0; i < count; i++)
                    {
                        // Each copy is inserted right after the previous one, with styles taken
                        // from the source's first column. For source columns 3 to 4, copies land
                        // at 5 and 7.
                        TmpSheet.InsertColumn(source_range.End.Column + source_range.Columns * i + 1, source_range.Columns, source_range.Start.Column);
                        var target_address = TmpSheet.Cells[source_range.Start.Row, source_range.End.Column + source_range.Columns * i + 1];
                        source_range.Copy(target_address);
                        for (int k = 0; k < source_range.Columns; k++)
                        {
                            TmpSheet.Column(target_address.Start.Column + k).Width = TmpSheet.Column(source_range.Start.Column + k).Width;
                        }
                        copyCol += source_range.Columns;
                    }

                    // Last column of the widened block, e.g. end 4, 2 columns, count 2 gives 8.
                    int total_need_col = source_range.End.Column + source_range.Columns * count;//需要隐藏的列合计显示列最后一列
                    // The total is the first body cell, from the group's start to the sheet's last
                    // column, whose formula reads exactly SUM once the parenthesised part is
                    // removed.
                    var bottom = TmpSheet.Cells[TableDetail.DetailBody.Start.Row, source_range.Start.Column, TableDetail.DetailBody.End.Row, TmpSheet.Dimension.End.Column].Where(m => !string.IsNullOrEmpty(m.Formula) && Regex.Replace(m.Formula, @"\(.*\)", "") == "SUM").Select(m => m).FirstOrDefault();//行底部的合计公式
                    var bottomRow = TmpSheet.Cells[TableDetail.DetailBody.Start.Row, source_range.Start.Column, TableDetail.DetailBody.End.Row, total_need_col];
                    if (source_range.Columns == 1)//单列动态
                    {
                        // A SUM over a single reference, with no colon, is widened to the whole
                        // expanded body block. A formula that already has a range is left as it
                        // is.
                        if (bottom != null && !bottom.Formula.Contains(":"))
                        {
                            var adress = bottomRow.Address;
                            bottom.Formula = $"SUM({adress})";
                        }

                        List<List<ExcelRangeBase>> tmp = new List<List<ExcelRangeBase>>();
                        // Field cells in the header and body rows are grouped by column, giving
                        // one list per copy in column order. INitFields later matches each list to
                        // the data item with the same index.
                        TmpSheet.Cells[TableDetail.Header.Start.Row, source_range.Start.Column, TableDetail.DetailBody.End.Row, total_need_col].Where(m => m.Value != null && m.Value.ToString().IsEach()).GroupBy(m => m.Start.Column).ToList().ForEach(m =>
                        {
                            tmp.Add(m.ToList());
                        });
                        groupEachs[dcol] = tmp;
                    }
                    else
                    {
                        if (bottom != null)//合计公式
                        {
                            // Removing the function name and parentheses leaves the referenced
                            // address. Body cells whose value matches that cell's value across all
                            // copies are joined with "+" into the new SUM.
                            string f_ads = Regex.Replace(bottom.Formula, @".*\(|\)", "");
                            var add = bottomRow.Where(m => m.Value == TmpSheet.Cells[f_ads].Value).Select(m => m.Address);
                            var formula = string.Join("+", add.ToArray());
                            bottom.Formula = $"SUM({formula})";
                        }
                        // Header field cells of the widened block that end above the first body
                        // row.
                        var f_d_cell = TmpSheet.Cells[TableDetail.Header.Start.Row, source_range.Start.Column, TableDetail.Header.End.Row, total_need_col].Where(m => m.Value != null && m.Value.ToString().IsEach() && m.End.Row < TableDetail.DetailBody.Start.Row).ToList();
                        var isEachMargeCells = bottomRow.Where(m => m.Value != null && m.Value.ToString().IsEach()).ToList();
                        List<List<ExcelRangeBase>> tmp = new List<List<ExcelRangeBase>>();
                        // Each of the count+1 copies takes the next Columns body field cells.
                        // Every copy must contribute exactly that many, in column order. Otherwise
                        // the slices misalign or First() throws into the catch below.
                        for (int i = 0; i < count + 1; i++)
                        {
                            var childMegres = isEachMargeCells.Skip(i * source_range.Columns).Take(source_range.Columns).ToList();
                            ExcelRange groupRange = TmpSheet.Cells[TableDetail.Header.Start.Row, childMegres.First().Start.Column, TableDetail.Header.End.Row, childMegres.Last().End.Column];
                            // A copy's header cells are those inside its column span; they come
                            // before its body cells in the list.
                            var headers = f_d_cell.Where(m => groupRange.ContainsCell(m.Address));
                            tmp.Add(headers.Concat(childMegres).ToList());
                        }
                        groupEachs[dcol] = tmp;
                    }
                    // count+1 includes the original columns.
                    _Mergeheader(source_range, count + 1);
                }
                // Values are filled only after every group has been widened, so the cell
                // references stored in groupEachs stay in place.
                INitFields();
                Doc = TmpPackage.GetAsByteArray();

            }
            catch (Exception ex)
            {
                // On failure the error is logged and Doc keeps its earlier bytes.
                FrameNotify.PushInfoLog(TmpSheet?.Name, ex);
            }
            return Doc;
        }

        /// <summary>
        /// Pairs the i-th groupEachs entry with the i-th DynamicCol entry, and copy i2 with item
        /// i2, so ModfileTemplate must run first. Header cells receive text from
        /// GetHeaderCellValue. Body cells are only passed to OnSetBodyEachCell, so with no
        /// subscriber they stay unchanged.
        /// </summary>
        public void INitFields()
        {
            for (int i = 0; i < groupEachs.Count; i++)
            {
                var _data = DynamicCol.ElementAt(i);
                var data = _data.Value;
                for (int i2 = 0; i2 < groupEachs.ElementAt(i).Value.Count(); i2++)
                {
                    foreach (var cell in groupEachs.ElementAt(i).Value[i2])
                    {
                        var obj = data.ElementAt(i2);
                        //表头可能是公式 可能是值
                        if (cell.Start.Row <= TableDetail.Header.End.Row)
                        {
                            cell.Value = GetHeaderCellValue(cell, obj)?.ToString();
                            continue;
                        }

                        var splitEntitys = cell.Text.SplitEntity();
                        OnSetBodyEachCell?.Invoke(this, new OnSetBodyEachCellArgs() { Cell = cell, data = obj, SplitEntitys = cell.Text.SplitEntity() });
                    }
                }
            }
        }

        /// <summary>
        /// Carries one body cell, the tokens SplitEntity returns for its text, and the data item
        /// for its copy.
        /// </summary>
        public class OnSetBodyEachCellArgs
        {
            public ExcelRangeBase Cell { get; set; }
            public List<string> SplitEntitys { get; set; }
            public object data { get; set; }
        }
    }
}
