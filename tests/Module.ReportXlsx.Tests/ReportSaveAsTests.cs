/*
 * Builds a two-row, two-column DevExpress workbook and saves it with each of the format numbers
 * the report page uses. Each saved file is then read back: the xlsx through EPPlus, the CSV and
 * text files as lines. All three files share one temp base name and are removed in the finally
 * block.
 */
using System;
using System.IO;
using DevExpress.Spreadsheet;
using OfficeOpenXml;
using Xunit;

namespace Module.ReportXlsx.Tests
{
    /// <summary>A report's sheet saved as the report page's 另存为 saves it (ReportBodyPageViewModel.SaveAs: 2 Excel (.xlsx), 4 CSV, 5 text).</summary>
    public class ReportSaveAsTests
    {
        [Fact]
        public void AReportSavedAsXlsxCsvOrTextHoldsItsCells()
        {
            var report = new Workbook();
            var sheet = report.Worksheets[0];
            sheet.Cells[0, 0].SetValue("项目名称");
            // The comma in this header makes the CSV output quote the cell, while the
            // tab-separated text output leaves it as it is.
            sheet.Cells[0, 1].SetValue("合计, 元");
            sheet.Cells[1, 0].SetValue("挖土方");
            sheet.Cells[1, 1].SetValue(1250.5);
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            try
            {
                report.SaveDocument(file + ".xlsx", new DocumentFormat(2));
                using (var package = new ExcelPackage(new FileInfo(file + ".xlsx")))
                {
                    var saved = package.Workbook.Worksheets[1];
                    // EPPlus cell indexes start at 1, so Cells[2, 1] here is DevExpress's Cells[1,
                    // 0].
                    Assert.Equal("项目名称", saved.Cells[1, 1].Value);
                    Assert.Equal("挖土方", saved.Cells[2, 1].Value);
                    // The number comes back as a double, not as text.
                    Assert.Equal(1250.5, saved.Cells[2, 2].Value);
                }

                report.SaveDocument(file + ".csv", new DocumentFormat(4));
                Assert.Equal(new[] { "项目名称,\"合计, 元\"", "挖土方,1250.5" }, File.ReadAllLines(file + ".csv"));
                report.SaveDocument(file + ".text", new DocumentFormat(5));
                Assert.Equal(new[] { "项目名称\t合计, 元", "挖土方\t1250.5" }, File.ReadAllLines(file + ".text"));
            }
            finally
            {
                // File.Delete does not throw for a missing file, so the cleanup also works when a
                // save failed partway.
                foreach (var ext in new[] { ".xlsx", ".csv", ".text" }) File.Delete(file + ext);
            }
        }
    }
}
