/*
 * Models one material usage line of a ProjAssort mix proportion in ASS_Assort_Item. The stored
 * inputs are FAmount, ChangeFormula, Price, LimitPrice and Unit; SubAmount evaluates ChangeFormula
 * against FAmount, and SubPrice and SubLimitPrice multiply that amount by the processed prices, so
 * every read of the subtotals recomputes them from the current field values.
 */
using AlriVik.Common.Attribute;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Core.Config;
using ZALRIZA.AppBase.FrameCore;
using SQLite;
using SQLiteNetExtensions.Attributes;
using Calculate = ZALRIZA.AppBase.Common.Calculate.CalculateExtensions;
using ZALRIZA.AppBase.Common.Calculate;

namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// SubPrice is DigitAssort of Unit.PercentValue(SubAmount × Price), where SubAmount is
    /// Digit_Material of ChangeFormula.Eval(FAmount), so the unit text, the formula and both digit
    /// helpers all shape the price result.
    /// </summary>
    [TemplateAttribute(path: "pack://application:,,,/Module.JalleRix;component/Resource/Template/Assort/", name: "AssortItem.grid.xaml")]
    [Table("ASS_Assort_Item")]
    public class ProjAssortDetail : AModel, IRefRCJ
    {
        /// <summary>
        /// Foreign key to the owning ProjAssort, the same key the AssortConvert rows of that mix
        /// proportion use.
        /// </summary>
        [ForeignKey(typeof(ProjAssort))]
        public string ASS_Assort_ID { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        [Field(FieldControlType = FieldControlType.Material)]
        public string DetailCode { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [ButtonEdit("BtnCmds.ButtonEditCommand1")]
        public string Name { get; set; }

        private string _Unit;
        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get => _Unit;
            set
            {
                // Same unit normalisation as ProjAssort.Unit: "m2" to "m²", "m3" to "m³", null
                // left null.
                _Unit = value?.Replace("m2", "m²").Replace("m3", "m³");
            }
        }

        private decimal _Price;
        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price
        {
            // Price and LimitPrice pass through Digit_Material on read, while the parent
            // ProjAssort uses DigitAssort.
            get => _Price.Digit_Material();
            set => _Price = value;
        }

        private decimal _LimitPrice;
        /// <summary>
        /// 限价
        /// </summary>
        public decimal LimitPrice
        {
            get => _LimitPrice.Digit_Material();
            set => _LimitPrice = value;
        }

        /// <summary>
        /// 小计
        /// </summary>
        public decimal SubPrice => ZALRIZA.AppBase.Common.DecimalExtensions.DigitAssort(Unit.PercentValue(SubAmount * this.Price));

        /// <summary>
        /// 小计
        /// </summary>
        public decimal SubLimitPrice =>ZALRIZA.AppBase.Common.DecimalExtensions.DigitAssort(Unit.PercentValue(SubAmount * this.LimitPrice));


        /// <summary>
        /// 小计
        /// </summary>
        public decimal SubAmount => ZALRIZA.AppBase.Common.DecimalExtensions.Digit_Material((ChangeFormula.Eval(FAmount)));

        /// <summary>
        /// 用量
        /// </summary>
        public decimal FAmount { get; set; }

        /// <summary>
        /// 换算规则
        /// </summary>
        public string ChangeFormula { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 用于排序
        /// </summary>
        public int ODR { get; set; }

        /// <summary>
        /// 原始详细编号
        /// </summary>
        public string OriginDetailCode { get; set; }

        /// <summary>
        /// 原始数据
        /// </summary>
        public decimal OriginFAmount { get; set; }

        /// <summary>
        /// 规格型号
        /// </summary>
        public string Specs { get; set; }

        /// <summary>
        /// Recomputed from DetailCode through CommonUnit.GetRowMMMSA on each read, so changing
        /// DetailCode changes the reported type.
        /// </summary>
        public MMMSA DataType => CommonUnit.GetRowMMMSA(DetailCode);

        [ManyToOne()]
        public ProjAssort ProjAssort { get; set; }
    }
}
