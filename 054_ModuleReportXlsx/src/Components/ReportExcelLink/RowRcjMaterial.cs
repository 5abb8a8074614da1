/*
 * Links material resource rows to the base price table in the same way as the manual rows, except
 * that each material row has only a Price cell. CreateLink builds the row list from the sheet's
 * row field dictionary. RefRCJBasePrice then points each Price formula at the base price cell for
 * the same material ID.
 */
using System.Collections.Generic;
using System.Linq;

using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;
using ZALRIZA.AppBase.Component.Excel;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.Report;
using ZALRIZA.AppBase.Model.WandH;
using ZZY = ZALRIZA.AppBase;
using RcjMaterial = ZALRIZA.AppBase.Model.Report.RcjMaterial;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    public class RowRcjMaterial
    {
        LinkSheetBase sheet;
        public RowRcjMaterial(LinkSheetBase sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// 主表 <see cref="WRcjMaterial"/>
        /// </summary>
        public RcjMaterial Modal { get; set; }


        /// <summary>
        /// 单价
        /// <para>使用 <see cref="NotNullFormula"/> 进行赋值</para>
        /// <para>来源于 <see cref="RRcjBase"/></para>
        /// </summary>
        public SheetArgs Price { get; set; }

    }



    public class RowRcjMateriallLink : SheetLinkBase
    {
        LinkSheetBase sheet;

        List<RowRcjMaterial> RowRcjMaterials { get; set; }

        public override void CreateLink(LinkSheetBase sheet, LinkType linkKey)
        {
            this.sheet = sheet;
            // The rows are read from the sheet once and kept for later calls on this link.
            RowRcjMaterials = RowRcjMaterials ?? (RowRcjMaterials = sheet.RowFiledDic<RcjMaterial>().Select(f =>
              {
                  var r = new RowRcjMaterial(sheet);
                  r.Modal = f.Key;
                  r.Price = f.Value.GetSheetArg(nameof(r.Price));
                  return r;
              }).ToList());
            this.RefRCJBasePrice();
        }

        public void RefRCJBasePrice()
        {
            foreach (var item in this.RowRcjMaterials)
            {
                var R = sheet.RLSheetDic.RcjBase.GetPrice(item.Modal.ID);
                // Either the base entry or its Price cell may be null; in both cases the address
                // is null and the cell's formula stays unchanged.
                item.Price.NotNullFormula(R?.Price?.FullAddress);
            }
        }
    }

}
