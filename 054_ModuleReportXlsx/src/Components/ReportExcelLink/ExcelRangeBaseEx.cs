/*
 * Holds small SheetArgs helpers and the link that writes the project total and its spelled-out
 * form into a report sheet. RowProjectInfoLink.CreateLink stores the sheet and finds the two
 * template cells by their field names. sheet1_link then sets the total cell to the engineering
 * invoice row's total plus its drive total. The spelled-out cell gets a formula that turns that
 * total into Chinese currency text using [dbnum2] numerals with 元, 角 and 分 units.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;
using ZZY = ZALRIZA.AppBase;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    public static class ExcelRangeBaseEx
    {
        /// <summary>
        /// The formula is assigned only when the text is non-empty, so a missing source leaves the
        /// cell's current formula as it is.
        /// </summary>
        public static void NotNullFormula(this SheetArgs arg, string format)
        {
            if (!string.IsNullOrEmpty(format))
                arg.Formula = format;
        }

        /// <summary>
        /// Returns null instead of throwing when the field name is absent, so callers can treat
        /// cells as optional.
        /// </summary>
        public static SheetArgs GetSheetArg<T>(this Dictionary<string, SheetArgs<T>> arg_dic, string field)
        {
            if (arg_dic.TryGetValue(field, out var r)) return r;
            return null;
        }

        public static SheetArgs GetSheetArg(this Dictionary<string, SheetArgs> arg_dic, string field)
        {
            if (arg_dic.TryGetValue(field, out var r)) return r;
            return null;
        }
    }

    public class RowProjectInfo
    {
        LinkSheetBase sheet;
        public RowProjectInfo(LinkSheetBase sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// 项目总价
        /// </summary>
        public SheetArgs XiangMuZhongJia { get; set; }

        /// <summary>
        /// 项目总价-大写
        /// </summary>
        public SheetArgs XiangMuZhongJiaDX { get; set; }

    }

    public class RowProjectInfoLink : SheetLinkBase
    {
        LinkSheetBase sheet;
        RowProjectInfo projectInfo;

        public override void CreateLink(LinkSheetBase sheet, LinkType linkKey)
        {
            this.sheet = sheet;
            projectInfo = new RowProjectInfo(sheet)
            {
                XiangMuZhongJia = SingleOrDefaultMapCellFromTmp("ProjectInfo.XiangMuZhongJia"),
                XiangMuZhongJiaDX = SingleOrDefaultMapCellFromTmp("ProjectInfo.XiangMuZhongJiaDX"),
            };

            sheet1_link();
        }

        public SheetArgs SingleOrDefaultMapCellFromTmp(string field)
        {
            // SingleOrDefault gives null when no written cell matches and throws when several do.
            // Each field name may appear at most once in the template.
            var r = sheet.Report.PrintCore.RecordWriteCells.Values.SingleOrDefault(m => m.BracketFullEqal(field));
            if (r != null)
                return new SheetArgs<ProjectInfo>(r, sheet);
            return null;
        }

        public void sheet1_link()
        {
            // The sheet must hold an engineering invoice detail row: First throws otherwise, and
            // this runs before the checks for missing cells.
            var inv = sheet.RLSheetDic.InvRowBaseLink.RowInvDetails.First(m => m.Modal.InvType == InvDetail.INVType.Engineering);

            // Without the total cell nothing is written. The spelled-out cell is skipped as well
            // because its formula reads the total.
            if (projectInfo.XiangMuZhongJia == null) return;
            projectInfo.XiangMuZhongJia.Formula = $"{inv.Total.FullAddress}+{inv.DriveTotal.FullAddress}";
            if (projectInfo.XiangMuZhongJiaDX == null) return;

            // A blank total gives blank text, and a total rounding to zero gives 零. Otherwise the
            // text is a sign prefix, then whole yuan (omitted below 1), then jiao and fen digits.
            // Example, 3.5: the yuan part is 3, jiao is INT(35)-INT(3.5)*10=5, and fen is
            // INT(350)-INT(35)*10=0. The text therefore ends in 角 followed by 整.
            projectInfo.XiangMuZhongJiaDX.Formula = $@"=IF({projectInfo.XiangMuZhongJia.Address}="""","""",IF(ROUND({projectInfo.XiangMuZhongJia.Address},2)=0,""零"",IF(ROUND({projectInfo.XiangMuZhongJia.Address},2)<0,""负"","""")&IF(ROUND(ABS({projectInfo.XiangMuZhongJia.Address}),2)<1,"""",TEXT(INT(ROUND(ABS({projectInfo.XiangMuZhongJia.Address}),2)),""[dbnum2]"")&""元"")&IF(INT(ROUND(ABS({projectInfo.XiangMuZhongJia.Address}),2)*10)-INT(ROUND(ABS({projectInfo.XiangMuZhongJia.Address}),2))*10=0,IF(INT(ROUND(ABS({projectInfo.XiangMuZhongJia.Address}),2)*100)-INT(ROUND(ABS({projectInfo.XiangMuZhongJia.Address}),2)*10)*10=0,"""",""零""),TEXT(INT(ROUND(ABS({projectInfo.XiangMuZhongJia.Address}),2)*10)-INT(ROUND(ABS({projectInfo.XiangMuZhongJia.Address}),2))*10,""[dbnum2]"")&""角"")&IF((INT(ROUND(ABS({projectInfo.XiangMuZhongJia.Address}),2)*100)-INT(ROUND(ABS({projectInfo.XiangMuZhongJia.Address}),2)*10)*10)=0,""整"",TEXT((INT(ROUND(ABS({projectInfo.XiangMuZhongJia.Address}),2)*100)-INT(ROUND(ABS({projectInfo.XiangMuZhongJia.Address}),2)*10)*10),""[dbnum2]"")&""分"")))";
        }
    }
}
