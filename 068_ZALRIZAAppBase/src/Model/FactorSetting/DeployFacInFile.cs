/*
 * Declares the table-mapped model classes for factor settings: templates, fee expressions and
 * their arguments, a fee dictionary, fee summaries with their fee items, and a template-to-fee
 * link. Every class derives from AModel, and its Table attribute binds it to a SQLite table. Most
 * classes also carry a Template attribute that names a grid layout file. FacFee and FacFeeItem are
 * the only pair joined through SQLiteNetExtensions relation attributes. The other classes refer to
 * each other only through plain string columns such as FAC_Template_ID, FAC_Template_Type,
 * DIC_Code and Deploy_ID. The enum-typed properties are marked Ignore and are computed from stored
 * strings, so they never become columns.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SQLite;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Common.Attribute;
using AlriVik.Infrastucture;
using ZALRIZA.AppBase.Common.Core.Config;

namespace ZALRIZA.AppBase.Model.FactorSetting
{
    /// <summary>
    /// 模板说明
    /// 1.主键为主编号
    /// 2.子表编号为FAC_Template_ID
    /// </summary>
    [Table("FAC_Tem")]//如果需要更改模块,必须添加项目键值
    public class FACTem : AModel
    {
        public string Name { get; set; }
        public string Remark { get; set; }
    }

    /// <summary>
    /// 定额数据模板
    /// </summary>
    [Table("FAC_Template")]//如果需要更改模块,必须添加项目键值
    [Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/FactorSetting/", "GLBTemplate.grid.xaml", null)]
    public class FACTemplate : AModel
    {
        /// <summary>
        /// 表ID值,例如Fac_Fee,Fac_Nature
        /// </summary>
        public string Tem_ID { get; set; }
        /// <summary>
        /// Group is stored as free text, and GroupEx derives the enum from it on every read.
        /// </summary>
        public string Group { get; set; }

        /// <summary>
        /// The value 0 is the fallback that GroupEx returns for any text it does not recognise.
        /// </summary>
        public enum FACTemplateGroup
        {
            None = 0,
            [Description("取费")]
            Fee = 1,
            [Description("材料")]
            Material = 2,
            [Description("配合比")]
            Assort = 3
        }
        /// <summary>
        /// 分组枚举类
        /// </summary>
        [Ignore]
        public FACTemplateGroup GroupEx
        {
            get
            {
                // Matching is exact and case-sensitive. Group "Fee" gives Fee; "fee", an empty
                // string or null falls through to default and gives None.
                switch (Group)
                {
                    case "Fee":
                        return FACTemplateGroup.Fee;
                    case "材料":
                        return FACTemplateGroup.Material;
                    case "配合比":
                        return FACTemplateGroup.Assort;
                    default:
                        return FACTemplateGroup.None;
                }
            }
        }

        public string Type { get; set; }
        public string Name { get; set; }

        [Field(FieldControlType = FieldControlType.MultilineTextBox)]
        public string Remark { get; set; }

        public int ODR { get; set; }
    }

    /// <summary>
    /// 取费表达式
    /// </summary>
    [DebuggerDisplay("{Name} {Type} {Value}")]
    [Table("FEE_Tem_Deploy")]
    [Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/FactorSetting/", "FeeTemDeploy.grid.xaml", null)]
    public class FeeTemDeploy : AModel, IIdPid, IODR
    {
        public string PID { get; set; }
        public string FAC_Template_Type { get; set; }

        public enum TemDeployType
        {
            None = 0,
            [Description("人工")]
            Manual = 1,
            [Description("材料")]
            Material = 2,
            [Description("机械")]
            Machine = 3,
            [Description("取费")]
            FetchFee = 4,
            TemDeploy = 5,
        }
        /// <summary>
        /// Ignore keeps this computed property out of the FEE_Tem_Deploy table, so only Type is
        /// persisted.
        /// </summary>
        [Ignore]
        public TemDeployType TypeEx
        {
            get
            {
                // The switch compares the stored label text, not the enum names. Type "机械" gives
                // Machine, but Type "Machine" gives None.
                switch (Type)
                {
                    case "人工":
                        return TemDeployType.Manual;
                    case "取费":
                        return TemDeployType.FetchFee;
                    case "材料":
                        return TemDeployType.Material;
                    case "机械":
                        return TemDeployType.Machine;
                    default:
                        return TemDeployType.None;
                };
            }
        }
        /// <summary>
        /// DebuggerDisplay shows Name, Type and Value in the debugger, so these three identify a
        /// row there.
        /// </summary>
        public string Name { get; set; }
        public string Value { get; set; }


        [Field(FieldControlType = FieldControlType.MultilineTextBox)]
        public string Remark { get; set; }


        /// <summary>
        /// Enable is kept as a string column, not a bool, so callers compare its text.
        /// </summary>
        public string Enable { get; set; }

        public int ODR { get; set; }
        public string Type { get; set; }
        public int ODRInChilds { get; set; }
        public int Level { get; set; }
    }

    /// <summary>
    /// 取费表达式参数
    /// </summary>
    [DebuggerDisplay("{TargetName}")]
    [Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/FactorSetting/", "FeeTemArgs.grid.xaml", null)]
    [Table("FEE_Tem_Args")]
    public class FeeTemArgs : AModel
    {
        public string Deploy_ID { get; set; }
        public string FAC_Template_Type { get; set; }
        /// <summary>
        /// 目标值
        /// </summary>
        public decimal TargetValue { get; set; }
        /// <summary>
        /// 目标名称
        /// </summary>
        public string TargetName { get; set; }
        /// <summary>
        /// 目标ID
        /// </summary>
        public string TargetID { get; set; }
        /// <summary>
        /// 定额工料主表字段
        /// </summary>
        public string TargetField { get; set; }
        public int ODR { get; set; }

        [Field(FieldControlType = FieldControlType.MultilineTextBox)]
        public string Remark { get; set; }
    }

    /// <summary>
    /// The class name DIC differs from its table, so rows of this type are read from and written to
    /// DIC_Fee.
    /// </summary>
    [Table("DIC_Fee")]
    [Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/FactorSetting/", "DICFee.grid.xaml", null)]
    public class DIC : AModel
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Remark { get; set; }
        public int ODR { get; set; }
        public string FAC_Template_Type { get; set; }
    }

    /// <summary>
    /// 费用汇总表
    /// </summary>
    [Table("FEE_Fee")]
    [Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/FactorSetting/", "Fee.grid.xaml", null)]
    public class FacFee : AModel
    {
        /// <summary>
        ///字典编码
        /// </summary>
        public string DIC_Code { get; set; }
        /// <summary>
        /// 当前模板类型
        /// </summary>
        public string FAC_Template_ID { get; set; }

        [Field(DisplayName = "名称")]
        public string Name { get; set; }

        /// <summary>
        /// The three coefficients are strings, not numbers, so any arithmetic on them needs parsing
        /// first.
        /// </summary>
        [Field(DisplayName = "人工系数")]
        public string RGModulus { get; set; }
        [Field(DisplayName = "材料系数")]
        public string CLModulus { get; set; }
        [Field(DisplayName = "机械系数")]
        public string JXModulus { get; set; }

        /// <summary>
        /// With cascade All, the extension's WithChildren and recursive operations carry inserts,
        /// reads and deletes through to FeeItems. A plain Get leaves this list unfilled.
        /// </summary>
        [SQLiteNetExtensions.Attributes.OneToMany(CascadeOperations = SQLiteNetExtensions.Attributes.CascadeOperation.All)]
        public virtual List<FacFeeItem> FeeItems { get; set; }

        /// <summary>
        /// 对应子项类型
        /// </summary>
        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "Fee_Type", DisplayName = "类型")]
        public string Type { get; set; }

        [Field(DisplayName = "打印")]
        public bool Print { get; set; }

        [Field(DisplayName = "备注")]
        public string Memo { get; set; }

        public int ODR { get; set; }
    }

    [DebuggerDisplay("{Name}")]
    [Table("FEE_FeeItem")]
    [Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/FactorSetting/", "FeeItem.grid.xaml", null)]
    public class FacFeeItem : AModel, IIdPid, IODR
    {
        /// <summary>
        /// Fee_ID is the foreign key that links each item to its FacFee, and both FeeItems and Fee
        /// are resolved through it. The Column attribute pins the column name to Fee_ID.
        /// </summary>
        [SQLiteNetExtensions.Attributes.ForeignKey(typeof(FacFee)), Column("Fee_ID")]
        public string Fee_ID { get; set; }
        /// <summary>
        /// 存储当前的模块类型
        /// </summary>
        public string FAC_Template_ID { get; set; }
        /// <summary>
        /// 当前费用类型
        /// </summary>
        public string DIC_Code { get; set; }

        /// <summary>
        /// The qualified name picks the NotNull attribute from the AlriVik namespace, not SQLite's
        /// NotNull, which is also in scope through the using directives.
        /// </summary>
        [AlriVik.Common.Attribute.NotNull]
        public string Name { get; set; }
        public string PID { get; set; }

        public string Code { get; set; }
        /// <summary>
        /// Formula is edited through a button editor bound to the command path
        /// "BtnCmds.ButtonEditCommand1".
        /// </summary>
        [ButtonEdit("BtnCmds.ButtonEditCommand1")]
        public string Formula { get; set; }
        /// <summary>
        /// Obsolete only raises compiler warnings at use sites. The property is still mapped and
        /// stored as a column.
        /// </summary>
        [Obsolete]
        public string RatioName { get; set; }

        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "FeeItem_Unit")]
        public string Unit { get; set; }
        /// <summary>
        /// Ratio holds a decimal value, while RatioFormula keeps the text it relates to. The two
        /// are stored independently and nothing here keeps them in step.
        /// </summary>
        public string RatioFormula { get; set; }
        public decimal Ratio { get; set; }


        /// <summary>
        /// 用于单条FEE计算外加参数的ID
        /// </summary>
        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "GljTypeToMaterSource", ValueMember = "Code", DisplayMember = "Name")]
        public long FreeBase { get; set; }

        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "FeeItem_Print")]
        public string Print { get; set; }
        public int ODR { get; set; }
        public int ODRInChilds { get; set; }
        public int Level { get; set; }


        /// <summary>
        /// 建议字段,前一个使用
        /// </summary>
        public string FormulaCode { get; set; }
        /// <summary>
        /// 后一个使用
        /// </summary>
        public string FormulaExpression { get; set; }
        /// <summary>
        /// ManyToOne fills Fee from Fee_ID when the row is loaded with children. It is the reverse
        /// side of FacFee.FeeItems.
        /// </summary>
        [SQLiteNetExtensions.Attributes.ManyToOne]
        public virtual FacFee Fee { get; set; }
    }

    /// <summary>
    /// 费用模板-含费用列表
    /// </summary>
    [Table("FEE_Template_Mid")]//如果需要更改模块,必须添加项目键值
    [Template("pack://application:,,,/Module.JalleRix;component/Resource/Template/FactorSetting/", "FEE_Template_Mid.grid.xaml", null)]
    public class FacFeeTemplateMid : AModel
    {
        /// <summary>
        /// 模板ID
        /// </summary>
        public string FAC_Template_ID { get; set; }

        /// <summary>
        /// 当前费用类型
        /// </summary>
        public string DIC_Code { get; set; }
        /// <summary>
        /// 费名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 是否显示列
        /// </summary>
        public bool ShowColumn { get; set; }

        public int ODR { get; set; }
    }
}
