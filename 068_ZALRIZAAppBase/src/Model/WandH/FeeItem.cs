using System;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Core.Config;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common.Attribute;
using SQLite;
using SQLiteNetExtensions.Attributes;
namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// Fee - 费用项目
    /// </summary>
    [TemplateAttribute(path: "pack://application:,,,/Module.JalleRix;component/Resource/Template/Fee/", name: "FeeItem.grid.xaml")]
    [System.Diagnostics.DebuggerDisplay("{Name} {Ratio}")]
    [Table("FEE_FeeItem")]
    public class FeeItem : AModel, IIdPid, IODR
    {
        /// <summary>
        /// 外键
        /// </summary>
        [ForeignKey(typeof(Fee))]
        [Column("Fee_ID")]
        public string Fee_ID { get; set; }

        /// <summary>
        /// 如果费用属于某一种类型，用于分组显示费用
        /// </summary>
        public string Template_ID { get; set; }

        /// <summary>
        /// 如果是某种类型的费用,则关联相关的类型
        /// </summary>
        public string DIC_Code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [AlriVik.Common.Attribute.NotNull("请选输入名称")]
        public string Name { get; set; }

        /// <summary>
        /// 父级
        /// </summary>
        public string PID { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 公式
        /// </summary>
        [ButtonEdit("BtnCmds.ButtonEditCommand1")]
        public string Formula { get; set; }

        /// <summary>
        /// 费用名称引用
        /// </summary>
        [System.Obsolete]
        public string RatioName { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "FeeItem_Unit")]
        [AlriVik.Common.Attribute.NotNull("请选择费用的单位")]
        public string Unit { get; set; }

        /// <summary>
        /// 比率公式表达式
        /// </summary>
        public string RatioFormula { get; set; }

        /// <summary>
        /// 比率
        /// </summary>
        public decimal Ratio { get; set; }

        /// <summary>
        /// 源(费用基数)
        /// </summary>
        [MetaFieldObjectPropertie(typeof(MetadataManager),
            PropertyName = "GljTypeToMaterSource", ValueMember = "Code", DisplayMember = "Name")]
        public long FreeBase { get; set; }

        /// <summary>
        /// 是材机类型
        /// </summary>
        public bool IsGljType => Enum.IsDefined(typeof(GljType), (int)FreeBase);

        /// <summary>
        /// 打印类型
        /// </summary>
        [AlriVik.Common.Attribute.NotNull("请设置打印类型")]
        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "FeeItem_Print")]
        public string Print { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int ODR { get; set; }

        /// <summary>
        /// 费用项的子项排序
        /// </summary>
        public int ODRInChilds { get; set; }

        /// <summary>
        /// 费用项的层级
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// 费用系数表达式
        /// </summary>
        public string FormulaCode { get; set; }
        /// <summary>
        /// Stored alongside FormulaCode as its own column; nothing in this class derives one from
        /// the other, so both must be written together when the fee formula changes.
        /// </summary>
        public string FormulaExpression { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 费用引用
        /// </summary>
        [ManyToOne()]
        public virtual Fee Fee { get; set; }
    }
}
