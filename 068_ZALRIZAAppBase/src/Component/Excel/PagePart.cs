/*
 * Represents one band of template rows, tagged with a PPart, that spans all of the sheet's used
 * columns. The range is built first, and the band's total row height is then summed and cached for
 * PrintHeight. Magic-field lookups come from the shared EnviMark and are filtered to the rows in
 * this band.
 */
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
namespace ZALRIZA.AppBase.Component.Excel
{
    [DebuggerDisplay("Range:{Range}")]
    public class PagePart
    {
        protected ExcelWorksheet TmpSheet;
        public PagePart(PPart pPart, ExcelWorksheet sheet, EnviMark envi, int fromRow, int toRow)
        {
            PPart = pPart;
            TmpSheet = sheet;
            Envi = envi;
            // Create must run before the height sum, which reads Range.
            Create(fromRow, toRow);
            RangeHeight = (decimal)Utils.GetRows(sheet, Range).Sum(m => m.Height);
        }

        public EnviMark Envi { get; private set; }
        public Dictionary<int, IEnumerable<PrintEventFieldArgs>> MagicFiledRID
        {
            // Recomputed on every read: keeps only entries whose row key is the row of some cell
            // in Range.
            get => Envi.MagicFiledRID.Where(m => Range.AsEnumerable().Select(m1 => m1.Start.Row).ToArray().Contains(m.Key)).ToDictionary(m => m.Key, m1 => m1.Value);
        }
        public Dictionary<int, IEnumerable<PrintEventFieldArgs>> EachFiledRID
        {
            get => Envi.EachFiledRID.Where(m => Range.AsEnumerable().Select(m1 => m1.Start.Row).ToArray().Contains(m.Key)).ToDictionary(m => m.Key, m1 => m1.Value);
        }

        public PPart PPart { get; protected set; }
        public ExcelRange Range { get; protected set; }

        public int RowsCount => Range.Rows;
        public ExcelCellAddress Start => Range.Start;
        public ExcelCellAddress End => Range.End;

        public decimal RangeHeight { get; set; }

        public decimal PrintHeight(decimal RowHeightR)
        {
            // Uses the cached RangeHeight, so row height changes after construction are not seen
            // here.
            return Utils.CalculatingRowHeight(RowHeightR, RangeHeight);
        }

        protected PagePart Create(int FromRow, int ToRow)
        {
            // Needs a non-empty sheet, because Dimension is read; rows 5 to 8 on a sheet whose
            // Dimension is A1:F30 give A5:F8.
            Range = TmpSheet.Cells[FromRow, TmpSheet.Dimension.Start.Column, ToRow, TmpSheet.Dimension.End.Column];
            return this;
        }
        private string GetExcelColumnName(int columnNumber)
        {
            int dividend = columnNumber;
            string columnName = String.Empty;
            int modulo;

            while (dividend > 0)
            {
                modulo = (dividend - 1) % 26;
                columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
                dividend = (dividend - modulo) / 26;
            }

            return columnName;
        }
    }
}
