/*
 * Report-side records. SemiUnivalent maps to the SEM_Semi SQLite table and exposes its inherited
 * ID as a read-only Code. RcjAmount and RcjManual are plain rows with ReportField captions, and
 * RcjAmount derives a text description from its MMMSA enum value.
 */
using SQLite;
using System.Collections.Generic;
using System.Diagnostics;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Common;
using AlriVik.Infrastucture.Common;
using AlriVik.Infrastucture.Interface;

namespace ZALRIZA.AppBase.Model.Report
{
    [Table("SEM_Semi")]
    public class SemiUnivalent : AModel
    {
        /// <summary>
        /// Code has only a getter that returns ID, so it always equals the ID and cannot be set on
        /// its own.
        /// </summary>
        [ReportField("项目编号")]
        public string Code { get { return this.ID; } }
        [ReportField("名称")]
        public string Name { get; set; }
        [ReportField("单位")]
        public string Unit { get; set; }
        [ReportField("单价")]
        public decimal Price { get; set; }
        public decimal LimitPrice { get; set; }

        public string Memo { get; set; }
        /// <summary>
        /// 装配式施工工艺描述
        /// </summary>
        public string ShiGongFangFa { get; set; }

        /// <summary>
        /// AppendCols and FeeFormulas are null on a new object, since no constructor fills them;
        /// callers must check them before reading.
        /// </summary>
        public IDictionary<string, object> AppendCols { get; set; }
        public virtual IEnumerable<FeeFormula> FeeFormulas { get; set; }
    }

    /// <summary>
    /// 定额章节人材机使用情况
    /// </summary>
    [DebuggerDisplay("Name:{Name}")]
    public class RcjAmount
    {
        [ReportField("编号")]
        public int ODR { get; set; }
        public string Code { get; set; }
        [ReportField("名称")]
        public string Name { get; set; } 
        [ReportField("单位")]
        public string Unit { get; set; } 
        [ReportField("单价")]
        public decimal Price { get; set; }
        [ReportField("限价")]
        public decimal LimitPrice { get; set; }
        [ReportField("规格型号")]
        public string Specs { get; set; }
        /// <summary>
        /// 用量
        /// </summary>
        [ReportField("用量")]
        public decimal Amount { get; set; }
        /// <summary>
        /// MMMSADescription is recomputed from MMMSA through EnumUtil.GetEnumDescription on every
        /// read, so it follows any change to MMMSA and stores no value of its own.
        /// </summary>
        [ReportField("类型")]
        public MMMSA MMMSA { get; set; }
        /// <summary>
        /// 见[MMMSA]属性(枚举定义)
        /// </summary>
        public string MMMSADescription { get { return EnumUtil.GetEnumDescription(this.MMMSA); } }
    }

    /// <summary>
    /// 单位一览表人材机
    /// </summary>
    public class RcjManual
    {
        [ReportField("编号")]
        public string ID { get; set; }

        /// <summary>
        /// RcjManual keeps both a string ID and an int ODR, each with its own caption, so the shown
        /// number and the sort number are separate values.
        /// </summary>
        [ReportField("序号")]
        public int ODR { get; set; }

        [ReportField("名称")]
        public string Name { get; set; }

        [ReportField("单位")]
        public string Unit { get; set; }

        [ReportField("单价")]
        public decimal Price { get; set; }
        [ReportField("备注")]
        public string Memo { get; set; }

        /// <summary>
        /// 用量
        /// </summary>
        [ReportField("用量")]
        public decimal Amount { get; set; }
        [ReportField("级别")]
        public string ManualGrade { get; set; }
        [ReportField("限价")]
        public decimal LimitPrice { get; set; }
        [ReportField("不打印")]
        public bool NotPrint { get; set; }
    }
}
