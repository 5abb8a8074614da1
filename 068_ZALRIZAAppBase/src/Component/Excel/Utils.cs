/*
 * Extension helpers over EPPlus worksheets and ranges, used by the report code. They cover address
 * tests and offsets, lazy row and column enumeration, copying column settings between sheets,
 * merged-range lookup, joining cell text, and a text width measure done with System.Drawing.
 * GetRows, GetColumns and RangeForDimension read sheet.Dimension, so they expect a sheet with at
 * least one used cell. The helpers keep no state: each call works only on the sheet or range
 * passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OfficeOpenXml;
using System.Drawing;
using OfficeOpenXml.Style.XmlAccess;

namespace ZALRIZA.AppBase.Component.Excel
{
    /// <summary>
    /// EXCEL工具类
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// 断定目标单元格在这个区域内
        /// 包括上下左右边界
        /// </summary>
        /// <param name="cellAddress">目标单元格地址</param>
        /// <returns></returns>
        public static bool ContainsCell(this ExcelRange range, string cellAddress)
        {
            // Bounds are inclusive on all four sides. Range B2:D4 contains D4 (row 4, column 4)
            // but not E4.
            var cell = new ExcelCellAddress(cellAddress);
            if (range.Start.Row <= cell.Row
                && range.Start.Column <= cell.Column
                && range.End.Row >= cell.Row
                && range.End.Column >= cell.Column)
                return true;
            return false;
        }

        /// <summary>
        /// 获得目标单元格所在列偏移量
        /// </summary>
        /// <param name="range">被搜索的单元格集</param>
        /// <param name="cellAddress">搜索目标</param>
        /// <returns></returns>
        public static int ColunmIndexOf(this ExcelRange range, string cellAddress)
        {
            // Returns the column offset from the range's first column, not an absolute column, and
            // -1 when the cell lies outside the range. In range B2:D4, cell C3 gives 1.
            var cell = new ExcelCellAddress(cellAddress);
            var rows = range.Rows;
            var columns = range.Columns;
            var startColumn = range.Start.Column;
            var startRow = range.Start.Row;
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < columns; c++)
                {
                    // The loops start at 0 and are added to the start row and column, so every
                    // cell of the range, from its first row and column to its last, is compared.
                    if (range[startRow + r, startColumn + c].Start.Column == cell.Column && range[startRow + r, startColumn + c].Start.Row == cell.Row)
                        return c;
                }
            }
            return -1;
        }
        /// <summary>
        /// 打印行高比例尺
        /// </summary>
        /// <param name="ratio">比例</param>
        /// <param name="rowHeigth">行高</param>
        /// <returns></returns>
        public static decimal CalculatingRowHeight(decimal ratio, decimal rowHeigth)
        {
            // Adds 0.5 before rounding to two decimals. Ratio 1.2 and height 15 give 18 + 0.5 =
            // 18.50.
            return (Math.Round((rowHeigth * ratio) + (decimal).5, 2));
        }

        /// <summary>
        /// 获取一个区域的所有行数组
        /// </summary>
        /// <param name="sheet">sheet</param>
        /// <returns></returns>
        public static IEnumerable<ExcelRow> GetRows(this ExcelWorksheet sheet)
        {
            // Covers every row from the first to the last used row, including empty rows in
            // between.
            return GetRows(sheet, sheet.Dimension.Start.Row, sheet.Dimension.End.Row);
        }

        public static IEnumerable<ExcelRow> GetRows(this ExcelWorksheet sheet, ExcelRange range)
        {
            return GetRows(sheet, range.Start.Row, range.End.Row);
        }


        /// <summary>
        /// An iterator, so rows are fetched one at a time as the caller enumerates. Both ends are
        /// inclusive.
        /// </summary>
        private static IEnumerable<ExcelRow> GetRows(this ExcelWorksheet sheet,
                                 int startRow, int endRow)
        {
            for (Int32 rowNum = startRow; rowNum <= endRow; rowNum++)
            {
                yield return sheet.Row(rowNum);
            }
        }


        /// <summary>
        /// 获取一个区域的所有列数组
        /// </summary>
        /// <param name="sheet">sheet</param>
        /// <returns></returns>
        public static IEnumerable<ExcelColumn> GetColumns(this ExcelWorksheet sheet)
        {
            return GetColumns(sheet, sheet.Dimension.Start.Column, sheet.Dimension.End.Column);
        }

        private static IEnumerable<ExcelColumn> GetColumns(this ExcelWorksheet sheet,
                                 int start, int end)
        {
            // Like GetRows, it yields columns lazily over an inclusive range.
            for (Int32 colNum = start; colNum <= end; colNum++)
            {
                yield return sheet.Column(colNum);
            }
        }

        /// <summary>
        /// 复制一列的值及样式
        /// </summary>
        /// <param name="sheet">复制的sheet</param>
        /// <param name="added">被复制的sheet页</param>
        /// <param name="from">被复制的列的顺序值</param>
        /// <param name="to">新的列的顺序值</param>
        public static ExcelColumn CloneColumn(this ExcelWorksheet sheet, ExcelWorksheet added, int from, int to)
        {
            var fromClm = sheet.Column(from);
            var toClm = added.Column(to);
            // Gives the target the same column span as the source. A source spanning columns 3–5
            // (a span of 2), copied to a target starting at 7, ends at 9.
            toClm.ColumnMax = toClm.ColumnMin + (fromClm.ColumnMax - fromClm.ColumnMin);
            toClm.BestFit = fromClm.BestFit;
            toClm.Collapsed = fromClm.Collapsed;
            toClm.OutlineLevel = fromClm.OutlineLevel;
            toClm.PageBreak = fromClm.PageBreak;
            toClm.Phonetic = fromClm.Phonetic;
            // The style is copied by ID, which keeps its meaning only when both sheets share a
            // workbook's style table.
            toClm.StyleID = fromClm.StyleID;
            toClm.Width = fromClm.Width;
            toClm.Hidden = fromClm.Hidden;
            return toClm;
        }

        /// <summary>
        /// 获取所有已使用区域的range
        /// </summary>
        /// <param name="sheet"></param>
        /// <returns></returns>
        public static ExcelRange RangeForDimension(this ExcelWorksheet sheet)
        {
            // Covers the used area only, from the first used cell to the last.
            return sheet.Cells[sheet.Dimension.Address];
        }

        /// <summary>
        /// 获取当前EXCEL的EnviMark实例
        /// </summary>
        /// <param name="sheet"></param>
        /// <returns></returns>
        public static EnviMark ToEnviMark(this ExcelWorksheet sheet)
        {
            return new EnviMark(sheet);
        }

        /// <summary>
        /// 计算一个文本折行时，会占用几行
        /// </summary>
        /// <param name="s">文本</param>
        /// <param name="_worksheet">EXCEL对象</param>
        /// <param name="cell">这个文本存在的单元格</param>
        /// <returns></returns>
        public static Double TextPix(string s, ExcelWorksheet _worksheet, ExcelRangeBase cell)
        {

            // The bitmap only provides a Graphics to measure with; nothing is drawn on it.
            using (Bitmap bit = new Bitmap(827, 1169))
            {
                using (Graphics grap = Graphics.FromImage(bit))
                {
                    var styles = _worksheet.Workbook.Styles;
                    var _dOldFont = styles.CellXfs[0].Font;
                    var _bOldFont = System.Drawing.FontStyle.Regular;
                    if (_dOldFont.Bold)
                    {
                        _bOldFont |= System.Drawing.FontStyle.Bold;
                    }
                    if (_dOldFont.UnderLine)
                    {
                        _bOldFont |= System.Drawing.FontStyle.Underline;
                    }
                    if (_dOldFont.Italic)
                    {

                        _bOldFont |= System.Drawing.FontStyle.Italic;
                    }
                    if (_dOldFont.Strike)
                    {

                        _bOldFont |= System.Drawing.FontStyle.Strikeout;
                    }

                    Font _oFont = new Font(_dOldFont.Name, _dOldFont.Size, _bOldFont);
                    // The measured pixels are divided by the workbook's maximum font width, so the
                    // result is in character-width units rather than rows or pixels.
                    Single widthPix = Convert.ToSingle(_worksheet.Workbook.MaxFontWidth);

                    #region UpdateStyle
                    // The cell's own font, with its bold, underline, italic and strikeout flags,
                    // is the one the text is measured with.
                    var _dFormulaFont = styles.CellXfs[cell.StyleID].Font;
                    var _bFormulaOldFont = System.Drawing.FontStyle.Regular;
                    if (_dFormulaFont.Bold)
                    {

                        _bFormulaOldFont |= System.Drawing.FontStyle.Bold;
                    }
                    if (_dFormulaFont.UnderLine)
                    {

                        _bFormulaOldFont |= System.Drawing.FontStyle.Underline;
                    }
                    if (_dFormulaFont.Italic)
                    {

                        _bFormulaOldFont |= System.Drawing.FontStyle.Italic;
                    }
                    if (_dFormulaFont.Strike)
                    {

                        _bFormulaOldFont |= System.Drawing.FontStyle.Strikeout;
                    }

                    Font _oFormulaFont = new Font(_dFormulaFont.Name, _dFormulaFont.Size, _bFormulaOldFont);
                    // 10000 is the layout width passed to MeasureString.
                    SizeF _oSize = grap.MeasureString(s, _oFormulaFont, 10000, StringFormat.GenericDefault);
                    Double autoFit;
                    var angle = styles.CellXfs[cell.StyleID].TextRotation;
                    // Unrotated text uses its plain width plus one pixel.
                    if (angle <= 0)
                    {
                        autoFit = (_oSize.Width + 1) / widthPix;
                    }
                    else
                    {
                        // Angles above 90 are folded by subtracting 90, then the width is
                        // projected through the cosine. At 45° with a 100×20 size, the result is
                        // (80 × 0.707 + 20 + 5) / widthPix.
                        angle = angle <= 90 ? angle : angle - 90;
                        var A1 = Math.Abs(Math.Cos(Math.PI * angle / 180));
                        autoFit = ((_oSize.Width - _oSize.Height) * A1 + _oSize.Height + 5) / widthPix;
                    }
                    return autoFit;
                    #endregion
                }
            }
        }

        /// <summary>
        /// 获取合并单元格的Range对象
        /// </summary>
        /// <param name="this"></param>
        /// <returns></returns>
        public static ExcelRange GetMergedRange(this ExcelRange @this)
        {
            return GetMergedRange((ExcelRangeBase)@this);
        }

        /// <summary>
        ///  获取合并单元格的Range对象
        /// </summary>
        /// <param name="this"></param>
        /// <returns></returns>
        public static ExcelRange GetMergedRange(this ExcelRangeBase @this)
        {
            if (@this.Merge)                
            {
                // The merge ID is used as a 1-based position in MergedCells, hence id - 1.
                var id = @this.Worksheet.GetMergeCellId(@this.Start.Row, @this.Start.Column);
                var address = @this.Worksheet.MergedCells[id - 1];
                return @this.Worksheet.Cells[address];
            }
            // A cell that is not merged returns a range over its own address.
            return @this.Worksheet.Cells[@this.Address];
        }
        /// <summary>
        /// 当前Range 所有单元格的Text 连接成一个以","号连接的字符串
        /// </summary>
        /// <param name="this"></param>
        /// <returns></returns>
        public static string ExcelRangeText(this ExcelRangeBase @this)
        {
            // Empty cells still add a separator: A1 "x", A2 empty and A3 "y" give "x,,y".
            return string.Join(",", @this.Select(m => m.Text).ToArray());
        }

        /// <summary>
        /// 如果当前Range里有合并单元格，取消合并
        /// </summary>
        /// <param name="this"></param>
        public static void IfMergedUndo(this ExcelRange @this)
        {
            // Unmerges the whole merged area that holds the range's start cell, not just this
            // range.
            if (@this.Merge)
                @this.GetMergedRange().Merge = false;
        }
    }
}
