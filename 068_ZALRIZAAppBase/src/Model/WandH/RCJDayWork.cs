using AlriVik.Common.Attribute;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Core.Config;
using ZALRIZA.AppBase.FrameCore;
using SQLite;

namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// 相关的日工的配制
    /// </summary>
    [TemplateAttribute(path: "pack://application:,,,/Module.JalleRix;component/Resource/Template/RCJ/", name: "DayWork.grid.xaml")]
    [Table("RCJ_DayWork")]
    public class RcjDayWork : AModel
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// 规格型号
        /// </summary>
        public string Specs { get; set; }

        /// <summary>
        /// 小日工的用量
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 小日工的单价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 大日工的换算
        /// </summary>
        public string ChangeFormula { get; set; }

        /// <summary>
        /// 根据换算计算的价格
        /// </summary>
        public decimal FormatPrice { get; set; }

        /// <summary>
        /// 小日工的小计
        /// </summary>
        public decimal SubPrice { get; set; }

        /// <summary>
        /// 材机类型
        /// </summary>
        [MetaField(typeof(GljType))]
        public GljType GljType { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 过滤税率用
        /// </summary>
        public bool NotUseModuls { get; set; }
    }
}
