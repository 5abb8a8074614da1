using AlriVik.Common.Attribute;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Core.Config;
using ZALRIZA.AppBase.FrameCore;
using SQLite;

namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// 基础价
    /// </summary>
    [TemplateAttribute(path: "pack://application:,,,/Module.JalleRix;component/Resource/Template/RCJ/", name: "BasePrice.grid.xaml")]
    [Table("RCJ_BasePrice")]
    public class RcjBasePrice : AModel
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "RcjBasePrice_Unit")]
        public string Unit { get; set; }

        /// <summary>
        /// 材机类型
        /// </summary>
        [MetaField(typeof(GljType))]
        public GljType GljType { get; set; }

        /// <summary>
        /// 技术要求
        /// </summary>
        [MetaFieldObjectPropertie(typeof(MetadataManager),
            PropertyName = "RcjBasePrice_JiShu", ValueMember = "Key", DisplayMember = "Value")]
        public string JiShu { get; set; }

        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 比率
        /// </summary>
        public decimal Ratio { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public int ODR { get; set; }

        /// <summary>
        /// 允许删除
        /// </summary>
        public bool AllowDelete { get; set; }
    }
}
