/*
 * Holds one fee-cache record: the dynamic record, its field-to-cell map and a code cell that
 * RowFeeLink leaves null.
 */
using System.Collections.Generic;
using System.Dynamic;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    public class RowFee
    {
        private LinkSheetBase sheet;

        public RowFee(LinkSheetBase sheet)
        {
            this.sheet = sheet;
        }

        public ExpandoObject Modal { get;  set; }
        public SheetArgs DIC_Code { get; set; }

        public Dictionary<string,SheetArgs<ExpandoObject>> AllArgs{ get; set; }
    }
}
