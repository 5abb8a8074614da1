/*
 * Collects the rows of a fee-cache sheet as RowFee records on the first CreateLink. Other links
 * can then find a fee-rate cell by record code and field name. GetFeeRadio needs CreateLink to
 * have run first, since the rows are null before that.
 */
using OfficeOpenXml;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Model;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    public class RowFeeLink : SheetLinkBase
    {

        private LinkSheetBase sheet;

        private List<RowFee> RowFeeFormulas { get; set; }

        public IEnumerable<object> Rows
        {
            get
            {
                return RowFeeFormulas;
            }
        }

        public override void CreateLink(LinkSheetBase sheet, LinkType linkKey)
        {
            this.sheet = sheet;
            this.RowFeeFormulas = RowFeeFormulas ?? (RowFeeFormulas = this.sheet.RowFiledDic<System.Dynamic.ExpandoObject>().Select(f =>
            {
                var c = new RowFee(sheet);
                c.Modal = f.Key;
                c.AllArgs = f.Value;
                c.DIC_Code = null;
                return c;
            }).ToList());
        }

        public SheetArgs GetFeeRadio(string DIC_Code,string field)
        {

            var r= RowFeeFormulas.FirstOrDefault(m => {
                // A row matches when its dynamic record has a 标识 value whose string equals
                // DIC_Code; the first match wins, and no match returns null.
                if ((m.Modal as IDictionary<string, object>)?.TryGetValue("标识",out var v)==true)
                {
                    if (v.ToString()== DIC_Code)
                        return true;
                }
                return false;
            });
            if (r == null) return null;
            return r.AllArgs.GetSheetArg(field);
        }
    }
}
