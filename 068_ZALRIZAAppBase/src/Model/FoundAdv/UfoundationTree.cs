/*
 * Two groups of model types share this file. Under FoundAdv, a foundation tree node keeps a list
 * of ration rows, a ration detail type serves as a plain IModel, and UFoundationTreeUnionRation
 * merges node and ration fields into one flat row that is mapped to a SQLite table and given a
 * grid template. Under Report, FeeFormula is a flat fee-formula row with report captions,
 * FReportTemplate names a template, and FReportBody stores a report's binary content together with
 * a reference to its template. None of these types calls another; they are linked only through
 * properties.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Common;
using AlriVik.Common.Attribute;
using AlriVik.Infrastucture.Interface;

namespace ZALRIZA.AppBase.Model.FoundAdv
{
    public partial class UFoundationTree
    {
        public UFoundationTree()
        {
            // Here the children are held in a List rather than a HashSet, so the same ration
            // object can be added twice and insertion order is kept.
            this.UFoundationTreeRation = new List<UFoundationTreeRation>();
        }
        public long ID { get; set; }
        public Nullable<long> PID { get; set; }
        public long FoundationID { get; set; }
        public string TreeCode { get; set; }
        public string Name { get; set; }
        public string Range { get; set; }
        public string Memo { get; set; }
        public Nullable<long> ODR { get; set; }
    
        public virtual List<UFoundationTreeRation> UFoundationTreeRation { get; set; }
    }

    public partial class UFoundationTreeRation
    {
        public UFoundationTreeRation()
        {
        }
        public  long FoundationTreeID { get; set; }
        public  long FoundationID { get; set; }
        public string RationCode { get; set; }
        public string UCode { get; set; }
        public string Name { get; set; }
        public string Spell { get; set; }
        public string Unit { get; set; }
        public string NumberSort { get; set; }
        public decimal Number { get; set; }
        public decimal Price { get; set; }
        public int ODR { get; set; }
        public Nullable<long> FreeID { get; set; }
    }

    [DebuggerDisplay("{UDetailCode} {Name} {Amount}  {Team}")]
    public partial class UFoundationTreeRationDetail : IModel
    {
        public long ID { get; set; }
        public long FoundationID { get; set; }
        public string RationCode { get; set; }
        public string FoundationTreeRationUCode { get; set; }
        public string DetailCode { get; set; }
        public string UDetailCode { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public string Unit { get; set; }
        public decimal Amount { get; set; }
        public string Team { get; set; }
        public string AuxiInfo { get; set; }
        public int GljType { get; set; }
    }

    [DebuggerDisplay("{Name} {UCode} {Number}")]
    [Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/Found/", "FoundAdv.grid.xaml", null)]
    [Table("UFoundationTreeUnionRation")]
    public partial class UFoundationTreeUnionRation : AModel, IIdPid, IODR
    {
        /// <summary>
        /// NewID is a long but PID is a string, so any parent match on this row is a text
        /// comparison, not a numeric one.
        /// </summary>
        public long NewID { get; set; }
        public string PID { get; set; }
        public long FoundationID { get; set; }
        public string TreeCode { get; set; }
        public string RationCode { get; set; }
        public string UCode { get; set; }
        public string Name { get; set; }
        public string Spell { get; set; }
        public string Unit { get; set; }
        public string NumberSort { get; set; }
        public decimal Number { get; set; }
        public decimal Price { get; set; }
        public string Range { get; set; }
        public string Memo { get; set; }
        public Nullable<long> FreeID { get; set; }
        public int ODR { get; set; }
        /// <summary>
        /// ODR, ODRInChilds and Level are plain ints, so a row created without them reads 0 for
        /// each.
        /// </summary>
        public int ODRInChilds { get; set; }
        public int Level { get; set; }
        public string Type { get; set; }

        /// <summary>
        /// Builds a label from RationCode and Name. With RationCode "A1" and Name "Pipe" it returns
        /// "[A1] Pipe". With a null or empty RationCode the code part is "", and string.Join still
        /// inserts the separator, which gives " Pipe" with a leading space. A null Name is joined
        /// as empty, so RationCode "A1" alone gives "[A1] ".
        /// </summary>
        public string RationCodeName
        {
            get
            {
                string code = string.IsNullOrEmpty(RationCode) ? "" : "[" + RationCode + "]";
                return string.Join(" ", code, Name);
            }
        }
    }
}

namespace ZALRIZA.AppBase.Model.Report
{
    using AlriVik.Common.Attribute;
    using AlriVik.Infrastucture.Interface;

    /// <summary>
    /// 费用公式单表
    /// </summary>
    [DebuggerDisplay("Code:{Code} Name:{Name} FreeBase:{FreeBase} Level:{Level}")]
    public class FeeFormula : AModel , IIdPid, IODR
    {
        /// <summary>
        /// PID is a string parent key. Most properties carry a ReportField caption; RcjCode, PID,
        /// ODRInChilds, Parent and Tag have none.
        /// </summary>
        public string PID { get; set; }
        /// <summary>
        /// 费用公式的人材机编号属性，在展开人材机时判断是否展开
        /// </summary>
        public string RcjCode { get; set; }

        /// <summary>
        /// 费用用于报表中显示
        /// </summary>
        [ReportField("打印编号")]
        public string Code { get; set; }
        [ReportField("关键字")]
        public string FeeKey { get; set; }
        [ReportField("名称")]
        public string Name { get; set; }
        [ReportField("单位")]
        public string Unit { get; set; }
        /// <summary>
        /// 基数代码
        /// </summary>
        [ReportField("取费公式(编号)")]
        public string Formula { get; set; }
        /// <summary>
        /// 基数显示名称
        /// </summary>
        [ReportField("取费公式(名称)")]
        public string FormulaRes { get; set; }

        /// <summary>
        /// 费率名称
        /// </summary>
        [ReportField("费率名称")]
        public string RatioName { get; set; }
        /// <summary>
        /// 费率值
        /// </summary>
        [ReportField("费率值")]
        public decimal Ratio { get; set; }
        /// <summary>
        /// SubAmount, Price and SubPrice are separate stored decimals; this class does not compute
        /// SubPrice from the other two, so whatever fills the row must keep them consistent.
        /// </summary>
        [ReportField("数量")]
        public decimal SubAmount { get; set; }
        [ReportField("单价")]
        public decimal Price { get; set; }
        [ReportField("合价")]
        public decimal SubPrice { get; set; }
        [ReportField("人材机归属")]
        public long FreeBase { get; set; }
        /// <summary>
        /// 打印方式
        /// </summary>
        [ReportField("是否打印")]
        public string Print { get; set; }
        /// <summary>
        /// 其它费用名称是计算基数名称的一部分
        /// </summary>
        [ReportField("是取费公式")]
        public bool IsFeeFormula { get; set; }

        [ReportField("备注")]
        public string Memo { set; get; }

        [ReportField("规格型号")]
        public string Specs { get; set; }

        [ReportField("级别")]
        public int Level { get; set; }

        [ReportField("排序")]
        public int ODR {
            get;
            set;
        }
        public int ODRInChilds { get; set; }
        /// <summary>
        /// Parent and Tag are typed as object, so any value can be attached and readers must cast
        /// it; Parent is virtual, so a subclass can override it.
        /// </summary>
        public virtual object Parent { get; set; }
        public Object Tag { get; set; }
    }

    [Route("api/ReportTemplate")]
    public class FReportTemplate
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public bool IsReport { get; set; }
    }

    [Route("api/report")]
    [Template("pack://application:,,,/Module.ReportXlsx;component/Resource/Template/", "reportBody.tree.grid.xaml", null)]
    public class FReportBody : IModel
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string PCode { get; set; }

        /// <summary>
        /// The MetaField attribute ties FReportTemplateID to FReportTemplate, naming its Name and
        /// ID members; the string ID field and the FReportTemplate reference are separate
        /// properties and are not kept in step here.
        /// </summary>
        [MetaField(typeof(FReportTemplate), null, "Name", "ID")]
        public string FReportTemplateID { get; set; }
        public FReportTemplate FReportTemplate { get; set; }

        public string Name { get; set; }
        public bool IsReport { get; set; }

        /// <summary>
        /// Thumbnail, Doc and Properties are raw byte arrays whose format is not stated here; all
        /// three are null until set.
        /// </summary>
        public byte[] Thumbnail { get; set; }
        public byte[] Doc { get; set; }
        public byte[] Properties { get; set; }

        public int ProjectX { get; set; }
        public int ODR { get; set; }
        public string Remark { get; set; }
        public string CreateUser { get; set; }
        /// <summary>
        /// CreateTime is a non-nullable DateTime, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
