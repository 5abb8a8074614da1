/*
 * Three classes implement IReportOption and hold only settings, with no logic. Attributes describe
 * each setting: Field gives a display name and sometimes a tooltip, MetaFieldObjectPropertie names
 * a MetadataManager property, and MetaField points at the INVType enum. UserOption either sets
 * IsOption or gives a Mapping. Several settings come in pairs of a bool switch and a string
 * caption.
 */
using System.Diagnostics;
using AlriVik.Infrastucture.Common;
using ZALRIZA.AppBase.Common.Core.Config;
using Newtonsoft.Json;

namespace ZALRIZA.AppBase.Model.Report
{
    using AlriVik.Common.Attribute;

    [DebuggerDisplay("GroupType:{GroupType} - InvType:{InvType}")]
    public class InvDetailOption : IReportOption
    {
        /// <summary>
        /// MinLevel and MaxLevel both use the UserOption Mapping "Level". Their tooltips say
        /// printing starts at MinLevel, with level 0 being the list group, and that levels after
        /// MaxLevel are not printed.
        /// </summary>
        [UserOption(Mapping = "Level")]
        [Field(DisplayName = "开始级别", ToolTip = "从指定的级别开始打印,0级为清单分组")]
        public int MinLevel { get; set; }
        [UserOption(Mapping = "Level")]
        [Field(DisplayName = "结束级别", ToolTip = "打印到指定的级别停止，后续级别不打印")]
        public int MaxLevel { get; set; }

        /// <summary>
        /// FetchFeeID and Level have no UserOption attribute, unlike the switches further down.
        /// </summary>
        public string FetchFeeID { get; set; }
        [Field(DisplayName = "级别")]
        public int Level { get; set; }

