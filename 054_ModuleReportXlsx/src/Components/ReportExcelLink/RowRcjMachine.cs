/*
 * Describes one machine resource row in a report sheet: the model record, its price and subtotal
 * cells, and a map from detail code to named cells. MachineDetailInfo picks the AllArgs entries
 * whose key is one of the model's detail codes. It pairs each with that detail and a formula text:
 * amount cell times price cell when both exist, the price cell alone when only it exists, and
 * empty otherwise.
 */
using System;
using System.Collections;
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
using RcjMachine = ZALRIZA.AppBase.Model.Report.RcjMachine;
using RcjMachineDetail = ZALRIZA.AppBase.Model.Report.RcjMachineDetail;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    public class RowRcjMachine
    {
        LinkSheetBase sheet;
        public RowRcjMachine(LinkSheetBase sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// 主表 <see cref="WRcjMachine"/>
        /// </summary>
        public RcjMachine Modal { get; set; }

        /// <summary>
        /// 单价
        /// <para>使用 <see cref="NotNullFormula"/> 进行赋值</para>
        /// <para>来源于 <see cref="RRcjBase"/></para>
        /// </summary>
        public SheetArgs Price { get; set; }


        /// <summary>
        /// 小计
        /// </summary>
        public SheetArgs OneTotol { get; set; }

        /// <summary>
        /// 小计
        /// </summary>
        public SheetArgs TwoTotol { get; set; }

        public SheetArgs ThreeTotol { get; set; }

        /// <summary>
        /// The outer key is a detail code; the inner key is a field name such as SubAmount or
        /// SubPrice.
        /// </summary>
        public Dictionary<string, Dictionary<string, SheetArgs<RcjMachine>>> AllArgs { get; set; }

        public IEnumerable<RowRcjMachineDetail> MachineDetailInfo
        {
            get
            {
                // The sequence is rebuilt and lazily evaluated on each read, so Modal and AllArgs
                // must be set before it is enumerated.
                var ids = Modal.Details.Select(m => m.DetailCode).ToArray();
                return AllArgs.Where(m => ids.Contains(m.Key)).Select(m =>
               {
                   m.Value.TryGetValue("SubAmount", out var subAmount);
                   m.Value.TryGetValue("SubPrice", out var subPrice);
                   var format = "";
                   if (subAmount != null && subPrice != null)
                   {
                       // For example, an amount cell at address A and a price cell at address P
                       // give the text A*P.
                       format = $"{subAmount.Address}*{subPrice.Address}";
                   }
                   else
                   if (subPrice != null)
                   {
                       format = subPrice.Address;
                   }
                   // First cannot miss here because the key passed the same detail-code filter.
                   return new RowRcjMachineDetail() { Arg = m, Format = format, Modal = Modal.Details.First(m1 => m1.DetailCode == m.Key) };
               });
            }
        }

        public class RowRcjMachineDetail
        {
            public KeyValuePair<string, Dictionary<string, SheetArgs<RcjMachine>>> Arg { get; set; }

            public string Format { get; set; }

            public RcjMachineDetail Modal { get; set; }
        }
    }

}
