/*
 * Two plain data holders for material and machine pricing rows. ProMaterialMaster carries code,
 * name, unit, price and a set of decimal cost fields. ProMaterialStation repeats the same fields
 * and adds PCode and BFB. Neither class has a Table attribute or a base class, so all they hold is
 * their public properties.
 */
using SQLite;

namespace ZALRIZA.AppBase.Model
{
    /// <summary>
    /// 材料机械费，材料基础单价
    /// </summary>
    public class ProMaterialMaster
    {
        #region 材料机械费

        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        public string NameSort { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// Decimal keeps prices as exact base-10 fractions, so sums of the cost fields pick up no
        /// binary rounding error.
        /// </summary>
        public decimal Price { get; set; }

        #endregion 材料机械费

        public string YuanJaYiJu { get; set; }

        public decimal DanWeiMaoZhong { get; set; }

        public decimal MeiDunYZF { get; set; }

        public decimal YuanJia { get; set; }
        public decimal BaoZhuangFei { get; set; }
        public decimal JiBenYZF { get; set; }
        public decimal ErCiYZF { get; set; }
        public decimal YZF { get; set; }
        /// <summary>
        /// 基价运输保险费
        /// </summary>
        public decimal YunShuBSF { get; set; }
        public decimal DaoGongDJG { get; set; }
        public decimal CaiGouBGF { get; set; }

        public decimal YunShuBSFXS { get; set; }
        public decimal CaiGouBGFXS { get; set; }


    }

    /// <summary>
    /// Copies ProMaterialMaster field for field rather than inheriting from it, so a field added to
    /// one class has to be added to the other by hand to keep them in step.
    /// </summary>
    public class ProMaterialStation
    {
        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// PCode sits next to Code in this class only; ProMaterialMaster has no counterpart.
        /// </summary>
        public string PCode { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        public string NameSort { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }

        public decimal Price { get; set; }
        public string YuanJaYiJu { get; set; }

        public decimal DanWeiMaoZhong { get; set; }

        public decimal MeiDunYZF { get; set; }
        public decimal YuanJia { get; set; }
        public decimal BaoZhuangFei { get; set; }
        public decimal JiBenYZF { get; set; }
        public decimal ErCiYZF { get; set; }
        public decimal YZF { get; set; }

        /// <summary>
        /// 基价运输保险费
        /// </summary>
        public decimal YunShuBSF { get; set; }

        public decimal DaoGongDJG { get; set; }
        public decimal CaiGouBGF { get; set; }

        public decimal YunShuBSFXS { get; set; }
        public decimal CaiGouBGFXS { get; set; }

        public decimal BFB { get; set; }


    }

}
