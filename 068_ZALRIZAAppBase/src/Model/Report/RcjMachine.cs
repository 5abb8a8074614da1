/*
 * Machine entries for the report: each RcjMachine holds labelled prices, cost subtotals and
 * equipment data, plus RcjMachineDetail rows. A detail names its machine through RCJ_Machine_ID,
 * which carries the ForeignKey, and through the ManyToOne Machine navigation. The parent's Details
 * list has no relation attribute. NameUNSpecs reads a private backing property and falls back to
 * Name.
 */
using System.Collections.Generic;
using SQLiteNetExtensions.Attributes;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.Report
{
    public class RcjMachine : AModel
    {
        [ReportField("序号")]
        public int ODR { get; set; }

        /// <summary>
        /// The ReportField label sits on this private auto-property, which only NameUNSpecs reads
        /// and writes.
        /// </summary>
        [ReportField("名称")]
        private string _NameUNSpecs { get; set; }

        /// <summary>
        /// Returns the stored value, or Name while none is set. With Name "Loader 3m3" and nothing
        /// assigned, it reads "Loader 3m3"; assigning null restores the fallback.
        /// </summary>
        public string NameUNSpecs { get { return _NameUNSpecs ?? Name; } set { _NameUNSpecs = value; } }

        [ReportField("名称（含规格）")]
        public string Name { get; set; }

        [ReportField("单位")]
        public string Unit { get; set; }

        [ReportField("单价")]
        public decimal Price { get; set; }

        [ReportField("限价")]
        public decimal LimitPrice { get; set; }

        [ReportField("一类费合计")]
        public decimal OneTotol { get; set; }

        [ReportField("二类费合计")]
        public decimal TwoTotol { get; set; }

        [ReportField("三类费合计")]
        public decimal ThreeTotol { get; set; }

        [ReportField("人工费合计")]
        public decimal RgPrice { get; set; }

        [ReportField("燃料材料费合计")]
        public decimal MaPrice { get; set; }

        [ReportField("规格型号")]
        public string Specs { get; set; }

        [ReportField("设备所在地点")]
        public string SheBeiDiDian { get; set; }

        [ReportField("提供数量")]
        public int TiGongShuLiang { get; set; }

        [ReportField("设备状况")]
        public string SheBeiZhuangKuang { get; set; }

        public virtual List<RcjMachineDetail> Details { get; set; }
        public decimal Amount { get; set; }
        public decimal SpecsNumber { get; set; }
        public bool MasterGive { get; set; }
        public string Memo { get; set; }
        public bool ToPrinter { get; set; }
    }

    public class RcjMachineDetail : AModel
    {
        /// <summary>
        /// ForeignKey ties each detail to the RcjMachine whose ID it holds; SQLiteNetExtensions
        /// uses this link to fill Machine below.
        /// </summary>
        [ForeignKey(typeof(RcjMachine))]
        public string RCJ_Machine_ID { get; set; }

        public string DetailCode { get; set; }
        public string Unit { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public decimal FAmount { get; set; }
        public string ChangeFormula { get; set; }
        public decimal SubAmount { get; set; }
        public decimal SubPrice { get; set; }


        public decimal LimitPrice { get; set; }
        public decimal SubLimitPrice { get; set; }

        /// <summary>
        /// Stored as an int; the Machine_Type metadata list supplies Key as the stored value and
        /// Value as the shown text.
        /// </summary>
        [MetaFieldObjectPropertie(typeof(Common.Core.Config.MetadataManager), DisplayMember = "Value", ValueMember = "Key", PropertyName = "Machine_Type")]
        public int PriceType { get; set; }
        public string Memo { get; set; }

        public int ODR { get; set; }
        public string Specs { get; set; }


        [ManyToOne]
        public virtual RcjMachine Machine { get; set; }
    }
}
