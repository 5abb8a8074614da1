/*
 * Drives PrintCore.WriteMain with an EPPlus template built in memory and reads the returned bytes
 * back as a workbook. The template has a header row, a detail row of Line placeholders, and Envi
 * placeholder cells above and below it. The caller's OnFillCellValue handler supplies each
 * placeholder's value from the record in e.WriteObj. The second test passes bytes that are no
 * workbook and expects an error sheet in the result instead of an exception.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OfficeOpenXml;
using Xunit;
using ZALRIZA.AppBase.Component.Excel;

namespace ZALRIZA.AppBase.Tests
{
    public class PrintCoreTests
    {
        public class Line
        {
            public string Name { get; set; }
            public decimal Price { get; set; }
        }

        /// <summary>
        /// Row 3 holds the only Line placeholders, the row the first test expects to be written
        /// once per record.
        /// </summary>
        private static byte[] Template()
        {
            using (var p = new ExcelPackage())
            {
                var s = p.Workbook.Worksheets.Add("sheet1");
                s.Cells["A1"].Value = "清单";
                s.Cells["C1"].Value = "{Envi.PageHeader}";
                s.Cells["A2"].Value = "名称";
                s.Cells["B2"].Value = "单价";
                s.Cells["A3"].Value = "{Line.Name}";
                s.Cells["B3"].Value = "{Line.Price}";
                s.Cells["C4"].Value = "{Envi.PageFooter}";
                return p.GetAsByteArray();
            }
        }

        [Fact]
        public void DataReport_WritesTheDetailRowOncePerRecord_WithTheCallersValues()
        {
            var lines = new List<Line> { new Line { Name = "水泥", Price = 300m }, new Line { Name = "砂", Price = 80m } };
            var core = new PrintCore();
            core.OnFillCellValue += (s, e) =>
            {
                var line = (Line)e.WriteObj;
                // Only "Name" selects the name; any other field of the cell gets the price.
                var field = e.CurlyBrackets.First().GetEntityField();
                // The object cast gives both branches one type, since string and decimal have no
                // common conversion in a conditional expression.
                e.ERB.Value = field == "Name" ? (object)line.Name : line.Price;
            };

            var bytes = core.WriteMain(Template(), lines, ReportTypeEnum.SingleLayer);

            Assert.True(string.IsNullOrEmpty(core.PrintErrorMsg), core.PrintErrorMsg);
            using (var p = new ExcelPackage(new MemoryStream(bytes)))
            {
                var cells = p.Workbook.Worksheets[1].Cells;
                var texts = cells.Where(c => c.Value != null).Select(c => c.Text).ToList();
                Assert.Contains("名称", texts);
                Assert.Contains("水泥", texts);
                Assert.Contains("砂", texts);
                Assert.DoesNotContain("{Line.Name}", texts);
                // The two names must sit on two different rows, which shows the detail row was
                // repeated rather than overwritten by the second record.
                var nameRows = cells.Where(c => c.Text == "水泥" || c.Text == "砂").Select(c => c.Start.Row).ToList();
                Assert.Equal(2, nameRows.Distinct().Count());
            }
        }

        [Fact]
        public void TemplateThatIsNoWorkbook_GivesTheErrorSheet()
        {
            var core = new PrintCore();

            // Three bytes are not a package, so opening the template fails inside WriteMain, and
            // the returned workbook carries a message in its first cell.
            var bytes = core.WriteMain(new byte[] { 1, 2, 3 }, new List<Line>(), ReportTypeEnum.SingleLayer);

            using (var p = new ExcelPackage(new MemoryStream(bytes)))
                Assert.Contains("文件打开错误", p.Workbook.Worksheets[1].Cells[1, 1].Text);
        }
    }
}
