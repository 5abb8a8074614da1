/*
 * Classifies data rows as a [Flags] bit set over long. Most members are single bits, so values can
 * be combined and tested with bitwise AND. Members from bit 32 up are written with 1L so the shift
 * is done in 64 bits. FeeFormula.DataType returns one of these values, and CalculateView switches
 * on exact values.
 */
using System;
using System.ComponentModel;

namespace ZALRIZA.AppBase.Common
{
    /// <summary>
    /// 数据类别
    /// </summary>
    [Flags]
    public enum MMMSA : long
    {
        None = 0,
        [Description("人工")]
        Manual = 1,
        [Description("材料")]
        Material = 2,
        [Description("机械")]
        Machine = 4,
        [Description("其它费用")]
        FQT = 8,
        [Description("配合比")]
        Assort = 16,
        [Description("中间单价")]
        Semi = 32,
        [Description("中间单价定额")]
        SemiFoundation = 64,
        [Description("定额")]
        Foundation=128,
        [Description("自编定额")]
        AdFoundation=256,
        [Description("取费")]
        FetchFee = 512,
        [Description("清单")]
        Inventory = 1024,
        [Description("清单树")]
        InventoryTree = 2048,
        [Description("电")]
        Electric = 4096,
        [Description("风")]
        Wind = 8192,
        [Description("水")]
        Water = 16384,
        [Description("D取暖系统运行")]
        D取暖系统运行 = 32768,
        [Description("DS教学科研")]
        DS教学科研 = 65536,
        [Description("S损益")]
        S损益 = 131072,
        [Description("M")]
        M = 262144,
        [Description("MMMS")]
        MMMS = 524288,
        [Description("E")]
        E = 1048576,
        [Description("辅")]
        辅 = 2097152,
        All = 1 << 22,
        Assistant = 1 << 23,
        BasePrice = 1 << 24,
        RcjBasePrice = 1 << 25,
        RcjMachine = 1 << 26,
        clF = 1 << 27,
        MachineMan = 1 << 28,
        Device = 1 << 29,
        台班借用 = 1 << 30,
        辅助工日 = 1 << 31,
        /// <summary>
        /// Combined masks: RCJ = 1|2|4 = 7 and MachineAndMan = 4|1 = 5, so a switch case on Machine
        /// alone matches neither.
        /// </summary>
        RCJ = Manual | Material | Machine,
        MachineAndMan = Machine | Manual,
        未计材料 = 1L << 32,
        公共机路库 = 1L << 33,
        公共数据库或临时 = 1L << 34,
    }
}