        /// <summary>
        /// Print, GroupType, JianAnFeiLei and GongChengYiMin are plain strings, each tied by its
        /// attribute to a named MetadataManager property rather than to an enum.
        /// </summary>
        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "InvDetail_Print", DisplayName = "打印")]
        public string Print { get; set; }



        /// <summary>
        /// 清单 或 含量(GC:工程 YC:移民 CB:成本 ？：其它)
        /// </summary>
        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "InvGroup_Types", DisplayName = "工程类型")]
        public string GroupType { get; set; }

        /// <summary>
        /// 建安分类(厂内、场地) 对应的清单分类名:CNGC（厂内）、CDGC（场地）
        /// </summary>
        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "InvGroup_JAFenLie", DisplayName = "建安分类")]
        public string JianAnFeiLei { get; set; }

        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "InvGroup_GongChengYiMin", DisplayName = "工程或移民")]
        public string GongChengYiMin { get; set; }
        /// <summary>
        /// 清单子项类型（工程量清单或含量清单）
        /// </summary>
        [MetaField(typeof(ZALRIZA.AppBase.Model.WandH.InvDetail.INVType), DisplayName = "清单类型")]
        public ZALRIZA.AppBase.Model.WandH.InvDetail.INVType InvType { get; set; }
        /// <summary>
        /// 打印零星费用
        /// </summary>
        [UserOption(IsOption = true)]
        [Field(DisplayName = "列零星费用")]
        public bool PrintLx { get; set; }

        /// <summary>
        /// LxDisplay is the caption text that goes with the PrintLx switch above; the same
        /// bool-plus-string pairing repeats for PerInvType, PerInvTypeParent and PerInvGroupSum.
        /// </summary>
        [UserOption(IsOption = true)]
        [Field(DisplayName = "零星费用显示为")]
        public string LxDisplay { get; set; }

        /// <summary>
        /// Per its tooltip, InvGroupBreak starts each list group on a new page.
        /// </summary>
        [UserOption(IsOption = true)]
        [Field(DisplayName = "分组打印", ToolTip = "每组清单(清单组)都另一起页打印")]
        public bool InvGroupBreak { get; set; }

        [UserOption(IsOption = true)]
        [Field(DisplayName = "列本组合计", ToolTip = "每组清单(清单组)末尾增加一行合计,合计的名称通过 【本组合计显示为】设置")]
        public bool PerInvType { get; set; }
        [UserOption(IsOption = true)]
        [Field(DisplayName = "本组合计显示为")]
        public string PerInvTypeDisplay { get; set; }

        [UserOption(IsOption = true)]
        [Field(DisplayName = "列总合计")]
        public bool PerInvTypeParent { get; set; }
        [UserOption(IsOption = true)]
        [Field(DisplayName = "总合计显示为")]
        public string PerInvTypeParentDisplay { get; set; }

        [UserOption(IsOption = true)]
        [Field(DisplayName = "列清单组合计")]
        public bool PerInvGroupSum { get; set; }
        [UserOption(IsOption = true)]
        [Field(DisplayName = "清单组合计显示为")]
        public string PerInvGroupSumDisplay { get; set; }
        /// <summary>
        /// 是否显示总承包合同信息
        /// </summary>
        [UserOption(IsOption = true)]
        [Field(DisplayName = "显示总价承包信息")]
        public bool ShowContract { get; set; }
    }

    /// <summary>
    /// Shares FetchFeeID, Level, GroupType, JianAnFeiLei, GongChengYiMin and InvType with
    /// InvDetailOption, but the two have no common base other than IReportOption, so each class
    /// must be changed on its own. EndUserMaterials has no initializer and is null until set.
    /// </summary>
    public class InvFeeFormulaOption : IReportOption
    {
        /// <summary>
        /// 汇总取费级别
        /// </summary>
        public string FetchFeeID { get; set; }

        [Field(DisplayName="级别")]
        public int Level { get; set; }

        /// <summary>
        /// 清单 或 含量(GC:工程 YC:移民 CB:成本 default:其它)
        /// </summary>
        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "InvGroup_Types",DisplayName="工程类型")]
        public string GroupType { get; set; }

        /// <summary>
        ///  (厂内、场地) 对应的清单分类名:CNGC（厂内）、CDGC（场地）
        /// </summary>
        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "InvGroup_JAFenLie", DisplayName = "建安分类")]
        public string JianAnFeiLei { get; set; }

        [MetaFieldObjectPropertie(typeof(MetadataManager), PropertyName = "InvGroup_GongChengYiMin", DisplayName = "工程或移民")]
        public string GongChengYiMin { get; set; }

        /// <summary>
        /// 清单子项类型（工程量清单或含量清单）
        /// </summary>
        [MetaField(typeof(ZALRIZA.AppBase.Model.WandH.InvDetail.INVType), DisplayName = "清单类型")]
        public ZALRIZA.AppBase.Model.WandH.InvDetail.INVType InvType { get; set; } 

        /// <summary>
        /// 合并重复的单价打印
        /// </summary>
        [UserOption(IsOption = true)]
        [Field(DisplayName="合并打印重复单价")]
        public bool IsRepeatPrint { get; set; }
        /// <summary>
        /// Each of these Is... flags is a bool that defaults to false, so a new option object
        /// starts with every one of these switches off.
        /// </summary>
        [UserOption(IsOption = true)]
        [Field(DisplayName = "不显取费的费率")]
        public bool IsNotPrintFeeRadio { get; set; }
        [UserOption(IsOption = true)]
        [Field(DisplayName = "不打印工料机")]
        public bool IsNotPrintRcj { get; set; }
        [UserOption(IsOption = true)]
        [Field(DisplayName = "不打印价差明细")]
        public bool IsNotPrintJc { get; set; }
        [UserOption(IsOption = true)]
        [Field(DisplayName = "交换单价和数量位置")]
        public bool IsChangePriceAmount { get; set; }
        [UserOption(IsOption = true)]
        [Field(DisplayName = "合并合计单元格")]
        public bool IsMergedSumCell { get; set; }
        [UserOption(IsOption = true)]
        [Field(DisplayName = "合计行打印在最后")]
        public bool IsMoveSumRowToLast { get; set; }
        [UserOption(IsOption = true)]
        [Field(DisplayName = "打印单价行")]
        public bool IsPrintPriceRow { get; set; }
        [UserOption(IsOption = true)]
        [Field(DisplayName = "单价行打印在最后")]
        public bool IsPriceRowToLast { get; set; }

        /// <summary>
        /// 手动的材料
        /// </summary>
        [UserOption(IsOption = true)]
        [ButtonEdit(DisplayName = "手动汇总材料",ShowText=false)]
        public System.Collections.Generic.Dictionary<string,System.Collections.Generic.List<string>> EndUserMaterials { get; set; }
    }

    /// <summary>
    /// IsUsed and IsMachineDayWork carry UserOption(IsOption = true), while MasterGive has only a
    /// Field attribute, so it is not marked as an end-user option.
    /// </summary>
    public class RcjMachineOption : IReportOption
    {
        /// <summary>
        /// 用到的机械
        /// </summary>
        [UserOption(IsOption = true)]
        [Field(DisplayName = "用到的机械")]
        public bool IsUsed { get; set; }
        [UserOption(IsOption = true)]
        [Field(DisplayName = "含计日工机械")]
        public bool IsMachineDayWork { get; set; }


        /// <summary>
        /// 甲供机械
        /// </summary>
        [Field(DisplayName = "打印甲供机械")]
        public bool MasterGive { get; set; }
    }
}
