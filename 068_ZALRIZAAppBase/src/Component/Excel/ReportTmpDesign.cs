/*
 * Reads an Excel report template and splits its first worksheet into header, detail and footer row
 * bands. The split uses marker rows found by EnviMark, so the three parts are built only when the
 * sheet carries those marks.
 */
using OfficeOpenXml;
using System.Linq;
using System.IO;
using OfficeOpenXml.FormulaParsing.Excel.Functions;

namespace ZALRIZA.AppBase.Component.Excel
{
    internal class ReportTmpDesign
    {
        /// <summary>
        /// 表头信息
        /// </summary>
        public PagePart TableHeader { get; set; }
        /// <summary>
        /// 表尾信息
        /// </summary>
        public PagePart TableFooter { get; set; }
        /// <summary>
        /// 表三信息
        /// </summary>
        public PageDetailPart TableDetail { get; set; }
        public EnviMark Envi { get; set; }
        /// <summary>
        /// 获取EXCEL中的格式信息
        /// </summary>
        /// <param name="tmp">EXCEL格式文件转成的字节流</param>
        /// <returns></returns>
        public ReportTmpDesign GetTmp(byte[] tmp)
        {
            using (var xls = new ExcelPackage(new System.IO.MemoryStream(tmp)))
            {
                using (var sheet = xls.Workbook.Worksheets.First())
                {
                    // Envi is set on every call, even when the sheet has no marks.
                    Envi = new EnviMark(sheet);
                    // Without marks the three parts are not assigned here, so on a fresh instance
                    // they stay null.
                    if (Envi.HasMark)
                    {
                        // The band edges come from the marks. With the header mark on row 4 and
                        // the footer mark on row 10, the header covers rows 1–4, the detail rows
                        // 5–9, and the footer rows 10 to the last used row.
                        TableHeader = new PagePart(PPart.PageHeader, sheet, Envi,1, Envi.MarkPageHeader.Row);
                        TableFooter = new PagePart(PPart.PageFooter, sheet, Envi, Envi.MarkPageFooter.Row, sheet.Dimension.End.Row);
                        TableDetail = new PageDetailPart(sheet, Envi, Envi.MarkPageHeader.Row+1, Envi.MarkPageFooter.Row-1);
                    }
                }
            }
            // Returns the same instance so the call can be chained after construction.
            return this;
        }
    }
}
