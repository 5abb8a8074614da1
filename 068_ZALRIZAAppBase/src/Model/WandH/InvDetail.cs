/*
 * Maps a bill-of-quantities line (InvDetail) to INV_Detail, where each line owns a cascading list
 * of InvFound components. It also maps a flat other-cost row (InvCost) and adds an extension that
 * finds child lines by PID in the project cache. Quantities and money sit unrounded in backing
 * fields and are rounded by Digit_Inv_* each time they are read. EvalAmount passes ChangeFormula
 * and Amount to an Eval extension, unless the formula contains the letter "a", in which case
 * Amount is returned unchanged. The hierarchy is held through ID/PID, with Level for depth and ODR
 * for output order, which also gives KeyCode.
 */
using SQLite;
using SQLiteNetExtensions.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.ModelAttributes;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Common.Attribute;
using ZALRIZA.AppBase.Common.Core.Config;
using Newtonsoft.Json;

namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// 清单
    /// </summary>
    [TemplateAttribute("pack://application:,,,/Module.JalleRix;component/Resource/Template/Inventory/", "InvDetail.grid.xaml", "InvDetail.edit.xaml")]
    [Table("INV_Detail"), DebuggerDisplay("{KeyCode} - {Name} - price:{Price} - Total:{Total}")]
    public class InvDetail : AModel, IIdPid, IODR
    {
        /// <summary>
        /// Backing fields hold raw values; the matching getters round on read, so assigning a value
        /// never loses precision.
        /// </summary>
        private string _Unit;
        private decimal _Amount;
        private string _ChangeFormula;

        private decimal _Price;
        private decimal _Total;

        /// <summary>
        /// FixturePrice and DrivePrice round with the total rule Digit_Inv_Total in their getters,
        /// not the Digit_Inv_Price rule that Price uses.
        /// </summary>
        private decimal _FixturePrice;//装置价格
        private decimal _FixtureTotal;//装置合计
        private decimal _DrivePrice;//人的驱动力价格
        private decimal _DriveTotal;//人的驱动力合计

        /// <summary>
        /// 编号，会变动
        /// </summary>
        public string EID { get; set; }

        /// <summary>
        /// 除流水号石外的编号
        /// </summary>
        public string PID { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        public string ItemNumber { get; set; }

        /// <summary>
        /// 与‘工料机’挂钩增加，修改，删除
        /// </summary>
        public string ItemCode { get; set; }

        /// <summary>
        /// Holds a Fee dictionary code; IsNotNullFetchFee only tests this string for null or empty
        /// and does not check that the code exists.
        /// </summary>
        [MetaFieldAttribute(typeof(Fee), ValueMember = "DIC_Code", DisplayMember = "Name", AlwaysQuerySource = true)]
        public string FetchFeeID { get; set; }

        /// <summary>
        /// 取费标识
        /// </summary>

        public bool IsNotNullFetchFee
        {
            get
            {
                return !string.IsNullOrEmpty(this.FetchFeeID);
            }
        }

        /// <summary>
        /// 关联编号
        /// </summary>
        public string RID
        {
            get
            {
                // Falls back to the row's own ID only when Reference is null; an empty-string
                // Reference is returned as is, even though IsNotNullReference treats empty as
                // absent.
                return this.Reference ?? this.ID;
            }
        }

        /// <summary>
        /// 关联ID
        /// </summary>
        public string Reference { get; set; }
        public bool IsNotNullReference
        {
            get
            {
                return !string.IsNullOrEmpty(this.Reference);
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [MetaFieldObjectPropertieAttribute(typeof(MetadataManager), PropertyName = "Material_Unit", AllowNullInput = true, IsTextEditable = true)]
        public string Unit
        {
            get
            {
                return this._Unit;
            }
            set
            {
                // Every assignment rewrites "m2" and "m3" to superscript forms, e.g. "m3" becomes
                // "m³"; null stays null, and the rewrite also hits these substrings inside longer
                // text.
                this._Unit = value?.Replace("m2", "m²").Replace("m3", "m³");
            }
        }

        /// <summary>
        /// 输出单位
        /// </summary>
        public string FUnit
        {
            get
            {
                // Uses the unit of the first component only; the HasFounds guard means a null or
                // empty list returns null instead of throwing.
                if(this.HasFounds)
                    return this.InvFounds.First().Unit;
                return null;
            }
        }
        /// <summary>
        /// 输入工程量
        /// <para>工程量一版由业主提供，为了优化或者计算方便，也允许施工单位预算提供时修改这个值。【CurrentAmount/原始工程量】</para>
        /// </summary>

        public decimal Amount
        {
            get
            {
                // Rounded with the inventory amount rule on each read; EvalAmount builds on this
                // rounded value, not on the raw field.
                return this._Amount.Digit_Inv_Amount();
            }
            set
            {
                this._Amount = value;
            }
        }
        /// <summary>
        /// 工程量是否是百分比
        /// </summary>
        public bool IsAmountPercent { get; set; }

        /// <summary>
        /// 调增工程量公式
        /// </summary>
        [ButtonEditAttribute("BtnCmds.ButtonEditCommand1")]
        public string ChangeFormula
        {
            get
            {
                // A null field is replaced by "*1" and stored on first read, so this getter never
                // returns null; an empty string is kept, because ?? only replaces null.
                return this._ChangeFormula ?? (this._ChangeFormula = "*1");
            }
            set
            {
                this._ChangeFormula = value;
            }
        }
        /// <summary>
        /// 调增后工程量
        /// </summary>
        [Ignore]
        [JsonIgnore]
        public decimal EvalAmount
        {
            get
            {
                // A formula containing "a" (either case) is treated as not directly evaluable
                // here, and the rounded Amount is returned as is; otherwise the formula string and
                // Amount go to Eval, and its result is rounded again with the amount rule.
                if (this.HasA)
                    return this.Amount;
                return this.ChangeFormula.Eval(this.Amount).Digit_Inv_Amount();
            }

        }

        /// <summary>
        /// 是否包含A
        /// </summary>
        public bool HasA
        {
            get
            {
                // The getter above never yields null, so the empty check only catches "". The
                // letter test is case-insensitive, so "A" or "a" anywhere in the formula makes
                // this true.
                return !string.IsNullOrEmpty(this.ChangeFormula) && this.ChangeFormula.ToLower().Contains("a");
            }
        }

        public bool HasASum
        {
            get
            {
                // Unlike the "a" test, "sum" is matched case-sensitively, so "A1+SUM" gives HasA
                // true but HasASum false.
                return this.HasA && this.ChangeFormula.Contains("sum");
            }
        }

        /// <summary>
        /// 排序编号
        /// <para>项目输出时使用的。。。</para>
        /// </summary>
        public int ODR { get; set; }

        /// <summary>
        /// 子条目中最大的排序编号
        /// </summary>
        public int ODRInChilds { get; set; }

        /// <summary>
        /// 阶层
        /// </summary>
        public int Level { get; set; }

        public string KeyCode
        {
            get
            {
                // Builds the key from the output order, e.g. ODR 12 gives "A12" and an unset ODR
                // gives "A0"; the DebuggerDisplay above shows this key.
                return "A" + this.ODR;
            }
        }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get { return this._Price.Digit_Inv_Price(); } set { this._Price = value; } }
        /// <summary>
        /// 合价
        /// </summary>
        public decimal Total { get { return this._Total.Digit_Inv_Total(); } set { this._Total = value; } }


        /// <summary>
        /// 限价，计算合价时，清单单价不能超过这个数据
        /// </summary>
        public decimal LimitPrice { get; set; }

        public bool Contract { get; set; }



        /// <summary>
        /// 装置单价
        /// </summary>
        public decimal FixturePrice { get { return this._FixturePrice.Digit_Inv_Total(); } set { this._FixturePrice = value; } }
        /// <summary>
        /// 装置合计
        /// </summary>
        public decimal FixtureTotal { get { return this._FixtureTotal.Digit_Inv_Total(); } set { this._FixtureTotal = value; } }

        /// <summary>
        /// 人的驱动力单价
        /// </summary>
        public decimal DrivePrice { get { return this._DrivePrice.Digit_Inv_Total(); } set { this._DrivePrice = value; } }

        /// <summary>
        /// 人的驱动力合计
        /// </summary>
        public decimal DriveTotal { get { return this._DriveTotal.Digit_Inv_Total(); } set { this._DriveTotal = value; } }

        /// <summary>
        /// 施工方法
        /// </summary>
        public string ShiGongFangFa { get; set; }
        /// <summary>
        /// 工序
        /// </summary>
        public string GongXu { get; set; }
        /// <summary>
        /// 主要专业
        /// </summary>
        public string MainTechCode { get; set; }
        /// <summary>
        /// 备链
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// OtherPrice and OtherTotal are auto-properties and are returned unrounded, unlike Price
        /// and Total.
        /// </summary>
        public decimal OtherPrice { get; set; }

        public decimal OtherTotal { get; set; }

        public string WorkContent { get; set; }//工作内容

        public string GuiGeXingHao { get; set; }//规格型号
        public string Feature { get; set; }//特征
        /// <summary>
        /// 人工工日数
        /// <para>用于查询，显示</para>
        /// </summary>
        public decimal ManualNum { get; set; }
        /// <summary>
        /// 材料工日数
        /// <para>用于查询，显示</para>
        /// </summary>
        public decimal MaterialNum { get; set; }
        /// <summary>
        /// 机械台班数
        /// <para>用于查询，显示</para>
        /// </summary>
        public decimal MachineNum { get; set; }

        /// <summary>
        /// 打印格式
        /// </summary>
        [MetaFieldObjectPropertieAttribute(typeof(MetadataManager), PropertyName = "InvDetail_Print")]
        public string Print { get; set; }

        /// <summary>
        /// 分组类型：建安费用分部工程分类，单项工程
        /// </summary>
        [MetaFieldObjectPropertieAttribute(typeof(MetadataManager), PropertyName = "InvGroup_Types")]
        public string GroupType { get; set; }

        /// <summary>
        /// 建安费用分部工程分类  
        /// </summary>
        [MetaFieldObjectPropertieAttribute(typeof(MetadataManager), PropertyName = "InvGroup_JAFenLie")]
        public string JianAnFeiLei { get; set; }

        /// <summary>
        /// 建安费用工程一览
        /// </summary>
        [MetaFieldObjectPropertieAttribute(typeof(MetadataManager), PropertyName = "InvGroup_GongChengYiMin")]
        public string GongChengYiMin { get; set; }

        /// <summary>
        /// 组成部分
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public virtual List<InvFound> InvFounds { get; set; }

        /// <summary>
        /// 是否存在“组成部分”
        /// </summary>
        public bool HasFounds
        {
            get
            {
                // False both when the list is null, for example when the relation was not loaded,
                // and when it is empty; FUnit depends on this guard.
                return this.InvFounds != null && this.InvFounds.Count > 0;
            }
        }

        /// <summary>
        /// 是否运行这条数据被删除
        /// </summary>
        public bool AllowDelete { get; set; }
        /// <summary>
        /// 清单类别（项目、分组）
        /// </summary>
        [MetaField(typeof(INVType), EnumMetaTo = MetaFieldAttribute.EnumMetaType.ToOptionKey)]
        public INVType InvType { get; set; }
        /// <summary>
        /// 清单类别
        /// </summary>
        public enum INVType
        {
            /// <summary>
            /// 项目
            /// </summary>
            [Description("项目")]
            InvMaster = 1,
            /// <summary>
            /// 分组(子单位工程)
            /// </summary>
            [Description("分组(子单位工程)")]
            InvGroup = 5,
            /// <summary>
            /// 清单
            /// </summary>
            [Description("清单")]
            InvDetail = 0,
            /// <summary>
            /// These explicit numbers are the values persisted for InvType, so saved rows depend on
            /// them staying fixed; because InvDetail is 0, a row whose InvType was never set reads
            /// as InvDetail.
            /// </summary>
            [Description("RcjMaterialBack")]
            RcjMaterialBack = 7,
            [Description("ProjectMoney")]
            ProjectMoney = 9,
            [Description("Group")]
            Group = 11,
            [Description("分类")]
            分类 = 13,
            [Description("others")]
            others = 15,
            [Description("Engineering")]
            Engineering = 17,
            Table = 19,
            cost = 21,
            quota = 23,
            分部分项 = 25,
            分部分项清单 = 27,
            多项合一合计 = 29,
            定额 = 31,
            按工程项目计 = 33,
            措施清单 = 35,
            流水项 = 37,
            清单分组 = 39,
            组成部件 = 41
        }
    }


    #region 其他项目费

    /// <summary>
    /// Links to a parent only through the PID string with no foreign key or relation attribute, so
    /// no cascade applies to these rows.
    /// </summary>
    [Table("INV_Cost")]
    public class InvCost : AModel
    {
        public string PID { get; set; }

        public string ItemCode { get; set; }

        public string Name { get; set; }

        public string Unit { get; set; }
        public decimal Price { get; set; }

        public decimal DrivePrice { get; set; }

        public decimal SubPrice { get; set; }

        public string Memo { get; set; }

        /// <summary>
        /// 排序编号
        /// <para>项目输出时使用的。。。</para>
        /// </summary>
        public int ODR { get; set; }

        /// <summary>
        /// 打印格式
        /// </summary>
        public string Print { get; set; }

        /// <summary>
        /// 公式
        /// </summary>
        public string Formula { get; set; }

        /// <summary>
        /// 阶层
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// 费率
        /// </summary>
        public decimal FeiLv { get; set; }

        /// <summary>
        /// 公式Key
        /// </summary>
        public string FormulaKey { get; set; }

    }
    #endregion

    /// <summary>
    /// 其他数据
    /// </summary>
    public static class InvDetailExtensions
    {
        /// <summary>
        /// 是否包含子条目
        /// </summary>
        /// <returns></returns>
        public static bool HasChild(this InvDetail invDetail)
        {
            // Returns true when any cached InvDetail has a PID equal to this row's ID. It needs
            // ProjectBase.Instance to have a loaded project, ignores InvFounds entirely, and with
            // a null ID matches every row whose PID is null.
            return ProjectBase.Instance.DbProject.dbCache.Items<InvDetail>(m => m.PID == invDetail.ID).Count() != 0;
        }
    }
}
