/*
 * Reads an EPPlus cell and its formula, then checks whether every address that
 * StringExtension.FormulaCellAddres extracts from the formula starts in the cell's own column,
 * which IsVerticalSum treats as a vertical sum.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZALRIZA.AppBase.Component.Excel
{
    public class ExcelFormulaCore
    {
        string Formula { get; set; }
        OfficeOpenXml.ExcelRangeBase Cell { get; set; }

        List<string> FormulaAddres { get { return StringExtension.FormulaCellAddres(Formula).ToList(); } }

        /// <summary>
        /// 是否竖直求和
        /// </summary>
        public bool IsVerticalSum
        {
            get
            {
                // The address list is rebuilt on every read. Only each address's start column is
                // compared, and a formula with no addresses returns true.
                return !FormulaAddres.Select(m => new OfficeOpenXml.ExcelAddress(m).Start.Column)
                    .Any(m => m != Cell.Start.Column);
            }
        }

        public ExcelFormulaCore(OfficeOpenXml.ExcelRangeBase cell)
        {
            Cell = cell;
            Formula = cell.Formula;
        }


    }
}
