/*
 * Defines two SQLite-mapped rows: an equipment detail row linked by foreign key to a parent
 * RcjMachine, and a standalone sort/tree record. The detail row keeps unrounded decimals in
 * private backing fields and rounds them only in the getters, through Digit_ extension methods, so
 * a stored value keeps full precision and each read applies the rounding again. DataType is not
 * stored on the row; it is worked out from DetailCode every time it is read.
 */
using SQLite;
using SQLiteNetExtensions.Attributes;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Core.Config;

using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// 工料机库-设备清单表
    /// </summary>
    [TemplateAttribute("pack://application:,,,/Module.JalleRix;component/Resource/Template/RCJ/", "Machine.Detail.grid.xaml", null)]
    [Table("RCJ_Machine_Detail")]
    public class RcjMachineDetail : AModel, IRefRCJ
    {
        /// <summary>
        /// 父级ID
        /// </summary>
        [ForeignKey(typeof(RcjMachine))]
        public string RCJ_Machine_ID { get; set; }

        /// <summary>
        /// 清单编码
        /// </summary>
        [FieldAttribute(FieldControlType = FieldControlType.Text)]
        public string DetailCode { get; set; }
        public string Unit { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public decimal FAmount { get; set; }
        public string ChangeFormula { get; set; }
        private decimal _SubAmount;
        /// <summary>
        /// The getter rounds with the machine-detail amount rule on each read, while the setter
        /// stores the raw value, so rounding never compounds across repeated read/write cycles.
        /// </summary>
        public decimal SubAmount { get { return this._SubAmount.Digit_DigitMachineDetailAmount(); } set { this._SubAmount = value; } }
        private decimal _SubPrice;
        /// <summary>
        /// SubPrice and SubLimitPrice round with Digit_Machine, but LimitPrice uses
        /// Digit_MachineDetailPrice, so the limit and the limited total can show different
        /// precision.
        /// </summary>
        public decimal SubPrice { get { return this._SubPrice.Digit_Machine(); } set { this._SubPrice = value; } }
        private decimal _LimitPrice;
        /// <summary>
        /// 限价
        /// </summary>
        public decimal LimitPrice { get { return this._LimitPrice.Digit_MachineDetailPrice(); } set { this._LimitPrice = value; } }
        private decimal _SubLimitPrice;
        public decimal SubLimitPrice { get { return this._SubLimitPrice.Digit_Machine(); } set { this._SubLimitPrice = value; } }
        /// <summary>
        /// 是否可录入单价
        /// <para>当1时可输入设备单价！</para>
        /// </summary>
        [MetaFieldObjectPropertieAttribute(typeof(MetadataManager), PropertyName = "Machine_Type", DisplayMember = "Value", ValueMember = "Key")]
        public int PriceType { get; set; }
        /// <summary>
        /// 备链
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 排序编号
        /// </summary>
        public int ODR { get; set; }
        /// <summary>
        /// Derived on every read from DetailCode through CommonUnit.GetRowMMMSA and has no setter,
        /// so changing DetailCode is the only way to change it.
        /// </summary>
        public MMMSA DataType
        {
            get
            {
                return CommonUnit.GetRowMMMSA(this.DetailCode);
            }
        }
        public string Specs { get; set; }

        #region 关联

        /// <summary>
        /// Pairs with the RCJ_Machine_ID foreign key above; SQLiteNetExtensions resolves this
        /// navigation from that key when the relation is loaded.
        /// </summary>
        [ManyToOne]
        public virtual RcjMachine ProjMachine { get; set; }


        #endregion
    }

    /// <summary>
    /// Carries no relation attributes, so nothing here ties a sort row to RcjMachine or its detail
    /// rows by key.
    /// </summary>
    [Table("RCJ_Machine_Sort")]
    public class RcjMachineSort : AModel
    {
        public long TreeID { get; set; }

        public string TreeCode { get; set; }

        public string Name { get; set; }

        public decimal ItemPriceNum { get; set; }

    }
}
