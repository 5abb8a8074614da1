/*
 * Holds one row of a fee calculation: either a resource row that carries an RcjCode, or a fee
 * formula row whose RcjCode is empty. Amounts and prices are stored as set but read back through
 * the Digit_Fee_* rounding helpers, so a value read after a write can differ from it. FreeBase
 * holds a GljType value as a long. IsFeeGljGroup, DataType and IsFqt derive from FreeBase, RcjCode
 * and Formula, and CalculateView uses them to classify rows.
 */
using System.ComponentModel;
using System.Windows;
using ZALRIZA.AppBase.Common.Core.Config;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Common.Calculate
{
    [TemplateAttribute("pack://application:,,,/Module.JalleRix;component/Resource/Template/Fee/", authService: null, name: "FeeFormula.grid.xaml")]
    [System.Diagnostics.DebuggerDisplay("Name:{Name} Code:{Code} RcjCode:{RcjCode}")]
    public class FeeFormula : AModel, IIdPid, IODR
    {
        /// <summary>
        /// Parent row ID; together with ODR, ODRInChilds and Level it fulfils IIdPid for tree
        /// placement.
        /// </summary>
        public string PID { get; set; }
        [DisplayName("清单/中间单价/人材机编号")]
        public string RcjCode { get; set; }
        [DisplayName("取费公式编号")]
        public string Code { get; set; }


        [DisplayName("名称")]
        [FieldAttribute(FieldControlType = FieldControlType.TemplateColumn)]
        public string Name { get; set; }

        [DisplayName("单位")]
        public string Unit { get; set; }
        [DisplayName("原始公式")]
        public string Formula { get; set; }
        [DisplayName("公式结果")]
        public string FormulaRes { get; set; }
        /// <summary>
        /// Quantity expression; CalculateView writes products such as '0.5*4' here for generated
        /// price-difference rows.
        /// </summary>
        [DisplayName("用户输入的公式")]
        public string ChangeFormula { get; set; }
        /// <summary>
        /// Percentage used when Unit is '%': SubPrice = Price × Ratio × 0.01.
        /// </summary>
        [DisplayName("费率值")]
        public decimal Ratio { get; set; }

        [DisplayName("数量")]
        public decimal Amount
        {
            get => _Amount.Digit_Fee_Amount();
            set => _Amount = value;
        }

        [DisplayName("合量")]
        public decimal SubAmount
        {
            get => _SubAmount.Digit_Fee_Amount();
            set => _SubAmount = value;
        }

        private decimal _Amount;
        private decimal _SubAmount;
        private decimal _Price;
        private decimal _LimitPrice;
        private decimal _SubPrice;
        private decimal _SubLimitPrice;

        [DisplayName("单价")]
        public decimal Price
        {
            get => _Price.Digit_Fee_Price();
            set => _Price = value;
        }

        [DisplayName("限价")]
        public decimal LimitPrice
        {
            get => _LimitPrice.Digit_Fee_Price();
            set => _LimitPrice = value;
        }
        [DisplayName("合价")]
        public decimal SubPrice
        {
            get => _SubPrice.Digit_Fee_SubPrice();
            set => _SubPrice = value;
        }

        [DisplayName("合限价")]
        public decimal SubLimitPrice
        {
            get => _SubLimitPrice.Digit_Fee_SubPrice();
            set => _SubLimitPrice = value;
        }

        /// <summary>
        /// Stored as long but cast to int when tested against GljType; CalculateView sets it to 价差
        /// (-1) on price-difference rows.
        /// </summary>
        [DisplayName("人材机归属")]
        [MetaFieldObjectPropertieAttribute(typeof(MetadataManager), PropertyName = "GljTypeToMaterSource", ValueMember = "Code", DisplayMember = "Name")]
        public long FreeBase { get; set; }

        [DisplayName("取费标识")]
        [MetaFieldAttribute(typeof(Fee), ValueMember ="DIC_Code", DisplayMember= "Name", AlwaysQuerySource =true)]
        public string FetchFeeID { get; set; }

        [DisplayName("备注")]
        public string Memo { get; set; }
        [DisplayName("规格型号")]
        public string Specs { get; set; }
        [DisplayName("级别")]
        public int Level { get; set; }
        public string Print { get; set; }
        public int ODR { get; set; }
        public int ODRInChilds { get; set; }
        /// <summary>
        /// A row with a null or empty RcjCode is a fee formula row.
        /// </summary>
        public bool IsFeeFormula => string.IsNullOrEmpty(RcjCode);
        /// <summary>
        /// A defined GljType counts as a group except 一, 单价 and 合价. Examples: 1 (人工) gives true,
        /// 256 (合价) gives false, and 12 gives false because GljType has no member with that value.
        /// </summary>
        public bool IsFeeGljGroup
        {
            get
            {
                if (!System.Enum.IsDefined(typeof(GljType), (int)FreeBase))
                {
                    return false;
                }
                var r = (GljType)(int)FreeBase;
                switch (r)
                {
                    case GljType.一:
                    case GljType.单价:
                        return false;
                    default:
                        return r != GljType.合价;
                }
            }
        }
        public MMMSA DataType => CommonUnit.GetRowMMMSA(RcjCode);
        /// <summary>
        /// A FQT row counts unless its Formula is exactly '0'; a null Formula still counts.
        /// </summary>
        public bool IsFqt => DataType == MMMSA.FQT && Formula != "0";
        public bool IsGljType => System.Enum.IsDefined(typeof(GljType), (int)FreeBase);
    }

}
