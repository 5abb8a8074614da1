/*
 * Maps one row of RCJ_Material_LimitPrice through sqlite-net, holding a decimal price cap for a
 * material type and unit under a template ID, with a free-text remark.
 */
using SQLite;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.FactorSetting
{
    /// <summary>
    /// 超限价
    /// </summary>
    [Table("RCJ_Material_LimitPrice")]
    [Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/FactorSetting/", "MaterialLimitPrice.grid.xaml", null)]
    public class RcjMaterialLimitPrice : AModel
    {
        public string Template_ID { get; set; }
        public string Material_Type { get; set; }
        public string Unit { get; set; }
        public decimal LimitPrice { get; set; }
        public string Remark { get; set; }
    }
}
