/*
 * Maps one resource line of a component to INV_Found_Item, under an InvFound through INV_Found_ID.
 * Raw values sit in backing fields and are rounded on read: prices and limits with
 * Digit_Inv_Fount_Price, the adjusted amount with Digit_Inv_Fount_Amount, and totals with
 * Digit_Inv_Fount_Total. HasLimitPrice and DataType are derived from LimitPrice and DetailCode.
 * IsTeams checks this line's Name against the parent component's comma-separated Teams list, so it
 * depends on Parent being loaded.
 */
using SQLite;
using SQLiteNetExtensions.Attributes;
using System.Diagnostics;
using System.Linq;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.ModelAttributes;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.WandH
{
    [DebuggerDisplay("{DetailCode} - {Name} - GljType:{GljType} - Price:{Price}")]
    [TemplateAttribute("pack://application:,,,/Module.JalleRix;component/Resource/Template/Inventory/", "InvFoundItem.grid.xaml", null),
      Table("INV_Found_Item")]
    public class InvFoundItem : AModel, IFoundItem, IRefRCJ
    {
        /// <summary>
        /// Raw values are kept here and each public getter applies its own rounding rule, so the
        /// setters never lose precision.
        /// </summary>
        private string _Unit;
        private string _ChangeFormula;
        private decimal _Amount;
        private decimal _Price;
        private decimal _LimitPrice;
        private decimal _SubAmount;
        private decimal _SubPrice;
        private decimal _SubLimitPrice;

        /// <summary>
        /// 组成部分表ID
        /// </summary>
        [ForeignKey(typeof(InvFound))]
        public string INV_Found_ID { get; set; }

        /// <summary>
        /// 清单编码
        /// <para>项目级输出使用</para>
        /// </summary>
        [FieldAttribute(FieldControlType = FieldControlType.Text)]
        public string DetailCode { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [ButtonEditAttribute("BtnCmds.ButtonEditCommand1")]
        public string Name { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get { return this._Unit; }
            // Rewrites "m2" and "m3" to "m²" and "m³" on assignment, the same normalization that
            // InvFound and InvDetail apply; null passes through.
            set { this._Unit = value?.Replace("m2", "m²").Replace("m3", "m³"); }
        }

        /// <summary>
        /// 定额工程量
        /// </summary>
        public decimal FAmount { get; set; }

        /// <summary>
        /// 调增工程量公式
        /// </summary>
        public string ChangeFormula
        {
            get
            {
                // Returns the field unchanged, so an item whose formula was never assigned reads
                // null, unlike InvDetail, whose getter substitutes "*1".
                return this._ChangeFormula;
            }
            set
            {
                // Only an explicit null assignment becomes "*1"; an empty string is stored as is.
                this._ChangeFormula = value ?? "*1";
            }
        }


        /// <summary>
        /// 定额单价
        /// </summary>
        public decimal Price
        {
            get
            {
                // Price and LimitPrice share the price rounding rule, while SubPrice and
                // SubLimitPrice use the total rule, so unit and total figures can carry different
                // precision.
                return this._Price.Digit_Inv_Fount_Price();
            }
            set
            {
                this._Price = value;
            }
        }

        /// <summary>
        /// 限价
        /// <para>计算，如果可以计算，有限价时，不允许修改单价。当人材机计算器、机械折旧表、机械台班表单价修改时，会调整限价</para>
        /// </summary>
        [LimitPrice("LimitPrice")]
        public decimal LimitPrice
        {
            get
            {
                return this._LimitPrice.Digit_Inv_Fount_Price();
            }
            set
            {
                this._LimitPrice = value;
            }
        }

        public bool HasLimitPrice
        {
            get
            {
                // Tests the rounded limit, so a limit that rounds to zero, or a negative one,
                // counts as no limit.
                return this.LimitPrice > 0;
            }
        }

        /// <summary>
        /// 调增后使用量
        /// <para>乘以调增公式</para>
        /// </summary>
        public decimal SubAmount
        {
            get
            {
                // Rounded with the found-item amount rule on each read; the setter keeps the
                // caller's raw value.
                return this._SubAmount.Digit_Inv_Fount_Amount();
            }
            set
            {
                this._SubAmount = value;
            }
        }
        /// <summary>
        /// 调增后合价
        /// </summary>
        public decimal SubPrice
        {
            get
            {
                return this._SubPrice.Digit_Inv_Fount_Total();
            }
            set
            {
                this._SubPrice = value;
            }
        }
        /// <summary>
        /// 限价后的合价
        /// </summary>
        public decimal SubLimitPrice
        {
            get
            {
                return this._SubLimitPrice.Digit_Inv_Fount_Total();
            }
            set
            {
                this._SubLimitPrice = value;
            }
        }

        /// <summary>
        /// 资源类别
        /// </summary>
        [MetaFieldAttribute(typeof(GljType), EnumMetaTo = MetaFieldAttribute.EnumMetaType.ToOptionKey, Expression = "Code.ToString() <> \"单价\" and Code.ToString() <> \"合价\"")]
        public GljType GljType { get; set; }

        /// <summary>
        /// 数据类别
        /// </summary>
        public MMMSA DataType
        {
            get
            {
                // Derived from DetailCode through CommonUnit.GetRowMMMSA on every read and never
                // stored by this class.
                return CommonUnit.GetRowMMMSA(this.DetailCode);
            }
        }


        /// <summary>
        /// 备链
        /// <para>就是备注</para>
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 施工队伍
        /// </summary>
        public string Team { get; set; }


        /// <summary>
        /// 排序编号
        /// </summary>
        public int ODR { get; set; }

        /// <summary>
        /// 材质
        /// </summary>
        public string Specs { get; set; }

        #region 关联

        /// <summary>
        /// Pairs with the INV_Found_ID foreign key above; IsTeams reads Teams through this
        /// reference.
        /// </summary>
        [ManyToOne]
        public virtual InvFound Parent { get; set; }
        #endregion

        /// <summary>
        /// 这条子条目是否是施工队伍
        /// </summary>
        public bool IsTeams
        {
            get
            {
                // A null Parent, null Teams or null Name gives false. Otherwise Teams is split on
                // commas, empty pieces are dropped, and the result is true if Name contains any
                // piece as a case-sensitive substring. For example, Teams "Crew1,Crew2," and Name
                // "Crew2 labour" give true.
                return (this.Parent == null ? null : this.Parent.Teams?.Split(','))?.Where(m => !string.IsNullOrEmpty(m)).Select(m => m).Any(m => this.Name?.Contains(m) ?? false) ?? false;
            }
        }

    }
}
