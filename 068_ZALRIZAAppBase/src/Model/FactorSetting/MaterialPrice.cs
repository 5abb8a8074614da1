/*
 * Declares two table-mapped price records deriving from AModel. RcjManual_Template rows hold
 * price, amount, limit price and print and delete flags. RcjMaterialPrice rows point to their
 * template through Template_ID and carry a tariff beside the price. Only RcjMaterialPrice has a
 * grid Template attribute.
 */
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Core.Config;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using SQLite;
using AlriVik.Infrastucture;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.FactorSetting
{
    [Table("RCJ_Manual_Template")]
    public class RcjManual_Template : AModel
    {
        public string Name { get; set; }
        public string Unit { get; set; }
        public decimal Price { get; set; }
        public string Memo { get; set; }
        public decimal Amount { get; set; }
        public string ManualGrade { get; set; }
        /// <summary>
        /// LimitPrice and Price are separate decimal columns, and nothing here ties one to the
        /// other.
        /// </summary>
        public decimal LimitPrice { get; set; }
        public bool NotPrint { get; set; }
        public bool AllowDelete { get; set; }
    }

    [Table("RCJ_Material_Price")]
    [Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/FactorSetting/", "MaterialPrice.grid.xaml", null)]
    public class RcjMaterialPrice : AModel
    {
        /// <summary>
        /// Template_ID is a plain string link with no foreign-key attribute, so callers must keep
        /// it matching an existing template row.
        /// </summary>
        public string Template_ID { get; set; }
        public string Name { get; set; }
        public string NameSort { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// 关税
        /// </summary>
        public decimal Tariff { get; set; }
        public decimal Price { get; set; }
        public string Remark { get; set; }

    }

}
