using ZALRIZA.AppBase.FrameCore;
using Prism.Mvvm;
using SQLite;
namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// 费用项目的模板
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{Name} {DIC_Code}")]
   [Table("FEE_Template_Mid")]
    public class FeeTemplateMid : AModel
    {
        /// <summary>
        /// 外键
        /// </summary>
       public string FAC_Template_ID { get; set; }

        /// <summary>
        /// 如果是某种类型的费用,则关联相关的类型
        /// </summary>
        public string DIC_ID { get; set; }

        /// <summary>
        /// 如果是某种类型的费用,则关联相关的类型编号
        /// </summary>
        public string DIC_Code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 在输入界面显示
        /// </summary>
        public bool ShowColumn { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int ODR { get; set; }
    }
}
