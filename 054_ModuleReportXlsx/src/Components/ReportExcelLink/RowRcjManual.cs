/*
 * Links the manual resource rows of a sheet to the shared base price table. CreateLink builds one
 * RowRcjManual per model entry of the sheet's row field dictionary, taking its Price and Amount
 * cells by property name. RefRCJBasePrice then sets each Price cell's formula to the base price
 * cell for the same ID.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.Report;
using ZZY = ZALRIZA.AppBase;
using System.ComponentModel;
using ZALRIZA.AppBase.Component.Excel;
using ZALRIZA.AppBase.Model.WandH;
using static Module.ReportXlsx.Components.ReportExcelLink.SheetLinkBase;
using AutoMapper;
using RcjManual = ZALRIZA.AppBase.Model.Report.RcjManual;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    public class RowRcjManual
    {
        LinkSheetBase sheet;
        public RowRcjManual(LinkSheetBase sheet)
        {
            this.sheet = sheet;
        }


        /// <summary>
        /// 主表 <see cref="WRcjManuals"/>
        /// </summary>
        public RcjManual Modal { get; set; }


        /// <summary>
        /// 单价
        /// <para>使用 <see cref="NotNullFormula"/> 进行赋值</para>
        /// <para>来源于 <see cref="RRcjBase"/></para>
        /// </summary>
        public SheetArgs Price { get; set; }


        /// <summary>
        /// 数量
        /// </summary>
        public SheetArgs Amount { get; set; }
    }

    public class RowRcjManualLink : SheetLinkBase
    {
        LinkSheetBase sheet;
        List<RowRcjManual> RowRcjManuals { get; set; }

        public override void CreateLink(LinkSheetBase sheet, LinkType linkKey)
        {
            this.sheet = sheet;
            // The row list is built on the first call only and reused by later calls on the same
            // link.
            RowRcjManuals = RowRcjManuals ?? (RowRcjManuals = sheet.RowFiledDic<RcjManual>().Select(f =>
            {
                var r = new RowRcjManual(sheet);
                r.Modal = f.Key;
                // nameof keeps the lookup keys equal to the property names, here "Price" and
                // "Amount". A missing cell becomes null.
                r.Price = f.Value.GetSheetArg(nameof(r.Price));
                r.Amount = f.Value.GetSheetArg(nameof(r.Amount));
                return r;
            }).ToList());
            this.RefRCJBasePrice();
        }

        public void RefRCJBasePrice()
        {
            foreach (var item in this.RowRcjManuals)
            {
                // When the base table has no entry for the ID, a null address is passed and the
                // cell keeps its existing formula.
                var rcjprice = sheet.RLSheetDic.RcjBase.GetPrice(item.Modal.ID);
                item.Price.NotNullFormula(rcjprice?.Price.FullAddress);
            }

        }
    }
}
