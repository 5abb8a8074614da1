/*
 * Serves as the base for sheet links: subclasses write formulas in CreateLink and may override
 * Checked to compare computed cells with model values through FormatChecked.
 */
using OfficeOpenXml;
using System.Drawing;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.Report;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    public abstract class SheetLinkBase : ISheetLink
    {
        public abstract void CreateLink(LinkSheetBase sheet, LinkType linkKey);

        public bool CheckedRes { get; protected set; } = true;

        protected virtual void Checked()
        {

        }

        protected void FormatChecked(ExcelRange e, decimal origin)
        {
            bool flag = true;
            // Text that does not parse as a decimal, such as a blank cell, counts as a match.
            if (decimal.TryParse(e.Text, out var origin2))
            {
                // Compares the displayed text, so a model value of 12.345 shown as 12.35 is
                // flagged.
                flag = origin == origin2;
            }
            if (!flag)
            {
                FrameNotify.PushInfoLog($"Excel计算错误：在{e.FullAddress} 结果：{e.Text}-{origin}", EnumMsgType.Error);
                e.Style.Fill.PatternType = OfficeOpenXml.Style.ExcelFillStyle.Solid;
                e.Style.Fill.BackgroundColor.SetColor(Color.Red);
                // CheckedRes starts true and stays false once any cell fails.
                CheckedRes = false;
            }
        }
    }
}
