/*
 * Maps labour library rows (RcjManual) to RCJ_Manual and their formula rows (RcjManualFormula) to
 * RCJ_Manual_Formula. Only the labour Amount is rounded on read, through Digit; every other value
 * is returned exactly as stored. Each class has a navigation to the other, but both are marked
 * Ignore and carry no relation attributes, so the ORM does not fill them and they stay null unless
 * other code assigns them.
 */
using SQLite;
using System;
using System.Collections.Generic;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Core.Config;

using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// 工料机库-人工表
    /// </summary>
    [TemplateAttribute("pack://application:,,,/Module.JalleRix;component/Resource/Template/RCJ/", "Manual.grid.xaml", null)]
    [Table("RCJ_Manual")]
    public class RcjManual : AModel
    {
        [AlriVik.Common.Attribute.NotNull]
        public string Name { get; set; }

        [MetaFieldObjectPropertieAttribute(typeof(MetadataManager), PropertyName = "Manaul_Unit")]
        public string Unit { get; set; }

        public decimal Price { get; set; }

        public string Memo { get; set; }

        private decimal _Amount { get; set; }

        /// <summary>
        /// Amount keeps its raw value in a private auto-property and rounds it with Digit on each
        /// read.
        /// </summary>
        public decimal Amount { get { return this._Amount.Digit(); } set { this._Amount = value; } }
        /// <summary>
        /// 人工等级
        /// </summary>
        [MetaFieldObjectPropertieAttribute(typeof(MetadataManager), PropertyName = "Manual_Grade")]
        public string ManualGrade { get; set; }

        /// <summary>
        /// 限价
        /// <para>人材机汇总计算器中有涉及修改</para>
        /// </summary>
        public decimal LimitPrice { get; set; }

        /// <summary>
        /// 未打印
        /// <para>计算器计算后会自动被设置为True</para>
        /// </summary>
        public bool NotPrint { get; set; }

        /// <summary>
        /// 允许删除
        /// <para>计算器计算后会自动被设置为False，暂时设置为True，后续看实际操作</para>
        /// </summary>
        public bool AllowDelete { get; set; }

        public bool UserInput { get; set; }

        /// <summary>
        /// Ignored as a column and lacking relation attributes, so this collection is never
        /// persisted or loaded with the row.
        /// </summary>
        [Ignore]
        public virtual ICollection<RcjManualFormula> ProjManualFormula { get; set; }
    }


	/// <summary>
	/// Refers to a labour row only through the string fields PID and ProjManualUCode, with no
	/// foreign key attribute, so deletes do not cascade between the two tables.
	/// </summary>
	[TemplateAttribute("[ManualFormula].grid,[jallerix].edit", "Modules\\Module.JalleRix\\Resource\\Template\\RCJ")]
    [Table("RCJ_Manual_Formula")]
    public class RcjManualFormula : AModel
    {
        public string PID { get; set; }
        public string ProjManualUCode { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Formula { get; set; }
        public string RatioName { get; set; }
        /// <summary>
        /// 比例
        /// <para>0.0%</para>
        /// </summary>
        public decimal Ratio { get; set; }
        public decimal Price { get; set; }
        public string Memo { get; set; }
        public bool NotPrint { get; set; }
        public int ODR { get; set; }

        /// <summary>
        /// Also ignored, so it stays null on rows read from the database until it is assigned.
        /// </summary>
        [Ignore]
        public virtual RcjManual ProjManual { get; set; }
    }
}
