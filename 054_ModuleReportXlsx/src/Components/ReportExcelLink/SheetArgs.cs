/*
 * Wraps one printed field's cell argument so that callers can read its address on the link's
 * worksheet and read or write its formula. The generic form keeps a typed view of the same
 * argument.
 */
using OfficeOpenXml;
using System.Collections.Generic;
using ZALRIZA.AppBase.Component.Excel;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    public class SheetArgs
    {
        public LinkSheetBase Sheet { get; protected set; }

        public PrintEventFieldArgs Arg { get; protected set; }

        public object WriteObj { get; set; }

        public ExcelRange SheetCells => Sheet.Worksheet.Cells;

        /// <summary>
        /// Resolved on the link's worksheet, Address is local (for example "E7"), while FullAddress
        /// includes the sheet name for formulas that cross sheets.
        /// </summary>
        public string Address => SheetCells[Arg.ERB.Address].Address;

        public string FullAddress => SheetCells[Arg.ERB.Address].FullAddress;

        /// <summary>
        /// Reads and writes the cell formula directly on the worksheet.
        /// </summary>
        public string Formula { get => ERBMap.Formula; set => ERBMap.Formula = value; }

        public int Row => Arg.Row;

        public ExcelRange ERBArg => Arg.ERB;

        public SheetArgs(LinkSheetBase sheet)
        {
            Sheet = sheet;
        }

        public ExcelRange ERBMap => SheetCells[Arg.ERB.Address];
    }

    public class SheetArgs<T> : SheetArgs
    {
        public new PrintEventFieldArgs<T> Arg { get; private set; }

        public new T WriteObj => Arg.WriteObj;

        public PagePart WritePart => Arg.WritePart;

        public IEnumerable<string> CurlyBracketsSplit => Arg.CurlyBracketsSplit;

        public SheetArgs(PrintEventFieldArgs arg, LinkSheetBase sheet) : base(sheet)
        {
            // Both Arg properties are set: the typed one hides the base property, and the base one
            // backs Address, Row and ERBMap.
            Arg = new PrintEventFieldArgs<T>(arg);
            base.Arg = arg;
        }
    }
}
