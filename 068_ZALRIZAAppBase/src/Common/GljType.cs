/*
 * Categories a fee row's FreeBase can hold, and the material calculation modes. GljType has no
 * [Flags], so Enum.IsDefined accepts only its exact named values.
 */
using System.ComponentModel;

namespace ZALRIZA.AppBase.Common
{
    public enum GljType
    {
        [Description("价差")]
        价差 = -1,
        [Description("一")]
        一 = 0,
        [Description("人工")]
        人工 = 1,
        [Description("材料")]
        材料 = 2,
        [Description("主材费")]
        主材费 = 3,
        [Description("机械")]
        机械 = 4,
        [Description("未计价装置性材料")]
        未计价装置性材料 = 8,
        [Description("中间单价")]
        中间单价 = 16,
        [Description("其它费用")]
        其它费用 = 32,
        [Description("其他项半成品")]
        其他项半成品 = 64,
        [Description("单价")]
        单价 = 128,
        [Description("合价")]
        合价 = 256,
        人工调价 = 512,
        材料调价 = 1024,
        机械调价 = 2048,
        除外直接工程费 = 4096,
        人工机械 = 8192,
        设备 = 16384,
        施工机械 = 32768,
    }

    /// <summary>
    /// Chooses how material master prices are computed; 0 is the simple input-formula mode.
    /// </summary>
    public enum MaterialMasterCalculate
    {
        [Description("简易模式(手输运杂费等)")]
        InputFormula = 0,
        [Description("概算模式(按运输方式取运杂费)")]
        Estimate = 1,
        单个计算 = 2
    }
}
