/*
 * Maps machine or equipment library rows to RCJ_Machine. Each row owns a cascading list of
 * RcjMachineDetail rows, whose foreign key and ManyToOne point back here. Three tiers each carry a
 * total, a limited total and a count. Every total, limit and price is stored raw and rounded with
 * Digit_Machine on read, while the counts and the quote fields are returned unrounded.
 */
using SQLite;
using SQLiteNetExtensions.Attributes;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Core.Config;

using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common.Attribute;
using ZALRIZA.AppBase.ModelAttributes;

namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// 工料机库-设备表
    /// </summary>
    [TemplateAttribute("pack://application:,,,/Module.JalleRix;component/Resource/Template/RCJ/", "Machine.grid.xaml", null)]
    [Table("RCJ_Machine")]
    public class RcjMachine : AModel
    {
        /// <summary>
        /// The Column attributes cross over: Name is stored in the "NameUNSpecs" column and
        /// NameUNSpecs in the "Name" column. Raw SQL or any other reader of this table must follow
        /// the same mapping, and changing either attribute changes which stored text each property
        /// reads.
        /// </summary>
        [Column("NameUNSpecs")]
        public string Name { get; set; }
        [Column("Name")]
        public string NameUNSpecs { get; set; }
        [MetaFieldObjectPropertieAttribute(typeof(MetadataManager), PropertyName = "Mahcine_Unit")]
        public string Unit { get; set; }
        /// <summary>
        /// The One, Two and Three tiers share one pattern: the total and limited total round with
        /// Digit_Machine on read, while the count beside them is a plain, unrounded decimal.
        /// </summary>
        private decimal _OneTotol;
        public decimal OneTotol { get { return this._OneTotol.Digit_Machine(); } set { this._OneTotol = value; } }
        private decimal _OneTotolLimit;
        public decimal OneTotolLimit { get { return this._OneTotolLimit.Digit_Machine(); } set { this._OneTotolLimit = value; } }
        public decimal OneNum { get; set; }

        private decimal _TwoTotol;
        public decimal TwoTotol { get { return this._TwoTotol.Digit_Machine(); } set { this._TwoTotol = value; } }
        private decimal _TwoTotolLimit;
        public decimal TwoTotolLimit { get { return this._TwoTotolLimit.Digit_Machine(); } set { this._TwoTotolLimit = value; } }
        public decimal TwoNum { get; set; }
        private decimal _ThreeTotol;
        public decimal ThreeTotol { get { return this._ThreeTotol.Digit_Machine(); } set { this._ThreeTotol = value; } }
        private decimal _ThreeTotolLimit;
        public decimal ThreeTotolLimit { get { return this._ThreeTotolLimit.Digit_Machine(); } set { this._ThreeTotolLimit = value; } }
        public decimal ThreeNum { get; set; }
        private decimal _Price;
        /// <summary>
        /// Price and LimitPrice round with the same Digit_Machine rule as the tier totals, so a
        /// price and its limit always show the same precision.
        /// </summary>
        public decimal Price { get { return this._Price.Digit_Machine(); } set { this._Price = value; } }
        private decimal _LimitPrice;
        public decimal LimitPrice
        {
            get { return this._LimitPrice.Digit_Machine(); }
            set { this._LimitPrice = value; }
        }
        public string Memo { get; set; }
        public bool ToPrinter { get; set; }
        /// <summary>
        /// 报价表-用量
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 报价表-规格
        /// </summary>
        public decimal SpecsNumber { get; set; }
        /// <summary>
        /// 报价表-规格单位
        /// </summary>
        public string Specs { get; set; }
        /// <summary>
        /// 报价表-主材、设备
        /// </summary>
        public bool MasterGive { get; set; }
        /// <summary>
        /// 报价表-海拔修正
        /// </summary>
        public bool UseAltitude { get; set; }

        #region 20180315 - EPC Add

        /// <summary>
        /// 现场设备的地点
        /// </summary>
        public string SheBeiDiDian { get; set; }
        /// <summary>
        /// 提供的数量
        /// </summary>
        public int TiGongShuLiang { get; set; }
        /// <summary>
        /// 设备的状况
        /// </summary>
        public string SheBeiZhuangKuang { get; set; }

        #endregion

        #region 关联

        /// <summary>
        /// CascadeOperation.All carries inserts, reads and deletes of a machine through to its
        /// detail rows, which point back through RCJ_Machine_ID and ProjMachine.
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public virtual List<RcjMachineDetail> ProjMachineDetail { get; set; }

        #endregion


        public bool AllowDelete { get; set; }
        public int ODR { get; set; }
    }
}
